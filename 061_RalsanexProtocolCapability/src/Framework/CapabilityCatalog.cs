/*
 * Maps each capability interface type to one registered instance, and lookups use the same type
 * key as registration.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Capability.Framework
{
    internal class CapabilityCatalog : IConfigurableCapabilityCatalog
    {
        #region Member Variables
        private Dictionary<Type, ICapabilities> m_capabilitiesCatalog = new Dictionary<Type, ICapabilities>();
        #endregion

        #region ICapabilityConsumation
        public void AddCapabilities<T>(ICapabilities capabilities) where T : ICapabilities
        {
            // Dictionary.Add throws if a set is already registered under T.
            m_capabilitiesCatalog.Add(typeof(T), capabilities);
        }

        public T GetCapabilities<T>() where T : ICapabilities
        {
            ICapabilities capabilities;
            // An unregistered T leaves capabilities null, so callers get null back.
            m_capabilitiesCatalog.TryGetValue(typeof(T), out capabilities);
            return (T)capabilities;
        }
        #endregion
    }
}
