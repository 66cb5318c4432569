/*
 * Rewrites formulas whose parameters are bracketed names: substitutes values, expands references
 * to computed columns into nested parenthesised formulas, tests whether a parameter is reached
 * through those references, lists parameters, and renames them for display.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LorsaTra
{
    /// <summary>
    /// 公式字符串处理：参数写作 [名称]
    /// </summary>
    public static class StrOperation
    {
        /// <summary>
        /// 把公式中的参数 [键] 换成其值
        /// </summary>
        public static string RepalceStr(string formula, Dictionary<string, string> values, params char[] brackets)
        {
            foreach (KeyValuePair<string, string> item in values)
            {
                // brackets must hold at least two chars, opening then closing; entries apply in
                // dictionary order, so a value containing another key's parameter may be replaced
                // again by a later entry.
                formula = formula.Replace(brackets[0] + item.Key + brackets[1], item.Value);
            }
            return formula;
        }

        /// <summary>
        /// 把公式中引用的计算列 [列名] 换成 (其公式)，直到只剩非计算列参数
        /// </summary>
        public static string RepToValueParam(string formula, Dictionary<string, string> formulas, params char[] brackets)
        {
            foreach (KeyValuePair<string, string> item in formulas)
            {
                string param = brackets[0] + item.Key + brackets[1];
                if (formula.Contains(param))
                {
                    // Expands recursively: with A = "[B]*2" and B = "[x]+1", "[A]-[B]" becomes
                    // "(([x]+1)*2)-([x]+1)". Formulas must not reference each other in a cycle, as
                    // this overload keeps no visited set.
                    formula = formula.Replace(param, "(" + RepToValueParam(item.Value, formulas, brackets) + ")");
                }
            }
            return formula;
        }

        /// <summary>
        /// 公式本身或它引用的计算列（逐层）是否用到参数 param（如 "[列名]"）
        /// </summary>
        public static bool RepToValueParam(string formula, Dictionary<string, string> formulas, string param)
        {
            return RepToValueParam(formula, formulas, param, new List<string>());
        }

        private static bool RepToValueParam(string formula, Dictionary<string, string> formulas, string param, List<string> visited)
        {
            if (string.IsNullOrEmpty(formula))
            {
                return false;
            }
            if (formula.Contains(param))
            {
                return true;
            }
            foreach (KeyValuePair<string, string> item in formulas)
            {
                // The visited list follows each computed column once, so cyclic references end;
                // the lookup uses literal square brackets whatever form param has.
                if (!visited.Contains(item.Key) && formula.Contains("[" + item.Key + "]"))
                {
                    visited.Add(item.Key);
                    if (RepToValueParam(item.Value, formulas, param, visited))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 公式中的参数，带方括号，按出现顺序
        /// </summary>
        public static List<string> FindParam(string formula)
        {
            // Matches brackets with no nested brackets and keeps duplicates: "[a]+[b]*[a]" gives
            // [a], [b], [a].
            return Regex.Matches(formula ?? "", @"\[[^\[\]]*\]").Cast<Match>().Select(m => m.Value).ToList();
        }

        /// <summary>
        /// 把公式中的 [列名] 换成 [显示名]
        /// </summary>
        public static string getDisName(string formula, Dictionary<string, string> names)
        {
            foreach (KeyValuePair<string, string> item in names)
            {
                // Keys are replaced as raw text, so they need their brackets to leave unrelated
                // text unchanged.
                formula = formula.Replace(item.Key, item.Value);
            }
            return formula;
        }
    }
}
