/*
 * Wraps one connected device. Identity and connection details are read straight from the device
 * COM object; everything else goes through a session created on first use. The Session property
 * creates and initialises that session. Invoke, OSVersion, GetFolderPath, StartProcess and the
 * cached Directory, File and Registry helpers all share it. After most session calls the code
 * first checks CeRapiGetError for a failure of the call itself, then the function's own return
 * value and CeGetLastError. The two copy methods move data between a local FileStream and a device
 * file in 32 KB chunks, raising progress events that can cancel the copy and delete the partial
 * target. Dispose uninitialises and releases the session before the device.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    [MtaContext]
    public sealed class RapiDevice : ContextBoundObject ,IDisposable
    {
        /// <summary>
        /// Shell folder identifiers used by GetFolderPath; there, -1 means no mapping.
        /// </summary>
        private const int CSIDL_DESKTOP = 0;
        private const int CSIDL_PROGRAMS = 2;
        private const int CSIDL_PERSONAL = 5;
        private const int CSIDL_FAVORITES = 6;
        private const int CSIDL_STARTUP = 7;
        private const int CSIDL_RECENT = 8;
        private const int CSIDL_STARTMENU = 11;
        private const int CSIDL_DESKTOPDIRECTORY = 16;
        private const int CSIDL_APPDATA = 26;
        private const int CSIDL_WINDOWS = 36;
        private const int CSIDL_PROGRAM_FILES = 38;

        /// <summary>
        /// Owned by this wrapper and released in Dispose.
        /// </summary>
        private IRAPIDevice rapiDevice;
        /// <summary>
        /// Null until Session is first read, and reset to null by Dispose. The cached helpers below
        /// keep their own reference to the session object.
        /// </summary>
        private IRAPISession internalSession;
        private RapiDirectory directory;
        private RapiFile file;
        private RapiRegistry registry;

        internal RapiDevice(IRAPIDevice rapiDevice)
        {
            this.rapiDevice = rapiDevice;
        }

        #region IDisposable Members

        /// <summary>
        /// The session goes first, because CeRapiUninit needs it live; the device object is
        /// released last. Both fields are nulled, so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (internalSession != null)
            {
                internalSession.CeRapiUninit();
                Marshal.ReleaseComObject(internalSession);
                internalSession = null;
            }
            if (rapiDevice != null)
            {
                Marshal.ReleaseComObject(rapiDevice);
                rapiDevice = null;
            }
        }

        #endregion

        public DeviceStatus DeviceStatus
        {
            get
            {
                 return rapiDevice.GetConnectStat();
            }
        }

        public Guid DeviceID
        {
            get
            {
                // Each of these property reads makes its own GetDeviceInfo call, so reading
                // DeviceID and then Name means two calls.
                RAPI_DEVICEINFO info;
                rapiDevice.GetDeviceInfo(out info);
                return info.DeviceId;
            }
        }

        public string Name
        {
            get
            {
                RAPI_DEVICEINFO info;
                rapiDevice.GetDeviceInfo(out info);
                return info.bstrName;
            }
        }

        public string PlatformName
        {
            get
            {
                RAPI_DEVICEINFO info;
                rapiDevice.GetDeviceInfo(out info);
                return info.bstrPlatform;
            }
        }

        public IPEndPoint IPAddress
        {
            get
            {
                // Connection details are likewise fetched again on every read, with nothing
                // cached.
                RAPI_CONNECTIONINFO info;
                rapiDevice.GetConnectionInfo(out info);
                return info.ipaddr;
            }
        }

        public IPEndPoint HostIPAddress
        {
            get
            {
                RAPI_CONNECTIONINFO info;
                rapiDevice.GetConnectionInfo(out info);
                return info.hostIpaddr;
            }
        }

        public ConnectionType ConnectionType
        {
            get
            {
                RAPI_CONNECTIONINFO info;
                rapiDevice.GetConnectionInfo(out info);
                return info.connectionType;
            }
        }

        /// <summary>
        /// A null input is sent with length zero. Returned bytes are copied into a managed array
        /// and the native block is freed with FreeHGlobal; output is null when no bytes came back.
        /// The device function's return value is handed back to the caller unchecked.
        /// </summary>
        public int Invoke(string dllPath, string functionName, byte[] input, out byte[] output)
        {
            IntPtr op = IntPtr.Zero;
            int len = 0;
            int ret = Session.CeRapiInvoke(dllPath, functionName
                , input != null ? input.Length : 0, input
                , out len, out op, null, 0);
            // A nonzero value means the call itself failed, so it is thrown before the output
            // pointer is touched.
            int hr = Session.CeRapiGetError();
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);

            if (len > 0)
            {
                output = new byte[len];
                Marshal.Copy(op, output, 0, len);
                Marshal.FreeHGlobal(op);
            }
            else
            {
                output = null;
            }

            return ret;
        }

        /// <summary>
        /// Passing a one-slot array selects stream mode, and the handle written into streams[0] is
        /// wrapped in a RapiStream. Here a nonzero return from the device function is thrown as an
        /// HRESULT, and len and op are not read.
        /// </summary>
        public void Invoke(string dllPath, string functionName, byte[] input, out RapiStream stream)
        {
            IntPtr op = IntPtr.Zero;
            int len = 0;
            IntPtr[] streams = new IntPtr[1];
            int ret = Session.CeRapiInvoke(dllPath, functionName
                , input != null ? input.Length : 0, input
                , out len, out op, streams, 0);
            int hr = Session.CeRapiGetError();
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);

            if (ret != 0)
                Marshal.ThrowExceptionForHR(ret);

            stream = new RapiStream(streams[0]);
        }

        /// <summary>
        /// Reports the last error recorded on the device for this session, so read it right after
        /// the failing call.
        /// </summary>
        public int LastError
        {
            get { return Session.CeGetLastError(); }
        }

        public OperatingSystem OSVersion
        {
            get
            {
                // The size field must be set before the call; CEOSVERSIONINFO.Size supplies it.
                CEOSVERSIONINFO version = new CEOSVERSIONINFO();
                version.dwOSVersionInfoSize = CEOSVERSIONINFO.Size;
                int ret = Session.CeGetVersionEx(ref version);
                int hr = Session.CeRapiGetError();
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                // A zero return is a device-side failure, reported as Win32Exception carrying the
                // device's last error.
                if (ret == 0)
                {
                    int err = Session.CeGetLastError();
                    throw new Win32Exception(err);
                }
                // The platform ID is cast directly to PlatformID, and the build number becomes the
                // Version's third part: major 5, minor 2, build 1235 gives 5.2.1235.
                return new OperatingSystem((PlatformID)version.dwPlatformId, new Version(version.dwMajorVersion, version.dwMinorVersion, version.dwBuildNumber));
            }
        }

        /// <summary>
        /// Only the eleven SpecialFolder values listed map to a device folder. Any other value
        /// leaves f at -1 and returns an empty string without calling the device.
        /// </summary>
        public string GetFolderPath(Environment.SpecialFolder folder)
        {
            int f = -1;
            switch (folder)
            {
                case Environment.SpecialFolder.Desktop:
                    f = CSIDL_DESKTOP;
                    break;
                case Environment.SpecialFolder.Programs:
                    f = CSIDL_PROGRAMS;
                    break;
                case Environment.SpecialFolder.MyDocuments:
                    f = CSIDL_PERSONAL;
                    break;
                case Environment.SpecialFolder.Favorites:
                    f = CSIDL_FAVORITES;
                    break;
                case Environment.SpecialFolder.Startup:
                    f = CSIDL_STARTUP;
                    break;
                case Environment.SpecialFolder.Recent:
                    f = CSIDL_RECENT;
                    break;
                case Environment.SpecialFolder.StartMenu:
                    f = CSIDL_STARTMENU;
                    break;
                case Environment.SpecialFolder.DesktopDirectory:
                    f = CSIDL_DESKTOPDIRECTORY;
                    break;
                case Environment.SpecialFolder.ApplicationData:
                    f = CSIDL_APPDATA;
                    break;
                // System is answered with CSIDL_WINDOWS.
                case Environment.SpecialFolder.System:
                    f = CSIDL_WINDOWS;
                    break;
                case Environment.SpecialFolder.ProgramFiles:
                    f = CSIDL_PROGRAM_FILES;
                    break;
                default:
                    break;
            }
            if (f != -1)
            {
                // The return value is taken as the count of characters written, so new string(ptr,
                // 0, ret) drops the unused tail of the 1024-character buffer. A zero return gives
                // an empty string, not an exception.
                char[] ptr = new char[1024];
                int ret = Session.CeGetSpecialFolderPath(f, ptr.Length, ptr);
                int hr = Session.CeRapiGetError();
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                if (ret != 0)
                    return new string(ptr, 0, ret);
                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Created on first read and then cached. Creating it reads Session, which opens the
        /// session if needed.
        /// </summary>
        public RapiDirectory Directory
        {
            get
            {
                if (directory == null)
                    directory = new RapiDirectory(Session);
                return directory;
            }
        }

        public RapiFile File
        {
            get
            {
                if (file == null)
                    file = new RapiFile(Session);
                return file;
            }
        }

        public RapiRegistry Registry
        {
            get
            {
                if (registry == null)
                    registry = new RapiRegistry(Session);
                return registry;
            }
        }

        /// <summary>
        /// The device file is opened before the local file is created. With overwrite false, an
        /// existing local file makes the FileStream constructor throw before any event fires.
        /// Returns false only when a handler cancels, after the partial local file is deleted;
        /// returns true after a full copy.
        /// </summary>
        public bool CopyFileFromDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            using (RapiFileStream source = File.Open(remoteFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream target = new FileStream(localFileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write))
                {
                    int lastProgress = 0;
                    // An initial 0% event lets a handler cancel before any data moves.
                    CopyFileProgressEventArgs progress = new CopyFileProgressEventArgs(localFileName, remoteFileName, lastProgress);
                    OnCopyFileProgress(progress);
                    if (progress.Cancel)
                    {
                        OnCopyFileCanceled(progress);
                        // The local file is closed before System.IO.File.Delete, so no open handle
                        // is left on it. The using block's later Dispose is then a no-op.
                        target.Dispose();
                        System.IO.File.Delete(localFileName);
                        return false;
                    }

                    byte[] buffer = new byte[32 * 1024];
                    long length = source.Length;

                    int read = source.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        target.Write(buffer, 0, read);
                        read = source.Read(buffer, 0, buffer.Length);
                        // Percent of the device file's length written so far. For example, 98304
                        // of 262144 bytes gives 37. Events fire only when the value changes, and
                        // 100 is kept back for the single final event.
                        int tmp = (int)(target.Position * 100 / length);
                        if (tmp < 100 && tmp != lastProgress)
                        {
                            lastProgress = tmp;
                            progress = new CopyFileProgressEventArgs(localFileName, remoteFileName, lastProgress);
                            OnCopyFileProgress(progress);
                            if (progress.Cancel)
                            {
                                OnCopyFileCanceled(progress);
                                target.Dispose();
                                System.IO.File.Delete(localFileName);
                                return false;
                            }
                        }
                    }
                    // Reported once the loop ends, whether or not intermediate events fired.
                    OnCopyFileProgress(new CopyFileProgressEventArgs(localFileName, remoteFileName, 100));
                }
            }
            return true;
        }

        /// <summary>
        /// Follows the same pattern as CopyFileFromDevice, but a cancellation deletes the partial
        /// file on the device.
        /// </summary>
        public bool CopyFileToDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            // The local source is opened before the remote file is created, so a missing local
            // file leaves the remote side untouched.
            FileMode mode = overwrite ? FileMode.Create : FileMode.CreateNew;
            using (FileStream source = new FileStream(localFileName, FileMode.Open, FileAccess.Read))
            {
                using (RapiFileStream target = File.Open(remoteFileName, mode, FileAccess.Write, FileShare.None))
                {
                    int lastProgress = 0;
                    CopyFileProgressEventArgs progress = new CopyFileProgressEventArgs(localFileName, remoteFileName, lastProgress);
                    OnCopyFileProgress(progress);
                    if (progress.Cancel)
                    {
                        OnCopyFileCanceled(progress);
                        target.Dispose();
                        // File here is this class's RapiFile property, not System.IO.File, so the
                        // delete happens on the device.
                        File.Delete(remoteFileName);
                        return false;
                    }

                    byte[] buffer = new byte[32 * 1024];

                    int read = source.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        target.Write(buffer, 0, read);
                        read = source.Read(buffer, 0, buffer.Length);
                        // Progress comes from the local source's read position, which is already
                        // one chunk past the bytes written when this runs.
                        int tmp = (int)(source.Position * 100 / source.Length);
                        if (tmp < 100 && tmp != lastProgress)
                        {
                            lastProgress = tmp;
                            progress = new CopyFileProgressEventArgs(localFileName, remoteFileName, lastProgress);
                            OnCopyFileProgress(progress);
                            if (progress.Cancel)
                            {
                                OnCopyFileCanceled(progress);
                                target.Dispose();
                                File.Delete(remoteFileName);
                                return false;
                            }
                        }
                    }
                    OnCopyFileProgress(new CopyFileProgressEventArgs(localFileName, remoteFileName, 100));
                }
            }
            return true;
        }

        /// <summary>
        /// Raised synchronously inside the copy loop on the copying thread. Setting Cancel on the
        /// args stops the copy at the next check.
        /// </summary>
        public event EventHandler<CopyFileProgressEventArgs> CopyFileProgress;

        private void OnCopyFileProgress(CopyFileProgressEventArgs e)
        {
            if (CopyFileProgress != null)
                CopyFileProgress(this, e);
        }

        public event EventHandler<CopyFileProgressEventArgs> CopyFileCanceled;

        private void OnCopyFileCanceled(CopyFileProgressEventArgs e)
        {
            if (CopyFileCanceled != null)
                CopyFileCanceled(this, e);
        }
        /// <summary>
        /// Every optional argument is passed as zero or IntPtr.Zero. A zero return becomes
        /// Win32Exception with the device's last error.
        /// </summary>
        public ProcessInformation StartProcess(string fileName, string commandLine)
        {
            ProcessInformation proc;
            int ret = Session.CeCreateProcess(fileName, commandLine
                , IntPtr.Zero, IntPtr.Zero
                , 0
                , 0
                , IntPtr.Zero, IntPtr.Zero, IntPtr.Zero
                , out proc);

            if (ret == 0)
            {
                int err = Session.CeGetLastError();
                throw new Win32Exception(err);
            }

            return proc;
        }


        /// <summary>
        /// Lazy: CreateSession, then CeRapiInit. If init throws, the new session is released and
        /// the field stays null, so the next read tries again.
        /// </summary>
        internal IRAPISession Session
        {
            get 
            {
                if (internalSession == null)
                {
                    IRAPISession session = rapiDevice.CreateSession();
                    try
                    {
                        session.CeRapiInit();
                    }
                    catch
                    {
                        Marshal.ReleaseComObject(session);
                        throw;
                    }
                    internalSession = session;
                }
                return internalSession; 
            }
        }
    }
}
