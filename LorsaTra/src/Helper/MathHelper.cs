/*
 * Evaluates arithmetic text by recursive descent: Expression handles + and -, Term handles * and
 * /, and Factor handles signs, parentheses and numbers, so * and / bind tighter. All levels share
 * one position passed by ref, and Skip steps over whitespace before each token.
 */
using System.Globalization;

namespace LorsaTra
{
    /// <summary>
    /// 四则运算求值：数字、+ - * /、括号及正负号
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// 计算表达式；表达式有误或结果不是有限数时返回 false
        /// </summary>
        public static bool Compute(string expression, out double result)
        {
            result = 0;
            if (string.IsNullOrEmpty(expression))
            {
                return false;
            }
            int pos = 0;
            double value;
            // Fails when parsing stops early, when text remains after the expression as in "1 2",
            // or when the value is not finite as in "1/0".
            if (!Expression(expression, ref pos, out value) || Skip(expression, ref pos) || double.IsNaN(value) || double.IsInfinity(value))
            {
                return false;
            }
            result = value;
            return true;
        }

        // 跳过空白；还有字符时返回 true
        private static bool Skip(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++;
            return pos < s.Length;
        }

        private static bool Expression(string s, ref int pos, out double value)
        {
            if (!Term(s, ref pos, out value)) return false;
            while (Skip(s, ref pos) && (s[pos] == '+' || s[pos] == '-'))
            {
                char op = s[pos++];
                double right;
                if (!Term(s, ref pos, out right)) return false;
                // Folds left to right: "8-3-2" is (8-3)-2 = 3.
                value = op == '+' ? value + right : value - right;
            }
            return true;
        }

        private static bool Term(string s, ref int pos, out double value)
        {
            if (!Factor(s, ref pos, out value)) return false;
            while (Skip(s, ref pos) && (s[pos] == '*' || s[pos] == '/'))
            {
                char op = s[pos++];
                double right;
                if (!Factor(s, ref pos, out right)) return false;
                value = op == '*' ? value * right : value / right;
            }
            return true;
        }

        private static bool Factor(string s, ref int pos, out double value)
        {
            value = 0;
            if (!Skip(s, ref pos)) return false;
            // Signs recurse, so "--3" is 3 and "-(2+1)" is -3.
            if (s[pos] == '+' || s[pos] == '-')
            {
                char sign = s[pos++];
                if (!Factor(s, ref pos, out value)) return false;
                if (sign == '-') value = -value;
                return true;
            }
            if (s[pos] == '(')
            {
                pos++;
                // A missing closing bracket, as in "(1+2", fails because Skip finds no character
                // left.
                if (!Expression(s, ref pos, out value) || !Skip(s, ref pos) || s[pos] != ')') return false;
                pos++;
                return true;
            }
            int start = pos;
            // Takes digits, dots, an e or E after the first character, and a sign right after e or
            // E; "2.5e-3" is taken whole, while "1.2.3" is taken whole and then rejected.
            while (pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '.' || ((s[pos] == 'E' || s[pos] == 'e') && pos > start)
                || ((s[pos] == '+' || s[pos] == '-') && (s[pos - 1] == 'E' || s[pos - 1] == 'e'))))
            {
                pos++;
            }
            // Invariant culture fixes '.' as the decimal point; an empty scan, as in "2*)", fails
            // to parse.
            return double.TryParse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
