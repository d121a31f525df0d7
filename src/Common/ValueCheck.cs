/*
 * Extension methods that validate user-entered strings: regex checks for non-negative integers,
 * non-negative decimals and ASCII alphanumerics, a length limit, membership in a key list, a
 * quoted comma-joined rendering of keys, and a check that a string evaluates to a finite number.
 * Each method stands alone, with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using xFunc.Maths;
using xFunc.Maths.Expressions.Collections;

namespace ObriTix.Common
{
    public static class ValueCheck
    {
        /// <summary>
        /// 整数判定（0以上）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsDigit(this string value)
        {
            // At least one digit is required, and there is no sign or decimal point, so "" and
            // "-1" both fail.
            return Regex.IsMatch(value, @"^[0-9]+$");
        }

        /// <summary>
        /// 実数判定（0以上）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsReal(this string value)
        {
            // Both parts of the pattern below are optional, so an empty string would match without
            // this guard.
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }
            // Accepts "12", "12.5" and ".5"; rejects "12." and "-1".
            return Regex.IsMatch(value, @"^[0-9]*(\.[0-9]+)?$");
        }

        /// <summary>
        /// 指定文字数以下かのチェック
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static bool InMaxLength(this string value, int length)
        {
            // Length counts UTF-16 code units, not visible characters.
            return value.Length <= length;
        }

        /// <summary>
        /// 半角英数チェック
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsAlphaAndNumber(this string value)
        {
            // Only ASCII letters and digits pass; an empty string fails.
            return Regex.IsMatch(value, @"^[0-9a-zA-Z]+$");
        }

        /// <summary>
        /// キーの値の包含チェック
        /// </summary>
        /// <param name="value"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public static bool ContainKey(this string value, IEnumerable<string> keys)
        {
            // Comparison is ordinal and case-sensitive; an empty key list gives false.
            return keys.Any(n => n == value);
        }

        /// <summary>
        /// キーの値の包含チェック
        /// </summary>
        /// <param name="value"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public static bool ContainKey(this string value, params string[] keys)
        {
            return keys.Any(n => n == value);
        }

        /// <summary>
        /// キー一覧の文字列化
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        public static string ToKeysString(this IEnumerable<string> keys)
        {
            // Each key is wrapped in double quotes, so ["A","B"] becomes "A","B", and no keys give
            // an empty string.
            var list = new List<string>();
            foreach (var key in keys)
            {
                list.Add(string.Format("\"{0}\"", key));
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// 数式の確認
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsFormula(this string value)
        {
            try
            {
                // W and H are bound read-only to 1 so that formulas using them can be evaluated.
                var r = new Processor
                {
                    Parameters =
                    {
                        Variables =
                        {
                            new Parameter("W", 1, ParameterType.ReadOnly),
                            new Parameter("H", 1, ParameterType.ReadOnly)
                        }
                    }
                }.Solve(value);
                // A result that cannot convert to double throws and lands in the catch, giving
                // false.
                var result = Convert.ToDouble(r.Result);
                // IsInfinity already covers both signs; NaN is rejected too, so only finite
                // results pass.
                if (double.IsInfinity(result) || double.IsNegativeInfinity(result) || double.IsPositiveInfinity(result) || double.IsNaN(result))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                // Any parse or evaluation failure counts as not a formula.
                return false;
            }
        }
    }
}
