using System;
using System.Runtime.InteropServices;
using System.Collections ;

namespace Ralsanex.Kernos.Platform
{
	/// <summary>
	/// FTB-1 extended controller access
	/// </summary>
	public sealed class FTB1EC : IDisposable
	{
		// private data
		private UInt32 boardHandle;

		/// <summary>
		/// .ctor
		/// </summary>
		public FTB1EC( )
		{
			// Every instance shares one board handle through FTB1ECControler, so the board is
			// opened only by the first live instance and closed only when the last one is
			// disposed.
			boardHandle = FTB1ECControler.Initialize( );
		}

		/// <summary>
		/// Returns the susi handle
		/// </summary>
		[CLSCompliant(false)]
		public UInt32 HandleSusi
		{
			get { return boardHandle; }
		}

		/// <summary>
		/// ECMeter power measurement device
		/// </summary>
		/// <param name="state">True will activate the device</param>
		public void SetECPowerMeter ( bool state )
		{
			// The result of SetECMeter is ignored, so a failed call is not reported to the caller.
			FTB1SUSI.SetECMeter(state);
		}

		/// <summary>
		/// ECMeter power measurement device
		/// </summary>
		/// <returns>Returns a bool value</returns>
		public bool GetECPowerMeter ( )
		{
			bool state = false;
			// If the native call fails without writing to state, false is returned.
			FTB1SUSI.GetECMeter(ref state);
			return state;
		}


		/// <summary>
		/// Frees resources
		/// </summary>
		public void Dispose ( )
		{
			// The zero check makes a second Dispose a no-op; without it the shared refcount would
			// be decremented twice and could close the board under another instance.
			if (boardHandle != 0)
			{
				FTB1ECControler.Uninitialize(boardHandle) ;
				boardHandle = 0 ;
			}
		}


		/// <summary>
		/// Power to the probe
		/// </summary>
		public bool EnableProbePower
		{
			set
			{
				// The native API takes 1 for on and 0 for off.
				if ( value == true )
					FTB1SUSI.SetProbePower(1);
				else
					FTB1SUSI.SetProbePower(0);
			}

			get
			{
				uint state = 0;
				FTB1SUSI.GetProbePower(ref state);
				// Only an exact 1 counts as powered; any other nonzero value reads as false.
				return ( state == 1 );
			}
		}
		
		/// <summary>
		/// Probe connection status
		/// </summary>
		public bool ProbeConnected
		{
			get
			{
				uint isProbConnected = 0;
				FTB1SUSI.GetProbeConnexionStatus(ref isProbConnected);
				// Only an exact 1 counts as connected.
				return ( isProbConnected == 1);
			}
		}

		/// <summary>
		/// Power to the probe converter
		/// </summary>
		public bool EnableProbeConverterPower
		{
			set
			{
				if ( value == true )
					FTB1SUSI.SetProbeConverterPower(1);
				else
					FTB1SUSI.SetProbeConverterPower(0);
			}

			get
			{
				uint state = 0;
				FTB1SUSI.GetProbeConverterPower(ref state);
				// Only an exact 1 counts as powered.
				return ( state == 1 );
			}
		}

        /// <summary>
        /// Start battery calibration
        /// </summary>
        public void StartBatteryCalibration()
        {
            FTB1SUSI.StartBatteryCalibrationCycle();
        }

        /// <summary>
        /// Stop battery calibration
        /// </summary>
        public void StopBatteryCalibrationCycle()
        {
            FTB1SUSI.StopBatteryCalibrationCycle();
        }

        /// <summary>
        /// Is battery calibration in progress
        /// </summary>
        [CLSCompliant(false)]
        public bool IsBatteryCalibrationInProgress()
        {
            uint retBool = 0;
            FTB1SUSI.IsBatteryCalibrationInProgress(ref retBool);
            // Only an exact 1 counts as in progress; the native return value is not checked.
            return retBool == 1;

        }

