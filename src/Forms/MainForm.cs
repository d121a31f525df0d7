/*
 * Lets the user pick one Excel file or a folder of them, checks each workbook on a
 * BackgroundWorker and reports the outcome. btnDataCheck_Click validates the path, fills the
 * shared Param, clears the old results and starts the worker. backgroundWorker1_DoWork builds the
 * file list, runs CheckBook.CheckWorkbook on each file and merges everything into a fresh
 * ResultInfo returned through e.Result. The completion handler stores that in Result and enables
 * the error-list buttons only when it did not succeed. IsBusy checks stop browsing, a new check
 * and closing while a check runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Linq;

using ObriTix.Common;
using ObriTix.Setting;
using ObriTix.Check;

namespace ObriTix.Forms
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// [バックグラウンドタスク]パラメータ
        /// </summary>
        private class Parameter
        {
            /// <summary>
            /// フレームデータ定義
            /// </summary>
            public FrameDataStructure FrameDataStructure { get; set; }

            /// <summary>
            /// 枠定義
            /// </summary>
            public FrameDef FrameDef { get; set; }

            /// <summary>
            /// フォルダーチェックフラグ
            /// </summary>
            public bool IsCheckFolder { get; set; } = true;

            /// <summary>
            /// チェックパス
            /// </summary>
            public string CheckPath { get; set; } = string.Empty;

            /// <summary>
            /// フォルダー検索オプション
            /// </summary>
            public SearchOption FolderSearchOption { get; set; } = SearchOption.AllDirectories;
        }

        #region プロパティ

        /// <summary>
        /// エラー説明フォーム
        /// </summary>
        private ErrorExplainForm errorExplainForm;

        /// <summary>
        /// 操作説明フォーム
        /// </summary>
        private ExplainForm operationExplainForm;

        /// <summary>
        /// 計算式説明フォーム
        /// </summary>
        private ExplainForm formulaExplainForm;

        /// <summary>
        /// エラーリストフォーム
        /// </summary>
        private ErrorListForm errorListForm;

        /// <summary>
        /// バックグラウンド作業のパラメータ
        /// </summary>
        private Parameter Param { get; set; } = new Parameter();

        /// <summary>
        /// チェック結果
        /// </summary>
        private ResultInfo Result { get; set; } = new ResultInfo();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // If either constructor throws, the message is shown and the form still opens, with
            // Param holding null for the object that threw and for any not yet built.
            try
            {
                this.Param.FrameDataStructure = new FrameDataStructure();
                this.Param.FrameDef = new FrameDef();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region イベント(フォーム)

        /// <summary>
        /// [フォルダーを選択]を選択時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void rdFolder_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both radio buttons when the choice flips, so each handler
            // sets only its own state; the subfolder box matters only in folder mode, where
            // btnDataCheck_Click reads it.
            this.chkSubFolder.Enabled = true;
        }

        /// <summary>
        /// [ファイルを選択]を選択時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void rdFile_CheckedChanged(object sender, EventArgs e)
        {
            this.chkSubFolder.Enabled = false;
        }

        /// <summary>
        /// パス参照を押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnRef_Click(object sender, EventArgs e)
        {
            // Browsing is ignored while a check runs, matching the guard in btnDataCheck_Click.
            if (this.backgroundWorker1.IsBusy)
            {
                return;
            }

            // Folder mode takes the text as a folder first, else the folder of an existing file.
            // For example, "C:\data\a.xls" starts the dialog in "C:\data"; empty or nonexistent
            // text falls back to the "filechooser.default.path" setting.
            if (this.rdFolder.Checked)
            {
                string path = string.Empty;
                if (Directory.Exists(this.txtPath.Text))
                {
                    path = this.txtPath.Text;
                }
                else if (File.Exists(this.txtPath.Text))
                {
                    path = Path.GetDirectoryName(this.txtPath.Text);
                }

                if (!string.IsNullOrEmpty(path))
                {
                    folderBrowserDialog1.SelectedPath = path;
                }
                else
                {
                    folderBrowserDialog1.SelectedPath = this.Param.FrameDataStructure.GetString("filechooser.default.path");
                }

                // The path box changes only when the dialog returns OK; cancelling keeps the old
                // text.
                if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtPath.Text = this.folderBrowserDialog1.SelectedPath;
                }
            }
            else if (this.rdFile.Checked)
            {
                // File mode checks for a file first and opens the dialog in that file's folder; an
                // existing folder is used as given.
                string path = string.Empty;
                if (File.Exists(this.txtPath.Text))
                {
                    path = Path.GetDirectoryName(this.txtPath.Text);
                }
                else if (Directory.Exists(this.txtPath.Text))
                {
                    path = this.txtPath.Text;
                }

                if (!string.IsNullOrEmpty(path))
                {
                    openFileDialog1.InitialDirectory = path;
                }
                else
                {
                    openFileDialog1.InitialDirectory = this.Param.FrameDataStructure.GetString("filechooser.default.path");
                }

                if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtPath.Text = this.openFileDialog1.FileName;
                }
            }
        }

        /// <summary>
        /// 閉じるを押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// フォームクローズ時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the worker runs, so the completion handler still has a live
            // form whose controls and message boxes it can use.
            if (this.backgroundWorker1.IsBusy)
            {
                MessageBox.Show(this, "処理中です. しばらくお待ちください.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                return;
            }
        }

        #endregion

        #region イベント(コントロール)

        /// <summary>
        /// [チェック実行]を押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnDataCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // A second click during a run is ignored. RunWorkerAsync throws
                // InvalidOperationException on a busy worker, and the running worker still reads
                // the same Param instance.
                if (this.backgroundWorker1.IsBusy)
                {
                    return;
                }

                // Folder mode needs an existing folder and file mode an existing file. File mode
                // does not check the extension, so any existing file is passed to the checker.
                if (this.rdFolder.Checked)
                {
                    if (!Directory.Exists(this.txtPath.Text))
                    {
                        MessageBox.Show(this, "Excelパスにデータファイルのフォルダーのフルパスを入力して下さい.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    this.Param.IsCheckFolder = true;
                    // The checkbox maps directly to SearchOption, where AllDirectories includes
                    // every subfolder level.
                    if (this.chkSubFolder.Checked)
                    {
                        this.Param.FolderSearchOption = SearchOption.AllDirectories;
                    }
                    else
                    {
                        this.Param.FolderSearchOption = SearchOption.TopDirectoryOnly;
                    }
                }
                else
                {
                    if (!File.Exists(this.txtPath.Text))
                    {
                        MessageBox.Show(this, "Excelパスにデータファイルのフルパスを選択または入力して下さい.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    this.Param.IsCheckFolder = false;
                }

                this.Param.CheckPath = this.txtPath.Text;

                // Any open error list shows the previous run's Result, so it is closed before that
                // result is discarded.
                if (this.errorListForm != null && !this.errorListForm.IsDisposed)
                {
                    this.errorListForm.Close();
                }

                this.txtStatus.Clear();

                // Both buttons stay disabled until the completion handler decides from the new
                // result.
                this.btnErrorList.Enabled = false;
                this.btnErrorListSave.Enabled = false;

                this.Result.Clear();

                // The same Param object is handed to the worker, so its fields must not change
                // until completion; the IsBusy guards ensure that.
                this.backgroundWorker1.RunWorkerAsync(this.Param);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region イベント(バックグラウンド作業)

        /// <summary>
        /// [バックグラウンドタスク]作業を実行時の処理
        /// </summary>
        /// <param name="sender">BackgroundWorker</param>
        /// <param name="e">イベントパラメータ</param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Created before the try so that the empty-folder return and the exception path both
            // hand a ResultInfo back. RunWorkerCompleted casts e.Result and reads Succeeded
            // without a null check.
            ResultInfo result = new ResultInfo();

            try
            {
                // This runs on the worker thread and reaches the UI only through ReportProgress,
                // which works because WorkerReportsProgress is set on backgroundWorker1.
                BackgroundWorker worker = sender as BackgroundWorker;
                Parameter param = e.Argument as Parameter;

                #region ファイル一覧取得

                List<string> checkFiles = new List<string>();

                if (param.IsCheckFolder)
                {
                    // The first message has no newline, so the status box reads
                    // "フォルダー検索中...フォルダー検索済" followed by a line break.
                    worker.ReportProgress(0, "フォルダー検索中...");

                    // "*.xls*" finds .xls, .xlsx and .xlsm on Windows and under Mono alike.
                    checkFiles.AddRange(Directory.GetFiles(param.CheckPath, "*.xls*", param.FolderSearchOption));

                    worker.ReportProgress(0, "フォルダー検索済" + Environment.NewLine);

                    // An empty folder ends the work with the fresh ResultInfo before any CheckBook
                    // is created.
                    if (checkFiles.Count <= 0)
                    {
                        e.Result = result;
                        return;
                    }
                }
                else
                {
                    // File mode checks just the one path the user validated.
                    checkFiles.Add(param.CheckPath);
                }

                #endregion

                #region データファイルチェック

                // One CheckBook is built from the shared definitions and reused for every file in
                // the list.
                CheckBook check = new CheckBook(param.FrameDataStructure, param.FrameDef);

                int index = 0;
                foreach (string path in checkFiles)
                {
                    // ++index passes 1 for the first file, 2 for the second and so on.
                    // ProgressChanged reads only UserState, so this number is a running count and
                    // is never shown as a percentage.
                    worker.ReportProgress(++index, string.Format("{0} チェック" + Environment.NewLine, path));

                    ResultInfo parseResult = check.CheckWorkbook(path);

                    // Each file's result is merged into the single result that the completion
                    // handler receives.
                    result.AddResultInfo(parseResult);
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Any exception, for example from Directory.GetFiles, is added to the result
                // instead of escaping, so e.Error stays null and the results of files already
                // merged are kept.
                result.AddSystemError(ex);
            }

            e.Result = result;
        }

        /// <summary>
        /// プロセスが変更されたときの処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so updating the text box here is allowed; each message
            // carries its own line break.
            txtStatus.AppendText(e.UserState.ToString());
        }

        /// <summary>
        /// 作業の終了時の処理 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This replaces the Result that btnDataCheck_Click cleared, and it is the object that
            // later error-list and CSV actions use.
            this.Result = e.Result as ResultInfo;
            // On success the message depends on ProcessCount: zero means the no-Excel-file
            // warning. Otherwise the completion message is shown and both error buttons stay
            // disabled.
            if (this.Result.Succeeded)
            {
                if (this.Result.ProcessCount == 0)
                {
                    MessageBox.Show(this, "指定のフォルダーにはExcelファイルがありませんでした.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(this, "チェックが完了しました.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                btnErrorList.Enabled = false;
                btnErrorListSave.Enabled = false;
            }
            else
            {
                // On failure both buttons are enabled so the errors can be viewed or saved.
                MessageBox.Show(this, "チェックが完了しましたがエラーがあります.\nエラーリストを確認し、エラーを訂正してください.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                btnErrorList.Enabled = true;
                btnErrorListSave.Enabled = true;
            }

        }

        #endregion

        #region イベント(コントロール)

        /// <summary>
        /// エラーリスト表示を押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnErrorList_Click(object sender, EventArgs e)
        {
            // The error list is always rebuilt and any open one closed, so it shows the current
            // Result, unlike the explanation windows, which are reused.
            if (this.errorListForm == null)
            {
                this.errorListForm = new ErrorListForm();
            }
            else
            {
                if (!this.errorListForm.IsDisposed)
                {
                    this.errorListForm.Close();
                }

                this.errorListForm = new ErrorListForm();
            }

            // The form receives the same ResultInfo reference, not a copy made here.
            this.errorListForm.Result = this.Result;

            this.errorListForm.Show(this);

        }

        /// <summary>
        /// エラーリスト保存を押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnErrorListSave_Click(object sender, EventArgs e)
        {
            // The save dialog starts in the user's Documents folder on each use, whatever folder
            // was picked last time.
            this.saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Writes the CSV text from Result in Shift-JIS, replacing any existing file of
                // that name.
                File.WriteAllText(saveFileDialog1.FileName, this.Result.ToCsv(), Encoding.GetEncoding("shift-jis"));
            }

        }

        /// <summary>
        /// エラー説明を押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnErrorExplain_Click(object sender, EventArgs e)
        {

            // One error-explanation window at a time: an open one is brought to the front, and a
            // closed one, which was disposed when it closed, is replaced by a new instance.
            if (this.errorExplainForm == null)
            {
                this.errorExplainForm = new ErrorExplainForm();
            }
            else
            {
                if (!this.errorExplainForm.IsDisposed)
                {
                    this.errorExplainForm.Activate();
                    return;
                }

                this.errorExplainForm = new ErrorExplainForm();
            }

            // Show(this) opens it modeless and owned by MainForm, so it stays above the main
            // window while both remain usable.
            this.errorExplainForm.Show(this);
        }

        /// <summary>
        /// 計算式説明を押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnFormulaExplain_Click(object sender, EventArgs e)
        {
            if (this.formulaExplainForm == null)
            {
                // The Formula view type makes ExplainForm load the formula RTF resource and take
                // its caption from that enum value when the form loads.
                this.formulaExplainForm = new ExplainForm(ExplainForm.ViewTypes.Formula);
            }
            else
            {
                // Activate only fronts a window that is still open; otherwise a new one is built
                // below.
                if (!this.formulaExplainForm.IsDisposed)
                {
                    this.formulaExplainForm.Activate();
                    return;
                }

                this.formulaExplainForm = new ExplainForm(ExplainForm.ViewTypes.Formula);
            }

            this.formulaExplainForm.Show(this);
        }

        /// <summary>
        /// 操作説明を押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnOperationExplain_Click(object sender, EventArgs e)
        {

            if (this.operationExplainForm == null)
            {
                // Same single-window pattern as the formula help, using the Operation view type
                // and its own field, so both explanation windows can be open together.
                this.operationExplainForm = new ExplainForm(ExplainForm.ViewTypes.Operation);
            }
            else
            {
                if (!this.operationExplainForm.IsDisposed)
                {
                    this.operationExplainForm.Activate();
                    return;
                }

                this.operationExplainForm = new ExplainForm(ExplainForm.ViewTypes.Operation);
            }

            this.operationExplainForm.Show(this);
        }

        #endregion

    }
}
