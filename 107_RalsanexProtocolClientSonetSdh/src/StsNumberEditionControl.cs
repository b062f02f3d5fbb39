/*
 * Provides a composite editor for an STS number split across three text boxes: timeslot, STS-3 and
 * STS-1. A MultiTextBoxStringSplitterHelper owns the boxes and the spin buttons; it splits
 * assigned text into the boxes, handles selection, and passes key presses back to the
 * EditionControl base. Each box's GotFocus raises FieldFocusChanged with its index (0, 1 or 2),
 * and callers can colour a field by that same index through SetFieldValidState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class StsNumberEditionControl : EditionControl, IStsNumberEditionControl
    {
        /// <summary>
        /// Backing delegate for FieldFocusChanged, read by OnFieldFocusChanged when the deferred
        /// call runs.
        /// </summary>
        private FieldFocusChangedEventHandler m_fieldFocusChanged;

        public event FieldFocusChangedEventHandler FieldFocusChanged
        {
            add { m_fieldFocusChanged += value; }
            remove { m_fieldFocusChanged -= value; }
        }

        private readonly MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper;

        /// <summary>
        /// Fields in index order: 0 timeslot, 1 STS-3, 2 STS-1. SetFieldValidState and the focus
        /// handlers rely on this order.
        /// </summary>
        private readonly List<Control> m_fields = null;

        public StsNumberEditionControl() : base()
        {
            // The text boxes only exist after this call, so handler hookup and the field list must
            // come after it.
            InitializeComponent();

            SetStrings();

            m_tbTimeslot.GotFocus += new EventHandler(m_tbTimeslot_GotFocus);
            m_tbSts3.GotFocus += new EventHandler(m_tbSts3_GotFocus);
            m_tbSts1.GotFocus += new EventHandler(m_tbSts1_GotFocus);

            m_fields = new List<Control>();
            m_fields.Add(m_tbTimeslot);
            m_fields.Add(m_tbSts3);
            m_fields.Add(m_tbSts1);

            // The boxes are passed in the same order as m_fields, so the helper's split tokens
            // fill timeslot, STS-3 and STS-1 in that order.
            m_multiTextBoxStringSplitterHelper = new MultiTextBoxStringSplitterHelper(new TextBox[] { m_tbTimeslot, m_tbSts3, m_tbSts1 },
    m_btnSpinUp, m_btnSpinDown);
            m_multiTextBoxStringSplitterHelper.SpecialKeyPress += new EditionControlSpecialKeyPress(MultiTextBoxStringSplitterHelperSpecialKeyPress);
            m_multiTextBoxStringSplitterHelper.NormalKeyPress += new EditionControlNormalKeyPress(MultiTextBoxStringSplitterHelperNormalKeyPress);
        }

        private void SetStrings()
        {
            m_lblTimeslot.Text = LanguageResources.VkbStsNumberTimeslot;
            m_lblSts1.Text = LanguageResources.VkbStsNumberSts1;
            m_lblSts3.Text = LanguageResources.VkbStsNumberSts3;

        }

        /// <summary>
        /// An index outside 0–2 throws from the List indexer. Valid fields get the normal window
        /// colour and invalid ones get salmon.
        /// </summary>
        public void SetFieldValidState(int fieldIndex, bool isValid)
        {
            m_fields[fieldIndex].BackColor = isValid ? SystemColors.Window : Color.Salmon;
        }

        /// <summary>
        /// Forwards the helper's special-key events to the base class so the hosting input logic
        /// sees them as if this control raised them.
        /// </summary>
        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
        {
            base.OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            base.OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        private void m_tbTimeslot_GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(0);
        }

        private void m_tbSts3_GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(1);
        }

        private void m_tbSts1_GotFocus(object sender, EventArgs e)
        {
            OnFieldFocusChanged(2);
        }

        /// <summary>
        /// Focus always starts on the timeslot box, which in turn raises FieldFocusChanged(0).
        /// </summary>
        public override void SetFocus()
        { 
            m_tbTimeslot.Focus();
        }

        public override string TitleLabelText
        {
            set { m_lblTitle.Text = value; }
            get { return m_lblTitle.Text; }
        }

        public override string Text
        {
            set
            {
                base.Text = value;
                // The base keeps the whole string, and the helper splits the same value into the
                // three boxes using StsNumberEntryTokens.
                m_multiTextBoxStringSplitterHelper.SetText(value, StsNumberTextManipulations.StsNumberEntryTokens);
            }
            get { return base.Text; }
        }

        /// <summary>
        /// The selection is given over the whole string, and the helper maps it onto the matching
        /// box.
        /// </summary>
        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        /// <summary>
        /// The null check skips the work when no handler is attached.
        /// </summary>
        private void OnFieldFocusChanged(int fieldIndex)
        {
            if (m_fieldFocusChanged != null)
            {
                MethodInvoker mi = delegate()
                {
                    m_fieldFocusChanged(fieldIndex);
                };
                // BeginInvoke posts the handler call to the control's message queue, so listeners
                // run after the GotFocus handling has finished rather than inside it. This needs
                // the control's window handle to exist.
                BeginInvoke(mi);
            }
        }

        #region Window Form Designer generated code

        private IContainer components;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbTimeslot = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnSpinUp = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnSpinDown = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_lblTimeslot = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSts3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbSts3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblSts1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbSts1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblColon = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_tbTimeslot
            // 
            this.m_tbTimeslot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbTimeslot.AvsRegistrationName = null;
            this.m_tbTimeslot.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbTimeslot.Location = new System.Drawing.Point(77, 75);
            this.m_tbTimeslot.Name = "m_tbTimeslot";
            this.m_tbTimeslot.Size = new System.Drawing.Size(36, 23);
            this.m_tbTimeslot.TabIndex = 0;
            this.m_tbTimeslot.Text = "192";
            this.m_tbTimeslot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbTimeslot.TextInputManager = null;
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.AvsRegistrationName = null;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(3, 3);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(75, 13);
            this.m_lblTitle.TabIndex = 7;
            this.m_lblTitle.Text = "STS Number";
            // 
            // m_btnSpinUp
            // 
            this.m_btnSpinUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSpinUp.AvsRegistrationName = null;
            this.m_btnSpinUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinUp.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinUp.Location = new System.Drawing.Point(77, 53);
            this.m_btnSpinUp.Name = "m_btnSpinUp";
            this.m_btnSpinUp.RepeatKeyboardClick = true;
            this.m_btnSpinUp.RepeatMouseClick = true;
            this.m_btnSpinUp.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_UP;
            this.m_btnSpinUp.SendKeyString = "";
            this.m_btnSpinUp.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinUp.TabIndex = 9;
            this.m_btnSpinUp.Text = "5";
            this.m_btnSpinUp.UseVisualStyleBackColor = false;
            // 
            // m_btnSpinDown
            // 
            this.m_btnSpinDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSpinDown.AvsRegistrationName = null;
            this.m_btnSpinDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.m_btnSpinDown.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnSpinDown.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnSpinDown.Location = new System.Drawing.Point(77, 98);
            this.m_btnSpinDown.Name = "m_btnSpinDown";
            this.m_btnSpinDown.RepeatKeyboardClick = true;
            this.m_btnSpinDown.RepeatMouseClick = true;
            this.m_btnSpinDown.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_DOWN;
            this.m_btnSpinDown.SendKeyString = "";
            this.m_btnSpinDown.Size = new System.Drawing.Size(36, 21);
            this.m_btnSpinDown.TabIndex = 10;
            this.m_btnSpinDown.Text = "6";
            this.m_btnSpinDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnSpinDown.UseVisualStyleBackColor = false;
            // 
            // m_lblTimeslot
            // 
            this.m_lblTimeslot.AvsRegistrationName = null;
            this.m_lblTimeslot.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTimeslot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTimeslot.ForeColor = System.Drawing.Color.White;
            this.m_lblTimeslot.Location = new System.Drawing.Point(64, 29);
            this.m_lblTimeslot.Name = "m_lblTimeslot";
            this.m_lblTimeslot.Size = new System.Drawing.Size(60, 21);
            this.m_lblTimeslot.TabIndex = 11;
            this.m_lblTimeslot.Text = "Timeslot";
            this.m_lblTimeslot.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_lblSts3
            // 
            this.m_lblSts3.AvsRegistrationName = null;
            this.m_lblSts3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSts3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSts3.ForeColor = System.Drawing.Color.White;
            this.m_lblSts3.Location = new System.Drawing.Point(144, 29);
            this.m_lblSts3.Name = "m_lblSts3";
            this.m_lblSts3.Size = new System.Drawing.Size(60, 21);
            this.m_lblSts3.TabIndex = 15;
            this.m_lblSts3.Text = "STS-3";
            this.m_lblSts3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbSts3
            // 
            this.m_tbSts3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbSts3.AvsRegistrationName = null;
            this.m_tbSts3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_tbSts3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbSts3.Location = new System.Drawing.Point(157, 75);
            this.m_tbSts3.Name = "m_tbSts3";
            this.m_tbSts3.ReadOnly = true;
            this.m_tbSts3.Size = new System.Drawing.Size(36, 23);
            this.m_tbSts3.TabIndex = 12;
            this.m_tbSts3.Text = "63";
            this.m_tbSts3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbSts3.TextInputManager = null;
            // 
            // m_lblSts1
            // 
            this.m_lblSts1.AvsRegistrationName = null;
            this.m_lblSts1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSts1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSts1.ForeColor = System.Drawing.Color.White;
            this.m_lblSts1.Location = new System.Drawing.Point(224, 29);
            this.m_lblSts1.Name = "m_lblSts1";
            this.m_lblSts1.Size = new System.Drawing.Size(60, 21);
            this.m_lblSts1.TabIndex = 19;
            this.m_lblSts1.Text = "STS-1";
            this.m_lblSts1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbSts1
            // 
            this.m_tbSts1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_tbSts1.AvsRegistrationName = null;
            this.m_tbSts1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbSts1.Location = new System.Drawing.Point(237, 75);
            this.m_tbSts1.Name = "m_tbSts1";
            this.m_tbSts1.Size = new System.Drawing.Size(36, 23);
            this.m_tbSts1.TabIndex = 16;
            this.m_tbSts1.Text = "3";
            this.m_tbSts1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbSts1.TextInputManager = null;
            // 
            // m_lblColon
            // 
            this.m_lblColon.AvsRegistrationName = null;
            this.m_lblColon.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblColon.ForeColor = System.Drawing.Color.White;
            this.m_lblColon.Location = new System.Drawing.Point(119, 79);
            this.m_lblColon.Name = "m_lblColon";
            this.m_lblColon.Size = new System.Drawing.Size(32, 21);
            this.m_lblColon.TabIndex = 20;
            this.m_lblColon.Text = ":";
            this.m_lblColon.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // StsNumberEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblColon);
            this.Controls.Add(this.m_lblSts1);
            this.Controls.Add(this.m_tbSts1);
            this.Controls.Add(this.m_lblSts3);
            this.Controls.Add(this.m_tbSts3);
            this.Controls.Add(this.m_lblTimeslot);
            this.Controls.Add(this.m_btnSpinDown);
            this.Controls.Add(this.m_btnSpinUp);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_tbTimeslot);
            this.Name = "StsNumberEditionControl";
            this.Size = new System.Drawing.Size(357, 128);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbTimeslot;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
        private Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinUp;
        private Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton m_btnSpinDown;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTimeslot;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblSts3;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbSts3;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblSts1;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbSts1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblColon;
        #endregion
    }
}
