/*
 * Wraps one connected RAPI device and exposes its identity and connection details, remote DLL
 * invocation, OS version, special folders, process start and file copies with progress events. The
 * Session property creates and initialises a single IRAPISession on first use. Every remote call
 * here shares that session, and so do the Directory, File and Registry helpers, which are each
 * created once and cached. Most calls first check CeRapiGetError and turn a transport failure into
 * an exception through its HRESULT, then check the call's own result and CeGetLastError. Dispose
 * uninitialises and releases the session before it releases the device COM object.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Permissions;
using Ralsanex.Kernos.Resources;
using System.IO;
using System.Runtime.Remoting.Contexts;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>
    /// Summary description for RapiDevice.
    /// </summary>
    [MtaContext]
    public sealed class RapiDevice : ContextBoundObject, IDisposable
    {
        /// <summary>
        /// COM device handle taken from the constructor; Dispose releases it and sets it to null,
        /// after which any property that reads it throws NullReferenceException.
        /// </summary>
        private IRAPIDevice rapiDevice;
        /// <summary>
        /// Null until Session first runs; once set it has already been through CeRapiInit, which is
        /// why Dispose calls CeRapiUninit on it.
        /// </summary>
        private IRAPISession internalSession;
        /// <summary>
        /// Each helper is built on first access of its property and kept afterwards, holding the
        /// session it was built with.
        /// </summary>
        private RapiDirectory directory;
        private RapiFile file;
        private RapiRegistry registry;

        internal RapiDevice(IRAPIDevice rapiDevice)
        {
            this.rapiDevice = rapiDevice;
        }

        #region IDisposable Members

        /// <summary>
        /// CeRapiUninit runs before ReleaseComObject so the session is shut down while the COM
        /// object is still alive; nulling each field makes a second Dispose do nothing.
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

        #region Properties

        public DeviceStatus DeviceStatus
        {
            get { return rapiDevice.GetConnectStat(); }
        }

        public Guid DeviceID
        {
            get
            {
                // Each identity property calls GetDeviceInfo afresh, so reading Name and then
                // PlatformName queries the device twice.
                RAPI_DEVICEINFO deviceInfo;
                rapiDevice.GetDeviceInfo(out deviceInfo);
                return deviceInfo.DeviceId;
            }
        }

        public string Name
        {
            get
            {
                RAPI_DEVICEINFO deviceInfo;
                rapiDevice.GetDeviceInfo(out deviceInfo);
                return deviceInfo.bstrName;
            }
        }

        public string PlatformName
        {
            get
            {
                RAPI_DEVICEINFO deviceInfo;
                rapiDevice.GetDeviceInfo(out deviceInfo);
                return deviceInfo.bstrPlatform;
            }
        }

        public IPEndPoint IPAddress
        {
            get
            {
                // As with the device info, each connection property queries GetConnectionInfo on
                // its own rather than caching the result.
                RAPI_CONNECTIONINFO connectionInfo;
                rapiDevice.GetConnectionInfo(out connectionInfo);
                return connectionInfo.ipaddr;
            }
        }

        public IPEndPoint HostIPAddress
        {
            get
            {
                RAPI_CONNECTIONINFO connectionInfo;
                rapiDevice.GetConnectionInfo(out connectionInfo);
                return connectionInfo.hostIpaddr;
            }
        }

        public ConnectionType ConnectionType
        {
            get
            {
                RAPI_CONNECTIONINFO connectionInfo;
                rapiDevice.GetConnectionInfo(out connectionInfo);
                return connectionInfo.connectionType;
            }
        }

        /// <summary>
        /// Calls an exported function of a DLL on the device in block mode: a null input sends
        /// length 0, a null stream array is passed, and the remote return value is handed back as
        /// is rather than treated as an error.
        /// </summary>
        public int Invoke(string dllPath, string functionName, byte[] input, out byte[] output)
        {
            IntPtr pOutput = IntPtr.Zero;
            int outputLength = 0;
            int result = Session.CeRapiInvoke(dllPath, functionName, input != null ? input.Length : 0,
                input, out outputLength, out pOutput, null, 0);

            // CeRapiGetError reports failures of the RAPI link itself, and these are raised before
            // the returned value is looked at.
            int errcode = Session.CeRapiGetError();
            if (errcode != 0)
            {
                Marshal.ThrowExceptionForHR(errcode);
            }

            // The reply arrives in a native buffer that is copied into a managed array and then
            // freed with FreeHGlobal; with no reply bytes, output is null rather than an empty
            // array.
            if (outputLength > 0)
            {
                output = new byte[outputLength];
                Marshal.Copy(pOutput, output, 0, outputLength);
                Marshal.FreeHGlobal(pOutput);
                return result;
            }
            else
            {
                output = null;
                return result;
            }
        }

        /// <summary>
        /// Stream-mode variant: the one-element array receives the pointer from which the
        /// RapiStream is built, and failures throw instead of coming back as a code.
        /// </summary>
        public void Invoke(string dllPath, string functionName, byte[] input, out RapiStream stream)
        {
            IntPtr pOutput = IntPtr.Zero;
            int outputLength = 0;
            IntPtr[] pSharedMem = new IntPtr[1];
            int result = Session.CeRapiInvoke(dllPath, functionName, input != null ? input.Length : 0,
                input, out outputLength, out pOutput, pSharedMem, 0);
            int errcode = Session.CeRapiGetError();
            if (errcode != 0)
            {
                Marshal.ThrowExceptionForHR(errcode);
            }

            // ThrowExceptionForHR throws only for failure HRESULTs, so a non-zero success-range
            // result such as 5 passes through it and is raised as Win32Exception(5) on the next
            // line.
            if (result != 0)
            {
                Marshal.ThrowExceptionForHR(result);
                throw new Win32Exception(result);
            }

            stream = new RapiStream(pSharedMem[0]);
        }

        public int LastError
        {
            // Reads the error code the device recorded for the session's last failed call.
            get { return Session.CeGetLastError(); }
        }

        public OperatingSystem OSVersion
        {
            get
            {
                // The size field must be filled in before CeGetVersionEx is called; a zero result
                // is a device-side failure, read from CeGetLastError.
                CEOSVERSIONINFO info = new CEOSVERSIONINFO();
                info.dwOSVersionInfoSize = CEOSVERSIONINFO.Size;
                int result = Session.CeGetVersionEx(ref info);
                int errcode = Session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }
                if (result == 0)
                {
                    throw new Win32Exception(Session.CeGetLastError());
                }
                // The platform id is cast directly onto PlatformID, and the three version numbers
                // become major, minor and build.
                return new OperatingSystem((PlatformID)info.dwPlatformId,
                    new Version(info.dwMajorVersion, info.dwMinorVersion, info.dwBuildNumber));
            }
        }

        /// <summary>
        /// Maps a .NET special folder onto a device folder id; a folder with no mapping, and a
        /// device call that returns length 0, both yield an empty string instead of an exception.
        /// </summary>
        public string GetFolderPath(Environment.SpecialFolder folder)
        {
            int rapiFolder;
            switch (folder)
            {
                case Environment.SpecialFolder.Desktop:
                    rapiFolder = Commands.CSIDL_DESKTOP;
                    break;
                case Environment.SpecialFolder.Programs:
                    rapiFolder = Commands.CSIDL_PROGRAMS;
                    break;
                case Environment.SpecialFolder.Personal:
                    rapiFolder = Commands.CSIDL_PERSONAL;
                    break;
                case Environment.SpecialFolder.Favorites:
                    rapiFolder = Commands.CSIDL_FAVORITES;
                    break;
                case Environment.SpecialFolder.Startup:
                    rapiFolder = Commands.CSIDL_STARTUP;
                    break;
                case Environment.SpecialFolder.Recent:
                    rapiFolder = Commands.CSIDL_RECENT;
                    break;
                case Environment.SpecialFolder.StartMenu:
                    rapiFolder = Commands.CSIDL_STARTMENU;
                    break;
                case Environment.SpecialFolder.DesktopDirectory:
                    rapiFolder = Commands.CSIDL_DESKTOPDIRECTORY;
                    break;
                case Environment.SpecialFolder.ApplicationData:
                    rapiFolder = Commands.CSIDL_APPDATA;
                    break;
                case Environment.SpecialFolder.System:
                    // System has no named constant here and passes this literal id directly.
                    rapiFolder = 36;
                    break;
                case Environment.SpecialFolder.ProgramFiles:
                    rapiFolder = Commands.CSIDL_PROGRAM_FILES;
                    break;
                default:
                    rapiFolder = -1;
                    break;
            }
            if (rapiFolder != -1)
            {
                // The device writes at most 1024 characters, and the returned length trims the
                // buffer: for example, a length of 8 keeps dest[0] through dest[7].
                char[] dest = new char[1024];
                int length = Session.CeGetSpecialFolderPath(rapiFolder, dest.Length, dest);
                int errcode = Session.CeRapiGetError();
                if (errcode != 0)
                {
                    Marshal.ThrowExceptionForHR(errcode);
                }
                if (length != 0)
                {
                    return new string(dest, 0, length);
                }
                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Each of the three helper properties builds its helper on first read, which also opens
        /// the shared session if it does not exist yet; later reads return the same instance.
        /// </summary>
        public RapiDirectory Directory
        {
            get
            {
                if (directory == null)
                {
                    directory = new RapiDirectory(Session);
                }

                return directory;
            }
        }

        public RapiFile File
        {
            get
            {
                if (file == null)
                {
                    file = new RapiFile(Session);
                }

                return file;
            }
        }

        public RapiRegistry Registry
        {
            get
            {
                if (registry == null)
                {
                    registry = new RapiRegistry(Session);
                }

                return registry;
            }
        }

        /// <summary>
        /// Copies a device file to the host in 32 KB chunks. CopyFileProgress fires at 0%, at each
        /// new whole percentage below 100, and once at 100% after the loop. A handler that sets
        /// Cancel stops the copy, which raises CopyFileCanceled, deletes the partial local file and
        /// returns false.
        /// </summary>
        public bool CopyFileFromDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            using (RapiFileStream stream = this.File.Open(remoteFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // With overwrite false, CreateNew makes the FileStream constructor throw if the
                // local file already exists.
                using (FileStream localStream = new FileStream(localFileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write))
                {
                    int percent = 0;
                    CopyFileProgressEventArgs e = new CopyFileProgressEventArgs(localFileName, remoteFileName, percent);
                    // The 0% event fires before any byte is read, so a handler can cancel before
                    // the local file receives any data.
                    OnCopyFileProgress(e);

                    if (e.Cancel)
                    {
                        OnCopyFileCanceled(e);

                        // The local stream is closed before File.Delete so the file is no longer
                        // held open; the enclosing using then disposes it a second time.
                        localStream.Dispose();
                        System.IO.File.Delete(localFileName);
                        return false;
                    }

                    byte[] buffer = new byte[1024 * 32];
                    long length = stream.Length;
                    int read = stream.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        localStream.Write(buffer, 0, read);

                        read = stream.Read(buffer, 0, buffer.Length);

                        // The percentage compares bytes written with the remote length in integer
                        // math. For 100,000 bytes read in 32,768-byte chunks it goes 32, 65, 98.
                        // The last chunk gives 100, which the < 100 test skips in favour of the
                        // final event.
                        int currPercent = (int)(localStream.Position * 100 / length);
                        if(currPercent < 100 && currPercent != percent)
                        {
                            percent = currPercent;
                            e = new CopyFileProgressEventArgs(localFileName, remoteFileName, percent);
                            OnCopyFileProgress(e);

                            if (e.Cancel)
                            {
                                OnCopyFileCanceled(e);

                                localStream.Dispose();
                                System.IO.File.Delete(localFileName);
                                return false;
                            }
                        }
                    }

                    // The closing 100% event is raised after all data is written, and its Cancel
                    // flag is not read.
                    OnCopyFileProgress(new CopyFileProgressEventArgs(localFileName, remoteFileName, 100));
                }
            }

            return true;
        }

        /// <summary>
        /// Mirror of CopyFileFromDevice in the other direction: the remote file is opened for
        /// writing with no sharing, and progress is measured against the local file's length.
        /// </summary>
        public bool CopyFileToDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            // Overwrite picks Create or CreateNew, which is passed through to the device-side
            // open.
            FileMode mode = overwrite ? FileMode.Create : FileMode.CreateNew;
            using (RapiFileStream stream = this.File.Open(remoteFileName, mode, FileAccess.Write, FileShare.None))
            {
                using (FileStream localStream = new FileStream(localFileName, FileMode.Open, FileAccess.Read))
                {
                    int percent = 0;
                    CopyFileProgressEventArgs e = new CopyFileProgressEventArgs(localFileName, remoteFileName, percent);
                    OnCopyFileProgress(e);

                    if (e.Cancel)
                    {
                        OnCopyFileCanceled(e);

                        // The remote stream is disposed before the partial device file is deleted
                        // through RapiFile.
                        stream.Dispose();
                        this.File.Delete(remoteFileName);
                        return false;
                    }

                    byte[] buffer = new byte[1024 * 32];
                    int read = localStream.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        stream.Write(buffer, 0, read);

                        read = localStream.Read(buffer, 0, buffer.Length);

                        int currPercent = (int)(localStream.Position * 100 / localStream.Length);
                        if (currPercent < 100 && currPercent != percent)
                        {
                            percent = currPercent;
                            e = new CopyFileProgressEventArgs(localFileName, remoteFileName, percent);
                            OnCopyFileProgress(e);

                            if (e.Cancel)
                            {
                                OnCopyFileCanceled(e);

                                stream.Dispose();
                                this.File.Delete(remoteFileName);
                                return false;
                            }
                        }
                    }

                    OnCopyFileProgress(new CopyFileProgressEventArgs(localFileName, remoteFileName, 100));
                }
            }

            return true;
        }

        public event EventHandler<CopyFileProgressEventArgs> CopyFileProgress;
        /// <summary>
        /// Raises the event on the copying thread; the caller then reads Cancel from the same args
        /// object the handlers received.
        /// </summary>
        private void OnCopyFileProgress(CopyFileProgressEventArgs e)
        {
            if (CopyFileProgress != null)
            {
                CopyFileProgress(this, e);
            }
        }

        public event EventHandler<CopyFileProgressEventArgs> CopyFileCanceled;
        private void OnCopyFileCanceled(CopyFileProgressEventArgs e)
        {
            if (CopyFileCanceled != null)
            {
                CopyFileCanceled(this, e);
            }
        }

        #endregion

        #region Health

        /// <summary>
        /// Starts a program on the device from only a file name and a command line, with every
        /// other CeCreateProcess argument zero or a null pointer. A zero result throws the device's
        /// last error; otherwise the filled process information is returned.
        /// </summary>
        public ProcessInformation StartProcess(string fileName, string commandLine)
        {
            ProcessInformation info;
            int result = Session.CeCreateProcess(fileName, commandLine, IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out info);
            if (result == 0)
            {
                throw new Win32Exception(Session.CeGetLastError());
            }
            else
            {
                return info;
            }
        }

        #endregion

        #region Internal
        /// <summary>
        /// Creates the session on first read, runs CeRapiInit and only then stores it, so if the
        /// init throws the field stays null and the next read tries again.
        /// </summary>
        internal IRAPISession Session
        {
            get
            {
                if (this.internalSession == null)
                {
                    IRAPISession result = rapiDevice.CreateSession();
                    result.CeRapiInit();
                    this.internalSession = result;
                }

                return this.internalSession;
            }
        }
        #endregion
    }
}
