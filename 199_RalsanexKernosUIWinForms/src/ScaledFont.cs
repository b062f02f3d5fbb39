/*
 * Holds a font that is rescaled on each Scale call: the first call scales from the absolute size,
 * later calls scale from the previous result, which then replaces the stored font.
 */
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms
{
    public sealed class ScaledFont
    {
        private Font _font;
        private bool _firstScale = true;

        public ScaledFont(Font font)
        {
            _font = font;
        }

        public Font Scale(ScaleFactor factor)
        {
            _font = factor.ScaleFont(_font, _firstScale ? ScaleFrom.Absolute : ScaleFrom.Relative);
            _firstScale = false;

            return _font;
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }
    }
}
