namespace Ralsanex.Protocol.Design.Instrument
{
    using Ralsanex.Protocol.Instrument.Interop;

    /// <summary>
    /// This class encapsulate a pair: datapath and instance. A datapath instance represents a service operating 
    /// on a specific part of a datapath. For exemple, a datapath instance can represent a service running
    /// on a whole datapath where another datapath instance will run a service on only one port.
    /// </summary>
    public class DatapathInterfacePair
    {
        // The data path that holds the instance.
        private string m_datapath = string.Empty;

        // The instance that is running at the datapath's level.
        private object m_instance = null;

        ///<summary>
        /// Constructor
        ///</summary>
        public DatapathInterfacePair(string datapath, object instance)
        {
            m_datapath = datapath;
            m_instance = instance;
        }

        #region Properties
        /// <summary>
        /// Gets the instance on a datapath.
        /// </summary>
        public object Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Gets the datapath.
        /// </summary>
        public string Datapath
        {
            get { return m_datapath; }
        }
        #endregion
    }
}
