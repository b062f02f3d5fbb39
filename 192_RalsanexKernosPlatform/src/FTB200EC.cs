using System;
using System.Collections ;

namespace Ralsanex.Kernos.Platform
{
	/// <summary>
	/// FTB-200 extended controller access
	/// </summary>
	public sealed class Ftb200EC : IDisposable
	{
		//private data
		private static object syncLock = new object();
		private static UInt32 boardHandle = 0 ;
		private static int refcount;
		private static Ftb200EC instance ;

		/// <summary>
		/// Returns the shared instance
		/// </summary>
		public static Ftb200EC Instance
		{
			get
			{
				lock( syncLock )
				{
					// The board is opened and the singleton is created only when no references are
					// outstanding; every Instance access increments the refcount, so each read
					// must be paired with a Dispose.
					if ( 0 == refcount )
					{
						// After the last Dispose the handle is 0, so the next access reopens the
						// board and replaces the instance.
						if ( boardHandle == 0 || instance == null )
						{
							Susi.DORLEREX_BoardOpen( ref boardHandle);
							instance = new Ftb200EC();
						}
                    }

					++refcount ;

					return instance ;
				}
			}
		}

		#region IDisposable Members

		/// <summary>
		/// IDispose pattern implementation
		/// </summary>
		public void Dispose()
		{
			lock( syncLock )
			{
				if ( 0 == refcount )
					throw new Exception( "Uninitialize method invoked but refcount already set to '0'" ) ;


				// Dispose releases one reference of the shared count, not this object; every
				// holder of Instance must call it exactly once.
				--refcount ;

				if ( ( 0 == refcount ) && ( 0 != boardHandle ) )
				{
					Susi.DORLEREX_BoardClose( boardHandle ) ;
					boardHandle = 0 ;
				}
			}
		}
		#endregion

		/// <summary>
		/// Get a SMBus byte
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="addr"></param>
		/// <param name="offset"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		[CLSCompliant(false)]
		public UInt32 SMBusReadByte( byte channel, byte addr, byte offset, ref byte data ) 
		{ 
			return Susi.ECSMBusReadByte( boardHandle, channel, addr, offset, ref data ) ;
		}		

		/// <summary>
		/// Get a SMBus word
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="addr"></param>
		/// <param name="offset"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		[CLSCompliant(false)]
		public UInt32 SMBusReadWord( byte channel, byte addr, byte offset, ref ushort data ) 
		{ 
			return Susi.ECSMBusReadWord( boardHandle, channel, addr, offset, ref data ) ;
		}			
		/// <summary>
		/// Set a SMBus byte
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="addr"></param>
		/// <param name="offset"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		[CLSCompliant(false)]
		public UInt32 SMBusWriteByte( byte channel, byte addr, byte offset, byte data ) 
		{ 
			return Susi.ECSMBusWriteByte( boardHandle, channel, addr, offset, data ) ;
		} 

		/// <summary>
		/// Set a SMBus word
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="addr"></param>
		/// <param name="offset"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		[CLSCompliant(false)]
		public UInt32 SMBusWriteWord( byte channel, byte addr, byte offset, ushort data ) 
		{ 
			return Susi.ECSMBusWriteWord( boardHandle, channel, addr, offset, data ) ;
		}		

        /// <summary>
        /// Set the HD800 backlight brightness
        /// </summary>
        /// <param name="percentage"></param>
        [CLSCompliant(false)]
        public void SetBacklightLevel(uint percentage)
        {
            Susi.SetBacklightLevel(percentage);
        }

        /// <summary>
        /// Retrieve the HD800 backlight brightness
        /// </summary>
        /// <param name="percentage"></param>
        [CLSCompliant(false)]
        public void GetBacklightLevel(ref uint percentage)
        {
            Susi.GetBacklightLevel(ref percentage);
        }

		/// <summary>
		/// Get the PMIC physical version
		/// </summary>
        [CLSCompliant(false)]
        public System.Version PmicVersion
		{
			get
			{
				ushort	data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x14, 0x80, ref data ) ;
				// The high byte is the major part and the low byte the minor, so 0x0203 gives
				// 2.3.0.0.
				return new Version( data >> 8, data & 0xff, 0, 0 ) ;
			}
		}

