namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the keypad dialogs' edition controls: holds the text and raises the key and preset events
    /// that the derived controls forward from their text boxes and preset buttons. Derived controls show
    /// the title, text, selection and presets in their own child controls.
    /// </summary>
    public class EditionControl : UserControl, IEditionControl
    {
        private string m_titleLabelText;

        public event EditionControlSpecialKeyPress SpecialKeyPress;
        public event EditionControlNormalKeyPress NormalKeyPress;
        public event EditionControlPresetEntrySelection PresetEntrySelection;

        [Browsable(false)]
        public virtual string TitleLabelText
        {
            get { return m_titleLabelText; }
            set { m_titleLabelText = value; }
        }

        [Browsable(false)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Browsable(false)]
        public virtual ITextInputPresets Presets
        {
            set { }
        }

        public virtual void SetSelectionState(int selectionStart, int selectionLenght)
        {
        }

        public virtual void SetFocus()
        {
            Focus();
        }

        public virtual void SetFocusOnPresetsButton()
        {
        }

        protected virtual void OnEditionControlSpecialKeyPress(Keys keyCode, int selectionStart, int selectionLenght)
        {
            if (SpecialKeyPress != null)
            {
                SpecialKeyPress(keyCode, selectionStart, selectionLenght);
            }
        }

        protected virtual void OnEditionControlNormalKeyPress(char character, int selectionStart, int selectionLenght)
        {
            if (NormalKeyPress != null)
            {
                NormalKeyPress(character, selectionStart, selectionLenght);
            }
        }

        protected virtual void OnEditionControlPreviousEntrySelection(string value)
        {
            if (PresetEntrySelection != null)
            {
                PresetEntrySelection(value);
            }
        }
    }
}
