/*
 * Form that scales itself to the monitor's DPI when loaded and again when Windows reports a DPI
 * change. It keeps the current ScaleFactor so that later scaling is relative to it. Both scaling
 * paths are skipped when ScaleForm is false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms {
    public class XForm : Form {
        private const int WM_DPICHANGED = 0x02E0;
        /// <summary>
        /// Set at the end of the first OnLoad; until then, DPI change messages do not rescale the
        /// form.
        /// </summary>
        private bool _formLoaded;
        private ScaleFactor _scaleFactor = new ScaleFactor();
        private bool scaleForm = true;

        public XForm() {
        }

        public ScaleFactor ScaleFactor {
            get { return _scaleFactor; }
        }

        public bool IsScalingRequired {
            get { return _formLoaded; }
        }
        /// <summary>
        /// If the form is not to scale due to DPI lager, call this property with false
        /// This helps in taking care of scaling page UI 
        /// </summary>
        public bool ScaleForm {

            get { return scaleForm; }
            set { scaleForm = value; }
        }

        protected virtual void ScaleControl() {
            Scale(DpiHelper.ScaleFactor);
        }

        protected override void WndProc(ref Message m) {
            HandleScalingMessages(ref m);
            base.WndProc(ref m);
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if (scaleForm) {
                if (_formLoaded) {
                    // On a repeated load the form is already scaled, so only the ratio of the
                    // monitor factor to the current one is applied. Example: current 1.0 and
                    // monitor 1.5 give 1.5; current 1.5 and monitor 1.5 give 1.0, meaning no
                    // change.
                    ScaleFactor monitorScaleFactor = _scaleFactor.FromMonitorScaleFactor(this);
                    SizeF relativeScaleFactor = new SizeF(monitorScaleFactor.Value.Width / _scaleFactor.Value.Width,
                                                          monitorScaleFactor.Value.Height / _scaleFactor.Value.Height);
                    _scaleFactor = _scaleFactor.FromRelative(relativeScaleFactor);
                    _scaleFactor.Scale(this, ScaleFrom.Relative);
                } else {
                    _scaleFactor = _scaleFactor.FromMonitorScaleFactor(this);
                    // The first load scales from the design size straight to the monitor factor.
                    _scaleFactor.Scale(this, ScaleFrom.Absolute);
                }

            }
            _formLoaded = true;
            // Centering happens after scaling, so it uses the new size.
            if (StartPosition == FormStartPosition.CenterScreen) {
                CenterToScreen();
            } else if (StartPosition == FormStartPosition.CenterParent) {
                CenterToParent();
            }
        }

        private void HandleScalingMessages(ref Message m) {
            if (m.Msg == WM_DPICHANGED) {
                // In WM_DPICHANGED the low word of wParam holds the new X-axis DPI.
                float dpi = (UInt16)m.WParam.ToInt32();
                if (_formLoaded && scaleForm) {
                    _scaleFactor = _scaleFactor.FromDpi(dpi);
                    _scaleFactor.Scale(this, ScaleFrom.Relative);
                }
            }
        }
    }
}
