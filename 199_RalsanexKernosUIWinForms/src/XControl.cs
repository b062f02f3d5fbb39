/*
 * Base control whose sealed ScaleControl records a ScaleFactor built from the relative factor and
 * then lets subclasses scale through OnScaleControl, which performs the standard scaling.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms {
    public class XControl : Control {
        private ScaleFactor _scaleFactor = new ScaleFactor();

        protected XControl() {
        }

        protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified) {
            base.ScaleControl(factor, specified);
        }

        protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified) {
            _scaleFactor = ScaleFactor.FromRelative(factor, specified);
            OnScaleControl(factor, specified);
        }

        public ScaleFactor ScaleFactor {
            get { return _scaleFactor; }
        }
    }
}
