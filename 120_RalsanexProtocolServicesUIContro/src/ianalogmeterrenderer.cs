/*
 * Describes a renderer for AnalogMeter. Separate methods draw the background, body, divisions,
 * value, needle, needle cover and glass. Each takes a Graphics and a RectangleF bounds and returns
 * a bool.
 */
using System.Drawing;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Services.UI.Controls
{
    /// <summary>
    /// Interface class for drawing analog meters
    /// </summary>
    public interface IAnalogMeterRenderer
    {
        AnalogMeter AnalogMeter { get; set; }
        /// <summary>
        /// GaugeName has only a setter, so callers can assign it but not read it back through this
        /// interface.
        /// </summary>
        DefaultAnalogMeterRenderer.NameType GaugeName { set; }

        bool DrawBackground(Graphics gr, RectangleF rc);
        bool DrawBody(Graphics Gr, RectangleF rc);
        bool DrawDivisions(Graphics Gr, RectangleF rc);
        bool DrawValue(Graphics gr, RectangleF rc);
        bool DrawNeedle(Graphics Gr, RectangleF rc);
        bool DrawNeedleCover(Graphics Gr, RectangleF rc);
        bool DrawGlass(Graphics Gr, RectangleF rc);
    }
}
