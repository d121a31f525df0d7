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
                var rows = grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value)));
                var csv = result.ToCsv().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(1);
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(csv, rows);
                Assert.Equal("エラーリスト", form.Text);
            }
        }
    }
}
