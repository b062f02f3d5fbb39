/*
 * Hooks .NET event handlers to one event interface that a COM object exposes through connection
 * points. The constructor stores the object as a container. Init asks the container for the
 * connection point whose GUID is fixed here and starts an empty sink list.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    internal sealed partial class ITestInjectionEvents_EventProvider : ITestInjectionEvents_Event, System.IDisposable
    {
        
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        private ArrayList m_aEventSinkHelpers;
        
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Sets the connection point and a new empty sink list in the same step, so the two fields
        /// become non-null together.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmp = null;
            Guid g = new Guid(new byte[] {228, 122, 28, 246, 163, 78, 241, 72, 146, 25, 124, 19, 0, 157, 180, 234});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = ((UCOMIConnectionPoint)(tmp));
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// A non-null object lacking the container interface makes this cast throw
        /// InvalidCastException; null is stored as is.
        /// </summary>
        public ITestInjectionEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Does the finalization cleanup right away, then suppresses the finalizer so it cannot run
        /// a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
