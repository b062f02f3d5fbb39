/*
 * Holds the IP address, status text and remote ID of one remote entry, set once by the constructor
 * and exposed only through read-only properties.
 */
namespace Ralsanex.Protocol.Rsc.Presentation
{
    public class RemoteDescriptor
    {
        /// <summary>
        /// The empty-string initializers are always overwritten by the constructor, so passing null
        /// leaves the matching property null.
        /// </summary>
        private string m_ipAddress = string.Empty;
        private string m_status = string.Empty;
        private string m_remoteId = string.Empty;

        public RemoteDescriptor(string ipAddress, string status, string remoteId)
        {
            m_ipAddress = ipAddress;
            m_status = status;
            m_remoteId = remoteId;
        }

        public string IpAddress
        {
            get
            {
                return m_ipAddress;
            }
        }

        public string Status
        {
            get
            {
                return m_status;
            }
        }

        public string RemoteId
        {
            get
            {
                return m_remoteId;
            }
        }
    }
}
