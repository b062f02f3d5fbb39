/*
 * Builds a zoomed-in alarm and error page for two ports, each shown in its own group box with an
 * alarms control above an errors control. The constructor creates the layout, registers all four
 * controls with the base page and replaces the designer's fixed group box titles with localized
 * text. The base page's wrap and unwrap hooks publish the controls through the view properties and
 * later clear them, and the presenter reads those properties to bind a child presenter to each
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class InterfaceDualRxAlarmsErrorsZoomInPage : AlarmErrorPage, IInterfaceDualRxAlarmsErrorsZoomInView
	{
		private System.ComponentModel.IContainer components;
        private InterfaceAlarmsDetailedAppControl m_interfaceAlarmsAppControlP1;
        /// <summary>
        /// Inside each group box the alarms control sits at (4,15) with height 82, so the errors
        /// control starts at y 97 directly beneath it; the P2 box is the P1 box shifted from x 5 to
        /// x 325.
        /// </summary>
        private XGroupBox m_gbInterfaceP1;
        private InterfaceErrorsDetailedAppControl m_interfaceErrorsAppControlP1;
        /// <summary>
        /// Port 2 uses a dual-Rx alarms control exposed through its own view type, while both ports
        /// use the same errors control type.
        /// </summary>
        private InterfaceDualRxAlarmsDetailedAppControl m_interfaceAlarmsAppControlP2;
        private XGroupBox m_gbInterfaceP2;
        private InterfaceErrorsDetailedAppControl m_interfaceErrorsAppControlP2;

		public InterfaceDualRxAlarmsErrorsZoomInPage()
		{
			InitializeComponent();

            // Registration must follow InitializeComponent because the control fields are null
            // until the designer code creates them.
            RegisterApplicationControl(m_interfaceAlarmsAppControlP1);
            RegisterApplicationControl(m_interfaceErrorsAppControlP1);
            RegisterApplicationControl(m_interfaceAlarmsAppControlP2);
            RegisterApplicationControl(m_interfaceErrorsAppControlP2);
		
            LoadStrings();
		}

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsViewP1 = m_interfaceAlarmsAppControlP1;
            InterfaceErrorsViewP1 = m_interfaceErrorsAppControlP1;
            InterfaceDualRxPort2AlarmsView = m_interfaceAlarmsAppControlP2;
            InterfaceErrorsViewP2 = m_interfaceErrorsAppControlP2;
        }
        protected override void OnUnwrapControlsFromViewItems()
        {
            // These properties are null until the next wrap.
            InterfaceAlarmsViewP1 = null;
            InterfaceErrorsViewP1 = null;
            InterfaceDualRxPort2AlarmsView = null;
            InterfaceErrorsViewP2 = null;
        }

        private void LoadStrings()
        {
            // Builds the localized interface label followed by the port label in parentheses, in
            // the same form as the designer text "Interface (P1)".
            m_gbInterfaceP1.Text = String.Format("{0} ({1})", LanguageResources.Interface, LanguageResources.PortPosition_Port1);
            m_gbInterfaceP2.Text = String.Format("{0} ({1})", LanguageResources.Interface, LanguageResources.PortPosition_Port2);
        }

        #region ALARM ERROR VIEW IMPLEMENTATION

        public IInterfaceAlarmsView InterfaceAlarmsViewP1 { get; private set; }

        public IInterfaceErrorsView InterfaceErrorsViewP1 { get; private set; }

        public IInterfaceDualRxPort2AlarmsView InterfaceDualRxPort2AlarmsView { get; private set; }

        public IInterfaceErrorsView InterfaceErrorsViewP2 { get; private set; }

        #endregion
 

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_interfaceAlarmsAppControlP1 = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsDetailedAppControl();
            this.m_gbInterfaceP1 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_interfaceErrorsAppControlP1 = new Ralsanex.Protocol.Client.Connectors.InterfaceErrorsDetailedAppControl();
            this.m_interfaceAlarmsAppControlP2 = new Ralsanex.Protocol.Client.Connectors.InterfaceDualRxAlarmsDetailedAppControl();
            this.m_gbInterfaceP2 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_interfaceErrorsAppControlP2 = new Ralsanex.Protocol.Client.Connectors.InterfaceErrorsDetailedAppControl();
            this.m_gbInterfaceP1.SuspendLayout();
            this.m_gbInterfaceP2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_interfaceAlarmsAppControlP1
            // 
            this.m_interfaceAlarmsAppControlP1.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceAlarmsAppControlP1.Location = new System.Drawing.Point(4, 15);
            this.m_interfaceAlarmsAppControlP1.Name = "m_interfaceAlarmsAppControlP1";
            this.m_interfaceAlarmsAppControlP1.Size = new System.Drawing.Size(150, 82);
            this.m_interfaceAlarmsAppControlP1.TabIndex = 2;
            // 
            // m_gbInterfaceP1
            // 
            this.m_gbInterfaceP1.AvsRegistrationName = "m_gbInterfaceP1";
            this.m_gbInterfaceP1.Controls.Add(this.m_interfaceErrorsAppControlP1);
            this.m_gbInterfaceP1.Controls.Add(this.m_interfaceAlarmsAppControlP1);
            this.m_gbInterfaceP1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbInterfaceP1.Location = new System.Drawing.Point(5, 5);
            this.m_gbInterfaceP1.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbInterfaceP1.Name = "m_gbInterfaceP1";
            this.m_gbInterfaceP1.Size = new System.Drawing.Size(305, 162);
            this.m_gbInterfaceP1.TabIndex = 263;
            this.m_gbInterfaceP1.TabStop = false;
            this.m_gbInterfaceP1.Text = "Interface (P1)";
            // 
            // m_interfaceErrorsAppControlP1
            // 
            this.m_interfaceErrorsAppControlP1.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceErrorsAppControlP1.Location = new System.Drawing.Point(4, 97);
            this.m_interfaceErrorsAppControlP1.Name = "m_interfaceErrorsAppControlP1";
            this.m_interfaceErrorsAppControlP1.Size = new System.Drawing.Size(295, 62);
            this.m_interfaceErrorsAppControlP1.TabIndex = 3;
            // 
            // m_interfaceAlarmsAppControlP2
            // 
            this.m_interfaceAlarmsAppControlP2.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceAlarmsAppControlP2.Location = new System.Drawing.Point(4, 15);
            this.m_interfaceAlarmsAppControlP2.Name = "m_interfaceAlarmsAppControlP2";
            this.m_interfaceAlarmsAppControlP2.Size = new System.Drawing.Size(150, 82);
            this.m_interfaceAlarmsAppControlP2.TabIndex = 2;
            // 
            // m_gbInterfaceP2
            // 
            this.m_gbInterfaceP2.AvsRegistrationName = "m_gbInterfaceP2";
            this.m_gbInterfaceP2.Controls.Add(this.m_interfaceErrorsAppControlP2);
            this.m_gbInterfaceP2.Controls.Add(this.m_interfaceAlarmsAppControlP2);
            this.m_gbInterfaceP2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbInterfaceP2.Location = new System.Drawing.Point(325, 5);
            this.m_gbInterfaceP2.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbInterfaceP2.Name = "m_gbInterfaceP2";
            this.m_gbInterfaceP2.Size = new System.Drawing.Size(305, 162);
            this.m_gbInterfaceP2.TabIndex = 264;
            this.m_gbInterfaceP2.TabStop = false;
            this.m_gbInterfaceP2.Text = "Interface (P2)";
            // 
            // m_interfaceErrorsAppControlP2
            // 
            this.m_interfaceErrorsAppControlP2.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceErrorsAppControlP2.Location = new System.Drawing.Point(4, 97);
            this.m_interfaceErrorsAppControlP2.Name = "m_interfaceErrorsAppControlP2";
            this.m_interfaceErrorsAppControlP2.Size = new System.Drawing.Size(295, 62);
            this.m_interfaceErrorsAppControlP2.TabIndex = 3;
            // 
            // InterfaceDualRxAlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbInterfaceP2);
            this.Controls.Add(this.m_gbInterfaceP1);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "InterfaceDualRxAlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(666, 363);
            this.Controls.SetChildIndex(this.m_gbInterfaceP1, 0);
            this.Controls.SetChildIndex(this.m_gbInterfaceP2, 0);
            this.m_gbInterfaceP1.ResumeLayout(false);
            this.m_gbInterfaceP2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

    }
}
