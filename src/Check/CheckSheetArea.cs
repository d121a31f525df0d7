/*
 * Reads and validates one product-area sheet: a block of header cells plus a table of frame areas,
 * each row carrying an ID, a drawing file, a declared point count and X/Y pairs. Read stores
 * everything as raw text, and Check then applies the format rules, logging each failure to
 * ResultInfo. Cell positions come from setting keys in FrameDataStructure, so the sheet layout is
 * set by configuration. WindowTypeFrameDef must be assigned before Check, because the glazing and
 * formula rules read it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ObriTix.Common;
using static ObriTix.Common.Constants;
using ObriTix.Properties;
using ObriTix.Setting;

namespace ObriTix.Check
{
    public class CheckSheetArea : CheckSheet
    {
        /// <summary>
        /// Header values are kept exactly as read from their cells; nothing is parsed here, so
        /// malformed values only surface in Check.
        /// </summary>
        public string ManufacturerID { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string FrameProductID { get; set; } = string.Empty;
        public string WindowTypeCD { get; set; } = string.Empty;
        public string FrameSpecName { get; set; } = string.Empty;
        public string FrameSpecID { get; set; } = string.Empty;
        public string FrameTypeID { get; set; } = string.Empty;
        public string NFrame { get; set; } = string.Empty;
        public string Note { get; set; } = string.Empty;
        public string Secret { get; set; } = string.Empty;
        public string CoverType { get; set; } = string.Empty;
        public string Glazing1ID { get; set; } = string.Empty;
        public string Glazing2ID { get; set; } = string.Empty;
        public string Formula { get; set; } = string.Empty;

        /// <summary>
        /// One coordinate pair as raw cell text, X from one column and Y from the column right
        /// after it.
        /// </summary>
        public class FrameAreaPoint
        {
            public string X { get; set; } = string.Empty;
            public string Y { get; set; } = string.Empty;
        }
        /// <summary>
        /// One table row; LocationCount is the declared number of points, which Check compares with
        /// FrameAreaPointList.Count.
        /// </summary>
        public class FrameArea
        {
            public string FrameAreaID { get; set; } = string.Empty;
            public string File { get; set; } = string.Empty;
            public string LocationCount { get; set; } = string.Empty;

            public List<FrameAreaPoint> FrameAreaPointList { get; set; } = new List<FrameAreaPoint>();
        }

        /// <summary>
        /// Rows in sheet order; Read clears the list first, so calling Read again replaces the rows
        /// instead of appending to them.
        /// </summary>
        public List<FrameArea> FrameAreaList { get; set; } = new List<FrameArea>();

        /// <summary>
        /// The sheet for defSheetName is selected once here, so Read and Check work on that sheet
        /// for the object's lifetime.
        /// </summary>
        public CheckSheetArea(string defSheetName, ExcelSheet excelSheet, ResultInfo resultInfo) : base(defSheetName, excelSheet, resultInfo) { SetActiveSheetMatch(defSheetName); }

        public override bool Read(FrameDataStructure frameDataStructure)
        {
            bool rc = true;

            // Each header field is fetched through a location string taken from settings, not from
            // a fixed address.
            this.ManufacturerID = this.GetCellValue(frameDataStructure.GetString("area.manufacturerId.location"));
            this.Name = this.GetCellValue(frameDataStructure.GetString("area.name.location"));
            this.FrameProductID = this.GetCellValue(frameDataStructure.GetString("area.frameProductId.location"));
            this.WindowTypeCD = this.GetCellValue(frameDataStructure.GetString("area.windowTypeCd.location"));
            this.FrameSpecName = this.GetCellValue(frameDataStructure.GetString("area.frameSpecName.location"));
            this.FrameSpecID = this.GetCellValue(frameDataStructure.GetString("area.frameSpecId.location"));
            this.FrameTypeID = this.GetCellValue(frameDataStructure.GetString("area.frameTypeId.location"));
            this.NFrame = this.GetCellValue(frameDataStructure.GetString("area.nframe.location"));
            this.Note = this.GetCellValue(frameDataStructure.GetString("area.frameProductNote.location"));
            this.Secret = this.GetCellValue(frameDataStructure.GetString("area.frameProductSecret.location"));
            this.CoverType = this.GetCellValue(frameDataStructure.GetString("area.frameProductCoverType.location"));
            this.Glazing1ID = this.GetCellValue(frameDataStructure.GetString("area.frameGlazing1Id.location"));
            this.Glazing2ID = this.GetCellValue(frameDataStructure.GetString("area.frameGlazing2Id.location"));
            this.Formula = this.GetCellValue(frameDataStructure.GetString("area.frameFormula.location"));
            // The table starts at a configured row and reads its columns at configured offsets;
            // the point pairs begin at colPointStart and extend to the right.
            int row = frameDataStructure.GetInt("area.frameArea.start.row");
            int col = frameDataStructure.GetInt("area.frameArea.frameAreaId.col");
            int colFile = frameDataStructure.GetInt("area.frameArea.file.col");
            int colLocationCount = frameDataStructure.GetInt("area.frameArea.locationCount.col");
            int colPointStart = frameDataStructure.GetInt("area.frameArea.pointStart.col");
            int r = row;
            this.FrameAreaList.Clear();
            // Scans downward with no row limit until the first row whose area-ID cell is blank, so
            // a blank ID ends the table even if later rows hold data.
            while (true)
            {
                string areaId = this.GetCellValue(r, col);
                if (string.IsNullOrWhiteSpace(areaId))
                {
                    break;
                }

                FrameArea frameArea = new FrameArea();
                frameArea.FrameAreaID = areaId;
                frameArea.File = this.GetCellValue(r, colFile);
                frameArea.LocationCount = this.GetCellValue(r, colLocationCount);
                // Points are read in pairs: with colPointStart 5, the pairs are columns (5,6),
                // (7,8) and so on, moving two columns per point.
                int c = colPointStart;
                while (true)
                {
                    string x = this.GetCellValue(r, c);
                    string y = this.GetCellValue(r, c + 1);
                    // The scan stops only when both cells are blank; a pair with just one value is
                    // still stored, with the other side empty, for Check to judge.
                    if (string.IsNullOrWhiteSpace(x) && string.IsNullOrWhiteSpace(y))
                    {
                        break;
                    }

                    FrameAreaPoint frameAreaPoints = new FrameAreaPoint();
                    frameAreaPoints.X = x;
                    frameAreaPoints.Y = y;

                    frameArea.FrameAreaPointList.Add(frameAreaPoints);

                    c += 2;
                }

                this.FrameAreaList.Add(frameArea);

                r++;
            }

            // Read always returns true; every validation failure is reported by Check.
            return rc;
        }
        /// <summary>
        /// Every rule runs even after an earlier one fails, so all errors for the sheet reach
        /// ResultInfo in one pass; rc becomes false on the first failure and stays false.
        /// </summary>
        public override bool Check()
        {
            bool rc = true;

            int len = 0;
            string buf = string.Empty;
            string[] items = new string[] { };

            // 会社名(ID)
            buf = "会社名（ID）";
            // len is reused as the limit for each field in turn and is also passed into the
            // message.
            len = 2;
            // 有効な文字列か
            if (ValueCheck.IsDigit(this.ManufacturerID) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsDigit, Resources.ERROR_ISDIGIT, buf);
                rc = false;
            }
            // 文字列長が規定を超えていないか
            if (ValueCheck.InMaxLength(this.ManufacturerID, len) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Length, Resources.ERROR_INMAXLENGTH, buf, len);
                rc = false;
            }

            //商品シリーズ
            buf = "商品シリーズ";
            if (string.IsNullOrEmpty(this.Name))
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.NoInput, Resources.ERROR_NO_INPUT, buf);
                rc = false;
            }

            // 商品シリーズID
            buf = "商品シリーズ（ID）";
            len = 30;
            // 有効な文字列か
            if (ValueCheck.IsAlphaAndNumber(this.FrameProductID) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsAlphaAndDigit, Resources.ERROR_ISALPHAANDDIGIT, buf);
                rc = false;
            }
            // 文字列長が規定を超えていないか
            if (ValueCheck.InMaxLength(this.FrameProductID, len) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Length, Resources.ERROR_INMAXLENGTH, buf, len);
                rc = false;
            }

            // 窓種
            buf = "窓種";
            len = 12;
            // 有効な文字列か
            if (ValueCheck.IsDigit(this.WindowTypeCD) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsDigit, Resources.ERROR_ISDIGIT, buf);
                rc = false;
            }
            // 規定の文字列長か
            if (this.WindowTypeCD.Length != len)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Length, Resources.ERROR_LENGTH, buf, len);
                rc = false;
            }

            // 仕様名称
            buf = "仕様名称";

            // 仕様(ID)
            buf = "仕様(ID)";
            len = 2;
            // 有効な文字列か
            if (ValueCheck.IsAlphaAndNumber(this.FrameSpecID) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsAlphaAndDigit, Resources.ERROR_ISALPHAANDDIGIT, buf);
                rc = false;
            }
            // 文字列長が規定を超えていないか
            if (ValueCheck.InMaxLength(this.FrameSpecID, len) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Length, Resources.ERROR_INMAXLENGTH, buf, len);
                rc = false;
            }

            // フレーム材質
            buf = "フレーム材質";
            len = 2;
            // 有効な文字列か
            if (ValueCheck.IsDigit(this.FrameTypeID) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsDigit, Resources.ERROR_ISDIGIT, buf);
                rc = false;
            }
            // 文字列長が規定を超えていないか
            if (ValueCheck.InMaxLength(this.FrameTypeID, len) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Length, Resources.ERROR_INMAXLENGTH, buf, len);
                rc = false;
            }

            // 構成タイプ数
            buf = "構成タイプ数";
            // 有効な文字列か
            if (ValueCheck.IsDigit(this.NFrame) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsDigit, Resources.ERROR_ISDIGIT, buf);
                rc = false;
            }
            // 構成Type一覧の行数と一致するか
            else if (int.Parse(this.NFrame) != this.FrameAreaList.Count)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.CrossCheck, Resources.ERROR_NOT_CONSISTENT, buf, "構成Type一覧の行数");
                rc = false;
            }

            // 非公開
            buf = "非公開";
            // Secret must match one of the two constants; the accepted keys are listed in the
            // error message.
            items = new string[] { SECRET_OFF, SECRET_ON };
            if (ValueCheck.ContainKey(this.Secret, items) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Constant, Resources.ERROR_CONST, buf, ValueCheck.ToKeysString(items));
                rc = false;
            }

            // 登録条件
            buf = "登録条件";
            items = new string[] { CALC_SUBJECT_NEW, CALC_SUBJECT_COVER, CALC_SUBJECT_DOUBLE, CALC_SUBJECT_DOUBLE_INNER_WINDOW, CALC_SUBJECT_SPECIFIC };
            if (ValueCheck.ContainKey(this.CoverType, items) == false)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Constant, Resources.ERROR_CONST, buf, ValueCheck.ToKeysString(items));
                rc = false;
            }
            // Only for the specific registration condition, the window type's GlazingIDNum decides
            // which glazing IDs are required: 1 requires Glazing1ID, 2 or more requires both.
            if (this.CoverType == CALC_SUBJECT_SPECIFIC)
            {
                if (this.WindowTypeFrameDef.GlazingIDNum >= 1)
                {
                    buf = "ガラスＩＤ";
                    if (string.IsNullOrWhiteSpace(this.Glazing1ID))
                    {
                        this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Constant, Resources.ERROR_SPECIAL_WINDOWTYPE_NO_INPUT, this.WindowTypeCD, buf);
                        rc = false;
                    }
                }
                if (this.WindowTypeFrameDef.GlazingIDNum >= 2)
                {
                    buf = "ガラスＩＤ２";
                    if (string.IsNullOrWhiteSpace(this.Glazing2ID))
                    {
                        this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Constant, Resources.ERROR_SPECIAL_WINDOWTYPE_NO_INPUT, this.WindowTypeCD, buf);
                        rc = false;
                    }
                }
            }

            // 計算式
            if (string.IsNullOrWhiteSpace(this.Formula) == false)
            {
                // A non-blank formula is validated only when the window type's option size type is
                // w1 or h1; for any other type, the formula is not examined.
                if (this.WindowTypeFrameDef.OptionSizeType == OptionSizeTypes.w1 || this.WindowTypeFrameDef.OptionSizeType == OptionSizeTypes.h1)
                {
                    buf = "計算式";
                    if (ValueCheck.IsFormula(this.Formula) == false)
                    {
                        this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Formula, Resources.ERROR_FORMULA, buf);
                        rc = false;
                    }
                }
            }

            // 構成タイプ一覧
            if (this.FrameAreaList.Count <= 0)
            {
                buf = "構成Type";
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.NoInput, Resources.ERROR_NO_DATA, buf);
                rc = false;
                return rc;
            }

            // Holds the IDs seen so far, used to detect repeats within the table.
            List<string> checkAreaListID = new List<string>();
            foreach (FrameArea frameArea in this.FrameAreaList)
            {
                buf = string.Format("構成Type[{0}]のWeb公開図面ファイル名", frameArea.FrameAreaID);

                // Web公開図面ファイルが存在するか
                if (File.Exists(Path.Combine(Path.GetDirectoryName(XlsPath), frameArea.File)) == false)
                {
                    this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Exists, Resources.ERROR_FILE_EXISTS, buf, frameArea.File);
                    rc = false;
                }

                buf = string.Format("構成Type[{0}]の接点数", frameArea.FrameAreaID);

                // 有効な文字か
                if (ValueCheck.IsDigit(frameArea.LocationCount) == false)
                {
                    this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsDigit, Resources.ERROR_ISDIGIT, buf);
                    rc = false;
                }
                else if (int.Parse(frameArea.LocationCount) != frameArea.FrameAreaPointList.Count)
                {
                    this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.CrossCheck, Resources.ERROR_NOT_CONSISTENT, buf, "構成座標数");
                    rc = false;
                }

                // 構成タイプ座標(X，Y)
                int p = 1;
                foreach (FrameAreaPoint frameAreaPoint in frameArea.FrameAreaPointList)
                {
                    buf = string.Format("構成Type[{0}]の座標[X{1}]", frameArea.FrameAreaID, p);
                    if (ValueCheck.IsDigit(frameAreaPoint.X) == false)
                    {
                        this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsDigit, Resources.ERROR_ISDIGIT, buf);
                        rc = false;
                    }

                    buf = string.Format("構成Type[{0}]の座標[Y{1}]", frameArea.FrameAreaID, p);
                    if (ValueCheck.IsDigit(frameAreaPoint.Y) == false)
                    {
                        this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsDigit, Resources.ERROR_ISDIGIT, buf);
                        rc = false;
                    }

                    p++;
                }

                // The first occurrence of an ID is recorded, and every later row with that ID logs
                // its own duplicate error.
                if (checkAreaListID.Contains(frameArea.FrameAreaID) == true)
                {
                    buf = string.Format("構成Type[{0}]", frameArea.FrameAreaID);
                    this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Duplicate, Resources.ERROR_DUPLICATE, this.DefSheetName, buf);
                    rc = false;
                }
                else
                {
                    checkAreaListID.Add(frameArea.FrameAreaID);
                }
            }

            return rc;
        }
    }
}