		/// <summary>
		/// Get Extended BIOS version
		/// </summary>
		public Version BiosVersion
		{
			get
			{
				byte  major = 0, minor = 0;

				Susi.SusiGetBIOSVersion( boardHandle, ref major, ref minor );

				return new Version( major, minor, 0, 0 );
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

				Susi.SusiGetECVersion( boardHandle, ref major, ref minor );

				return new Version( major, minor, 0, 0 );
			}
		}
		/// <summary>
		/// Get current battery charging current
		/// </summary>
		[CLSCompliant(false)]
		public uint BatteryChargingCurrent
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x12, 0x14, ref data ) ;
				return (uint)data ;	// read Charging Current			
			}
		}

		/// <summary>
		/// Get current battery charging voltage
		/// </summary>
		[CLSCompliant(false)]
		public uint BatteryChargingVoltage
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x12, 0x15, ref data ) ;
				return (uint)data ;	// read Charging Voltage			
			}
		}

		/// <summary>
		/// Sets Charger In or Out of Power Save Mode
		/// </summary>
		public int BatteryChargerMode
		{
			set
			{
				// The value is truncated to 16 bits before it is written to charger register 0x12.
				Susi.ECSMBusWriteWord( boardHandle, 2, 0x12, 0x12, (ushort)value ) ;
			}
		}
		/// <summary>
		/// Get Battery Charger status
		/// </summary>
		[CLSCompliant(false)]
		public uint BatteryChargerStatus
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x12, 0x13, ref data ) ;
				return (uint)data ;	// read Charger Status
			}
		}		
		/// <summary>
		/// Advertized Battery Average Current
		/// </summary>
		public int BatteryAverageCurrent
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x0B, ref data ) ;
				// The register is a signed 16-bit value, so 0xFF9C becomes -100 and negative
				// values mean discharge.
				return (short)data ;
			}
		}

		/// <summary>
		/// Advertized Battery Current
		/// </summary>
		public int BatteryCurrent
		{
			get
			{
				ushort rawData = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x0A, ref rawData ) ;
				// The same signed reinterpretation is applied here, with the sign giving the
				// current's direction.
				return (short)rawData ;
			}
		}
		/// <summary>
		/// Battery voltage in mV
		/// </summary>
		[CLSCompliant(false)]
		public uint BatteryVoltage
		{
			get
			{
				ushort rawData = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x09, ref rawData ) ;
				return (ushort)rawData ;
			}
		}

		/// <summary>
		/// Gets Battery Maximum Error between Charge and Discharge Stage
		/// </summary>
		[CLSCompliant(false)]
		public uint BatteryMaxError
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x0C, ref data ) ;
				return (uint)data ;				
			}
		}

		/// <summary>
		/// Returns the battery's relative state of charge
		/// </summary>
		[CLSCompliant(false)]
		public uint BatteryRelativeStateOfCharge
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x0D, ref data ) ;
				return (uint)data ;				
			}
		}
		/// <summary>
		/// Returns the battery's absolute state of charge
		/// </summary>
		[CLSCompliant(false)]
		public uint BatteryAbsoluteStateOfCharge
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x0E, ref data ) ;
				return (uint)data ;				
			}
		}
		/// <summary>
		/// Returns the battery's remaining capacity
		/// </summary>
		[CLSCompliant(false)]
		public uint BatteryRemainingCapacity
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x0F, ref data ) ;
				return (uint)data ;				
			}
		}
		/// <summary>
		/// FullyCharged status bit
		/// </summary>
		public bool BatteryFullyCharged
		{
			get
			{
				ushort data = 0 ;
				UInt32 retVal = Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x16, ref data );
				if ( retVal == 0 )
					throw new Exception("Susi API failed.");
				return ( ( data & 0x20 ) == 0x20 ); //bit 5 ==> FullyCharged
			}
		}

		/// <summary>
		/// Returns the bettery's manufacture date
		/// </summary>
		public DateTime BatteryManufactureDate
		{
			get
			{
				DateTime manufactureDate = DateTime.MinValue;
				ushort data = 0 ;

				UInt32 retVal = Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x1B, ref data );
				if ( retVal == 0 )   
					throw new Exception("Susi API failed.");
				// A zero word means no date is stored; invalid day or month fields would make the
				// DateTime constructor throw.
				if ( data != 0 )
				{
					byte[] dataRaw = BitConverter.GetBytes( data );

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

					BitArray year = new BitArray( 7 );
					year[0] = track[9] ;
					year[1] = track[10] ;
					year[2] = track[11] ;
					year[3] = track[12] ;
					year[4] = track[13] ;
					year[5] = track[14] ;
					year[6] = track[15] ;

					// The year field is an offset from 1980, with the same bit layout as in
					// FTB1EC.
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
				UInt32 retVal = Susi.ECSMBusReadWord( boardHandle, 2, 0x16, 0x17, ref data );
				if ( retVal == 0 )   
					throw new Exception("Susi API failed.");
				return data;
			}
		}

		/// <summary>
		/// Gets battery calibration state
		/// </summary>
		internal UInt32 StateCont
		{
			get
			{
				ushort data = 0 ;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x14, 0x02, ref data ) ;
				return (uint)data ;
			}

			set
			{
				Susi.ECSMBusWriteWord( boardHandle, 2, 0x14, 0x02, (ushort)value ) ;
			}
		}

		/// <summary>
		/// Return the Gas Gauging Calibration state 
		/// </summary>
		public bool BatteryCalibrationRunning
		{
			get
			{
				// Bit 6 (0x0040) of register 0x14/0x02 is the calibration flag.
				return ( ( StateCont & 0x0040 ) == 0x0040 ) ;
			}
		}

		/// <summary>
		/// Start battery calibration
		/// </summary>
		public void StartBatteryCalibration()
		{
			// This is a read-modify-write, so all other bits of the register are preserved. It is
			// not atomic against other writers.
			StateCont |= 0x0040 ;
		}
		/// <summary>
		/// Stop battery calibration
		/// </summary>
		public void StopBatteryCalibration()
		{
			// 0xFFBF is the complement of 0x0040 within 16 bits, so only bit 6 is cleared.
			StateCont &= 0xFFBF ;
		}

		/// <summary>
		/// Pushing this property to true, will make the platform boot every time AC is plugged in
		/// </summary>
		public bool AutoStartOnAC
		{
			set
			{
				// Writes 1 to enable auto start and 0 to disable it.
				ushort data = (ushort)( value ? 0x0001 : 0x0000 ) ;
				Susi.ECSMBusWriteWord( boardHandle, 2, 0x14, 0x88, data ) ;
			}

			get
			{
				ushort data = 0;
				Susi.ECSMBusReadWord( boardHandle, 2, 0x14, 0x88, ref data ) ;
				return ( ( data & 0x0001 ) == 0x0001 );
			}
		}

		/// <summary>
		/// Probe connection status. True if the probe is conneccted
		/// </summary>
		public bool IsProbeConnected
		{
			get
			{
				uint isProbeConnected = 0;

				Susi.GetProbeConnexionStatus( ref isProbeConnected ) ;

				// Any nonzero value counts as true, unlike FTB1EC, which requires an exact 1.
				return ( isProbeConnected != 0 );
			}
		}

		/// <summary>
		/// If true the probe converter is powered
		/// </summary>
		public bool EnableProbeConverter
		{
			get
			{
				uint isProbeConverterEnabled = 0;

				Susi.GetProbeConverterPower( ref isProbeConverterEnabled ) ;

				return ( isProbeConverterEnabled != 0 );
			}
			set
			{
				if ( value )
					Susi.SetProbeConverterPower( 1 );
				else
					Susi.SetProbeConverterPower( 0 );
			}

		}

		/// <summary>
		/// If true the probe powered
		/// </summary>
		public bool EnableProbePower
		{
			get
			{
				uint isProbeEnabled = 0;

				Susi.GetProbePower( ref isProbeEnabled ) ;

				return ( isProbeEnabled != 0 );
			}
			set
			{
				if ( value )
					Susi.SetProbePower( 1 );
				else
					Susi.SetProbePower( 0 );
			}

		}
	}
}
