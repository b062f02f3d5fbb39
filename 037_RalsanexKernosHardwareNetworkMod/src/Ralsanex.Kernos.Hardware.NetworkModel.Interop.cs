/*
 * Exposes a COM object that models a hardware network of units and the modules in their slots, so
 * managed code can create it and call into it. Every member is extern, so its body comes from the
 * COM class registered under this class's Guid and calls cross into that object. Callers turn
 * card, link, unit and slot addresses into integer handles and back, then pass those handles to
 * the query, reservation, status, sync and trigger methods. Most network methods appear three
 * times: as public members with DispIds, and again as explicit implementations of IHaNetworkModel
 * and IHaNetworkModel2. Extra members cover power reservation, battery queries and LED control.
 */
namespace Ralsanex.Kernos.Hardware.NetworkModel.Interop {

    /// <summary>
    /// Because the class is ComImport, `new HaNetworkModelClass()` asks COM to create the class
    /// whose CLSID is the Guid below, and a COMException is thrown if none is registered.
    /// FCanCreate marks it as creatable. ClassInterfaceType.None means no class interface is
    /// generated, so COM sees only the listed interfaces. The ComSourceInterfaces string lists
    /// fully qualified outgoing interface names, each ended by a null character, with a second null
    /// ending the list. Any member added to this class must also be extern, because the language
    /// does not allow a ComImport class to have members with bodies.
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelEvents\0Ralsanex.Kernos.Hardware.NetworkModel.Interop._IHaNetworkModelSpyEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("6EA3953D-4CFA-44D0-9FB5-698AF9AF4963")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class HaNetworkModelClass : IHaNetworkModelDispatch, HaNetworkModel, _IHaNetworkModelEvents_Event, IHaNetworkModel, IHaNetworkModel2, IHaTrigger, IHaWatch, IReserveEnergy, IPowerManagement, ILaserLed, IPlatformLed, IReserveVPower, _IHaNetworkModelSpyEvents_Event {

        /// <summary>
        /// The DispId is the number a late-bound IDispatch caller uses to find this member, so it
        /// has to match the COM object's type information. Changing it breaks those callers even
        /// though early-bound calls still compile. The element type of the returned Array is not
        /// fixed by this signature, so check it at run time before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        public virtual extern void GetUnitList(out System.Array pUnitList);

        /// <summary>
        /// Works the same way as GetUnitList but for modules. The out Array's element type is again
        /// set only by the COM object at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        public virtual extern void GetModuleList(out System.Array ppModuleList);

        /// <summary>
        /// Returns the same four coordinates as GetModuleAddress, pSlot included. GetUnitHandle
        /// takes only card, link and unit, so when you turn a handle back into a handle through
        /// this method, pSlot has no parameter to go into.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        public virtual extern void GetUnitAddress([System.Runtime.InteropServices.In()] int unitHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);

        /// <summary>
        /// These coordinates feed GetModuleHandle directly, but the output handle comes first
        /// there. For example, an address of card 1, link 0, unit 2, slot 3 read here becomes
        /// GetModuleHandle(out h, 1, 0, 2, 3).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1004)]
        public virtual extern void GetModuleAddress([System.Runtime.InteropServices.In()] int moduleHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);

        /// <summary>
        /// Fetches seven values in one cross-boundary call instead of one call each. The serial
        /// number arrives as a BSTR, and the interop marshaler turns it into a managed string.
        /// Because the method is void and does not preserve signatures, a failing HRESULT surfaces
        /// as an exception rather than as a return code, and the out values should not be used
        /// after it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        public virtual extern void GetUnitInfo(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType pUnitType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pUnitId, 
                    out int pUnitDisplayNumber, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode pSyncMode);

        /// <summary>
        /// Mirrors GetUnitInfo but reports a module status in place of the display number and sync
        /// mode. That status is the same enum type that SetModuleStatus writes, so the two can be
        /// used as a read and write pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        public virtual extern void GetModuleInfo(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType pmoduleType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pModuleId, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus pModuleStatus);

        /// <summary>
        /// Reports a single logical index for a module handle. GetLogicalIndexRange (DispId 1024)
        /// returns the separate real and virtual ranges those indices are reported against.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1008)]
        public virtual extern void GetModuleLogicalIndex([System.Runtime.InteropServices.In()] int moduleHandle, out int pLogicalIndex);

        /// <summary>
        /// Takes no arguments and returns nothing. A caller that needs the new unit's handle has to
        /// obtain it through another call, such as GetUnitList.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1009)]
        public virtual extern void AddVirtualUnit();

