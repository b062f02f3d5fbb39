/*
 * Declares the COM dispatch interface through which the module object raises its first fifteen
 * notifications, plus one delegate type for each notification. A sink that implements this
 * interface is registered with the server. The server then calls the sink's methods by dispatch ID
 * through IDispatch, not by vtable order. Each delegate has the same parameters as the interface
 * method named in it, so a sink can pass the arguments on to a registered handler without change.
 */
using System;
using System.Runtime.InteropServices;
namespace Ralsanex.Otdr.Module7000.Interop
{
  /// <summary>
  /// This IID links the declaration to the server's outgoing interface. Changing it means the
  /// server never finds or calls this interface.
  /// </summary>
  [Guid("1DBDF6D0-B81F-4FC9-928C-6D78FDCBFB62")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType(TypeLibTypeFlags.FDispatchable)]
  public interface _IModule7000Events
  {
    /// <summary>
    /// Invoke passes the seven arguments by position, so their order and types must stay as
    /// declared. The strings arrive as BSTR and are marshalled to managed strings. Dispatch IDs 1
    /// to 15 are how the server names each call, so renumbering one sends it to the wrong method.
    /// </summary>
    [DispId(1)]
    void Error([In, MarshalAs(UnmanagedType.BStr)] string AdditionalInfo, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string HelpFile, [In] int HelpContext, [In, MarshalAs(UnmanagedType.BStr)] string Interface);

    [DispId(2)]
    void InitDone();

    [DispId(3)]
    void FirstConnectorCheckFailed();

    [DispId(4)]
    void FirstConnectorCheckPass();

    [DispId(5)]
    void AcquisitionStarted();

    [DispId(6)]
    void AcquisitionIsReady();

    [DispId(7)]
    void AcquisitionCompleted();

    [DispId(8)]
    void LaserCoolingStarted();

    [DispId(9)]
    void LaserCoolingCompleted();

    /// <summary>
    /// Range and Pulse arrive as doubles, and nothing here converts or checks them.
    /// </summary>
    [DispId(10)]
    void AutoSettingsWorkingAt([In] double Range, [In] double Pulse);

    /// <summary>
    /// Takes the same two doubles as AutoSettingsWorkingAt, followed by an int Time, in that order.
    /// </summary>
    [DispId(11)]
    void AutoSettingsCompleted([In] double Range, [In] double Pulse, [In] int Time);

    [DispId(12)]
    void AutoSettingsAborted();

    [DispId(13)]
    void LiveFiberDetected();

    [DispId(14)]
    void AutoSettingsStarted();

    [DispId(15)]
    void FirstConnectorCheckStarted();
  }

  /// <summary>
  /// ComVisible(false) leaves these handler delegates out of COM export. They exist only for
  /// managed code that subscribes to the events.
  /// </summary>
  [ComVisible(false)]
  public delegate void _IModule7000Events_ErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string AdditionalInfo, [In, MarshalAs(UnmanagedType.BStr)] string Source, [In] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string HelpFile, [In] int HelpContext, [In, MarshalAs(UnmanagedType.BStr)] string Interface);

  [ComVisible(false)]
  public delegate void _IModule7000Events_InitDoneEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_FirstConnectorCheckFailedEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_FirstConnectorCheckPassEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_AcquisitionStartedEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_AcquisitionIsReadyEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_AcquisitionCompletedEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_LaserCoolingStartedEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_LaserCoolingCompletedEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_AutoSettingsWorkingAtEventHandler([In] double Range, [In] double Pulse);

  [ComVisible(false)]
  public delegate void _IModule7000Events_AutoSettingsCompletedEventHandler([In] double Range, [In] double Pulse, [In] int Time);

  [ComVisible(false)]
  public delegate void _IModule7000Events_AutoSettingsAbortedEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_LiveFiberDetectedEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_AutoSettingsStartedEventHandler();

  [ComVisible(false)]
  public delegate void _IModule7000Events_FirstConnectorCheckStartedEventHandler();
}
