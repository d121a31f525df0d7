/*
 * Validates one Excel workbook by reading its required area, component and frame sheets, then any
 * optional sheets that the window type and cover type call for, and then running each sheet's own
 * checks followed by ID cross-checks between sheets. CheckWorkbook drives the fixed order
 * ReadWorksheets, CheckWorksheets, CrossCheckWorksheets. The later two steps run only when reading
 * succeeded, because they dereference the readers created there. Problems are recorded in the
 * shared ResultInfo rather than thrown, so each step keeps going after a failed check where it
 * can. The sheet readers are fields that live for one call and are nulled in Clear.
 */
using NPOI.SS.UserModel;
using System;
using System.Text;
using ObriTix.Common;
using ObriTix.Properties;
using ObriTix.Setting;

namespace ObriTix.Check
{
    public class CheckBook
    {
        private FrameDataStructure FrameDataStructure { get; set; }
        private FrameDef FrameDef { get; set; }
        /// <summary>
        /// Definition of the workbook's window type. ReadWorksheets looks it up from the area
        /// sheet's window type code and hands it to each sheet reader, and it decides which
        /// optional sheets are required.
        /// </summary>
        private FrameDef.Def WindowTypeFrameDef { get; set; }

        private ExcelReader ExcelReader { get; set; }
        private CheckSheetArea CheckSheetArea { get; set; }
        private CheckSheetAreaOption CheckSheetAreaOption { get; set; }
        private CheckSheetFrame CheckSheetFrame { get; set; }
        private CheckSheetFrameSpecific CheckSheetFrameSpecific { get; set; }
        private CheckSheetComponent CheckSheetComponent { get; set; }
        private CheckSheetFramePanelData CheckSheetFramePanelData { get; set; }
        /// <summary>
        /// The same instance is returned from every CheckWorkbook call and is reset at the start of
        /// the next one, so a caller that keeps an earlier result sees it emptied.
        /// </summary>
        private ResultInfo ResultInfo { get; set; } = new ResultInfo();

        /// <summary>
        /// Only stores the definitions; no workbook is opened until CheckWorkbook runs.
        /// </summary>
        public CheckBook(FrameDataStructure frameDataStructure, FrameDef frameDef)
        {
            this.FrameDataStructure = frameDataStructure;
            this.FrameDef = frameDef;
        }

