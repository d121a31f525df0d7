// Stand-in for xFunc.Maths, which is not served here: only what ValueCheck.IsFormula calls.
// The expression is parsed and computed by NCalc (package NCalcSync).
using NCalc;
using xFunc.Maths.Expressions.Collections;

namespace xFunc.Maths
{
    /// <summary>
    /// 数式を計算する。
    /// </summary>
    public class Processor
    {
        /// <summary>
        /// 計算に使う変数
        /// </summary>
        public Parameters Parameters { get; } = new Parameters();

        /// <summary>
        /// 数式を計算する。未定義の名前や構文の誤りは例外になる。
        /// </summary>
        /// <param name="expression">数式</param>
        /// <returns>計算結果</returns>
        public SolveResult Solve(string expression)
        {
            var ncalc = new Expression(expression);
            foreach (var parameter in this.Parameters.Variables)
            {
                ncalc.Parameters[parameter.Key] = parameter.Value;
            }
            return new SolveResult(ncalc.Evaluate());
        }
    }

    /// <summary>
    /// 計算結果
    /// </summary>
    public class SolveResult
    {
        public object Result { get; }

        public SolveResult(object result)
        {
            this.Result = result;
        }
    }
}
