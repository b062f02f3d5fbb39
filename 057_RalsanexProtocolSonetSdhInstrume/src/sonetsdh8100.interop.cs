/*
 * Declares managed wrappers for the COM coclasses of an instrument's SONET/SDH object model, so
 * .NET code can create the native objects and call them directly. Each class is marked ComImport
 * with a CLSID and gets no generated class interface, so every call reaches the native object
 * through the interfaces the class lists, and every member is extern with no managed body. The
 * classes fall into read-only records, enumerable lists, and stateful objects that share DispIds 1
 * to 5 for object and member state queries and raise NotifyUpdate plus events of their own.
 * Strings cross as BSTRs, untyped values cross as VARIANTs, and list enumeration goes through a
 * custom marshaler.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// Every property is read-only and comes back as a BSTR converted to a managed string.
    /// Late-bound callers reach each property through DispIds 1 to 11, so renumbering one changes
    /// which native property a name reaches.
    /// </summary>
    [Guid("47F0622A-D7F3-48C6-B32C-F14BEBB24B30")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSfpDeviceClass : ISfpDevice, ComSfpDevice {
        
        [DispId(1)]
        public virtual extern string HostingModuleShortName {
            // InternalCall on an extern accessor tells the runtime to forward the getter to the
            // COM object instead of running managed IL; the same pattern repeats on every accessor
            // in this file.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2)]
        public virtual extern string PortNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        public virtual extern string Vendor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(4)]
        public virtual extern string PartNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(5)]
        public virtual extern string SerialNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(6)]
        public virtual extern string Revision {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(7)]
        public virtual extern string ConnectorType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Speed, ReachType, Wavelength and FiberMode come back as text, not numbers, so any
        /// numeric use needs parsing by the caller.
        /// </summary>
        [DispId(8)]
        public virtual extern string Speed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(9)]
        public virtual extern string ReachType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(10)]
        public virtual extern string Wavelength {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(11)]
        public virtual extern string FiberMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    
    /// <summary>
    /// Describes one software option as two strings and a flag, all read-only.
    /// </summary>
    [Guid("8926DA19-535F-4CAF-9F9B-3232BB72F469")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSoftwareOptionClass : ISoftwareOption, ComSoftwareOption {
        
        [DispId(1)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2)]
        public virtual extern string Category {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Unlike the string properties, State has no MarshalAs, so it uses the default COM rule
        /// for bool, a VARIANT_BOOL.
        /// </summary>
        [DispId(3)]
        public virtual extern bool State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// The event source list is one string of interface names, each followed by a null character,
    /// with a second null closing the list. A misspelled name or a missing terminator breaks the
    /// hookup of handlers to the native object.
    /// </summary>
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol" +
        ".SonetSdh.Instrument8100.Interop.ISoftwareOptionConfigurationEvents\0\0")]
    [Guid("E0C20F97-5BA0-451D-B0A5-4ACC4391F214")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSoftwareOptionConfigurationClass : ISoftwareOptionConfiguration, ComSoftwareOptionConfiguration, IBaseObjectEvents_Event, ISoftwareOptionConfigurationEvents_Event {
        /// <summary>
        /// Adding a handler goes through IBaseObjectEvents_Event, which the runtime connects to the
        /// native object's connection point for IBaseObjectEvents; removing the handler disconnects
        /// that sink.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// DispIds 1 to 5 are the same state and member queries found on the other stateful classes
        /// in this file; members specific to this class start at 50.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Min and max values come back as a VARIANT mapped to object, so the boxed type depends on
        /// the member named by memberId, and callers must convert it themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The key goes in as a BSTR and nothing comes back. A failure reported by the native side
        /// therefore reaches the caller only as an exception converted from its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern void ApplySoftwareOptionKey([In] [MarshalAs(UnmanagedType.BStr)] string Key);
    }
    
    /// <summary>
    /// Read-only collection of software options. The indexer is DispId 0, the COM default member,
    /// and returns each item marshaled as IDispatch, so callers must cast it to the interface they
    /// expect.
    /// </summary>
    [Guid("B71201B7-30B1-4E33-AFA9-D6458BC6EBAB")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSoftwareOptionListClass : ISoftwareOptionList, ComSoftwareOptionList, IEnumerable {
        public virtual extern object this[[In] int index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        
        /// <summary>
        /// DispId -4 is the standard enumerator id. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator, which is what lets foreach walk the list; every list
        /// class below pairs the two in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
    
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol" +
        ".SonetSdh.Instrument8100.Interop.ISoftwareOptionStatisticEvents\0\0")]
    [Guid("46A25A7D-FB47-48BD-84E8-AC8F5151A47F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSoftwareOptionStatisticClass : ISoftwareOptionStatistic, ComSoftwareOptionStatistic, IBaseObjectEvents_Event, ISoftwareOptionStatisticEvents_Event {
        /// <summary>
        /// Shares the NotifyUpdate connection with the configuration class above; the second source
        /// interface in ComSourceInterfaces is specific to this statistic object.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// DispId 25 sits above the shared 1 to 5 range. Each read returns the option list as an
        /// interface wrapper typed ComSoftwareOptionList, not as the concrete list class.
        /// </summary>
        [DispId(25)]
        public virtual extern ComSoftwareOptionList SoftwareOptionList {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Name and version of one software package, both read-only BSTR strings.
    /// </summary>
    [Guid("A4B6163B-16C4-44C0-B23C-504DA6AF5055")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSoftwarePackageClass : ISoftwarePackage, ComSoftwarePackage {
        
        [DispId(1)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2)]
        public virtual extern string Version {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    
    /// <summary>
    /// Same shape as the option list: a DispId 0 indexer returning IDispatch items, a Count at
    /// DispId 1, and an enumerator at DispId -4.
    /// </summary>
    [Guid("230BEC02-9CF4-4DC5-A6F6-5332091550CC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSoftwarePackageListClass : ISoftwarePackageList, ComSoftwarePackageList, IEnumerable {
        public virtual extern object this[[In] int index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Unlike the option and package lists, the indexer here returns int values directly instead of
    /// IDispatch objects. The enumerator is declared before the indexer, but the explicit DispIds
    /// 0, 1 and -4 fix the mapping, not the declaration order.
    /// </summary>
    [Guid("E1CDEF79-6235-4EBD-9745-D60CEA4DC2F8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSsBitsListClass : ISsBitsList, ComSsBitsList, IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        [DispId(0)]
        public virtual extern int this[[In] int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        public virtual extern int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Same int-valued list shape as ComSsBitsListClass, with items read by the DispId 0 indexer
    /// and counted by DispId 1.
    /// </summary>
    [Guid("DBFCAEE9-6EED-4FE4-BF56-7A60CEADC4EE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComSynchStatusMessageListClass : ISynchStatusMessageList, ComSynchStatusMessageList, IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        [DispId(0)]
        public virtual extern int this[[In] int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        public virtual extern int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Another int-valued list with the same indexer, Count and enumerator layout as the two
    /// classes above.
    /// </summary>
    [Guid("92031D25-0EFF-47C2-BAB9-76F4C2DB367A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ComTerminationModeListClass : ITerminationModeList, ComTerminationModeList, IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        [DispId(0)]
        public virtual extern int this[[In] int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        public virtual extern int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// The richest object in this file. Besides the shared state queries, it exposes test mode,
    /// clock mode, name, description and a tree of node configurations. It raises node added,
    /// changed and removed events along with NotifyUpdate.
    /// </summary>
    [Guid("A653A546-AD00-4A1C-B6A9-5C62CA425244")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol" +
        ".SonetSdh.Instrument8100.Interop.ITestConfigurationEvents\0\0")]
    public class ComTestConfigurationClass : ITestConfiguration, ComTestConfiguration, IBaseObjectEvents_Event, ITestConfigurationEvents_Event {
        /// <summary>
        /// Each node event is reached through ITestConfigurationEvents_Event, which the runtime
        /// wires to the native connection point for the second interface named in
        /// ComSourceInterfaces.
        /// </summary>
        public virtual extern event ITestConfigurationEvents_NodeAddedEventHandler NodeAdded;
        public virtual extern event ITestConfigurationEvents_NodeChangedEventHandler NodeChanged;
        public virtual extern event ITestConfigurationEvents_NodeRemovedEventHandler NodeRemoved;

        /// <summary>
        /// NotifyUpdate is hooked through the first source interface, the same one the software
        /// option classes use.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Both lists come back as interface wrappers for the returned COM pointers; their item
        /// types are set by the list interfaces, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTestModeList GetAvailableTestModes();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComClockModeList GetAvailableClockModes();
        
        /// <summary>
        /// The byte[] return has no MarshalAs, so it follows default array marshaling, which for a
        /// COM call is a SAFEARRAY of bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern byte[] SerializeToDataModel();
        
        /// <summary>
        /// The array is marked [In], so it is marshaled only toward the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern void RestoreFromDataModel([In] byte[] savedTest);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern byte[] GenerateReportData();
        
        /// <summary>
        /// Mount, Clear and ConfigureTestTree take no arguments and return nothing. Their effect
        /// shows only through later reads of this object, through its events, or as an exception
        /// from a failed HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void Mount();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern void ConfigureTestTree();
        
        /// <summary>
        /// TestMode and ClockMode are read-write enum properties. Each setter is marked [In] and,
        /// like every member here, forwards straight to the native object.
        /// </summary>
        [DispId(58)]
        public virtual extern ETestMode TestMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(59)]
        public virtual extern EClockMode ClockMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// TestName crosses as a BSTR in both directions, and so does TestDescription below.
        /// </summary>
        [DispId(60)]
        public virtual extern string TestName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter exists, so the root node cannot be replaced from managed code; the tree is
        /// read and changed through the returned ComTestTreeNodeConfiguration.
        /// </summary>
        [DispId(61)]
        public virtual extern ComTestTreeNodeConfiguration RootTestTreeNode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Looks up a node by a string key passed as a BSTR. What happens for an unknown key is
        /// decided by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTestTreeNodeConfiguration GetTestTreeNode([In] [MarshalAs(UnmanagedType.BStr)] string interfaceKey);
        
        [DispId(63)]
        public virtual extern string TestDescription {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
