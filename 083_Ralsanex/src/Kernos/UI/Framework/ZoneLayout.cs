using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Named zones of a zone workspace. Each layout says how a zone's bounds are read against the
    /// workspace's size, and which bounds it accepts.
    /// </summary>
    public abstract class ZoneLayout
    {
        private readonly List<string> m_zoneNames = new List<string>();
        private readonly Dictionary<string, ZoneProperties> m_zones = new Dictionary<string, ZoneProperties>();

        public void AddZone(string name, Rectangle bounds)
        {
            AddZone(name, bounds, BorderStyle.None);
        }

        /// <summary>
        /// Adds a zone drawn with the given border.
        /// </summary>
        public void AddZone(string name, Rectangle bounds, BorderStyle borderStyle)
        {
            Guard.ThrowIfParamNull(name, "name");
            Guard.ThrowIfTrue(m_zones.ContainsKey(name), new ArgumentException("A zone with this name was already added.", "name"));
            Exception validationException;
            if (!ValidateBounds(name, bounds, out validationException))
            {
                Guard.Throw(validationException);
            }
            m_zoneNames.Add(name);
            m_zones.Add(name, new ZoneProperties(name, bounds, borderStyle));
        }

        /// <summary>
        /// Moves an added zone; the new bounds are validated as when the zone was added.
        /// </summary>
        public void SetZoneBounds(string name, Rectangle bounds)
        {
            ZoneProperties properties = GetZoneProperties(name);
            Exception validationException;
            if (!ValidateBounds(name, bounds, out validationException))
            {
                Guard.Throw(validationException);
            }
            m_zones[name] = new ZoneProperties(name, bounds, properties.BorderStyle);
        }

        public IList<string> GetZones()
        {
            return m_zoneNames.AsReadOnly();
        }

        public ZoneProperties GetZoneProperties(string name)
        {
            ZoneProperties properties;
            Guard.ThrowIfTrue(name == null || !m_zones.TryGetValue(name, out properties),
                new ArgumentException(string.Format("The zone '{0}' does not exist in this layout.", name), "name"));
            return m_zones[name];
        }

        public abstract Rectangle GetInterpretedZoneBounds(string name, Rectangle workspaceBounds);

        protected virtual bool ValidateBounds(string zoneName, Rectangle bounds, out Exception validationException)
        {
            validationException = null;
            return true;
        }

        /// <summary>
        /// True when the bounds overlap a zone other than the named one.
        /// </summary>
        protected bool IntersectsOtherZone(string zoneName, Rectangle bounds)
        {
            foreach (string name in m_zoneNames)
            {
                if (!name.Equals(zoneName) && bounds.IntersectsWith(m_zones[name].Bounds))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
