/*
 * Turns filter text into a FilterNode tree by recursive descent. Each method handles one
 * precedence level and calls the next tighter one, from OR down to literals and field names. All
 * methods share one cursor, pos, over text. Accept and AcceptWord skip whitespace and move pos
 * only on a match. Callers set the text with SetExpression and then call Parse, which requires the
 * whole text to be consumed. Every syntax error becomes a SyntaxErrorException that carries the
 * 1-based position and the full text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValueExpressions;

namespace RallaDex.Entity.Extension
{
    /// <summary>
    /// 过滤表达式的解析器，把表达式文本解析为节点树。
    /// 语法（关键字不区分大小写）：OR、AND、NOT；= &lt;&gt; != &lt; &lt;= &gt; &gt;=、[NOT] LIKE、IS [NOT] NULL；
    /// + - * / %；括号；字段名（或[字段名]）、数值、'字符串'（'' 表示一个单引号）、#日期#、TRUE、FALSE、NULL。
    /// 函数名在隐藏的字符串目录中，表达式不能调用函数。
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    internal sealed class ExpressionParser<T> where T : EntityBase, new()
    {
        /// <summary>
        /// Passed to every node that is built, so the whole tree works against this same entity
        /// list.
        /// </summary>
        private readonly IList<T> entityList;

        private string text = "";

        /// <summary>
        /// Index of the next unread character, which every parse method reads and advances.
        /// </summary>
        private int pos;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityList">实体集合</param>
        internal ExpressionParser(IList<T> entityList)
        {
            this.entityList = entityList;
        }

        /// <summary>
        /// 设置要解析的表达式
        /// </summary>
        internal void SetExpression(string expression)
        {
            text = expression;
            pos = 0;
        }

        /// <summary>
        /// 解析表达式，返回根节点
        /// </summary>
        internal FilterNode<T> Parse()
        {
            // Resetting pos lets Parse run again on the same text. With empty text the descent
            // reaches ParsePrimary, which throws the incomplete-expression error.
            pos = 0;
            FilterNode<T> node = ParseOr();
            SkipSpaces();
            // Leftover text means the grammar stopped early. For example, "a = b = c" parses a =
            // b, and then the second = is left here and rejected, because comparisons don't chain.
            if (pos < text.Length)
            {
                throw Error("多余的内容");
            }
            return node;
        }

        /// <summary>
        /// Loops instead of recursing, so "a OR b OR c" builds the left-nested OR(OR(a, b), c). AND
        /// binds tighter, so "a OR b AND c" gives OR(a, AND(b, c)).
        /// </summary>
        private FilterNode<T> ParseOr()
        {
            FilterNode<T> node = ParseAnd();
            while (AcceptWord("OR"))
            {
                node = new BinaryExpression<T>(entityList, "OR", node, ParseAnd());
            }
            return node;
        }

        private FilterNode<T> ParseAnd()
        {
            FilterNode<T> node = ParseNot();
            while (AcceptWord("AND"))
            {
                node = new BinaryExpression<T>(entityList, "AND", node, ParseNot());
            }
            return node;
        }

        private FilterNode<T> ParseNot()
        {
            // NOT recurses into itself, so NOT NOT x nests twice. It sits above comparisons, so
            // NOT a = 1 means NOT(a = 1).
            if (AcceptWord("NOT"))
            {
                return new UnaryExpression<T>(entityList, "NOT", ParseNot());
            }
            return ParseCompare();
        }

        private FilterNode<T> ParseCompare()
        {
            FilterNode<T> left = ParseAdditive();
            // IS [NOT] NULL becomes an ISNULL node, wrapped in NOT for the negated form, and no
            // other comparison is tried after it.
            if (AcceptWord("IS"))
            {
                bool isNot = AcceptWord("NOT");
                if (!AcceptWord("NULL"))
                {
                    throw Error("IS后应为NULL");
                }
                FilterNode<T> isNull = new UnaryExpression<T>(entityList, "ISNULL", left);
                return isNot ? new UnaryExpression<T>(entityList, "NOT", isNull) : isNull;
            }
            // A NOT here can only begin NOT LIKE. It is consumed before LIKE is tested, so any
            // other word after it is an error rather than leftover text.
            bool notLike = AcceptWord("NOT");
            if (AcceptWord("LIKE"))
            {
                FilterNode<T> like = new BinaryExpression<T>(entityList, "LIKE", left, ParseAdditive());
                return notLike ? new UnaryExpression<T>(entityList, "NOT", like) : like;
            }
            if (notLike)
            {
                throw Error("NOT后应为LIKE");
            }
            // Two-character operators are tried first, since otherwise "a <= 3" would match < and
            // leave "= 3" unparsed. != is stored as <>, so the node only ever carries one
            // inequality operator.
            foreach (string op in new string[] { "<>", "!=", "<=", ">=", "=", "<", ">" })
            {
                if (Accept(op))
                {
                    return new BinaryExpression<T>(entityList, op == "!=" ? "<>" : op, left, ParseAdditive());
                }
            }
            return left;
        }

        /// <summary>
        /// Left-associative: "10 - 3 - 2" builds -(-(10, 3), 2), which is 5.
        /// </summary>
        private FilterNode<T> ParseAdditive()
        {
            FilterNode<T> node = ParseMultiplicative();
            while (true)
            {
                if (Accept("+"))
                {
                    node = new BinaryExpression<T>(entityList, "+", node, ParseMultiplicative());
                }
                else if (Accept("-"))
                {
                    node = new BinaryExpression<T>(entityList, "-", node, ParseMultiplicative());
                }
                else
                {
                    return node;
                }
            }
        }

        /// <summary>
        /// Binds tighter than + and -, so "1 + 2 * 3" gives +(1, *(2, 3)).
        /// </summary>
        private FilterNode<T> ParseMultiplicative()
        {
            FilterNode<T> node = ParseUnary();
            while (true)
            {
                string op = Accept("*") ? "*" : Accept("/") ? "/" : Accept("%") ? "%" : null;
                if (op == null)
                {
                    return node;
                }
                node = new BinaryExpression<T>(entityList, op, node, ParseUnary());
            }
        }

        private FilterNode<T> ParseUnary()
        {
            // A leading minus becomes a unary "-" node, and a leading plus is dropped. Both
            // recurse, so "--x" becomes -(-(x)).
            if (Accept("-"))
            {
                return new UnaryExpression<T>(entityList, "-", ParseUnary());
            }
            if (Accept("+"))
            {
                return ParseUnary();
            }
            return ParsePrimary();
        }

        private FilterNode<T> ParsePrimary()
        {
            SkipSpaces();
            if (pos >= text.Length)
            {
                throw Error("表达式不完整");
            }
            char c = text[pos];
            if (c == '(')
            {
                pos++;
                // Parentheses restart at the lowest precedence level.
                FilterNode<T> node = ParseOr();
                if (!Accept(")"))
                {
                    throw Error("缺少)");
                }
                return node;
            }
            if (c == '\'')
            {
                // 字符串常量在此去掉引号并还原''，常量节点不再替换
                string value = "";
                // Each pass copies the text up to the next quote. A quote right after it marks a
                // doubled quote, so one ' is appended and the scan resumes from that second quote.
                // For example, 'it''s' yields it's.
                while (true)
                {
                    int end = text.IndexOf('\'', pos + 1);
                    if (end < 0)
                    {
                        throw Error("字符串缺少'");
                    }
                    value += text.Substring(pos + 1, end - pos - 1);
                    pos = end + 1;
                    if (pos < text.Length && text[pos] == '\'')
                    {
                        value += "'";
                        continue;
                    }
                    return new ValueExpressions.ConstantExpression<T>(entityList, ValueKind.String, value, false);
                }
            }
            // Dates and bracketed field names take everything up to the closing delimiter as is,
            // so a bracketed name may contain spaces or keywords. The date text is left for the
            // constant node to convert.
            if (c == '#' || c == '[')
            {
                int end = text.IndexOf(c == '#' ? '#' : ']', pos + 1);
                if (end < 0)
                {
                    throw Error(c == '#' ? "日期缺少#" : "字段名缺少]");
                }
                string inner = text.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                if (c == '#')
                {
                    return new ValueExpressions.ConstantExpression<T>(entityList, ValueKind.DateTime, inner);
                }
                return new FieldExpression<T>(entityList, new FieldRef(inner));
            }
            if (char.IsDigit(c) || c == '.')
            {
                int start = pos;
                bool isInteger = true;
                // Consumes digits, dots, e/E (when it is not the last character) and a sign
                // directly after e/E. text[pos - 1] is always in range, because the first
                // character is already known to be a digit or a dot.
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'
                    || ((text[pos] == 'e' || text[pos] == 'E') && pos + 1 < text.Length)
                    || ((text[pos] == '+' || text[pos] == '-') && (text[pos - 1] == 'e' || text[pos - 1] == 'E'))))
                {
                    // Any non-digit makes the number a Double: "42" is Int32, while "1.5e+3" is
                    // Double.
                    isInteger &= char.IsDigit(text[pos]);
                    pos++;
                }
                return new ValueExpressions.ConstantExpression<T>(entityList, isInteger ? ValueKind.Int32 : ValueKind.Double, text.Substring(start, pos - start));
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
                {
                    pos++;
                }
                string word = text.Substring(start, pos - start);
                // NULL, TRUE and FALSE are matched case-insensitively and become constant nodes.
                // Any other word is treated as a field name.
                switch (word.ToUpperInvariant())
                {
                    case "NULL":
                        return new ConstantExpression<T>(32);
                    case "TRUE":
                        return new ConstantExpression<T>(33);
                    case "FALSE":
                        return new ConstantExpression<T>(34);
                }
                SkipSpaces();
                // A word followed by ( is rejected, because the grammar has no function calls.
                if (pos < text.Length && text[pos] == '(')
                {
                    throw Error("不能调用函数" + word);
                }
                return new FieldExpression<T>(entityList, new FieldRef(word));
            }
            throw Error("不能识别的字符" + c);
        }

        private void SkipSpaces()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        /// <summary>
        /// 读取运算符
        /// </summary>
        private bool Accept(string symbol)
        {
            SkipSpaces();
            // Compares ordinally from pos. Near the end of the text the shorter remainder simply
            // fails to match, so no separate bounds check is needed.
            if (string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) == 0)
            {
                pos += symbol.Length;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 读取关键字（其后不能紧跟字母、数字或_）
        /// </summary>
        private bool AcceptWord(string word)
        {
            SkipSpaces();
            int end = pos + word.Length;
            // The boundary test stops keywords from matching inside names. At "NOTE", NOT is
            // refused because E follows, so NOTE parses as a field.
            if (end <= text.Length && string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
                && (end == text.Length || !(char.IsLetterOrDigit(text[end]) || text[end] == '_')))
            {
                pos = end;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so callers write throw Error(...). The
        /// reported position is pos + 1, the 1-based index where parsing stopped.
        /// </summary>
        private SyntaxErrorException Error(string message)
        {
            return new SyntaxErrorException("过滤表达式第" + (pos + 1) + "个字符处" + message + "：" + text);
        }
    }
}
