using System;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Firmware versions of the FTB-500 embedded controller, read through the same SusiEC calls as
    /// Ftb200EC: the board is opened by the constructor and closed by Dispose.
    /// </summary>
    internal sealed class Ftb500EC : IDisposable
    {
        private uint boardHandle;

        public Ftb500EC()
        {
            Susi.DORLEREX_BoardOpen(ref boardHandle);
        }

        /// <summary>
        /// Version of the ACPI tables, which come with the BIOS.
        /// </summary>
        public Version AslVersion
        {
            get
            {
                byte major = 0, minor = 0;
                Susi.SusiGetBIOSVersion(boardHandle, ref major, ref minor);
                return new Version(major, minor, 0, 0);
            }
        }

        public Version ECVersion
        {
            get
            {
                byte major = 0, minor = 0;
                Susi.SusiGetECVersion(boardHandle, ref major, ref minor);
                return new Version(major, minor, 0, 0);
            }
        }

        /// <summary>
        /// The PMIC version word, high byte major and low byte minor, as Ftb200EC reads it.
        /// </summary>
        public Version PmicVersion
        {
            get
            {
                ushort data = 0;
                Susi.ECSMBusReadWord(boardHandle, 2, 0x14, 0x80, ref data);
                return new Version(data >> 8, data & 0xff, 0, 0);
            }
        }

        public void Dispose()
        {
            if (boardHandle != 0)
            {
                Susi.DORLEREX_BoardClose(boardHandle);
                boardHandle = 0;
            }
        }
    }
}