        public ResultInfo CheckWorkbook(string xlsFile)
        {
            // Clears log entries from any earlier run and counts this file in ProcessCount before
            // anything can fail.
            this.ResultInfo.Init(xlsFile);
            try
            {
                // The reader keeps the workbook open for the whole check, because every sheet
                // reader pulls cells through ExcelReader.Sheet; leaving the using block closes it.
                using (this.ExcelReader = new ExcelReader(xlsFile))
                {
                    // Checks and cross-checks assume the required readers exist and are filled, so
                    // a failed read ends the run here with only the read errors recorded.
                    if (!this.ReadWorksheets())
                    {
                        return this.ResultInfo;
                    }
                    // The booleans from these two steps are not used here; their findings reach
                    // the caller only as entries added to ResultInfo.
                    this.CheckWorksheets();
                    this.CrossCheckWorksheets();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from opening a missing or unreadable file, becomes
                // a single SystemError entry instead of reaching the caller.
                this.ResultInfo.AddSystemError(ex);
            }
            finally
            {
                // Runs on every exit path, so optional readers from this workbook are not taken as
                // present by the null checks on the next call.
                this.Clear();
            }

            return this.ResultInfo;
        }

        /// <summary>
        /// WindowTypeFrameDef is left as it is; ReadWorksheets overwrites it before it is used
        /// again.
        /// </summary>
        private void Clear()
        {
            this.CheckSheetArea = null;
            this.CheckSheetAreaOption = null;
            this.CheckSheetFrame = null;
            this.CheckSheetFrameSpecific = null;
            this.CheckSheetComponent = null;
            this.CheckSheetFramePanelData = null;
        }

        #region Read
        private bool ReadWorksheets()
        {
            bool ret = true;
            string areaSheetName = this.FrameDataStructure.GetString("area.sheetName");
            string componentSheetName = this.FrameDataStructure.GetString("component.sheetName");
            string frameSheetName = this.FrameDataStructure.GetString("frame.sheetName");

            // The file is treated as not a target only when none of the three required sheets is
            // found. That case gives one Target error and no per-sheet errors.
            if (!this.ExcelReader.Sheet.IsExistsSheet(areaSheetName)
                &&
                !this.ExcelReader.Sheet.IsExistsSheet(componentSheetName)
                &&
                !this.ExcelReader.Sheet.IsExistsSheet(frameSheetName))
            {
                this.ResultInfo.AddError(Constants.ErrorTypes.Error, string.Empty, Constants.CheckItems.Target, Resources.ERROR_NOT_TARGET_EXCEL);
                ret = false;
                return ret;
            }

            // The area sheet must match its trimmed name exactly. The component and frame sheets
            // below are found by prefix instead, so a sheet named "Frame (2)" satisfies a
            // configured name "Frame".
            if (!this.ExcelReader.Sheet.IsExistsSheetMatch(areaSheetName))
            {
                this.ResultInfo.AddError(Constants.ErrorTypes.Error, areaSheetName, Constants.CheckItems.SheetExist, Resources.ERROR_SHEET_EXISTS, areaSheetName);
                ret = false;
            }
            if (!this.ExcelReader.Sheet.IsExistsSheet(componentSheetName))
            {
                this.ResultInfo.AddError(Constants.ErrorTypes.Error, componentSheetName, Constants.CheckItems.SheetExist, Resources.ERROR_SHEET_EXISTS, componentSheetName);
                ret = false;
            }
            if (!this.ExcelReader.Sheet.IsExistsSheet(frameSheetName))
            {
                this.ResultInfo.AddError(Constants.ErrorTypes.Error, frameSheetName, Constants.CheckItems.SheetExist, Resources.ERROR_SHEET_EXISTS, frameSheetName);
                ret = false;
            }
            // All three presence checks run before this return, so every missing sheet is reported
            // together.
            if (!ret)
            {
                return ret;
            }
            // Each reader's Read runs even if an earlier one failed, so all read errors are
            // collected in one pass.
            this.CheckSheetArea = new CheckSheetArea(areaSheetName, this.ExcelReader.Sheet, this.ResultInfo);
            if (!this.CheckSheetArea.Read(this.FrameDataStructure))
            {
                ret = false;
            }
            this.CheckSheetComponent = new CheckSheetComponent(componentSheetName, this.ExcelReader.Sheet, this.ResultInfo);
            if (!this.CheckSheetComponent.Read(this.FrameDataStructure))
            {
                ret = false;
            }
            this.CheckSheetFrame = new CheckSheetFrame(frameSheetName, this.ExcelReader.Sheet, this.ResultInfo);
            if (!this.CheckSheetFrame.Read(this.FrameDataStructure))
            {
                ret = false;
            }

            if (!ret)
            {
                return ret;
            }

            // Needs the area sheet to have been read, because the window type code comes from it.
            // An unknown code stops the run, since nothing further can be checked without its
            // definition.
            this.WindowTypeFrameDef = this.FrameDef.GetDef(this.CheckSheetArea.WindowTypeCD);
            if (this.WindowTypeFrameDef == null)
            {
                this.ResultInfo.AddError(Constants.ErrorTypes.Error, areaSheetName, Constants.CheckItems.CrossCheck, Resources.ERROR_WINDOWTYPE_NOT_SUPPORTED, this.CheckSheetArea.WindowTypeCD);
                ret = false;
                return ret;
            }
            // The definition must be set on the readers before CheckWorksheets calls their Check
            // methods.
            this.CheckSheetArea.WindowTypeFrameDef = this.WindowTypeFrameDef;
            this.CheckSheetComponent.WindowTypeFrameDef = this.WindowTypeFrameDef;
            this.CheckSheetFrame.WindowTypeFrameDef = this.WindowTypeFrameDef;

            // An area option sheet is needed only when the definition has WH1 or WH2 structure
            // entries, and it is matched by exact name. Unlike the required sheets, the first
            // failure here returns at once.
            if (this.WindowTypeFrameDef.TypeWh1Structure.Count > 0 || this.WindowTypeFrameDef.TypeWh2Structure.Count > 0)
            {
                string sheetName = this.FrameDataStructure.GetString("areaOption.sheetName");
                if (!this.ExcelReader.Sheet.IsExistsSheetMatch(sheetName))
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, sheetName, Constants.CheckItems.SheetExist, Resources.ERROR_SHEET_EXISTS_2, $"窓種[{this.CheckSheetArea.WindowTypeCD}]", sheetName);
                    ret = false;
                    return ret;
                }
                this.CheckSheetAreaOption = new CheckSheetAreaOption(sheetName, this.ExcelReader.Sheet, this.ResultInfo) { WindowTypeFrameDef = this.WindowTypeFrameDef };
                if (!this.CheckSheetAreaOption.Read(this.FrameDataStructure))
                {
                    ret = false;
                    return ret;
                }
            }

