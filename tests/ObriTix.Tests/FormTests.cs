/*
 * Opens the forms as MainForm does, with Show, and inspects their controls. The error list must
 * show one grid row per logged entry, with cell texts matching the CSV lines. Each help window
 * must show its title and a known line in its single RichTextBox.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObriTix.Forms;
using Xunit;

namespace ObriTix.Tests
{
    /// <summary>
    /// The windows that MainForm opens, shown as MainForm shows them.
    /// </summary>
    public class FormTests
    {
        [Fact]
        public void ErrorListShowsOneRowPerErrorWithTheCsvTexts()
        {
            var book = new TestWorkbook("010000000000");
            book.Set("形状入力", 0, 1, "A1");
            book.Set("形状入力", 1, 1, "");
            var result = book.Check();

            using (var form = new ErrorListForm())
            {
                form.Result = result;
                form.Show();
                var grid = form.Controls.OfType<DataGridView>().Single();
                // Show raises Load, which fills the grid. The cells are joined with commas and the
                // CSV is split on newlines, dropping empty lines and the header, so each grid row
                // is compared with its CSV line.
                var rows = grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value)));
                var csv = result.ToCsv().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(1);
                // Two entries: the bad company ID and the empty product series.
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(csv, rows);
                Assert.Equal("エラーリスト", form.Text);
            }
        }

        [Fact]
        public void HelpWindowsShowTheirDocuments()
        {
            var windows = new (Form Form, string Title, string Line)[]
            {
                (new ExplainForm(ExplainForm.ViewTypes.Formula), "計算式説明", "W (幅)、H (高さ)、数値、+ - * / と括弧 ( ) が使えます。例: (W+H)/2-10"),
                (new ExplainForm(ExplainForm.ViewTypes.Operation), "操作説明", "[閉じる] で終了します。チェック中は閉じられません。"),
                (new ErrorExplainForm(), "エラー説明", "同じシートに同じIDが二回以上あります。重複した行を直して下さい。"),
            };
            foreach (var window in windows)
            {
                using (var form = window.Form)
                {
                    form.Show();
                    Assert.Equal(window.Title, form.Text);
                    Assert.Contains(window.Line, form.Controls.OfType<RichTextBox>().Single().Lines);
                }
            }
        }
    }
}