        /// <summary>
        /// Returns the battery's max error (% of learned capacity accuracy)
        /// </summary>
        [CLSCompliant(false)]
        public int GetBatteryCalibrationMaxError()
        {
            int percentage = 0;
            FTB1SUSI.GetBatteryCalibrationMaxError( ref percentage);
            return percentage;
        }

        /// <summary>
        /// Is battery calibration supported
        /// </summary>
        [CLSCompliant(false)]
        public void IsBatteryCalibrationRequestSupported( ref uint supported)
        {
            // The result is passed straight through the caller's ref argument with no
            // interpretation.
            FTB1SUSI.IsBatteryCalibrationRequestSupported(ref supported);
        }

        /// <summary>
        /// Is battery calibration requested
        /// </summary>
        [CLSCompliant(false)]
        public void IsBatteryCalibrationRequested( ref uint requested)
        {
            FTB1SUSI.IsBatteryCalibrationRequested(ref requested);
        }

		/// <summary>
		/// FullyCharged status bit
		/// </summary>
		public bool BatteryFullyCharged
		{
			get
			{
				ushort data = 0 ;
				// Channel 2, device address 0x16, register 0x16 is read as a word; a return value
				// of 0 from the native call means failure.
				uint retVal = FTB1SUSI.ECSMBusReadWord( boardHandle, 2, 0x16, 0x16, ref data );
				if ( retVal == 0 )
					throw new Exception("Susi API failed.");
				// Bit 5 is tested, e.g. data 0x00E0 has 0x20 set and yields true.
				return ( ( data & 0x20 ) == 0x20 ); //bit 5 ==> FullyCharged
			}
		}

		/// <summary>
		/// Returns the battery's manufacture date
		/// </summary>
		public DateTime BatteryManufactureDate
		{
			get
			{
				DateTime manufactureDate = DateTime.MinValue;
				ushort data = 0 ;

				uint retVal = FTB1SUSI.ECSMBusReadWord( boardHandle, 2, 0x16, 0x1B, ref data );

				if ( retVal == 0 )   
					throw new Exception("Susi API failed.");
				// A zero word means no date is stored and yields DateTime.MinValue instead of an
				// invalid date such as month 0.
				if ( data != 0 )
				{
					// BitConverter produces little-endian bytes on x86, so track[0] is the least
					// significant bit of data.
					byte[] dataRaw = BitConverter.GetBytes( data );

					// The word is split as bits 0-4 day, bits 5-8 month and bits 9-15 year offset.
					BitArray track = new BitArray( dataRaw );

					BitArray day = new BitArray( 5 );
					day[0] = track[0] ;
					day[1] = track[1] ;
					day[2] = track[2] ;
					day[3] = track[3] ;
					day[4] = track[4] ;

					BitArray month = new BitArray( 4 );
					month[0] = track[5] ;
					month[1] = track[6] ;
					month[2] = track[7] ;
					month[3] = track[8] ;

                    // As defined in the standard, the year is represented as an offset from 1980.

					BitArray year = new BitArray( 7 );
					year[0] = track[9] ;
					year[1] = track[10] ;
					year[2] = track[11] ;
					year[3] = track[12] ;
					year[4] = track[13] ;
					year[5] = track[14] ;
					year[6] = track[15] ;

					// For example, data 0x3A6F gives day 15, month 3 and year 29 + 1980 = 2009. A
					// nonzero word with day 0, month 0 or month above 12 makes the DateTime
					// constructor throw ArgumentOutOfRangeException.
					manufactureDate = new DateTime( FromBitArrayToInt(year) + 1980, FromBitArrayToInt(month), FromBitArrayToInt(day) );

				}
				return manufactureDate ;
            }
		}

		/// <summary>
		/// Converts a BitArray to int data type. The LSB is on position 0 of the BitArray.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private int FromBitArrayToInt( BitArray input ) 
		{

			int output = 0 ;
			int power = 1 ;
			// Bits are weighted LSB first, so bits {1,0,1} give 1 + 4 = 5. The input is at most 7
			// bits long, so the sum cannot overflow.
			for ( int el = 0; el < input.Length; el++ )
			{
				if ( input[el] ) 
				{
					output += power ;
				}

				power *= 2 ;
			}
			return output ;
		}

