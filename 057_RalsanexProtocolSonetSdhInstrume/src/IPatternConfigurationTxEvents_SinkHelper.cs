/*
 * Wraps instrument event interfaces in small sealed classes that COM can call back into. Each
 * class carries an integer cookie that starts at zero. Only the test logger helper does more: it
 * routes each of its four callbacks to an optional delegate field. A callback whose delegate is
 * null returns without effect, so assigning these fields is how a caller subscribes.
 */
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
/// <summary>
/// ClassInterfaceType.None stops the runtime from generating a class interface, so COM clients
/// reach the object only through the event interface it implements.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
public sealed class IPatternConfigurationTxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternConfigurationTxEvents{

/// <summary>
/// The constructor is internal, so only code in this assembly can create a sink. The cookie is set
/// to zero explicitly, although that is already the field's default.
/// </summary>
internal IPatternConfigurationTxEvents_SinkHelper() {m_dwCookie = 0;}
/// <summary>
/// Public and mutable; no helper here reads it after construction, so its meaning rests wholly on
/// whoever holds the sink.
/// </summary>
public int m_dwCookie;

} // end IPatternConfigurationTxEvents_SinkHelper

/// <summary>
/// The same cookie-only pattern repeats for each event interface below; none of these helpers
/// declares a method beyond its constructor.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
public sealed class ILowOrderOhInjectionEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ILowOrderOhInjectionEvents{

internal ILowOrderOhInjectionEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end ILowOrderOhInjectionEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class ILopStatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ILopStatisticRxEvents{

internal ILopStatisticRxEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end ILopStatisticRxEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class IRegeneratorSectionStatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionStatisticRxEvents{

internal IRegeneratorSectionStatisticRxEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end IRegeneratorSectionStatisticRxEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class IE1StatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE1StatisticRxEvents{

internal IE1StatisticRxEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end IE1StatisticRxEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class ITestLoggerEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestLoggerEvents{

/// <summary>
/// All four delegates start null, so each matching callback is ignored until a caller assigns a
/// handler.
/// </summary>
internal ITestLoggerEvents_SinkHelper() {m_dwCookie = 0; m_LogCreatedDelegate = null; m_LogClearedDelegate = null; m_LogRecordUpdatedDelegate = null; m_LogRecordAddedDelegate = null;}
public int m_dwCookie;
/// <summary>
/// Holds one delegate per event: plain assignment replaces any earlier handler, while combining
/// delegates with += would chain them.
/// </summary>
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestLoggerEvents_LogCreatedEventHandler m_LogCreatedDelegate;
/// <summary>
/// With no handler set the call simply returns; the return inside the if changes nothing, since it
/// is the last statement either way.
/// </summary>
public void LogCreated(){if (m_LogCreatedDelegate!=null){m_LogCreatedDelegate();return;}} // end LogCreated

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestLoggerEvents_LogClearedEventHandler m_LogClearedDelegate;
public void LogCleared(){if (m_LogClearedDelegate!=null){m_LogClearedDelegate();return;}} // end LogCleared

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestLoggerEvents_LogRecordUpdatedEventHandler m_LogRecordUpdatedDelegate;
/// <summary>
/// updatedLogRecord is passed through unchanged; this sink neither copies nor inspects the record, so its
/// lifetime is whatever the handler and the instrument make of it.
/// </summary>
public void LogRecordUpdated(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLogRecord updatedLogRecord){if (m_LogRecordUpdatedDelegate!=null){m_LogRecordUpdatedDelegate(updatedLogRecord);return;}} // end LogRecordUpdated

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestLoggerEvents_LogRecordAddedEventHandler m_LogRecordAddedDelegate;
/// <summary>
/// As with LogRecordUpdated, the new record goes straight to the handler; with no handler set, the
/// record is dropped unseen.
/// </summary>
public void LogRecordAdded(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLogRecord newLogRecord){if (m_LogRecordAddedDelegate!=null){m_LogRecordAddedDelegate(newLogRecord);return;}} // end LogRecordAdded

} // end ITestLoggerEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class IVcgMemberInjectionRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IVcgMemberInjectionRxEvents{

internal IVcgMemberInjectionRxEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end IVcgMemberInjectionRxEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class IHopInjectionRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopInjectionRxEvents{

internal IHopInjectionRxEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end IHopInjectionRxEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class ITestInjectionEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestInjectionEvents{

internal ITestInjectionEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end ITestInjectionEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class IPatternStatisticRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternStatisticRxEvents{

internal IPatternStatisticRxEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end IPatternStatisticRxEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class ISdtConfigurationRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ISdtConfigurationRxEvents{

internal ISdtConfigurationRxEvents_SinkHelper() {m_dwCookie = 0;}
public int m_dwCookie;

} // end ISdtConfigurationRxEvents_SinkHelper

[ClassInterface(ClassInterfaceType.None)]
public sealed class ITu3InjectionRxEvents_SinkHelper : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITu3InjectionRxEvents{

internal ITu3InjectionRxEvents_SinkHelper() {m_dwCookie = 0;}
/// <summary>
/// Last of the cookie-only helpers; as with the others, the value stays zero until code outside the
/// class changes it.
/// </summary>
public int m_dwCookie;

} // end ITu3InjectionRxEvents_SinkHelper

} // end namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
