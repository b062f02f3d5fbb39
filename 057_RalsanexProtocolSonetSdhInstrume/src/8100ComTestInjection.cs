/*
 * Declares runtime-callable wrappers for the instrument's COM test objects: injection, logger,
 * test mode list, preferences, statistics, and the test tree's node configuration and child
 * availability. Every member is extern with InternalCall, so the runtime forwards each call to the
 * COM object instead of running managed code, and marshals BSTR strings, VARIANTs and interface
 * pointers as the attributes direct. The classes with event sources all declare DispIds 1 to 5 for
 * object and member state queries and put their own members from 25 or 50 upward. The tree classes
 * link to each other: a node configuration exposes its parent, its active children and a child
 * availability list whose entries carry node types and positions, the same kinds of values
 * AddChild and RemoveChild take.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
  using System;
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  [ComImport, ComSourceInterfaces(typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestInjectionEvents)), Guid("3253CDE8-3E4E-449B-BCF8-EA27544CB7AE"), ClassInterface(ClassInterfaceType.None)]
  public partial class ComTestInjectionClass : ITestInjection, ComTestInjection, IBaseObjectEvents_Event, ITestInjectionEvents_Event 
  {
    /// <summary>
    /// Raised through the IBaseObjectEvents source interface named in ComSourceInterfaces; adding a
    /// handler makes the runtime subscribe to the COM object's connection point, and the handler
    /// runs when the COM side fires the event.
    /// </summary>
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate; 
    // ComTestInjection Members
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
    /// <summary>
    /// The member identifier crosses as a BSTR, and a null reference goes across as a null BSTR;
    /// the state that comes back is an EObjectState value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// MarshalAs Struct on the return means the COM side hands back a VARIANT, which the runtime
    /// turns into a boxed managed value, so callers must check the object's type before casting;
    /// GetMemberMaxValue at DispId 4 works the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    /// <summary>
    /// The list comes back as an interface pointer wrapped in ComMemberList, and each call goes to
    /// the COM object again rather than to a cached copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
    /// <summary>
    /// DispIds from 25 up belong to this class alone, while 1 to 5 repeat with the same numbers in
    /// the logger, preferences and statistic classes, so these numbers must keep matching the
    /// server's dispatch layout.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    public virtual extern void ResetHistories();
    /// <summary>
    /// Takes no arguments and returns nothing; because PreserveSig is not set, a failing HRESULT
    /// from the COM object surfaces as an exception rather than a return code.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    public virtual extern void ResetStatistics();
    /// <summary>
    /// Each get and set is a separate COM call, so reading the value right after setting it asks
    /// the server again and shows whatever the server now holds.
    /// </summary>
    [DispId(27)]
    public virtual extern bool RunningStatus
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      // The In marking sends the new value one way only; nothing is copied back to the caller.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
  }
  
  [ComImport, ClassInterface(ClassInterfaceType.None), Guid("5D93FA52-2D5A-47E3-9BD1-9014A1144402"), ComSourceInterfaces(typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestLoggerEvents))]
  public partial class ComTestLoggerClass : ITestLogger, ComTestLogger, IBaseObjectEvents_Event, ITestLoggerEvents_Event 
  {
      /// <summary>
      /// Logger events from the ITestLoggerEvents source; as with NotifyUpdate, adding a handler
      /// connects it through the COM object's connection point.
      /// </summary>
      public virtual extern event ITestLoggerEvents_LogCreatedEventHandler LogCreated;
      public virtual extern event ITestLoggerEvents_LogClearedEventHandler LogCleared;
      public virtual extern event ITestLoggerEvents_LogRecordUpdatedEventHandler LogRecordUpdated;
      public virtual extern event ITestLoggerEvents_LogRecordAddedEventHandler LogRecordAdded;

    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate; 
    // ComTestLogger Members
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
    /// <summary>
    /// Both IDs go by value as ints and the records come back as a ComLogRecordList; how the bounds
    /// of the range are treated is decided by the COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLogRecordList GetRecordsInRange([In] int beginID, [In] int endID);
    /// <summary>
    /// Gives the whole record list, while GetRecordsInRange gives a slice; both return the same
    /// list interface type.
    /// </summary>
    [DispId(26)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLogRecordList LogRecordList
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    /// <summary>
    /// Read-only and fetched from the COM object on every access, so two reads can differ if
    /// records arrive between them.
    /// </summary>
    [DispId(27)]
    public virtual extern int Count
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    /// <summary>
    /// Read-only flag read from the COM object each time; no managed setter exists.
    /// </summary>
    [DispId(28)]
    public virtual extern bool LogFullStatus
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
  
  /// <summary>
  /// Has no event source, unlike the classes above. DispId -4 on GetEnumerator is the standard
  /// new-enum ID, and the framework's EnumeratorToEnumVariantMarshaler turns the returned
  /// IEnumVARIANT into an IEnumerator, so foreach works on an instance.
  /// </summary>
  [ComImport, Guid("66B144FF-E421-40A6-901F-EEEA1414699E"), ClassInterface(ClassInterfaceType.None)]
  public class ComTestModeListClass : ITestModeList, ComTestModeList, System.Collections.IEnumerable
  { 
    // ComTestModeList Members
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern IEnumerator GetEnumerator();
    /// <summary>
    /// DispId 0 makes this the dispatch default member, so late-bound callers can index the object
    /// directly; the items are plain ints, not interface pointers.
    /// </summary>
    [DispId(0)]
    public virtual extern int this[[In] int Index]
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    /// <summary>
    /// Count and the indexer together allow a for loop; the valid index range is decided by the COM
    /// object.
    /// </summary>
    [DispId(1)]
    public virtual extern int Count
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
  
  [ComImport, Guid("D2C9B4CD-96E4-4911-8762-3733EFB076CA"), ComSourceInterfaces(typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestPreferencesEvents)), ClassInterface(ClassInterfaceType.None)]
  public partial class ComTestPreferencesClass : ITestPreferences, ComTestPreferences, IBaseObjectEvents_Event, ITestPreferencesEvents_Event 
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate; 
    // ComTestPreferences Members
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
    /// <summary>
    /// The three GetAvailable calls return the background choices that go with the
    /// SdhHopBackground, SdhLopBackground and PdhBackground properties below; the two SDH calls
    /// share ComSdhBackgroundList, while the PDH call uses ComPdhBackgroundList.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(50)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComSdhBackgroundList GetAvailableSdhHopBackground();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(51)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComSdhBackgroundList GetAvailableSdhLopBackground();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(52)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPdhBackgroundList GetAvailablePdhBackground();
    /// <summary>
    /// The setter sends the enum value straight to the COM object; no managed code checks it
    /// against the list from GetAvailableSdhHopBackground.
    /// </summary>
    [DispId(53)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ESdhBackgrounds SdhHopBackground
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
    /// <summary>
    /// Same pattern as SdhHopBackground, paired with GetAvailableSdhLopBackground.
    /// </summary>
    [DispId(54)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ESdhBackgrounds SdhLopBackground
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
    /// <summary>
    /// Uses EPdhBackgrounds rather than ESdhBackgrounds, matching the PDH list type.
    /// </summary>
    [DispId(55)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPdhBackgrounds PdhBackground
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
    /// <summary>
    /// Read-write bool; as with the other properties, every get and set is its own COM call.
    /// </summary>
    [DispId(56)]
    public virtual extern bool Sts1StuffColumnStatus
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
  }
  
  [ComImport, Guid("E1C2F55D-D07D-4463-802A-1B96011BB121"), ComSourceInterfaces(typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestStatisticEvents)), ClassInterface(ClassInterfaceType.None)]
  public partial class ComTestStatisticClass : ITestStatistic, ComTestStatistic, IBaseObjectEvents_Event, ITestStatisticEvents_Event 
  {
    public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate; 
    // ComTestStatistic Members
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
    /// <summary>
    /// StartTime and RunningTimer come back as VARIANTs boxed into object, so their concrete type
    /// is chosen by the COM object and callers inspect it before casting.
    /// </summary>
    [DispId(25)]
    public virtual extern object StartTime
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
    }
    [DispId(26)]
    public virtual extern object RunningTimer
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
    }
    /// <summary>
    /// Read-only ETestState value fetched on every access.
    /// </summary>
    [DispId(29)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestState TestState
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    /// <summary>
    /// The alarm type goes by value as an ETestAlarms enum and the result comes back as a ComAlarm
    /// interface pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestAlarms AlarmType);
  }
  
  /// <summary>
  /// Holds no methods, only read-only properties, and declares no event source.
  /// </summary>
  [ComImport, Guid("61E355F5-5CC7-45D9-AC7A-32BA86F4B4BB"), ClassInterface(ClassInterfaceType.None)]
  public class ComTestTreeChildNodeAvailabilityClass : ITestTreeChildNodeAvailability, ComTestTreeChildNodeAvailability 
  { 
    // ComTestTreeChildNodeAvailability Members
    [DispId(1)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestTreeNodeType NodeType
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    /// <summary>
    /// AvailableNodePosition and UnavailableNodePosition split positions into two
    /// ComTestTreeNodePositionList objects, while MaximumPosition gives a single
    /// ComTestTreeNodePosition.
    /// </summary>
    [DispId(2)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodePositionList AvailableNodePosition
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    [DispId(3)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodePositionList UnavailableNodePosition
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    [DispId(4)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodePosition MaximumPosition
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
  }
  
  /// <summary>
  /// Same enumerator, default indexer and Count layout as ComTestModeListClass, and foreach works
  /// on it the same way.
  /// </summary>
  [ComImport, Guid("0E1469F4-40AD-45FC-B28E-47DA51AFEDBB"), ClassInterface(ClassInterfaceType.None)]
  public class ComTestTreeChildNodeAvailabilityListClass : ITestTreeChildNodeAvailabilityList, ComTestTreeChildNodeAvailabilityList, System.Collections.IEnumerable
  { 
    // ComTestTreeChildNodeAvailabilityList Members
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern IEnumerator GetEnumerator();
    /// <summary>
    /// Items come back as IDispatch pointers typed as object, unlike the int items of
    /// ComTestModeListClass, so each one must be cast before use; AvailableChildren on the node
    /// configuration returns this list type.
    /// </summary>
    [DispId(0)]
    public virtual extern object this[[In] int Index]
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }
    [DispId(1)]
    public virtual extern int Count
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
  
  /// <summary>
  /// A node can add, remove and list children, so a caller walks the tree through Parent and
  /// ActiveChildren and grows it through AddChild, which returns a configuration object for the new
  /// child. AddChild and RemoveChild both address a child by node type plus a five-level position,
  /// one int per level.
  /// </summary>
  [ComImport, Guid("508A2B20-DC48-47A8-BD00-F3E66F574956"), ClassInterface(ClassInterfaceType.None)]
  public class ComTestTreeNodeConfigurationClass : ITestTreeNodeConfiguration, ComTestTreeNodeConfiguration 
  { 
    // ComTestTreeNodeConfiguration Members
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeConfiguration AddChild([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestTreeNodeType NodeType, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
    /// <summary>
    /// Takes the same node type and five level numbers as AddChild, so a child is removed with the
    /// same form of coordinates used to add it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void RemoveChild([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestTreeNodeType NodeType, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
    /// <summary>
    /// Has five level numbers but no node type and acts on this node rather than a child.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void ModifyNodePosition([In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
    /// <summary>
    /// Read-only; returns a ComTestTreeNodeInformation interface pointer.
    /// </summary>
    [DispId(4)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeInformation NodeInformation
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    /// <summary>
    /// Parent has the same type as this node, so a caller can step up level by level; what it
    /// returns at the top of the tree is decided by the COM object.
    /// </summary>
    [DispId(5)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeConfiguration Parent
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    /// <summary>
    /// ActiveChildren lists the children that exist, as full node configurations that support the
    /// same calls as this node.
    /// </summary>
    [DispId(6)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeConfigurationList ActiveChildren
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    /// <summary>
    /// Lists availability entries rather than configurations; each entry reports a NodeType
    /// together with available and unavailable positions.
    /// </summary>
    [DispId(7)]
    public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeChildNodeAvailabilityList AvailableChildren
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
  }
}
