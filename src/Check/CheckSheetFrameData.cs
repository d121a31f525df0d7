/*
 * Three sheet checkers, for panel data, common frames and specific frames, all built on the same
 * two-step pattern. Read walks down from a configured start row, reading columns whose positions
 * come from FrameDataStructure keys, and stops at the first blank ID cell. Every value is kept as
 * raw text in a per-row object. Check then walks that list, adds one ResultInfo error for each
 * field that fails its numeric or allowed-value test, and reports repeated IDs. Check returns
 * false if any error was added, so Read must run first or Check sees an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObriTix.Common;
using ObriTix.Properties;
using ObriTix.Setting;
using static ObriTix.Check.CheckSheetFrame;
using static ObriTix.Check.CheckSheetFrameSpecific;

namespace ObriTix.Check
{
    /// <summary>
    /// Validates the panel data sheet, with one FramePanelData per row keyed by the shape input
    /// composition type ID.
    /// </summary>
    public class CheckSheetFramePanelData : CheckSheet
    {
        /// <summary>
        /// Rebuilt by each Read in sheet row order.
        /// </summary>
        public List<FramePanelData> FramePanelDataList { get; set; } = new List<FramePanelData>(); // パネルデータ リスト

        /// <summary>
        /// One row as read; every field is the cell text, checked later in Check.
        /// </summary>
        public class FramePanelData
        {
            public string FrameAreaID { get; set; } = string.Empty; //	形状入力の構成タイプID

            public string PanelSurfaceMaterialTypeID { get; set; } = string.Empty; //	パネル表面材タイプID

            public string PanelSurfaceMaterialThickness { get; set; } = string.Empty; //	パネル表面材厚み

            public string BaseMaterialTypeID { get; set; } = string.Empty; //	基材タイプID

            public string BaseMaterialThickness { get; set; } = string.Empty; //	基材厚み

            public string EpsJisClassID { get; set; } = string.Empty; //	EPSのJIS等級ID

            public string EpsThickness { get; set; } = string.Empty; //	EPS厚み

            public string Ph { get; set; } = string.Empty; //	Ph
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defSheetName"></param>
        /// <param name="excelSheet"></param>
        /// <param name="resultInfo"></param>
        public CheckSheetFramePanelData(string defSheetName, ExcelSheet excelSheet, ResultInfo resultInfo) : base(defSheetName, excelSheet, resultInfo)
        {
            // Selects the sheet before any Read, so GetCellValue reads from the sheet named by
            // defSheetName.
            SetActiveSheet(defSheetName);
        }

        /// <summary>
        /// シートデータ読み込み
        /// </summary>
        /// <param name="frameDataStructure"></param>
        /// <returns></returns>
        public override bool Read(FrameDataStructure frameDataStructure)
        {
            // Nothing in Read sets this to false, so Read always returns true; layout problems
            // surface only as Check errors.
            bool ret = true;

            // 定数の取得
            int startRow = frameDataStructure.GetInt("framePanelData.start.row");
            int frameAreaIDCol = frameDataStructure.GetInt("framePanelData.frameAreaId.col");
            int panelMaterialTypeCol = frameDataStructure.GetInt("framePanelData.panelSurfaceMaterialTypeID.col");
            int panelMaterialThicknessCol = frameDataStructure.GetInt("framePanelData.panelSurfaceMaterialThickness.col");
            int baseMaterialTypeCol = frameDataStructure.GetInt("framePanelData.baseMaterialTypeID.col");
            int baseMaterialThicknessCol = frameDataStructure.GetInt("framePanelData.baseMaterialThickness.col");
            int epsJisClassCol = frameDataStructure.GetInt("framePanelData.epsJisClassID.col");
            int epsThicknessCol = frameDataStructure.GetInt("framePanelData.epsThickness.col");
            int phCol = frameDataStructure.GetInt("framePanelData.ph.col");

            int row = startRow;

            // Cleared so that a repeated Read does not keep rows from an earlier call.
            FramePanelDataList.Clear();

            while (true)
            {
                string frameAreaID = GetCellValue(row, frameAreaIDCol);

                // A blank composition type ID ends the table. Rows after the first gap are never
                // read, even if they hold data.
                if (string.IsNullOrWhiteSpace(frameAreaID))
                {
                    break;
                }

                FramePanelData framePanelData = new FramePanelData();

                framePanelData.FrameAreaID = frameAreaID;
                framePanelData.PanelSurfaceMaterialTypeID = GetCellValue(row, panelMaterialTypeCol);
                framePanelData.PanelSurfaceMaterialThickness = GetCellValue(row, panelMaterialThicknessCol);
                framePanelData.BaseMaterialTypeID = GetCellValue(row, baseMaterialTypeCol);
                framePanelData.BaseMaterialThickness = GetCellValue(row, baseMaterialThicknessCol);
                framePanelData.EpsJisClassID = GetCellValue(row, epsJisClassCol);
                framePanelData.EpsThickness = GetCellValue(row, epsThicknessCol);
                framePanelData.Ph = GetCellValue(row, phCol);

                FramePanelDataList.Add(framePanelData);

                row++;
            }

            // Always true; see the start of this method.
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
            // Reassigned before each allowed-value test, so the same array both drives ContainKey
            // and is echoed in the error message.
            string[] keys = new string[] { };
            // IDs seen so far; duplicates are checked across the whole sheet.
            List<string> frameAreaIDList = new List<string>();

            foreach (FramePanelData framePanelData in FramePanelDataList)
            {
                // パネル表面材タイプID
                name = string.Format("構成タイプ[{0}]のパネル表面材", framePanelData.FrameAreaID);

                // The panel surface material type must be one of the keys "1" or "2"; the error
                // lists the allowed keys through ToKeysString.
                keys = new string[] { "1", "2" };
                if (!ValueCheck.ContainKey(framePanelData.PanelSurfaceMaterialTypeID, keys))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.Constant, Resources.ERROR_CONST, name, ValueCheck.ToKeysString(keys));
                    ret = false;
                }

                // パネル表面材厚み
                name = string.Format("構成タイプ[{0}]のパネル表面材厚み", framePanelData.FrameAreaID);

                // The thickness only has to pass IsReal; unlike some frame fields, zero is not
                // rejected here.
                if (!ValueCheck.IsReal(framePanelData.PanelSurfaceMaterialThickness))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // 基材タイプID
                name = string.Format("構成タイプ[{0}]の基材", framePanelData.FrameAreaID);

                // The base material type uses the same two allowed keys as the surface material.
                keys = new string[] { "1", "2" };
                if (!ValueCheck.ContainKey(framePanelData.BaseMaterialTypeID, keys))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.Constant, Resources.ERROR_CONST, name, ValueCheck.ToKeysString(keys));
                    ret = false;
                }

                // 基材厚み
                name = string.Format("構成タイプ[{0}]の基材厚み", framePanelData.FrameAreaID);

                if (!ValueCheck.IsReal(framePanelData.BaseMaterialThickness))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // EPSのJIS等級ID
                name = string.Format("構成タイプ[{0}]のEPSのJIS等級", framePanelData.FrameAreaID);

                // The EPS JIS class accepts four keys, "1" to "4".
                keys = new string[] { "1", "2", "3", "4" };
                if (!ValueCheck.ContainKey(framePanelData.EpsJisClassID, keys))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.Constant, Resources.ERROR_CONST, name, ValueCheck.ToKeysString(keys));
                    ret = false;
                }

                // EPS厚み
                name = string.Format("構成タイプ[{0}]のEPSの厚み", framePanelData.FrameAreaID);

                if (!ValueCheck.IsReal(framePanelData.EpsThickness))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // Ph
                name = string.Format("構成タイプ[{0}]のPh", framePanelData.FrameAreaID);

                // Ph goes through IsDigit, while the thickness fields use IsReal, so Ph is held to
                // the stricter integer test.
                if (!ValueCheck.IsDigit(framePanelData.Ph))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // 形状入力の構成タイプID
                if (frameAreaIDList.Contains(framePanelData.FrameAreaID))
                {
                    // Example: IDs A, B, A give one duplicate error, on the third row; the first A
                    // is kept in the list and passes.
                    name = string.Format("構成タイプ[{0}]", framePanelData.FrameAreaID);
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.Duplicate, Resources.ERROR_DUPLICATE, DefSheetName, name);
                    ret = false;
                }
                else
                {
                    frameAreaIDList.Add(framePanelData.FrameAreaID);
                }
            }

            // False if any row produced at least one error; every row is still checked, so all
            // problems are reported in one run.
            return ret;
        }
    }

    /// <summary>
    /// 共通フレームシート
    /// </summary>
    public class CheckSheetFrame : CheckSheet
    {
        /// <summary>
        /// Rebuilt by each Read, one entry per row of the common frame sheet.
        /// </summary>
        public List<Frame> FrameList { get; set; } = new List<Frame>(); // 共通フレーム リスト

        /// <summary>
        /// One common frame row, keyed by the shape input section type ID, with every value kept as
        /// cell text.
        /// </summary>
        public class Frame
        {
            public string FrameID { get; set; } = string.Empty; //	形状入力の断面タイプID

            public string FrameWidthIn { get; set; } = string.Empty; //	見付寸法

            public string Uf { get; set; } = string.Empty; //	Uf値

            public string Lc { get; set; } = string.Empty; //	伝熱開口補正寸法

            public string Mw { get; set; } = string.Empty; //	mw

            public string A { get; set; } = string.Empty; //	a

            public string WettedLength { get; set; } = string.Empty; //	外部露出長さ
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defSheetName"></param>
        /// <param name="excelSheet"></param>
        /// <param name="resultInfo"></param>
        public CheckSheetFrame(string defSheetName, ExcelSheet excelSheet, ResultInfo resultInfo) : base(defSheetName, excelSheet, resultInfo)
        {
            // Selects the sheet before Read, in the same way as the other sheet classes.
            SetActiveSheet(defSheetName);
        }

        /// <summary>
        /// シートデータ読み込み
        /// </summary>
        /// <param name="frameDataStructure"></param>
        /// <returns></returns>
        public override bool Read(FrameDataStructure frameDataStructure)
        {
            bool ret = true;

            // 定数の取得
            int startRow = frameDataStructure.GetInt("frame.start.row");
            int frameIdCol = frameDataStructure.GetInt("frame.frameId.col");
            int frameWidthInCol = frameDataStructure.GetInt("frame.frameWidthIn.col");
            int ufCol = frameDataStructure.GetInt("frame.uf.col");
            int lcCol = frameDataStructure.GetInt("frame.lc.col");
            int mwCol = frameDataStructure.GetInt("frame.mw.col");
            int aCol = frameDataStructure.GetInt("frame.a.col");
            int wettedLengthCol = frameDataStructure.GetInt("frame.wettedLength.col");

            int row = startRow;

            // Cleared so that each Read reflects only the current sheet contents.
            FrameList.Clear();

            // Reads rows until the section type ID cell is blank; the values are not checked here.
            while (true)
            {
                string frameID = GetCellValue(row, frameIdCol);

                if (string.IsNullOrWhiteSpace(frameID))
                {
                    break;
                }

                Frame frame = new Frame();

                frame.FrameID = frameID;
                frame.FrameWidthIn = GetCellValue(row, frameWidthInCol);
                frame.Uf = GetCellValue(row, ufCol);
                frame.Lc = GetCellValue(row, lcCol);
                frame.Mw = GetCellValue(row, mwCol);
                frame.A = GetCellValue(row, aCol);
                frame.WettedLength = GetCellValue(row, wettedLengthCol);

                FrameList.Add(frame);

                row++;
            }

            // Read has no failure path and always returns true.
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
            // Section type IDs seen so far in this sheet, used for the duplicate test.
            List<string> frameIDList = new List<string>();

            foreach (Frame frame in FrameList)
            {
                // 見付寸法
                name = string.Format("断面タイプ[{0}]の見付寸法", frame.FrameID);

                // The width must pass IsReal, and only then is it parsed and compared with zero. A
                // failed format check therefore never reaches float.Parse, and a value such as "0"
                // gets the zero error instead.
                if (!ValueCheck.IsReal(frame.FrameWidthIn))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }
                else
                {
                    // 0不可
                    if (float.Parse(frame.FrameWidthIn) == 0)
                    {
                        // A zero value is reported with the zero message but under the IsDigit
                        // check item, the same item used for format errors.
                        ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ZERO, name);
                        ret = false;
                    }
                }

                // Uf値
                name = string.Format("断面タイプ[{0}]のUf値", frame.FrameID);

                // Uf, Lc, mw and a only need to pass IsReal; zero is accepted for them.
                if (!ValueCheck.IsReal(frame.Uf))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // 伝熱開口補正寸法
                name = string.Format("断面タイプ[{0}]の伝熱開口補正寸法", frame.FrameID);

                if (!ValueCheck.IsReal(frame.Lc))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // mw
                name = string.Format("断面タイプ[{0}]のmw", frame.FrameID);

                if (!ValueCheck.IsReal(frame.Mw))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // a
                name = string.Format("断面タイプ[{0}]のa", frame.FrameID);

                if (!ValueCheck.IsReal(frame.A))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // 外部露出長さ
                name = string.Format("断面タイプ[{0}]の外部露出長さ", frame.FrameID);

                // The wetted length follows the same rule as the width: it must be real and
                // nonzero, with the zero test reached only after the format test passes.
                if (!ValueCheck.IsReal(frame.WettedLength))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }
                else
                {
                    // 0不可
                    if (float.Parse(frame.WettedLength) == 0)
                    {
                        ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ZERO, name);
                        ret = false;
                    }
                }

                // 形状入力の断面タイプID
                if (frameIDList.Contains(frame.FrameID))
                {
                    // Each repeat of a section type ID after its first row adds one duplicate
                    // error.
                    name = string.Format("断面タイプ[{0}]", frame.FrameID);
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.Duplicate, Resources.ERROR_DUPLICATE, DefSheetName, name);
                    ret = false;
                }
                else
                {
                    frameIDList.Add(frame.FrameID);
                }
            }

            // False when any check in any row failed.
            return ret;
        }
    }

    /// <summary>
    /// 個別フレームシート
    /// </summary>
    public class CheckSheetFrameSpecific : CheckSheet
    {
        /// <summary>
        /// Rebuilt by each Read, one entry per row of the specific frame sheet.
        /// </summary>
        public List<FrameSpecific> FrameSpecificList { get; set; } = new List<FrameSpecific>(); // 個別フレーム リスト

        /// <summary>
        /// One specific frame row, with the same key kind as Frame plus glass and Ug values, all
        /// kept as cell text.
        /// </summary>
        public class FrameSpecific
        {
            public string FrameID { get; set; } = string.Empty; //	形状入力の断面タイプID

            public string FrameWidthIn { get; set; } = string.Empty; //	見付寸法

            public string GlassModelValue { get; set; } = string.Empty; //	ガラスモデル値

            public string Ug { get; set; } = string.Empty; //	Ug値

            public string Ug2 { get; set; } = string.Empty; //	Ug値2

            public string Uf { get; set; } = string.Empty; //	Uf値

            public string Lc { get; set; } = string.Empty; //	伝熱開口補正寸法
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defSheetName"></param>
        /// <param name="excelSheet"></param>
        /// <param name="resultInfo"></param>
        public CheckSheetFrameSpecific(string defSheetName, ExcelSheet excelSheet, ResultInfo resultInfo) : base(defSheetName, excelSheet, resultInfo)
        {
            // Selects the sheet before Read.
            SetActiveSheet(defSheetName);
        }

        /// <summary>
        /// シートデータ読み込み
        /// </summary>
        /// <param name="frameDataStructure"></param>
        /// <returns></returns>
        public override bool Read(FrameDataStructure frameDataStructure)
        {
            bool ret = true;

            // 定数の取得
            int startRow = frameDataStructure.GetInt("frameSpecific.start.row");
            int frameIdCol = frameDataStructure.GetInt("frameSpecific.frameId.col");
            int frameWidthInCol = frameDataStructure.GetInt("frameSpecific.frameWidthIn.col");
            int glassModelValueCol = frameDataStructure.GetInt("frameSpecific.glassModelValue.col");
            int ufCol = frameDataStructure.GetInt("frameSpecific.uf.col");
            int ugCol = frameDataStructure.GetInt("frameSpecific.ug.col");
            int ug2Col = frameDataStructure.GetInt("frameSpecific.ug2.col");
            int lcCol = frameDataStructure.GetInt("frameSpecific.lc.col");

            int row = startRow;

            // Cleared so that repeated Reads do not accumulate rows.
            FrameSpecificList.Clear();

            // Stops at the first blank section type ID, as the other readers do.
            while (true)
            {
                string frameID = GetCellValue(row, frameIdCol);

                if (string.IsNullOrWhiteSpace(frameID))
                {
                    break;
                }

                FrameSpecific frameSpecific = new FrameSpecific();

                frameSpecific.FrameID = frameID;
                frameSpecific.FrameWidthIn = GetCellValue(row, frameWidthInCol);
                frameSpecific.GlassModelValue = GetCellValue(row, glassModelValueCol);
                frameSpecific.Ug = GetCellValue(row, ugCol);
                frameSpecific.Ug2 = GetCellValue(row, ug2Col);
                frameSpecific.Uf = GetCellValue(row, ufCol);
                frameSpecific.Lc = GetCellValue(row, lcCol);

                FrameSpecificList.Add(frameSpecific);

                row++;
            }

            // Always true; problems are found only in Check.
            return ret;
        }

        /// <summary>
        /// チェック
        /// </summary>
        /// <returns></returns>
        public override bool Check()
        {
            // The duplicate list is local to this sheet, so an ID that also appears in the common
            // frame sheet is not reported here.
            bool ret = true;
            string name = string.Empty;
            List<string> frameIDList = new List<string>();

            foreach (FrameSpecific frameSpecific in FrameSpecificList)
            {
                // 見付寸法
                name = string.Format("断面タイプ[{0}]の見付寸法", frameSpecific.FrameID);

                // Here the width only has to pass IsReal; the zero test that CheckSheetFrame
                // applies to the width is not done on this sheet.
                if (!ValueCheck.IsReal(frameSpecific.FrameWidthIn))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // ガラスモデル値
                name = string.Format("断面タイプ[{0}]のガラスモデル値", frameSpecific.FrameID);

                if (!ValueCheck.IsReal(frameSpecific.GlassModelValue))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // Ug値
                name = string.Format("断面タイプ[{0}]のUg値", frameSpecific.FrameID);

                // Ug is the one field on this sheet that must also be nonzero; the zero test runs
                // only after IsReal passes.
                if (!ValueCheck.IsReal(frameSpecific.Ug))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }
                else
                {
                    // 0不可
                    if (float.Parse(frameSpecific.Ug) == 0)
                    {
                        // As on the common frame sheet, the zero message is filed under the
                        // IsDigit check item.
                        ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ZERO, name);
                        ret = false;
                    }
                }

                // Ug値2
                name = string.Format("断面タイプ[{0}]のUg値２", frameSpecific.FrameID);

                // Ug2 only has to pass IsReal, so zero is allowed, unlike Ug.
                if (!ValueCheck.IsReal(frameSpecific.Ug2))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // Uf値
                name = string.Format("断面タイプ[{0}]のUf値", frameSpecific.FrameID);

                if (!ValueCheck.IsReal(frameSpecific.Uf))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // 伝熱開口補正寸法
                name = string.Format("断面タイプ[{0}]の伝熱開口補正寸法", frameSpecific.FrameID);

                if (!ValueCheck.IsReal(frameSpecific.Lc))
                {
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.IsDigit, Resources.ERROR_ISDIGIT, name);
                    ret = false;
                }

                // 形状入力の断面タイプID
                if (frameIDList.Contains(frameSpecific.FrameID))
                {
                    // Each repeat of a section type ID after its first row adds one duplicate
                    // error.
                    name = string.Format("断面タイプ[{0}]", frameSpecific.FrameID);
                    ResultInfo.AddError(Constants.ErrorTypes.Error, DefSheetName, Constants.CheckItems.Duplicate, Resources.ERROR_DUPLICATE, DefSheetName, name);
                    ret = false;
                }
                else
                {
                    frameIDList.Add(frameSpecific.FrameID);
                }
            }

            // False when any row failed any check.
            return ret;
        }
    }
}
