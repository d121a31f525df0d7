namespace ObriTix.Forms
{
    partial class ExplainForm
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
            this.rtfExplain = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtfExplain
            // 
            this.rtfExplain.BackColor = System.Drawing.SystemColors.Window;
            this.rtfExplain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfExplain.Location = new System.Drawing.Point(0, 0);
            this.rtfExplain.Name = "rtfExplain";
            this.rtfExplain.ReadOnly = true;
            this.rtfExplain.ShortcutsEnabled = false;
            this.rtfExplain.Size = new System.Drawing.Size(728, 431);
            this.rtfExplain.TabIndex = 1;
            this.rtfExplain.Text = "";
            // 
            // ExplainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 431);
            this.Controls.Add(this.rtfExplain);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "ExplainForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "説明";
            this.Load += new System.EventHandler(this.HelpForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtfExplain;
    }
}
