/*
 * Windows Forms control that stacks the condensed interface and RS/MS alarm and error controls
 * inside one ZoomInBox, and exposes the two controls and the box through view properties. The
 * constructor builds the controls and registers both inner ones with the base. Wrapping fills the
 * properties and unwrapping clears them. The box's Action starts as null and its title is set
 * through a write-only property, so the presenter supplies both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    ///  App Control des des interfaces et des RS/MS alarms et erreurs dans un boite agrandissable
    /// </summary>
    public class InterfaceAndRsMsAlarmsErrorsZoomInBoxAppControl : ApplicationControl, IInterfaceAndRsMsAlarmsErrorsZoomInBoxView
    {

        #region Membres

        private IContainer components = null;
        /// <summary>
        /// This is kept as a field as well as exposed through InterfaceAndRsMsZoomBox, because the
        /// title setter writes to the field directly.
        /// </summary>
        private ZoomInBox m_zbInterfaceAndRsMs;
        #endregion

        #region Sub user controls members

        private RsMsAlarmsErrorsCondensedAppControl m_rsMsAlarmsErrorsCondensedAppControl;
        private InterfaceAlarmsErrorsCondensedAppControl m_interfaceAlarmsErrorsCondensedAppControl;

        #endregion

        #region Interface fonctionnel

        public InterfaceAndRsMsAlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();
            RegisterApplicationControl(m_interfaceAlarmsErrorsCondensedAppControl);
            RegisterApplicationControl(m_rsMsAlarmsErrorsCondensedAppControl);
        }

        #endregion

        #region Interface IInterfaceAndRsMsAlarmsErrorsZoomInBoxView

        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }

        public IRsMsAlarmsErrorsView RsMsAlarmsErrorsView { get; private set; }

        public IZoomInBox InterfaceAndRsMsZoomBox { get; private set; }

        /// <summary>
        /// Write-only. It sets the box text through the field rather than the wrapped property, so
        /// it works whether or not the view is wrapped.
        /// </summary>
        public string SetInterfaceAndRsMsZoomBoxTitle 
        {
            set 
            {
                m_zbInterfaceAndRsMs.Text = value;
            }
        }

        #endregion

        #region Implementation of abstract class for ApplicationControl

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsErrorsView = m_interfaceAlarmsErrorsCondensedAppControl;
            RsMsAlarmsErrorsView = m_rsMsAlarmsErrorsCondensedAppControl;
            // The box is handed out as IZoomInBox, and the presenter sets and clears its Action
            // through this property.
            InterfaceAndRsMsZoomBox = m_zbInterfaceAndRsMs;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsErrorsView = null;
            RsMsAlarmsErrorsView = null;
            InterfaceAndRsMsZoomBox = null;
        }

        #endregion

        #region Code generé par le concepteur

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region initialisation et resource

        /// <summary>
        /// The box fills the whole 135 by 358 control. Inside it, both inner controls sit at x 25
        /// and are 87 wide: the interface control spans y 22 to 145 and the RS/MS control spans y
        /// 148 to 354. TabStop is turned off on both inner controls, and the box's Action stays
        /// null until a presenter assigns one.
        /// </summary>
        private void InitializeComponent()
        {
            m_zbInterfaceAndRsMs = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_rsMsAlarmsErrorsCondensedAppControl = new Ralsanex.Protocol.Client.SonetSdh.RsMsAlarmsErrorsCondensedAppControl();
            m_interfaceAlarmsErrorsCondensedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsCondensedAppControl();
            m_zbInterfaceAndRsMs.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_zbInterfaceAndRsMs
            // 
            m_zbInterfaceAndRsMs.Action = null;
            m_zbInterfaceAndRsMs.Controls.Add(this.m_rsMsAlarmsErrorsCondensedAppControl);
            this.m_zbInterfaceAndRsMs.Controls.Add(this.m_interfaceAlarmsErrorsCondensedAppControl);
            m_zbInterfaceAndRsMs.ForeColor = System.Drawing.Color.White;
            m_zbInterfaceAndRsMs.Location = new System.Drawing.Point(0, 0);
            m_zbInterfaceAndRsMs.Margin = new System.Windows.Forms.Padding(0);
            m_zbInterfaceAndRsMs.Name = "m_zbInterfaceAndRsMs";
            m_zbInterfaceAndRsMs.PaintSelection = false;
            m_zbInterfaceAndRsMs.Size = new System.Drawing.Size(135, 358);
            m_zbInterfaceAndRsMs.TabIndex = 1;
            // 
            // m_rsMsAlarmsErrorsCondensedAppControl
            // 
            this.m_rsMsAlarmsErrorsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rsMsAlarmsErrorsCondensedAppControl.Location = new System.Drawing.Point(25, 148);
            this.m_rsMsAlarmsErrorsCondensedAppControl.Name = "m_rsMsAlarmsErrorsCondensedAppControl";
            this.m_rsMsAlarmsErrorsCondensedAppControl.Size = new System.Drawing.Size(87, 206);
            this.m_rsMsAlarmsErrorsCondensedAppControl.TabIndex = 1;
            this.m_rsMsAlarmsErrorsCondensedAppControl.TabStop = false;
            // 
            // interfaceAlarmsErrorsCondensedAppControl
            // 
            this.m_interfaceAlarmsErrorsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceAlarmsErrorsCondensedAppControl.Location = new System.Drawing.Point(25, 22);
            this.m_interfaceAlarmsErrorsCondensedAppControl.Name = "m_interfaceAlarmsErrorsCondensedAppControl";
            this.m_interfaceAlarmsErrorsCondensedAppControl.Size = new System.Drawing.Size(87, 123);
            this.m_interfaceAlarmsErrorsCondensedAppControl.TabIndex = 0;
            this.m_interfaceAlarmsErrorsCondensedAppControl.TabStop = false;
            // 
            // InterfaceAndRsMsAlarmsErrorsZoomInBoxAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_zbInterfaceAndRsMs);
            this.Name = "InterfaceAndRsMsAlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(135, 358);
            m_zbInterfaceAndRsMs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