		/// <summary>
		/// Returns the bettery's cycle count
		/// </summary>
		[CLSCompliant(false)]
		public ushort BatteryCycleCount
		{
			get
			{	
				ushort data = 0 ;
				// Register 0x17 is the cycle count; the raw word is returned unscaled.
				uint retVal = FTB1SUSI.ECSMBusReadWord( boardHandle, 2, 0x16, 0x17, ref data );
				if ( retVal == 0 )   
					throw new Exception("Susi API failed.");
				return data;
			}
		}

        /// <summary>
        /// Retrieve the current backlight level
        /// </summary>
        [CLSCompliant(false)]
        public uint BacklightLevel
        {
            set
            {
                FTB1SUSI.SetBacklightLevel(value);
            }
            get
            {
                uint backLightLevel = 0;
                // The native call has no return value, so a failure leaves 0.
                FTB1SUSI.GetBacklightLevel(ref backLightLevel);
                return backLightLevel;
            }
        }

		/// <summary>
		/// Get Extended controler version
		/// </summary>
		public Version ECVersion
		{
			get
			{
				byte  major = 0, minor = 0;

				// The native return value is ignored; a failed call yields version 0.0.0.0.
				FTB1SUSI.SusiGetECVersion( boardHandle, ref major, ref minor );

				return new Version( major, minor, 0, 0 );
			}
		}

		/// <summary>
		/// Get BIOS version
		/// </summary>
		public Version BiosVersion
		{
			get
			{
				byte  major = 0, minor = 0;

				FTB1SUSI.SusiGetBIOSVersion( boardHandle, ref major, ref minor );

				return new Version( major, minor, 0, 0 );
			}
		}

		/// <summary>
		/// Read the FTB-1's EEPROM
		/// </summary>
		[CLSCompliant(false)]
		public void ReadPlatformIdentification( uint offset, uint count, byte[] buffer )
		{
			// The buffer is marshalled with SizeConst EepromSize (4096), so it should hold at
			// least that many bytes whatever count is.
			FTB1SUSI.ReadPlatformIdentification( offset, count, buffer );
		}
	
		/// <summary>
		/// Write the FTB-1's EEPROM
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="buffer"></param>
		[CLSCompliant(false)]
		public void WritePlatformIdentification( uint offset, uint count, byte[] buffer )
		{
			FTB1SUSI.WritePlatformIdentification( offset, count, buffer );
		}
		/// <summary>
		/// Indicates whether functions defined in EepromSections service might be called to
		/// access the platform's factory identification.
		/// </summary>
		/// <remarks>
		/// This information is found out by inspecting the susi library for the existence
		/// of an entry point for ReadPlatformIdentification.
		/// </remarks>
		public static bool AreEepromServiceAvailable()
		{
			bool fAreEepromServiceAvailable = false ;

			// The DLL is loaded only to probe for the export and is freed right away. If the
			// library is already mapped by earlier P/Invoke calls, this only adjusts its reference
			// count.
			IntPtr hModule = FTB1SUSI.LoadLibrary( FTB1SUSI.DLL_NAME ) ;
			if ( hModule != IntPtr.Zero )
			{
				UIntPtr proc = FTB1SUSI.GetProcAddress( hModule, "ReadPlatformIdentification" ) ;
				FTB1SUSI.FreeLibrary( hModule ) ;
				// The export address is captured before FreeLibrary, but only its null-ness is
				// used afterwards.
				fAreEepromServiceAvailable = ( proc != UIntPtr.Zero ) ;
			}

			return fAreEepromServiceAvailable ;
		}

		/// <summary>
		/// Pushing this property to true, will make the platform boot every time AC is plugged in
		/// </summary>
		public bool AutoStartOnAC
		{
			set
			{
				// The native API takes 1 to enable and 0 to disable.
				if ( value == true )
					FTB1SUSI.EnablePlatformAutoStartOnAC( 1 ) ;
				else
					FTB1SUSI.EnablePlatformAutoStartOnAC( 0 ) ;
			}

			get
			{
				int autoStart = 0;
				FTB1SUSI.GetPlatformAutoStartOnAC( ref autoStart );
				// Only an exact 1 counts as enabled.
				return ( autoStart == 1 );
			}
		}

