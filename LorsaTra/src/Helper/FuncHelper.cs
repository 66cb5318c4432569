/*
 * Turns configuration strings into fonts, colours, booleans and numbers with fallbacks, maps
 * trading codes to Chinese display text, and writes a DataTable out as CSV. The parsers return a
 * default instead of throwing on bad input, and the display mappers hand back unrecognised input
 * as it was. getFont relies on getBool for its style flags, and ExportToSvc runs every header and
 * cell through CsvField.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace LorsaTra
{
    /// <summary>
    /// 配置字符串转换及交易字段显示帮助类
    /// </summary>
    public static class FuncHelper
    {
        #region 配置值转换
        /// <summary>
        /// 字体（名称、大小、粗体、斜体、删除线、下划线），大小无效时取默认大小
        /// </summary>
        public static Font getFont(this string fontName, string fontSize, string defaultSize, string isBold = "False", string isItalic = "False", string isStrikeout = "False", string isUnderline = "False")
        {
            float size;
            // fontSize wins when it parses; otherwise defaultSize, then 9. Parsing follows the
            // current culture, so fontSize "abc" with defaultSize "12" gives 12.
            if (!float.TryParse(fontSize, out size) && !float.TryParse(defaultSize, out size))
            {
                size = 9F;
            }
            FontStyle style = FontStyle.Regular;
            if (isBold.getBool()) style |= FontStyle.Bold;
            if (isItalic.getBool()) style |= FontStyle.Italic;
            if (isStrikeout.getBool()) style |= FontStyle.Strikeout;
            if (isUnderline.getBool()) style |= FontStyle.Underline;
            // A null or empty name falls back to 微软雅黑; styles accumulate as flags, so bold and
            // underline together give Bold | Underline.
            return new Font(string.IsNullOrEmpty(fontName) ? "微软雅黑" : fontName, size, style);
        }

        /// <summary>
        /// 颜色（名称、#RRGGBB 或 ARGB 整数），无效时取默认颜色
        /// </summary>
        public static Color getColor(this string color, Color defaultColor)
        {
            if (string.IsNullOrEmpty(color))
            {
                return defaultColor;
            }
            int argb;
            // Integer strings are read as packed ARGB: "-16777216" is 0xFF000000, opaque black.
            if (int.TryParse(color, out argb))
            {
                return Color.FromArgb(argb);
            }
            try
            {
                // Handles #RRGGBB and colour names; text it cannot read throws and is replaced by
                // defaultColor.
                return ColorTranslator.FromHtml(color);
            }
            catch
            {
                return defaultColor;
            }
        }

        /// <summary>
        /// 颜色保存为配置字符串
        /// </summary>
        public static string setColor(this Color color)
        {
            // ToHtml gives a name for named colours and #RRGGBB otherwise, dropping alpha, so a
            // translucent colour comes back opaque through getColor.
            return ColorTranslator.ToHtml(color);
        }

        public static bool getBool(this string value)
        {
            bool result;
            // bool.TryParse ignores case and surrounding whitespace, so "true" and " True " both
            // count; null or any other text gives false.
            return bool.TryParse(value, out result) && result;
        }

        public static int getNumber(this string value, int defaultValue)
        {
            int result;
            // Non-integer text, null and numbers outside the int range all yield defaultValue.
            return int.TryParse(value, out result) ? result : defaultValue;
        }
        #endregion

        #region 交易字段显示
        /// <summary>
        /// 买卖方向
        /// </summary>
        public static string get_BuyOrSell(string direction)
        {
            // Each display mapper accepts both the single-character code and the enum-style name;
            // anything unmatched, null included, is returned unchanged.
            switch (direction)
            {
                case "0":
                case "Buy":
                    return "买";
                case "1":
                case "Sell":
                    return "卖";
                default:
                    return direction;
            }
        }

        /// <summary>
        /// 投机套保标志
        /// </summary>
        public static string get_HedgeFlag(string hedgeFlag)
        {
            switch (hedgeFlag)
            {
                case "1":
                case "Speculation":
                    return "投机";
                case "2":
                case "Arbitrage":
                    return "套利";
                case "3":
                case "Hedge":
                    return "套保";
                default:
                    return hedgeFlag;
            }
        }

        /// <summary>
        /// 交易所名称
        /// </summary>
        public static string get_ExchangeName(string exchangeID)
        {
            switch (exchangeID)
            {
                case "SHFE":
                    return "上期所";
                case "CZCE":
                    return "郑商所";
                case "DCE":
                    return "大商所";
                case "CFFEX":
                    return "中金所";
                case "INE":
                    return "能源中心";
                default:
                    return exchangeID;
            }
        }

        /// <summary>
        /// 开平标志
        /// </summary>
        public static string get_CombOffsetFlag(string offsetFlag)
        {
            switch (offsetFlag)
            {
                case "0":
                case "Open":
                    return "开仓";
                case "1":
                case "Close":
                    return "平仓";
                case "2":
                case "ForceClose":
                    return "强平";
                case "3":
                case "CloseToday":
                    return "平今";
                case "4":
                case "CloseYesterday":
                    return "平昨";
                case "5":
                case "ForceOff":
                    return "强减";
                case "6":
                case "LocalForceClose":
                    return "本地强平";
                default:
                    return offsetFlag;
            }
        }

        /// <summary>
        /// 报单状态
        /// </summary>
        public static string get_OrderState(string orderStatus)
        {
            switch (orderStatus)
            {
                case "0":
                case "AllTraded":
                    return "全部成交";
                case "1":
                case "PartTradedQueueing":
                    return "部分成交";
                case "2":
                case "PartTradedNotQueueing":
                    return "部分成交不在队列中";
                case "3":
                case "NoTradeQueueing":
                    return "未成交";
                case "4":
                case "NoTradeNotQueueing":
                    return "未成交不在队列中";
                case "5":
                case "Canceled":
                    return "已撤单";
                case "a":
                case "Unknown":
                    return "未知";
                case "b":
                case "NotTouched":
                    return "尚未触发";
                case "c":
                case "Touched":
                    return "已触发";
                default:
                    return orderStatus;
            }
        }

        /// <summary>
        /// 强平标志
        /// </summary>
        public static string get_UserForceClose(object userForceClose)
        {
            // Only the exact strings "0" and "False" give 否; a null argument converts to an empty
            // string and, like "false" or "1", gives 是.
            return Convert.ToString(userForceClose) == "0" || Convert.ToString(userForceClose) == "False" ? "否" : "是";
        }
        #endregion

        /// <summary>
        /// 导出 CSV 文件：path 目录下的 fileName.csv，首行为列名
        /// </summary>
        public static void ExportToSvc(DataTable dt, string path, string fileName)
        {
            StringBuilder sb = new StringBuilder();
            // The header row is built from column names, quoted by the same rule as data cells.
            sb.AppendLine(string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => CsvField(c.ColumnName))));
            foreach (DataRow row in dt.Rows)
            {
                // Convert.ToString turns DBNull and null into empty strings and formats other
                // values with the current culture.
                sb.AppendLine(string.Join(",", row.ItemArray.Select(v => CsvField(Convert.ToString(v)))));
            }
            // File.WriteAllText replaces any existing file and fails if the directory does not
            // exist.
            File.WriteAllText(Path.Combine(path, fileName + ".csv"), sb.ToString(), Encoding.Default);
        }

        private static string CsvField(string value)
        {
            // A field with a comma, quote or line break is wrapped in quotes with inner quotes
            // doubled: a"b,c becomes "a""b,c".
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }
    }
}
