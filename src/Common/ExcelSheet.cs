/*
 * Wraps an NPOI workbook to look up sheets by name and read cell values as text. The constructor
 * indexes every sheet by its trimmed name. Lookups come in a prefix form (IsExistsSheet,
 * GetSheetIndex, SetActiveSheet) and an exact form (the Match variants). A sheet must be made
 * active with SetActiveSheet before GetCellValue, because cells are read from that sheet. The last
 * cell looked up is kept for getCurrentCellReference.
 */
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using ObriTix.Properties;

namespace ObriTix.Common
{
    public class ExcelSheet
    {
        public string XlsPath { get; protected set; }
        public IWorkbook Wb { get; protected set; }
        protected ISheet Sht { get; set; }
        protected ICell Cell { get; set; }
        /// <summary>
        /// Maps each trimmed sheet name to its zero-based sheet index; it is filled once in the
        /// constructor.
        /// </summary>
        private Dictionary<string, int> sheetNames { get; set; } = new Dictionary<string, int>();

        public ExcelSheet(IWorkbook wb, string xlsPath)
        {
            this.Wb = wb;
            this.XlsPath = xlsPath;
            for (var n = 0; n < Wb.NumberOfSheets; n++)
            {
                // Dictionary.Add throws if two sheet names are equal after trimming, such as
                // "Area" and "Area ", so constructing an ExcelSheet for such a workbook fails.
                sheetNames.Add(Wb.GetSheetName(n).Trim(), n);
            }
        }

        public void SetActiveSheet(int sheet)
        {
            if (!this.IsExistsSheet(sheet))
            {
                throw new MsgException(Resources.ERROR_SHEET_EXISTS, $"Index:{sheet}");
            }
            this.Sht = this.Wb.GetSheetAt(sheet);
        }
        public void SetActiveSheet(string sheetName)
        {
            var index = this.GetSheetIndex(sheetName);
            if (index < 0)
            {
                throw new MsgException(Resources.ERROR_SHEET_EXISTS, sheetName);
            }
            this.SetActiveSheet(index);
        }
        public void SetActiveSheetMatch(string sheetName)
        {
            var index = this.GetSheetIndexMatch(sheetName);
            if (index < 0)
            {
                throw new MsgException(Resources.ERROR_SHEET_EXISTS, sheetName);
            }
            this.SetActiveSheet(index);
        }
        public bool IsExistsSheet(string sheetName)
        {
            return this.GetSheetIndex(sheetName) >= 0;
        }
        public bool IsExistsSheetMatch(string sheetName)
        {
            return sheetNames.TryGetValue(sheetName.Trim(), out int n);
        }
        public bool IsExistsSheet(int sheet)
        {
            // Checks whether the index is one of the recorded sheet indexes, which cover 0 to
            // NumberOfSheets - 1.
            return this.sheetNames.ContainsValue(sheet);
        }
        public int GetSheetIndex(string sheetName)
        {
            int index = -1;
            foreach (var sn in this.sheetNames)
            {
                // Prefix test: a key that starts with the trimmed name matches, and the first
                // match met while enumerating the dictionary wins. IndexOf(string) compares using
                // the current culture.
                if (sn.Key.IndexOf(sheetName.Trim()) == 0)
                {
                    index = sn.Value;
                    break;
                }
            }
            return index;
        }
        public int GetSheetIndexMatch(string sheetName)
        {
            // Unlike GetSheetIndex, this throws MsgException on a miss instead of returning -1.
            if (!this.sheetNames.TryGetValue(sheetName.Trim(), out int index))
            {
                throw new MsgException(Resources.ERROR_SHEET_EXISTS, sheetName);
            }

            return index;
        }
        private ICell GetCell(int rowNum, int colNum)
        {
            IRow row = this.Sht.GetRow(rowNum);
            // Cell is reset first, so a missing row or cell leaves it null rather than holding an
            // older cell.
            this.Cell = null;
            if (row != null)
            {
                this.Cell = row.GetCell(colNum);
            }
            return this.Cell;
        }
        public string getCurrentCellReference()
        {
            // Formats the last cell fetched by GetCell in A1 style; for example, row index 2 and
            // column index 1 give "B3".
            CellReference cr = new CellReference(this.Cell);
            return cr.FormatAsString();
        }
        public string GetCellValue(string location)
        {
            // The A1 text is converted to zero-based indexes, so "B3" reads row 2, column 1.
            CellReference cr = new CellReference(location);
            return this.GetCellValue(cr.Row, cr.Col);
        }
        public string GetCellValue(int rowNum, int colNum)
        {
            string val = null;
            ICell cell = this.GetCell(rowNum, colNum);
            // A missing row or cell reads as empty text; every branch below also sets a string, so
            // the result is never null.
            if (cell == null)
            {
                return string.Empty;
            }
            switch (cell.CellType)
            {
                case CellType.Blank:
                    val = string.Empty;
                    break;
                case CellType.Boolean:
                    val = Convert.ToString(cell.BooleanCellValue);
                    break;
                case CellType.Numeric:
                    // DataFormatter applies the cell's number format, so the text is what Excel
                    // would display, such as a formatted date, rather than the raw double.
                    DataFormatter format = new DataFormatter();
                    val = format.FormatCellValue(cell);
                    break;
                case CellType.String:
                    val = cell.StringCellValue;
                    break;
                case CellType.Formula:
                    // A new evaluator is created for each formula cell, and the formula is
                    // computed at this point. Result types not listed below, such as errors, fall
                    // to the default and read as empty.
                    IFormulaEvaluator eva = this.Wb.GetCreationHelper().CreateFormulaEvaluator();
                    CellValue cv = eva.Evaluate(cell);
                    switch (cv.CellType)
                    {
                        case CellType.Blank:
                            val = string.Empty;
                            break;
                        case CellType.Boolean:
                            val = Convert.ToString(cv.BooleanValue);
                            break;
                        case CellType.Numeric:
                            DataFormatter format2 = new DataFormatter();
                            // Passing the evaluator makes the formatter format the computed result
                            // with the cell's number format.
                            val = format2.FormatCellValue(cell, eva);
                            break;
                        case CellType.String:
                            val = cv.StringValue;
                            break;
                        default:
                            val = string.Empty;
                            break;
                    }
                    break;
                default:
                    val = string.Empty;
                    break;
            }
            return val;
        }
    }
}
