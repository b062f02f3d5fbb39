using System;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument.BaseApplication.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Keeps a remoted object alive by renewing its lease, each time for a full initial lease time.
    /// </summary>
    public sealed class RemotableObjectSponsor : IRemotableObjectSponsor, ISponsor
    {
        private MarshalByRefObject m_marshalByRefObject = null;

        /// <summary>
        /// Only one object is held; a second StartSponsoring call replaces the stored reference
        /// without unregistering from the earlier lease.
        /// </summary>
        void IRemotableObjectSponsor.StartSponsoring(MarshalByRefObject marshalByRefObject)
        {  
            m_marshalByRefObject = marshalByRefObject;
     
            ILease lease = RemotingServices.GetLifetimeService(m_marshalByRefObject) as ILease;
            
            // An object with no lease, such as one with infinite lifetime, needs no sponsor.
            if (null != lease)
            {
                // The Lease contains an interface that will allows parties that are managed lifetimes of these client
                // objects to register and unregister objects that perform the lease act of renewing the object on a regular basis.
                lease.Register(this);
            }
        
        }

        /// <summary>
        /// The lease is looked up from the stored object, not from the argument. It throws if
        /// StartSponsoring was never called.
        /// </summary>
        void IRemotableObjectSponsor.StopSponsoring(MarshalByRefObject marshalByRefObject)
        {
            Guard.ThrowIfParamNull(m_marshalByRefObject, "m_marshalByRefObject");           
            ILease lease = RemotingServices.GetLifetimeService(m_marshalByRefObject) as ILease;
    
            if (null != lease)
            {
                lease.Unregister(this);
            }
        }

        /// <summary>
        /// Asked each time the lease expires; the object then stays alive until it is unregistered.
        /// </summary>
        TimeSpan ISponsor.Renewal(ILease lease)
        {
            return lease.InitialLeaseTime;
        }
    }
}
