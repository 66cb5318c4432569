/*
 * Replaces each Chinese character in text with its pinyin initial by encoding it as GB2312 and
 * finding which Areas range its two-byte code falls in; other characters pass through.
 */
using System.Text;

namespace LorsaTra
{
    /// <summary>
    /// 汉字转拼音首字母（GB2312 一级汉字按区位码查表），其他字符原样保留
    /// </summary>
    public static class ChineseToSpell
    {
        // 各声母在 GB2312 一级汉字中的起始区位码（高字节*256+低字节），与 Letters 一一对应
        private static readonly int[] Areas = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC,
                                                0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        public static string Convert(string text)
        {
            StringBuilder sb = new StringBuilder();
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            foreach (char c in text ?? "")
            {
                byte[] bytes = gb2312.GetBytes(c.ToString());
                // One-byte results, such as ASCII letters and digits, are appended unchanged.
                if (bytes.Length < 2)
                {
                    sb.Append(c);
                    continue;
                }
                // Bytes 0xB0 and 0xC5 give 0xB0C5, which equals Areas[1], so the letter is
                // Letters[1], 'B'.
                int code = bytes[0] * 256 + bytes[1];
                char letter = c;
                // The range from Areas[i] (inclusive) to Areas[i+1] (exclusive) picks Letters[i];
                // Areas has one more entry than Letters, so i+1 stays in bounds, and unmatched
                // codes keep the original character.
                for (int i = 0; i < Letters.Length; i++)
                {
                    if (code >= Areas[i] && code < Areas[i + 1])
                    {
                        letter = Letters[i];
                        break;
                    }
                }
                sb.Append(letter);
            }
            return sb.ToString();
        }
    }
}
