/*
 * Collects the log entries for one checked file, or for many when results are merged with
 * AddResultInfo, and renders them as CSV. Each Add method marks the result failed and stamps the
 * entry with the current file name and folder. Init or SetCheckFilePath must therefore run before
 * errors are added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ObriTix.Common
{
    public class ResultInfo
    {
        /// <summary>
        /// Counts Init calls plus merged counts. Clear does not reset it, so it keeps growing
        /// across files.
        /// </summary>
        public int ProcessCount { get; set; }
        /// <summary>
        /// Stays true until an entry is added; AddError sets it false whatever the error type,
        /// including Worning.
        /// </summary>
        public bool Succeeded { get; set; } = true;
        public List<LogInfo> LogInfos { get; set; } = new List<LogInfo>();
        public string CheckFileName { get; set; } = string.Empty;
        public string CheckFolder { get; set; } = string.Empty;

        public ResultInfo()
        {
        }

        public void Init(string checkFilePath)
        {
            this.Clear();
            this.SetCheckFilePath(checkFilePath);
            this.ProcessCount++;
        }

        public void SetCheckFilePath(string checkFilePath)
        {
            // GetDirectoryName returns an empty string for a bare file name, and null for a root
            // path.
            this.CheckFileName = Path.GetFileName(checkFilePath);
            this.CheckFolder = Path.GetDirectoryName(checkFilePath);
        }

        public void Clear()
        {
            this.Succeeded = true;
            this.LogInfos.Clear();
        }

        public void AddSystemError(Exception ex)
        {
            this.Succeeded = false;
            // The exception message becomes the content; SheetName stays empty and CheckItem stays
            // at its default, None.
            this.LogInfos.Add(new LogInfo() { CheckDate = DateTime.Now, FileName = this.CheckFileName, ErrorType = Constants.ErrorTypes.SystemError, Contents = ex.Message, Folder = this.CheckFolder});
        }

        public void AddError(Constants.ErrorTypes errorType, string sheetName, Constants.CheckItems checkItem, string contents, params object[] args)
        {
            this.Succeeded = false;
            // contents is a composite format string filled from args, so its {n} placeholders must
            // not exceed the number of args given, or string.Format throws FormatException.
            this.LogInfos.Add(new LogInfo() { CheckDate = DateTime.Now, FileName = this.CheckFileName, ErrorType = errorType, SheetName = sheetName, CheckItem = checkItem, Contents = string.Format(contents, args), Folder = this.CheckFolder });
        }

        public void AddResultInfo(ResultInfo result)
        {
            this.ProcessCount += result.ProcessCount;
            // The count is always added, but entries are copied only from failed results. The
            // LogInfo objects are shared between both results, not cloned.
            if (!result.Succeeded)
            {
                this.Succeeded = false;
                this.LogInfos.AddRange(result.LogInfos);
            }
        }

        public string ToCsv()
        {
            StringBuilder csv = new StringBuilder();
            // The header and the rows use the same seven-column order; each value is appended as
            // it is, separated by commas.
            csv.AppendLine("日時,ファイル名,種別,シート,チェック項目,エラー内容,フォルダー");
            foreach (var item in LogInfos)
            {
                csv.Append(item.CheckDate.ToYMDString());
                csv.Append(",");
                csv.Append(item.FileName);
                csv.Append(",");
                csv.Append(item.ErrorType.ToErrorTypeString());
                csv.Append(",");
                csv.Append(item.SheetName);
                csv.Append(",");
                csv.Append(item.CheckItem.ToCheckItemString());
                csv.Append(",");
                csv.Append(item.Contents);
                csv.Append(",");
                csv.Append(item.Folder);
                csv.AppendLine();
            }

            return csv.ToString();
        }
    }
}