		/// <summary>
		/// Manages the uniqueness of the handle to the FTB-1.
		/// </summary>
		private static class FTB1ECControler
		{
			private static object syncLock = new object();
			private static UInt32 boardHandle = 0;
			private static int refcount;

			public static UInt32 Initialize( )
			{
				// The lock keeps the refcount and the open/close pair consistent when instances
				// are created and disposed on different threads.
				lock( syncLock )
				{
					// Only the first caller opens the board; later callers receive the same
					// handle. The open result is ignored, so a failed open leaves the handle at 0
					// and is not counted, letting the next caller try to open the board again.
					if ( 0 == refcount )
						FTB1SUSI.DORLEREX_BoardOpen( ref boardHandle ) ;

					if ( 0 != boardHandle )
						++refcount ;

					return boardHandle ;
				}
			}

			public static void Uninitialize( UInt32 boardHandleParam )
			{
				lock( syncLock )
				{
					// Refusing to go below zero catches unbalanced Dispose calls instead of
					// silently closing the board.
					if ( 0 == refcount )
						throw new Exception( "Uninitialize method invoked but refcount already set to '0'" ) ;

					// A stale handle from before a close/reopen cycle is rejected.
					if ( boardHandleParam != boardHandle )
						throw new Exception( "Uninitialize method invoked with an invalid handle" ) ;

					--refcount ;

					// The board is closed only when the last user releases it.
					if ( ( 0 == refcount ) && ( 0 != boardHandle ) )
					{
						FTB1SUSI.DORLEREX_BoardClose( boardHandle ) ;
						boardHandle = 0 ;
					}
				}
			}
		}

		/// <summary>
		/// API wrappers
		/// </summary>
		internal static class FTB1SUSI
		{
			/// <summary>
			/// The number of bytes for 24c1024 Eeprom (lower block).
			/// </summary>
			public const int EepromSize = 4096 ;

			/// <summary>
			/// The entry point is bound under a Raw name so the managed wrapper can keep the plain
			/// name.
			/// </summary>
			[DllImport("SusiEC.dll", EntryPoint="ReadPlatformIdentification")] // must stick to SusiEC api for now
			public static extern void RawReadPlatformIdentification( UInt32 offset, UInt32 count, [MarshalAs(UnmanagedType.LPArray, SizeConst=EepromSize)] byte[] buffer ) ;
			
			[DllImport("SusiEC.dll", EntryPoint="WritePlatformIdentification")] // must stick to SusiEC api for now
			public static extern void RawWritePlatformIdentification( UInt32 offset, UInt32 count, [MarshalAs(UnmanagedType.LPArray, SizeConst=EepromSize)] byte[] buffer ) ;

			[DllImport("SusiEC.dll", EntryPoint="DORLEREX_BoardOpen")]
			internal static extern UInt32 RawDORLEREX_BoardOpen(ref UInt32 phSusi);

			[DllImport("SusiEC.dll", EntryPoint="DORLEREX_BoardClose")]
			internal static extern UInt32 RawDORLEREX_BoardClose(UInt32 handleSusi);

			[DllImport("SusiEC.dll")]
			public static extern UInt64 SusiDllGetVersion();

			[DllImport("SusiEC.dll")]
			public static extern UInt32 SusiDllIsAvailable();

			[DllImport("SusiEC.dll")]
			public static extern UInt64 SusiDllGetDrvVersion();

			[DllImport("SusiEC.dll")]
			public static extern UInt32 SusiDllGetLastError();

			[DllImport("SusiEC.dll")]
			public static extern UInt32 SusiDllSetLastErrorAddress(ref UInt32 pErrNo);

			[DllImport("SusiEC.dll")]
			public static extern UInt32 SusiBoardClose( UInt32 handleSusi );

