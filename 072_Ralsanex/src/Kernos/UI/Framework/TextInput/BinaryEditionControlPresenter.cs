/*
 * Drives a masked edit control for keypad input: special keys raised by the control are routed
 * either to the base presenter's movement logic or to a FieldEditionHelper that edits the shared
 * MaskTree. After every key the control's text is rebuilt from that tree and the selection,
 * updated by reference along the way, is applied. The helper can also move the caret by itself
 * through its AutoAdvanceCursor event.
 */
using System.Text;
using Ralsanex.Kernos.Windows.Controls;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	public class BinaryEditionControlPresenter : EditionControlPresenter
	{
		private IEditionControl m_binaryEditionControl;
		private FieldEditionHelper m_fieldEditionHelper;
		private KeypadMap m_keypadMap;

		public BinaryEditionControlPresenter(MaskTree maskTree, IEditionControl editionControl, IMaskRangeTextInputSettings maskRangeTextInputSettings, KeypadMap keyPadMap)
			: base(maskTree, editionControl, maskRangeTextInputSettings)
		{
			// Only the control, settings and keypad map are checked here; the mask tree goes to
			// the base constructor unchecked.
			Guard.ThrowIfParamNull(editionControl, "editionControl");
			Guard.ThrowIfParamNull(maskRangeTextInputSettings, "maskRangeTextInputSettings");
			Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

			m_binaryEditionControl = editionControl;
			m_keypadMap = keyPadMap;
			// The helper works on the same MaskTree the base exposes, so its edits show up in the
			// GetString calls below.
			m_fieldEditionHelper = new FieldEditionHelper(base.MaskTree, keyPadMap, true);
			m_fieldEditionHelper.AutoAdvanceCursor += new FieldEditionHelper.AutoAdvanceCursorEventHandler(CharacterSelectionHelperAutoAdvanceCursor);

			editionControl.Text = base.MaskTree.GetString();
			// The initial state selects the whole value.
			editionControl.SetSelectionState(0, base.MaskTree.GetString().Length);
			RegisterToControlEvents();
		}

		private void RegisterToControlEvents()
		{
			m_binaryEditionControl.SpecialKeyPress += new EditionControlSpecialKeyPress(BinaryEditionControlSpecialKeyPressed);
		}

		/// <summary>
		/// Selection values are passed by reference so each branch can move them before the refresh
		/// at the end.
		/// </summary>
		private void BinaryEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
		{
			switch (key)
			{
				case Keys.Right:
					MoveRight(ref selectionStart, ref selectionLenght);
					break;
				case Keys.Left:
					MoveLeft(ref selectionStart, ref selectionLenght);
					break;
				case Keys.Delete:
					m_fieldEditionHelper.Delete(ref selectionStart, ref selectionLenght);
					break;
				case Keys.Back:
					m_fieldEditionHelper.Backspace(ref selectionStart, ref selectionLenght);
					break;
				// Up and Down change nothing, but still fall through to the text and selection
				// refresh below.
				case Keys.Up:
					break;
				case Keys.Down:
					break;

				default:
					// Every other key, digits included, goes to the helper, which decides what the
					// key does.
					m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
					break;
			}

			m_binaryEditionControl.Text = base.MaskTree.GetString();
			m_binaryEditionControl.SetSelectionState(selectionStart, selectionLenght);
		}

		protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
		{
			// Only when the base move returns false does the helper move the selection; the base
			// result is returned unchanged.
			bool AtFirstField = base.MoveRight(ref selectionStart, ref selectionLenght);

			if (!AtFirstField)
			{
				m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
			}

			return AtFirstField;
		}

		protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
		{
			bool AtLastField = base.MoveLeft(ref selectionStart, ref selectionLenght);

			if (!AtLastField)
			{
				m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
			}

			return AtLastField;
		}

		private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
		{
			// A zero-length selection puts the caret at the helper's chosen position.
			m_binaryEditionControl.SetSelectionState(newCursorPosition, 0);
		}

	}
}
