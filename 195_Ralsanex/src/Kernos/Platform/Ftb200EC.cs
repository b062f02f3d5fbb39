using System;
using System.Collections;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Process-wide wrapper around the board handle; every read of Instance must be paired with one
    /// Dispose, and the board is closed when the count returns to zero.
    /// </summary>
    internal sealed class Ftb200EC : IDisposable
    {
        #region Singleton

        /// <summary>
        /// Guards instance, boardHandle and refcount together, so open/close and the count change
        /// as one step.
        /// </summary>
        private static object syncLock = new object();
        private static Ftb200EC instance;
        private static uint boardHandle = 0;
        private static int refcount = 0;

        public static Ftb200EC Instance
        {
            get
            {
                // Each read of this property counts as a new reference, not just a lookup.
                lock (syncLock)
                {
                    if (refcount == 0)
                    {
                        // A previous instance is reused after the count drops to zero only if the
                        // handle is still open; since Dispose zeroes the handle, the board is
                        // reopened and a fresh instance made.
                        if (boardHandle == 0 || instance == null)
                        {
                            // The return value of BoardOpen is not checked; on failure boardHandle
                            // may stay 0 and later calls pass 0 to the library.
                            Susi.DORLEREX_BoardOpen(ref boardHandle);

                            instance = new Ftb200EC();
                        }
                    }
                    ++refcount;
                    return instance;
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            lock (syncLock)
            {
                // An unbalanced Dispose would drive the count negative and skip closing; throwing
                // keeps the count consistent.
                if (refcount == 0)
                {
                    throw new Exception("Uninitialize method invoked but refcount already set to '0'");
                }
                --refcount;
                // Close only on the last release, and only if a handle was actually obtained.
                if (refcount == 0 && boardHandle != 0)
                {
                    Susi.DORLEREX_BoardClose(boardHandle);
                    boardHandle = 0;
                }
            }
        }

        #endregion

        /// <summary>
        /// Provides access to Susi SMBus and EC commands: SMBus read byte.
        /// </summary>
        /// <param name="channel">The Logical device to read from.</param>
        /// <param name="addr">Logical device address.</param>
        /// <param name="offset">Location within the device to read from.</param>
        /// <param name="data">Returned byte value contained at address pointed by offset.</param>
        /// <returns>uint</returns>
        [CLSCompliant(false)]
        public uint SMBusReadByte(byte channel, byte addr, byte offset, ref byte data)
        {
            return Susi.ECSMBusReadByte(boardHandle, channel, addr, offset, ref data);
        }

        /// <summary>
        /// Provides access to Susi SMBus and EC commands: SMBus read word.
        /// </summary>
        /// <param name="channel">The Logical device to read from.</param>
        /// <param name="addr">Logical device address.</param>
        /// <param name="offset">Location within the device to read from.</param>
        /// <param name="data">Returned word value contained at address pointed by offset.</param>
        /// <returns>uint</returns>
        [CLSCompliant(false)]
        public uint SMBusReadWord(byte channel, byte addr, byte offset, ref ushort data)
        {
            return Susi.ECSMBusReadWord(boardHandle, channel, addr, offset, ref data);
        }

        /// <summary>
        /// Provides access to Susi SMBus and EC commands: SMBus write byte.
        /// </summary>
        /// <param name="channel">The Logical device to write to.</param>
        /// <param name="addr">Logical device address.</param>
        /// <param name="offset">Location within the device to write to.</param>
        /// <param name="data">Byte value to write.</param>
        /// <returns>uint</returns>
        [CLSCompliant(false)]
        public uint SMBusWriteByte(byte channel, byte addr, byte offset, byte data)
        {
            return Susi.ECSMBusWriteByte(boardHandle, channel, addr, offset, data);
        }

        /// <summary>
        /// Provides access to Susi SMBus and EC commands: SMBus write word.
        /// </summary>
        /// <param name="channel">The Logical device to write to.</param>
        /// <param name="addr">Logical device address.</param>
        /// <param name="offset">Location within the device to write to.</param>
        /// <param name="data">Word value to write.</param>
        /// <returns>uint</returns>
        [CLSCompliant(false)]
        public uint SMBusWriteWord(byte channel, byte addr, byte offset, ushort data)
        {
            return Susi.ECSMBusWriteWord(boardHandle, channel, addr, offset, data);
        }

        /// <summary>
        /// Set the backlight ilumination for LCD screen.
        /// </summary>
        /// <remarks>
        /// <para>Backlight illumination, between 0 (dark) and 100 (max illumination).</para>
        /// <para>Only works on FTB1 boxes prior to the "industrial" version.</para>
        /// </remarks>
        /// <param name="percentage">The percentatge to set.</param>
        [CLSCompliant(false)]
        public void SetBacklightLevel(uint percentage)
        {
            Susi.SetBacklightLevel(percentage);
        }

        /// <summary>
        /// Get the backlight ilumination for LCD screen.
        /// </summary>
        /// <param name="percentage">The percentatge to get.</param>
        [CLSCompliant(false)]
        public void GetBacklightLevel(ref uint percentage)
        {
            Susi.GetBacklightLevel(ref percentage);
        }

        /// <summary>
        /// Get the version of the ACKU PMIC.
        /// </summary>
        [CLSCompliant(false)]
        public System.Version PmicVersion
        {
            get
            {
                ushort versionPmic = 0;
                // High byte is the major number and low byte the minor, e.g. 0x0203 gives version
                // 2.3.0.0.
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x14, 0x80, ref versionPmic);
                return new System.Version((versionPmic >> 8), (versionPmic & 0xFF), 0, 0);
            }
        }

        /// <summary>
        /// Get the Bios version.
        /// </summary>
        public System.Version BiosVersion
        {
            get
            {
                byte minorBiosVersion = 0;
                byte majorBiosVersion = 0;
                Susi.SusiGetBIOSVersion(boardHandle, ref majorBiosVersion, ref minorBiosVersion);
                return new System.Version(majorBiosVersion, minorBiosVersion, 0, 0);
            }
        }

        /// <summary>
        /// Get the Embedded Controler version.
        /// </summary>
        public System.Version ECVersion
        {
            get
            {
                byte minorECVersion = 0;
                byte majorECVersion = 0;
                Susi.SusiGetECVersion(boardHandle, ref majorECVersion, ref minorECVersion);
                return new System.Version(majorECVersion, minorECVersion, 0, 0);
            }
        }

        /// <summary>
        /// Get the average battery charging current, in mA.
        /// </summary>
        [CLSCompliant(false)]
        public uint BatteryChargingCurrent
        {
            get
            {
                ushort current = 0;
                // The read result is ignored, so a failed read returns 0 instead of throwing.
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x12, 0x14, ref current);
                return current;
            }
        }

        /// <summary>
        /// Get the desired battery charging voltage, in mV.
        /// </summary>
        [CLSCompliant(false)]
        public uint BatteryChargingVoltage
        {
            get
            {
                ushort voltage = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x12, 0x15, ref voltage);
                return voltage;
            }
        }

        /// <summary>
        /// Set the Battery Charging Mode (AUTO: 0, OFF: 0x1, ON: 0x2), write only.
        /// </summary>
        public int BatteryChargerMode
        {
            set
            {
                // The int is truncated to 16 bits; values outside 0 to 0xFFFF are written modulo
                // 65536.
                Susi.ECSMBusWriteWord(boardHandle, 0x2, 0x12, 0x12, (ushort)value);
            }
        }

        /// <summary>
        /// Get the Battery Charging status information.
        /// </summary>
        /// <remarks>
        /// <para>bit 0: charging state.</para>
        /// <para>bit 1: DC power present.</para>
        /// <para>bit 2: battery overtemperature detection.</para>
        /// <para>Bits 3-7 are reserved.</para>
        /// </remarks>
        [CLSCompliant(false)]
        public uint BatteryChargerStatus
        {
            get
            {
                ushort statusByte = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x12, 0x13, ref statusByte);
                return statusByte;
            }
        }

        /// <summary>
        /// Get the battery average current, in mA [0x80 = Discharge, 0x7f = Charge], value update every second, FFFd, if current still indetermined.
        /// </summary>
        public int BatteryAverageCurrent
        {
            get
            {
                ushort mA = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0xb, ref mA);
                // The word is signed, so a reading at or above 0x8000 is returned as a negative
                // (discharge) current.
                return unchecked((short)mA);
            }
        }

        /// <summary>
        /// Get the battery instantaneous current, in mA [0x80 = Discharge, 0x7f = Charge].
        /// </summary>
        public int BatteryCurrent
        {
            get
            {
                ushort mA = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0xa, ref mA);
                // Same signed conversion as BatteryAverageCurrent; the word is sign extended.
                return unchecked((short)mA);
            }
        }

        /// <summary>
        /// Get the battery voltage, in mV.
        /// </summary>
        [CLSCompliant(false)]
        public uint BatteryVoltage
        {
            get
            {
                ushort mV = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0x9, ref mV);
                return mV;
            }
        }

        /// <summary>
        /// Get the maximum error (in per cent) in the reported relative state, update every 100ms, refreshed on SOC update.
        /// </summary>
        [CLSCompliant(false)]
        public uint BatteryMaxError
        {
            get
            {
                ushort MaxError = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0xc, ref MaxError);
                return MaxError;
            }
        }

        /// <summary>
        /// Get the relative state of charge (RSOC) battery property, in percentage, update every 1s.
        /// </summary>
        [CLSCompliant(false)]
        public uint BatteryRelativeStateOfCharge
        {
            get
            {
                ushort rSoc = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0xd, ref rSoc);
                return rSoc;
            }
        }

        /// <summary>
        /// Get the absolute state of charge (ASOC).
        /// </summary>
        /// <remarks>
        /// 0..5%:   Warning.
        /// 5%:      Battery empty.
        /// 48%:     System on.
        /// 50%:     System could be switch off identified. DFCT..25%.
        /// 0..100%: OK.
        /// 100%:    Battery full.
        ///</remarks>
        [CLSCompliant(false)]
        public uint BatteryAbsoluteStateOfCharge
        {
            get
            {
                ushort aSoc = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0xe, ref aSoc);
                return aSoc;
            }
        }

        /// <summary>
        /// Get the battery remaining capacity, in mAh.
        /// </summary>
        [CLSCompliant(false)]
        public uint BatteryRemainingCapacity
        {
            get
            {
                ushort mAh = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0xf, ref mAh);
                return mAh;
            }
        }

        /// <summary>
        /// Get the battery fully charged status.
        /// </summary>
        public bool BatteryFullyCharged
        {
            get
            {
                ushort mode = 0;
                uint result = Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0x16, ref mode);
                // The SMBus wrappers return 0 on failure, so 0 means the read failed here, unlike
                // the getters that ignore the result.
                if (result == 0)
                {
                    throw new Exception("Susi API failed.");
                }
                // Only bit 5 of the status word is tested.
                return (mode & 0x0020) == 0x0020;
            }
        }

        /// <summary>
        /// Get the battery manufacturing date in FTB200 format.
        /// </summary>
        public DateTime BatteryManufactureDate
        {
            get
            {
                // DateTime.MinValue is returned when the gauge reports a zero date.
                DateTime result = DateTime.MinValue;
                ushort date = 0;
                uint success = Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0x1b, ref date);
                if (success == 0)
                {
                    throw new Exception("Susi API failed.");
                }

                // A stored 0 means no date; decoding it would give month 0 and make the DateTime
                // constructor throw.
                if (date != 0)
                {
                    // GetBytes yields little-endian bytes on x86, so bit 0 of the BitArray is the
                    // least significant bit of the word.
                    BitArray bytes = new BitArray(System.BitConverter.GetBytes(date));
                    // day, only the five first bits
                    BitArray day = new BitArray(5);
                    day[0] = bytes[0];
                    day[1] = bytes[1];
                    day[2] = bytes[2];
                    day[3] = bytes[3];
                    day[4] = bytes[4];
                    // month, only from 6th to 9th bits
                    BitArray month = new BitArray(4);
                    month[0] = bytes[5];
                    month[1] = bytes[6];
                    month[2] = bytes[7];
                    month[3] = bytes[8];
                    // remain 10th to 16th bits = year
                    BitArray year = new BitArray(7);
                    year[0] = bytes[9];
                    year[1] = bytes[10];
                    year[2] = bytes[11];
                    year[3] = bytes[12];
                    year[4] = bytes[13];
                    year[5] = bytes[14];
                    year[6] = bytes[15];
                    // Out-of-range fields, such as day 0 or month 13, make the DateTime
                    // constructor throw ArgumentOutOfRangeException.
                    result = new DateTime(this.FromBitArrayToInt(year) + 1980, this.FromBitArrayToInt(month), this.FromBitArrayToInt(day));
                }
                return result;
            }
        }

        /// <summary>
        /// Bit i is taken as weight 2^i; for arrays of at most 7 bits, as used here, the result is
        /// at most 127.
        /// </summary>
        private int FromBitArrayToInt(BitArray input)
        {
            int result = 0;
            int power = 1;
            for (int i = 0; i < input.Length; i++)
            {
                if (input[i]) { result += power; }
                power *= 2;
            }
            return result;
        }

        /// <summary>
        /// Get the cycle count information.
        /// </summary>
        [CLSCompliant(false)]
        public ushort BatteryCycleCount
        {
            get
            {
                ushort cycleCount = 0;
                uint result = Susi.ECSMBusReadWord(boardHandle, 0x2, 0x16, 0x17, ref cycleCount);
                if (result == 0)
                {
                    throw new Exception("Susi API failed.");
                }
                return cycleCount;
            }
        }

        /// <summary>
        /// Read-modify-write callers below rely on the getter returning the full word, so the other
        /// bits are written back unchanged.
        /// </summary>
        internal uint StateCont
        {
            get
            {
                ushort stateCont = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x14, 0x2, ref stateCont);
                return stateCont;
            }
            set
            {
                Susi.ECSMBusWriteWord(boardHandle, 0x2, 0x14, 0x2, (ushort)value);
            }
        }

        /// <summary>
        /// Get the calibration state, CalibrationRequest = false when no calibration requested, true if a request to initiate a gas gauge calibration is pending and true if 1 gas gauge calibration is running.
        /// </summary>
        public bool BatteryCalibrationRunning
        {
            get
            {
                // Bit 6 is set both while a calibration request is pending and while one is
                // running; the two cannot be told apart here.
                return ((StateCont & 0x40) == 0x40);
            }
        }

        /// <summary>
        /// Start a battery charging calibration to improve accuracy of the battery gauge.
        /// </summary>
        public void StartBatteryCalibration()
        {
            // Not atomic: the EC value can change between the read and the write, and a concurrent
            // change would be overwritten.
            StateCont |= 0x40;
        }

        /// <summary>
        /// Cancel the calibration request.
        /// </summary>
        public void StopBatteryCalibration()
        {
            // Clears only bit 6 (0x40) and keeps the other 15 bits.
            StateCont &= 0xFFBFu;
        }

        /// <summary>
        /// Get the startup mode Auto [true] or Manual [false].
        /// </summary>
        public bool AutoStartOnAC
        {
            get
            {
                ushort mode = 0;
                Susi.ECSMBusReadWord(boardHandle, 0x2, 0x14, 0x88, ref mode);
                // Only bit 0 is read; the other bits of the word are ignored.
                return ((mode & 0x1) == 0x1);
            }
            set
            {
                ushort mode = (ushort)(value ? 0x1 : 0); // 1 = auto, 0 = manual
                // The whole word is written, so any other bits at this offset are set to 0.
                Susi.ECSMBusWriteWord(boardHandle, 0x2, 0x14, 0x88, mode);
            }
        }

        /// <summary>
        /// Gets a value indicating wether the measuring probe is connected.
        /// </summary>
        public bool IsProbeConnected
        {
            get
            {
                UInt32 state = 0;
                Susi.GetProbeConnexionStatus(ref state);
                // Any nonzero state counts as connected; the return value of the call is not
                // checked, so a failed call leaves state at 0.
                return (state != 0);
            }
        }

        /// <summary>
        /// Gets or set the Converter used for Kelvin probe.
        /// </summary>
        public bool EnableProbeConverter
        {
            get
            {
                UInt32 state = 0;
                Susi.GetProbeConverterPower(ref state);
                return (state != 0);
            }
            set
            {
                if (value == true)
                {
                    Susi.SetProbeConverterPower(1);
                }
                else
                {
                    Susi.SetProbeConverterPower(0);
                }
            }
        }

        public bool EnableProbePower
        {
            get
            {
                UInt32 state = 0;
                Susi.GetProbePower(ref state);
                return (state != 0);
            }
            set
            {
                if (value == true)
                {
                    Susi.SetProbePower(1);
                }
                else
                {
                    Susi.SetProbePower(0);
                }
            }
        }
    }
}
