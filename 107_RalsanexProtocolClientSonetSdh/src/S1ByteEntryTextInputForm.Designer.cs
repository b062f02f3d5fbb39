using System;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class S1ByteEntryTextInputForm
    {
        #region Instance Variables

        //
        // This class provides a TextInputForm to present the S1ByteValueEditionControl.
        //
        // Inputs:
        //      IOnScreenKeyboard OnScreenKeyboard - from the base
        //      IEditionControl EditionControl from the base (set to S1ByteValueEditionControl during construction)
        //      XPanel xPanel1 - the XPanel on the form into which the editor control is placed
        //      string TitleString - the title (description) of the integer to be
        //          entered. This is read from/written to S1ByteValueEditionControl.TitleLabelText
        //
        // Outputs:
        //      IEditionControl EditionControl from the base - after the form terminates, access this EditionControl
        //          to get the S1Byte Value that the user has selected 
        //
        // Usage:
        //      1. Construct
        //      2. Set Window Title
        //      3. Set apropriatly on the S1ByteValueEditionControl you get from EditionControl:
        //         Bit1to4StringList - string list to display as items in combo box
        //         Bit5to8StringList - string list to display as items in combo box
        //         Bit1to4SelectedIndex - pre-selected index of items in combo box
        //         Bit5to8SelectedIndex - pre-selected index of items in combo box
        //         TitleLabelText - description of what is being edited
        //      4. Set the form's form.OnScreenKeyboard field to the IOnScreenKeyboard instance (optional)
        //      5. Dialog_Result = form.ShowDialog() - as appropriate for the ModalDialog mode
        //      6. S1ByteValueEditionControl m_S1ByteValueEditionControl = form.EditionControl
        //

        private System.ComponentModel.IContainer components;

        private S1ByteValueEditionControl m_s1ByteValueEditionControl;
        
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOK;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnDefault;

        #endregion

        private Ralsanex.Kernos.Windows.Controls.ZoneActivationManager m_zoneActivationManager;

        private Ralsanex.Kernos.Windows.Controls.NavigableZone m_navigableZone;

        private Ralsanex.Kernos.Windows.Controls.XPanel xPanel1;

        // ----------------------------------------------------------

        public S1ByteEntryTextInputForm()
        {
            // Layout the controls
            InitializeComponent();

            SetStrings();

            // Hook up for this form
            m_editionControl = m_s1ByteValueEditionControl;
        }

        private void SetStrings()
        {
            m_btnOK.Text = Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.OK;
            m_btnCancel.Text = Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.Cancel;
        }

        public S1ByteValueEditionControl S1ByteValueEditionControl
        {
            get
            {
                return m_s1ByteValueEditionControl;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            m_zoneActivationManager.Enabled = true;

            m_zoneActivationManager.ActivateFirstZone();

            m_navigableZone.BeginInvoke(new MethodInvoker(() => m_navigableZone.Focus()));
            
            base.OnLoad(e);
        }

        // ----------------------------------------------------------
        #region Designer Properties Exposed To Code Beyond This Class

        // This is used to hook up the *.Click method on the Default button
        public event EventHandler DefaultValueClick
        {
            add
            {
                m_btnDefault.Click += value;
            }
            remove
            {
                m_btnDefault.Click -= value;
            }

        }
        #endregion

        // ----------------------------------------------------------
        #region Designer Stuff (leave this alone)

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            components = new System.ComponentModel.Container();
            m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            m_btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            m_btnDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            m_zoneActivationManager = new Ralsanex.Kernos.Windows.Controls.ZoneActivationManager(components);
            m_navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            xPanel1 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            m_s1ByteValueEditionControl = new S1ByteValueEditionControl();
            m_navigableZone.SuspendLayout();
            xPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // m_btnCancel
            // 
            m_btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            m_btnCancel.AvsRegistrationName = null;
            m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_btnCancel.Location = new System.Drawing.Point(271, 166);
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.RepeatKeyboardClick = false;
            m_btnCancel.RepeatMouseClick = false;
            m_btnCancel.Size = new System.Drawing.Size(95, 32);
            m_btnCancel.TabIndex = 5;
            m_btnCancel.Text = "Cancel";
            m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // m_btnOK
            // 
            m_btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            m_btnOK.AvsRegistrationName = null;
            m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            m_btnOK.Font = new System.Drawing.Font("Tahoma", 9F);
            m_btnOK.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_btnOK.Location = new System.Drawing.Point(170, 166);
            m_btnOK.Name = "m_btnOK";
            m_btnOK.RepeatKeyboardClick = false;
            m_btnOK.RepeatMouseClick = false;
            m_btnOK.Size = new System.Drawing.Size(95, 32);
            m_btnOK.TabIndex = 4;
            m_btnOK.Text = "OK";
            m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnDefault
            // 
            m_btnDefault.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            m_btnDefault.AvsRegistrationName = null;
            m_btnDefault.Font = new System.Drawing.Font("Tahoma", 9F);
            m_btnDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_btnDefault.Location = new System.Drawing.Point(12, 166);
            m_btnDefault.Name = "m_btnDefault";
            m_btnDefault.RepeatKeyboardClick = false;
            m_btnDefault.RepeatMouseClick = false;
            m_btnDefault.Size = new System.Drawing.Size(95, 32);
            m_btnDefault.TabIndex = 6;
            m_btnDefault.Text = "Default";
            m_btnDefault.UseVisualStyleBackColor = true;
            // 
            // m_zoneActivationManager
            // 
            m_zoneActivationManager.Enabled = false;
            m_zoneActivationManager.ParentForm = this;
            // 
            // m_navigableZone
            // 
            m_navigableZone.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            m_navigableZone.Controls.Add(xPanel1);
            m_navigableZone.DisableProcessDialogKey = false;
            m_navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            m_navigableZone.Location = new System.Drawing.Point(0, 0);
            m_navigableZone.Name = "m_navigableZone";
            m_navigableZone.Size = new System.Drawing.Size(378, 210);
            m_navigableZone.SupportDownKeyNavigation = true;
            m_navigableZone.SupportLeftKeyNavigation = true;
            m_navigableZone.SupportRightKeyNavigation = true;
            m_navigableZone.SupportUpKeyNavigation = true;
            m_navigableZone.TabIndex = 0;
            m_navigableZone.ZoneActivationManager = m_zoneActivationManager;
            m_navigableZone.ZoneNavigationEnabled = true;
            // 
            // xPanel1
            // 
            xPanel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            xPanel1.Controls.Add(m_s1ByteValueEditionControl);
            xPanel1.Controls.Add(m_btnDefault);
            xPanel1.Controls.Add(m_btnOK);
            xPanel1.Controls.Add(m_btnCancel);
            xPanel1.Location = new System.Drawing.Point(0, 0);
            xPanel1.Name = "xPanel1";
            xPanel1.SelectedControlColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.DarkSelectedBackColor;
            xPanel1.Size = new System.Drawing.Size(378, 210);
            xPanel1.TabIndex = 1;
            // 
            // m_s1ByteValueEditionControl
            // 
            m_s1ByteValueEditionControl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            m_s1ByteValueEditionControl.BackColor = System.Drawing.Color.Transparent;
            m_s1ByteValueEditionControl.Bit1to4SelectedIndex = -1;
            m_s1ByteValueEditionControl.Bit5to8SelectedIndex = -1;
            m_s1ByteValueEditionControl.Location = new System.Drawing.Point(12, 12);
            m_s1ByteValueEditionControl.Name = "m_s1ByteValueEditionControl";
            m_s1ByteValueEditionControl.SelectedControlColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.DarkSelectedBackColor;
            m_s1ByteValueEditionControl.Size = new System.Drawing.Size(354, 142);
            m_s1ByteValueEditionControl.TabIndex = 2;
            m_s1ByteValueEditionControl.TitleLabelText = "S1 Byte";
            // 
            // S1ByteEntryTextInputForm
            // 
            AcceptButton = m_btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            CancelButton = m_btnCancel;
            ClientSize = new System.Drawing.Size(378, 210);
            Controls.Add(m_navigableZone);
            Name = "S1ByteEntryTextInputForm";
            Text = "Integer Text Input Form";
            m_navigableZone.ResumeLayout(false);
            xPanel1.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
    }
}
