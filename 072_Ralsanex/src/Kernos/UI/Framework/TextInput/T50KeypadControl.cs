/*
 * Runs an on-screen keyboard whose character keys get a new label and send string whenever the
 * modifier state held in m_t50KeyboardMode changes. Clicking Shift, Caps or Ctrl Char toggles an
 * LED button. UpdateKeyboardMode then works out the mode from those LEDs, and SetButtonText
 * rebuilds m_keyboardMap for that mode and copies each entry's label and send string onto its
 * KeypadButton. Character keys also run StandardKeyClick, which turns Shift and Ctrl Char off
 * again so that they apply to a single key, while Caps stays on until it is clicked. The map has
 * to be rebuilt after every LED change, so each Switch method ends with UpdateKeyboardMode
 * followed by SetButtonText.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
  public partial class T50KeypadControl : KeypadControl
  {
    #region Private Variables and Constants

    /// <summary>
    /// Current modifier state. Only the constructor and UpdateKeyboardMode write it, and
    /// SetButtonText reads it to choose which map to build.
    /// </summary>
    T50KeyboardMode m_t50KeyboardMode;
    /// <summary>
    /// Label and send string for each mapped button in the current mode, rebuilt from scratch on
    /// every mode change. Buttons that are not in it (Tab, the arrows and the LED buttons) keep the
    /// values set in InitializeComponent.
    /// </summary>
    Dictionary<KeypadButton, T50KeyboardButtonInfo> m_keyboardMap;

    #region T50 Keyboard Info
    /// <summary>
    /// One entry per mapped button: the character it was built from, the text shown on the key, and
    /// the string copied into the button's SendKeyString.
    /// </summary>
    private struct T50KeyboardButtonInfo
    {
      /// <summary>
      /// The character the entry was built from, or '\0' when the entry was built from two strings.
      /// </summary>
      public char Character;
      public String DisplayString;
      public String SendKeyString;

      /// <summary>
      /// Plain key: the label and the send string are both the character, so 'a' gives "a" and "a".
      /// </summary>
      public T50KeyboardButtonInfo(char character)
      {
        Character = character;
        DisplayString = character.ToString();
        SendKeyString = character.ToString();
      }

      /// <summary>
      /// When isSpecialT50Character is true, both strings hold the character raised by 0x2400, so
      /// (char)0x01 becomes U+2401. When it is false, the label is the character and SendKeyString
      /// is string.Empty. The sum is an int, and Convert.ToChar would throw OverflowException for
      /// characters above 0xDBFF; the codes passed here are at most 0x1F.
      /// </summary>
      public T50KeyboardButtonInfo(char character, bool isSpecialT50Character)
      {
        Character = character;
        if (isSpecialT50Character)
        {
          // Change the value to one of the special character codes
          DisplayString = Convert.ToChar(character + 0x2400).ToString();
          SendKeyString = Convert.ToChar(character + 0x2400).ToString();
        }
        else
        {
          DisplayString = character.ToString();
          SendKeyString = string.Empty;
        }
      }

      /// <summary>
      /// Lets the label differ from the character that is sent; the send string is still the single
      /// character.
      /// </summary>
      public T50KeyboardButtonInfo(char character, String displayString)
      {
        Character = character;
        DisplayString = displayString;
        SendKeyString = character.ToString();
      }

      /// <summary>
      /// Fully custom entry for keys whose send string is not the label, such as "%" sent as "{%}"
      /// or "Enter" sent as "{ENTER}". Character is left as '\0'.
      /// </summary>
      public T50KeyboardButtonInfo(String displayString, String sendKeyString)
      {
        Character = '\0';
        DisplayString = displayString;
        SendKeyString = sendKeyString;
      }
    }
    #endregion T50 Keyboard Info

    #region T50 Keyboard Mode
    /// <summary>
    /// Modifier states. Caps and Shift combine into CapsShift. CtrlChar is tested last in
    /// UpdateKeyboardMode, and the click handlers keep it apart from Shift and Caps.
    /// </summary>
    private enum T50KeyboardMode
    {
      Standard,
      Caps,
      CapsShift,
      Shift,
      CtrlChar
    }
    #endregion T50 Keyboard Mode

    #endregion Private Variables and Constants

    #region Public Methods and Properties

    /// <summary>
    /// InitializeComponent must run first because it creates the buttons that the later calls
    /// subscribe to and use as dictionary keys. The map must also exist before SetButtonText fills
    /// it.
    /// </summary>
    public T50KeypadControl()
    {
      InitializeComponent();

      // Caps, Shift and Ctrl Char are not subscribed here; InitializeComponent wires their own
      // handlers.
      RegisterStandardButtonsToClickEvent();

      m_keyboardMap = new Dictionary<KeypadButton, T50KeyboardButtonInfo>();

      m_t50KeyboardMode = T50KeyboardMode.Standard;

      // Writes the Standard labels and sets every mapped SendKeyString, which InitializeComponent
      // left as "".
      SetButtonText();
    }

    /// <summary>
    /// Every key that has a character entry in the mode maps gets StandardKeyClick, so pressing it
    /// ends a one-shot Shift or Ctrl Char. Enter, Backspace, Delete, Space, Tab and the arrows are
    /// not subscribed, so pressing them leaves the modifiers as they are.
    /// </summary>
    private void RegisterStandardButtonsToClickEvent()
    {
      // Numbers
      m_btn1.Click       += new EventHandler(StandardKeyClick);
      m_btn2.Click       += new EventHandler(StandardKeyClick);
      m_btn3.Click       += new EventHandler(StandardKeyClick);
      m_btn4.Click       += new EventHandler(StandardKeyClick);
      m_btn5.Click       += new EventHandler(StandardKeyClick);
      m_btn6.Click       += new EventHandler(StandardKeyClick);
      m_btn7.Click       += new EventHandler(StandardKeyClick);
      m_btn8.Click       += new EventHandler(StandardKeyClick);
      m_btn9.Click       += new EventHandler(StandardKeyClick);
      m_btn0.Click       += new EventHandler(StandardKeyClick);

      m_btnDot.Click     += new EventHandler(StandardKeyClick);
      m_btnMinus.Click   += new EventHandler(StandardKeyClick);
      m_btnEqual.Click   += new EventHandler(StandardKeyClick);
      m_btnTilde.Click   += new EventHandler(StandardKeyClick);

      // Character Keys
      m_btnQ.Click       += new EventHandler(StandardKeyClick);
      m_btnW.Click       += new EventHandler(StandardKeyClick);
      m_btnE.Click       += new EventHandler(StandardKeyClick);
      m_btnR.Click       += new EventHandler(StandardKeyClick);
      m_btnT.Click       += new EventHandler(StandardKeyClick);
      m_btnY.Click       += new EventHandler(StandardKeyClick);
      m_btnU.Click       += new EventHandler(StandardKeyClick);
      m_btnI.Click       += new EventHandler(StandardKeyClick);
      m_btnO.Click       += new EventHandler(StandardKeyClick);
      m_btnP.Click       += new EventHandler(StandardKeyClick);
      m_btnL.Click       += new EventHandler(StandardKeyClick);
      m_btnK.Click       += new EventHandler(StandardKeyClick);
      m_btnJ.Click       += new EventHandler(StandardKeyClick);
      m_btnH.Click       += new EventHandler(StandardKeyClick);
      m_btnG.Click       += new EventHandler(StandardKeyClick);
      m_btnF.Click       += new EventHandler(StandardKeyClick);
      m_btnD.Click       += new EventHandler(StandardKeyClick);
      m_btnS.Click       += new EventHandler(StandardKeyClick);
      m_btnA.Click       += new EventHandler(StandardKeyClick);
      m_btnM.Click       += new EventHandler(StandardKeyClick);
      m_btnN.Click       += new EventHandler(StandardKeyClick);
      m_btnB.Click       += new EventHandler(StandardKeyClick);
      m_btnV.Click       += new EventHandler(StandardKeyClick);
      m_btnC.Click       += new EventHandler(StandardKeyClick);
      m_btnX.Click       += new EventHandler(StandardKeyClick);
      m_btnZ.Click       += new EventHandler(StandardKeyClick);

      // Shift Buttons
      m_btnBracketL.Click   += new EventHandler(StandardKeyClick);
      m_btnBracketR.Click   += new EventHandler(StandardKeyClick);
      m_btnBackSlash.Click  += new EventHandler(StandardKeyClick);
      m_btnComma.Click      += new EventHandler(StandardKeyClick);
      m_btnColon.Click      += new EventHandler(StandardKeyClick);
      m_btnApostrophe.Click += new EventHandler(StandardKeyClick);
      m_btnSlash.Click      += new EventHandler(StandardKeyClick);
    }

    /// <summary>
    /// Builds the map for the current mode, then copies each entry onto its button. Both steps are
    /// needed, because filling the map alone changes nothing on screen.
    /// </summary>
    private void SetButtonText()
    {
      // Each T50KeyboardMode value has a case. A value without a case would leave the previous map
      // in place and reapply it.
      switch (m_t50KeyboardMode)
      {
        case T50KeyboardMode.Standard:
          FillStandardMap();
          break;
        case T50KeyboardMode.Shift:
          FillShiftMap();
          break;
        case T50KeyboardMode.CtrlChar:
          FillCtrlCharMap();
          break;
        case T50KeyboardMode.Caps:
          FillCapsMap();
          break;
        case T50KeyboardMode.CapsShift:
          FillCapsShiftMap();
          break;
      }

      // Walks the hosted child controls rather than the map. The ContainsKey test skips
      // KeypadButtons that have no entry, such as Tab and the arrow keys, so their designer text
      // and send settings are kept.
      foreach (Control control in this.Controls)
      {
        if (control is KeypadButton)
        {
          KeypadButton button = control as KeypadButton;
          if (m_keyboardMap.ContainsKey(button))
          {
            // T50KeyboardButtonInfo is a struct, so keyInfo is a copy; changing it would not alter
            // the stored entry.
            T50KeyboardButtonInfo keyInfo = m_keyboardMap[button];
            button.Text = keyInfo.DisplayString;
            button.SendKeyString = keyInfo.SendKeyString;
          }
        }
      }
    }

    /// <summary>
    /// Standard mode gives lowercase letters, digits and unshifted symbols. Clear must come first:
    /// FillStaticMap adds the same four buttons every time, and Dictionary.Add throws
    /// ArgumentException for a key already present.
    /// </summary>
    private void FillStandardMap()
    {
      m_keyboardMap.Clear();
      FillStaticMap();

      // Add Letter Buttons
      m_keyboardMap.Add(m_btnA, new T50KeyboardButtonInfo('a'));
      m_keyboardMap.Add(m_btnB, new T50KeyboardButtonInfo('b'));
      m_keyboardMap.Add(m_btnC, new T50KeyboardButtonInfo('c'));
      m_keyboardMap.Add(m_btnD, new T50KeyboardButtonInfo('d'));
      m_keyboardMap.Add(m_btnE, new T50KeyboardButtonInfo('e'));
      m_keyboardMap.Add(m_btnF, new T50KeyboardButtonInfo('f'));
      m_keyboardMap.Add(m_btnG, new T50KeyboardButtonInfo('g'));
      m_keyboardMap.Add(m_btnH, new T50KeyboardButtonInfo('h'));
      m_keyboardMap.Add(m_btnI, new T50KeyboardButtonInfo('i'));
      m_keyboardMap.Add(m_btnJ, new T50KeyboardButtonInfo('j'));
      m_keyboardMap.Add(m_btnK, new T50KeyboardButtonInfo('k'));
      m_keyboardMap.Add(m_btnL, new T50KeyboardButtonInfo('l'));
      m_keyboardMap.Add(m_btnM, new T50KeyboardButtonInfo('m'));
      m_keyboardMap.Add(m_btnN, new T50KeyboardButtonInfo('n'));
      m_keyboardMap.Add(m_btnO, new T50KeyboardButtonInfo('o'));
      m_keyboardMap.Add(m_btnP, new T50KeyboardButtonInfo('p'));
      m_keyboardMap.Add(m_btnQ, new T50KeyboardButtonInfo('q'));
      m_keyboardMap.Add(m_btnR, new T50KeyboardButtonInfo('r'));
      m_keyboardMap.Add(m_btnS, new T50KeyboardButtonInfo('s'));
      m_keyboardMap.Add(m_btnT, new T50KeyboardButtonInfo('t'));
      m_keyboardMap.Add(m_btnU, new T50KeyboardButtonInfo('u'));
      m_keyboardMap.Add(m_btnV, new T50KeyboardButtonInfo('v'));
      m_keyboardMap.Add(m_btnW, new T50KeyboardButtonInfo('w'));
      m_keyboardMap.Add(m_btnX, new T50KeyboardButtonInfo('x'));
      m_keyboardMap.Add(m_btnY, new T50KeyboardButtonInfo('y'));
      m_keyboardMap.Add(m_btnZ, new T50KeyboardButtonInfo('z'));

      // Add Number Buttons
      m_keyboardMap.Add(m_btn1, new T50KeyboardButtonInfo('1'));
      m_keyboardMap.Add(m_btn2, new T50KeyboardButtonInfo('2'));
      m_keyboardMap.Add(m_btn3, new T50KeyboardButtonInfo('3'));
      m_keyboardMap.Add(m_btn4, new T50KeyboardButtonInfo('4'));
      m_keyboardMap.Add(m_btn5, new T50KeyboardButtonInfo('5'));
      m_keyboardMap.Add(m_btn6, new T50KeyboardButtonInfo('6'));
      m_keyboardMap.Add(m_btn7, new T50KeyboardButtonInfo('7'));
      m_keyboardMap.Add(m_btn8, new T50KeyboardButtonInfo('8'));
      m_keyboardMap.Add(m_btn9, new T50KeyboardButtonInfo('9'));
      m_keyboardMap.Add(m_btn0, new T50KeyboardButtonInfo('0'));

      // Add Symbol Buttons
      m_keyboardMap.Add(m_btnTilde,      new T50KeyboardButtonInfo('`'));
      // Minus shows "-" and sends "{-}" here, while the Caps map sends a plain "-".
      m_keyboardMap.Add(m_btnMinus,      new T50KeyboardButtonInfo("-", "{-}"));
      m_keyboardMap.Add(m_btnEqual,      new T50KeyboardButtonInfo('='));
      m_keyboardMap.Add(m_btnBracketL,   new T50KeyboardButtonInfo("[", "{[}"));
      m_keyboardMap.Add(m_btnBracketR,   new T50KeyboardButtonInfo("]", "{]}"));
      m_keyboardMap.Add(m_btnBackSlash,  new T50KeyboardButtonInfo('\\'));
      m_keyboardMap.Add(m_btnColon,      new T50KeyboardButtonInfo(';'));
      m_keyboardMap.Add(m_btnApostrophe, new T50KeyboardButtonInfo('\''));
      m_keyboardMap.Add(m_btnComma,      new T50KeyboardButtonInfo(','));
      m_keyboardMap.Add(m_btnDot,        new T50KeyboardButtonInfo('.'));
      m_keyboardMap.Add(m_btnSlash,      new T50KeyboardButtonInfo('/'));
    }

    /// <summary>
    /// Caps mode is Standard with uppercase letters; digits and symbols stay unshifted.
    /// </summary>
    private void FillCapsMap()
    {
      m_keyboardMap.Clear();
      FillStaticMap();

      // Add Letter Buttons
      m_keyboardMap.Add(m_btnA, new T50KeyboardButtonInfo('A'));
      m_keyboardMap.Add(m_btnB, new T50KeyboardButtonInfo('B'));
      m_keyboardMap.Add(m_btnC, new T50KeyboardButtonInfo('C'));
      m_keyboardMap.Add(m_btnD, new T50KeyboardButtonInfo('D'));
      m_keyboardMap.Add(m_btnE, new T50KeyboardButtonInfo('E'));
      m_keyboardMap.Add(m_btnF, new T50KeyboardButtonInfo('F'));
      m_keyboardMap.Add(m_btnG, new T50KeyboardButtonInfo('G'));
      m_keyboardMap.Add(m_btnH, new T50KeyboardButtonInfo('H'));
      m_keyboardMap.Add(m_btnI, new T50KeyboardButtonInfo('I'));
      m_keyboardMap.Add(m_btnJ, new T50KeyboardButtonInfo('J'));
      m_keyboardMap.Add(m_btnK, new T50KeyboardButtonInfo('K'));
      m_keyboardMap.Add(m_btnL, new T50KeyboardButtonInfo('L'));
      m_keyboardMap.Add(m_btnM, new T50KeyboardButtonInfo('M'));
      m_keyboardMap.Add(m_btnN, new T50KeyboardButtonInfo('N'));
      m_keyboardMap.Add(m_btnO, new T50KeyboardButtonInfo('O'));
      m_keyboardMap.Add(m_btnP, new T50KeyboardButtonInfo('P'));
      m_keyboardMap.Add(m_btnQ, new T50KeyboardButtonInfo('Q'));
      m_keyboardMap.Add(m_btnR, new T50KeyboardButtonInfo('R'));
      m_keyboardMap.Add(m_btnS, new T50KeyboardButtonInfo('S'));
      m_keyboardMap.Add(m_btnT, new T50KeyboardButtonInfo('T'));
      m_keyboardMap.Add(m_btnU, new T50KeyboardButtonInfo('U'));
      m_keyboardMap.Add(m_btnV, new T50KeyboardButtonInfo('V'));
      m_keyboardMap.Add(m_btnW, new T50KeyboardButtonInfo('W'));
      m_keyboardMap.Add(m_btnX, new T50KeyboardButtonInfo('X'));
      m_keyboardMap.Add(m_btnY, new T50KeyboardButtonInfo('Y'));
      m_keyboardMap.Add(m_btnZ, new T50KeyboardButtonInfo('Z'));

      // Add Number Buttons
      m_keyboardMap.Add(m_btn1, new T50KeyboardButtonInfo('1'));
      m_keyboardMap.Add(m_btn2, new T50KeyboardButtonInfo('2'));
      m_keyboardMap.Add(m_btn3, new T50KeyboardButtonInfo('3'));
      m_keyboardMap.Add(m_btn4, new T50KeyboardButtonInfo('4'));
      m_keyboardMap.Add(m_btn5, new T50KeyboardButtonInfo('5'));
      m_keyboardMap.Add(m_btn6, new T50KeyboardButtonInfo('6'));
      m_keyboardMap.Add(m_btn7, new T50KeyboardButtonInfo('7'));
      m_keyboardMap.Add(m_btn8, new T50KeyboardButtonInfo('8'));
      m_keyboardMap.Add(m_btn9, new T50KeyboardButtonInfo('9'));
      m_keyboardMap.Add(m_btn0, new T50KeyboardButtonInfo('0'));

      // Add Symbol Buttons
      m_keyboardMap.Add(m_btnTilde,      new T50KeyboardButtonInfo('`'));
      m_keyboardMap.Add(m_btnMinus,      new T50KeyboardButtonInfo('-'));
      m_keyboardMap.Add(m_btnEqual,      new T50KeyboardButtonInfo('='));
      m_keyboardMap.Add(m_btnBracketL,   new T50KeyboardButtonInfo("[", "{[}"));
      m_keyboardMap.Add(m_btnBracketR,   new T50KeyboardButtonInfo("]", "{]}"));
      m_keyboardMap.Add(m_btnBackSlash,  new T50KeyboardButtonInfo('\\'));
      m_keyboardMap.Add(m_btnColon,      new T50KeyboardButtonInfo(';'));
      m_keyboardMap.Add(m_btnApostrophe, new T50KeyboardButtonInfo('\''));
      m_keyboardMap.Add(m_btnComma,      new T50KeyboardButtonInfo(','));
      m_keyboardMap.Add(m_btnDot,        new T50KeyboardButtonInfo('.'));
      m_keyboardMap.Add(m_btnSlash,      new T50KeyboardButtonInfo('/'));
    }

    /// <summary>
    /// Caps with Shift: letters go back to lowercase while digits and symbols take their shifted
    /// forms. For example, with Caps on, clicking Shift makes the A key type 'a' and the 1 key '!'.
    /// </summary>
    private void FillCapsShiftMap()
    {
      m_keyboardMap.Clear();
      FillStaticMap();

      // Add Letter Buttons
      m_keyboardMap.Add(m_btnA, new T50KeyboardButtonInfo('a'));
      m_keyboardMap.Add(m_btnB, new T50KeyboardButtonInfo('b'));
      m_keyboardMap.Add(m_btnC, new T50KeyboardButtonInfo('c'));
      m_keyboardMap.Add(m_btnD, new T50KeyboardButtonInfo('d'));
      m_keyboardMap.Add(m_btnE, new T50KeyboardButtonInfo('e'));
      m_keyboardMap.Add(m_btnF, new T50KeyboardButtonInfo('f'));
      m_keyboardMap.Add(m_btnG, new T50KeyboardButtonInfo('g'));
      m_keyboardMap.Add(m_btnH, new T50KeyboardButtonInfo('h'));
      m_keyboardMap.Add(m_btnI, new T50KeyboardButtonInfo('i'));
      m_keyboardMap.Add(m_btnJ, new T50KeyboardButtonInfo('j'));
      m_keyboardMap.Add(m_btnK, new T50KeyboardButtonInfo('k'));
      m_keyboardMap.Add(m_btnL, new T50KeyboardButtonInfo('l'));
      m_keyboardMap.Add(m_btnM, new T50KeyboardButtonInfo('m'));
      m_keyboardMap.Add(m_btnN, new T50KeyboardButtonInfo('n'));
      m_keyboardMap.Add(m_btnO, new T50KeyboardButtonInfo('o'));
      m_keyboardMap.Add(m_btnP, new T50KeyboardButtonInfo('p'));
      m_keyboardMap.Add(m_btnQ, new T50KeyboardButtonInfo('q'));
      m_keyboardMap.Add(m_btnR, new T50KeyboardButtonInfo('r'));
      m_keyboardMap.Add(m_btnS, new T50KeyboardButtonInfo('s'));
      m_keyboardMap.Add(m_btnT, new T50KeyboardButtonInfo('t'));
      m_keyboardMap.Add(m_btnU, new T50KeyboardButtonInfo('u'));
      m_keyboardMap.Add(m_btnV, new T50KeyboardButtonInfo('v'));
      m_keyboardMap.Add(m_btnW, new T50KeyboardButtonInfo('w'));
      m_keyboardMap.Add(m_btnX, new T50KeyboardButtonInfo('x'));
      m_keyboardMap.Add(m_btnY, new T50KeyboardButtonInfo('y'));
      m_keyboardMap.Add(m_btnZ, new T50KeyboardButtonInfo('z'));

      // Add Number Buttons
      m_keyboardMap.Add(m_btn1, new T50KeyboardButtonInfo('!'));
      m_keyboardMap.Add(m_btn2, new T50KeyboardButtonInfo('@'));
      m_keyboardMap.Add(m_btn3, new T50KeyboardButtonInfo('#'));
      m_keyboardMap.Add(m_btn4, new T50KeyboardButtonInfo('$'));
      // In this map %, ^, ( and ), and further down ~, +, { and }, are sent wrapped in braces
      // while the label shows the bare character.
      m_keyboardMap.Add(m_btn5, new T50KeyboardButtonInfo("%", "{%}"));
      m_keyboardMap.Add(m_btn6, new T50KeyboardButtonInfo("^", "{^}"));
      m_keyboardMap.Add(m_btn7, new T50KeyboardButtonInfo('&'));
      m_keyboardMap.Add(m_btn8, new T50KeyboardButtonInfo('*'));
      m_keyboardMap.Add(m_btn9, new T50KeyboardButtonInfo("(", "{(}"));
      m_keyboardMap.Add(m_btn0, new T50KeyboardButtonInfo(")", "{)}"));

      // Add Symbol Buttons
      m_keyboardMap.Add(m_btnTilde,      new T50KeyboardButtonInfo("~", "{~}"));
      m_keyboardMap.Add(m_btnMinus,      new T50KeyboardButtonInfo('_'));
      m_keyboardMap.Add(m_btnEqual,      new T50KeyboardButtonInfo("+", "{+}"));
      m_keyboardMap.Add(m_btnBracketL,   new T50KeyboardButtonInfo("{", "{{}"));
      m_keyboardMap.Add(m_btnBracketR,   new T50KeyboardButtonInfo("}", "{}}"));
      m_keyboardMap.Add(m_btnBackSlash,  new T50KeyboardButtonInfo('|'));
      m_keyboardMap.Add(m_btnColon,      new T50KeyboardButtonInfo(':'));
      m_keyboardMap.Add(m_btnApostrophe, new T50KeyboardButtonInfo('"'));
      m_keyboardMap.Add(m_btnComma,      new T50KeyboardButtonInfo('<'));
      m_keyboardMap.Add(m_btnDot,        new T50KeyboardButtonInfo('>'));
      m_keyboardMap.Add(m_btnSlash,      new T50KeyboardButtonInfo('?'));
    }

    /// <summary>
    /// Shift mode gives uppercase letters with shifted digits and symbols. It matches
    /// FillCapsShiftMap except for letter case.
    /// </summary>
    private void FillShiftMap()
    {
      m_keyboardMap.Clear();
      FillStaticMap();

      // Add Letter Buttons
      m_keyboardMap.Add(m_btnA, new T50KeyboardButtonInfo('A'));
      m_keyboardMap.Add(m_btnB, new T50KeyboardButtonInfo('B'));
      m_keyboardMap.Add(m_btnC, new T50KeyboardButtonInfo('C'));
      m_keyboardMap.Add(m_btnD, new T50KeyboardButtonInfo('D'));
      m_keyboardMap.Add(m_btnE, new T50KeyboardButtonInfo('E'));
      m_keyboardMap.Add(m_btnF, new T50KeyboardButtonInfo('F'));
      m_keyboardMap.Add(m_btnG, new T50KeyboardButtonInfo('G'));
      m_keyboardMap.Add(m_btnH, new T50KeyboardButtonInfo('H'));
      m_keyboardMap.Add(m_btnI, new T50KeyboardButtonInfo('I'));
      m_keyboardMap.Add(m_btnJ, new T50KeyboardButtonInfo('J'));
      m_keyboardMap.Add(m_btnK, new T50KeyboardButtonInfo('K'));
      m_keyboardMap.Add(m_btnL, new T50KeyboardButtonInfo('L'));
      m_keyboardMap.Add(m_btnM, new T50KeyboardButtonInfo('M'));
      m_keyboardMap.Add(m_btnN, new T50KeyboardButtonInfo('N'));
      m_keyboardMap.Add(m_btnO, new T50KeyboardButtonInfo('O'));
      m_keyboardMap.Add(m_btnP, new T50KeyboardButtonInfo('P'));
      m_keyboardMap.Add(m_btnQ, new T50KeyboardButtonInfo('Q'));
      m_keyboardMap.Add(m_btnR, new T50KeyboardButtonInfo('R'));
      m_keyboardMap.Add(m_btnS, new T50KeyboardButtonInfo('S'));
      m_keyboardMap.Add(m_btnT, new T50KeyboardButtonInfo('T'));
      m_keyboardMap.Add(m_btnU, new T50KeyboardButtonInfo('U'));
      m_keyboardMap.Add(m_btnV, new T50KeyboardButtonInfo('V'));
      m_keyboardMap.Add(m_btnW, new T50KeyboardButtonInfo('W'));
      m_keyboardMap.Add(m_btnX, new T50KeyboardButtonInfo('X'));
      m_keyboardMap.Add(m_btnY, new T50KeyboardButtonInfo('Y'));
      m_keyboardMap.Add(m_btnZ, new T50KeyboardButtonInfo('Z'));

      // Add Number Buttons
      m_keyboardMap.Add(m_btn1, new T50KeyboardButtonInfo('!'));
      m_keyboardMap.Add(m_btn2, new T50KeyboardButtonInfo('@'));
      m_keyboardMap.Add(m_btn3, new T50KeyboardButtonInfo('#'));
      m_keyboardMap.Add(m_btn4, new T50KeyboardButtonInfo('$'));
      m_keyboardMap.Add(m_btn5, new T50KeyboardButtonInfo("%", "{%}"));
      m_keyboardMap.Add(m_btn6, new T50KeyboardButtonInfo("^", "{^}"));
      m_keyboardMap.Add(m_btn7, new T50KeyboardButtonInfo('&'));
      m_keyboardMap.Add(m_btn8, new T50KeyboardButtonInfo('*'));
      m_keyboardMap.Add(m_btn9, new T50KeyboardButtonInfo("(", "{(}"));
      m_keyboardMap.Add(m_btn0, new T50KeyboardButtonInfo(")", "{)}"));

      // Add Symbol Buttons
      m_keyboardMap.Add(m_btnTilde,      new T50KeyboardButtonInfo("~", "{~}"));
      m_keyboardMap.Add(m_btnMinus,      new T50KeyboardButtonInfo('_'));
      m_keyboardMap.Add(m_btnEqual,      new T50KeyboardButtonInfo("+", "{+}"));
      m_keyboardMap.Add(m_btnBracketL,   new T50KeyboardButtonInfo("{", "{{}"));
      m_keyboardMap.Add(m_btnBracketR,   new T50KeyboardButtonInfo("}", "{}}"));
      m_keyboardMap.Add(m_btnBackSlash,  new T50KeyboardButtonInfo('|'));
      m_keyboardMap.Add(m_btnColon,      new T50KeyboardButtonInfo(':'));
      m_keyboardMap.Add(m_btnApostrophe, new T50KeyboardButtonInfo('"'));
      m_keyboardMap.Add(m_btnComma,      new T50KeyboardButtonInfo('<'));
      m_keyboardMap.Add(m_btnDot,        new T50KeyboardButtonInfo('>'));
      m_keyboardMap.Add(m_btnSlash,      new T50KeyboardButtonInfo('?'));
    }

    /// <summary>
    /// Ctrl Char mode: each letter key carries its position in the alphabet as a code, A as 0x01 up
    /// to Z as 0x1A, and the special constructor raises that code by 0x2400 for both label and send
    /// string. Keys with no code in this table keep their Standard character.
    /// </summary>
    private void FillCtrlCharMap()
    {
      m_keyboardMap.Clear();
      FillStaticMap();

      // Add Letter Buttons
      m_keyboardMap.Add(m_btnA, new T50KeyboardButtonInfo((char)0x01, true));
      m_keyboardMap.Add(m_btnB, new T50KeyboardButtonInfo((char)0x02, true));
      m_keyboardMap.Add(m_btnC, new T50KeyboardButtonInfo((char)0x03, true));
      m_keyboardMap.Add(m_btnD, new T50KeyboardButtonInfo((char)0x04, true));
      m_keyboardMap.Add(m_btnE, new T50KeyboardButtonInfo((char)0x05, true));
      m_keyboardMap.Add(m_btnF, new T50KeyboardButtonInfo((char)0x06, true));
      m_keyboardMap.Add(m_btnG, new T50KeyboardButtonInfo((char)0x07, true));
      m_keyboardMap.Add(m_btnH, new T50KeyboardButtonInfo((char)0x08, true));
      m_keyboardMap.Add(m_btnI, new T50KeyboardButtonInfo((char)0x09, true));
      m_keyboardMap.Add(m_btnJ, new T50KeyboardButtonInfo((char)0x0A, true));
      m_keyboardMap.Add(m_btnK, new T50KeyboardButtonInfo((char)0x0B, true));
      m_keyboardMap.Add(m_btnL, new T50KeyboardButtonInfo((char)0x0C, true));
      m_keyboardMap.Add(m_btnM, new T50KeyboardButtonInfo((char)0x0D, true));
      m_keyboardMap.Add(m_btnN, new T50KeyboardButtonInfo((char)0x0E, true));
      m_keyboardMap.Add(m_btnO, new T50KeyboardButtonInfo((char)0x0F, true));
      m_keyboardMap.Add(m_btnP, new T50KeyboardButtonInfo((char)0x10, true));
      m_keyboardMap.Add(m_btnQ, new T50KeyboardButtonInfo((char)0x11, true));
      m_keyboardMap.Add(m_btnR, new T50KeyboardButtonInfo((char)0x12, true));
      m_keyboardMap.Add(m_btnS, new T50KeyboardButtonInfo((char)0x13, true));
      m_keyboardMap.Add(m_btnT, new T50KeyboardButtonInfo((char)0x14, true));
      m_keyboardMap.Add(m_btnU, new T50KeyboardButtonInfo((char)0x15, true));
      m_keyboardMap.Add(m_btnV, new T50KeyboardButtonInfo((char)0x16, true));
      m_keyboardMap.Add(m_btnW, new T50KeyboardButtonInfo((char)0x17, true));
      m_keyboardMap.Add(m_btnX, new T50KeyboardButtonInfo((char)0x18, true));
      m_keyboardMap.Add(m_btnY, new T50KeyboardButtonInfo((char)0x19, true));
      m_keyboardMap.Add(m_btnZ, new T50KeyboardButtonInfo((char)0x1A, true));

      // Add Number Buttons
      m_keyboardMap.Add(m_btn1, new T50KeyboardButtonInfo('1'));
      // The 2 key carries code 0x00, which becomes U+2400 for both label and send string.
      m_keyboardMap.Add(m_btn2, new T50KeyboardButtonInfo((char)0x00, true));
      m_keyboardMap.Add(m_btn3, new T50KeyboardButtonInfo('3'));
      m_keyboardMap.Add(m_btn4, new T50KeyboardButtonInfo('4'));
      m_keyboardMap.Add(m_btn5, new T50KeyboardButtonInfo('5'));
      m_keyboardMap.Add(m_btn6, new T50KeyboardButtonInfo((char)0x1E, true));
      m_keyboardMap.Add(m_btn7, new T50KeyboardButtonInfo('7'));
      m_keyboardMap.Add(m_btn8, new T50KeyboardButtonInfo('8'));
      m_keyboardMap.Add(m_btn9, new T50KeyboardButtonInfo('9'));
      m_keyboardMap.Add(m_btn0, new T50KeyboardButtonInfo('0'));

      // Add Symbol Buttons
      m_keyboardMap.Add(m_btnTilde,      new T50KeyboardButtonInfo('`'));
      // Minus, [, \ and ] carry 0x1F, 0x1B, 0x1C and 0x1D. Together with the 6 key's 0x1E they
      // fill the codes from 0x1B to 0x1F that follow Z's 0x1A.
      m_keyboardMap.Add(m_btnMinus,      new T50KeyboardButtonInfo((char)0x1F, true));
      m_keyboardMap.Add(m_btnEqual,      new T50KeyboardButtonInfo('='));
      m_keyboardMap.Add(m_btnBracketL,   new T50KeyboardButtonInfo((char)0x1B, true));
      m_keyboardMap.Add(m_btnBracketR,   new T50KeyboardButtonInfo((char)0x1D, true));
      m_keyboardMap.Add(m_btnBackSlash,  new T50KeyboardButtonInfo((char)0x1C, true));
      m_keyboardMap.Add(m_btnColon,      new T50KeyboardButtonInfo(';'));
      m_keyboardMap.Add(m_btnApostrophe, new T50KeyboardButtonInfo('\''));
      m_keyboardMap.Add(m_btnComma,      new T50KeyboardButtonInfo(','));
      m_keyboardMap.Add(m_btnDot,        new T50KeyboardButtonInfo('.'));
      m_keyboardMap.Add(m_btnSlash,      new T50KeyboardButtonInfo('/'));
    }

    /// <summary>
    /// Entries that are the same in every mode. Each Fill method adds them right after Clear, and
    /// the Backspace and Delete labels come from the resource strings.
    /// </summary>
    private void FillStaticMap()
    {
      m_keyboardMap.Add(m_btnEnter,  new T50KeyboardButtonInfo("Enter", "{ENTER}"));
      m_keyboardMap.Add(m_btnBack,   new T50KeyboardButtonInfo(Resources.BackButton, "{BACKSPACE}"));
      m_keyboardMap.Add(m_btnDelete, new T50KeyboardButtonInfo(Resources.DelButton, "{DELETE}"));
      m_keyboardMap.Add(m_btnSpace,  new T50KeyboardButtonInfo("(Space)", " "));
    }

    /// <summary>
    /// Works out the mode from the LEDs in priority order. Only the right Shift LED is read, which
    /// is enough because SwitchShiftState always sets both Shift LEDs to the same value. CtrlChar
    /// is tested after Caps and Shift, so it takes effect only when both are off.
    /// </summary>
    private void UpdateKeyboardMode()
    {
      // For example, Caps and Shift both lit gives CapsShift, Caps alone gives Caps, and Shift
      // alone gives Shift.
      if (m_btnCaps.LedValue && m_btnShiftR.LedValue)
        m_t50KeyboardMode = T50KeyboardMode.CapsShift;
      else if (m_btnCaps.LedValue)
        m_t50KeyboardMode = T50KeyboardMode.Caps;
      else if (m_btnShiftR.LedValue)
        m_t50KeyboardMode = T50KeyboardMode.Shift;
      else if (m_btnCtrlChar.LedValue)
        m_t50KeyboardMode = T50KeyboardMode.CtrlChar;
      else
        m_t50KeyboardMode = T50KeyboardMode.Standard;
    }

    /// <summary>
    /// Toggles both Shift LEDs together, taking the new value from the left one, then recomputes
    /// the mode and relabels every key.
    /// </summary>
    private void SwitchShiftState()
    {
      bool ledValue;
      ledValue = m_btnShiftL.LedValue;

      ledValue = !ledValue;
      m_btnShiftL.LedValue = ledValue;
      m_btnShiftR.LedValue = ledValue;

      UpdateKeyboardMode();
      SetButtonText();
    }

    /// <summary>
    /// Toggles the Caps LED, then recomputes the mode and relabels the keys.
    /// </summary>
    private void SwitchCapsLockState()
    {
      bool ledValue;
      ledValue = m_btnCaps.LedValue;

      ledValue = !ledValue;
      m_btnCaps.LedValue = ledValue;

      UpdateKeyboardMode();
      SetButtonText();
    }

    /// <summary>
    /// Toggles Ctrl Char and enables the Caps button only while Ctrl Char is off, so Caps cannot be
    /// switched on during Ctrl Char mode.
    /// </summary>
    private void SwitchCtrlCharState()
    {
      bool ledValue;
      ledValue = m_btnCtrlChar.LedValue;

      ledValue = !ledValue;
      m_btnCtrlChar.LedValue = ledValue;
      // Disabling Caps is what lets m_btnCaps_Click skip clearing Ctrl Char.
      m_btnCaps.Enabled = !ledValue;

      UpdateKeyboardMode();
      SetButtonText();
    }

    /// <summary>
    /// Turns Shift off only if it is lit. Calling SwitchShiftState without this test would turn
    /// Shift on instead.
    /// </summary>
    private void DisableShiftMode()
    {
      if (m_btnShiftL.LedValue == true)
        SwitchShiftState();
    }

    /// <summary>
    /// Same guarded toggle for Ctrl Char, which also re-enables the Caps button as it turns off.
    /// </summary>
    private void DisableCtrlCharMode()
    {
      if (m_btnCtrlChar.LedValue == true)
        SwitchCtrlCharState();
    }

    /// <summary>
    /// Same guarded toggle for Caps. Each guarded toggle that fires relabels the keyboard.
    /// </summary>
    private void DisableCapsMode()
    {
      if (m_btnCaps.LedValue == true)
        SwitchCapsLockState();
    }

    /// <summary>
    /// Clears Ctrl Char before toggling Shift, so Shift is never lit alongside it. The right Shift
    /// handler does the same.
    /// </summary>
    private void m_btnShiftL_Click(object sender, EventArgs e)
    {
      DisableCtrlCharMode();
      SwitchShiftState();
    }

    private void m_btnShiftR_Click(object sender, EventArgs e)
    {
      DisableCtrlCharMode();
      SwitchShiftState();
    }

    /// <summary>
    /// Clears Shift and Caps before turning Ctrl Char on; otherwise those higher-priority states
    /// would mask CtrlChar in UpdateKeyboardMode. A second click finds nothing to clear and turns
    /// Ctrl Char off, giving Standard.
    /// </summary>
    private void m_btnCtrlChar_Click(object sender, EventArgs e)
    {
      DisableShiftMode();
      DisableCapsMode();

      SwitchCtrlCharState();
    }

    /// <summary>
    /// Clears a pending Shift before toggling Caps, so Shift lit with Caps off leads to Caps mode
    /// rather than CapsShift. Ctrl Char is not cleared here because the Caps button is disabled
    /// while it is on.
    /// </summary>
    private void m_btnCaps_Click(object sender, EventArgs e)
    {
      DisableShiftMode();
      SwitchCapsLockState();
    }

    /// <summary>
    /// Handles a character key's click: Shift and Ctrl Char apply to one key only and are cleared
    /// here, each clear relabelling the keyboard, while Caps is left as it is.
    /// </summary>
    private void StandardKeyClick(object sender, EventArgs e)
    {
      DisableShiftMode();
      DisableCtrlCharMode();
    }
    #endregion Public Methods and Properties
  }
}
