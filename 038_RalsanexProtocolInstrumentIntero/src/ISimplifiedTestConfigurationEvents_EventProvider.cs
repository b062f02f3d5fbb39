/*
 * Connects managed event subscribers to a COM source object's connection point. The constructor
 * stores the source as an IConnectionPointContainer, and Init then looks up the connection point
 * by its interface id and creates an empty sink-helper list. Init must run before the connection
 * point or the list is used. Missing-XML-comment warnings are turned off for this file.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;
    
    internal sealed partial class ISimplifiedTestConfigurationEvents_EventProvider : ISimplifiedTestConfigurationEvents_Event, IDisposable
    {
        /// <summary>
        /// Set in the constructor. A null source leaves it null, and Init would then fail.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        ArrayList m_aEventSinkHelpers;
        IConnectionPoint m_ConnectionPoint;
    
        /// <summary>
        /// A failing HRESULT from FindConnectionPoint surfaces as an exception, in which case
        /// neither field is assigned.
        /// </summary>
        void Init()
        {
            IConnectionPoint pCP;
            Guid tmpGuid = new Guid(new byte[] {
                99, 210, 159, 134, 3, 251, 187, 71, 153, 222, 0, 90, 176, 24, 179, 91 
            });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// A source that does not implement IConnectionPointContainer makes this cast throw.
        /// </summary>
        public ISimplifiedTestConfigurationEvents_EventProvider(object objSrc)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)objSrc;
        }
    
        /// <summary>
        /// SuppressFinalize after Finalize keeps the garbage collector from running the finalizer
        /// again for this object.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

    }
}
#pragma warning restore 1591
