/*
 * Wraps the instrument's regenerator-section COM interfaces in .NET classes that forward each
 * member to a held COM reference, turning returned COM lists, errors and alarms into .NET wrapper
 * objects. Each wrapper's OnNotifyUpdate override builds a matching EventArgs type and hands it to
 * the base class's OnBaseNotifyUpdate. Those EventArgs types implement the same interface, but
 * every member throws NotImplementedException. A shim class for each event type wraps a handler
 * and posts the call to the target's thread when the target is an ISynchronizeInvoke that reports
 * InvokeRequired. Two list classes copy a COM integer list into a zero-based IntList and then
 * release the COM object completely. In the wrapper classes, methods named Get... carry
 * RecordableAttribute(false), while the Set... methods and the properties do not.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 
{
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;


/// <summary>
/// Exposes error type per generation mode, alarm type, trace text, trace format and trace status by
/// forwarding each member to the COM object; unlike the other wrappers here, it derives from
/// BaseInjection rather than BaseObject.
/// </summary>
public class RegeneratorSectionInjection : BaseInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjection
{

//################################################
// Class Implementation
//################################################

private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjection comObject;

/// <summary>
/// Internal, so only code in this assembly builds the wrapper. The same COM reference goes to
/// BaseInjection and is also kept here, typed as the specific interface, so each member can call it
/// directly.
/// </summary>
internal RegeneratorSectionInjection(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjection comObject) : base(comObject) 
{
    this.comObject = comObject;
}

/// <summary>
/// Raises the update through the base class with a fresh RegeneratorSectionInjectionEventArgs built
/// on every notification; all of that argument's interface members throw NotImplementedException,
/// so reading a value from it inside a handler throws.
/// </summary>
[RecordableAttribute(false)]
protected override void OnNotifyUpdate(string updatedObjectXml) 
{
    RegeneratorSectionInjectionEventArgs e = new RegeneratorSectionInjectionEventArgs();
    // OnBaseNotifyUpdate is the base class's raise path; this override only chooses the argument
    // type.
    OnBaseNotifyUpdate(e);
}

//################################################
// .NET friendly interface Implementation
//################################################

[RecordableAttribute(false)]
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType GetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode) 
{

        // Returns the enum straight from COM with no conversion; a failing COM call surfaces as an
        // exception from the interop layer rather than as a return value.
        return comObject.GetErrorType(errorInjectionMode);
}

public void SetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType errorType) 
{

        // Both enums pass through unchanged; nothing here checks errorType against what
        // GetAvailableErrorTypes reports for the mode, so any such check is up to the COM object.
        comObject.SetErrorType(errorInjectionMode, errorType);
}

/// <summary>
/// Both accessors go straight to COM with no cached copy, so each read reflects the COM object's
/// value at that moment.
/// </summary>
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
{
    set 
    { 
        comObject.TraceFormat = value; 
    }
    get 
    { 
        return comObject.TraceFormat; 
    }
}

[RecordableAttribute(false)]
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode) 
{
        // Wraps the COM list in a new ErrorTypeList, returned through the ComErrorTypeList
        // interface; every call builds a separate wrapper, so two calls give two distinct objects.
        return new Ralsanex.Protocol.SonetSdh.Instrument8100.ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
}

[RecordableAttribute(false)]
public string GetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat) 
{

        // Passes traceFormat to COM and returns its string unchanged; this wrapper does no
        // conversion between formats.
        return comObject.GetTrace(traceFormat);
}

public void SetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace) 
{

        // trace is passed as given, including null or empty, so any length or content check rests
        // with the COM object.
        comObject.SetTrace(traceFormat, trace);
}

[RecordableAttribute(false)]
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes() 
{
        // Same pattern as GetAvailableErrorTypes: a new AlarmTypeList around the COM list on every
        // call.
        return new Ralsanex.Protocol.SonetSdh.Instrument8100.AlarmTypeList(comObject.GetAvailableAlarmTypes());
}

/// <summary>
/// Like TraceFormat, reads and writes pass through to COM with no local state.
/// </summary>
public bool TraceStatus
{
    set 
    { 
        comObject.TraceStatus = value; 
    }
    get 
    { 
        return comObject.TraceStatus; 
    }
}

/// <summary>
/// A single value for the object, unlike the error type, which GetErrorType and SetErrorType key by
/// generation mode.
/// </summary>
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType AlarmType
{
    set 
    { 
        comObject.AlarmType = value; 
    }
    get 
    { 
        return comObject.AlarmType; 
    }
}

[RecordableAttribute(false)]
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats() 
{
        // Returns a new TraceFormatList around the COM result on each call.
        return new Ralsanex.Protocol.SonetSdh.Instrument8100.TraceFormatList(comObject.GetAvailableTraceFormats());
}
}

/// <summary>
/// Event data for RegeneratorSectionInjection updates. Marked Serializable, so instances can be
/// copied across serialization boundaries.
/// </summary>
[Serializable]
public class RegeneratorSectionInjectionEventArgs : BaseInjectionEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjection
{

//################################################
// Class Implementation
//################################################

public RegeneratorSectionInjectionEventArgs() : base() {}

//################################################
// .NET friendly interface Implementation
//################################################

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType GetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode) 
{
    // Every interface member of this argument type throws in the same way, including both
    // accessors of each property below.
    throw new System.NotImplementedException();
}

public void SetErrorType(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType errorType) 
{
    throw new System.NotImplementedException();
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
{
    set 
    { 
        throw new System.NotImplementedException();
    }
    get 
    { 
        throw new System.NotImplementedException();
    }
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode) 
{
    throw new System.NotImplementedException();
}

public string GetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat) 
{
    throw new System.NotImplementedException();
}

public void SetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace) 
{
    throw new System.NotImplementedException();
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes() 
{
    throw new System.NotImplementedException();
}

public bool TraceStatus
{
    set 
    { 
        throw new System.NotImplementedException();
    }
    get 
    { 
        throw new System.NotImplementedException();
    }
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType AlarmType
{
    set 
    { 
        throw new System.NotImplementedException();
    }
    get 
    { 
        throw new System.NotImplementedException();
    }
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats() 
{
    throw new System.NotImplementedException();
}
}

/// <summary>
/// Wraps one typed handler so that notifications reach it on the thread it needs. Deriving from
/// MarshalByRefObject means a caller in another application domain gets a proxy to this shim rather
/// than a copy.
/// </summary>
public sealed class RegeneratorSectionInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
{
    private RegeneratorSectionInjectionNotifyUpdateEventHandler notifyUpdate;

    /// <summary>
    /// Private, so CreateEventHandler is the only way to build a shim. Combining into the null
    /// field leaves notifyUpdate equal to target; if target is null, the field stays null and the
    /// first OnNotifyUpdate throws NullReferenceException when it reads notifyUpdate.Target.
    /// </summary>
    private RegeneratorSectionInjectionNotifyUpdateEventHandlerShim(RegeneratorSectionInjectionNotifyUpdateEventHandler target) 
    { 
        notifyUpdate += target; 
    }
    
    public void OnNotifyUpdate(Object sender, RegeneratorSectionInjectionEventArgs e)
    {
        // Delegate.Target is the instance the handler method is bound to, or null for a static
        // method, so a static handler always takes the direct path; for a multicast target, only
        // the last entry's instance is checked.
        ISynchronizeInvoke isi = notifyUpdate.Target as ISynchronizeInvoke;
            
        // When the target implements ISynchronizeInvoke and reports InvokeRequired, the delegate
        // is posted to the target's thread with the target's BeginInvoke and this method returns
        // without waiting for the handler. Otherwise the handler runs synchronously, and any
        // exception it throws reaches the raiser.
        if (isi != null && isi.InvokeRequired) //Check if we need to synchronize this call
            isi.BeginInvoke(notifyUpdate, new object[] { sender, e });
        else //Synchronize not required so emit directly
            notifyUpdate(sender, e);
    }

    /// <summary>
    /// Callers subscribe the returned delegate in place of target. It is bound to a new shim's
    /// OnNotifyUpdate, so each call allocates a separate shim, and removing target from an event
    /// does not remove this delegate; the returned delegate itself must be kept for unsubscribing.
    /// </summary>
    public static RegeneratorSectionInjectionNotifyUpdateEventHandler CreateEventHandler(
                RegeneratorSectionInjectionNotifyUpdateEventHandler target)
    {
        RegeneratorSectionInjectionNotifyUpdateEventHandlerShim shim = 
        new RegeneratorSectionInjectionNotifyUpdateEventHandlerShim(target);

        return new RegeneratorSectionInjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
    }
}

/// <summary>
/// Forwards TIM monitoring status, expected trace format and expected trace text to the COM object,
/// using the same forwarding pattern as RegeneratorSectionInjection but deriving from BaseObject.
/// </summary>
public class RegeneratorSectionInjectionRx : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjectionRx
{

//################################################
// Class Implementation
//################################################

private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjectionRx comObject;

/// <summary>
/// Internal constructor; the COM reference goes both to BaseObject and to the typed readonly field
/// used by every member below.
/// </summary>
internal RegeneratorSectionInjectionRx(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjectionRx comObject) : base(comObject) 
{
    this.comObject = comObject;
}

/// <summary>
/// Same update path as the injection wrapper, with a new RegeneratorSectionInjectionRxEventArgs
/// carried on each notification.
/// </summary>
[RecordableAttribute(false)]
protected override void OnNotifyUpdate(string updatedObjectXml) 
{
    RegeneratorSectionInjectionRxEventArgs e = new RegeneratorSectionInjectionRxEventArgs();
    OnBaseNotifyUpdate(e);
}

//################################################
// .NET friendly interface Implementation
//################################################

public bool TimMonitoringStatus
{
    set 
    { 
        comObject.TimMonitoringStatus = value; 
    }
    get 
    { 
        return comObject.TimMonitoringStatus; 
    }
}

/// <summary>
/// A stand-alone property, while GetExpectedTrace and SetExpectedTrace take their format as an
/// argument; nothing in this class ties the two together.
/// </summary>
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat ExpectedTraceFormat
{
    set 
    { 
        comObject.ExpectedTraceFormat = value; 
    }
    get 
    { 
        return comObject.ExpectedTraceFormat; 
    }
}

[RecordableAttribute(false)]
public string GetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat) 
{

        // Passes the format through and returns the COM string unchanged.
        return comObject.GetExpectedTrace(traceFormat);
}

public void SetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace) 
{

        // No validation in this layer; null or empty trace strings reach COM as given.
        comObject.SetExpectedTrace(traceFormat, trace);
}

[RecordableAttribute(false)]
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats() 
{
        // A new TraceFormatList around the COM result on each call, as in
        // RegeneratorSectionInjection.
        return new Ralsanex.Protocol.SonetSdh.Instrument8100.TraceFormatList(comObject.GetAvailableTraceFormats());
}
}

/// <summary>
/// Event data for RegeneratorSectionInjectionRx updates; all of its interface members throw
/// NotImplementedException.
/// </summary>
[Serializable]
public class RegeneratorSectionInjectionRxEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjectionRx
{

//################################################
// Class Implementation
//################################################

public RegeneratorSectionInjectionRxEventArgs() : base() {}

//################################################
// .NET friendly interface Implementation
//################################################

public bool TimMonitoringStatus
{
    set 
    { 
        throw new System.NotImplementedException();
    }
    get 
    { 
        throw new System.NotImplementedException();
    }
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat ExpectedTraceFormat
{
    set 
    { 
        throw new System.NotImplementedException();
    }
    get 
    { 
        throw new System.NotImplementedException();
    }
}

public string GetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat) 
{
    throw new System.NotImplementedException();
}

public void SetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace) 
{
    throw new System.NotImplementedException();
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats() 
{
    throw new System.NotImplementedException();
}
}

/// <summary>
/// Same threading shim as for RegeneratorSectionInjection, typed for the Rx handler and its event
/// args.
/// </summary>
public sealed class RegeneratorSectionInjectionRxNotifyUpdateEventHandlerShim : MarshalByRefObject
{
    private RegeneratorSectionInjectionRxNotifyUpdateEventHandler notifyUpdate;

    private RegeneratorSectionInjectionRxNotifyUpdateEventHandlerShim(RegeneratorSectionInjectionRxNotifyUpdateEventHandler target) 
    { 
        notifyUpdate += target; 
    }
    
    public void OnNotifyUpdate(Object sender, RegeneratorSectionInjectionRxEventArgs e)
    {
        // Evaluated on every notification rather than once at construction, so InvokeRequired
        // reflects the calling thread of each individual call.
        ISynchronizeInvoke isi = notifyUpdate.Target as ISynchronizeInvoke;
            
        if (isi != null && isi.InvokeRequired) //Check if we need to synchronize this call
            isi.BeginInvoke(notifyUpdate, new object[] { sender, e });
        else //Synchronize not required so emit directly
            notifyUpdate(sender, e);
    }

    public static RegeneratorSectionInjectionRxNotifyUpdateEventHandler CreateEventHandler(
                RegeneratorSectionInjectionRxNotifyUpdateEventHandler target)
    {
        RegeneratorSectionInjectionRxNotifyUpdateEventHandlerShim shim = 
        new RegeneratorSectionInjectionRxNotifyUpdateEventHandlerShim(target);

        // The returned delegate, not target, is what must be subscribed and later unsubscribed.
        return new RegeneratorSectionInjectionRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
    }
}

/// <summary>
/// Reads and writes individual Oh bytes selected by ERegeneratorSectionOhByte as int values, and
/// resets them through RestoreDefaultOhBytes; every call goes straight to COM.
/// </summary>
public class RegeneratorSectionOhInjection : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhInjection
{

//################################################
// Class Implementation
//################################################

private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhInjection comObject;

internal RegeneratorSectionOhInjection(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhInjection comObject) : base(comObject) 
{
    this.comObject = comObject;
}

/// <summary>
/// Raises updates with a new RegeneratorSectionOhInjectionEventArgs through the base class's
/// OnBaseNotifyUpdate.
/// </summary>
[RecordableAttribute(false)]
protected override void OnNotifyUpdate(string updatedObjectXml) 
{
    RegeneratorSectionOhInjectionEventArgs e = new RegeneratorSectionOhInjectionEventArgs();
    OnBaseNotifyUpdate(e);
}

//################################################
// .NET friendly interface Implementation
//################################################

[RecordableAttribute(false)]
public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte ohByte) 
{

        // The value comes back as int; this layer neither narrows nor masks it.
        return comObject.GetOhByte(ohByte);
}

public void SetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte ohByte, int ohByteValue) 
{

        // ohByteValue is passed as an int with no range check here, so values outside a byte's 0
        // to 255 range reach the COM object unchanged and any limit is up to it.
        comObject.SetOhByte(ohByte, ohByteValue);
}

public void RestoreDefaultOhBytes() 
{

        // Resets through COM; a later GetOhByte reads whatever COM then holds, since this wrapper
        // caches nothing.
        comObject.RestoreDefaultOhBytes();
}
}

/// <summary>
/// Event data for RegeneratorSectionOhInjection updates; its three interface members throw
/// NotImplementedException.
/// </summary>
[Serializable]
public class RegeneratorSectionOhInjectionEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhInjection
{

//################################################
// Class Implementation
//################################################

public RegeneratorSectionOhInjectionEventArgs() : base() {}

//################################################
// .NET friendly interface Implementation
//################################################

public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte ohByte) 
{
    throw new System.NotImplementedException();
}

public void SetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte ohByte, int ohByteValue) 
{
    throw new System.NotImplementedException();
}

public void RestoreDefaultOhBytes() 
{
    throw new System.NotImplementedException();
}
}

/// <summary>
/// Same threading shim, typed for RegeneratorSectionOhInjection handlers.
/// </summary>
public sealed class RegeneratorSectionOhInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
{
    private RegeneratorSectionOhInjectionNotifyUpdateEventHandler notifyUpdate;

    private RegeneratorSectionOhInjectionNotifyUpdateEventHandlerShim(RegeneratorSectionOhInjectionNotifyUpdateEventHandler target) 
    { 
        notifyUpdate += target; 
    }
    
    public void OnNotifyUpdate(Object sender, RegeneratorSectionOhInjectionEventArgs e)
    {
        ISynchronizeInvoke isi = notifyUpdate.Target as ISynchronizeInvoke;
            
        if (isi != null && isi.InvokeRequired) //Check if we need to synchronize this call
            isi.BeginInvoke(notifyUpdate, new object[] { sender, e });
        else //Synchronize not required so emit directly
            notifyUpdate(sender, e);
    }

    public static RegeneratorSectionOhInjectionNotifyUpdateEventHandler CreateEventHandler(
                RegeneratorSectionOhInjectionNotifyUpdateEventHandler target)
    {
        RegeneratorSectionOhInjectionNotifyUpdateEventHandlerShim shim = 
        new RegeneratorSectionOhInjectionNotifyUpdateEventHandlerShim(target);

        return new RegeneratorSectionOhInjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
    }
}

/// <summary>
/// The class-level RecordableAttribute(false) covers the whole type, unlike the wrappers above,
/// which mark only their Get methods. The only member offered is a read, GetOhByte, with no setter
/// or reset.
/// </summary>
[RecordableAttribute(false)]
public class RegeneratorSectionOhStatisticRx : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhStatisticRx
{

//################################################
// Class Implementation
//################################################

private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhStatisticRx comObject;

internal RegeneratorSectionOhStatisticRx(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhStatisticRx comObject) : base(comObject) 
{
    this.comObject = comObject;
}

/// <summary>
/// Same update path as the other wrappers, carrying a new RegeneratorSectionOhStatisticRxEventArgs.
/// </summary>
[RecordableAttribute(false)]
protected override void OnNotifyUpdate(string updatedObjectXml) 
{
    RegeneratorSectionOhStatisticRxEventArgs e = new RegeneratorSectionOhStatisticRxEventArgs();
    OnBaseNotifyUpdate(e);
}

//################################################
// .NET friendly interface Implementation
//################################################

[RecordableAttribute(false)]
public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte ohByte) 
{

        // Returns the COM int unchanged, the same read as RegeneratorSectionOhInjection.GetOhByte.
        return comObject.GetOhByte(ohByte);
}
}

/// <summary>
/// Event data for RegeneratorSectionOhStatisticRx updates; GetOhByte throws
/// NotImplementedException.
/// </summary>
[Serializable]
public class RegeneratorSectionOhStatisticRxEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionOhStatisticRx
{

//################################################
// Class Implementation
//################################################

public RegeneratorSectionOhStatisticRxEventArgs() : base() {}

//################################################
// .NET friendly interface Implementation
//################################################

public int GetOhByte(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionOhByte ohByte) 
{
    throw new System.NotImplementedException();
}
}

/// <summary>
/// Same threading shim, typed for RegeneratorSectionOhStatisticRx handlers.
/// </summary>
public sealed class RegeneratorSectionOhStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
{
    private RegeneratorSectionOhStatisticRxNotifyUpdateEventHandler notifyUpdate;

    private RegeneratorSectionOhStatisticRxNotifyUpdateEventHandlerShim(RegeneratorSectionOhStatisticRxNotifyUpdateEventHandler target) 
    { 
        notifyUpdate += target; 
    }
    
    public void OnNotifyUpdate(Object sender, RegeneratorSectionOhStatisticRxEventArgs e)
    {
        ISynchronizeInvoke isi = notifyUpdate.Target as ISynchronizeInvoke;
            
        if (isi != null && isi.InvokeRequired) //Check if we need to synchronize this call
            isi.BeginInvoke(notifyUpdate, new object[] { sender, e });
        else //Synchronize not required so emit directly
            notifyUpdate(sender, e);
    }

    public static RegeneratorSectionOhStatisticRxNotifyUpdateEventHandler CreateEventHandler(
                RegeneratorSectionOhStatisticRxNotifyUpdateEventHandler target)
    {
        RegeneratorSectionOhStatisticRxNotifyUpdateEventHandlerShim shim = 
        new RegeneratorSectionOhStatisticRxNotifyUpdateEventHandlerShim(target);

        return new RegeneratorSectionOhStatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
    }
}

/// <summary>
/// Read-only view of the COM object: errors and alarms by type, plus trace format, trace text and
/// trace validity; no member writes back.
/// </summary>
public class RegeneratorSectionStatisticRx : BaseObject, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionStatisticRx
{

//################################################
// Class Implementation
//################################################

private readonly Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionStatisticRx comObject;

internal RegeneratorSectionStatisticRx(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionStatisticRx comObject) : base(comObject) 
{
    this.comObject = comObject;
}

/// <summary>
/// Raises updates with a new RegeneratorSectionStatisticRxEventArgs through the base class.
/// </summary>
[RecordableAttribute(false)]
protected override void OnNotifyUpdate(string updatedObjectXml) 
{
    RegeneratorSectionStatisticRxEventArgs e = new RegeneratorSectionStatisticRxEventArgs();
    OnBaseNotifyUpdate(e);
}

//################################################
// .NET friendly interface Implementation
//################################################

[RecordableAttribute(false)]
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType errorType) 
{
        // Each call wraps the COM result in a new Error, exposed through the ComError interface.
        return new Ralsanex.Protocol.SonetSdh.Instrument8100.Error(comObject.GetError(errorType));
}

[RecordableAttribute(false)]
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType alarmType) 
{
        // Likewise for alarms: a new Alarm around the COM value on every call.
        return new Ralsanex.Protocol.SonetSdh.Instrument8100.Alarm(comObject.GetAlarm(alarmType));
}

/// <summary>
/// Get-only here, unlike the writable TraceFormat on RegeneratorSectionInjection.
/// </summary>
public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
{
    get 
    { 
        return comObject.TraceFormat; 
    }
}

public string Trace
{
    get 
    { 
        return comObject.Trace; 
    }
}

/// <summary>
/// Read fresh from COM on each access, so separate reads of TraceFormat, Trace and
/// TraceValidityStatus may reflect different moments of the COM object's state.
/// </summary>
public bool TraceValidityStatus
{
    get 
    { 
        return comObject.TraceValidityStatus; 
    }
}
}

/// <summary>
/// Event data for RegeneratorSectionStatisticRx updates; every member, including the three property
/// getters, throws NotImplementedException.
/// </summary>
[Serializable]
public class RegeneratorSectionStatisticRxEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionStatisticRx
{

//################################################
// Class Implementation
//################################################

public RegeneratorSectionStatisticRxEventArgs() : base() {}

//################################################
// .NET friendly interface Implementation
//################################################

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionErrorType errorType) 
{
    throw new System.NotImplementedException();
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ERegeneratorSectionAlarmType alarmType) 
{
    throw new System.NotImplementedException();
}

public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
{
    get 
    { 
        throw new System.NotImplementedException();
    }
}

public string Trace
{
    get 
    { 
        throw new System.NotImplementedException();
    }
}

public bool TraceValidityStatus
{
    get 
    { 
        throw new System.NotImplementedException();
    }
}
}

/// <summary>
/// Same threading shim, typed for RegeneratorSectionStatisticRx handlers.
/// </summary>
public sealed class RegeneratorSectionStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
{
    private RegeneratorSectionStatisticRxNotifyUpdateEventHandler notifyUpdate;

    private RegeneratorSectionStatisticRxNotifyUpdateEventHandlerShim(RegeneratorSectionStatisticRxNotifyUpdateEventHandler target) 
    { 
        notifyUpdate += target; 
    }
    
    public void OnNotifyUpdate(Object sender, RegeneratorSectionStatisticRxEventArgs e)
    {
        ISynchronizeInvoke isi = notifyUpdate.Target as ISynchronizeInvoke;
            
        if (isi != null && isi.InvokeRequired) //Check if we need to synchronize this call
            isi.BeginInvoke(notifyUpdate, new object[] { sender, e });
        else //Synchronize not required so emit directly
            notifyUpdate(sender, e);
    }

    public static RegeneratorSectionStatisticRxNotifyUpdateEventHandler CreateEventHandler(
                RegeneratorSectionStatisticRxNotifyUpdateEventHandler target)
    {
        RegeneratorSectionStatisticRxNotifyUpdateEventHandlerShim shim = 
        new RegeneratorSectionStatisticRxNotifyUpdateEventHandlerShim(target);

        return new RegeneratorSectionStatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
    }
}

/// <summary>
/// A serializable IntList snapshot of a COM ISdhBackgroundList; once constructed it holds no COM
/// reference.
/// </summary>
[Serializable]
public class SdhBackgroundList: IntList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComSdhBackgroundList
{
    /// <summary>
    /// base(listToCopy.Count) sizes the IntList before copying, so a null listToCopy throws
    /// NullReferenceException before any work is done. After the copy, ReleaseComObject is called
    /// until its count reaches zero, which frees the runtime callable wrapper entirely, so neither
    /// the caller nor any other holder of that same wrapper can use listToCopy afterwards.
    /// </summary>
    public SdhBackgroundList(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ISdhBackgroundList listToCopy) : 
        base(listToCopy.Count)
    {

        // COM indexes run from 1 to Count and IntList slots from 0 to Count-1, hence i - 1: with
        // Count 3, COM items 1, 2 and 3 land in slots 0, 1 and 2. Count is read from COM again on
        // every loop test.
        for (int i=1; i<=listToCopy.Count; i++)
            SetValue(i - 1, listToCopy[i]);
        
        while (Marshal.ReleaseComObject((object)listToCopy) != 0);
    }
}

/// <summary>
/// Same snapshot pattern as SdhBackgroundList, for a COM ISdtLayerList.
/// </summary>
[Serializable]
public class SdtLayerList: IntList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComSdtLayerList
{
    /// <summary>
    /// As in SdhBackgroundList, the list is sized from Count, a null argument throws at once, and
    /// the COM object is fully released after the copy, so listToCopy must not be used once this
    /// returns.
    /// </summary>
    public SdtLayerList(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ISdtLayerList listToCopy) : 
        base(listToCopy.Count)
    {

        // Shifts each 1-based COM index down by one into the 0-based IntList, so COM item Count
        // ends up in slot Count-1.
        for (int i=1; i<=listToCopy.Count; i++)
            SetValue(i - 1, listToCopy[i]);
        
        while (Marshal.ReleaseComObject((object)listToCopy) != 0);
    }
}


} //end of namespace Ralsanex.Protocol.SonetSdh.Instrument8100
