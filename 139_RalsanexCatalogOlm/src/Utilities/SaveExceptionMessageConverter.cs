using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Ralsanex.Otdr.Globalization;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Kernos.IO;

namespace Ralsanex.Catalog.Olm.Utilities
{
    /// <summary>
    /// Converts exception to message
    /// </summary>
    public class SaveExceptionMessageConverter
    {
        // ERRORS constant
        const int ACCESS_DENIED_ERROR_CODE = -2147287035;
        /// <summary>
        /// These are the HRESULT values compared against COMException.ErrorCode. Any other COM code
        /// is reported as an unknown path.
        /// </summary>
        const int DISK_CAPACITY_INSUFFICIENT = -2147286928;
        const int NETWORK_PATH_NOT_FOUND_ERROR_CODE = -2147023665;

        /// <summary>
        /// Gets or sets a value indicating whether the short message is used when the file cannot be saved.
        /// </summary>
        public bool UserShortMessageForFileCannotBeSaved { get; set; }

        

        /// <summary>
        /// Converts exception to message to be consumed by the UI
        /// </summary>
        /// <param name="exception">The handled exception that was thrown while saving</param>
        /// <param name="filename">The target filename</param>
        public string ConvertExceptionToMessage(Exception exception, String filename)
        {
            if (exception is COMException)
            {
                int hResult = (exception as COMException).ErrorCode;

                // Disk-related errors
                switch (hResult)
                {

                    // ACCESS_DENIED
                    case ACCESS_DENIED_ERROR_CODE:
                        return Resources.MSG_ACCESS_DENIED;

                    // DISK_NOT_ENOUGH_SPACE
                    case DISK_CAPACITY_INSUFFICIENT:
                        // A failed save for lack of space can leave a partial file behind, so it
                        // is deleted on a best-effort basis.
                        DeleteSelectedFile(filename);
                        return Resources.MSG_NOT_ENOUGH_SPACE;

                    // NETWORK_PATH_NOT_FOUND
                    case NETWORK_PATH_NOT_FOUND_ERROR_CODE:
                        return Resources.MSG_NETWORK_LOCATION_NOT_REACHED;

                    // PATH INVALID IDENTIFIER
                    default:
                        return Resources.MSG_PATH_COULD_NOT_BE_FOUND;

                }
            }

            if (exception is FileNotFoundException)
            {
                // The "Win32Exception" message text is treated as an unreachable network location.
                // Any other message is shown with exactly one closing period.
                if (exception.Message == "Win32Exception")
                    return Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
                else return exception.Message.TrimEnd('.') + ".";
            }

            // DirectoryNotFoundException and PathTooLongException derive from IOException, so they
            // must be checked before the general IOException branch.
            if (exception is DirectoryNotFoundException)
                return Resources.MSG_PATH_COULD_NOT_BE_FOUND;

            if (exception is PathTooLongException)
                return Resources.MSG_FILENAME_EXTENSION_TOO_LONG;

            if (exception is IOException)
            {
                // Saving
                DeleteSelectedFile(filename);

                return Resources.MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT;
            }

            if (exception is UnauthorizedAccessException)
            {
                // Without a filename there is no folder to name, so a generic message is used
                // instead.
                if (String.IsNullOrEmpty(filename))
                {
                    return Resources.MSG_UNABLE_SAVE_REPORT_DENIED_ACCESS;
                }
                return string.Format(Resources.MSG_FOLDER_ACCESS_DENIED, Path.GetDirectoryName(filename));
            }

            if (exception is SerializationException)
            {
                return Resources.MSG_FILES_CORRUPTED_WILL_BE_DELETED;
            }

            return exception.Message.TrimEnd('.') + ".";
        }

        /// <summary>
        /// Attempts to delete the specified file
        /// </summary>
        /// <param name="filename">The file name</param>
        private static void DeleteSelectedFile(string filename)
        {
            // Failures during deletion are swallowed so they never hide the message for the
            // original error.
            try { if (File.Exists(filename)) File.Delete(filename); }
            catch { }
        }
    }
}
