/*
 * Receives NodeChanged, NodeRemoved and NodeAdded calls through ITestConfigurationEvents and
 * forwards each one unchanged to its own public delegate. When that delegate is null, the call is
 * ignored. Only this assembly can construct the object, but the three delegates and the cookie are
 * public fields that any code can set.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITestConfigurationEvents_SinkHelper : ITestConfigurationEvents
    {
        /// <summary>
        /// All three delegates start null, so no event reaches a handler until a delegate is
        /// assigned.
        /// </summary>
        public ITestConfigurationEvents_NodeChangedEventHandler m_NodeChangedDelegate = null;
        public ITestConfigurationEvents_NodeRemovedEventHandler m_NodeRemovedDelegate = null;
        public ITestConfigurationEvents_NodeAddedEventHandler m_NodeAddedDelegate = null;
        public int m_dwCookie;
        /// <summary>
        /// dataPathList and layerName pass through to the handler unchanged, and nothing is raised when no handler
        /// is set.
        /// </summary>
        public void NodeChanged(object dataPathList, int layerName)
        {
            if (m_NodeChangedDelegate != null)
            {
                m_NodeChangedDelegate(dataPathList, layerName);
                return ;
            }
        }
        /// <summary>
        /// This is the same pass-through as NodeChanged, but through m_NodeRemovedDelegate; a null
        /// delegate turns the call into a no-op.
        /// </summary>
        public void NodeRemoved(object dataPathList, int layerName)
        {
            if (m_NodeRemovedDelegate != null)
            {
                m_NodeRemovedDelegate(dataPathList, layerName);
                return ;
            }
        }
        /// <summary>
        /// Calls m_NodeAddedDelegate with the same two arguments, or does nothing when it is null.
        /// </summary>
        public void NodeAdded(object dataPathList, int layerName)
        {
            if (m_NodeAddedDelegate != null)
            {
                m_NodeAddedDelegate(dataPathList, layerName);
                return ;
            }
        }
        internal ITestConfigurationEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
