using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;


namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Provides methods to handle file errors.
    /// </summary>
	public static class FileErrorHandler
	{
        /// <summary>
        /// Deletes a file, ignoring any errors
        /// </summary>
        /// <param name="filePath"></param>
        public static void DeleteFile(string filePath)
        {
            // The existence check avoids an exception on the common path; any other failure, such
            // as a locked file or missing rights, is swallowed and the file is left in place.
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch
            {
                // silent error
            }
        }

        /// <summary>
        /// Performs the specified load action.
        /// </summary>
        /// <param name="loadFunc"></param>
        /// <returns>The error code.</returns>
        public static FileErrorCode Load<TData>(Func<TData> loadFunc, out TData data)
            where TData : class
        {
            // data stays null on every error path, so callers must check the returned code before
            // using it.
            data = null;

            try
            {
                data = loadFunc.Invoke();
            }

            // no data
            catch (NoDataException)
            {
                return FileErrorCode.NoData;
            }

            // invalid data
            catch (InvalidDataFormatException)
            {
                return FileErrorCode.InvalidData;
            }

            // path not found
            catch (COMException ex)
            {
                // This one COM code is mapped to a rights error; every other COM code is reported
                // as path not found.
                int errorCode = ex.ErrorCode;

                // network access denied
                if (errorCode == -2147287035)
                {
                    return FileErrorCode.InsufficientRights;
                }
                else
                {
                    return FileErrorCode.PathNotFound;
                }
            }
            catch (FileNotFoundException ex)
            {
                // network disconnection shows of up as a SerializationException
                // with an inner exception of type FileNotFoundException
                // and message "Win32Exception"

                string exMssg = ex.Message;

                // The match is exact and case-sensitive on the message text; any other message is
                // read as a missing path.
                if (exMssg == "Win32Exception")
                {
                    return FileErrorCode.NetworkConnectionProblem;
                }
                else
                {
                    return FileErrorCode.PathNotFound;
                }
            }
            catch (DirectoryNotFoundException)
            {
                // The catch order matters: the specific IO exceptions must come before
                // IOException, and this one before the general Exception, or they would never be
                // reached.
                return FileErrorCode.PathNotFound;
            }

            // path too long
            catch (PathTooLongException)
            {
                return FileErrorCode.PathTooLong;
            }

            // less detailed IO error
            catch (IOException)
            {
                return FileErrorCode.LoadIoException;
            }

            // access rights issue
            catch (UnauthorizedAccessException)
            {
                return FileErrorCode.InsufficientRights;
            }

            // invalid data
            catch (Exception)
            {
                // Any exception not caught above, including a failed cast inside loadFunc, is
                // reported as invalid data.
                return FileErrorCode.InvalidData;
            }

            return FileErrorCode.NoError;
        }

        /// <summary>
        /// Performs the specified save action.
        /// </summary>
        /// <param name="saveAction"></param>
        /// <returns>The error code.</returns>
        public static FileErrorCode Save(Action saveAction)
        {
            object data;
            // The null return only fits the shared signature; the data it produces is discarded.
            return SaveInternal(() => { saveAction.Invoke(); return null; }, false, out data);
        }

        public static FileErrorCode Copy(Action copyAction)
        {
            object data;
            // The copy flag only changes which IO and unknown-error codes are returned.
            return SaveInternal(() => { copyAction.Invoke(); return null; }, true, out data);
        }

        public static FileErrorCode Create<TData>(Func<TData> createFunc, out TData data)
            where TData : class
        {
            // On failure data is null; on success it holds whatever createFunc returned.
            return SaveInternal(createFunc, false, out data);
        }

        private static FileErrorCode SaveInternal<TData>(Func<TData> saveFunc, bool copy, out TData data)
            where TData : class
        {
            data = null;

            try
            {
                data = saveFunc.Invoke();
            }

            // path not found or network connection unavailable
            catch (System.Runtime.InteropServices.COMException ex)
            {
                int errorCode = ex.ErrorCode;

                // network access denied
                if ((errorCode == -2147287035) || (errorCode == -2147286960) /* NETWORK ACCESS DENIED */)
                {
                    return FileErrorCode.InsufficientRights;
                }
                // disk is full
                else if (errorCode == -2147286928)
                {
                    return FileErrorCode.DiskIsFull;
                }
                    // path/name not found
                else
                {
                    return FileErrorCode.PathNotFound;
                }
            }
            catch (FileNotFoundException ex)
            {
                // network disconnection shows of up as a SerializationException
                // with an inner exception of type FileNotFoundException
                // and message "Win32Exception"

                string exMssg = ex.Message;

                if (exMssg == "Win32Exception")
                {
                    return FileErrorCode.NetworkConnectionProblem;
                }
                else
                {
                    return FileErrorCode.PathNotFound;
                }
            }
            catch (DirectoryNotFoundException)
            {
                return FileErrorCode.PathNotFound;
            }
            catch (PathTooLongException)
            {
                return FileErrorCode.PathTooLong;
            }

            // wmv file open - disk is full?
            catch (IOException ex)
            {
                // this is a error that happens when trying to save a video file and the disk is full but UNKNOWN_ERROR isn't raised
                System.ComponentModel.Win32Exception innerException1 = ex.InnerException as System.ComponentModel.Win32Exception;
                // This check runs first because the Win32 inner exception carries the disk-full
                // code directly.
                if ((innerException1 != null) && (innerException1.ErrorCode == -2147286928))
                {
                    return FileErrorCode.DiskIsFull;
                }

                // check if the disk is full
                int iErrorCode = GetHResult(ex) & 0xFFFF;

                // from http://msdn.microsoft.com/en-us/library/1dk3k160.aspx
                //
                //ERROR_HANDLE_DISK_FULL                 
                //  0x00000027
                //
                //FirstError.ERROR_DISK_FULL
                //  0x70 (112)
                if ((iErrorCode == 0x27) || (iErrorCode == 0x70))
                {
                    return FileErrorCode.DiskIsFull;
                }

                // sometimes the disk is full is found in the inner exception
                iErrorCode = GetHResult(ex.InnerException) & 0xFFFF;
                if ((iErrorCode == 0x27) || (iErrorCode == 0x70))
                {
                    return FileErrorCode.DiskIsFull;
                }

                // less detailed IO error
                return copy ? FileErrorCode.CopyIoException : FileErrorCode.SaveIoException;
            }

            // access rights issue
            catch (UnauthorizedAccessException)
            {
                return FileErrorCode.InsufficientRights;
            }

            // other errors
            catch (Exception)
            {
                // Unrecognised failures get separate codes for copy and save so the caller can
                // report the right operation.
                return copy ? FileErrorCode.CopyUnknownError : FileErrorCode.SaveUnknownError;
            }

            return FileErrorCode.NoError;
        }

        /// <summary>
        /// Retrieves the HResult of a specified exception.
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static int GetHResult(Exception ex)
        {
            // The property is looked up by reflection because its access level differs between
            // framework versions; it is public from .NET 4.5.
            if (ex != null)
            {
                // if this is a COMException, the code is always available
                ExternalException exe = ex as ExternalException;
                if (exe != null)
                {
                    return exe.ErrorCode;
                }

                // try to retrieve the HResult on private property
                // this property is available for example in .NET 4.0
                const string sPropName = "HResult";
                
                PropertyInfo pi = ex.GetType().GetProperty(sPropName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (pi != null)
                {
                    // -2147467259 = unspecified exception  = 0x80004005
                    // http://msdn.microsoft.com/en-us/library/system.exception.hresult(v=vs.85).aspx
                    return (int)pi.GetValue(ex, null);
                }
            }

            // Returned when ex is null or has no HResult property.
            return -2147467259;
        }
	}
}
