/*
 * Groups the detailed display-2 alarm control and the detailed error control inside one group box
 * titled for section/line, and offers them as the composite's alarm and error views. The
 * constructor registers both children once InitializeComponent has created them. Wrapping assigns
 * them to RsMsAlarmsView and RsMsErrorsView, and unwrapping sets both back to null. Setting
 * SonetSdhMode rewrites only the group box caption, not the children.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class RsMsAlarmsErrorsDetailedDisplay2AppControl : ApplicationControl, IRsMsAlarmsErrorsView, IApplicationViewContent
    {
        #region Fields

        private SonetSdhMode m_sonetSdhMode;

        private IContainer components;
        private XGroupBox m_gbxRsMs;
        private RsMsAlarmsDetailedDisplay2AppControl m_alarmsDetailedDisplay2AppControl;
        private RsMsErrorsDetailedAppControl m_errorsDetailedAppControl;

        #endregion

        public RsMsAlarmsErrorsDetailedDisplay2AppControl()
        {
            this.InitializeComponent();

            // The children are created inside InitializeComponent, so registering them any earlier
            // would pass null.
            this.RegisterApplicationControl(m_alarmsDetailedDisplay2AppControl);
            this.RegisterApplicationControl(m_errorsDetailedAppControl);
        }

        #region IApplicationView Members

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            this.RsMsAlarmsView = m_alarmsDetailedDisplay2AppControl;
            this.RsMsErrorsView = m_errorsDetailedAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            this.RsMsAlarmsView = null;
            this.RsMsErrorsView = null;
        }

        /// <summary>
        /// The caption comes from the same GuiSonetSdhUtil.GetRsMsTitle call that the condensed
        /// composite uses for its label, so both layouts show the same title for a given mode.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            m_gbxRsMs.Text = GuiSonetSdhUtil.GetRsMsTitle(m_sonetSdhMode);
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
        /// The children sit inside the group box rather than directly on this control. The alarms
        /// span y 13 to 94 and the errors span y 96 to 198, both within the box height of 200,
        /// which equals the control's own size.
        /// </summary>
        private void InitializeComponent()
        {
            m_gbxRsMs = new XGroupBox();
            m_alarmsDetailedDisplay2AppControl = new RsMsAlarmsDetailedDisplay2AppControl();
            m_errorsDetailedAppControl = new RsMsErrorsDetailedAppControl();
            m_gbxRsMs.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbxRsMs
            // 
            m_gbxRsMs.AvsRegistrationName = "m_gbxRsMs";
            m_gbxRsMs.Controls.Add(m_alarmsDetailedDisplay2AppControl);
            m_gbxRsMs.Controls.Add(m_errorsDetailedAppControl);
            m_gbxRsMs.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_gbxRsMs.Location = new Point(0, 0);
            m_gbxRsMs.Name = "m_gbxRsMs";
            m_gbxRsMs.Size = new Size(305, 200);
            m_gbxRsMs.TabIndex = 59;
            m_gbxRsMs.TabStop = false;
            m_gbxRsMs.Text = "Section/Line";
            // 
            // m_alarmsDetailedDisplay2AppControl
            // 
            m_alarmsDetailedDisplay2AppControl.BackColor = Color.FromArgb(242, 242, 242);
            m_alarmsDetailedDisplay2AppControl.Location = new Point(4, 13);
            m_alarmsDetailedDisplay2AppControl.Name = "m_alarmsDetailedDisplay2AppControl";
            m_alarmsDetailedDisplay2AppControl.Size = new Size(295, 81);
            m_alarmsDetailedDisplay2AppControl.TabIndex = 2;
            // 
            // m_errorsDetailedAppControl
            // 
            m_errorsDetailedAppControl.BackColor = Color.FromArgb(242, 242, 242);
            m_errorsDetailedAppControl.Location = new Point(4, 96);
            m_errorsDetailedAppControl.Name = "m_errorsDetailedAppControl";
            m_errorsDetailedAppControl.Size = new Size(295, 102);
            m_errorsDetailedAppControl.TabIndex = 3;
            // 
            // RsMsAlarmsErrorsDetailedDisplay2AppControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(m_gbxRsMs);
            this.Name = "RsMsAlarmsErrorsDetailedDisplay2AppControl";
            this.Size = new Size(305, 200);
            m_gbxRsMs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
