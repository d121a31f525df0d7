/*
 * Holds one log entry of a check, along with extension methods that turn its date, error type and
 * check item into the text used in CSV output.
 */
using System;

namespace ObriTix.Common
{
    public class LogInfo
    {
        public Constants.ErrorTypes ErrorType { get; set; }
        public Constants.CheckItems CheckItem { get; set; }
        /// <summary>
        /// Defaults to the time the entry is created; ResultInfo also sets it explicitly.
        /// </summary>
        public DateTime CheckDate { get; set; } = DateTime.Now;
        public string SheetName { get; set; } = string.Empty;
        public string Contents { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        public string Folder { get; set; } = string.Empty;
    }

    public static class LogInfoEx
    {
        public static string ToYMDString(this DateTime dateTime)
        {
            // In a custom format, "/" and ":" are replaced by the current culture's date and time
            // separators, so the output depends on the culture.
            return dateTime.ToString("yyyy/MM/dd HH:mm:ss");
        }

        public static string ToErrorTypeString(this Constants.ErrorTypes errorType)
        {
            return errorType.GetName();
        }

        public static string ToCheckItemString(this Constants.CheckItems checkItem)
        {
            return checkItem.GetName();
        }
    }
}
