using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.VirtualKeyboard;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Text box edited through the SUI virtual keyboard: a click opens the keyboard over
	/// VirtualKeyboardOwner with the box's settings (title, label, type, mask, limits, validation) and
	/// the entered value replaces the text unless the keyboard is cancelled.
	/// </summary>
	public class InputDialogTextBox : TextBox
	{
		private SettingElement m_settingElement = null;
		private string m_editLabel = string.Empty;
		private string m_inputDialogTitle = string.Empty;
		private KeyboardType m_keyboardType = KeyboardType.FullKeyboard;
		private string m_maskFormat = string.Empty;
		private string m_maskString = string.Empty;
		private int m_minCharCount = 0;
		private int m_maxCharCount = 0;
		private object m_minValue = null;
		private object m_maxValue = null;
		private bool m_validate = false;
		private ValidateFromExternalSourceCallback m_validationMethod = null;
		private Form m_virtualKeyboardOwner = null;

		public SettingElement SettingElement { get { return m_settingElement; } set { m_settingElement = value; } }
		public string EditLabel { get { return m_editLabel; } set { m_editLabel = value; } }
		public string InputDialogTitle { get { return m_inputDialogTitle; } set { m_inputDialogTitle = value; } }
		public KeyboardType KeyboardType { get { return m_keyboardType; } set { m_keyboardType = value; } }
		public string MaskFormat { get { return m_maskFormat; } set { m_maskFormat = value; } }
		public string MaskString { get { return m_maskString; } set { m_maskString = value; } }
		public int MinCharCount { get { return m_minCharCount; } set { m_minCharCount = value; } }
		public int MaxCharCount { get { return m_maxCharCount; } set { m_maxCharCount = value; } }
		public object MinValue { get { return m_minValue; } set { m_minValue = value; } }
		public object MaxValue { get { return m_maxValue; } set { m_maxValue = value; } }
		public bool Validate { get { return m_validate; } set { m_validate = value; } }
		public ValidateFromExternalSourceCallback ValidationMethod { get { return m_validationMethod; } set { m_validationMethod = value; } }
		public Form VirtualKeyboardOwner { get { return m_virtualKeyboardOwner; } set { m_virtualKeyboardOwner = value; } }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			SuiBase baseInstance = SuiBase.Instance;
			if (ReadOnly || !Enabled || baseInstance == null || baseInstance.VirtualKeyboard == null)
			{
				return;
			}

			VirtualKbdSettings kbSettings = new VirtualKbdSettings();
			kbSettings.Validate = m_validate;
			kbSettings.KeyboardType = m_keyboardType;
			kbSettings.EditLabel = m_editLabel;
			kbSettings.InputDialogTitle = m_inputDialogTitle;
			kbSettings.MaskFormat = m_maskFormat;
			kbSettings.MaskString = m_maskString;
			kbSettings.MinCharCount = m_minCharCount;
			kbSettings.MaxCharCount = m_maxCharCount;
			kbSettings.MinValue = m_minValue;
			kbSettings.MaxValue = m_maxValue;
			kbSettings.OriginalValue = Text;

			VirtualKeyboard keyboard = baseInstance.VirtualKeyboard;
			keyboard.KeyboardSettings = kbSettings;
			keyboard.DisplayKeyboard = true;
			keyboard.ExternalValidationSource = m_validationMethod;
			keyboard.ShowKeyboard(m_virtualKeyboardOwner != null ? m_virtualKeyboardOwner : FindForm());
			if (!keyboard.Cancelled)
			{
				Text = Convert.ToString(keyboard.EnteredValue);
				if (m_settingElement != null)
				{
					m_settingElement.Value = Text;
				}
			}
		}
	}
}