        /// <summary>
        /// Both arguments are plain ints here, while ReservePower and ReserveVPower take a module
        /// id as ushort. The same id must therefore fit in 0 to 65535 to be used in both places.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1010)]
        public virtual extern void AddVirtualModule([System.Runtime.InteropServices.In()] int moduleId, [System.Runtime.InteropServices.In()] int slot);

        /// <summary>
        /// Takes only a handle, unlike ReserveModule, which also takes the reservation kind. The
        /// resulting state can be read back with GetUnitReservationStatus.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1011)]
        public virtual extern void ReserveUnit([System.Runtime.InteropServices.In()] int unitHandle);

        /// <summary>
        /// The resType value uses the same EReservationStatus enum that GetModuleReservationStatus
        /// and GetModuleInfo report. This lets a caller request a reservation and then confirm it
        /// in the same terms.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1012)]
        public virtual extern void ReserveModule(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus resType);

        /// <summary>
        /// Takes only the module handle, so it does not need the reservation kind that was passed
        /// to ReserveModule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1013)]
        public virtual extern void ReleaseModule([System.Runtime.InteropServices.In()] int moduleHandle);

        /// <summary>
        /// Lighter than GetModuleInfo when only the reservation state of one module is needed,
        /// because it returns one value instead of seven.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1014)]
        public virtual extern void GetModuleReservationStatus(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus);

        /// <summary>
        /// The unit-level counterpart of GetModuleReservationStatus. It reads the state that
        /// ReserveUnit acts on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1015)]
        public virtual extern void GetUnitReservationStatus(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus);

        /// <summary>
        /// Writes the EModuleStatus value that GetModuleInfo and GetModuleInfo2 report back as
        /// pModuleStatus.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1016)]
        public virtual extern void SetModuleStatus(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus moduleStatus);

