/*
 * Exposes directory operations on the device through one shared session: existence checks,
 * creating a path together with its missing parents, deletion with optional recursion, and listing
 * subdirectories or files. Each device call is followed by a CeRapiGetError check that is thrown
 * as an HRESULT. Then the function's own result is checked, and failures are raised as
 * Win32Exception from CeGetLastError. Listing works breadth-first over a growing list of folders,
 * each searched with a FindFirst, FindNext and FindClose loop. GetFiles reuses GetDirectories to
 * collect folders for recursive searches, and recursive Delete uses both listings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    [MtaContext]
    public sealed class RapiDirectory : ContextBoundObject 
    {
        /// <summary>
        /// Treated as success by CreateDirectory, so an existing folder or parent is not an error.
        /// </summary>
        private const int ERROR_ALREADY_EXISTS = 183;

        private IRAPISession session;

        internal RapiDirectory(IRAPISession session)
        {
            this.session = session;
        }

        public bool Exists(string path)
        {
            // Null or empty gives false rather than an exception. An attribute value of -1 counts
            // as not existing.
            if (String.IsNullOrEmpty(path))
                return false;
            int attributes = session.CeGetFileAttributes(path);
            int hr = session.CeRapiGetError();
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            else
                return attributes != -1;
            return false;
        }

        /// <summary>
        /// Creates each backslash-ended prefix before the full path. For \a\b\c it skips the empty
        /// prefix, creates \a and then \a\b, and finally creates the full path.
        /// </summary>
        public void CreateDirectory(string path)
        {
            if (String.IsNullOrEmpty(path)) throw new ArgumentNullException("path");

            int idx = path.IndexOf('\\', 0);
            while (idx >= 0)
            {
                string subPath = path.Substring(0, idx);
                // Prefixes of length 0 or 1, such as the empty one before a leading backslash, are
                // not sent to the device.
                if (subPath.Length > 1)
                {
                    int ret = session.CeCreateDirectory(subPath, IntPtr.Zero);
                    int hr = session.CeRapiGetError();
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    if (ret == 0)
                    {
                        int err = session.CeGetLastError();
                        if (err != ERROR_ALREADY_EXISTS)
                        {
                            throw new Win32Exception(err);
                        }
                    }
                }
                // When the backslash is the last character, the walk ends here instead of
                // searching past the end.
                if (idx + 1 < path.Length)
                    idx = path.IndexOf('\\', idx + 1);
                else
                    idx = -1;
            }
            // The full path is created last, and only errors other than ERROR_ALREADY_EXISTS are
            // raised.
            int r = session.CeCreateDirectory(path, IntPtr.Zero);
            int h = session.CeRapiGetError();
            if (h != 0)
                Marshal.ThrowExceptionForHR(h);
            if (r == 0)
            {
                int e = session.CeGetLastError();
                if (e != ERROR_ALREADY_EXISTS)
                {
                    throw new Win32Exception(e);
                }
            }
        }

        public void Delete(string path)
        {
            Delete(path, false);
        }

        public void Delete(string path, bool recursive)
        {
            // All files in the tree are deleted first, then the folders, then path itself. A
            // failure stops the walk partway, and deletions already made stay done.
            if (recursive)
            {
                string[] subFiles = GetFiles(path, "*", SearchOption.AllDirectories);
                foreach (string subFile in subFiles)
                {
                    int fr = session.CeDeleteFile(subFile);
                    int fh = session.CeRapiGetError();
                    if (fh != 0)
                        Marshal.ThrowExceptionForHR(fh);
                    if (fr == 0)
                        throw new Win32Exception(session.CeGetLastError());
                }
                // Directories come back parents first, so the list is reversed to delete child
                // folders before their parents.
                string[] subDirs = GetDirectories(path, "*", SearchOption.AllDirectories);
                Array.Reverse(subDirs);
                foreach (string subDir in subDirs)
                {
                    Delete(subDir, false);
                }
            }
            int ret = session.CeRemoveDirectory(path);
            int hr = session.CeRapiGetError();
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            if (ret == 0)
            {
                int err = session.CeGetLastError();
                throw new Win32Exception(err);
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
        /// Breadth-first: subs starts with path, and under AllDirectories each folder found is
        /// appended so the for loop visits it later, which keeps parents before children. Each
        /// result is joined with Path.Combine to the folder that was searched.
        /// </summary>
        public string[] GetDirectories(string path, string searchPattern, SearchOption searchOption)
        {
            List<string> result = new List<string>();
            List<string> subs = new List<string>();
            subs.Add(path);
            for (int i = 0; i < subs.Count; i++)
            {
                string searchPath = Path.Combine(subs[i], searchPattern);
                CEWIN32_FIND_DATA data;
                IntPtr handle = session.CeFindFirstFile(searchPath, out data);
                int hr = session.CeRapiGetError();
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                // A handle of -1 means the search returned nothing, and this folder adds no
                // entries.
                if (handle != new IntPtr(-1))
                {
                    try
                    {
                        // The first match comes from CeFindFirstFile, so it is checked here,
                        // before the FindNext loop.
                        if ((data.dwFileAttributes & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            string newPath = Path.Combine(subs[i], data.cFileName);
                            result.Add(newPath);
                            if (searchOption == SearchOption.AllDirectories)
                                subs.Add(newPath);
                        }
                        int r = 0;
                        do
                        {
                            r = session.CeFindNextFile(handle, out data);
                            hr = session.CeRapiGetError();
                            if (hr != 0)
                                Marshal.ThrowExceptionForHR(hr);
                            // A zero r ends the loop, and the data from that failed call is not
                            // used.
                            if (r != 0 && (data.dwFileAttributes & FileAttributes.Directory) == FileAttributes.Directory)
                            {
                                string newPath = Path.Combine(subs[i], data.cFileName);
                                result.Add(newPath);
                                if (searchOption == SearchOption.AllDirectories)
                                    subs.Add(newPath);
                            }
                        }
                        while (r != 0);
                    }
                    finally
                    {
                        // The handle is closed in finally even when a check inside the loop threw.
                        int fc = session.CeFindClose(handle);
                        hr = session.CeRapiGetError();
                        if (hr != 0)
                            Marshal.ThrowExceptionForHR(hr);
                        if (fc == 0)
                        {
                            int err = session.CeGetLastError();
                            throw new Win32Exception(err);
                        }
                    }
                }
            }
            return result.ToArray();
        }

        public string[] GetFiles(string path)
        {
            return GetFiles(path, "*", SearchOption.TopDirectoryOnly);
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            return GetFiles(path, searchPattern, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// A recursive search first gathers every folder under path through GetDirectories with
        /// "*", then applies searchPattern inside each one. The pattern therefore filters file
        /// names, not which folders are visited.
        /// </summary>
        public string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            List<string> result = new List<string>();
            List<string> subs = new List<string>();
            subs.Add(path);
            if (searchOption == SearchOption.AllDirectories)
            {
                subs.AddRange(GetDirectories(path, "*", SearchOption.AllDirectories));
            }
            for (int i = 0; i < subs.Count; i++)
            {
                string searchPath = Path.Combine(subs[i], searchPattern);
                CEWIN32_FIND_DATA data;
                IntPtr handle = session.CeFindFirstFile(searchPath, out data);
                int hr = session.CeRapiGetError();
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                if (handle != new IntPtr(-1))
                {
                    try
                    {
                        // Any entry without the directory attribute is counted as a file.
                        if ((data.dwFileAttributes & FileAttributes.Directory) != FileAttributes.Directory)
                            result.Add(Path.Combine(subs[i], data.cFileName));
                        int r = 0;
                        do
                        {
                            r = session.CeFindNextFile(handle, out data);
                            hr = session.CeRapiGetError();
                            if (hr != 0)
                                Marshal.ThrowExceptionForHR(hr);
                            if (r != 0 && (data.dwFileAttributes & FileAttributes.Directory) != FileAttributes.Directory)
                                result.Add(Path.Combine(subs[i], data.cFileName));
                        }
                        while (r != 0);
                    }
                    finally
                    {
                        int fc = session.CeFindClose(handle);
                        hr = session.CeRapiGetError();
                        if (hr != 0)
                            Marshal.ThrowExceptionForHR(hr);
                        if (fc == 0)
                        {
                            int err = session.CeGetLastError();
                            throw new Win32Exception(err);
                        }
                    }
                }
            }
            return result.ToArray();
        }
    }
}
