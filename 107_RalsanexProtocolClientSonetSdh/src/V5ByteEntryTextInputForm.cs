using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

// Declared nowhere; written from V5ByteTextInputManager and V5ByteEditionControlPresenter on the pattern of
// H1ByteEntryTextInputForm (the same dialog around the V5 byte editor).
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Dialog that hosts the V5 byte editor, with OK, Cancel and Default buttons, all inside one
    /// navigable zone.
    /// </summary>
    internal class V5ByteEntryTextInputForm : TextInputForm
    {
        private IContainer components;
        private V5ByteValueEditionControl m_v5ByteValueEditionControl;
        private XButton m_btnCancel;
        private XButton m_btnOK;
        private XButton m_btnDefault;
        private ZoneActivationManager m_zoneActivationManager;
        private NavigableZone m_navigableZone;
        private XPanel xPanel1;

        public V5ByteEntryTextInputForm()
        {
            InitializeComponent();
            SetStrings();
            // Must run after InitializeComponent, which creates the editor that the base form uses
            // as its edition control.
            m_editionControl = m_v5ByteValueEditionControl;
        }

        private void SetStrings()
        {
            m_btnOK.Text = Resources.OK;
            m_btnCancel.Text = Resources.Cancel;
        }

        public V5ByteValueEditionControl V5ByteValueEditionControl { get { return m_v5ByteValueEditionControl; } }

        /// <summary>
        /// The zone manager is created disabled and is only turned on here, once the form is
        /// loading.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            m_zoneActivationManager.Enabled = true;
            m_zoneActivationManager.ActivateFirstZone();

            // Posted to the message queue so the focus call runs after loading finishes, and not
            // during it.
            m_navigableZone.BeginInvoke(new MethodInvoker(() =>
            {
                m_navigableZone.Focus();
            }));

            base.OnLoad(e);
        }

        /// <summary>
        /// Unlike OK and Cancel, the Default button has no DialogResult, so subscribers must apply
        /// the default values themselves.
        /// </summary>
        public event EventHandler DefaultValueClick
        {
            add { m_btnDefault.Click += value; }
            remove { m_btnDefault.Click -= value; }
        }     

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_v5ByteValueEditionControl = new Ralsanex.Protocol.Client.SonetSdh.V5ByteValueEditionControl();
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_zoneActivationManager = new Ralsanex.Kernos.Windows.Controls.ZoneActivationManager(this.components);
            this.m_navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xPanel1 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_navigableZone.SuspendLayout();
            this.xPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_v5ByteValueEditionControl
            // 
            this.m_v5ByteValueEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_v5ByteValueEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_v5ByteValueEditionControl.Location = new System.Drawing.Point(12, 12);
            this.m_v5ByteValueEditionControl.Name = "m_v5ByteValueEditionControl";
            this.m_v5ByteValueEditionControl.Size = new System.Drawing.Size(348, 78);
            this.m_v5ByteValueEditionControl.TabIndex = 2;
            this.m_v5ByteValueEditionControl.TitleLabelText = "V5 Byte";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(265, 105);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.RepeatKeyboardClick = false;
            this.m_btnCancel.RepeatMouseClick = false;
            this.m_btnCancel.Size = new System.Drawing.Size(95, 32);
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.AvsRegistrationName = null;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnOK.Location = new System.Drawing.Point(164, 105);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.RepeatKeyboardClick = false;
            this.m_btnOK.RepeatMouseClick = false;
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnDefault
            // 
            this.m_btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnDefault.AvsRegistrationName = null;
            this.m_btnDefault.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnDefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDefault.Location = new System.Drawing.Point(12, 105);
            this.m_btnDefault.Name = "m_btnDefault";
            this.m_btnDefault.RepeatKeyboardClick = false;
            this.m_btnDefault.RepeatMouseClick = false;
            this.m_btnDefault.Size = new System.Drawing.Size(95, 32);
            this.m_btnDefault.TabIndex = 6;
            this.m_btnDefault.Text = "Default";
            this.m_btnDefault.UseVisualStyleBackColor = true;
            // 
            // m_zoneActivationManager
            // 
            this.m_zoneActivationManager.Enabled = false;
            this.m_zoneActivationManager.ParentForm = this;
            // 
            // m_navigableZone
            // 
            this.m_navigableZone.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_navigableZone.Controls.Add(this.xPanel1);
            this.m_navigableZone.DisableProcessDialogKey = false;
            this.m_navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.m_navigableZone.Location = new System.Drawing.Point(0, 0);
            this.m_navigableZone.Name = "m_navigableZone";
            this.m_navigableZone.Size = new System.Drawing.Size(372, 149);
            this.m_navigableZone.SupportDownKeyNavigation = true;
            this.m_navigableZone.SupportLeftKeyNavigation = true;
            this.m_navigableZone.SupportRightKeyNavigation = true;
            this.m_navigableZone.SupportUpKeyNavigation = true;
            this.m_navigableZone.TabIndex = 0;
            this.m_navigableZone.ZoneActivationManager = this.m_zoneActivationManager;
            this.m_navigableZone.ZoneNavigationEnabled = true;
            // 
            // xPanel1
            // 
            this.xPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xPanel1.Controls.Add(this.m_v5ByteValueEditionControl);
            this.xPanel1.Controls.Add(this.m_btnDefault);
            this.xPanel1.Controls.Add(this.m_btnOK);
            this.xPanel1.Controls.Add(this.m_btnCancel);
            this.xPanel1.Location = new System.Drawing.Point(0, 0);
            this.xPanel1.Name = "xPanel1";
            this.xPanel1.SelectedControlColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.DarkSelectedBackColor;
            this.xPanel1.Size = new System.Drawing.Size(372, 149);
            this.xPanel1.TabIndex = 1;
            // 
            // V5ByteEntryTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 149);
            this.Controls.Add(this.m_navigableZone);
            this.Name = "V5ByteEntryTextInputForm";
            this.Text = "Integer Text Input Form";
            this.m_navigableZone.ResumeLayout(false);
            this.xPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
