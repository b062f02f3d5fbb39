namespace Ralsanex.Kernos.Platform
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FTB-1 Susi wrapper.
    /// </summary>
    internal sealed class FTB1EC : IDisposable
    {
        /// <summary>
        /// Handle of the board used by this instance.
        /// </summary>
        private uint boardHandle;

        /// <summary>
        /// Initializes a new instance of the FTB1EC class.
        /// </summary>
        public FTB1EC()
        {
            // Opening goes through the shared reference-counted controller, so several instances
            // share one board handle.
            boardHandle = FTB1ECControler.Initialize();
        }

        /// <summary>
        /// Gets the susi handle.
        /// </summary>
        [CLSCompliant(false)]
        public uint HandleSusi
        {
            get
            {
                return boardHandle;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes this instance of SusiPlatform.
        /// </summary>
        public void Dispose()
        {
            // A zeroed handle makes a second Dispose a no-op, so the reference count is
            // decremented only once.
            if (boardHandle != 0)
            {
                FTB1ECControler.Uninitialize(boardHandle);
                boardHandle = 0;
            }
        }

        #endregion

        #region Probe Functions 

        /// <summary>
        /// Gets or sets the probe power state.
        /// </summary>
        public bool EnableProbePower
        {
            get
            {
                uint enable = 0;
                FTB1SUSI.GetProbePower(ref enable);
                // Only a raw value of 1 counts as on. The Boolean result of the native call is
                // ignored.
                return (enable == 1);
            }

            set
            {
                if (value)
                {
                    // The native call's success flag is not checked, so a failed switch is not
                    // reported.
                    FTB1SUSI.SetProbePower(1);
                }
                else
                {
                    FTB1SUSI.SetProbePower(0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the probe conveter power state.
        /// </summary>
        public bool EnableProbeConverterPower
        {
            get
            {
                uint enable = 0;
                FTB1SUSI.GetProbeConverterPower(ref enable);
                return (enable == 1);
            }

            set
            {
                if (value)
                {
                    FTB1SUSI.SetProbeConverterPower(1);
                }
                else
                {
                    FTB1SUSI.SetProbeConverterPower(0);
                }
            }
        }

        /// <summary>
        /// Gets the connection status of the probe.
        /// </summary>
        public bool ProbeConnected
        {
            get
            {
                uint connexionStatus = 0;
                FTB1SUSI.GetProbeConnexionStatus(ref connexionStatus);
                // Any value other than 1, including one left unchanged at 0 after a failed call,
                // reads as not connected.
                return (connexionStatus == 1);
            }
        }
        #endregion // Probe Functions

		#region Battery Functions
        /// <summary>
        /// Starts the battery calibration cycle.
        /// </summary>
        public void StartBatteryCalibration()
        {
            FTB1SUSI.StartBatteryCalibrationCycle();
        }

        /// <summary>
        /// Stops the battery calibration cycle.
        /// </summary>
        public void StopBatteryCalibrationCycle()
        {
            FTB1SUSI.StopBatteryCalibrationCycle();
        }

        /// <summary>
        /// Determines whether battery calibration is in progress
        /// </summary>
        /// <returns><c>true</c> if battery calibration is in progress, 
        /// <c>false</c> otherwise.</returns>
        [CLSCompliant(false)]
        public bool IsBatteryCalibrationInProgress()
        {
            uint state = 0;
            FTB1SUSI.IsBatteryCalibrationInProgress(ref state);
            return ( state == 1 );
        }

		/// <summary>
        /// maximum error in percent between the available battery time 
        /// displayed (indicated when calibration was recently made) and 
        /// the time that could actually be spent using the battery powered platform.
        /// </summary>
        /// <returns><c>charge probability (in percent)</c> if battery calibration >= 0, 
        /// <c>-1</c> otherwise.</returns>
        [CLSCompliant(false)]
		public int GetBatteryCalibrationMaxError()
		{
			int maxError = 0;
			// The native call returns -1 when calibration data is not available. It is passed
			// through unchanged.
			FTB1SUSI.GetBatteryCalibrationMaxError(ref maxError);
			return maxError;
		}

		/// <summary>
        /// determine if this systems supports method of requesting BIOS for battery gauge recalibration
        /// displayed (indicated when calibration was recently made) and 
        /// the time that could actually be spent using the battery powered platform.
        /// </summary>
        /// <returns><c>TRUE</c> if battery calibration request is supported, 
        /// <c>FALSE</c> otherwise.</returns>
        [CLSCompliant(false)]
		public void IsBatteryCalibrationRequestSupported(ref uint supported)
		{
			FTB1SUSI.IsBatteryCalibrationRequestSupported(ref supported);
		}

		/// <summary>
        /// determine if this systems supports method of requesting BIOS for battery gauge recalibration
        /// displayed (indicated when calibration was recently made) and 
        /// the time that could actually be spent using the battery powered platform.
        /// </summary>
        /// <returns><c>TRUE</c> if battery calibration is already requested, 
        /// <c>FALSE</c> otherwise.</returns>
        [CLSCompliant(false)]
		public void IsBatteryCalibrationRequested(ref uint requested)
		{
			FTB1SUSI.IsBatteryCalibrationRequested(ref requested);
		}

        /// <summary>
        /// Gets the battery fully charged flag.
        /// </summary>
        public bool BatteryFullyCharged
        {
            get
            {
                ushort data = 0x0;
				// Reads SMBus channel 2, device address 22, register 22. Bit 0x20 of the word is
				// the fully-charged flag. A native return of 0 means failure here.
				if (FTB1SUSI.ECSMBusReadWord( boardHandle, 2, 22, 22, ref data) == 0 )
                {
                    throw new Exception("Susi API failed.");
                }
                // For example, a word of 0x00E0 has bit 0x20 set, so it gives true.
                return ((data & 0x20) == 0x20);
            }
        }


        /// <summary>
        /// Gets the battery manufacture date.
        /// </summary>
        public DateTime BatteryManufactureDate
        {
            get
            {
                DateTime dateTime=DateTime.MinValue;
                ushort data = 0x0;
                // Register 27 on the same device holds the packed manufacture date.
                if (FTB1SUSI.ECSMBusReadWord(boardHandle, 2, 22, 27, ref data) == 0)
                {
                    throw new Exception("Susi API failed.");
                }
                // If return day is the minimum day, don't convert it.
                if (data != 0)
                {
                    // GetBytes gives the bytes in little-endian order on the usual hardware, so
                    // bit index i is bit i of the word.
                    BitArray receivedDate = new BitArray(BitConverter.GetBytes(data));

                    // Smart Battery Specification manufacturer date is stored like this.
                    // 15 14 13 12 11 10 9 8 7 6 5 4 3 2 1 0
                    // ------ ------- -----------------------
                    //    Y         M              D
                    BitArray day = new BitArray(5); // Day is stored in bit 0-4
                    day[0] = receivedDate[0];
                    day[1] = receivedDate[1];
                    day[2] = receivedDate[2];
                    day[3] = receivedDate[3];
                    day[4] = receivedDate[4];

                    BitArray month = new BitArray(4);   // Month is stored in bit 5-8
                    month[0] = receivedDate[5];
                    month[1] = receivedDate[6];
                    month[2] = receivedDate[7];
                    month[3] = receivedDate[8];

                    BitArray year = new BitArray(7);    // Year is stored in bit 9-15. Year counting starts in 1980.
                    year[0] = receivedDate[9];
                    year[1] = receivedDate[10];
                    year[2] = receivedDate[11];
                    year[3] = receivedDate[12];
                    year[4] = receivedDate[13];
                    year[5] = receivedDate[14];
                    year[6] = receivedDate[15];

                    // Convert the bit value into int.
                    dateTime = new DateTime( ( FromBitArrayToInt(year) + 1980 ), FromBitArrayToInt(month), FromBitArrayToInt(day));
                }
                return dateTime;
            }
        }

        /// <summary>
        /// Converts bit arrays to int32. 
        /// </summary>
        /// <param name="input">Bit Array to convert.</param>
        /// <returns>Int value of the input.</returns>
        private int FromBitArrayToInt(BitArray input)
        {
            // Least significant bit first. For example, bits [1,0,1] give 1 + 4 = 5.
            int retVal = 0;
            int counter = 1;
            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] == true)
                {
                    retVal = retVal + counter;
                }
                counter = counter * 2;
            }

            return retVal;
        }

        /// <summary>
        /// Gets the battery cycle count.
        /// </summary>
        [CLSCompliant(false)]
        public ushort BatteryCycleCount
        {
            get
            {
                ushort data = 0;
                // Register 23 holds the cycle count. The word is returned as read, with no
                // scaling.
                if (FTB1SUSI.ECSMBusReadWord(boardHandle, 2, 22, 23, ref data) == 0)
                {
                    throw new Exception("Susi API failed.");
                }
                return data;
            }
        }
		#endregion // Battery Functions

        #region Backlight Functions

        /// <summary>
        /// Gets or sets the backlight.
        /// </summary>
        [CLSCompliant(false)]
        public uint BacklightLevel
        {
            get 
            { 
                uint percentage = 0;
                // The value is passed straight through as a percentage, with no range check here.
                FTB1SUSI.GetBacklightLevel(ref percentage);
                return percentage; 
            }
            set 
            {
                // The value is not clamped here; any range limit is left to the native side.
                FTB1SUSI.SetBacklightLevel(value);
            }
        }
        #endregion // Backlight Functions

        #region Meter Functions

        /// <summary>
        /// Set state of the EC meter.
        /// </summary>
        /// <param name="state">Should the ec meter count.</param>
        public void SetECPowerMeter(bool state)
        {
            FTB1SUSI.SetECMeter(state);
        }

        /// <summary>
        /// Gets state of the EC Power meter.
        /// </summary>
        /// <returns>True if the EC is metering.</returns>
        public bool GetECPowerMeter()
        {
            bool state = false;
            FTB1SUSI.GetECMeter(ref state);
            return state;
        }
        #endregion // Meter Functions

        /// <summary>
        /// EC version retrieved.
        /// </summary>
        public Version ECVersion
        {
            get
            {
                byte minor =0;
                byte major = 0;
                FTB1SUSI.SusiGetECVersion(boardHandle, ref major, ref minor);
                return new Version(major, minor, 0, 0);
            }
        }

        /// <summary>
        /// BIOS version Retrieved.
        /// </summary>
        public Version BiosVersion
        {
            get
            {
                byte minor =0;
                byte major = 0;
                FTB1SUSI.SusiGetBIOSVersion(boardHandle, ref major, ref minor);
                return new Version(major, minor, 0, 0);
            }
        }
        #region Eeprom functions
        /// <summary>
        /// Read a buffer from EEPROM.
        /// </summary>
        /// <param name="offset">Offset where to start the read.</param>
        /// <param name="count">Number of bytes to read.</param>
        /// <param name="buffer">Returned buffer.</param>
        [CLSCompliant(false)]
        public void ReadPlatformIdentification(uint offset, uint count, byte[] buffer)
        {
            // No bounds check here. The buffer must hold at least count bytes.
            FTB1SUSI.ReadPlatformIdentification(offset, count, buffer);
        }

        /// <summary>
        /// Write a buffer to EEPROM.
        /// </summary>
        /// <param name="offset">Offset where to start the writing.</param>
        /// <param name="count">Number of bytes to Write.</param>
        /// <param name="buffer">Write buffer.</param>
        [CLSCompliant(false)]
        public void WritePlatformIdentification(uint offset, uint count, byte[] buffer)
        {
            FTB1SUSI.WritePlatformIdentification(offset, count, buffer);
        }
        #endregion //Eeprom functions

        /// <summary>
        /// Determine if the Eeprom service is available.
        /// </summary>
        /// <returns>True if it is. False otherwise.</returns>
        public static bool AreEepromServiceAvailable()
        {
            bool retVal = false;
            // Loading the DLL and looking up an export tests for the feature without binding any
            // P/Invoke entry point.
            IntPtr h = FTB1SUSI.LoadLibrary(FTB1SUSI.DLL_NAME);
            
            if (h != IntPtr.Zero)
            {
                UIntPtr ProcPtr = FTB1SUSI.GetProcAddress(h, "ReadPlatformIdentification");

                // The handle is freed right away; only whether the address was found matters.
                FTB1SUSI.FreeLibrary(h);
                retVal = ProcPtr != UIntPtr.Zero;
            }
            return retVal;
        }

        /// <summary>
        /// Getset Platform Auto Start on AC.
        /// </summary>
        public bool AutoStartOnAC
        {
            get
            {
                int enable = 0;
                FTB1SUSI.GetPlatformAutoStartOnAC(ref enable);
                // Only a value of exactly 1 counts as enabled.
                return enable == 1;
            }

            set
            {
                if (value) 
                {
                    FTB1SUSI.EnablePlatformAutoStartOnAC(1);
                }
                else
                {
                    FTB1SUSI.EnablePlatformAutoStartOnAC(0);
                }
            }
        }

        #region FTB1SUSI class
        /// <summary>
        /// FTB-1 Susi wrapper class.
        /// </summary>
        internal static class FTB1SUSI
        {
            /// <summary>
            /// EEprom size write and read.
            /// </summary>
            public const int EepromSize = 4096;

            /// <summary>
            /// Read a buffer from EEPROM.
            /// </summary>
            /// <param name="offset">Offset where to start the read.</param>
            /// <param name="count">Number of bytes to read.</param>
            /// <param name="buffer">Returned buffer.</param>
            [DllImport("SusiEC.dll", EntryPoint = "ReadPlatformIdentification", CharSet = CharSet.Ansi)]
            public static extern void RawReadPlatformIdentification(uint offset, uint count, [MarshalAs(UnmanagedType.LPArray, SizeConst = EepromSize, SizeParamIndex = 0)]byte[] buffer);

            /// <summary>
            /// Write a buffer to EEPROM.
            /// </summary>
            /// <param name="offset">Offset where to start the writing.</param>
            /// <param name="count">Number of bytes to Write.</param>
            /// <param name="buffer">Write buffer.</param>
            [DllImport("SusiEC.dll", EntryPoint = "WritePlatformIdentification", CharSet = CharSet.Ansi)]
            public static extern void RawWritePlatformIdentification(uint offset, uint count, [MarshalAs(UnmanagedType.LPArray, SizeConst = EepromSize, SizeParamIndex = 0)]byte[] buffer);

            /// <summary>
            /// Open board for susi communication.
            /// </summary>
            /// <param name="phSusi">Board handle.</param>
            /// <returns>True if succeeded.</returns>
            [DllImport("SusiEC.dll", EntryPoint = "DORLEREX_BoardOpen", CharSet = CharSet.Ansi)]
            internal static extern uint RawDORLEREX_BoardOpen(ref uint phSusi);

            /// <summary>
            /// Close board.
            /// </summary>
            /// <param name="handleSusi">Handle of the board to close.</param>
            /// <returns>True if succeeded.</returns>
            [DllImport("SusiEC.dll", EntryPoint = "DORLEREX_BoardClose", CharSet = CharSet.Ansi)]
            internal static extern uint RawDORLEREX_BoardClose(uint handleSusi);

            /// <summary>
            ///Returns a unique number for the driver version. The major and minor version number can be extracted from the highword and lowword separately.   
            /// </summary>
            /// <returns>Unique Id of the version.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern ulong SusiDllGetVersion();

            /// <summary>
            /// Returns the status of the susi.dll. SUSI_STATUS_NOT_AVAILABLE if the susi.dll is not installed correctly 
            /// or the driver is not running.   
            /// </summary>
            /// <returns>Status of the dll.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern uint SusiDllIsAvailable();

            /// <summary>
            /// Returns a unique number for the driver version. The major and minor version number can be extracted from the highword and lowword separately.   
            /// </summary>
            /// <returns>Unique Id of the driver version.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern ulong SusiDllGetDrvVersion();

            /// <summary>
            /// Returns the last error code. 
            /// If you specify an error variable, this function returns the last error using the specified address. 
            /// </summary>
            /// <returns>Last Susi error code.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern uint SusiDllGetLastError();

            /// <summary>
            /// Sets the address where SUSI returns an error code when an error occurs within a SUSI function or the address of the driver.
            /// </summary>
            /// <param name="pErrNo">Return uint if lib is 32bits. Return ulong if lib is 64bits.</param>
            /// <returns>0 if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern uint SusiDllSetLastErrorAddress(ref uint pErrNo);

            /// <summary>
            /// Closes the SUSI device specified by the handle. 
            /// </summary>
            /// <param name="handleSusi">The device handle to close.</param>
            /// <returns>0 if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern uint SusiBoardClose(uint handleSusi);

            /// <summary>
            /// Opens a SUSI device. 
            /// This function must be called before you can use any other SUSI functions.
            /// </summary>
            /// <param name="dwClass">Class code for board.</param>
            /// <param name="dwNum">Board number.</param>
            /// <param name="dwFlags">not used, set to 0.</param>
            /// <param name="phSusi">Pointer in which the function stores the device handle.</param>
            /// This handle must be passed to all other SUSI functions.
            /// <returns>0 if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern uint SusiBoardOpen(uint dwClass, uint dwNum, uint dwFlags, ref uint phSusi);

            /// <summary>
            /// Uses the SMBus to read a word from a device on the SMBus.
            /// </summary>
            /// <param name="handleSusi">Handle to use.</param>
            /// <param name="bChannel">Channel of the SMBus.</param>
            /// <param name="Address">Address of the SMBus slave.</param>
            /// <param name="Offset">Offset within the SMBus slave.</param>
            /// <param name="data">Data read.</param>
            /// <returns>0 if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            internal static extern uint ECSMBusReadWord(uint handleSusi, byte bChannel, byte Address, byte Offset, ref ushort data);

            /// <summary>
            /// Returns the EC version.
            /// </summary>
            /// <param name="handleSusi">Handle to use..</param>
            /// <param name="major">Major for returned version.</param>
            /// <param name="minor">Minor for returned version.</param>
            /// <returns>0 if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern uint SusiGetECVersion(uint handleSusi, ref byte major, ref byte minor);

            /// <summary>
            /// Returns the Bios version.
            /// </summary>
            /// <param name="handleSusi">Handle to use.</param>
            /// <param name="major">Major for returned version.</param>
            /// <param name="minor">Minor for returned version.</param>
            /// <returns>0 if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern uint SusiGetBIOSVersion(uint handleSusi, ref byte major, ref byte minor);
            
            /// <summary>
            /// Sets the state of the Probe power and therefore enable or disable the probe's emission.
            /// </summary>
            /// <param name="powerState">The Power State. 1 for emission. 0 for no emission.</param>
            /// <returns>True if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern bool SetProbePower(uint powerState);

            /// <summary>
            /// Sets the state of the Probe converter power. This is when there is a 20volt probe.
            /// </summary>
            /// <param name="powerState">The Power State. 1 for on. 0 for no emission.</param>
            /// <returns>True if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern bool SetProbeConverterPower(uint powerState);

            /// <summary>
            /// Returns the state of the probe power.
            /// </summary>
            /// <param name="powerState">1 if probe on. 0 Otherwise.</param>
            /// <returns>True if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern bool GetProbePower(ref uint powerState);

            /// <summary>
            /// Returns the state of the probe converter power, when there is a 20Watt probe.
            /// </summary>
            /// <param name="powerState">1 if probeConverter on. 0 Otherwise.</param>
            /// <returns>True if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern bool GetProbeConverterPower(ref uint powerState);

            /// <summary>
            /// Returns the Connection status of the probe.
            /// </summary>
            /// <param name="probeConnexionStatus">1 if probe is connected. 0 Otherwise.</param>
            /// <returns>True if succeeded.</returns>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern bool GetProbeConnexionStatus(ref uint probeConnexionStatus);

            /// <summary>
            /// Sets the backlight power level.
            /// </summary>
            /// <param name="percentage">value in percentage.</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern void SetBacklightLevel(uint percentage);

            /// <summary>
            /// Gets the backlight level.
            /// </summary>
            /// <param name="percentage">Return of the backlight level in percentage.</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern void GetBacklightLevel(ref uint percentage);

            /// <summary>
            /// Sets the Platform Auto Start On AC.
            /// </summary>
            /// <param name="enable">0 to disable, enable otherwise.</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern void EnablePlatformAutoStartOnAC(int enable);

            /// <summary>
            /// Gets the setting of Platform Auto Start On AC.
            /// </summary>
            /// <param name="enable">Return of enable/disable.</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern void GetPlatformAutoStartOnAC(ref int enable);

            /// <summary>
            /// Loads a dynamic library.
            /// </summary>
            /// <param name="librayName">Name of the library to load.</param>
            /// <returns>Handle to the library loaded.</returns>
            [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
            public static extern IntPtr LoadLibrary(string librayName);

            /// <summary>
            /// Free a dynamic library handle.
            /// </summary>
            /// <param name="handleModule">Handle to the module to free.</param>
            /// <returns>True if succeeded.</returns>
            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool FreeLibrary(IntPtr handleModule);

            /// <summary>
            /// Get the address of a function in a module.
            /// </summary>
            /// <param name="handleModule">The handle to the library.</param>
            /// <param name="procName">Name of the function to get the address of.</param>
            /// <returns>The address of the procedure.</returns>
            [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
            public static extern UIntPtr GetProcAddress(IntPtr handleModule, string procName);

            /// <summary>
            /// Starts the battery calibration cycle
            /// </summary>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern void StartBatteryCalibrationCycle();

            /// <summary>
            /// Stops the battery calibration cycle
            /// </summary>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern void StopBatteryCalibrationCycle();

            /// <summary>
            /// Determines whether battery calibration is in progress
            /// </summary>
            /// <param name="enable">The indicator for whether battery calibration is in progress</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern void IsBatteryCalibrationInProgress(ref uint enable);

			/// <summary>
            /// maximum error in percent between the available battery time 
            /// displayed (indicated when calibration was recently made) and 
            /// the time that could actually be spent using the battery powered platform.
            /// </summary>
            /// <param name="percentage">charge probability in percent (-1 if calibration is not available, >=0 otherwise)</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
			public static extern void GetBatteryCalibrationMaxError(ref int percentage);

			/// <summary>
            /// determine if this systems supports method of requesting BIOS for battery gauge recalibration
            /// displayed (indicated when calibration was recently made) and 
            /// the time that could actually be spent using the battery powered platform.
            /// </summary>
            /// <param name="supported">TRUE if battery calibration request is supported, FALSE otherwise</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
			public static extern void IsBatteryCalibrationRequestSupported(ref uint supported);

			/// <summary>
            /// determine if this systems supports method of requesting BIOS for battery gauge recalibration
            /// displayed (indicated when calibration was recently made) and 
            /// the time that could actually be spent using the battery powered platform.
            /// </summary>
            /// <param name="requested">TRUE if battery calibration is already requested, FALSE otherwise</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
			public static extern void IsBatteryCalibrationRequested(ref uint requested);

            /// <summary>
            /// Set to 1 when EC meter is counting, 0 when EC meter is stopped.
            /// </summary>
            /// <param name="state">meter state.</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern bool SetECMeter(bool state);

            /// <summary>
            /// Returns 1 when EC meter is counting, 0 when EC meter is stopped.
            /// </summary>
            /// <param name="state">return the meter state.</param>
            [DllImport("SusiEC.dll", CharSet = CharSet.Ansi)]
            public static extern bool GetECMeter(ref bool state);


            /// <summary>
            /// Called to read Platform Identification.
            /// </summary>
            /// <param name="offset">Offset.</param>
            /// <param name="count">Count.</param>
            /// <param name="buffer">Buffer.</param>
            public static void ReadPlatformIdentification(uint offset, uint count, byte[] buffer)
            {
                RawReadPlatformIdentification(offset, count, buffer);
            }

            /// <summary>
            /// Called to write Platform Identification.
            /// </summary>
            /// <param name="offset">Offset.</param>
            /// <param name="count">Count.</param>
            /// <param name="buffer">Buffer.</param>
            public static void WritePlatformIdentification(uint offset, uint count, byte[] buffer)
            {
                RawWritePlatformIdentification(offset, count, buffer);
            }

            /// <summary>
            /// Called to open the susi board.
            /// </summary>
            /// <param name="phSusi">Susi handle.</param>
            /// <returns>True if succeeded.</returns>
            internal static uint DORLEREX_BoardOpen(ref uint phSusi)
            {
                return RawDORLEREX_BoardOpen(ref phSusi);
            }

            /// <summary>
            /// Called to close the susi board.
            /// </summary>
            /// <param name="handleSusi">Susi handle.</param>
            /// <returns>True if succeeded.</returns>
            internal static uint DORLEREX_BoardClose(uint handleSusi)
            {
                return RawDORLEREX_BoardClose(handleSusi);
            }

            /// <summary>
            /// The SusiEC.dll.
            /// </summary>
            public static string DLL_NAME = "SusiEC.dll";
        }
        #endregion // FTB1SUSI class


        /// <summary>
        /// Helper class to open and close the board from multiple class in thread safe mode.     
        /// </summary>
        private static class FTB1ECControler
        {
            /// <summary>
            /// Counter to the number of FTB1 instance.
            /// </summary>
            private static int refcount;

            /// <summary>
            /// Object used for mutex. This mutex makes this class thread safe.
            /// </summary>
            private static object syncLock = new object();

            /// <summary>
            /// Handle of the board are to communicate with Susi API.
            /// </summary>
            private static uint boardHandle = 0;

            /// <summary>
            /// Called each time a susi related class wants to be initialized.
            /// </summary>
            /// <returns>Handle of the board to communicate with.</returns>
            public static uint Initialize()
            {
                lock (syncLock)
                {
                    if (refcount == 0)
                    {
                        // Only the first user opens the board. The open result is not checked, so
                        // a failed open can leave the handle at 0 while the count still rises.
                        FTB1SUSI.DORLEREX_BoardOpen(ref boardHandle);
                    }
                    refcount++;
                    // Later users receive the same shared handle.
                    return boardHandle;
                }
            }

            /// <summary>
            /// Called each time a susi related class want to be uninitialized.
            /// </summary>
            /// <param name="boardHandleParam">The Handle of the board to close.</param>
            public static void Uninitialize(uint boardHandleParam)
            {
                lock (syncLock)
                {
                    // More releases than opens throw here, before the count can go negative.
                    if (refcount == 0)
                    {
                        throw new Exception("Uninitialize method invoked but refcount already set to '0'");
                    }
                    // A handle from an earlier open/close cycle is rejected, which stops a stale
                    // instance from closing the current board.
                    if (boardHandleParam != boardHandle)
                    {
                        throw new Exception("Uninitialize method invoked with an invalid handle");
                    }
                    refcount--;
                    if (refcount == 0)
                    {
                        // The board is closed only when the last user releases it, and only if a
                        // handle was actually obtained.
                        if (boardHandle != 0)
                        {
                            FTB1SUSI.DORLEREX_BoardClose(boardHandle);
                            boardHandle = 0;
                        }
                    }
                }
            }
        }
    }
}
