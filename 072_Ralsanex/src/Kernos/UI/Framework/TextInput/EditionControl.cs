namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the keypad dialogs' edition controls: holds the text and raises the key and preset events
    /// that the derived controls forward from their text boxes and preset buttons. Derived controls show
    /// the title, text, selection and presets in their own child controls.
    /// </summary>
    public class EditionControl : UserControl, IEditionControl
    {
        private string m_titleLabelText;
        private Color m_selectedControlColor = Color.Empty;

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

        /// <summary>
        /// Colour of the border drawn around the child control that holds the focus, as an XPanel
        /// highlights its selected control; Empty draws none.
        /// </summary>
        public Color SelectedControlColor
        {
            get { return m_selectedControlColor; }
            set { m_selectedControlColor = value; Invalidate(); }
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

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Enter += ChildFocusChanged;
            e.Control.Leave += ChildFocusChanged;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            e.Control.Enter -= ChildFocusChanged;
            e.Control.Leave -= ChildFocusChanged;
            base.OnControlRemoved(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Control focused = ActiveControl;
            if (focused != null && focused.Focused && !m_selectedControlColor.IsEmpty)
            {
                Rectangle r = focused.Bounds;
                r.Inflate(1, 1);
                using (Pen p = new Pen(m_selectedControlColor, 2))
                {
                    e.Graphics.DrawRectangle(p, r);
                }
            }
        }

        private void ChildFocusChanged(object sender, EventArgs e)
        {
            Invalidate();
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
