namespace ObriTix.Forms
{
    /// <summary>
    /// エラー説明フォーム
    /// </summary>
    public class ErrorExplainForm : ExplainForm
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ErrorExplainForm() : base(ViewTypes.Error)
        {
        }
    }
}
