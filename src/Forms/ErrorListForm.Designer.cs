namespace ObriTix.Forms
{
    partial class ErrorListForm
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
            this.dgvErrorList = new System.Windows.Forms.DataGridView();
            this.colCheckDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSheetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheckItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrorList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvErrorList
            // 
            this.dgvErrorList.AllowUserToAddRows = false;
            this.dgvErrorList.AllowUserToDeleteRows = false;
            this.dgvErrorList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErrorList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheckDate,
            this.colFileName,
            this.colErrorType,
            this.colSheetName,
            this.colCheckItem,
            this.colContents,
            this.colFolder});
            this.dgvErrorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvErrorList.Location = new System.Drawing.Point(0, 0);
            this.dgvErrorList.Name = "dgvErrorList";
            this.dgvErrorList.ReadOnly = true;
            this.dgvErrorList.Size = new System.Drawing.Size(984, 431);
            this.dgvErrorList.TabIndex = 0;
            // 
            // colCheckDate
            // 
            this.colCheckDate.HeaderText = "日時";
            this.colCheckDate.Name = "colCheckDate";
            this.colCheckDate.ReadOnly = true;
            this.colCheckDate.Width = 130;
            // 
            // colFileName
            // 
            this.colFileName.HeaderText = "ファイル名";
            this.colFileName.Name = "colFileName";
            this.colFileName.ReadOnly = true;
            this.colFileName.Width = 120;
            // 
            // colErrorType
            // 
            this.colErrorType.HeaderText = "種別";
            this.colErrorType.Name = "colErrorType";
            this.colErrorType.ReadOnly = true;
            this.colErrorType.Width = 70;
            // 
            // colSheetName
            // 
            this.colSheetName.HeaderText = "シート";
            this.colSheetName.Name = "colSheetName";
            this.colSheetName.ReadOnly = true;
            this.colSheetName.Width = 90;
            // 
            // colCheckItem
            // 
            this.colCheckItem.HeaderText = "チェック項目";
            this.colCheckItem.Name = "colCheckItem";
            this.colCheckItem.ReadOnly = true;
            this.colCheckItem.Width = 110;
            // 
            // colContents
            // 
            this.colContents.HeaderText = "エラー内容";
            this.colContents.Name = "colContents";
            this.colContents.ReadOnly = true;
            this.colContents.Width = 320;
            // 
            // colFolder
            // 
            this.colFolder.HeaderText = "フォルダー";
            this.colFolder.Name = "colFolder";
            this.colFolder.ReadOnly = true;
            this.colFolder.Width = 200;
            // 
            // ErrorListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 431);
            this.Controls.Add(this.dgvErrorList);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "ErrorListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーリスト";
            this.Load += new System.EventHandler(this.ErrorListForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrorList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvErrorList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCheckDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colErrorType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSheetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCheckItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContents;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFolder;
    }
}
