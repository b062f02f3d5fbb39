/*
 * Receives Module7000 event callbacks through the _IModule7000Events interface and hands each one
 * to a matching delegate field. Each interface method checks its own delegate and, when one is
 * set, invokes it with the incoming arguments in the same order. When the field is null, the event
 * is dropped without error. The delegate fields are public and start as null, so code that wants
 * an event must assign its field before that event arrives. No state is shared between the methods
 * apart from these fields and the cookie.
 */
namespace Ralsanex.Otdr.Module7000D.Interop;
using System;
using System.Runtime.InteropServices;
using Ralsanex.Otdr.Module7000.Interop;

/// <summary>
/// FHidden marks the type as hidden in a type library, and ClassInterfaceType.None means COM gets
/// no generated class interface, so callers reach the sink only through the _IModule7000Events
/// interface it implements.
/// </summary>
[System.Runtime.InteropServices.TypeLibType((System.Int16)System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
public sealed class _IModule7000Events_SinkHelper : _IModule7000Events
{
    /// <summary>
    /// There is one delegate field per event; assigning a field replaces any earlier handler, while
    /// delegate combination can attach several handlers to the same field.
    /// </summary>
    public _IModule7000Events_ErrorEventHandler m_ErrorDelegate;
    public _IModule7000Events_InitDoneEventHandler m_InitDoneDelegate;
    public _IModule7000Events_FirstConnectorCheckFailedEventHandler m_FirstConnectorCheckFailedDelegate;
    public _IModule7000Events_FirstConnectorCheckPassEventHandler m_FirstConnectorCheckPassDelegate;
    public _IModule7000Events_AcquisitionStartedEventHandler m_AcquisitionStartedDelegate;
    public _IModule7000Events_AcquisitionIsReadyEventHandler m_AcquisitionIsReadyDelegate;
    public _IModule7000Events_AcquisitionCompletedEventHandler m_AcquisitionCompletedDelegate;
    public _IModule7000Events_LaserCoolingStartedEventHandler m_LaserCoolingStartedDelegate;
    public _IModule7000Events_LaserCoolingCompletedEventHandler m_LaserCoolingCompletedDelegate;
    public _IModule7000Events_AutoSettingsWorkingAtEventHandler m_AutoSettingsWorkingAtDelegate;
    public _IModule7000Events_AutoSettingsCompletedEventHandler m_AutoSettingsCompletedDelegate;
    public _IModule7000Events_AutoSettingsAbortedEventHandler m_AutoSettingsAbortedDelegate;
    public _IModule7000Events_LiveFiberDetectedEventHandler m_LiveFiberDetectedDelegate;
    public _IModule7000Events_AutoSettingsStartedEventHandler m_AutoSettingsStartedDelegate;
    public _IModule7000Events_FirstConnectorCheckStartedEventHandler m_FirstConnectorCheckStartedDelegate;
    /// <summary>
    /// Public integer that the constructor sets to zero; no method in this class reads or changes
    /// it afterwards.
    /// </summary>
    public int m_dwCookie;
    /// <summary>
    /// Forwards all seven error details unchanged; without an assigned handler, this class does not
    /// surface the error anywhere.
    /// </summary>
    public void Error(System.String message, System.String source, System.Int32 code, System.String component, System.String context, System.Int32 line, System.String details)
    {
        if (m_ErrorDelegate != null) { m_ErrorDelegate(message, source, code, component, context, line, details); return; }
    }
    public void InitDone()
    {
        if (m_InitDoneDelegate != null) { m_InitDoneDelegate(); return; }
    }
    public void FirstConnectorCheckFailed()
    {
        if (m_FirstConnectorCheckFailedDelegate != null) { m_FirstConnectorCheckFailedDelegate(); return; }
    }
    public void FirstConnectorCheckPass()
    {
        if (m_FirstConnectorCheckPassDelegate != null) { m_FirstConnectorCheckPassDelegate(); return; }
    }
    public void AcquisitionStarted()
    {
        if (m_AcquisitionStartedDelegate != null) { m_AcquisitionStartedDelegate(); return; }
    }
    public void AcquisitionIsReady()
    {
        if (m_AcquisitionIsReadyDelegate != null) { m_AcquisitionIsReadyDelegate(); return; }
    }
    public void AcquisitionCompleted()
    {
        if (m_AcquisitionCompletedDelegate != null) { m_AcquisitionCompletedDelegate(); return; }
    }
    public void LaserCoolingStarted()
    {
        if (m_LaserCoolingStartedDelegate != null) { m_LaserCoolingStartedDelegate(); return; }
    }
    public void LaserCoolingCompleted()
    {
        if (m_LaserCoolingCompletedDelegate != null) { m_LaserCoolingCompletedDelegate(); return; }
    }
    /// <summary>
    /// The two doubles pass through untouched and in their original order; this class neither
    /// scales nor validates them.
    /// </summary>
    public void AutoSettingsWorkingAt(System.Double firstValue, System.Double secondValue)
    {
        if (m_AutoSettingsWorkingAtDelegate != null) { m_AutoSettingsWorkingAtDelegate(firstValue, secondValue); return; }
    }
    /// <summary>
    /// Works the same way as AutoSettingsWorkingAt, with an added integer as the third argument.
    /// </summary>
    public void AutoSettingsCompleted(System.Double firstValue, System.Double secondValue, System.Int32 thirdValue)
    {
        if (m_AutoSettingsCompletedDelegate != null) { m_AutoSettingsCompletedDelegate(firstValue, secondValue, thirdValue); return; }
    }
    public void AutoSettingsAborted()
    {
        if (m_AutoSettingsAbortedDelegate != null) { m_AutoSettingsAbortedDelegate(); return; }
    }
    public void LiveFiberDetected()
    {
        if (m_LiveFiberDetectedDelegate != null) { m_LiveFiberDetectedDelegate(); return; }
    }
    public void AutoSettingsStarted()
    {
        if (m_AutoSettingsStartedDelegate != null) { m_AutoSettingsStartedDelegate(); return; }
    }
    public void FirstConnectorCheckStarted()
    {
        if (m_FirstConnectorCheckStartedDelegate != null) { m_FirstConnectorCheckStartedDelegate(); return; }
    }
    /// <summary>
    /// Internal, so only code inside this assembly can create a sink; the explicit assignments give
    /// the same values the fields would have by default, leaving every event unhandled until a
    /// delegate is set.
    /// </summary>
    internal _IModule7000Events_SinkHelper()
    {
        m_dwCookie = 0; m_ErrorDelegate = null; m_InitDoneDelegate = null; m_FirstConnectorCheckFailedDelegate = null;
        m_FirstConnectorCheckPassDelegate = null; m_AcquisitionStartedDelegate = null; m_AcquisitionIsReadyDelegate = null;
        m_AcquisitionCompletedDelegate = null; m_LaserCoolingStartedDelegate = null; m_LaserCoolingCompletedDelegate = null;
        m_AutoSettingsWorkingAtDelegate = null; m_AutoSettingsCompletedDelegate = null; m_AutoSettingsAbortedDelegate = null;
        m_LiveFiberDetectedDelegate = null; m_AutoSettingsStartedDelegate = null; m_FirstConnectorCheckStartedDelegate = null;
    }
}
