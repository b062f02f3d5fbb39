/*
 * Declares a COM dual interface that extends IEepromCalibration4 with read-write calibration
 * record fields and accessors for nested EEPROM objects. Late-bound callers reach each property by
 * its DispId, while early-bound callers use its slot position, which follows declaration order
 * after the base interface's slots, so members here must not be reordered. Strings cross as BSTR,
 * DateTime values as COM DATE, bool as VARIANT_BOOL and enums as their integer values. Sub-objects
 * come back as interface pointers; most are get-only, while Optical2 and AdcPatch can also be
 * assigned.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface identifier the runtime asks the COM object for when casting to
    /// this type, so changing it makes that cast fail.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("4700A215-5FB8-4375-9D63-A483970DCA7C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IEepromCalibration5 : IEepromCalibration4
    {
        /// <summary>
        /// DispId 7 is declared ahead of DispId 1 because slot order follows declaration, not
        /// DispId; this date crosses as an OLE Automation DATE, a count of days with the time of
        /// day as the fraction.
        /// </summary>
        [DispId(7)]
        DateTime LastCalibrationDate { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Late-bound callers must use this exact DispId, 0x60050000, not a small integer; the enum
        /// crosses as an int, OtdrFamily_D as 0 and OtdrFamily_E as 1.
        /// </summary>
        [DispId(0x60050000)]
        EOtdrFamily OtdrFamily { [DispId(0x60050000), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x60050000), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Each version and serial string property passes a BSTR in both directions, and a null
        /// string is marshaled as a null BSTR.
        /// </summary>
        [DispId(1)]
        string OriginalPcbVersion { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string UpdatedPcbVersion { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string PcbSerialNumber { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        string OriginalProductVersion { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        string UpdatedProductVersion { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x60030000)]
        string SupportedFiberCodes { [DispId(0x60030000), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x60030000), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        DateTime ProductionDate { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The detector type crosses as an int from 0 for PowerMeterDetectorType_None to 5 for
        /// PowerMeterDetectorType_InGaAsX, so reordering that enum would change stored values.
        /// </summary>
        [DispId(0x60060000)]
        EPowerMeterDetectorType PowerMeterDetectorType { [DispId(0x60060000), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x60060000), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Marshaled as VARIANT_BOOL, so true is sent as -1 and false as 0.
        /// </summary>
        [DispId(0x60060002)]
        bool PowerMeterDetectorInLine { [DispId(0x60060002), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x60060002), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Numeric, RxSection, PowerEnableSupplyCurrent, Optical and TxSection have only getters,
        /// so callers work through the returned object and cannot replace it through this
        /// interface.
        /// </summary>
        [DispId(8)]
        IEepromNumeric Numeric { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        IEepromRxSection RxSection { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(13)]
        string ProductSerialNumber { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// BoxType crosses as an int, IqBox as 0 through Axs200Box as 5; inserting a member into
        /// EBoxType would shift every later value.
        /// </summary>
        [DispId(14)]
        EBoxType BoxType { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Crosses as an int from ProtoAlpha at 0 to ClientProduction at 3.
        /// </summary>
        [DispId(15)]
        EModuleDevelopmentPhase DevelopmentPhase { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(12)]
        EepromSupplyCurrent PowerEnableSupplyCurrent { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60040002)]
        int NonStandardProductNumber { [DispId(0x60040002), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x60040002), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Unlike Optical, which has DispId 11 and only a getter, Optical2 has a setter, so a whole
        /// IEepromOptical object can be assigned.
        /// </summary>
        [DispId(0x60030002)]
        IEepromOptical Optical2 { [DispId(0x60030002), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x60030002), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(0x60040000)]
        string TxPcbSerialNumber { [DispId(0x60040000), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x60040000), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(11)]
        IEepromOptical Optical { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(10)]
        IEepromTxSection TxSection { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(16)]
        string ModelName { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Declared last, so it occupies the final vtable slot of this interface; like Optical2, it
        /// accepts an assigned interface object.
        /// </summary>
        [DispId(17)]
        IEepromAdcPatch AdcPatch { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
