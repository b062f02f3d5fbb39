/*
 * Turns a FileErrorCode into a user-facing message from the plug-in's resource strings, and puts
 * the bare file name into messages that have a placeholder for it; NoError gives an empty string.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    using System;
    using System.IO;
    using Ralsanex.FastReporter.OltsPlug.Properties;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Oltsx;
    using Ralsanex.Oltsx.Utility;

    internal static class FileErrorCodeExtensions
    {
        public static string AsString(this FileErrorCode code, string filePath)
        {
            switch (code)
            {
                case FileErrorCode.NoError:
                    return string.Empty;

                case FileErrorCode.InvalidData:
                    // Only the file name goes into the message, without its folder, so
                    // "out\a.olts" is shown as "a.olts".
                    return string.Format(Resource.InvalidFile, Path.GetFileName(filePath));
                case FileErrorCode.DiskIsFull:
                    return Resource.DiskFull;

                case FileErrorCode.NetworkConnectionProblem:
                    return Resource.NetworkPathNotFound;

                case FileErrorCode.InsufficientRights:
                    return Resource.FileAccessDenied;

                case FileErrorCode.PathTooLong:
                    return Resource.PathTooLong;

                case FileErrorCode.PathNotFound:
                    return Resource.PathNotFound;

                case FileErrorCode.SaveIoException:
                    return Resource.SaveIoError;

                case FileErrorCode.SaveUnknownError:
                    return Resource.SaveGenericError;

                case FileErrorCode.LoadIoException:
                    return Resource.LoadGenericError;

                // Both copy failures share one generic message.
                case FileErrorCode.CopyUnknownError:
                case FileErrorCode.CopyIoException:
                    return Resource.CopyGenericError;

                case FileErrorCode.OlioOpenFileError:
                    // The second placeholder gets a line break, so this message spans two lines
                    // after the file name.
                    return string.Format(Resource.FileCantOpenBadFeatures, Path.GetFileName(filePath), Environment.NewLine);

                // Codes without their own case get the generic save message, NoData among them.
                default:
                    return Resource.SaveGenericError;
            }
        }
    }
}
