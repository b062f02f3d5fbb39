/*
 * Single-line string editor that takes over keyboard input from its text box. Keystrokes are
 * marked handled and forwarded, with the current selection, to the base class's
 * OnEditionControlNormalKeyPress or OnEditionControlSpecialKeyPress, so the text box never inserts
 * typed text itself. Ctrl+V pastes by replaying each clipboard character through those same calls.
 * One drop-down injects a chosen character into the focused text box via SendKeys, and the other
 * lists presets and reports a pick through OnEditionControlPreviousEntrySelection. Text and
 * SetSelectionState write back into the text box.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
  public class T50StringValueEditionControl : EditionControl
  {
    #region Component Designer generated code

    private System.ComponentModel.IContainer components = null;
    private XTextBox m_tbValue;
    private XLabel m_lblTitle;
    private XComboButton m_btnPreviousTraces;
    private XComboButton m_btnCtrlChar;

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
      this.m_tbValue = new XTextBox();
      this.m_lblTitle = new XLabel();
      this.m_btnPreviousTraces = new XComboButton();
      this.m_btnCtrlChar = new XComboButton();
      this.SuspendLayout();
      // 
      // m_tbValue
      // 
      this.m_tbValue.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.m_tbValue.AvsRegistrationName = null;
      this.m_tbValue.Font = new Font("RalsanexT50", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.m_tbValue.Location = new Point(3, 24);
      this.m_tbValue.Name = "m_tbValue";
      this.m_tbValue.Size = new Size(375, 22);
      this.m_tbValue.TabIndex = 0;
      this.m_tbValue.Text = "0";
      this.m_tbValue.TextInputManager = null;
      // 
      // m_lblTitle
      // 
      this.m_lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.m_lblTitle.AvsRegistrationName = null;
      this.m_lblTitle.BackColor = Color.Transparent;
      this.m_lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.m_lblTitle.ForeColor = Color.White;
      this.m_lblTitle.Location = new Point(0, 0);
      this.m_lblTitle.Name = "m_lblTitle";
      this.m_lblTitle.Size = new Size(378, 21);
      this.m_lblTitle.TabIndex = 4;
      this.m_lblTitle.Text = "Value";
      // 
      // m_btnPreviousTraces
      // 
      this.m_btnPreviousTraces.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.m_btnPreviousTraces.AvsRegistrationName = null;
      this.m_btnPreviousTraces.Font = new Font("Tahoma", 9F);
      this.m_btnPreviousTraces.ForeColor = Color.FromArgb(0, 0, 0);
      this.m_btnPreviousTraces.Location = new Point(226, 58);
      this.m_btnPreviousTraces.Name = "m_btnPreviousTraces";
      this.m_btnPreviousTraces.Size = new Size(152, 32);
      this.m_btnPreviousTraces.TabIndex = 2;
      this.m_btnPreviousTraces.Text = "Previous Traces";
      this.m_btnPreviousTraces.UseVisualStyleBackColor = true;
      // 
      // m_btnCtrlChar
      // 
      this.m_btnCtrlChar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.m_btnCtrlChar.AvsRegistrationName = null;
      this.m_btnCtrlChar.Font = new Font("Tahoma", 9F);
      this.m_btnCtrlChar.ForeColor = Color.FromArgb(0, 0, 0);
      this.m_btnCtrlChar.Location = new Point(3, 58);
      this.m_btnCtrlChar.Name = "m_btnCtrlChar";
      this.m_btnCtrlChar.Size = new Size(152, 32);
      this.m_btnCtrlChar.TabIndex = 1;
      this.m_btnCtrlChar.Text = "Control Characters";
      this.m_btnCtrlChar.UseVisualStyleBackColor = true;
      // 
      // T50StringValueEditionControl
      // 
      this.BackColor = Color.Transparent;
      this.Controls.Add(this.m_btnCtrlChar);
      this.Controls.Add(this.m_btnPreviousTraces);
      this.Controls.Add(this.m_lblTitle);
      this.Controls.Add(this.m_tbValue);
      this.Name = "T50StringValueEditionControl";
      this.Size = new Size(382, 95);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// Created in the constructor after InitializeComponent, so the buttons they wrap already
    /// exist; OnPaint uses both, so they must be set before the first paint.
    /// </summary>
    private ButtonSelectionAnimationHelper m_previousTracesButtonSelectionAnimationHelper;
    private ButtonSelectionAnimationHelper m_ctrlCharButtonSelectionAnimationHelper;

    #region Life and Death
    public T50StringValueEditionControl()
    {
      InitializeComponent();

      // Set strings
      SetStrings();

      // Initialize button animators
      m_previousTracesButtonSelectionAnimationHelper = new ButtonSelectionAnimationHelper(m_btnPreviousTraces);
      m_ctrlCharButtonSelectionAnimationHelper = new ButtonSelectionAnimationHelper(m_btnCtrlChar);

      // Plug the callback to the property editor
      m_tbValue.KeyPress += new KeyPressEventHandler(m_tbValue_KeyPress);
      m_tbValue.KeyDown += new KeyEventHandler(m_tbValue_KeyDown);
      m_tbValue.KeyUp += new KeyEventHandler(m_tbValue_KeyUp);

      // Initialize ctrlCharComboButton
      FillCtrlCharComboButtonElements();
      m_btnCtrlChar.DropDownElementClick += new ComboButtonDropDownElementClickEventHandler(m_btnCtrlChar_DropDownElementClick);
      m_btnPreviousTraces.DropDownElementClick += new ComboButtonDropDownElementClickEventHandler(m_btnPreviousTraces_DropDownElementClick);
    }
    #endregion

    #region Internal Events

    void m_tbValue_KeyUp(object sender, KeyEventArgs e)
    {
      e.Handled = true;
    }

    void m_tbValue_KeyDown(object sender, KeyEventArgs e)
    {
      // Detect shortcut command
      if ((e.Control == true) && (e.KeyCode == Keys.V))
      {
        e.Handled = true;
        e.SuppressKeyPress = true;
        SendClipboardText();
      }
      // Detect special characters
      else if (SpecialKeysFilterer.IsSpecialKey(e.KeyCode) && !e.Shift && !e.Alt && !e.Control)
      {
        e.Handled = true;
        TextBox txtBox = (sender as TextBox);
        OnEditionControlSpecialKeyPress(e.KeyCode, txtBox.SelectionStart, txtBox.SelectionLength);
        e.SuppressKeyPress = true;        
      }
    }


    void m_tbValue_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == (char)3) // ctrl+'c' control character "End Of Text" -> left to the default copy handling
      {
      }
      else
      {
        // Every other character, including control characters from Ctrl combinations, is swallowed
        // and forwarded along with the selection, leaving the base class to decide how the text
        // changes.
        e.Handled = true;
        TextBox txtBox = (sender as TextBox);
        OnEditionControlNormalKeyPress(e.KeyChar, txtBox.SelectionStart, txtBox.SelectionLength);
      }
    }

    /// <summary>
    /// Replays the clipboard one character at a time, reading the text box selection again for each
    /// character rather than once for the whole paste.
    /// </summary>
    private void SendClipboardText()
    {
      string clipboardText = ClipboardHelper.GetClipboardText();
      int res;
      for (int i = 0; i < clipboardText.Length; i++)
      {
        char charToSend = clipboardText[i];
        // A lone character parses only when it is '0' to '9', so digits take the special-key route
        // and everything else, such as 'a' or '-', takes the normal-key route.
        if (int.TryParse(charToSend.ToString(), out res))
        {
          // The character code is reused as a key code: '7' is 0x37, which is Keys.D7.
          Keys key = (Keys)(charToSend);
          OnEditionControlSpecialKeyPress(key, m_tbValue.SelectionStart, m_tbValue.SelectionLength);
        }
        else
        {
          OnEditionControlNormalKeyPress(charToSend, m_tbValue.SelectionStart, m_tbValue.SelectionLength);
        }
      }
    }

    #endregion

    #region Buttons callbacks

    void m_btnCtrlChar_DropDownElementClick(IXComboButtonDropDownElement xComboButtonDropDownElement)
    {
      // Focus must move first because SendKeys delivers to the focused control; the character then
      // arrives through KeyPress and is forwarded like a typed one.
      m_tbValue.Focus();
      SendKeys.Send(xComboButtonDropDownElement.Text);
    }

    void m_btnPreviousTraces_DropDownElementClick(IXComboButtonDropDownElement xComboButtonDropDownElement)
    {
      // The preset text goes to the base class; nothing here writes it into the text box.
      OnEditionControlPreviousEntrySelection(xComboButtonDropDownElement.Text);
    }
    #endregion

    #region Dessin


    protected override void OnPaint(PaintEventArgs e)
    {
      // The helpers draw before base.OnPaint, so any Paint event handlers run after them.
      m_previousTracesButtonSelectionAnimationHelper.Paint(e);
      m_ctrlCharButtonSelectionAnimationHelper.Paint(e);
      base.OnPaint(e);
    }

    #endregion

    #region EditionControl Implementation

    public override string TitleLabelText
    {
      get
      {
        return m_lblTitle.Text;
      }
      set
      {
        m_lblTitle.Text = value;
      }
    }

    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        // Updates both the control's own Text and the text box, keeping what the getter returns
        // equal to what is shown.
        base.Text = value;
        m_tbValue.Text = value;
      }
    }

    public override void SetFocus()
    {
      m_tbValue.Focus();
    }

    public override void SetSelectionState(int selectionStart, int selectionLenght)
    {
      // Start is set before length because SelectionLength is measured from the current
      // SelectionStart.
      m_tbValue.SelectionStart = selectionStart;
      m_tbValue.SelectionLength = selectionLenght;
    }

    /// <summary>
    /// Sets language specific strings
    /// </summary>
    private void SetStrings()
    {
      m_btnPreviousTraces.Text = Resources.PreviousT50Traces;
      m_btnCtrlChar.Text = Resources.T50ControlCharacters;
    }

    /// <summary>
    /// Builds 32 one-character entries, from 0x2400 through 0x241F inclusive, in 4 columns, which
    /// gives 8 rows. Clearing first makes a repeat call rebuild the list rather than append to it.
    /// </summary>
    private void FillCtrlCharComboButtonElements()
    {
      m_btnCtrlChar.DropDownElements.Clear();
      m_btnCtrlChar.DropDownElementsColumnCount = 4;
      for (char c = (char)0x2400; c <= (char)0x241F; c++)
      {
        m_btnCtrlChar.DropDownElements.Add(new XComboButtonDropDownElement(c.ToString(), new Font("RalsanexT50", 9)));
      }
    }
    #endregion

    public void SetFocusOnCtrlCharButton()
    {
      m_btnCtrlChar.Focus();
    }


    public void SetFocusOnPreviousTracesButton()
    {
      m_btnPreviousTraces.Focus();
    }

    public void SetFocusOnTextBox()
    {
      m_tbValue.Focus();
    }

    /// <summary>
    /// Write-only. Null hides the button, an empty set shows it disabled, and a non-empty set
    /// enables it with one entry per preset in value.ColumnCount columns, so 3 presets with 2
    /// columns fill two rows.
    /// </summary>
    public override ITextInputPresets Presets
    {
      set
      {
        // Cleared in every case, so entries from an earlier preset set never remain.
        m_btnPreviousTraces.DropDownElements.Clear();
        if (value == null)
        {
          m_btnPreviousTraces.Visible = false;
        }
        else
        {
          if (value.Count == 0)
          {
            m_btnPreviousTraces.Visible = true;
            m_btnPreviousTraces.Enabled = false;
          }
          else
          {
            m_btnPreviousTraces.Visible = true;
            m_btnPreviousTraces.Enabled = true;
            m_btnPreviousTraces.DropDownElementsColumnCount = value.ColumnCount;
            foreach (ITextInputPreset preset in value)
            {
              m_btnPreviousTraces.DropDownElements.Add(new XComboButtonDropDownElement(preset.StringValue, new Font("RalsanexT50", 9, FontStyle.Regular, GraphicsUnit.Point, 0)));
            }
          }
        }
      }
    }
  }
}
