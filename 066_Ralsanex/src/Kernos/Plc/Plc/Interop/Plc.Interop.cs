/*
 * Declares the COM contracts through which managed code reads and drives hardware units and their
 * collections, utility applications and a module brokering service, with no managed logic of its
 * own: every member is an InternalCall stub that the runtime forwards to the COM object behind it.
 * Collections hand out unit or application interfaces by index or by enumeration. IUnitEx exposes
 * an IUnit and an IModules for a unit, and ModuleBrokeringServiceClass looks modules up by
 * address, handle, logical index or serial number. The declared order of members and their DispId
 * values must stay as they are, because they fix the vtable slots and dispatch ids the COM side
 * expects. Warning 1591, missing XML documentation, is turned off for the file and restored after
 * the namespace.
 */
#pragma warning disable 1591

namespace Ralsanex.Kernos.Plc.Plc.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.Plc.Plc.Interop;
    
    /// <summary>
    /// Unit properties here are read from the COM object on each access, and only DisplayNumber and
    /// SyncMode have setters. The runtime builds a ComImport interface's vtable from the members
    /// declared in it, in declaration order. Adding, removing or reordering a member shifts every
    /// later slot and makes calls land on the wrong native method.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("4E4B0E33-4C84-479F-8348-10909C8CE5E9")]
    [ComImport()]
    public interface IUnit2 : IUnit
    {
        [DispId(1)]
        int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        bool Broken
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        int Slots
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        Ralsanex.Kernos.Hardware.TypeDef.Interop.IHardwareNode BaseHardwareNode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5)]
        int Handle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        [DispId(6)]
        [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")]
        Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType UnitType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")]
            get;
        }
        
        [DispId(7)]
        string SerialNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(8)]
        int VersionNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        
        [DispId(9)]
        int DisplayNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            
            // The new number is passed in only and is not checked on the managed side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }
        
        [DispId(10)]
        [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")]
        Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus ReservationStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EReservationStatus")]
            get;
        }
        
        [DispId(11)]
        [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")]
        Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode SyncMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")]
            set;
        }
        
        [DispId(12)]
        int Card
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }
        
        [DispId(13)]
        int Link
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }
        
        [DispId(14)]
        int Unit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }
        
        /// <summary>
        /// The signature is not marked PreserveSig, so a failing HRESULT from the COM object is
        /// raised as an exception from this call instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void ReserveUnit();
        
        /// <summary>
        /// Both flags marshal as COM VARIANT_BOOL, the default for bool in COM interface calls, so
        /// true reaches the native side as -1 rather than 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void SetLEDState([In] bool bRemote, [In] bool bLock);
    }

    /// <summary>
    /// Unit list that can be indexed or walked with foreach. ControllerUnit returns one unit
    /// through its own dispatch id, without an index.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("B5BD1668-1A04-469C-AED1-5B1126834BB1")]
    [ComImport()]
    public interface IUnitCollection : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is the COM default member, so late-bound callers can index without naming the
        /// property. The valid range of n, and whether it starts at 0 or 1, is set by the COM
        /// object and not checked here.
        /// </summary>
        [DispId(0)]
        IUnit this[[In] int n]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT in a .NET IEnumerator, which lets foreach work over the collection. The new
        /// modifier is needed because IEnumerable already declares GetEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(2)]
        IUnit ControllerUnit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// BaseUnit returns an IUnit and Modules an IModules, both marshaled as COM interface pointers
    /// that the runtime wraps in managed objects.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("A52ACD0E-0E1A-4C1E-B4A3-27EBCC0BEF6F")]
    [ComImport()]
    public interface IUnitEx
    {

        [DispId(1)]
        IUnit BaseUnit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        IModules Modules
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }        
    }

    /// <summary>
    /// Extends IUnitEx with serial number, naming, LED, hot-swap, trigger and synchronization
    /// members, followed by read-only address properties.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("E51BAD15-310D-45C0-8BA3-95642A6E466E")]
    [ComImport()]
    public interface IUnitEx2 : IUnitEx
    {

        /// <summary>
        /// BaseUnit and Modules are redeclared with new at the same DispIds because a ComImport
        /// interface does not inherit its base's vtable slots. Listing them first keeps the start
        /// of this vtable laid out like IUnitEx.
        /// </summary>
        [DispId(1)]
        new IUnit BaseUnit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2)]
        new IModules Modules
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(3)]
        string SerialNo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(6)]
        bool ReservedForHotSwap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        
        [DispId(7)]
        string UserGivenName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// startBlink has no [In] attribute, but a by-value bool is still passed in only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void BlinkLed(bool startBlink);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void HotSwap();

        [DispId(10)]
        [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")]
        Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType UnitType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.EUnitType")]
            get;
        }
        
        [DispId(11)]
        int LogicalIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Both polarities are set together in one call. No getter exists here, so the current
        /// trigger configuration can't be read back through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]        
        void ConfigureTrigger([In] bool trigBinputPolarity, [In] bool trigBoutputPolarity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void SendTrigger([In] bool trigA, [In] bool trigB);
        
        /// <summary>
        /// Sets the synchronization mode through a method rather than a property setter. The
        /// ComAliasName only records the type library's name for the enum and does not change how
        /// the value is marshaled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void SynchroMode([In] [ComAliasName("Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode")] Ralsanex.Kernos.Hardware.TypeDef.Interop.ESyncMode SyncMode);

        [DispId(15)]
        int Handle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        int NumberOfSlot
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        /// <summary>
        /// Card, Slot, Chain and Unit sit after the methods, so their slot positions depend on
        /// every member declared above them.
        /// </summary>
        [DispId(17)]
        int Card
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }

        [DispId(18)]
        int Slot
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        [DispId(19)]
        int Chain
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
        }

        [DispId(20)]
        int Unit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }
     
    }
    
    /// <summary>
    /// Collection of IUnitEx objects, indexed and enumerated the same way as IUnitCollection, but
    /// without a controller property.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("7637894F-631B-4059-BE9F-EDBE20F27089")]
    [ComImport()]
    public interface IUnits : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(0)]
        IUnitEx this[[In] int n]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Adds a read-only ParamsString to IAppParams. The runtime copies the returned BSTR into a
    /// managed string and frees the native one.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("57E5B959-D334-44B2-80E6-C91CD5D9AE9E")]
    [ComImport()]
    public interface IUtilityAppParams : IAppParams
    {
        [DispId(101)]
        string ParamsString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    
    /// <summary>
    /// One utility application: name, icon, visibility, parameters, executable file and type are
    /// read-only, and the application is started through Execute or ParameterizedExecute.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("814CF25E-6656-432C-92EF-AB85AFDA9B49")]
    [ComImport()]
    public interface IUtilityApplicationEx : IApplicationEx
    {     
        [DispId(100)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(101)]
        Ralsanex.Kernos.UI.Controls.Win.Imager.Interop.Image Icon
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(102)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
        }
        
        [DispId(103)]
        string Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(104)]
        string ExecutableFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(105)]
        EApplicationType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
        }
        
        /// <summary>
        /// Starts the application with a caller-supplied parameter object, and vbSingleInstance
        /// crosses as a COM boolean. The TypeLibFunc attribute only describes how the type library
        /// lists the method and does not affect the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        [TypeLibFunc(((short)(65)))]
        void ParameterizedExecute([In] [MarshalAs(UnmanagedType.Interface)] IAppParams pParams, [In] bool vbSingleInstance);

        /// <summary>
        /// Execute is declared last, so its vtable slot follows ParameterizedExecute even though
        /// its DispId is the lowest in the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Execute();
    }
    
    /// <summary>
    /// Collection of utility applications reached by index, by enumeration, or by name through
    /// FindByName.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("6C1E6B88-555F-4BE1-BF61-08C463726097")]
    [ComImport()]
    public interface IUtilityApplications : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// The name is sent as a BSTR. Whether an unmatched name yields null or an error is decided
        /// by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IUtilityApplicationEx FindByName([In] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        
        [DispId(0)]
        IUtilityApplicationEx this[[In] int n]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Coclass wrapper: constructing it with new makes the runtime create the COM class with this
    /// Guid. Each extern method forwards to that object, so the class itself holds no managed
    /// state.
    /// </summary>
    [ClassInterface(((short)(0)))]
    [ComImport()]
    [Guid("8415A099-62F2-46CD-99E3-6CE323832D37")]
    public class ModuleBrokeringServiceClass : IModuleBrokeringService, ModuleBrokeringService, IModuleBrokeringServiceAdmin
    {
        
        /// <summary>
        /// The address is given as card, link, unit and slot, in that order. Since all four are
        /// int, swapped arguments still compile but address a different module.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IModuleEx2 FindModuleByAddress([In] int lCard, [In] int lLink, [In] int lUnit, [In] int lSlot);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IModuleEx2 FindModuleByHandle([In] int lHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IModuleEx2 FindModuleByLogicalIndex([In] int lIndex);
        
        /// <summary>
        /// The serial number crosses as a BSTR, and the result is an IModuleEx2 as for the other
        /// three lookups.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IModuleEx2 FindModuleBySerialNumber([In] [MarshalAs(UnmanagedType.BStr)] string bstrSN);
        
        /// <summary>
        /// Hands the service a PlcPlatform interface pointer. Unlike the four lookups it carries no
        /// DispId attribute, and the by-value parameter is passed in only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface)] PlcPlatform pPLC);
        
    }
}

#pragma warning restore 1591
