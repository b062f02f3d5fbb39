/*
 * Offers single-file operations on the device through the session handed in by RapiDevice:
 * existence and attribute checks, attribute changes, delete, move, and opening RapiFileStream
 * instances. The path-taking methods other than Open reject a null or empty path with
 * ArgumentNullException, except Exists, which returns false. After each device call, a non-zero
 * CeRapiGetError is raised as an HRESULT exception. Where the call's own result signals failure,
 * ERROR_FILE_NOT_FOUND becomes FileNotFoundException and any other code becomes a Win32Exception.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Permissions;
using Ralsanex.Kernos.Win32;
using Ralsanex.Kernos.Resources;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Contexts;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>
    /// Summary description for RapiFile.
    /// </summary>
    [MtaContext]
    public sealed class RapiFile : System.ContextBoundObject
    {
        /// <summary>
        /// Session shared with the owning RapiDevice; it is passed on unchanged to every stream
        /// opened here.
        /// </summary>
        private IRAPISession session;

        internal RapiFile(IRAPISession session)
        {
            this.session = session;
        }

        #region Public

        public bool Exists(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            else
            {
                // -1 is the failure value of CeGetFileAttributes, so any other value, whether for
                // a file or a directory, counts as existing.
                const int result = -1;
                int attribs = session.CeGetFileAttributes(path);
                int errcode = session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }
                return attribs != result;
            }
        }

        /// <summary>
        /// RapiDevice calls this to remove a partial device file after a cancelled upload.
        /// </summary>
        public void Delete(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            else
            {
                session.CeDeleteFile(path);
                int errcode = session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }
            }
        }

        public System.IO.FileAttributes GetAttributes(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            else
            {
                int attribs = session.CeGetFileAttributes(path);
                int errcode = session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }
                // -1 marks failure; the device's last error then separates a missing file from
                // other failures.
                if (attribs == -1)
                {
                    int errcode1 = session.CeGetLastError();
                    if (errcode1 == Constants.ERROR_FILE_NOT_FOUND)
                    {
                        throw new FileNotFoundException();
                    }
                    else
                    {
                        throw new Win32Exception(errcode1);
                    }
                }
                else
                {
                    // The device's attribute bits are cast straight onto FileAttributes.
                    return (System.IO.FileAttributes)attribs;
                }
            }
        }

        public void SetAttributes(string path, System.IO.FileAttributes fileAttributes)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            else
            {
                // A zero result means failure and is mapped the same way as in GetAttributes.
                int result = session.CeSetFileAttributes(path, fileAttributes);
                int errcode = session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }
                if (result == 0)
                {
                    int errcode1 = session.CeGetLastError();
                    if (errcode1 == Constants.ERROR_FILE_NOT_FOUND)
                    {
                        throw new FileNotFoundException();
                    }
                    else
                    {
                        throw new Win32Exception(errcode1);
                    }
                }
            }
        }

        /// <summary>
        /// The source is checked before the destination, so a call with both null reports
        /// sourceFileName.
        /// </summary>
        public void Move(string sourceFileName, string destFileName)
        {
            if (string.IsNullOrEmpty(sourceFileName))
            {
                throw new ArgumentNullException("sourceFileName");
            }
            else if (string.IsNullOrEmpty(destFileName))
            {
                throw new ArgumentNullException("destFileName");
            }
            else
            {
                int result = session.CeMoveFile(sourceFileName, destFileName);
                int errcode = session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }
                if (result == 0)
                {
                    int errcode1 = session.CeGetLastError();
                    if (errcode1 == Constants.ERROR_FILE_NOT_FOUND)
                    {
                        throw new FileNotFoundException();
                    }
                    else
                    {
                        throw new Win32Exception(errcode1);
                    }
                }
            }
        }

        /// <summary>
        /// Each Open overload builds a RapiFileStream over this object's session, passing only the
        /// arguments it was given; RapiDevice opens remote files through these overloads for its
        /// copies.
        /// </summary>
        public RapiFileStream Open(string path, FileMode mode)
        {
            return new RapiFileStream(session, path, mode);
        }

        public RapiFileStream Open(string path, FileMode mode, FileAccess access)
        {
            return new RapiFileStream(session, path, mode, access);
        }

        public RapiFileStream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return new RapiFileStream(session, path, mode, access, share);
        }

        #endregion
    }
}
