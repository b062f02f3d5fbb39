using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// COM interface matched by this GUID and these dispatch ids; changing either breaks callers
    /// bound to it.
    /// </summary>
    [ComImport, Guid("F219C496-0F78-4842-A862-9DB4C5C6C45B")]
    interface IOtdrFileConverter
    {
        [return:MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x60030000)]
        object LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(0x60030001)]
        void SaveToFile([In, MarshalAs(UnmanagedType.IDispatch)] object OtdrData, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] ESaveFormat Format, [In] bool Overwrite);

        [DispId(0x60030002)]
        ESaveFormat Format
        {
            [DispId(0x60030002)]
            get;
        }

        /// <summary>
        /// Write-only property: it has a setter and no getter.
        /// </summary>
        [DispId(0x60030003)]
        int BellcoreContextSaveOnly
        {
            [DispId(0x60030003)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Bit flags: the two combined values pair the Dorlerex bit with one Bellcore version bit.
    /// </summary>
    [Flags]
    public enum FileFormat
    {
        Unknown = 0x00,
        Bellcore100 = 0x01,
        Bellcore200 = 0x02,
        Dorlerex = 0x04,
        Competitor = 0x08,
        DorlerexBellcore100 = (0x01 | 0x04),
        DorlerexBellcore200 = (0x02 | 0x04),
        // A SOR or FTB file holding both directions of a bidirectional measurement (the OTDR file services, 174).
        SorBidirectional = 0x10, FtbBidirectional = 0x20,
        // An OTDR file of the OFT kind, which the OTDR catalog (142) refuses to load; no converter here reads one.
        OFT = 0x40
    }
}
