/*
 * Edits a numeric value held in a MaskTree through an edition control. Key events from the control
 * are turned into edits by a FieldEditionHelper, and after each key the control's text and
 * selection are redrawn from the mask tree. The handlers get the selection by value, pass it by
 * ref to the helper or to the cursor moves, and apply whatever position those leave. Left and
 * right first try the base presenter's movement and fall back to the helper only when the base
 * reports no move.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	public class FloatEditionControlPresenter : EditionControlPresenter
	{
		private readonly IEditionControl		m_floatEditionControl;

		private readonly FieldEditionHelper		m_fieldEditionHelper;

		public FloatEditionControlPresenter(MaskTree maskTree, IEditionControl editionControl, IMaskRangeTextInputSettings maskRangeTextInputSettings, KeypadMap keyPadMap)
			: base(maskTree, editionControl, maskRangeTextInputSettings)
		{
			Guard.ThrowIfParamNull(editionControl, "editionControl");
			Guard.ThrowIfParamNull(maskRangeTextInputSettings, "maskRangeTextInputSettings");
			Guard.ThrowIfParamNull(keyPadMap, "keyPadMap");

			m_floatEditionControl = editionControl;

			// The helper works on the same MaskTree the base presenter holds, so its edits show up
			// in MaskTree.GetString() after each key.
			m_fieldEditionHelper = new FieldEditionHelper(MaskTree, keyPadMap, true);
			m_fieldEditionHelper.AutoAdvanceCursor += CharacterSelectionHelperAutoAdvanceCursor;

			editionControl.Text = MaskTree.GetString();
			// When the presenter is created, the full rendered string is selected, from 0 to its
			// length.
			editionControl.SetSelectionState(0, MaskTree.GetString().Length);

			RegisterToControlEvents();
		}

		private void RegisterToControlEvents()
		{
			m_floatEditionControl.SpecialKeyPress += FloatEditionControlSpecialKeyPressed;
			m_floatEditionControl.NormalKeyPress += FloatEditionControlNormalKeyPressed;
		}

		private void FloatEditionControlSpecialKeyPressed(Keys key, int selectionStart, int selectionLenght)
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
				case Keys.Add:
					
					m_fieldEditionHelper.AddRemoveMinusSign(ref selectionStart, ref selectionLenght);
					break;
				// Up and Down leave the value unchanged but still fall through to the redraw
				// below.
				case Keys.Up:
					break;
				case Keys.Down:
					break;
				// Every other special key is handed to the helper as a numeric key.
				default:
					m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
					break;
			}

			// The redraw runs after every special key, including the ignored ones, using the
			// selection as the ref calls updated it.
			m_floatEditionControl.Text = MaskTree.GetString();
			m_floatEditionControl.SetSelectionState(selectionStart, selectionLenght);
		}

		private void FloatEditionControlNormalKeyPressed(char keyChar, int selectionStart, int selectionLenght)
		{
			m_fieldEditionHelper.AddNormalCharacter(keyChar, ref selectionStart, ref selectionLenght);

			m_floatEditionControl.Text = MaskTree.GetString();
			m_floatEditionControl.SetSelectionState(selectionStart, selectionLenght);
		}

		protected override bool MoveRight(ref int selectionStart, ref int selectionLenght)
		{
			bool moveRightSuccessfullyPerformed = base.MoveRight(ref selectionStart, ref selectionLenght);

			// The helper moves the caret only when the base presenter could not. The returned flag
			// is still the base result, so a caller sees false even when the helper moved.
			if (!moveRightSuccessfullyPerformed)
			{
				m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
			}

			return moveRightSuccessfullyPerformed;
		}

		protected override bool MoveLeft(ref int selectionStart, ref int selectionLenght)
		{
			bool moveLeftSuccessfullyPerformed = base.MoveLeft(ref selectionStart, ref selectionLenght);

			if (!moveLeftSuccessfullyPerformed)
			{
				m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
			}

			return moveLeftSuccessfullyPerformed;
		}

		/// <summary>
		/// Puts the caret where the helper reports, with no text selected.
		/// </summary>
		private void CharacterSelectionHelperAutoAdvanceCursor(int newCursorPosition)
		{
			m_floatEditionControl.SetSelectionState(newCursorPosition, 0);
		}
	}
}
