using System;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Zone bounds given in percent (0 to 100) of the workspace's width and height, so the zones
    /// follow the workspace when it is resized.
    /// </summary>
    public class ResizableFreeFormZoneLayout : ZoneLayout
    {
        public override Rectangle GetInterpretedZoneBounds(string name, Rectangle workspaceBounds)
        {
            Rectangle percent = GetZoneProperties(name).Bounds;
            int left = workspaceBounds.Left + workspaceBounds.Width * percent.Left / 100;
            int top = workspaceBounds.Top + workspaceBounds.Height * percent.Top / 100;
            // The protocol organizers end zones past 100 (0-50 and 51-101, 35-105): what lies past the workspace is cut.
            int right = workspaceBounds.Left + workspaceBounds.Width * Math.Min(percent.Right, 100) / 100;
            int bottom = workspaceBounds.Top + workspaceBounds.Height * Math.Min(percent.Bottom, 100) / 100;
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        protected override bool ValidateBounds(string zoneName, Rectangle bounds, out Exception validationException)
        {
            validationException = null;
            if (bounds.Left < 0 || bounds.Top < 0 || bounds.Width < 0 || bounds.Height < 0)
            {
                validationException = new ArgumentException("Zone bounds are percentages of the workspace and may not be negative.", "bounds");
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
