/*
 * Holds a snapshot of a remote descriptor record. The constructor copies the address, connectivity
 * status, identifier and module status into readonly fields, then releases the interop record.
 * From then on the properties return only the stored copies.
 */
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rsc.Instrument
{
    public class RscRemoteDescriptor : ComRscRemoteDescriptor
    {
        private readonly string m_ipAddress; 
        
        private readonly EConnectivityStatus m_connectivityStatus; 
        
        private readonly string m_identifier; 
        
        private readonly string m_moduleStatus;

        /// <summary>
        /// All four reads must come before the release loop, which repeats the release call while
        /// it returns nonzero; the record is not read after that loop.
        /// </summary>
        public RscRemoteDescriptor(IRscRemoteDescriptor recordToCopy)
        {
                    m_ipAddress = recordToCopy.IpAddress;
        
                    m_connectivityStatus = recordToCopy.ConnectivityStatus;
        
                    m_identifier = recordToCopy.Identifier;
        
                    m_moduleStatus = recordToCopy.ModuleStatus;
        
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(recordToCopy) != 0);
        }

        #region IRscRemoteDescriptor Members

        
        public string IpAddress
        {
            get
            {
                return this.m_ipAddress;
            }
        }
        
        public EConnectivityStatus ConnectivityStatus
        {
            get
            {
                return this.m_connectivityStatus;
            }
        }
        
        public string Identifier
        {
            get
            {
                return this.m_identifier;
            }
        }
        
        public string ModuleStatus
        {
            get
            {
                return this.m_moduleStatus;
            }
        }
    
        #endregion
    } // End of RscRemoteDescriptor Class
} // End of Ralsanex.Protocol.Rsc.Instrument Namespace
