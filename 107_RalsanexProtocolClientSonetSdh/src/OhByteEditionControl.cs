#region Using Directives
using System;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Edition control which is used to edit the OH byte. Design to be used with the new virtual
    /// keypads as implemented by Ralsanex.Selnerix.UI.Framework.TextInput.HexadecimalKeypadControl
    /// </summary>
    internal partial class OhByteEditionControl : EditionControl
    {
        /// <summary>
        /// The multi text-box string splitter helper.
        /// </summary>
		private MultiTextBoxStringSplitterHelper m_multiTextBoxStringSplitterHelper;

		/// <summary>
        /// The button-selection animation helper.
        /// </summary>
        private ButtonSelectionAnimationHelper m_buttonSelectionAnimationHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="OhByteEditionControl"/> class.
        /// </summary>
        public OhByteEditionControl()
        {
            this.InitializeComponent();
            this.SetStrings();
			// Only the default button gets the animated highlight. The helper draws it on this
			// control's surface from OnPaint, so the button must stay a direct child of this
			// control.
			this.m_buttonSelectionAnimationHelper = new ButtonSelectionAnimationHelper(this.m_btnDefault);
            // The helper takes the single text box as a one-element array. It also wires the spin
            // buttons to that box.
            this.m_multiTextBoxStringSplitterHelper = new MultiTextBoxStringSplitterHelper(new TextBox[] {
                    this.m_tbOhByte}, this.m_btnSpinUp, this.m_btnSpinDown);
            // Without these subscriptions, keys typed into the text box never reach observers of
            // this control.
            this.m_multiTextBoxStringSplitterHelper.SpecialKeyPress += new EditionControlSpecialKeyPress(this.MultiTextBoxStringSplitterHelperSpecialKeyPress);
            this.m_multiTextBoxStringSplitterHelper.NormalKeyPress += new EditionControlNormalKeyPress(this.MultiTextBoxStringSplitterHelperNormalKeyPress);
        }

        /// <summary>
        /// Sets the strings.
        /// </summary>
        private void SetStrings()
        {
            this.m_btnDefault.Text = LanguageResources.VkbDefaultButtonText;
        }

        /// <summary>
        /// Part of the key press chain. Forwards from the sub-control to any observer's of the current control.
        /// </summary>
        /// <param name="keyCode">The key code.</param>
        /// <param name="selectionStart">The selection start.</param>
        /// <param name="selectionLenght">The selection lenght.</param>
        private void MultiTextBoxStringSplitterHelperSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
        {
            // The base method raises this control's own event. Observers get the key with the text
            // box's selection position unchanged.
            base.OnEditionControlSpecialKeyPress(keyCode, selectionStart, selectionLenght);
        }

        /// <summary>
        /// Part of the key press chain. Forwards from the sub-control to any observer's of the current control.
        /// </summary>
        /// <param name="keyChar">The key character.</param>
        /// <param name="selectionStart">The selection start.</param>
        /// <param name="selectionLenght">The selection lenght.</param>
        private void MultiTextBoxStringSplitterHelperNormalKeyPress(char keyChar, int selectionStart, int selectionLenght)
        {
            base.OnEditionControlNormalKeyPress(keyChar, selectionStart, selectionLenght);
        }

        /// <summary>
        /// Performs the paint opperation for the control.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data. </param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The highlight is drawn first, so anything drawn by Paint event handlers during
            // base.OnPaint lands on top of it.
            this.m_buttonSelectionAnimationHelper.Paint(e);
            base.OnPaint(e);
        }

        /// <summary>
        /// Override this method to gain the input focus when the editioncontrol receives a request to gain the input focus.
        /// </summary>
        public override void SetFocus()
        {
            // Initial focus goes to the text box. The default button gets focus only through
            // SetFocusOnPresetsButton, which starts its highlight animation.
            this.m_tbOhByte.Focus();
        }

        /// <summary>
        /// Sets the focus on the presets button.
        /// </summary>
        public override void SetFocusOnPresetsButton()
        {
            this.m_btnDefault.Focus();
        }

        #region IOhByteEditionControl Members

        /// <summary>
        /// Gets or sets the title label text.
        /// </summary>
        /// <value>The title label text.</value>
        public override string TitleLabelText
        {
            get
            {
                return this.m_lblTitle.Text;
            }
            set
            {
                this.m_lblTitle.Text = value;
            }
        }

        /// <summary>
        /// Sets the text of the internal <see cref="TextBox"/>.
        /// </summary>
        /// <value>The text to be entered in the <see cref="TextBox"/>.</value>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The full string is kept in base.Text, and the getter returns it. The helper then
                // splits the same value on '.' to fill the text boxes.
                base.Text = value;
                m_multiTextBoxStringSplitterHelper.SetText(value, '.');
            }
        }

        /// <summary>
        /// Sets the selection state.
        /// </summary>
        /// <param name="selectionStart">The selection start.</param>
        /// <param name="selectionLenght">The selection lenght.</param>
        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_multiTextBoxStringSplitterHelper.SetSelection(selectionStart, selectionLenght);
        }

        /// <summary>
        /// Handles the Click event of the default button and requests the previous entry selection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnDefault_Click(object sender, EventArgs e)
        {
            // The request carries an empty entry string. What gets selected is left to the
            // observers of the edition control.
            this.OnEditionControlPreviousEntrySelection("");
        }
        #endregion
    }
}
