namespace ObriTix.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.rdFolder = new System.Windows.Forms.RadioButton();
            this.rdFile = new System.Windows.Forms.RadioButton();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnRef = new System.Windows.Forms.Button();
            this.chkSubFolder = new System.Windows.Forms.CheckBox();
            this.btnDataCheck = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnErrorList = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.labelPath = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnFormulaExplain = new System.Windows.Forms.Button();
            this.btnErrorListSave = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnErrorExplain = new System.Windows.Forms.Button();
            this.btnOperationExplain = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rdFolder
            // 
            this.rdFolder.AutoSize = true;
            this.rdFolder.Checked = true;
            this.rdFolder.Location = new System.Drawing.Point(19, 18);
            this.rdFolder.Name = "rdFolder";
            this.rdFolder.Size = new System.Drawing.Size(110, 17);
            this.rdFolder.TabIndex = 0;
            this.rdFolder.TabStop = true;
            this.rdFolder.Text = "フォルダーを選択";
            this.rdFolder.UseVisualStyleBackColor = true;
            this.rdFolder.CheckedChanged += new System.EventHandler(this.rdFolder_CheckedChanged);
            // 
            // rdFile
            // 
            this.rdFile.AutoSize = true;
            this.rdFile.Location = new System.Drawing.Point(157, 18);
            this.rdFile.Name = "rdFile";
            this.rdFile.Size = new System.Drawing.Size(98, 17);
            this.rdFile.TabIndex = 1;
            this.rdFile.Text = "ファイルを選択";
            this.rdFile.UseVisualStyleBackColor = true;
            this.rdFile.CheckedChanged += new System.EventHandler(this.rdFile_CheckedChanged);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(93, 42);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(533, 20);
            this.txtPath.TabIndex = 2;
            // 
            // btnRef
            // 
            this.btnRef.Location = new System.Drawing.Point(633, 40);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(87, 25);
            this.btnRef.TabIndex = 3;
            this.btnRef.Text = "選択...";
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            // 
            // chkSubFolder
            // 
            this.chkSubFolder.AutoSize = true;
            this.chkSubFolder.Checked = true;
            this.chkSubFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSubFolder.Location = new System.Drawing.Point(34, 83);
            this.chkSubFolder.Name = "chkSubFolder";
            this.chkSubFolder.Size = new System.Drawing.Size(288, 17);
            this.chkSubFolder.TabIndex = 4;
            this.chkSubFolder.Text = "サブフォルダー内のファイルもデータチェック対象とする";
            this.chkSubFolder.UseVisualStyleBackColor = true;
            // 
            // btnDataCheck
            // 
            this.btnDataCheck.Location = new System.Drawing.Point(12, 117);
            this.btnDataCheck.Name = "btnDataCheck";
            this.btnDataCheck.Size = new System.Drawing.Size(117, 36);
            this.btnDataCheck.TabIndex = 5;
            this.btnDataCheck.Text = "チェック実行";
            this.btnDataCheck.UseVisualStyleBackColor = true;
            this.btnDataCheck.Click += new System.EventHandler(this.btnDataCheck_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(633, 117);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 36);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnErrorList
            // 
            this.btnErrorList.Enabled = false;
            this.btnErrorList.Location = new System.Drawing.Point(155, 117);
            this.btnErrorList.Name = "btnErrorList";
            this.btnErrorList.Size = new System.Drawing.Size(107, 36);
            this.btnErrorList.TabIndex = 6;
            this.btnErrorList.Text = "エラーリスト表示...";
            this.btnErrorList.UseVisualStyleBackColor = true;
            this.btnErrorList.Click += new System.EventHandler(this.btnErrorList_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "フォルダーを選択";
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "xls|*.xls|xlsx|*.xlsx|すべてのファイル|*.*";
            this.openFileDialog1.Title = "ファイルを選択";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(14, 171);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStatus.Size = new System.Drawing.Size(706, 139);
            this.txtStatus.TabIndex = 10;
            // 
            // labelPath
            // 
            this.labelPath.Location = new System.Drawing.Point(12, 46);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(75, 19);
            this.labelPath.TabIndex = 9;
            this.labelPath.Text = "Excelパス :";
            this.labelPath.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnFormulaExplain
            // 
            this.btnFormulaExplain.Location = new System.Drawing.Point(549, 117);
            this.btnFormulaExplain.Name = "btnFormulaExplain";
            this.btnFormulaExplain.Size = new System.Drawing.Size(68, 36);
            this.btnFormulaExplain.TabIndex = 8;
            this.btnFormulaExplain.Text = "計算式\r\n説明...";
            this.btnFormulaExplain.UseVisualStyleBackColor = true;
            this.btnFormulaExplain.Click += new System.EventHandler(this.btnFormulaExplain_Click);
            // 
            // btnErrorListSave
            // 
            this.btnErrorListSave.Enabled = false;
            this.btnErrorListSave.Location = new System.Drawing.Point(268, 117);
            this.btnErrorListSave.Name = "btnErrorListSave";
            this.btnErrorListSave.Size = new System.Drawing.Size(112, 36);
            this.btnErrorListSave.TabIndex = 7;
            this.btnErrorListSave.Text = "エラーリスト保存...";
            this.btnErrorListSave.UseVisualStyleBackColor = true;
            this.btnErrorListSave.Click += new System.EventHandler(this.btnErrorListSave_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.FileName = "エラーリスト.csv";
            this.saveFileDialog1.Filter = "csvファイル|*.csv|すべてのファイル|*.*";
            this.saveFileDialog1.Title = "エラーリスト保存";
            // 
            // btnErrorExplain
            // 
            this.btnErrorExplain.Location = new System.Drawing.Point(401, 117);
            this.btnErrorExplain.Name = "btnErrorExplain";
            this.btnErrorExplain.Size = new System.Drawing.Size(68, 36);
            this.btnErrorExplain.TabIndex = 8;
            this.btnErrorExplain.Text = "エラー\r\n説明...";
            this.btnErrorExplain.UseVisualStyleBackColor = true;
            this.btnErrorExplain.Click += new System.EventHandler(this.btnErrorExplain_Click);
            // 
            // btnOperationExplain
            // 
            this.btnOperationExplain.Location = new System.Drawing.Point(475, 117);
            this.btnOperationExplain.Name = "btnOperationExplain";
            this.btnOperationExplain.Size = new System.Drawing.Size(68, 36);
            this.btnOperationExplain.TabIndex = 8;
            this.btnOperationExplain.Text = "操作\r\n説明...";
            this.btnOperationExplain.UseVisualStyleBackColor = true;
            this.btnOperationExplain.Click += new System.EventHandler(this.btnOperationExplain_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(735, 322);
            this.Controls.Add(this.btnErrorListSave);
            this.Controls.Add(this.btnOperationExplain);
            this.Controls.Add(this.btnErrorExplain);
            this.Controls.Add(this.btnFormulaExplain);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.btnErrorList);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDataCheck);
            this.Controls.Add(this.chkSubFolder);
            this.Controls.Add(this.btnRef);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.rdFile);
            this.Controls.Add(this.rdFolder);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "NorraVia 登録データチェック";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdFolder;
        private System.Windows.Forms.RadioButton rdFile;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnRef;
        private System.Windows.Forms.CheckBox chkSubFolder;
        private System.Windows.Forms.Button btnDataCheck;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnErrorList;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label labelPath;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnFormulaExplain;
        private System.Windows.Forms.Button btnErrorListSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnErrorExplain;
        private System.Windows.Forms.Button btnOperationExplain;
    }
}
