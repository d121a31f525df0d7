using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using ObriTix.Common;

namespace ObriTix.Forms
{
    /// <summary>
    /// 説明フォーム
    /// </summary>
    public partial class ExplainForm : Form
    {
        /// <summary>
        /// ビュー種別
        /// </summary>
        public enum ViewTypes
        {
            /// <summary>計算式説明</summary>
            [EnumExtention.Name("計算式説明")]
            Formula = 0,

            /// <summary>操作説明</summary>
            [EnumExtention.Name("操作説明")]
            Operation = 1,

            /// <summary>エラー説明</summary>
            [EnumExtention.Name("エラー説明")]
            Error = 2,
        }

        /// <summary>
        /// ビュー種別
        /// </summary>
        private ViewTypes ViewType { get; set; }

        /// <summary>
        /// ビュー種別とRTF
        /// </summary>
        private Dictionary<ViewTypes, string> ViewRtfs { get; set; } = new Dictionary<ViewTypes, string>()
        {
            {  ViewTypes.Formula, "FormulaExplain.rtf" },
            {  ViewTypes.Operation, "OperationExplain.rtf" },
            {  ViewTypes.Error, "ErrorExplain.rtf" }
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="viewType">ビュー種別</param>
        public ExplainForm(ViewTypes viewType)
        {
            InitializeComponent();
            // ViewType is read only in the Load handler, which runs on first Show, so it is
            // already set by then.
            this.ViewType = viewType;
        }

        /// <summary>
        /// フォームロード時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void HelpForm_Load(object sender, EventArgs e)
        {
            // Every ViewTypes value needs an entry in ViewRtfs, or this throws
            // KeyNotFoundException. The RTF must be embedded as "ObriTix." plus the
            // file name. A missing resource gives a null stream, and StreamReader then throws.
            using (StreamReader srFile = new StreamReader(Assembly.GetExecutingAssembly().
                GetManifestResourceStream(string.Format("ObriTix.{0}", ViewRtfs[this.ViewType]))))
            {
                this.rtfExplain.Rtf = srFile.ReadToEnd();
            }

            this.rtfExplain.LanguageOption = RichTextBoxLanguageOptions.UIFonts;

            // The window title comes from the Name attribute on the enum value.
            this.Text = this.ViewType.GetName();
        }
    }
}
