/*
 * Wraps a Win32 COM port handle through kernel32 calls for opening, configuring and line-based
 * reading. Properties set the port number, baud rate, parity, data and stop bits, buffer size and
 * timeout. Open turns them into a DCB through an init string, applies it with retries, sizes the
 * driver buffers and sets read timeouts. ReadLine pulls 50-byte chunks into receivedChunk and
 * returns the text up to each NewLine, keeping the rest for the next call. The port counts as open
 * when the handle is neither zero nor -1, and several calls reset it to zero when Win32 reports an
 * invalid handle, which makes IsOpen false.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ralsanex.Platform.GPS.Service
{
    /// <summary>
    /// Serial port wrapper class.
    /// Reduced to only :
    /// - Init,open and close port.
    /// - read synchronously
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal class SerialPort : IDisposable
    {
        #region structs

        /// <summary>
        /// Mirrors the Win32 COMMTIMEOUTS layout that SetTimeout fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct COMMTIMEOUTS
        {
            public Int32 ReadIntervalTimeout;
            public Int32 ReadTotalTimeoutMultiplier;
            public Int32 ReadTotalTimeoutConstant;
            public Int32 WriteTotalTimeoutMultiplier;
            public Int32 WriteTotalTimeoutConstant;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        private struct COMMCONFIG
        {
            public Int32 dwSize;
            public Int16 wVersion;
            public Int16 wReserved;
            public DCB dcbx;
            public Int32 dwProviderSubType;
            public Int32 dwProviderOffset;
            public Int32 dwProviderSize;
            public Int16 wcProviderData;
        };

        /// <summary>
        /// Receives the status block that ClearCommError fills; its contents are not read here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct COMSTAT
        {
            public int fBitFields;
            public Int32 cbInQue;
            public Int32 cbOutQue;
        }

        /// <summary>
        /// Device control block passed to GetCommState, BuildCommDCB and SetCommState; Bits1 holds
        /// the packed flag bits, which Open clears.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DCB
        {
            public int DCBlength;
            public int BaudRate;
            public int Bits1;
            public Int16 wReserved;
            public Int16 XonLim;
            public Int16 XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public Char XonChar;
            public Char XoffChar;
            public Char ErrorChar;
            public Char EofChar;
            public Char EvtChar;
            public Int16 wReserved2;
        }

        #endregion


        #region enums

        /// <summary>
        /// Flags for PurgeComm; the two retry methods combine the two Clear values to empty both
        /// driver buffers.
        /// </summary>
        [Flags]
        private enum PurgeBuffers
        {
            RXAbort = 2,
            RXClear = 8,
            TxAbort = 1,
            TxClear = 4
        }

        /// <summary>
        /// The numeric value serves both as an index into the letters N, O, E, M for the init
        /// string and as the DCB parity byte.
        /// </summary>
        public enum DataParity
        {
            Parity_None = 0,
            Parity_Odd = 1,
            Parity_Even = 2,
            Parity_Mark = 3,
        }

        #endregion

        #region PInvoke signature

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int SetCommState(IntPtr hCommDev, ref DCB lpDCB);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int GetCommState(IntPtr hCommDev, ref DCB lpDCB);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int BuildCommDCB(string lpDef, ref DCB lpDCB);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int SetupComm(IntPtr hFile, int dwInQueue, int dwOutQueue);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int SetCommTimeouts(IntPtr hFile, ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int ClearCommError(IntPtr hFile, ref int lpErrors, ref COMSTAT lpComStat);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int PurgeComm(IntPtr hFile, int dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int ReadFile(IntPtr hFile, byte[] buffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateFile(
            string lpFileName, int dwDesiredAccess,
            int dwShareMode, int lpSecurityAttributes,
            int dwCreationDisposition, int dwFlagsAndAttributes,
            int hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        #endregion

        #region Const

        const int GENERIC_READ = unchecked((int)0x80000000);
        const int GENERIC_WRITE = 0x40000000;
        const int OPEN_EXISTING = 3;
        /// <summary>
        /// Win32 error code compared with GetLastWin32Error to detect a handle that is no longer
        /// valid.
        /// </summary>
        const int INVALID_HANDLE = 6;
        /// <summary>
        /// Number of attempts in the state retry loops; SetTimeout also uses it as the write
        /// timeout multiplier.
        /// </summary>
        const int CommStateRetry = 10;
        /// <summary>
        /// Bytes requested per ReadFile call in ReadLine.
        /// </summary>
        const int ChunkSize = 50;

        #endregion

        #region Variables

        private readonly IntPtr invalidHandleValue;
        private IntPtr comPortHandle;
        private int portNumber;
        private int timeout;
        private int stopBit;
        private bool isDisposed;
        /// <summary>
        /// Text received but not yet returned by ReadLine; it is null until Open sets it to empty.
        /// </summary>
        private string receivedChunk;
        private int bufferSize = 512;
        #endregion


        #region Ctor/Dtor

        /// <summary>
        /// Defaults are 9600 baud, no parity, 8 data bits, 1 stop bit, a 70 ms timeout and no port
        /// number, so Open throws until PortName is set.
        /// </summary>
        public SerialPort()
        {
            comPortHandle = IntPtr.Zero;
            portNumber = 0;
            timeout = 70;
            BaudRate = 9600;
            Parity = DataParity.Parity_None;
            StopBit = 1;
            DataBit = 8;
            bufferSize = 512;
            NewLine = Environment.NewLine;
            
            invalidHandleValue = new IntPtr(-1);
            
            MaxLineLength = 4096;
        }

        /// <summary>
        /// PortName is validated here, so an invalid name makes the constructor throw
        /// ArgumentException; nothing is opened.
        /// </summary>
        public SerialPort(string portName, int baudRate, DataParity parity, int dataBits, int stopBit)
            : this()
        {
            this.PortName = portName;
            this.BaudRate = baudRate;
            this.Parity = parity;
            this.DataBit = dataBits;
            this.StopBit = stopBit;
        }

        /// <summary>
        /// Releases the handle if Dispose was never called.
        /// </summary>
        ~SerialPort()
        {
            if (!isDisposed)
            {
                Close();
            }
        }
        
        #endregion


        #region Prop

        /// <summary>
        /// Separator that ReadLine searches for; it is dropped from the returned lines.
        /// </summary>
        public string NewLine { get; set; }

        /// <summary>
        /// Timeout for read or write operations, in milliseconds
        /// Should be greater than 0.
        /// </summary>
        public int Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                // Setting the timeout applies it to an open port at once; on a closed port
                // SetTimeout does nothing, and Open applies the stored value later.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Timeout must greater than 0");
                }

                timeout = value;
                SetTimeout();
            }
        }

        public DataParity Parity { get; set; }

        /// <summary>
        /// Stop bit value, should be 1 or 2
        /// </summary>
        public int StopBit
        {
            get { return stopBit; }
            set
            {
                // Any value other than 1 or 2 throws, and the check runs when the property is set,
                // not at Open.
                if (value < 1 | value > 2)
                {
                    throw new ArgumentOutOfRangeException("Stop bit must be set to 1 or 2");
                }

                stopBit = value;
            }
        }

        /// <summary>
        /// Baud rate value, 9600 or 115200 usually
        /// </summary>
        public int BaudRate { get; set; }

        public int DataBit { get; set; }

        /// <summary>
        /// The getter builds the name from the stored number, so it returns COM0 before any valid
        /// name has been set.
        /// </summary>
        public string PortName
        {
            get
            {
                return "COM" + portNumber.ToString();
            }
            set
            {
                // Example: "com12:" is uppercased to "COM12:", loses the colon, keeps "12" and
                // stores 12; "COM0", "COMX" or "LPT1" throw ArgumentException.
                string port = String.Copy(value.ToUpper());
                bool ok = false;
                int comPort = 0;
                
                if (port.StartsWith("COM"))
                {
                    if (port.EndsWith(":"))
                    {
                        port = port.Substring(0, port.IndexOf(":"));
                    }
                    port = port.Substring(port.IndexOf("COM") + 3);
                    ok = Int32.TryParse(port, out comPort);
                    if (comPort < 1)
                    {
                        ok = false;
                    }
                }

                if (ok)
                {
                    this.portNumber = comPort;
                }
                else
                {
                    throw new ArgumentException("Invalid com port name");
                }
            }
        }

        /// <summary>
        /// Requested size of both the input and output driver queues, passed to SetupComm in Open.
        /// </summary>
        public int BufferSize { get { return bufferSize; } set { bufferSize = value; } }

        /// <summary>
        /// ReadLine gives up with a TimeoutException once this many characters are buffered without
        /// a NewLine.
        /// </summary>
        public int MaxLineLength { get; set; }

        /// <summary>
        /// Reflects only the handle field and does not query the device.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                if (this.comPortHandle != IntPtr.Zero && this.comPortHandle != this.invalidHandleValue)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region Public method

        /// <summary>
        /// Opens the port with the stored settings. Any error inside is caught, the handle is
        /// closed and the error is rethrown as an IOException wrapping it, so callers see
        /// IOException for every open failure, or ApplicationException when no port number is set.
        /// </summary>
        public void Open()
        {
            DCB dcb = new DCB();
            Int32 success = 0;

            if (this.portNumber > 0)
            {
                try
                {
                    //Open Serial Port and init the communication
                    Close();
                    // Closing first lets Open be called again on the same object without keeping
                    // the earlier handle; the device-namespace prefix lets ports numbered 10 and
                    // higher open too.
                    this.comPortHandle = CreateFile(@"\\.\COM" + portNumber.ToString(),
                        GENERIC_READ | GENERIC_WRITE,
                        0,                    //  must be opened with exclusive-access
                        0,                    //  default security attributes
                        OPEN_EXISTING,        //  must use OPEN_EXISTING
                        0,    //  not overlapped I/O
                        0);                   //  hTemplate must be NULL for comm devices

                    if (this.comPortHandle != IntPtr.Zero && this.comPortHandle != this.invalidHandleValue)
                    {
                        //If successfull, get the COM State
                        success = SafeGetCommState(ref dcb);

                        // SafeGetCommState purges both driver buffers before reading the state, so
                        // any data queued before Open is discarded.
                        if (success == 0)
                        {
                            string errorMessage = new Win32Exception().Message;
                            throw new IOException("Unable to get COM state " + errorMessage);
                        }

                        //Set Port Iniatilization string
                        string PARITY = "NOEM";
                        // Parity picks one letter from NOEM by its numeric value, Parity_None
                        // giving N and Parity_Even giving E, so the string reads for example
                        // baud=4800 parity=N data=8 stop=1.
                        PARITY = PARITY.Substring((int)Parity, 1);

                        string initString = string.Format("baud={0} parity={1} data={2} stop={3}", BaudRate, PARITY, DataBit, StopBit);

                        success = BuildCommDCB(initString, ref dcb);

                        if (success == 0)
                        {
                            string errorMessage = new Win32Exception().Message;
                            throw new IOException("Unable to build COM state " + errorMessage);
                        }

                        //Set the parity value
                        dcb.Parity = Convert.ToByte(Parity);

                        dcb.Bits1 = 0;
                        success = SafeSetCommState(ref dcb);

                        if (success == 0)
                        {
                            string errorMessage = new Win32Exception().Message;
                            throw new IOException("Unable to set COM state " + errorMessage);
                        }

                        //Setup Buffersize
                        success = SetupComm(this.comPortHandle, bufferSize, bufferSize);

                        // A SetupComm failure stops Open only when the error is the invalid-handle
                        // code; any other failure is ignored and setup continues.
                        if (success == 0 && Marshal.GetLastWin32Error() == INVALID_HANDLE)
                        {
                            this.comPortHandle = IntPtr.Zero;
                            string errorMessage = new Win32Exception().Message;
                            throw new IOException("Unable to setup comm " + errorMessage);
                        }

                        //Set Timeout value
                        success = SetTimeout();
                        if (success == 0)
                        {
                            string errorMessage = new Win32Exception().Message;
                            throw new IOException("Unable to set timeout " + errorMessage);
                        }
                    }
                    else
                    {
                        //Comport handle is zero. could happen PC is rebooting or PC can't get required resources to control ComPort
                        this.comPortHandle = IntPtr.Zero;
                        string errorMessage = new Win32Exception().Message;
                        throw new IOException("Unable to open COM" + this.portNumber + Environment.NewLine + errorMessage);
                    }
                }
                catch (Exception ex)
                {
                    Close();
                    throw new IOException(ex.Message, ex);
                }
                // Reached only after a successful open; starts the line buffer empty and discards
                // any text kept from an earlier session.
                receivedChunk = String.Empty;
            }
            else
            {
                throw new ApplicationException("COM Port not defined,use Port property to set it before invoking InitPort");
            }
        }
        
        /// <summary>
        /// Can be called repeatedly: the handle is reset to zero even when CloseHandle fails, so
        /// later calls do nothing, and a failure is only logged.
        /// </summary>
        public void Close()
        {
            // if the port is not already closed 
            if (this.comPortHandle != IntPtr.Zero && this.comPortHandle != this.invalidHandleValue)
            {
                bool success=false;
                try
                {
                    success = CloseHandle(this.comPortHandle);
                }
                catch (Exception)
                {
                    success = false;
                }

                if (!success)
                {
                    ConsoleHelper.WriteLine("CloseHandle failed.");
                }

                this.comPortHandle = IntPtr.Zero;
            }
        }
        #endregion

        #region IDisposable implementation
        /// <summary>
        /// Closes the handle once and marks the object so the finalizer is skipped; further calls
        /// do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this.isDisposed)
            {
                this.Close();
                this.isDisposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Returns the next line without its NewLine. Buffered text is checked first, so a line
        /// already received is returned without any read; otherwise 50-byte chunks are read and
        /// appended until NewLine appears.
        /// </summary>
        public string ReadLine()
        {
            if (this.comPortHandle == IntPtr.Zero || this.comPortHandle == this.invalidHandleValue)
            {
                throw new ApplicationException("Please initialize and open port before using this method");
            }

            DateTime dtStart = DateTime.Now;
            int nBytesRead;
            int outSucess = 0;
            bool failure = false;
            byte[] buff = new byte[ChunkSize];

            // Code page 1252 maps every byte to one character, so a chunk boundary never splits a
            // character.
            Encoding ascii = Encoding.GetEncoding(1252);
            int pos;
            string ret;

            do
            {
                //Try to find the new line event.
                pos = receivedChunk.IndexOf(this.NewLine);
                if (pos >= 0)
                {
                    // Example: with NewLine "\r\n" and buffer "$GPGGA,1\r\n$GPR", this returns
                    // "$GPGGA,1" and keeps "$GPR" for the next call.
                    ret = receivedChunk.Substring(0, pos);
                    receivedChunk = receivedChunk.Substring(pos + NewLine.Length);
                    return ret;
                }

                //Else, try to read more data from the serial port
                if (DateTime.Now.Subtract(dtStart).TotalMilliseconds >= timeout ||
                    receivedChunk.Length >= this.MaxLineLength)
                {
                    // Timeout, break and throw an exception
                    failure = true;
                }
                else
                {
                    //if got something, continue to read
                    nBytesRead = 0;
                    // Each ReadFile returns once the 50-byte chunk is full or about Timeout ms
                    // have passed, whichever comes first.
                    outSucess = ReadFile(
                        this.comPortHandle,
                        buff,
                        buff.Length,
                        ref nBytesRead,
                        IntPtr.Zero);

                    if (nBytesRead > 0)
                    {
                        receivedChunk += ascii.GetString(buff, 0, nBytesRead);
                    }
                    else
                    {
                        // Zero bytes, whether from an empty read or a failed call, count as a
                        // timeout.
                        failure = true;
                    }
                }

                if (failure) //timeout reached
                {
                    // A timeout discards the partial text buffered so far, so the next call starts
                    // fresh.
                    receivedChunk = String.Empty;
                    throw new TimeoutException("Read Timeout.");
                }
            }
            while (outSucess != 0);

            // Reached only when ReadFile failed after returning some bytes; the Win32 error
            // becomes an IOException, and an invalid handle also marks the port closed.
            int error = Marshal.GetLastWin32Error();
            string errorMessage = new Win32Exception().Message;

            if (error == INVALID_HANDLE)
            {
                this.comPortHandle = IntPtr.Zero;
            }

            throw new IOException(string.Format("Error reading the port. Error code {0}, message: {1}",
                error.ToString(),
                errorMessage));
        }
        #endregion

        #region Private method

        /// <summary>
        /// Read timeouts use only the total constant, so a read waits at most timeout ms; the write
        /// fields get 10 ms per byte plus 100 ms. Returns 0, with nothing applied, when the port is
        /// closed.
        /// </summary>
        private int SetTimeout()
        {
            COMMTIMEOUTS ctoCommPort = new COMMTIMEOUTS();
            ctoCommPort.ReadIntervalTimeout = 0;
            ctoCommPort.ReadTotalTimeoutMultiplier = 0;
            ctoCommPort.ReadTotalTimeoutConstant = timeout;
            ctoCommPort.WriteTotalTimeoutMultiplier = CommStateRetry;
            ctoCommPort.WriteTotalTimeoutConstant = 100;
            int outSucess = 0;

            if (this.comPortHandle != IntPtr.Zero && this.comPortHandle != this.invalidHandleValue)
            {
                outSucess = SetCommTimeouts(comPortHandle, ref ctoCommPort);
                if (outSucess == 0 && Marshal.GetLastWin32Error() == INVALID_HANDLE)
                {
                    this.comPortHandle = IntPtr.Zero;
                }
            }
            return outSucess;
        }

        /// <summary>
        /// Makes up to CommStateRetry attempts, each clearing line errors, purging both driver
        /// buffers and reading the state. It stops early on success, or when the handle proves
        /// invalid, which also resets it to zero. A nonzero result means GetCommState succeeded.
        /// </summary>
        private int SafeGetCommState(ref DCB lpdcb)
        {
            Int32 success = 0;
            int err = 0;
            COMSTAT comStat = new COMSTAT();

            for (int i = 0; i < CommStateRetry; i++)
            {
                //Common operation's repair
                success = ClearCommError(this.comPortHandle, ref err, ref comStat);

                if (success == 0 && Marshal.GetLastWin32Error() == INVALID_HANDLE)
                {
                    this.comPortHandle = IntPtr.Zero;
                    break;
                }

                //Clear the transmit and receive buffers
                success = PurgeComm(comPortHandle, (int)
                    (PurgeBuffers.TxClear | PurgeBuffers.RXClear));

                if (success == 0 && Marshal.GetLastWin32Error() == INVALID_HANDLE)
                {
                    this.comPortHandle = IntPtr.Zero;
                    break;
                }

                //Try to get the COM State
                success = GetCommState(this.comPortHandle, ref lpdcb);
                if (success != 0)
                { // success
                    break;
                }
                else if (Marshal.GetLastWin32Error() == INVALID_HANDLE)
                {
                    this.comPortHandle = IntPtr.Zero;
                    break;
                }
                //continue until try is finished
            }

            return success;
        }

        /// <summary>
        /// Follows the same retry pattern as SafeGetCommState but ends with SetCommState; a nonzero
        /// result means the DCB was applied.
        /// </summary>
        private int SafeSetCommState(ref DCB lpdcb)
        {
            Int32 success = 0;
            int err = 0;
            COMSTAT comStat = new COMSTAT();

            for (int i = 0; i < CommStateRetry; i++)
            {
                //Common operation's repair
                success = ClearCommError(this.comPortHandle, ref err, ref comStat);

                if (success == 0 && Marshal.GetLastWin32Error() == INVALID_HANDLE)
                {
                    this.comPortHandle = IntPtr.Zero;
                    break;
                }

                //Clear the transmit and receive buffers
                success = PurgeComm(this.comPortHandle, (int)
                    (PurgeBuffers.TxClear | PurgeBuffers.RXClear));

                if (success == 0 && Marshal.GetLastWin32Error() == INVALID_HANDLE)
                {
                    this.comPortHandle = IntPtr.Zero;
                    break;
                }

                //Try to set the COM State
                success = SetCommState(this.comPortHandle, ref lpdcb);

                if (success != 0)
                { // success
                    break;
                }
                else if (Marshal.GetLastWin32Error() == INVALID_HANDLE)
                {
                    this.comPortHandle = IntPtr.Zero;
                    break;
                }
                //continue until try is finished
            }

            return success;
        }

        #endregion

    }
}
