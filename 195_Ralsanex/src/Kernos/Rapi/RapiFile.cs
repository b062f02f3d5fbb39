/*
 * Wraps file operations on a device reached through an IRAPISession: existence and attribute
 * queries, delete, move, and opening streams. Each operation makes one session call and then
 * checks the session's error code with CeRapiGetError, raising it as an exception. Only after that
 * does it inspect the call's own result, and it fetches CeGetLastError when that result signals
 * failure. Open hands the same session to RapiFileStream, so this object and the streams it
 * creates work through one session.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    [MtaContext()]
    public sealed class RapiFile : System.ContextBoundObject
    {
        /// <summary>
        /// Session passed in by the constructor and shared with every RapiFileStream that Open
        /// creates; all calls go through it.
        /// </summary>
        private IRAPISession session;

        internal RapiFile(IRAPISession session)
        {
            this.session = session;
        }

        /// <summary>
        /// Returns true when the attribute query succeeds. A null or empty path gives false without
        /// any call. A -1 result gives false whatever the device error is, but a nonzero
        /// CeRapiGetError code still throws.
        /// </summary>
        public bool Exists(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                return false;
            }

            int result;
            result = this.session.CeGetFileAttributes(path);

            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            return (result != -1);
        }

        /// <summary>
        /// A zero result from CeDeleteFile means failure. Device error 2 becomes
        /// FileNotFoundException and any other code becomes a Win32Exception carrying that code. An
        /// empty path also throws ArgumentNullException.
        /// </summary>
        public void Delete(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            int result = this.session.CeDeleteFile(path);
            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(result == 0)
            {
                int lastError = this.session.CeGetLastError();
                if(lastError == 2)
                {
                    throw new FileNotFoundException();
                }
                else
                {
                    throw new Win32Exception(lastError);
                }
            }
        }

        /// <summary>
        /// Unlike Exists, a -1 result here is an error. Otherwise the raw attribute bits are cast
        /// straight to FileAttributes, so a result of 0x20 comes back as FileAttributes.Archive.
        /// </summary>
        public FileAttributes GetAttributes(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            int noneAttribute;
            noneAttribute = this.session.CeGetFileAttributes(path);

            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(noneAttribute == -1)
            {
                int lastError = this.session.CeGetLastError();
                if(lastError == 2)
                {
                    throw new FileNotFoundException();
                }
                else
                {
                    throw new Win32Exception(lastError);
                }
            }
            else
            {
                return (System.IO.FileAttributes)noneAttribute;
            }
        }

        /// <summary>
        /// Passes the enum through to the session unchanged and maps a zero result to exceptions
        /// the same way Delete does.
        /// </summary>
        public void SetAttributes(string path, System.IO.FileAttributes fileAttributes)
        {
            if(string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            int result;
            result = this.session.CeSetFileAttributes(path, fileAttributes);

            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(result == 0)
            {
                int lastError = this.session.CeGetLastError();
                if(lastError == 2)
                {
                    throw new FileNotFoundException();
                }
                else
                {
                    throw new Win32Exception(lastError);
                }
            }
        }

        /// <summary>
        /// Both names are checked before any call, so a null destination throws without touching
        /// the device; failures map as in Delete.
        /// </summary>
        public void Move(string sourceFileName, string destFileName)
        {
            if(string.IsNullOrEmpty(sourceFileName))
            {
                throw new ArgumentNullException("sourceFileName");
            }
            if(string.IsNullOrEmpty(destFileName))
            {
                throw new ArgumentNullException("destFileName");
            }

            int result;
            result = this.session.CeMoveFile(sourceFileName, destFileName);

            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(result == 0)
            {
                int lastError = this.session.CeGetLastError();
                if(lastError == 2)
                {
                    throw new FileNotFoundException();
                }
                else
                {
                    throw new Win32Exception(lastError);
                }
            }
        }

        /// <summary>
        /// With no access or share given, the stream opens ReadWrite with FileShare.Read, as set by
        /// the matching RapiFileStream constructor; the path is not checked here.
        /// </summary>
        public RapiFileStream Open(string path, System.IO.FileMode mode)
        {
            return new RapiFileStream(this.session, path, mode);
        }

        public RapiFileStream Open(string path, System.IO.FileMode mode, System.IO.FileAccess access)
        {
            return new RapiFileStream(this.session, path, mode, access);
        }

        public RapiFileStream Open(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share)
        {
            return new RapiFileStream(this.session, path, mode, access, share);
        }
    }
}
