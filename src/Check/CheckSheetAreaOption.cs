/*
 * Reads the area option sheet into FrameAreaOptionList and then validates it. Read scans two
 * blocks of rows in order, Wh1 then Wh2. The Wh1 block starts at a configured row. The Wh2 block
 * starts on the row after a heading cell that is searched for below the Wh1 block. Each row gives
 * one FrameAreaOption whose points come from pairs of columns, read left to right. Check works on
 * whatever Read left in the list: it groups entries by StructType, validates each entry, and
 * reports duplicate IDs within each group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObriTix.Common;
using ObriTix.Properties;
using ObriTix.Setting;
using static ObriTix.Common.Constants;

namespace ObriTix.Check
{
    /// <summary>
    /// Per-frame junction definitions taken from the area option sheet; Read must run before Check,
    /// because Check only inspects FrameAreaOptionList.
    /// </summary>
    public class CheckSheetAreaOption : CheckSheet
    {
        /// <summary>
        /// One junction point, stored as the raw cell text; whether X and Y are numbers is checked
        /// in Check, not in Read.
        /// </summary>
        public class FrameAreaOptionPoint
        {
            public string X { get; set; } = string.Empty; //	接点座標のX

            public string Y { get; set; } = string.Empty; //	接点座標のY
        }

        public const int FrameAreaOptionNum = 2; // 枠毎の接点定義 上接合部分と下接合部分

        /// <summary>
        /// Filled by Read with all Wh1 entries first and then all Wh2 entries, each group in sheet
        /// row order.
        /// </summary>
        public List<FrameAreaOption> FrameAreaOptionList { get; set; } = new List<FrameAreaOption>(); // 枠毎の接点定義 リスト

        /// <summary>
        /// One sheet row: its frame ID, the point count written in the sheet, and the points
        /// actually found on that row.
        /// </summary>
        public class FrameAreaOption
        {
            public StructTypes StructType { get; set; } = StructTypes.None; // StructType

            public string FrameAreaID { get; set; } = string.Empty; //	枠ID（枠毎の接点定義 上接合部分）

            public string LocationCount { get; set; } = string.Empty; //	接点座標個数（枠毎の接点定義 上接合部分）

            /// <summary>
            /// Points in the order their column pairs appear on the row; Check compares this count
            /// with LocationCount.
            /// </summary>
            public List<FrameAreaOptionPoint> FrameAreaOptionPointList { get; set; } = new List<FrameAreaOptionPoint>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defSheetName"></param>
        /// <param name="excelSheet"></param>
        /// <param name="resultInfo"></param>
        public CheckSheetAreaOption(string defSheetName, ExcelSheet excelSheet, ResultInfo resultInfo) : base(defSheetName, excelSheet, resultInfo)
        {
            // The sheet is selected here, so every later GetCellValue call in Read runs against
            // the sheet matched from defSheetName.
            SetActiveSheetMatch(defSheetName);
        }

        /// <summary>
        /// シートデータ読み込み
        /// </summary>
        /// <param name="frameDataStructure"></param>
        /// <returns></returns>
        public override bool Read(FrameDataStructure frameDataStructure)
        {
            bool ret = true;
            // Carries over from the Wh1 pass: after the first block it holds that block's first
            // blank row, where the Wh2 heading search begins.
            int startRow = 0;

            // 定数の取得
            int areaIdCol = frameDataStructure.GetInt("areaOption.frameAreaOption.frameAreaId.col");
            int locationCountCol = frameDataStructure.GetInt("areaOption.frameAreaOption.locationCount.col");
            int pointStartCol = frameDataStructure.GetInt("areaOption.frameAreaOption.pointStart.col");

            // Cleared so that calling Read again replaces the previous result instead of appending
            // to it.
            FrameAreaOptionList.Clear();

            // Exactly two passes in a fixed order, because the Wh2 heading search depends on where
            // the Wh1 block ended.
            foreach (StructTypes structType in new StructTypes[] { StructTypes.Wh1, StructTypes.Wh2 })
            {
                // Wh1 starts at the configured row. For Wh2 the area ID column is searched for the
                // heading text. Example: start row 5 with IDs on rows 5 to 7 leaves startRow at 8,
                // so the search starts at row 9; a heading on row 10 makes row 11 the first Wh2
                // row.
                if (structType == StructTypes.Wh1)
                {
                    // 1回目は設定の開始行から
                    startRow = frameDataStructure.GetInt("areaOption.frameAreaOption.start.row");
                }
                else
                {
                    // 2回目以降は、見出し行を検索

                    bool find = false;

                    // 見出し名を取得
                    string secondName = frameDataStructure.GetString("areaOption.frameAreaOption.secondName");

                    // 前の区間の最終行の次から検索
                    for (int rowTemp = startRow + 1; rowTemp < 65535; rowTemp++)
                    {
                        // 見出しが見つかった
                        if (GetCellValue(rowTemp, areaIdCol) == secondName)
                        {
                            // その次の行が開始位置
                            startRow = rowTemp + 1;
                            find = true;
                            break;
                        }
                    }

                    // 見出しが見つからない場合はシート書式エラー
                    if (!find)
                    {
                        // The sheet layout is treated as wrong when no row below the Wh1 block
                        // holds the heading. Read returns at once, and the Wh1 entries already
                        // added stay in the list.
                        ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.SheetExist, Resources.ERROR_SHEET_FORMAT, DefSheetName);
                        ret = false;
                        return ret;
                    }
                }

                // The row cursor for this block; it moves down one row per entry.
                int row = startRow;

                // 開始から終わりまでループ
                while (true)
                {
                    string frameAreaID = GetCellValue(row, areaIdCol);

                    // 行が空だった場合は、ここで終了
                    if (string.IsNullOrWhiteSpace(frameAreaID))
                    {
                        // The first blank area ID ends the block, so a gap row inside the data
                        // cuts off every row below it.
                        break;
                    }

                    FrameAreaOption frameAreaOption = new FrameAreaOption();
                    frameAreaOption.StructType = structType;
                    frameAreaOption.FrameAreaID = frameAreaID;
                    // The count is kept as text; Check decides whether it is an integer and
                    // whether it matches the points read.
                    frameAreaOption.LocationCount = GetCellValue(row, locationCountCol);

                    // Points sit in adjacent column pairs. With a point start column of 4, the
                    // points are read from columns 4 and 5, then 6 and 7, and so on.
                    int colSub = pointStartCol;

                    // 開始から終わりまでループ
                    while (true)
                    {
                        // X,Yの座標を取得
                        string x = GetCellValue(row, colSub + 0);
                        string y = GetCellValue(row, colSub + 1);

                        // 空だった場合は終了
                        if (string.IsNullOrWhiteSpace(x) && string.IsNullOrWhiteSpace(y))
                        {
                            // Reading stops only when both cells of a pair are blank. A pair with
                            // just one filled cell is still stored, and Check then flags its empty
                            // side.
                            break;
                        }

                        FrameAreaOptionPoint frameAreaOptionPoint = new FrameAreaOptionPoint();
                        frameAreaOptionPoint.X = x;
                        frameAreaOptionPoint.Y = y;
                        frameAreaOption.FrameAreaOptionPointList.Add(frameAreaOptionPoint);

                        // Skips to the next X/Y pair.
                        colSub += 2;
                    }

                    FrameAreaOptionList.Add(frameAreaOption);

                    row++;
                }

                // Records this block's first blank row for the next pass's heading search.
                startRow = row;
            }

            // True unless the Wh2 heading was missing.
            return ret;
        }

        /// <summary>
        /// チェック
        /// </summary>
        /// <returns></returns>
        public override bool Check()
        {
            bool ret = true;
            string name = string.Empty;

            // StructTypeで種類を分ける H1or H2
            var frameAreaOptionStructCategoryLookup = FrameAreaOptionList.ToLookup(n => n.StructType);

            // ToLookup groups entries by StructType and keeps the order of first appearance, so
            // groups usually come out Wh1 then Wh2.
            foreach (var frameAreaOptionStructCategory in frameAreaOptionStructCategoryLookup)
            {
                // 枠ID重複はWH1、WH2の表毎に確認
                List<string> frameAreaIDList = new List<string>();

                // The name label is rebuilt before each error so the message names the structure,
                // the frame ID and the field.
                foreach (var frameAreaOption in frameAreaOptionStructCategory)
                {
                    // 接点数
                    name = string.Format("{0}[{1}]の接点数", frameAreaOptionStructCategory.Key.GetName(), frameAreaOption.FrameAreaID);

                    // 整数でない場合
                    if (!ValueCheck.IsDigit(frameAreaOption.LocationCount))
                    {
                        ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                        ret = false;
                    }
                    else if (int.Parse(frameAreaOption.LocationCount) != frameAreaOption.FrameAreaOptionPointList.Count)
                    {
                        // Reached only when the count passed the digit check. Example: a count of
                        // 3 with two point pairs on the row reports a mismatch against the number
                        // of points.
                        ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.CrossCheck, Resources.ERROR_NOT_CONSISTENT, name, "構成座標数");
                        ret = false;
                    }

                    // One-based index used in the labels, so the first pair is reported as X1 and
                    // Y1.
                    int num = 1;
                    foreach (var frameAreaOptionPoint in frameAreaOption.FrameAreaOptionPointList)
                    {
                        // 座標X
                        name = string.Format("{0}[{1}]の座標[X{2}]", frameAreaOptionStructCategory.Key.GetName(), frameAreaOption.FrameAreaID, num);

                        if (!ValueCheck.IsDigit(frameAreaOptionPoint.X))
                        {
                            ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                            ret = false;
                        }

                        // 座標Y
                        name = string.Format("{0}[{1}]の座標[Y{2}]", frameAreaOptionStructCategory.Key.GetName(), frameAreaOption.FrameAreaID, num);

                        if (!ValueCheck.IsDigit(frameAreaOptionPoint.Y))
                        {
                            ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                            ret = false;
                        }

                        num++;
                    }

                    // 枠ID重複
                    if (frameAreaIDList.Contains(frameAreaOption.FrameAreaID))
                    {
                        // The first occurrence of an ID is accepted; each later row with the same
                        // ID in the group adds one duplicate error.
                        name = string.Format("{0}[{1}]", frameAreaOptionStructCategory.Key.GetName(), frameAreaOption.FrameAreaID);
                        ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.Duplicate, Resources.ERROR_DUPLICATE, DefSheetName, name);
                        ret = false;
                    }
                    else
                    {
                        frameAreaIDList.Add(frameAreaOption.FrameAreaID);
                    }
                }
            }

            // StructTypeの種類（両方）のデータがあるか確認
            foreach (var structType in new StructTypes[] { StructTypes.Wh1, StructTypes.Wh2 })
            { 
                // Reports each structure type that has no entries at all, for example when the Wh2
                // block begins with a blank row.
                if (FrameAreaOptionList.FindIndex(n => n.StructType == structType) < 0)
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.NoInput, Resources.ERROR_NO_DATA, structType.GetName());
                }
            }

            return ret;
        }
    }
}
