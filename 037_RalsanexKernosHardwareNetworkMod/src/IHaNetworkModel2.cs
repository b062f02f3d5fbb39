/*
 * Extends the first interface under a new GUID. .NET does not lay out a COM interface's vtable
 * from its base interface, so every base method is restated with new, in the same order, to fill
 * the first slots before the added members. The additions are a platform type, unit and module
 * info calls that also return an Options array, and a TurnOffModuleOnExit flag. Callers usually
 * reach it by casting an object held as IHaNetworkModel, which runs QueryInterface and throws
 * InvalidCastException if the object does not support this GUID.
 */
namespace Ralsanex.Kernos.Hardware.NetworkModel.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Kernos.Hardware.TypeDef.Interop;

    /// <summary>
    /// Distinct interface ID, so a COM object may answer to the base interface yet refuse this one.
    /// </summary>
    [ComImport]
    [Guid("5C37554B-128A-47D7-AA51-A2F7D2BCFFB7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IHaNetworkModel2 : IHaNetworkModel
    {
        /// <summary>
        /// The redeclared members must stay in exactly the base interface's order; inserting,
        /// removing or reordering any one shifts every later slot and sends calls to the wrong
        /// native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetUnitList(out System.Array pUnitList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetModuleList(out System.Array ppModuleList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetUnitAddress([In] int unitHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetModuleAddress([In] int moduleHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetUnitInfo([In] int unitHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")] out EUnitType pUnitType, [MarshalAs(UnmanagedType.BStr)] out string pSerialNumber, out int pVersionNumber, out int pUnitId, out int pUnitDisplayNumber, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] out ESyncMode pSyncMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetModuleInfo([In] int moduleHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType")] out EModuleType pmoduleType, [MarshalAs(UnmanagedType.BStr)] out string pSerialNumber, out int pVersionNumber, out int pModuleId, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] out EModuleStatus pModuleStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetModuleLogicalIndex([In] int moduleHandle, out int pLogicalIndex);
        /// <summary>
        /// Still a base-interface slot, so even parameterless members must keep their position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void AddVirtualUnit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void AddVirtualModule([In] int moduleId, [In] int slot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ReserveUnit([In] int unitHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ReserveModule([In] int moduleHandle, [In, ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] EReservationStatus resType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ReleaseModule([In] int moduleHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetModuleReservationStatus([In] int moduleHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetUnitReservationStatus([In] int unitHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SetModuleStatus([In] int moduleHandle, [In, ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] EModuleStatus moduleStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SetUnitDisplayNumber([In] int unitHandle, [In] int displaynumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SelectSyncMode([In] int unitHandle, [In, ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] ESyncMode syncMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void TurnLightsOn();
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void TurnLightsOff();
        /// <summary>
        /// As in the base interface, the handle comes first and the address inputs follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetUnitHandle(out int pUnitHandle, [In] int card, [In] int link, [In] int unit);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetModuleHandle(out int pModuleHandle, [In] int card, [In] int link, [In] int unit, [In] int slot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void FlashUnit([In] int unitHandle);
        /// <summary>
        /// This is the last inherited slot; only members declared after this line are new to this
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetLogicalIndexRange(out int pRealRange, out int pVirtualRange);
        /// <summary>
        /// The property getter takes one vtable slot just like a method. DispId matters only to
        /// late-bound IDispatch callers, since calls through this interface go by slot.
        /// </summary>
        [DispId(0x60020000)]
        EPlatformType PlatformType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Returns the same outputs in the same order as GetUnitInfo, plus a trailing Options array
        /// whose contents and element type come from the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnitInfo2([In] int unitHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")] out EUnitType pUnitType, [MarshalAs(UnmanagedType.BStr)] out string pSerialNumber, out int pVersionNumber, out int pUnitId, out int pUnitDisplayNumber, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] out ESyncMode pSyncMode, out System.Array Options);
        /// <summary>
        /// Mirrors GetModuleInfo with the same trailing Options array, so code moving to the 2
        /// variants only adds one out argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleInfo2([In] int moduleHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType")] out EModuleType pmoduleType, [MarshalAs(UnmanagedType.BStr)] out string pSerialNumber, out int pVersionNumber, out int pModuleId, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] out EModuleStatus pModuleStatus, out System.Array Options);
        /// <summary>
        /// Read-only, with no setter slot; with no MarshalAs, bool uses the default COM marshaling
        /// as VARIANT_BOOL.
        /// </summary>
        [DispId(0x60020003)]
        bool TurnOffModuleOnExit { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
