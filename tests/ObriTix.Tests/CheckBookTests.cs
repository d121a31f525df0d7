/*
 * Tests the workbook check from end to end. Each test builds a valid TestWorkbook, breaks one
 * thing, then saves it and checks it through CheckBook. It then expects the log to name the sheet,
 * the check item and the message. The window type code and cover type choose which rules apply: Wh
 * adds the 接点定義 sheet, Ph the パネルデータ sheet, and cover type "5" the 個別フレーム sheet. The last test
 * drives MainForm's private worker through reflection over a folder of three files, then writes
 * the merged result as Shift-JIS CSV.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ObriTix.Check;
using ObriTix.Common;
using ObriTix.Forms;
using ObriTix.Setting;
using Xunit;
using static ObriTix.Common.Constants;
using static ObriTix.Tests.TestWorkbook;

namespace ObriTix.Tests
{
    /// <summary>
    /// The check jobs: workbooks made here, checked through CheckBook as MainForm's worker does.
    /// </summary>
    public class CheckBookTests
    {
        /// <summary>
        /// Window type codes for the layouts under test. Wh gets two areas and the 接点定義 sheet, Ph
        /// needs パネルデータ, and W1 with cover type "5" needs glass ID 2.
        /// </summary>
        private const string Plain = "010000000000";
        private const string W1 = "020000000000";
        private const string Wh = "040000000000";
        private const string Ph = "050000000000";

        /// <summary>
        /// Checks a valid workbook of the window type after the given change.
        /// </summary>
        private static ResultInfo CheckChanged(Action<TestWorkbook> change, string windowType = Plain, string coverType = "1")
        {
            // The change runs on the in-memory book before Check saves it, so anything it does is
            // seen by the check, even deleting a drawing file from the folder.
            var book = new TestWorkbook(windowType, coverType);
            change(book);
            return book.Check();
        }

        [Fact]
        public void ValidWorkbooksPass()
        {
            foreach (string windowType in new[] { Plain, Wh })
            {
                var result = new TestWorkbook(windowType).Check();
                Assert.Empty(result.LogInfos);
                Assert.True(result.Succeeded);
            }
        }

        [Fact]
        public void ReadingStopsAtMissingSheetsAndUnknownTypes()
        {
            // With all three sheets gone, the file is not a target at all, and the entry has an
            // empty sheet name. One missing sheet is a SheetExist error instead. AssertOnly shows
            // that reading stops at the first of these.
            AssertOnly(CheckChanged(n => { n.RemoveSheet("形状入力"); n.RemoveSheet("構成"); n.RemoveSheet("共通フレーム"); }), "", CheckItems.Target, "チェック対象のExcelファイルではありません.");
            AssertOnly(CheckChanged(n => n.RemoveSheet("共通フレーム")), "共通フレーム", CheckItems.SheetExist, "シート[共通フレーム]がありません.");
            AssertOnly(CheckChanged(n => n.Set("形状入力", 3, 1, "990000000000")), "形状入力", CheckItems.CrossCheck, "窓種[990000000000]はチェックに対応していません.");
            AssertOnly(CheckChanged(n => n.RemoveSheet("接点定義"), Wh), "接点定義", CheckItems.SheetExist, "窓種[040000000000]の場合はシート[接点定義]が必要です.");
            // Cover type "5" is what makes 個別フレーム required for a Plain book.
            AssertOnly(CheckChanged(n => n.RemoveSheet("個別フレーム"), Plain, "5"), "個別フレーム", CheckItems.SheetExist, "特定窓の場合はシート[個別フレーム]が必要です.");
            AssertOnly(CheckChanged(n => n.RemoveSheet("パネルデータ"), Ph), "パネルデータ", CheckItems.SheetExist, "窓種[050000000000]の場合はシート[パネルデータ]が必要です.");
        }

        [Fact]
        public void FormulaCellsReadTheirEvaluatedValue()
        {
            // Built directly with NPOI: the formula 1=1 must come back as its evaluated value
            // True, not as the formula text.
            var wb = new NPOI.XSSF.UserModel.XSSFWorkbook();
            wb.CreateSheet("形状入力").CreateRow(0).CreateCell(0).SetCellFormula("1=1");
            var sheet = new ExcelSheet(wb, "formula.xlsx");
            sheet.SetActiveSheet(0);
            Assert.Equal("True", sheet.GetCellValue("A1"));
        }

        [Fact]
        public void AreaSheetRules()
        {
            const string area = "形状入力";
            // Set takes zero-based rows of column B, so row 0 is the company ID. "A1" fails the
            // digit check and "012" fails the two-character limit.
            AssertOnly(CheckChanged(n => n.Set(area, 0, 1, "A1")), area, CheckItems.IsDigit, "会社名（ID）は半角数字で入力して下さい.");
            AssertOnly(CheckChanged(n => n.Set(area, 0, 1, "012")), area, CheckItems.Length, "会社名（ID）は2文字以内で入力して下さい.");
            AssertOnly(CheckChanged(n => n.Set(area, 6, 1, "123")), area, CheckItems.Length, "フレーム材質は2文字以内で入力して下さい.");
            AssertOnly(CheckChanged(n => n.Set(area, 3, 1, "01000000000")), area, CheckItems.Length, "窓種は12文字で入力して下さい.");
            AssertOnly(CheckChanged(n => n.Set(area, 2, 1, "P-1")), area, CheckItems.IsAlphaAndDigit, "商品シリーズ（ID）は半角英数字で入力して下さい.");
            AssertOnly(CheckChanged(n => n.Set(area, 1, 1, "")), area, CheckItems.NoInput, "商品シリーズが入力されていません.");
            AssertOnly(CheckChanged(n => n.Set(area, 9, 1, "x")), area, CheckItems.Constant, "非公開は\"t\",\"c\"のいずれかを入力して下さい.");
            // Row 7 gives the area count as 2, but only one area row exists.
            AssertOnly(CheckChanged(n => n.Set(area, 7, 1, "2")), area, CheckItems.CrossCheck, "構成タイプ数が構成Type一覧の行数と一致しません.");
            AssertOnly(CheckChanged(n => n.Set(area, 12, 1, ""), W1, "5"), area, CheckItems.Constant, "窓種[020000000000]はガラスＩＤ２の入力が必要です.");
            // A dangling operator, an unknown name X and a division by zero all count as formulas
            // that can't be computed. The formula after the loop uses W and H, and it passes.
            foreach (string formula in new[] { "W/", "X*2", "W/0" })
            {
                AssertOnly(CheckChanged(n => n.Set(area, 13, 1, formula), W1), area, CheckItems.Formula, "計算式を計算できません. 計算式を確認して下さい.");
            }
            Assert.True(CheckChanged(n => n.Set(area, 13, 1, "(W+H)/2-10"), W1).Succeeded);
            // Removing the only area row and setting the count to 0 keeps the counts equal, so the
            // empty-data rule is the one that fires.
            AssertOnly(CheckChanged(n => { n.RemoveRow(area, 16); n.Set(area, 7, 1, "0"); }), area, CheckItems.NoInput, "構成Typeのデータがありません.");
            AssertOnly(CheckChanged(n => File.Delete(Path.Combine(n.Folder, "A1.png"))), area, CheckItems.Exists, "構成Type[A1]のWeb公開図面ファイル名のファイル[A1.png]がありません.");
            AssertOnly(CheckChanged(n => n.Set(area, 16, 2, "3")), area, CheckItems.CrossCheck, "構成Type[A1]の接点数が構成座標数と一致しません.");
            // Raising the count to 2 along with the second row keeps the count check quiet, which
            // leaves only the duplicate.
            AssertOnly(CheckChanged(n => { n.Row(area, 17, "A1", "A1.png", "2", "0", "0", "10", "10"); n.Set(area, 7, 1, "2"); }), area, CheckItems.Duplicate, "形状入力シートの構成Type[A1]が重複しています.");
        }

        [Fact]
        public void ComponentSheetRules()
        {
            const string component = "構成";
            AssertOnly(CheckChanged(n => n.Set(component, 4, 1, "x")), component, CheckItems.IsDigit, "断面位置は半角数字で入力して下さい.");
            // Plain's positions 1 to 4 sit in rows 1 to 4. Turning 4 into 3 gives 1,2,3,3, and
            // removing row 4 leaves 1,2,3, short of the four positions. Both fail the serial rule.
            AssertOnly(CheckChanged(n => n.Set(component, 4, 1, "3")), component, CheckItems.Serial, "構成タイプ[A1]の断面位置が正しい連番になっていません.");
            AssertOnly(CheckChanged(n => n.RemoveRow(component, 4)), component, CheckItems.Serial, "構成タイプ[A1]の断面位置が正しい連番になっていません.");
            // AssertHas only requires this entry to be among any others.
            AssertHas(CheckChanged(n => n.Set(component, 4, 2, "")), component, CheckItems.NoInput, "構成タイプ[A1]の断面タイプが入力されていません.");
            // Row 7 has no area name, so it joins A2's rows 4 to 6, making A2's positions 1,2,4,3.
            AssertHas(CheckChanged(n => n.Row(component, 7, "", "3", "F2"), Wh), component, CheckItems.Serial, "構成タイプ[A2]の断面位置が正しい連番になっていません.");
        }

        [Fact]
        public void FrameOptionAndPanelSheetRules()
        {
            AssertOnly(CheckChanged(n => n.Set("共通フレーム", 1, 2, "abc")), "共通フレーム", CheckItems.IsDigit, "断面タイプ[F1]のUf値は半角数字で入力して下さい.");
            AssertOnly(CheckChanged(n => n.Set("共通フレーム", 1, 6, "0")), "共通フレーム", CheckItems.IsDigit, "断面タイプ[F1]の外部露出長さに0は入力できません.");
            AssertOnly(CheckChanged(n => n.Row("共通フレーム", 3, "F1", "50", "1.5", "10", "1", "1", "100")), "共通フレーム", CheckItems.Duplicate, "共通フレームシートの断面タイプ[F1]が重複しています.");
            AssertOnly(CheckChanged(n => n.Set("個別フレーム", 1, 4, "0"), Plain, "5"), "個別フレーム", CheckItems.IsDigit, "断面タイプ[F1]のUg値に0は入力できません.");
            AssertOnly(CheckChanged(n => n.Set("パネルデータ", 1, 1, "3"), Ph), "パネルデータ", CheckItems.Constant, "構成タイプ[A1]のパネル表面材は\"1\",\"2\"のいずれかを入力して下さい.");
            AssertOnly(CheckChanged(n => n.Set("パネルデータ", 1, 7, "1.5"), Ph), "パネルデータ", CheckItems.IsDigit, "構成タイプ[A1]のPhは半角数字で入力して下さい.");
            AssertOnly(CheckChanged(n => n.Set("接点定義", 1, 1, "x"), Wh), "接点定義", CheckItems.IsDigit, "構成TypeWH1[A1]の接点数は半角数字で入力して下さい.");
            AssertOnly(CheckChanged(n => n.Row("接点定義", 5, "A2", "1", "0", "0"), Wh), "接点定義", CheckItems.Duplicate, "接点定義シートの構成TypeWH2[A2]が重複しています.");
            // A1 added to the WH2 block is reported on 構成, because A1's positions 1,2,3 don't
            // match the WH2 structure 1,2,4.
            AssertOnly(CheckChanged(n => n.Row("接点定義", 5, "A1", "1", "0", "0"), Wh), "構成", CheckItems.CrossCheck, "構成TypeWH2[A1]の断面位置が構成TypeWH2の納まりと一致しません.");
            AssertOnly(CheckChanged(n => n.Set("接点定義", 3, 0, ""), Wh), "接点定義", CheckItems.SheetExist, "シート[接点定義]の書式が正しくありません.");
        }

        [Fact]
        public void CrossChecksBetweenSheets()
        {
            // 形状入力 names area A2 with count 2, but 構成 defines only A1.
            AssertOnly(CheckChanged(n => { n.Row("形状入力", 17, "A2", "A1.png", "2", "0", "0", "10", "10"); n.Set("形状入力", 7, 1, "2"); }), "構成", CheckItems.CrossCheck, "構成Type[A2]が構成シートにありません.");
            AssertHas(CheckChanged(n => { n.Set("接点定義", 1, 0, "A2"); n.Set("接点定義", 4, 0, "A1"); }, Wh), "構成", CheckItems.CrossCheck, "構成TypeWH1[A2]の断面位置が構成TypeWH1の納まりと一致しません.");
            AssertOnly(CheckChanged(n => n.Set("接点定義", 1, 0, "A3"), Wh), "構成", CheckItems.CrossCheck, "構成TypeWH1[A3]が構成シートにありません.");
            AssertOnly(CheckChanged(n => n.Set("構成", 4, 2, "F3")), "共通フレーム", CheckItems.CrossCheck, "構成タイプ[A1]の断面タイプ[F3]が共通フレームシートにありません.");
            // Renaming the F2 row to F9 leaves A1's section type F2 undefined on 個別フレーム.
            AssertHas(CheckChanged(n => n.Set("個別フレーム", 2, 0, "F9"), Plain, "5"), "個別フレーム", CheckItems.CrossCheck, "構成タイプ[A1]の断面タイプ[F2]が個別フレームシートにありません.");
            AssertOnly(CheckChanged(n => n.Set("パネルデータ", 1, 0, "A9"), Ph), "パネルデータ", CheckItems.CrossCheck, "構成Type[A1]がパネルデータシートにありません.");
        }

        [Fact]
        public void FolderResultsMergeAndSaveAsShiftJisCsv()
        {
            // The folder ends up with a valid book, a book with a bad company ID, a .xls that is
            // not a workbook, and the A1.png drawing.
            var book = new TestWorkbook(Plain);
            book.Save("valid.xlsx");
            book.Set("形状入力", 0, 1, "A1");
            book.Save("faulty.xlsm");
            File.WriteAllText(Path.Combine(book.Folder, "broken.xls"), "no workbook");

            // MainForm's worker, as チェック実行 starts it in folder mode.
            ResultInfo result;
            using (var form = new MainForm())
            {
                // Param, the worker and DoWork are private. Reflection sets CheckPath to the
                // folder and calls DoWork directly on this thread, and the result comes back in
                // e.Result.
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                object param = typeof(MainForm).GetProperty("Param", flags).GetValue(form);
                param.GetType().GetProperty("CheckPath").SetValue(param, book.Folder);
                var worker = (BackgroundWorker)typeof(MainForm).GetField("backgroundWorker1", flags).GetValue(form);
                var e = new DoWorkEventArgs(param);
                typeof(MainForm).GetMethod("backgroundWorker1_DoWork", flags).Invoke(form, new object[] { worker, e });
                result = (ResultInfo)e.Result;
                string status = ((TextBox)typeof(MainForm).GetField("txtStatus", flags).GetValue(form)).Text;
                Assert.Contains("valid.xlsx チェック", status);
            }
            Assert.False(result.Succeeded);
            // Only failing files add entries, in the order asserted here, and the unreadable .xls
            // becomes a SystemError.
            Assert.Equal(new[] { "broken.xls", "faulty.xlsm" }, result.LogInfos.Select(n => n.FileName));
            Assert.Equal(ErrorTypes.SystemError, result.LogInfos[0].ErrorType);

            // As MainForm's save.
            string csvPath = Path.Combine(book.Folder, "エラーリスト.csv");
            File.WriteAllText(csvPath, result.ToCsv(), Encoding.GetEncoding("shift-jis"));
            // Compares the raw leading bytes of the file, so the assertion is on the encoding
            // written, not on decoded text.
            Assert.Equal(new byte[] { 0x93, 0xFA, 0x8E, 0x9E }, File.ReadAllBytes(csvPath).Take(4));
            string[] lines = File.ReadAllLines(csvPath, Encoding.GetEncoding("shift-jis"));
            Assert.Equal(3, lines.Length);
            Assert.Equal("日時,ファイル名,種別,シート,チェック項目,エラー内容,フォルダー", lines[0]);
            // Substring(19) drops the date text at the start of each line, which this test takes
            // to be 19 characters. The SystemError line has no sheet, and its check item is なし.
            Assert.StartsWith(",broken.xls,システムエラー,,なし,", lines[1].Substring(19));
            Assert.Equal(",faulty.xlsm,エラー,形状入力,半角数字チェック,会社名（ID）は半角数字で入力して下さい.," + book.Folder, lines[2].Substring(19));
        }
    }
}
