/*
 * Connects COM connection-point events from instrument objects to .NET code. Each event interface
 * has a sealed provider that wraps an object exposing IConnectionPointContainer. The provider's
 * constructor only stores that container. Init then looks up the connection point for a fixed
 * interface identifier and creates an empty list of sink helpers, and Dispose runs Finalize before
 * telling the garbage collector to skip the finalizer. Sink helper classes implement the event
 * interfaces on the .NET side and carry a cookie field; the test-configuration helper also
 * forwards each incoming event to a delegate when one is set. Providers share no state with each
 * other.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
#pragma warning disable 0108
namespace Ralsanex.Protocol.Instrument.Interop {
/// <summary>
/// ClassInterfaceType.None means COM reaches this helper only through the interfaces it implements,
/// with no generated class interface; FHidden marks the type as hidden in the type library, so
/// object browsers do not list it.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ISdtConfigurationRxEvents_SinkHelper : ISdtConfigurationRxEvents {
    /// <summary>
    /// Public, so the provider that owns this helper can read and write it without an accessor; it
    /// stays zero until something assigns it.
    /// </summary>
    public int m_dwCookie;
    /// <summary>
    /// Internal constructor: code outside this assembly cannot create a helper, even though the
    /// type itself is public.
    /// </summary>
    internal ISdtConfigurationRxEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class ISdtConfigurationRxEvents_EventProvider : ISdtConfigurationRxEvents_Event, IDisposable {
    /// <summary>
    /// Resolves the connection point for one event interface. It must run after the constructor has
    /// stored the container, because it dereferences m_ConnectionPointContainer; if that field is
    /// null, this throws NullReferenceException.
    /// </summary>
    private void Init() {
        // Initialised to null so the out argument has a defined value in the source, although
        // FindConnectionPoint always assigns it.
        IConnectionPoint connectionPoint = null;
        // Guid(byte[]) needs exactly 16 bytes and throws ArgumentException for any other length.
        // The first three groups are read little-endian, so leading bytes 01 02 03 04 would print
        // as 04030201.
        Guid guid = new Guid(new byte[] {
            122, 127, 130, 104, 76, 141, 171, 78, 171, 110, 
            76, 228, 99, 222, 24, 123
        });
        // The ComTypes declaration returns void, so a failing HRESULT, for example when the
        // container does not support this interface, is raised as a COMException, and neither
        // field below is assigned.
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        // Assigned only after the lookup succeeds, so m_ConnectionPoint is either null (Init not
        // yet run, or failed) or the point the container returned.
        m_ConnectionPoint = connectionPoint;
        // Each call replaces the list, so a second call to Init drops any helpers the old list
        // held.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    /// <summary>
    /// Set once by the constructor; every connection-point lookup goes through it.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Null until Init completes.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    /// <summary>
    /// Untyped ArrayList that is null until Init runs, so any code that walks it must come after
    /// Init.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public ISdtConfigurationRxEvents_EventProvider(object container) {
        // For a COM object, this cast queries for IConnectionPointContainer and throws
        // InvalidCastException if the object does not support it; a null argument passes the cast
        // and leaves the field null.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        // Runs the provider's Finalize teardown directly, so the connection-point state is
        // released when Dispose is called, not whenever the collector gets to it.
        Finalize();
        // Stops the garbage collector from running the finalizer again after Dispose has already
        // done that work.
        GC.SuppressFinalize(this);
    }
}
/// <summary>
/// The attribute pair matches every other sink helper here; the order of attributes on a
/// declaration has no effect.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IStreamControllerThresholdInjectionEvents_SinkHelper : IStreamControllerThresholdInjectionEvents {
    /// <summary>
    /// The cookie is a plain int field with no synchronisation, so concurrent writers must
    /// coordinate outside this class.
    /// </summary>
    public int m_dwCookie;
    internal IStreamControllerThresholdInjectionEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class IStreamControllerThresholdInjectionEvents_EventProvider : IStreamControllerThresholdInjectionEvents_Event, IDisposable {
    /// <summary>
    /// Same lookup sequence as the other providers; only the 16-byte identifier differs, and that
    /// identifier alone selects which connection point is returned.
    /// </summary>
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            233, 243, 108, 183, 170, 243, 182, 75, 190, 166, 
            158, 97, 124, 223, 109, 29
        });
        // The identifier is passed by ref because the interop signature declares it that way; the
        // Guid is a local copy, so the call cannot change any shared value.
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Construction never contacts the connection point, so it can succeed even when the container
    /// lacks this event interface; that failure appears later, in Init.
    /// </summary>
    public IStreamControllerThresholdInjectionEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        // Dispose has no guard flag, so whether a second call is harmless depends entirely on what
        // Finalize does with already-released state.
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class IPcsInjectionEvents_SinkHelper : IPcsInjectionEvents {
    public int m_dwCookie;
    internal IPcsInjectionEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class IPcsInjectionEvents_EventProvider : IPcsInjectionEvents_Event, IDisposable {
    /// <summary>
    /// The connection point and the helper list are set together at the end, so after a successful
    /// Init both are non-null.
    /// </summary>
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            46, 58, 172, 144, 159, 153, 76, 65, 138, 2, 
            162, 251, 235, 84, 172, 78
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// The parameter is typed object so callers can pass a raw runtime-callable wrapper; type
    /// checking happens only at the cast.
    /// </summary>
    public IPcsInjectionEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IRFC2544TestStatisticEvents_SinkHelper : IRFC2544TestStatisticEvents {
    /// <summary>
    /// A fresh helper always starts with a cookie of zero; the constructor sets it explicitly, even
    /// though zero is already the default for an int field.
    /// </summary>
    public int m_dwCookie;
    internal IRFC2544TestStatisticEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class IRFC2544TestStatisticEvents_EventProvider : IRFC2544TestStatisticEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            114, 228, 117, 217, 213, 179, 43, 77, 160, 192, 
            143, 184, 241, 255, 8, 237
        });
        // Only this line talks to the COM object; the lines after it touch managed fields only.
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// The container reference is held for the provider's lifetime; this class never releases it.
    /// </summary>
    public IRFC2544TestStatisticEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class IRFC2544FrameLossThresholdInjectionEvents_SinkHelper : IRFC2544FrameLossThresholdInjectionEvents {
    public int m_dwCookie;
    internal IRFC2544FrameLossThresholdInjectionEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class IRFC2544FrameLossThresholdInjectionEvents_EventProvider : IRFC2544FrameLossThresholdInjectionEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        // A new byte array and Guid are built on every Init call; nothing is cached between calls.
        Guid guid = new Guid(new byte[] {
            27, 28, 67, 42, 128, 199, 121, 76, 180, 128, 
            134, 174, 87, 211, 121, 147
        });
        // If this throws, m_aEventSinkHelpers keeps whatever value it had before.
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public IRFC2544FrameLossThresholdInjectionEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ISdtThresholdInjectionRxEvents_SinkHelper : ISdtThresholdInjectionRxEvents {
    public int m_dwCookie;
    internal ISdtThresholdInjectionRxEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class ISdtThresholdInjectionRxEvents_EventProvider : ISdtThresholdInjectionRxEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            129, 153, 127, 136, 192, 102, 5, 70, 160, 203, 
            0, 72, 176, 177, 144, 53
        });
        // A container can expose many connection points; the identifier decides which one is
        // returned.
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public ISdtThresholdInjectionRxEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    /// <summary>
    /// Dispose comes from IDisposable, so a using statement around a provider calls it on scope
    /// exit, including when an exception leaves the block.
    /// </summary>
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ISatGlobalStatisticTxEvents_SinkHelper : ISatGlobalStatisticTxEvents {
    public int m_dwCookie;
    internal ISatGlobalStatisticTxEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class ISatGlobalStatisticTxEvents_EventProvider : ISatGlobalStatisticTxEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        // All providers build their identifier inline rather than from a shared constant, so each
        // identifier lives next to the lookup that uses it.
        Guid guid = new Guid(new byte[] {
            113, 119, 148, 147, 36, 236, 204, 74, 158, 92, 
            15, 181, 40, 244, 201, 222
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public ISatGlobalStatisticTxEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ITrafficStreamInjectionEvents_SinkHelper : ITrafficStreamInjectionEvents {
    public int m_dwCookie;
    internal ITrafficStreamInjectionEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class ITrafficStreamInjectionEvents_EventProvider : ITrafficStreamInjectionEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            77, 21, 139, 15, 161, 169, 93, 68, 162, 109, 
            169, 156, 22, 246, 21, 18
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public ITrafficStreamInjectionEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ISoftwareOptionStatisticEvents_SinkHelper : ISoftwareOptionStatisticEvents {
    public int m_dwCookie;
    internal ISoftwareOptionStatisticEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class ISoftwareOptionStatisticEvents_EventProvider : ISoftwareOptionStatisticEvents_Event, IDisposable {
    /// <summary>
    /// The same three-field layout repeats here: container, connection point, helper list.
    /// </summary>
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            45, 124, 206, 184, 46, 147, 95, 78, 133, 98, 
            54, 164, 235, 189, 210, 129
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public ISoftwareOptionStatisticEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class IStreamControllerInjectionEvents_SinkHelper : IStreamControllerInjectionEvents {
    public int m_dwCookie;
    internal IStreamControllerInjectionEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class IStreamControllerInjectionEvents_EventProvider : IStreamControllerInjectionEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            234, 51, 239, 37, 10, 0, 94, 67, 145, 84, 
            140, 189, 90, 40, 215, 75
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    /// <summary>
    /// One list per provider, so helpers registered on one event interface never mix with those of
    /// another.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public IStreamControllerInjectionEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IRFC2544FlowStatisticEvents_SinkHelper : IRFC2544FlowStatisticEvents {
    public int m_dwCookie;
    internal IRFC2544FlowStatisticEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class IRFC2544FlowStatisticEvents_EventProvider : IRFC2544FlowStatisticEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            156, 45, 92, 110, 152, 44, 186, 67, 166, 91, 
            190, 1, 34, 18, 67, 118
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    /// <summary>
    /// Elements are stored as object, so reading them back requires a cast to the matching sink
    /// helper type.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public IRFC2544FlowStatisticEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class IRFC2544FrameLossStatisticListEvents_SinkHelper : IRFC2544FrameLossStatisticListEvents {
    public int m_dwCookie;
    internal IRFC2544FrameLossStatisticListEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class IRFC2544FrameLossStatisticListEvents_EventProvider : IRFC2544FrameLossStatisticListEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            78, 164, 194, 76, 149, 80, 138, 64, 142, 195, 
            196, 213, 112, 229, 91, 183
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Two providers built over the same container are independent: each does its own lookup and
    /// keeps its own list.
    /// </summary>
    public IRFC2544FrameLossStatisticListEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IEthernetPortStatisticEvents_SinkHelper : IEthernetPortStatisticEvents {
    public int m_dwCookie;
    internal IEthernetPortStatisticEvents_SinkHelper() {
        m_dwCookie = 0;
    }
}
internal sealed partial class IEthernetPortStatisticEvents_EventProvider : IEthernetPortStatisticEvents_Event, IDisposable {
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            30, 218, 13, 123, 26, 183, 72, 73, 140, 232, 
            51, 253, 142, 218, 125, 234
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        // Replacing the list here does not release helpers that were attached through the old one.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public IEthernetPortStatisticEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
internal sealed partial class IRFC2544BackToBackTestConfigurationEvents_EventProvider : IRFC2544BackToBackTestConfigurationEvents_Event, IDisposable {
    /// <summary>
    /// This provider follows the same lookup, list and dispose pattern as the others in this
    /// namespace.
    /// </summary>
    private void Init() {
        IConnectionPoint connectionPoint = null;
        Guid guid = new Guid(new byte[] {
            121, 174, 5, 159, 93, 174, 170, 79, 163, 60, 
            241, 19, 28, 221, 86, 3
        });
        m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    public IRFC2544BackToBackTestConfigurationEvents_EventProvider(object container) {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
    }
    /// <summary>
    /// As in every provider here, Finalize runs before SuppressFinalize; if Finalize throws, the
    /// finalizer stays registered and may run again later.
    /// </summary>
    public void Dispose() {
        Finalize();
        GC.SuppressFinalize(this);
    }
}
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ITestConfigurationEvents_SinkHelper : ITestConfigurationEvents {
    /// <summary>
    /// Starts at zero in the constructor, like the cookie in every other helper.
    /// </summary>
    public int m_dwCookie;
    /// <summary>
    /// One public delegate field per event method; each stays null until assigned, and the matching
    /// event is dropped while it is null.
    /// </summary>
    public ITestConfigurationEvents_NodeAddedEventHandler m_NodeAddedDelegate;
    public ITestConfigurationEvents_NodeRemovedEventHandler m_NodeRemovedDelegate;
    public ITestConfigurationEvents_NodeChangedEventHandler m_NodeChangedDelegate;
    /// <summary>
    /// Called when the COM source raises NodeAdded; the argument is passed on unchanged as an
    /// object, with no type check.
    /// </summary>
    public void NodeAdded(object NodeInfo) {
        // The null check means an event that arrives before any handler is set is ignored rather
        // than throwing NullReferenceException. The field is read twice, so a concurrent write
        // between the check and the call can still leave null here.
        if (m_NodeAddedDelegate != null)
            m_NodeAddedDelegate(NodeInfo);
    }
    /// <summary>
    /// Forwards nodeInfo to the removal handler if one is set; nothing is returned to the COM
    /// caller.
    /// </summary>
    public void NodeRemoved(object nodeInfo) {
        if (m_NodeRemovedDelegate != null)
            m_NodeRemovedDelegate(nodeInfo);
    }
    /// <summary>
    /// Both arguments go to the handler in the order received: the node information first, then the
    /// change value.
    /// </summary>
    public void NodeChanged(object NodeInfo, object nodeChanged) {
        if (m_NodeChangedDelegate != null)
            m_NodeChangedDelegate(NodeInfo, nodeChanged);
    }
    /// <summary>
    /// All three delegate fields are cleared explicitly, so a new helper forwards nothing until a
    /// handler is assigned.
    /// </summary>
    internal ITestConfigurationEvents_SinkHelper() {
        m_dwCookie = 0;
        m_NodeAddedDelegate = null;
        m_NodeRemovedDelegate = null;
        m_NodeChangedDelegate = null;
    }
}
}
