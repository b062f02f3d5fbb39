using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Event args used when zone properties change.
    /// </summary>
    public class ZonePropertiesChangedEventArgs : EventArgs
    {
        private readonly string m_zoneName;
        private readonly ZoneProperties m_origZoneProperties;
        private readonly ZoneProperties m_updatedZoneProperties;

        /// <summary>
        /// Initializes a new instance of the ZonePropertiesChangedArgs class.
        /// </summary>
        /// <param name="zoneName">Name of the zone.</param>
        /// <param name="origProperties">The original properties.</param>
        /// <param name="updatedProperties">The updated properties.</param>
        public ZonePropertiesChangedEventArgs(string zoneName, ZoneProperties origProperties, ZoneProperties updatedProperties)
        {
            Guard.ThrowIfParamNull(zoneName, "zoneName");
            // Null is checked first so this Equals call cannot throw; together they reject both
            // null and empty names.
            Guard.ThrowIfTrue(zoneName.Equals(string.Empty), new ArgumentException("zoneName cannot be an empty string!", "zoneName"));
            // The original properties may be null, but the updated properties never can be.
            Guard.ThrowIfParamNull(updatedProperties, "updatedProperties");

            m_zoneName = zoneName;
            // Can be null, for example when there were no prior properties; handlers must check
            // for that.
            m_origZoneProperties = origProperties;
            m_updatedZoneProperties = updatedProperties;
        }

        /// <summary>
        /// The prior zone properties.
        /// </summary>
        public ZoneProperties OrigProperties
        {
            get { return m_origZoneProperties; }
        }

        /// <summary>
        /// The updated zone properties.
        /// </summary>
        public ZoneProperties UpdatedProperties
        {
            get { return m_updatedZoneProperties; }
        }

        /// <summary>
        /// The zone this refers to.
        /// </summary>
        public string ZoneName
        {
            get { return m_zoneName; }
        }
    }
}