			[DllImport("SusiEC.dll")]
			public static extern UInt32 SusiBoardOpen(UInt32 dwClass, UInt32 dwNum, UInt32 dwFlags, ref UInt32 phSusi);

			[DllImport("SusiEC.dll")]
			internal static extern UInt32 ECSMBusReadWord( UInt32 handleSusi, Byte bChannel, Byte Address, Byte Offset, ref UInt16 data );

			[DllImport("SusiEC.dll")]
			public static extern UInt32 SusiGetECVersion ( UInt32 handleSusi, ref byte major, ref byte minor );

			[DllImport("SusiEC.dll")]
			public static extern UInt32 SusiGetBIOSVersion ( UInt32 handleSusi, ref byte major, ref byte minor );

			[DllImport("SusiEC.dll")]
			public static extern bool SetProbePower ( uint powerState );

			[DllImport("SusiEC.dll")]
			public static extern bool  SetProbeConverterPower ( uint powerState );

			[DllImport("SusiEC.dll")]
			public static extern bool GetProbePower ( ref uint powerState );

			[DllImport("SusiEC.dll")]
			public static extern bool GetProbeConverterPower ( ref uint powerState );

			[DllImport("SusiEC.dll")]
			public static extern bool GetProbeConnexionStatus ( ref uint probeConnexionStatus );

			[DllImport("SusiEC.dll")]
			public static extern void SetBacklightLevel( uint percentage ) ;

			[DllImport("SusiEC.dll")]
			public static extern void GetBacklightLevel( ref uint percentage ) ;

			[DllImport("SusiEC.dll")]
			public static extern void EnablePlatformAutoStartOnAC( int enable ) ;

			[DllImport("SusiEC.dll")]
			public static extern void GetPlatformAutoStartOnAC( ref int enable ) ;

			[DllImport("kernel32", SetLastError=true)]
			public static extern IntPtr LoadLibrary( string librayName ) ;

			[DllImport("kernel32.dll", SetLastError=true)]
			public static extern bool FreeLibrary( IntPtr handleModule ) ;

			[DllImport("kernel32", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
			public static extern UIntPtr GetProcAddress( IntPtr handleModule, String procName ) ;

			[DllImport("SusiEC.dll")]
			public static extern void StartBatteryCalibrationCycle();

			[DllImport("SusiEC.dll")]
			public static extern void StopBatteryCalibrationCycle();

			[DllImport("SusiEC.dll")]
			public static extern void IsBatteryCalibrationInProgress(ref uint enable);

			[DllImport("SusiEC.dll")]
			public static extern void GetBatteryCalibrationMaxError( ref int percentage );

			[DllImport("SusiEC.dll")]
			public static extern void IsBatteryCalibrationRequestSupported(ref uint supported);

			[DllImport("SusiEC.dll")]
			public static extern void IsBatteryCalibrationRequested(ref uint requested);

			[DllImport("SusiEC.dll")]
			public static extern bool SetECMeter( bool state );

			[DllImport("SusiEC.dll")]
			public static extern bool GetECMeter( ref bool state );

			/// <summary>
			/// The name must match the DllImport library name so AreEepromServiceAvailable probes
			/// the same DLL.
			/// </summary>
			public static string DLL_NAME = "SusiEC.dll" ;

			public static void ReadPlatformIdentification( UInt32 offset, UInt32 count, byte[] buffer )
			{
				FTB1EC.FTB1SUSI.RawReadPlatformIdentification( offset, count, buffer ) ;
			}

			public static void WritePlatformIdentification( UInt32 offset, UInt32 count, byte[] buffer )
			{
				FTB1EC.FTB1SUSI.RawWritePlatformIdentification( offset, count, buffer ) ;
			}

			internal static UInt32 DORLEREX_BoardOpen(ref UInt32 phSusi)
			{
				return FTB1EC.FTB1SUSI.RawDORLEREX_BoardOpen( ref phSusi ) ;
			}

			internal static UInt32 DORLEREX_BoardClose(UInt32 handleSusi)
			{
				return FTB1EC.FTB1SUSI.RawDORLEREX_BoardClose( handleSusi ) ;
			}
		}
	}
}
