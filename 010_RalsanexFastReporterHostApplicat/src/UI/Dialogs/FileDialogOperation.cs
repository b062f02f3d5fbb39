/*
 * Holds the mutable state of one file dialog operation: the current file, the chosen button, error
 * details, a count of processed files and two lists of error codes.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.UI.Dialogs
{
    internal class FileDialogOperation
    {
        public string Error { get; set; }
        public bool IsErrorOccured { get; set; }
        public string File { get; set; }
        public FileDialogButton Action { get; set; } = FileDialogButton.Default;
        public int ErrorCode { get; set; }
        public int RetryErrorCode { get; set; }
        public int FileProcessedCount { get; set; }
        /// <summary>
        /// Both lists start empty, not null, so callers can add or look up codes without creating
        /// them first.
        /// </summary>
        public List<int> OkToAllErrorList { get; set; } = new List<int>();
        public List<int> NoToAllErrorList { get; set; } = new List<int>();
    }
}
