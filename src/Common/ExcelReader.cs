/*
 * Opens a workbook file with NPOI and exposes it through an ExcelSheet; disposing closes the
 * workbook.
 */
using NPOI.SS.UserModel;
using System;
using System.IO;

namespace ObriTix.Common
{
    public class ExcelReader : IDisposable
    {
        private bool disposedValue = false;
        private IWorkbook wb = null;
        public ExcelSheet Sheet { get; set; }
        public ExcelReader(string xlsPath)
        {
            try
            {
                // FileShare.ReadWrite lets the file open while another program holds it open for
                // writing. The stream closes right after WorkbookFactory.Create has loaded the
                // workbook, so later reads work from the loaded workbook.
                using (var fs = new FileStream(xlsPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    this.wb = WorkbookFactory.Create(fs);
                }
                this.Sheet = new ExcelSheet(wb, xlsPath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The disposedValue flag makes later calls do nothing. Sheet is dropped before the
        /// workbook it refers to is closed, so Sheet is null after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    if (this.wb != null)
                    {
                        if (this.Sheet != null)
                        {
                            this.Sheet = null;
                        }
                        this.wb.Close();
                        this.wb = null;
                    }
                }
                this.disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            this.Dispose(true);
        }
    }
}
