using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary> Represents a windows form that is able to allow user to navigate inside and between forms and to scale
    /// to different resolution and/or different DPI setting </summary>
    public class XForm : XNavigableForm
    {
        /// <summary>
        /// Window message sent on a DPI change. The low 16 bits of WParam hold the new DPI.
        /// </summary>
        private const int WM_DPICHANGED = 0x2E0;
        /// <summary>
        /// A private message number with the same WParam layout, used to simulate a DPI change.
        /// </summary>
        private const int WM_DPICHANGED_TEST = 0x8377;

        /// <summary> Gets or sets whether we need to simulate the dpi scaling (for testing only) </summary>
        private static bool SimulateScaleFactor { get; set; }

        /// <summary> Indicate whether the scale has already been applied on the form </summary>
        private bool m_formLoaded = false;

        /// <summary> Current scale factor of the form </summary>
        private ScaleFactor m_currScaleFactor = new ScaleFactor(new SizeF(1f, 1f));

        /// <summary> Simulated scale factor (for testing only) </summary>
        private static ScaleFactor m_simulatedScaleFactor = new ScaleFactor(new SizeF(1f, 1f));

        /// <summary> Gets the current scale factor applied on the form </summary>
        public ScaleFactor ScaleFactor
        {
            get { return m_currScaleFactor; }
            private set { m_currScaleFactor = value; }
        }

        /// <summary> Indicates whether the form has already been loaded and scaling is required for new scale factor </summary>
        public bool IsScalingRequired
        {
            get { return m_formLoaded; }
        }

        /// <summary> Default ctor </summary>
        public XForm()
        {
        }
        /// <summary> Ctor </summary>
        public XForm(KeypadNavigationSupport keypadNavigationSupport)
            : base(keypadNavigationSupport)
        {
        }

        /// <summary>
        /// Scaling runs before base processing of the same message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            HandleScalingMessages(ref m);
            base.WndProc(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Manage scaling
            if (m_formLoaded)
            {
                // Form already loaded, we need to scale only relatively to the new scale factor
                ScaleFactor newScaleFactor = GetCurrentScaleFactor(this);

                // Compute the relatif factor to scale
                SizeF relativeScaleFactor = new SizeF(
                    newScaleFactor.Value.Width / ScaleFactor.Value.Width, /* relative width to scale */
                    newScaleFactor.Value.Height / ScaleFactor.Value.Height /* relative height to scale */
                    );

                // Update the current scale factor
                ScaleFactor = ScaleFactor.FromRelative(relativeScaleFactor);

                // Scale the form
                ScaleFactor.Scale(this, ScaleFactorType.FromRelativeValue);
            }
            else
            {
                // This is the first loading of the form, we need to scale using absolute scale factor
                ScaleFactor = GetCurrentScaleFactor(this);

                // Scale the form
                ScaleFactor.Scale(this, ScaleFactorType.FromAbsoluteValue);
            }

            // Indicate form is already loaded and scaled
            m_formLoaded = true;

            if (StartPosition == FormStartPosition.CenterScreen)
            {
                this.CenterToScreen();
            }
            else
            {
                if (StartPosition == FormStartPosition.CenterParent)
                {
                    this.CenterToParent();
                }
            }
        }

        private void HandleScalingMessages(ref Message m)
        {
            // Spy on the WM_DPICHANGED messages
            if (m.Msg == WM_DPICHANGED || m.Msg == WM_DPICHANGED_TEST)
            {
                // The cast keeps the low 16 bits, the X-axis DPI. For example, 0x00600060 gives
                // 96.
                float dpi = (ushort)m.WParam.ToInt32();
                // SimulateScaleFactor is static, so this message changes the behaviour of every
                // XForm.
                SimulateScaleFactor = false;

                // if m.Msg == WM_DPICHANGED_TEST then that means we are testing our Scaling mechanism. Therefore, we need
                // to take into account the simulated DPI
                if (m.Msg == WM_DPICHANGED_TEST)
                {
                    SimulateScaleFactor = true;
                    m_simulatedScaleFactor = ScaleFactor.FromDpi(dpi);
                }

                // Manage scaling according to DPI sensitive strategy
                if (m_formLoaded)
                {
                    // A change that arrives before load only updates the simulation state. OnLoad
                    // then applies the absolute scale.
                    ScaleFactor = ScaleFactor.FromDpi(dpi);

                    ScaleFactor.Scale(this, ScaleFactorType.FromRelativeValue);
                }
            }
        }

        private ScaleFactor GetCurrentScaleFactor(Control control)
        {
            // Get the scale factor from the screen in which the control is located if not simulated (for Unit Testing)
            return SimulateScaleFactor ? m_simulatedScaleFactor : ScaleFactor.FromMonitorScaleFactor(this);
        }

        /// <summary> Sets the scale factor to apply when the form is loaded </summary>
        /// <param name="scaleFactor"> New initial scale factor of the form </param>
        protected void SetInitialScaling(ScaleFactor scaleFactor)
        {
            // Both values are static, so every XForm loaded afterwards starts with this scale
            // factor.
            m_simulatedScaleFactor = scaleFactor;
            SimulateScaleFactor = true;
        }
    }
}
