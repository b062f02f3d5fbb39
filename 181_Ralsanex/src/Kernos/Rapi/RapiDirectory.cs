/*
 * Offers directory operations on the device through the session handed in by RapiDevice. Listing
 * uses a work list: each queued directory is searched with CeFindFirstFile and CeFindNextFile and
 * matching entries are collected. In recursive mode, found directories are appended to the queue,
 * so results come out breadth first. GetFiles builds its queue from GetDirectories, recursive
 * Delete uses both listings to remove files and then directories, and CreateDirectory creates each
 * parent before the target. Every device call is followed by a CeRapiGetError check that turns a
 * transport failure into an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>
    /// Summary description for RapiDirectory.
    /// </summary>
    [MtaContext]
    public sealed class RapiDirectory : System.ContextBoundObject
    {
        /// <summary>
        /// Session shared with the owning RapiDevice and its other helpers; this class never
        /// initialises or releases it.
        /// </summary>
        private IRAPISession session;

        internal RapiDirectory(IRAPISession session)
        {
            this.session = session;
        }

        #region Public

        /// <summary>
        /// A null or empty path is false without any device call; otherwise any attribute value
        /// other than -1 counts as existing.
        /// </summary>
        public bool Exists(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            else
            {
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
        /// Creates the directory along with its parents, ignoring ERROR_ALREADY_EXISTS at each
        /// level so that an existing path is not an error.
        /// </summary>
        public void CreateDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            else
            {
                if (path.IndexOf(Path.DirectorySeparatorChar) >= 0)
                {
                    int slash = path.IndexOf(Path.DirectorySeparatorChar, 0);
                    int errcode;
                    // For \A\B\C the separators sit at 0, 2 and 4. The prefix before 0 is empty
                    // and is skipped by the length test, then \A and \A\B are created, and the
                    // search from index 5 finds nothing, which ends the loop.
                    while (slash >= 0)
                    {
                        string tmp = path.Substring(0, slash);
                        if (tmp.Length > 1)
                        {
                            int ok1 = session.CeCreateDirectory(tmp, IntPtr.Zero);
                            errcode = session.CeRapiGetError();
                            if (errcode != 0)
                            {
                                Marshal.ThrowExceptionForHR(errcode);
                            }

                            if (ok1 == 0)
                            {
                                int errcode1 = session.CeGetLastError();
                                if (errcode1 != Constants.ERROR_ALREADY_EXISTS)
                                {
                                    throw new Win32Exception(errcode1);
                                }
                            }
                        }

                        // When the separator is the last character, no further search is made.
                        if (slash + 1 < path.Length)
                        {
                            slash = path.IndexOf(Path.DirectorySeparatorChar, slash + 1);
                        }
                        else
                        {
                            slash = -1;
                        }
                    }
                }

                // The full path is created last, once each of its parents exists.
                int ok = session.CeCreateDirectory(path, IntPtr.Zero);
                int errcode2 = session.CeRapiGetError();
                if (errcode2 != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode2);
                }

                if (ok == 0)
                {
                    int errcode1 = session.CeGetLastError();
                    if (errcode1 != Constants.ERROR_ALREADY_EXISTS)
                    {
                        throw new Win32Exception(errcode1);
                    }
                }
            }
        }

        public void Delete(string path)
        {
            Delete(path, false);
        }

        /// <summary>
        /// A non-recursive removal succeeds only on an empty directory, so recursive mode empties
        /// it first.
        /// </summary>
        public void Delete(string path, bool recursive)
        {
            if (recursive)
            {
                //Delete the files and subdirectories
                string[] files = GetFiles(path, "*", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    // Transport errors are checked first, then a file the device refuses to
                    // delete raises the device's own error.
                    int deleted = session.CeDeleteFile(file);
                    int deleteError = session.CeRapiGetError();
                    if (deleteError != 0)
                    {
                        Marshal.ThrowExceptionForHR(deleteError);
                    }
                    if (deleted == 0)
                    {
                        throw new Win32Exception(session.CeGetLastError());
                    }
                }

                // GetDirectories lists breadth first, so walking the list backwards removes deeper
                // directories before their parents; each one uses the non-recursive overload
                // because its files are already gone.
                string[] directories = GetDirectories(path, "*", SearchOption.AllDirectories);
                for (int i = directories.Length - 1; i >= 0; i--)
                {
                    Delete(directories[i]);
                }
            }

            // The target itself is removed last, and a zero result throws the device's last error.
            int ok = session.CeRemoveDirectory(path);
            int errcode = session.CeRapiGetError();
            if (errcode != 0)
            {
                Marshal.ThrowExceptionForHR(errcode);
            }

            if (ok == 0)
            {
                throw new Win32Exception(session.CeGetLastError());
            }
        }

        public string[] GetDirectories(string path)
        {
            return GetDirectories(path, "*");
        }

        public string[] GetDirectories(string path, string searchPattern)
        {
            return GetDirectories(path, searchPattern, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// The work list grows while it is iterated: the index loop reaches directories appended
        /// during earlier passes, so a recursive search visits each level in turn, and
        /// TopDirectoryOnly stops after work[0].
        /// </summary>
        public string[] GetDirectories(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            List<string> dest = new List<string>();
            List<string> work = new List<string>();

            work.Add(path);
            for (int i = 0; i < work.Count; i++)
            {
                // The search pattern filters names at every level, so with AllDirectories only
                // matching directories are descended into.
                string searchPath = System.IO.Path.Combine(work[i], searchPattern);

                CEWIN32_FIND_DATA findData;
                IntPtr H = session.CeFindFirstFile(searchPath, out findData);
                int errcode = session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }

                // An invalid handle means nothing matched or the search failed, and that directory
                // then contributes nothing.
                if (H != new IntPtr(-1))
                {
                    try
                    {
                        int ok;
                        // CeFindFirstFile has already filled findData with the first entry, so
                        // that entry is examined before the loop asks for the next one.
                        if ((findData.dwFileAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                        {
                            string fullpath = Path.Combine(work[i], findData.cFileName);
                            dest.Add(fullpath);
                            if (searchOption == System.IO.SearchOption.AllDirectories)
                            {
                                work.Add(fullpath);
                            }
                        }

                        do
                        {
                            // A zero result ends the walk without a new entry, which is why ok is
                            // tested before findData is used.
                            ok = session.CeFindNextFile(H, out findData);
                            errcode = session.CeRapiGetError();
                            if (errcode != 0)
                            {
                                Marshal.ThrowExceptionForHR(errcode);
                            }
                            if ((ok != 0) && ((findData.dwFileAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory))
                            {
                                string fullpath = Path.Combine(work[i], findData.cFileName);
                                dest.Add(fullpath);
                                if (searchOption == System.IO.SearchOption.AllDirectories)
                                {
                                    work.Add(fullpath);
                                }
                            }
                        } while (ok != 0);
                    }
                    finally
                    {
                        // The finally block closes the find handle even when a check above has
                        // thrown, and a failed close throws in turn.
                        int result = session.CeFindClose(H);
                        errcode = session.CeRapiGetError();
                        if (errcode != 0)
                        {
                            Marshal.ThrowExceptionForHR(errcode);
                        }
                        if (result == 0)
                        {
                            throw new Win32Exception(session.CeGetLastError());
                        }
                    }
                }
            }

            return dest.ToArray();
        }

        public string[] GetFiles(string path)
        {
            return GetFiles(path, "*", System.IO.SearchOption.TopDirectoryOnly);
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            return GetFiles(path, searchPattern, System.IO.SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// In recursive mode the queue is filled up front with every subdirectory from an
        /// unfiltered listing; searchPattern is then applied to file names in each directory, root
        /// first.
        /// </summary>
        public string[] GetFiles(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            List<string> dest = new List<string>();
            List<string> work = new List<string>();

            work.Add(path);

            if (searchOption == System.IO.SearchOption.AllDirectories)
            {
                work.AddRange(GetDirectories(path, "*", System.IO.SearchOption.AllDirectories));
            }

            for (int i = 0; i < work.Count; i++)
            {
                string searchPath = System.IO.Path.Combine(work[i], searchPattern);

                CEWIN32_FIND_DATA findData;
                IntPtr H = session.CeFindFirstFile(searchPath, out findData);
                int errcode = session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }

                if (H != new IntPtr(-1))
                {
                    try
                    {
                        // Only non-directory entries are kept, so the pattern can match
                        // directories without adding them.
                        if ((findData.dwFileAttributes & System.IO.FileAttributes.Directory) != System.IO.FileAttributes.Directory)
                        {
                            dest.Add(Path.Combine(work[i], findData.cFileName));
                        }

                        int ok;
                        do
                        {
                            ok = session.CeFindNextFile(H, out findData);
                            errcode = session.CeRapiGetError();
                            if (errcode != 0)
                            {
                                Marshal.ThrowExceptionForHR(errcode);
                            }
                            if ((ok != 0) && ((findData.dwFileAttributes & System.IO.FileAttributes.Directory) != System.IO.FileAttributes.Directory))
                            {
                                dest.Add(Path.Combine(work[i], findData.cFileName));
                            }
                        } while (ok != 0);
                    }
                    finally
                    {
                        int result = session.CeFindClose(H);
                        errcode = session.CeRapiGetError();
                        if (errcode != 0)
                        {
                            Marshal.ThrowExceptionForHR(errcode);
                        }
                        if (result == 0)
                        {
                            throw new Win32Exception(session.CeGetLastError());
                        }
                    }
                }
            }

            return dest.ToArray();
        }

        #endregion
    }
}