            // A cover type equal to CALC_SUBJECT_SPECIFIC ("5") requires the specific frame sheet,
            // which is found by prefix.
            if (this.CheckSheetArea.CoverType == Constants.CALC_SUBJECT_SPECIFIC)
            {
                string sheetName = this.FrameDataStructure.GetString("frameSpecific.sheetName");
                if (!this.ExcelReader.Sheet.IsExistsSheet(sheetName))
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, sheetName, Constants.CheckItems.SheetExist, Resources.ERROR_SHEET_EXISTS_2, "特定窓", sheetName);
                    ret = false;
                    return ret;
                }
                this.CheckSheetFrameSpecific = new CheckSheetFrameSpecific(sheetName, this.ExcelReader.Sheet, this.ResultInfo) { WindowTypeFrameDef = this.WindowTypeFrameDef };
                if (!this.CheckSheetFrameSpecific.Read(this.FrameDataStructure))
                {
                    ret = false;
                    return ret;
                }
            }

            // Panel data is required only for the Ph option size type.
            if (this.WindowTypeFrameDef.OptionSizeType == Constants.OptionSizeTypes.Ph)
            {
                string sheetName = this.FrameDataStructure.GetString("framePanelData.sheetName");
                if (!this.ExcelReader.Sheet.IsExistsSheet(sheetName))
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, sheetName, Constants.CheckItems.SheetExist, Resources.ERROR_SHEET_EXISTS_2, $"窓種[{this.CheckSheetArea.WindowTypeCD}]", sheetName);
                    ret = false;
                    return ret;
                }
                this.CheckSheetFramePanelData = new CheckSheetFramePanelData(sheetName, this.ExcelReader.Sheet, this.ResultInfo) { WindowTypeFrameDef = this.WindowTypeFrameDef };
                if (!this.CheckSheetFramePanelData.Read(this.FrameDataStructure))
                {
                    ret = false;
                    return ret;
                }
            }

            return ret;
        }
        #endregion

        #region Check
        /// <summary>
        /// Every present reader's Check runs even after an earlier one fails. Optional readers are
        /// skipped when null, which is when ReadWorksheets did not need them.
        /// </summary>
        private bool CheckWorksheets()
        {
            bool ret = true;
            
            if (!this.CheckSheetArea.Check()) { ret = false; }
            if (!this.CheckSheetComponent.Check()) { ret = false; }
            if (!this.CheckSheetFrame.Check()) { ret = false; }
            if (this.CheckSheetAreaOption != null) { if (!this.CheckSheetAreaOption.Check()) { ret = false; } }
            if (this.CheckSheetFrameSpecific != null) { if (!this.CheckSheetFrameSpecific.Check()) { ret = false; } }
            if (this.CheckSheetFramePanelData != null) { if (!this.CheckSheetFramePanelData.Check()) { ret = false; } }

            return ret;
        }
        #endregion

        #region CrossCheck
        private bool CrossCheckWorksheets()
        {
            bool ret = true;

            // When an area option sheet was read, the component list must cover its rows instead
            // of the area rows.
            if (this.CheckSheetAreaOption == null)
            {
                if (!this.CrossCheckAreaAndComponent()) { ret = false; }
            }
            else
            {
                if (!this.CrossCheckAreaOptionAndComponent()) { ret = false; }
            }
            if (!this.CrossCheckComponentAndFrame()) { ret = false; }
            if (this.CheckSheetFrameSpecific != null) { if (!this.CrossCheckComponentAndFrameSpecific()) { ret = false; } }
            if (this.CheckSheetFramePanelData != null) { if (!this.CrossCheckAreaAndFramePanelData()) { ret = false; } }

            return ret;
        }

        /// <summary>
        /// Reports each area ID that has no component row. Each area does a linear search, so the
        /// cost grows with areas times components.
        /// </summary>
        private bool CrossCheckAreaAndComponent()
        {
            bool ret = true;

            foreach (var frameArea in this.CheckSheetArea.FrameAreaList)
            {
                if (CheckSheetComponent.ComponentList.FindIndex(n => n.FrameAreaID == frameArea.FrameAreaID) < 0)
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, CheckSheetComponent.DefSheetName, Constants.CheckItems.CrossCheck, Resources.ERROR_AREA_NOT_IN_COMPONENT, frameArea.FrameAreaID);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Two stages: an option whose area ID appears in no component gets one error, and an
        /// option whose area ID appears but never with the same structure type gets the other. For
        /// example, an option row for area 3 with Wh1, against components for area 3 that are all
        /// Normal, hits the second error.
        /// </summary>
        private bool CrossCheckAreaOptionAndComponent()
        {
            bool ret = true;

            foreach (var frameAreaOption in this.CheckSheetAreaOption.FrameAreaOptionList)
            {
                if (CheckSheetComponent.ComponentList.FindIndex(n => n.FrameAreaID == frameAreaOption.FrameAreaID) < 0)
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, CheckSheetComponent.DefSheetName, Constants.CheckItems.CrossCheck, Resources.ERROR_AREA_OPTION_NOT_IN_COMPONENT, frameAreaOption.StructType.GetName(), frameAreaOption.FrameAreaID);
                    ret = false;
                }
                else if (CheckSheetComponent.ComponentList.FindIndex(n => n.FrameAreaID == frameAreaOption.FrameAreaID && n.StructType == frameAreaOption.StructType) < 0)
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, CheckSheetComponent.DefSheetName, Constants.CheckItems.CrossCheck, Resources.ERROR_AREA_OPTION_NOT_IN_COMPONENT_CONSISTENT, frameAreaOption.StructType.GetName(), frameAreaOption.FrameAreaID);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Every component's frame ID must appear on the frame sheet; the error names both the area
        /// ID and the frame ID.
        /// </summary>
        private bool CrossCheckComponentAndFrame()
        {
            bool ret = true;

            foreach (var component in this.CheckSheetComponent.ComponentList)
            {
                if (CheckSheetFrame.FrameList.FindIndex(n => n.FrameID == component.FrameID) < 0)
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, CheckSheetFrame.DefSheetName, Constants.CheckItems.CrossCheck, Resources.ERROR_COMPONENT_NOT_IN_FRAME, component.FrameAreaID, component.FrameID);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Applies the same rule against the specific frame sheet, and runs only when that sheet
        /// was read.
        /// </summary>
        private bool CrossCheckComponentAndFrameSpecific()
        {
            bool ret = true;

            foreach (var component in this.CheckSheetComponent.ComponentList)
            {
                if (CheckSheetFrameSpecific.FrameSpecificList.FindIndex(n => n.FrameID == component.FrameID) < 0)
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, CheckSheetFrameSpecific.DefSheetName, Constants.CheckItems.CrossCheck, Resources.ERROR_COMPONENT_NOT_IN_FRAME_SPECIFIC, component.FrameAreaID, component.FrameID);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Every area ID must have at least one panel data row.
        /// </summary>
        private bool CrossCheckAreaAndFramePanelData()
        {
            bool ret = true;

            foreach (var frameArea in this.CheckSheetArea.FrameAreaList)
            {
                if (CheckSheetFramePanelData.FramePanelDataList.FindIndex(n => n.FrameAreaID == frameArea.FrameAreaID) < 0)
                {
                    this.ResultInfo.AddError(Constants.ErrorTypes.Error, CheckSheetFramePanelData.DefSheetName, Constants.CheckItems.CrossCheck, Resources.ERROR_AREA_NOT_IN_FRAME_PANEL_DATA, frameArea.FrameAreaID);
                    ret = false;
                }
            }

            return ret;
        }
        #endregion
    }
}
