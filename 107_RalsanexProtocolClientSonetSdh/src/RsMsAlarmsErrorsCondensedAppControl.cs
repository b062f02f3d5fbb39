/*
 * Stacks a title label, the condensed alarm control and the condensed error control into one
 * narrow panel for section/line results. The constructor registers the two child controls with
 * this control, and on wrap they are exposed directly as the composite's IRsMsAlarmsView and
 * IRsMsErrorsView without going through the UI factory. The title follows SonetSdhMode through
 * GuiSonetSdhUtil.GetRsMsTitle.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class RsMsAlarmsErrorsCondensedAppControl : ApplicationControl, IRsMsAlarmsErrorsView, IApplicationViewContent
    {
        #region Fields

        private SonetSdhMode m_sonetSdhMode;

        private IContainer components;
        private RsMsAlarmsCondensedAppControl m_alarmsCondensedAppControl;
        private RsMsErrorsCondensedAppControl m_errorsCondensedAppControl;
        private XTransparentLabel m_lblRsMs;

        #endregion

        public RsMsAlarmsErrorsCondensedAppControl()
        {
            InitializeComponent();

            // Registration has to come after InitializeComponent, because the child fields stay
            // null until it runs.
            this.RegisterApplicationControl(m_alarmsCondensedAppControl);
            this.RegisterApplicationControl(m_errorsCondensedAppControl);
        }

        #region IApplicationView Members

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            this.RsMsAlarmsView = m_alarmsCondensedAppControl;
            this.RsMsErrorsView = m_errorsCondensedAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            this.RsMsAlarmsView = null;
            this.RsMsErrorsView = null;
        }

        /// <summary>
        /// Only the title label is relabelled here; this class never calls the children's own
        /// SonetSdhMode setters.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            m_lblRsMs.Text = GuiSonetSdhUtil.GetRsMsTitle(m_sonetSdhMode);
        }

        public SonetSdhMode SonetSdhMode
        {
            set
            {
                m_sonetSdhMode = value;
                this.AdjustDynamicStrings();
            }
        }

        public IRsMsAlarmsView RsMsAlarmsView { get; private set; }
        public IRsMsErrorsView RsMsErrorsView { get; private set; }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The vertical layout puts the label at 0–14, the alarms at 18–120 and the errors at
        /// 125–207, which matches the control height of 207.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_alarmsCondensedAppControl = new RsMsAlarmsCondensedAppControl();
            this.m_errorsCondensedAppControl = new RsMsErrorsCondensedAppControl();
            this.m_lblRsMs = new XTransparentLabel();
            this.SuspendLayout();
            //
            // m_alarmsCondensedAppControl
            //
            this.m_alarmsCondensedAppControl.BackColor = Color.Transparent;
            this.m_alarmsCondensedAppControl.Location = new Point(0, 18);
            this.m_alarmsCondensedAppControl.Name = "m_alarmsCondensedAppControl";
            this.m_alarmsCondensedAppControl.Size = new Size(87, 102);
            this.m_alarmsCondensedAppControl.TabIndex = 2;
            //
            // m_errorsCondensedAppControl
            //
            this.m_errorsCondensedAppControl.BackColor = Color.Transparent;
            this.m_errorsCondensedAppControl.Location = new Point(0, 125);
            this.m_errorsCondensedAppControl.Name = "m_errorsCondensedAppControl";
            this.m_errorsCondensedAppControl.Size = new Size(87, 82);
            this.m_errorsCondensedAppControl.TabIndex = 3;
            //
            // m_lblRsMs
            //
            this.m_lblRsMs.AvsRegistrationName = "m_lblRsMs";
            this.m_lblRsMs.BackColor = Color.Transparent;
            this.m_lblRsMs.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRsMs.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRsMs.Location = new Point(0, 0);
            this.m_lblRsMs.Name = "m_lblRsMs";
            this.m_lblRsMs.Size = new Size(85, 14);
            this.m_lblRsMs.TabIndex = 2;
            this.m_lblRsMs.Text = "Section/Line";
            this.m_lblRsMs.TextAlign = ContentAlignment.MiddleCenter;
            //
            // RsMsAlarmsErrorsCondensedAppControl
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_alarmsCondensedAppControl);
            this.Controls.Add(this.m_errorsCondensedAppControl);
            this.Controls.Add(this.m_lblRsMs);
            this.Name = "RsMsAlarmsErrorsCondensedAppControl";
            this.Size = new Size(87, 207);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
