/*
 * Declares the managed view of a COM interface for listing units and modules, mapping between
 * integer handles and card, link, unit and slot addresses, reading their details, reserving and
 * releasing them, and setting status, display number and sync mode. Calls go straight through the
 * COM object's vtable in declaration order. Every method returns void and hands back results only
 * through out parameters; a failing HRESULT surfaces as a .NET exception. A usual path gets
 * handles from a list call or from GetUnitHandle or GetModuleHandle, then passes them to the other
 * methods.
 */
namespace Ralsanex.Kernos.Hardware.NetworkModel.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Kernos.Hardware.TypeDef.Interop;

    /// <summary>
    /// The GUID is the interface ID used in QueryInterface, so changing it makes casts from the COM
    /// object fail; IUnknown-based layout means slot order here must match the native vtable
    /// exactly.
    /// </summary>
    [ComImport]
    [Guid("3C4B78F2-8202-11D5-A60E-00201855887F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IHaNetworkModel
    {
        /// <summary>
        /// The array's element type and rank are chosen by the COM object, so callers must cast its
        /// elements to what the native side actually puts there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnitList(out System.Array pUnitList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleList(out System.Array ppModuleList);
        /// <summary>
        /// Although GetUnitHandle takes only card, link and unit, this returns the same four
        /// outputs as GetModuleAddress, slot included.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnitAddress([In] int unitHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleAddress([In] int moduleHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);
        /// <summary>
        /// Returns all of a unit's details in one call; the serial number arrives as a BSTR that
        /// the marshaler converts to a managed string. ComAliasName only records the type library's
        /// name for each enum and does not change marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnitInfo([In] int unitHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")] out EUnitType pUnitType, [MarshalAs(UnmanagedType.BStr)] out string pSerialNumber, out int pVersionNumber, out int pUnitId, out int pUnitDisplayNumber, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] out ESyncMode pSyncMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleInfo([In] int moduleHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType")] out EModuleType pmoduleType, [MarshalAs(UnmanagedType.BStr)] out string pSerialNumber, out int pVersionNumber, out int pModuleId, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] out EModuleStatus pModuleStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleLogicalIndex([In] int moduleHandle, out int pLogicalIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVirtualUnit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVirtualModule([In] int moduleId, [In] int slot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReserveUnit([In] int unitHandle);
        /// <summary>
        /// Unlike ReserveUnit, a module reservation carries a reservation kind, which
        /// GetModuleReservationStatus later reports back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReserveModule([In] int moduleHandle, [In, ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] EReservationStatus resType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseModule([In] int moduleHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleReservationStatus([In] int moduleHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnitReservationStatus([In] int unitHandle, [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out EReservationStatus pReservationStatus);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetModuleStatus([In] int moduleHandle, [In, ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] EModuleStatus moduleStatus);
        /// <summary>
        /// Writes the same number that GetUnitInfo returns in pUnitDisplayNumber.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUnitDisplayNumber([In] int unitHandle, [In] int displaynumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectSyncMode([In] int unitHandle, [In, ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] ESyncMode syncMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TurnLightsOn();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TurnLightsOff();
        /// <summary>
        /// The handle is the first parameter and the address follows, the reverse of
        /// GetUnitAddress, so argument order matters when switching between the two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnitHandle(out int pUnitHandle, [In] int card, [In] int link, [In] int unit);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModuleHandle(out int pModuleHandle, [In] int card, [In] int link, [In] int unit, [In] int slot);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FlashUnit([In] int unitHandle);
        /// <summary>
        /// Gives two separate counts for real and virtual logical indexes, which
        /// GetModuleLogicalIndex draws on per module.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLogicalIndexRange(out int pRealRange, out int pVirtualRange);
    }
}
