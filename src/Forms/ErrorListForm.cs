using System;
using System.Windows.Forms;

using ObriTix.Common;

namespace ObriTix.Forms
{
    /// <summary>
    /// エラーリストフォーム
    /// </summary>
    public partial class ErrorListForm : Form
    {
        /// <summary>
        /// チェック結果
        /// </summary>
        public ResultInfo Result { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ErrorListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームロード時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void ErrorListForm_Load(object sender, EventArgs e)
        {
            // One row per entry, with the same texts that ResultInfo.ToCsv writes.
            foreach (LogInfo logInfo in this.Result.LogInfos)
            {
                this.dgvErrorList.Rows.Add(logInfo.CheckDate.ToYMDString(), logInfo.FileName, logInfo.ErrorType.ToErrorTypeString(), logInfo.SheetName, logInfo.CheckItem.ToCheckItemString(), logInfo.Contents, logInfo.Folder);
            }
        }
    }
}
