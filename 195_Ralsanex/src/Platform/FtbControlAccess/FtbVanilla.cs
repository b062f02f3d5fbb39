/*
 * Declares contracts for CPLD, FPGA, EEPROM and slot-timing components, plus fixed-layout structs
 * for header, footer, FPGA info and version data. Pack = 1 removes padding, so each packed
 * struct's marshalled size is the sum of its fields.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

// ReSharper disable InconsistentNaming
// ReSharper disable IdentifierTypo
// ReSharper disable StringLiteralTypo
// ReSharper disable CommentTypo

namespace Ralsanex.Platform.FtbControlAccess
{
    #region Interfaces

    internal interface ICpldComponent
    {
        Version CurrentVersion { get; }
    }

    internal interface IFpgaComponent
    {
        string ErrorMessage { get; }
        Version CurrentVersion { get; }

        /// <summary>
        /// The two update paths share one signature. ExpectedUpdateFileSize gives an int length
        /// that a caller can compare with the stream before choosing either one.
        /// </summary>
        bool Update(MemoryStream updateSource);

        bool UpdateUsingOldCommands(MemoryStream updateSource);

        int ExpectedUpdateFileSize();
    }

    internal interface IEepromComponent
    {
        uint GetEepromVersion();

        byte[] ReadFromEeprom();

        /// <summary>
        /// The version is passed separately from the byte payload, matching GetEepromVersion, which
        /// returns a uint apart from ReadFromEeprom.
        /// </summary>
        void WriteToEeprom(uint version, byte[] data);
    }

    internal interface ISlotComponent
    {
        SlotTimings GetTimings(byte SlotId);

        void SetTimings(byte SlotId, SlotTimings TimingsToSet);
    }

    #endregion

    #region Structures

    /// <summary>
    /// Eeprom header.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct EEPROM_HEADER
    {
        public uint Version;
    }

    /// <summary>
    /// Fpga eeprom info.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FPGA_EEPROM_INFO
    {
        public uint DeviceId;
        public uint FileSize;
    }

    /// <summary>
    /// Eeprom footer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct EEPROM_FOOTER
    {
        public uint Crc;
    }

    /// <summary>
    /// Versions info.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct VersionsInfo
    {
        /// <summary>
        /// The packed layout is 20 bytes: Size (4), four FPGA version bytes (4), Fpga_Build (4),
        /// four CPLD bytes (4), then the backplane and supply-board type and revision bytes (4).
        /// </summary>
        public uint Size;
        /// <summary>
        /// The bytes run from build to major, so when the four are read as one little-endian uint,
        /// the major number lands in the top byte.
        /// </summary>
        public byte Fpga_ver_Build;
        public byte Fpga_rev;
        public byte Fpga_minor;
        public byte Fpga_major;
        public uint Fpga_Build;
        //  Hardware sent as Cpld
        public byte Cpld_Build;
        public byte Cpld_Rev;
        public byte Cpld_Minor;
        public byte Cpld_Major;
        public byte BackplaneType;
        public byte BackplaneRev;
        public byte SupplyBoardType;
        public byte SupplyBoardRev;
    }

    /// <summary>
    /// Slot Timings.
    /// </summary>
    internal struct SlotTimings
    {
        /// <summary>
        /// No StructLayout is given, so this struct uses the C# default sequential layout; four
        /// uints make 16 bytes either way.
        /// </summary>
        public uint SetupTime;
        public uint IoTime;
        public uint HoldTime;
        public uint PreLoadTime;
    }

    #endregion
}
