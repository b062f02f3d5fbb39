/*
 * Declares the view contract for a page that shows detailed E1 alarms and errors for two receive
 * ports, and implements it as an alarm/error page with one group box per port. Each group box
 * holds an alarms control above an errors control. Port 1 sits on the left at x 5 and port 2 on
 * the right at x 325, and the error-injection strip is placed at y 315. The constructor registers
 * the four detailed controls. Wrapping publishes them through the interface and turns each group
 * box into a text view item so a presenter can set its title; unwrapping nulls all six properties.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    #region Interfaces

    /// <summary>
    /// Adds two port titles and two alarm/error view pairs to the base alarm/error view; the
    /// presenter reads all six.
    /// </summary>
    public interface IE1DualRxAlarmsErrorsZoomInView : Application.Core.IAlarmErrorView, IApplicationViewContent
    {
        ITextViewItem Port1Title { get; }
        IE1AlarmsView E1AlarmsViewP1 { get; }
        IE1ErrorsView E1ErrorsViewP1 { get; }

        ITextViewItem Port2Title { get; }
        IE1AlarmsView E1AlarmsViewP2 { get; }
        IE1ErrorsView E1ErrorsViewP2 { get; }
    }

    #endregion

    public class E1DualRxAlarmsErrorsZoomInPage : Application.Core.AlarmErrorPage, IE1DualRxAlarmsErrorsZoomInView
    {

        #region Construction/Destruction

        public E1DualRxAlarmsErrorsZoomInPage()
        {
            // Creates the controls that the following registrations reference.
            InitializeComponent();

            RegisterApplicationControl(m_e1AlarmsAppControlP1);
            RegisterApplicationControl(m_e1ErrorsAppControlP1);

            RegisterApplicationControl(m_e1AlarmsAppControlP2);
            RegisterApplicationControl(m_e1ErrorsAppControlP2);
        }

        #endregion

        #region AlarmErrorPage Members

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The group box is wrapped through the UI factory so its title can be set as text,
            // while the detailed controls are handed out directly.
            Port1Title = applicationUIFactory.CreateTextViewItem(m_gbE1P1);
            E1AlarmsViewP1 = m_e1AlarmsAppControlP1;
            E1ErrorsViewP1 = m_e1ErrorsAppControlP1;

            Port2Title = applicationUIFactory.CreateTextViewItem(m_gbE1P2);
            E1AlarmsViewP2 = m_e1AlarmsAppControlP2;
            E1ErrorsViewP2 = m_e1ErrorsAppControlP2;
        }

        /// <summary>
        /// Clears every property set by the wrap step, including the titles.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            Port1Title = null;
            E1AlarmsViewP1 = null;
            E1ErrorsViewP1 = null;

            Port2Title = null;
            E1AlarmsViewP2 = null;
            E1ErrorsViewP2 = null;
        }

        #endregion

        #region IE1DualRxAlarmsErrorsZoomInView Members

        /// <summary>
        /// Null until wrapping; the presenter writes this title's Text when models connect.
        /// </summary>
        public ITextViewItem Port1Title
        {
            get;
            private set;
        }

        public IE1AlarmsView E1AlarmsViewP1
        {
            get;
            private set;
        }

        public IE1ErrorsView E1ErrorsViewP1
        {
            get;
            private set;
        }

        public ITextViewItem Port2Title
        {
            get;
            private set;
        }

        public IE1AlarmsView E1AlarmsViewP2
        {
            get;
            private set;
        }

        public IE1ErrorsView E1ErrorsViewP2
        {
            get;
            private set;
        }

        #endregion

        #region AlarmErrorPage Members

        /// <summary>
        /// Disposes the designer container when present, then lets the base page release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_e1AlarmsAppControlP1 = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsDetailedAppControl();
            this.m_gbE1P1 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_e1ErrorsAppControlP1 = new Ralsanex.Protocol.Client.DsnPdh.E1ErrorsDetailedAppControl();
            this.m_e1AlarmsAppControlP2 = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsDetailedAppControl();
            this.m_gbE1P2 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_e1ErrorsAppControlP2 = new Ralsanex.Protocol.Client.DsnPdh.E1ErrorsDetailedAppControl();
            this.m_gbE1P1.SuspendLayout();
            this.m_gbE1P2.SuspendLayout();
            this.SuspendLayout();
            this.m_e1AlarmsAppControlP1.BackColor = System.Drawing.Color.Transparent;
            this.m_e1AlarmsAppControlP1.Location = new System.Drawing.Point(4, 15);
            this.m_e1AlarmsAppControlP1.Name = "m_e1AlarmsAppControlP1";
            this.m_e1AlarmsAppControlP1.Size = new System.Drawing.Size(150, 142);
            this.m_e1AlarmsAppControlP1.TabIndex = 2;
            this.m_gbE1P1.AvsRegistrationName = "m_gbE1P1";
            this.m_gbE1P1.Controls.Add(this.m_e1ErrorsAppControlP1);
            this.m_gbE1P1.Controls.Add(this.m_e1AlarmsAppControlP1);
            this.m_gbE1P1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbE1P1.Location = new System.Drawing.Point(5, 5);
            this.m_gbE1P1.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbE1P1.Name = "m_gbE1P1";
            this.m_gbE1P1.Size = new System.Drawing.Size(305, 248);
            this.m_gbE1P1.TabIndex = 263;
            this.m_gbE1P1.TabStop = false;
            this.m_gbE1P1.Text = "E1 (P1)";
            this.m_e1ErrorsAppControlP1.BackColor = System.Drawing.Color.Transparent;
            this.m_e1ErrorsAppControlP1.Location = new System.Drawing.Point(4, 160);
            this.m_e1ErrorsAppControlP1.Name = "m_e1ErrorsAppControlP1";
            this.m_e1ErrorsAppControlP1.Size = new System.Drawing.Size(295, 82);
            this.m_e1ErrorsAppControlP1.TabIndex = 3;
            this.m_e1AlarmsAppControlP2.BackColor = System.Drawing.Color.Transparent;
            this.m_e1AlarmsAppControlP2.Location = new System.Drawing.Point(4, 15);
            this.m_e1AlarmsAppControlP2.Name = "m_e1AlarmsAppControlP2";
            this.m_e1AlarmsAppControlP2.Size = new System.Drawing.Size(150, 142);
            this.m_e1AlarmsAppControlP2.TabIndex = 2;
            this.m_gbE1P2.AvsRegistrationName = "m_gbE1P2";
            this.m_gbE1P2.Controls.Add(this.m_e1ErrorsAppControlP2);
            this.m_gbE1P2.Controls.Add(this.m_e1AlarmsAppControlP2);
            this.m_gbE1P2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbE1P2.Location = new System.Drawing.Point(325, 5);
            this.m_gbE1P2.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbE1P2.Name = "m_gbE1P2";
            this.m_gbE1P2.Size = new System.Drawing.Size(305, 248);
            this.m_gbE1P2.TabIndex = 264;
            this.m_gbE1P2.TabStop = false;
            this.m_gbE1P2.Text = "E1 (P2)";
            this.m_e1ErrorsAppControlP2.BackColor = System.Drawing.Color.Transparent;
            this.m_e1ErrorsAppControlP2.Location = new System.Drawing.Point(4, 160);
            this.m_e1ErrorsAppControlP2.Name = "m_e1ErrorsAppControlP2";
            this.m_e1ErrorsAppControlP2.Size = new System.Drawing.Size(295, 82);
            this.m_e1ErrorsAppControlP2.TabIndex = 3;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_gbE1P2);
            this.Controls.Add(this.m_gbE1P1);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "E1DualRxAlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(666, 363);
            this.Controls.SetChildIndex(this.m_gbE1P1, 0);
            this.Controls.SetChildIndex(this.m_gbE1P2, 0);
            this.m_gbE1P1.ResumeLayout(false);
            this.m_gbE1P2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Client.DsnPdh.E1AlarmsDetailedAppControl m_e1AlarmsAppControlP1;
        private Ralsanex.Protocol.Client.DsnPdh.E1ErrorsDetailedAppControl m_e1ErrorsAppControlP1;
        private Ralsanex.Protocol.Client.DsnPdh.E1AlarmsDetailedAppControl m_e1AlarmsAppControlP2;
        private Ralsanex.Protocol.Client.DsnPdh.E1ErrorsDetailedAppControl m_e1ErrorsAppControlP2;
        /// <summary>
        /// Its design text "E1 (P1)" shows until the presenter sets the title; the box is 305 by
        /// 248 and holds the alarms control at y 15 and the errors control at y 160.
        /// </summary>
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbE1P1;
        /// <summary>
        /// Same size and contents as m_gbE1P1, placed 320 pixels to its right.
        /// </summary>
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbE1P2;
    }
}
