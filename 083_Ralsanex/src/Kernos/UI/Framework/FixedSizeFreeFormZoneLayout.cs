using System;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Zone bounds given in pixels of the workspace; they stay as given whatever the workspace's
    /// size.
    /// </summary>
    public class FixedSizeFreeFormZoneLayout : ZoneLayout
    {
        public override Rectangle GetInterpretedZoneBounds(string name, Rectangle workspaceBounds)
        {
            return GetZoneProperties(name).Bounds;
        }

        protected override bool ValidateBounds(string zoneName, Rectangle bounds, out Exception validationException)
        {
            validationException = null;
            if (bounds.Left < 0 || bounds.Top < 0 || bounds.Width < 0 || bounds.Height < 0)
            {
                validationException = new ArgumentException("Zone bounds cannot be negative.", "bounds");
                return false;
            }
            if (IntersectsOtherZone(zoneName, bounds))
            {
                validationException = new ArgumentException("The specified zone intersects with an already added zone!", "bounds");
                return false;
            }
            return true;
        }
    }
}
