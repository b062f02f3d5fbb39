/*
 * Exposes network configuration result rows as a model element whose data always comes from
 * outside. The base is built with external gets enabled, and each read of Rows calls RowsCallback
 * inside LockingMechanism.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace Ralsanex.Protocol.Design.Presentation
{
    public class NetworkConfigurationResultTableModelElement : ModelElement, INetworkCongigurationResultTableModelElement
    {
        private GetNetworkDoubleResultRowsCallback m_rowsCallback;

		private List<NetworkConfigurationResultTableElement> m_rows = new List<NetworkConfigurationResultTableElement>();

        public NetworkConfigurationResultTableModelElement(SharedAccessKey accessKey) : base(true, accessKey)
        {
        }

        public GetNetworkDoubleResultRowsCallback RowsCallback
        {
            get { return m_rowsCallback; }
            set { m_rowsCallback = value; }
        }

        public ReadOnlyCollection<NetworkConfigurationResultTableElement> GetRows()
        {
            ReadOnlyCollection<NetworkConfigurationResultTableElement> rows;
            using (new LockingMechanism(this))
            {
                // RowsCallback must be assigned before Rows is read, because a null delegate
                // throws NullReferenceException. Its result is returned unchanged.
                rows = m_rowsCallback();
            }
            return rows;
        }

        #region INetworkCongigurationResultTableModelElement Members

        ReadOnlyCollection<NetworkConfigurationResultTableElement> INetworkCongigurationResultTableModelElement.Rows
        {
            get { return GetRows(); }
        }

        #endregion
    }
}