        /// <summary>
        /// The value written here is the one GetUnitInfo reports as pUnitDisplayNumber, so reading
        /// it back confirms that the call took effect.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1017)]
        public virtual extern void SetUnitDisplayNumber(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.In()] int displaynumber);

        /// <summary>
        /// Sets the mode that GetUnitInfo and GetUnitInfo2 return in pSyncMode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1018)]
        public virtual extern void SelectSyncMode(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode syncMode);

        /// <summary>
        /// Takes no handle, unlike FlashUnit, so it is not aimed at any one unit through its
        /// arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1019)]
        public virtual extern void TurnLightsOn();

        /// <summary>
        /// The counterpart of TurnLightsOn, with the same empty parameter list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1020)]
        public virtual extern void TurnLightsOff();

        /// <summary>
        /// The output handle is the first parameter here, but the last position in the address
        /// getters. Watch the argument order when you convert between handles and addresses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1021)]
        public virtual extern void GetUnitHandle([System.Runtime.InteropServices.Out()] out int pUnitHandle, [System.Runtime.InteropServices.In()] int card, [System.Runtime.InteropServices.In()] int link, [System.Runtime.InteropServices.In()] int unit);

        /// <summary>
        /// Takes four coordinates where GetUnitHandle takes three. The explicit Out attribute
        /// marshals the same way a bare out parameter does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1022)]
        public virtual extern void GetModuleHandle([System.Runtime.InteropServices.Out()] out int pModuleHandle, [System.Runtime.InteropServices.In()] int card, [System.Runtime.InteropServices.In()] int link, [System.Runtime.InteropServices.In()] int unit, [System.Runtime.InteropServices.In()] int slot);

        /// <summary>
        /// Acts on one unit selected by handle, unlike the parameterless TurnLightsOn and
        /// TurnLightsOff and the parameterless Flash further down.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1023)]
        public virtual extern void FlashUnit([System.Runtime.InteropServices.In()] int unitHandle);

        /// <summary>
        /// Returns two ranges in one call, and nothing in this signature links them to any
        /// particular handle. Compare them with the index from GetModuleLogicalIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        public virtual extern void GetLogicalIndexRange(
                    [System.Runtime.InteropServices.Out()] out int pRealRange, 
                    [System.Runtime.InteropServices.Out()] out int pVirtualRange);

        /// <summary>
        /// Uses a separate DispId block, 1101 and up, from the network members. It is also
        /// implemented explicitly for IHaTrigger further down, so a call through that interface
        /// binds there. The two bools select which trigger lines to send.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1101)]
        public virtual extern void SendTrigger([System.Runtime.InteropServices.In()] int unitHandle, [System.Runtime.InteropServices.In()] bool bTrigA, [System.Runtime.InteropServices.In()] bool bTrigB);

        /// <summary>
        /// Sets the polarity of the B trigger input and output for one unit. Only the B line is
        /// configurable through this signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1102)]
        public virtual extern void ConfigureTrigger([System.Runtime.InteropServices.In()] int unitHandle, [System.Runtime.InteropServices.In()] bool bTrigBInputPolarity, [System.Runtime.InteropServices.In()] bool bTrigBOutputPolarity);

        /// <summary>
        /// Returns everything GetUnitInfo does plus an Options array, in the DispId 1201 block. Use
        /// it when the extra array is needed. The element type of Options is set by the COM object
        /// and must be checked before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1201)]
        public virtual extern void GetUnitInfo2(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType pUnitType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pUnitId, 
                    out int pUnitDisplayNumber, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode pSyncMode, 
                    out System.Array Options);

        /// <summary>
        /// Returns the module counterpart of GetUnitInfo2, with GetModuleInfo's outputs in the same
        /// order plus the Options array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1202)]
        public virtual extern void GetModuleInfo2(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType pmoduleType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pModuleId, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus pModuleStatus, 
                    out System.Array Options);

        /// <summary>
        /// From here to the IHaNetworkModel2 block, each member explicitly implements
        /// IHaNetworkModel. Calls made through an IHaNetworkModel reference bind to these
        /// declarations instead of the public ones. Their names, parameter order and marshaling
        /// attributes must match the interface exactly, or the class no longer satisfies it.
        /// </summary>
        extern void IHaNetworkModel.GetUnitList(out System.Array pUnitList);

        extern void IHaNetworkModel.GetModuleList(out System.Array ppModuleList);

        /// <summary>
        /// Same signature as the public GetUnitAddress, so the caller sees the same results
        /// whichever route is used.
        /// </summary>
        extern void IHaNetworkModel.GetUnitAddress([System.Runtime.InteropServices.In()] int unitHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);

        extern void IHaNetworkModel.GetModuleAddress([System.Runtime.InteropServices.In()] int moduleHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);

        extern void IHaNetworkModel.GetUnitInfo(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType pUnitType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pUnitId, 
                    out int pUnitDisplayNumber, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode pSyncMode);

        extern void IHaNetworkModel.GetModuleInfo(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType pmoduleType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pModuleId, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus pModuleStatus);

        extern void IHaNetworkModel.GetModuleLogicalIndex([System.Runtime.InteropServices.In()] int moduleHandle, out int pLogicalIndex);

        /// <summary>
        /// Kept as a parameterless void member, identical to the public declaration.
        /// </summary>
        extern void IHaNetworkModel.AddVirtualUnit();

        extern void IHaNetworkModel.AddVirtualModule([System.Runtime.InteropServices.In()] int moduleId, [System.Runtime.InteropServices.In()] int slot);

        extern void IHaNetworkModel.ReserveUnit([System.Runtime.InteropServices.In()] int unitHandle);

        extern void IHaNetworkModel.ReserveModule(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus resType);

        extern void IHaNetworkModel.ReleaseModule([System.Runtime.InteropServices.In()] int moduleHandle);

        extern void IHaNetworkModel.GetModuleReservationStatus(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus);

        extern void IHaNetworkModel.GetUnitReservationStatus(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus);

        extern void IHaNetworkModel.SetModuleStatus(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus moduleStatus);

        extern void IHaNetworkModel.SetUnitDisplayNumber(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.In()] int displaynumber);

        extern void IHaNetworkModel.SelectSyncMode(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode syncMode);

        /// <summary>
        /// This declaration and the next have empty parameter lists, matching the public
        /// TurnLightsOn and TurnLightsOff.
        /// </summary>
        extern void IHaNetworkModel.TurnLightsOn();

        extern void IHaNetworkModel.TurnLightsOff();

        extern void IHaNetworkModel.GetUnitHandle([System.Runtime.InteropServices.Out()] out int pUnitHandle, [System.Runtime.InteropServices.In()] int card, [System.Runtime.InteropServices.In()] int link, [System.Runtime.InteropServices.In()] int unit);

        extern void IHaNetworkModel.GetModuleHandle([System.Runtime.InteropServices.Out()] out int pModuleHandle, [System.Runtime.InteropServices.In()] int card, [System.Runtime.InteropServices.In()] int link, [System.Runtime.InteropServices.In()] int unit, [System.Runtime.InteropServices.In()] int slot);

        extern void IHaNetworkModel.FlashUnit([System.Runtime.InteropServices.In()] int unitHandle);

        extern void IHaNetworkModel.GetLogicalIndexRange(
                    [System.Runtime.InteropServices.Out()] out int pRealRange, 
                    [System.Runtime.InteropServices.Out()] out int pVirtualRange);

        /// <summary>
        /// IHaNetworkModel2 repeats every IHaNetworkModel member and adds PlatformType,
        /// GetUnitInfo2, GetModuleInfo2 and TurnOffModuleOnExit. These explicit implementations
        /// serve references typed as that interface.
        /// </summary>
        extern void IHaNetworkModel2.GetUnitList(out System.Array pUnitList);

        extern void IHaNetworkModel2.GetModuleList(out System.Array ppModuleList);

        extern void IHaNetworkModel2.GetUnitAddress([System.Runtime.InteropServices.In()] int unitHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);

        extern void IHaNetworkModel2.GetModuleAddress([System.Runtime.InteropServices.In()] int moduleHandle, out int pCard, out int pLink, out int pUnit, out int pSlot);

        extern void IHaNetworkModel2.GetUnitInfo(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType pUnitType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pUnitId, 
                    out int pUnitDisplayNumber, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode pSyncMode);

        extern void IHaNetworkModel2.GetModuleInfo(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType pmoduleType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pModuleId, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus pModuleStatus);

        extern void IHaNetworkModel2.GetModuleLogicalIndex([System.Runtime.InteropServices.In()] int moduleHandle, out int pLogicalIndex);

        extern void IHaNetworkModel2.AddVirtualUnit();

        extern void IHaNetworkModel2.AddVirtualModule([System.Runtime.InteropServices.In()] int moduleId, [System.Runtime.InteropServices.In()] int slot);

        extern void IHaNetworkModel2.ReserveUnit([System.Runtime.InteropServices.In()] int unitHandle);

        extern void IHaNetworkModel2.ReserveModule(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus resType);

        extern void IHaNetworkModel2.ReleaseModule([System.Runtime.InteropServices.In()] int moduleHandle);

        extern void IHaNetworkModel2.GetModuleReservationStatus(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus);

        extern void IHaNetworkModel2.GetUnitReservationStatus(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus);

        extern void IHaNetworkModel2.SetModuleStatus(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus moduleStatus);

        extern void IHaNetworkModel2.SetUnitDisplayNumber(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.In()] int displaynumber);

        extern void IHaNetworkModel2.SelectSyncMode(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode syncMode);

        extern void IHaNetworkModel2.TurnLightsOn();

        extern void IHaNetworkModel2.TurnLightsOff();

        extern void IHaNetworkModel2.GetUnitHandle([System.Runtime.InteropServices.Out()] out int pUnitHandle, [System.Runtime.InteropServices.In()] int card, [System.Runtime.InteropServices.In()] int link, [System.Runtime.InteropServices.In()] int unit);

        extern void IHaNetworkModel2.GetModuleHandle([System.Runtime.InteropServices.Out()] out int pModuleHandle, [System.Runtime.InteropServices.In()] int card, [System.Runtime.InteropServices.In()] int link, [System.Runtime.InteropServices.In()] int unit, [System.Runtime.InteropServices.In()] int slot);

        extern void IHaNetworkModel2.FlashUnit([System.Runtime.InteropServices.In()] int unitHandle);

        /// <summary>
        /// Like the other explicit members, this one has to copy the interface's Out attributes and
        /// parameter order exactly.
        /// </summary>
        extern void IHaNetworkModel2.GetLogicalIndexRange(
                    [System.Runtime.InteropServices.Out()] out int pRealRange, 
                    [System.Runtime.InteropServices.Out()] out int pVirtualRange);

        /// <summary>
        /// Exists only as an explicit IHaNetworkModel2 member, so it is reachable only through a
        /// cast, for example ((IHaNetworkModel2)model).PlatformType. It is read-only because it
        /// declares only a getter.
        /// </summary>
        extern Ralsanex.Kernos.Hardware.TypeDef.Interop.EPlatformType IHaNetworkModel2.PlatformType { get; }

        /// <summary>
        /// The explicit IHaNetworkModel2 form of the public GetUnitInfo2, with the same nine
        /// parameters in the same order.
        /// </summary>
        extern void IHaNetworkModel2.GetUnitInfo2(
                    [System.Runtime.InteropServices.In()] int unitHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType pUnitType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pUnitId, 
                    out int pUnitDisplayNumber, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode pSyncMode, 
                    out System.Array Options);

        extern void IHaNetworkModel2.GetModuleInfo2(
                    [System.Runtime.InteropServices.In()] int moduleHandle, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleType pmoduleType, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pSerialNumber, 
                    out int pVersionNumber, 
                    out int pModuleId, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus pReservationStatus, 
                    [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus")] out Ralsanex.Kernos.Hardware.TypeDef.Interop.EModuleStatus pModuleStatus, 
                    out System.Array Options);

        /// <summary>
        /// A read-only bool that, like PlatformType, is reachable only through an IHaNetworkModel2
        /// reference.
        /// </summary>
        extern bool IHaNetworkModel2.TurnOffModuleOnExit { get; }

        /// <summary>
        /// Explicit IHaTrigger forms of SendTrigger and ConfigureTrigger. They match the public
        /// DispId 1101 and 1102 members parameter for parameter.
        /// </summary>
        extern void IHaTrigger.SendTrigger([System.Runtime.InteropServices.In()] int unitHandle, [System.Runtime.InteropServices.In()] bool bTrigA, [System.Runtime.InteropServices.In()] bool bTrigB);

        extern void IHaTrigger.ConfigureTrigger([System.Runtime.InteropServices.In()] int unitHandle, [System.Runtime.InteropServices.In()] bool bTrigBInputPolarity, [System.Runtime.InteropServices.In()] bool bTrigBOutputPolarity);

        /// <summary>
        /// This method and the members below carry no DispIdAttribute, unlike the network and
        /// trigger members above. They are public virtual extern methods with no explicit twin in
        /// this class.
        /// </summary>
        public virtual extern void Watch();

        /// <summary>
        /// Takes no handle or address, so it differs from FlashUnit, which targets one unit.
        /// </summary>
        public virtual extern void Flash();

        /// <summary>
        /// moduleId is a ushort, so it ranges from 0 to 65535. Each of the four rail amounts is a
        /// short, ranging from -32768 to 32767, so values outside those ranges must be handled
        /// before calling.
        /// </summary>
        public virtual extern void ReservePower(ushort moduleId, short vcc3, short vcc5, short vcc12P, short vcc12N);

        /// <summary>
        /// Takes exactly the same parameter list as ReservePower, so the values passed to a
        /// reservation can be passed here unchanged.
        /// </summary>
        public virtual extern void ReleasePower(ushort moduleId, short vcc3, short vcc5, short vcc12P, short vcc12N);

        /// <summary>
        /// An accessor-style method for an indexed value, called with an Index instead of through
        /// property syntax. The BSTR result arrives as a managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_BatteryName([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// Same indexed, BSTR-returning pattern as get_BatteryName.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_BatteryManufacturer([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// Same indexed, BSTR-returning pattern as get_BatteryName.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_BatteryChemistry([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// The capacity getters return plain ints, and the unit of those numbers is not stated in
        /// this class.
        /// </summary>
        public virtual extern int get_BatteryDesignedCapacity([System.Runtime.InteropServices.In()] int Index);

        public virtual extern int get_BatteryFullChargedCapacity([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// Same Index-based int accessor as the other capacity getters, so its figures can be set
        /// beside theirs.
        /// </summary>
        public virtual extern int get_BatteryCurrentCapacity([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// Reports the power state as a raw int rather than an enum, so callers have to interpret
        /// the number themselves.
        /// </summary>
        public virtual extern int get_BatteryPowerState([System.Runtime.InteropServices.In()] int Index);

        /// <summary>
        /// The card, link, unit and slot parameters are shorts here, while GetModuleAddress returns
        /// ints, so the coordinates must be narrowed. For example, 40000 does not fit in a short:
        /// an unchecked cast wraps it to 40000 minus 65536, which is -25536, and a checked cast
        /// throws OverflowException.
        /// </summary>
        public virtual extern void ChangeLaserLedState([System.Runtime.InteropServices.In()] bool NewState, [System.Runtime.InteropServices.In()] short card, [System.Runtime.InteropServices.In()] short link, [System.Runtime.InteropServices.In()] short unit, [System.Runtime.InteropServices.In()] short slot);

        /// <summary>
        /// Carries a single int amount per module, unlike ReservePower's four short rail values.
        /// The module id has the same ushort range of 0 to 65535.
        /// </summary>
        public virtual extern void ReserveVPower(ushort moduleId, int lVPower);

        /// <summary>
        /// Takes the same two arguments as ReserveVPower, so a reserved amount can be handed back
        /// with the same values.
        /// </summary>
        public virtual extern void ReleaseVPower(ushort moduleId, int lVPower);
    }
}
