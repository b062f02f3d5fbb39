/*
 * Sets up COM event handling types for traffic stream video profile injection events. The provider
 * casts its source to a connection point container in the constructor. Init then finds the
 * connection point for a fixed interface GUID and starts a fresh sink-helper list. The sink helper
 * is a hidden COM-visible object with only a cookie field.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// ClassInterfaceType.None exposes the object to COM only through the event interface, and
    /// FHidden hides it from type library browsers.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITrafficStreamVideoProfileInjectionEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ITrafficStreamVideoProfileInjectionEvents
    {
        public int m_dwCookie;
        internal ITrafficStreamVideoProfileInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ITrafficStreamVideoProfileInjectionEvents_EventProvider : ITrafficStreamVideoProfileInjectionEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Null until Init; each Init call replaces it with a new empty list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            System.Guid g = new System.Guid(new byte[] {(byte)186, (byte)33, (byte)21, (byte)216, (byte)240, (byte)38, (byte)70, (byte)67, (byte)189, (byte)18, (byte)63, (byte)28, (byte)202, (byte)14, (byte)132, (byte)142});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ITrafficStreamVideoProfileInjectionEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            // Finalize runs directly, then SuppressFinalize stops the garbage collector from
            // finalizing this object again.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
