/*
 * Defines the shared base for sheet checkers: each one wraps an already-open workbook and path,
 * Read loads cell values using layout settings, and Check validates them, logging errors into the
 * shared ResultInfo and returning false.
 */
using ObriTix.Common;
using ObriTix.Setting;

namespace ObriTix.Check
{
    public abstract class CheckSheet : Common.ExcelSheet
    {
        public string DefSheetName { get; set; } = string.Empty;
        protected ResultInfo ResultInfo { get; set; }
        public FrameDef.Def WindowTypeFrameDef { get; set; }
        public CheckSheet(string defSheetName, ExcelSheet excelSheet, ResultInfo resultInfo) : base(excelSheet.Wb, excelSheet.XlsPath)
        {
            this.DefSheetName = defSheetName;
            this.ResultInfo = resultInfo;
        }

        public abstract bool Read(FrameDataStructure frameDataStructure);
        public abstract bool Check();
    }
}
