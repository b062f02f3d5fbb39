/*
 * A dialog for string entry that holds a value edition control, a max-character information
 * control, a keypad control, and OK and Cancel buttons. The constructor builds this layout,
 * replaces the button captions with resource strings, and stores the value control in the base
 * class's m_editionControl. OK and Cancel close the dialog with their DialogResult and are also
 * the form's Accept and Cancel buttons. The help handler forwards to OnHelpButtonPressed.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal class T50StringTextInputForm : TextInputForm
    {
        #region Constructors
        public T50StringTextInputForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent: the buttons need to exist first, and these
            // captions replace the designer's "OK" and "Cancel".
            SetStrings();

            // The assignment comes after InitializeComponent so the base class receives an edition
            // control that has been created.
            m_editionControl = m_t50StringValueEditionControl;
        }
        #endregion

        #region Event handling
        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            OnHelpButtonPressed();
        }
        #endregion

        #region Properties
        /// <summary>
        /// These properties give callers access to child controls created in InitializeComponent.
        /// </summary>
        public MaxCharInputInformationControl MaxCharInputInformationControl
        {
            get { return m_maxCharInputInformationControl; }
        }

        public T50StringValueEditionControl T50StringValueEditionControl
        {
            get { return m_t50StringValueEditionControl; }
        }
        #endregion

        #region Private methods
        private void SetStrings()
        {
            this.m_btnOK.Text = Resources.OK;
            this.m_btnCancel.Text = Resources.Cancel;
        }
        #endregion

        #region Overrides
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer created a container, so only an existing one
            // is disposed.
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
            this.m_t50StringValueEditionControl = new Ralsanex.Kernos.UI.Framework.TextInput.T50StringValueEditionControl();
            this.m_maxCharInputInformationControl = new Ralsanex.Kernos.UI.Framework.TextInput.MaxCharInputInformationControl();
            this.m_t50KeypadControl = new Ralsanex.Kernos.UI.Framework.TextInput.T50KeypadControl();
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_t50StringValueEditionControl
            // 
            this.m_t50StringValueEditionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_t50StringValueEditionControl.BackColor = System.Drawing.Color.Transparent;
            this.m_t50StringValueEditionControl.Location = new System.Drawing.Point(12, 12);
            this.m_t50StringValueEditionControl.Name = "m_t50StringValueEditionControl";
            this.m_t50StringValueEditionControl.Size = new System.Drawing.Size(594, 101);
            this.m_t50StringValueEditionControl.TabIndex = 2;
            this.m_t50StringValueEditionControl.TitleLabelText = "Value";
            // 
            // m_maxCharInputInformationControl
            // 
            this.m_maxCharInputInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.m_maxCharInputInformationControl.Location = new System.Drawing.Point(12, 119);
            this.m_maxCharInputInformationControl.Name = "m_maxCharInputInformationControl";
            this.m_maxCharInputInformationControl.Size = new System.Drawing.Size(232, 37);
            this.m_maxCharInputInformationControl.TabIndex = 6;
            // 
            // m_t50KeypadControl
            // 
            this.m_t50KeypadControl.BackColor = System.Drawing.Color.Transparent;
            this.m_t50KeypadControl.Location = new System.Drawing.Point(12, 162);
            this.m_t50KeypadControl.Name = "m_t50KeypadControl";
            this.m_t50KeypadControl.Size = new System.Drawing.Size(657, 221);
            this.m_t50KeypadControl.TabIndex = 6;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.AvsRegistrationName = null;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.Location = new System.Drawing.Point(511, 402);
            this.m_btnCancel.Name = "m_btnCancel";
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
            this.m_btnOK.Location = new System.Drawing.Point(410, 402);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(95, 32);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // T50StringTextInputForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(615, 446);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_t50StringValueEditionControl);
            this.Controls.Add(this.m_maxCharInputInformationControl);
            this.Controls.Add(this.m_t50KeypadControl);
            this.Name = "T50StringTextInputForm";
            this.Text = "Integer Text Input Form";
            this.ResumeLayout(false);

        }
        #endregion

        #region Data members and components
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private T50StringValueEditionControl m_t50StringValueEditionControl;
        private MaxCharInputInformationControl m_maxCharInputInformationControl;
        private Ralsanex.Kernos.UI.Framework.TextInput.T50KeypadControl m_t50KeypadControl;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnCancel;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOK;
        #endregion
    }
}
