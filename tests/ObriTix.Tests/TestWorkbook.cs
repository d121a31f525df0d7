/*
 * Builds in memory, with NPOI, a workbook that passes every check for the given window type code.
 * It writes an empty drawing file for each area into a fresh temporary folder. Tests edit cells
 * through Set, Row, RemoveRow and RemoveSheet, then call Check, which saves the book into that
 * folder and runs CheckBook on the file.
 */
using System;
using System.IO;
using NPOI.XSSF.UserModel;
using ObriTix.Check;
using ObriTix.Common;
using ObriTix.Setting;
using Xunit;

namespace ObriTix.Tests
{
    /// <summary>
    /// A valid workbook for one window type, in the layout of FrameDataStructure.xml, written with
    /// its drawing files to a folder of its own. Tests change cells, then check it.
    /// </summary>
    internal class TestWorkbook
    {
        public XSSFWorkbook Book { get; } = new XSSFWorkbook();
        /// <summary>
        /// A GUID in the name gives every workbook its own folder, so drawing files and saved books
        /// never mix between tests.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "ObriTix" + Guid.NewGuid().ToString("N"));

        public TestWorkbook(string windowTypeCD, string coverType = "1")
        {
            Directory.CreateDirectory(this.Folder);
            // Codes starting with "04" get areas A1 and A2, whose positions 1,2,3 and 1,2,4 match
            // the TypeWh1 and TypeWh2 structures. Other codes get A1 with positions 1 to 4.
            bool wh = windowTypeCD.StartsWith("04");
            string[] areas = wh ? new[] { "A1", "A2" } : new[] { "A1" };
            int[][] positions = wh ? new[] { new[] { 1, 2, 3 }, new[] { 1, 2, 4 } } : new[] { new[] { 1, 2, 3, 4 } };
            // Written down column B of 形状入力 from row 0. Index 7 holds the area count, which must
            // match the area rows, and index 10 holds the cover type.
            string[] header = { "01", "テスト商品", "P001", windowTypeCD, "仕様", "S1", "1", areas.Length.ToString(), "", "t", coverType, "G1", "G2", "" };
            for (int i = 0; i < header.Length; i++)
            {
                this.Set("形状入力", i, 1, header[i]);
            }
            this.Row("構成", 0, "構成Type", "断面位置", "断面タイプ");
            int r = 1;
            for (int a = 0; a < areas.Length; a++)
            {
                this.Row("形状入力", 16 + a, areas[a], areas[a] + ".png", "2", "0", "0", "10", "10");
                File.WriteAllText(Path.Combine(this.Folder, areas[a] + ".png"), "");
                this.Row("パネルデータ", 1 + a, areas[a], "1", "0.5", "2", "12", "3", "50", "40");
                foreach (int position in positions[a])
                {
                    // Only the position-1 row names the area, so the blank-named rows after it
                    // belong to that area. Positions 1 and 2 use F1, and higher ones use F2.
                    this.Row("構成", r++, position == 1 ? areas[a] : "", position.ToString(), position <= 2 ? "F1" : "F2");
                }
            }
            for (int row = 1; row <= 2; row++)
            {
                this.Row("共通フレーム", row, "F" + row, "50", "1.5", "10", "1", "1", "100");
                this.Row("個別フレーム", row, "F" + row, "50", "0.5", "1.5", "2.3", "2.3", "10");
            }
            if (wh)
            {
                // Row 2 stays empty between the WH1 and WH2 blocks, and each block starts with its
                // heading in column A.
                this.Row("接点定義", 0, "構成TypeWH1");
                this.Row("接点定義", 1, "A1", "1", "0", "0");
                this.Row("接点定義", 3, "構成TypeWH2");
                this.Row("接点定義", 4, "A2", "1", "0", "0");
            }
        }

        public void Set(string sheet, int row, int col, string value)
        {
            // Sheets and rows are created on first use. CreateCell replaces any existing cell, so
            // an empty string writes an empty text cell rather than removing it.
            var s = this.Book.GetSheet(sheet) ?? this.Book.CreateSheet(sheet);
            (s.GetRow(row) ?? s.CreateRow(row)).CreateCell(col).SetCellValue(value);
        }

        public void Row(string sheet, int row, params string[] values)
        {
            for (int c = 0; c < values.Length; c++)
            {
                this.Set(sheet, row, c, values[c]);
            }
        }

        public void RemoveRow(string sheet, int row)
        {
            var s = this.Book.GetSheet(sheet);
            s.RemoveRow(s.GetRow(row));
        }

        public void RemoveSheet(string sheet)
        {
            this.Book.RemoveSheetAt(this.Book.GetSheetIndex(sheet));
        }

        public string Save(string name = "book.xlsx")
        {
            string path = Path.Combine(this.Folder, name);
            using (var fs = File.Create(path))
            {
                this.Book.Write(fs);
            }
            return path;
        }

        /// <summary>
        /// Checks the workbook as MainForm's worker does.
        /// </summary>
        public ResultInfo Check()
        {
            // Always saves as book.xlsx, overwriting the previous save.
            return new CheckBook(new FrameDataStructure(), new FrameDef()).CheckWorkbook(this.Save());
        }

        /// <summary>
        /// Demands exactly one Error entry; AssertHas only needs a matching entry among others.
        /// </summary>
        public static void AssertOnly(ResultInfo result, string sheet, Constants.CheckItems item, string contents)
        {
            Assert.False(result.Succeeded);
            var log = Assert.Single(result.LogInfos);
            Assert.Equal((Constants.ErrorTypes.Error, sheet, item, contents), (log.ErrorType, log.SheetName, log.CheckItem, log.Contents));
        }

        public static void AssertHas(ResultInfo result, string sheet, Constants.CheckItems item, string contents)
        {
            Assert.False(result.Succeeded);
            Assert.Contains(result.LogInfos, n => n.ErrorType == Constants.ErrorTypes.Error && n.SheetName == sheet && n.CheckItem == item && n.Contents == contents);
        }
    }
}
