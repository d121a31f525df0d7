// Stand-in for xFunc.Maths, which is not served here: only what ValueCheck.IsFormula calls.
using System.Collections.Generic;

namespace xFunc.Maths.Expressions.Collections
{
    /// <summary>
    /// 変数の種別。NCalc は式から変数に書き込まないので、どの変数も読み取り専用として働く。
    /// </summary>
    public enum ParameterType
    {
        ReadOnly
    }

    /// <summary>
    /// 名前付きの変数
    /// </summary>
    public class Parameter
    {
        public string Key { get; }
        public object Value { get; }

        public Parameter(string key, object value, ParameterType type)
        {
            this.Key = key;
            this.Value = value;
        }
    }

    /// <summary>
    /// 計算に使う変数の一覧
    /// </summary>
    public class Parameters
    {
        public List<Parameter> Variables { get; } = new List<Parameter>();
    }
}
