/*
 * Edits an STS-1 number as a numeric text field held in the shared MaskTree, with '.' passed to
 * the spinner as the delimiter. Up and Down step the value through a FieldValueSpinnerHelper built
 * with the settings' MinValue and MaxValue. Digits, cursor moves and deletions go to a
 * FieldEditionHelper on the numeric keypad map. After a helper has changed the mask string and the
 * selection, each key handler writes both back to the control.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    internal class Sts1TimeslotEditionControlPresenter : EditionControlPresenter
    {
        private const char Delimiter = '.';

        private readonly IMaskRangeTextInputSettings m_settings;
        private readonly Sts1TimeslotEditionControl   m_editionControl;
        private readonly FieldValueSpinnerHelper      m_fieldValueSpinnerHelper;
        private readonly FieldEditionHelper           m_fieldEditionHelper;

        public Sts1TimeslotEditionControlPresenter(
            MaskTree                       maskTree,
            Sts1TimeslotEditionControl    editionControl,
            IMaskRangeTextInputSettings    settings) :
            base(maskTree, editionControl, settings)
        {
            Guard.ThrowIfParamNull(
                editionControl,
                "editionControl");
            Guard.ThrowIfParamNull(
                settings,
                "settings");

            m_editionControl = editionControl;
            m_settings       = settings;

            // MinValue and MaxValue go through Convert.ToInt64, so the settings must hold values
            // convertible to a 64-bit integer or construction throws.
            m_fieldValueSpinnerHelper = new FieldValueSpinnerHelper(
                MaskTree,
                Delimiter,
                Convert.ToInt64(m_settings.MinValue),
                Convert.ToInt64(m_settings.MaxValue));

            m_fieldEditionHelper = new FieldEditionHelper(MaskTree, KeypadMap.Numeric, true);

            editionControl.Text = MaskTree.GetString();
            editionControl.TitleLabelText = LanguageResources.VkbTitleStsNumber;
            // The whole mask string starts selected, from position 0 to its full length.
            editionControl.SetSelectionState(0, MaskTree.GetString().Length);

            RegisterToControlEvents();
        }

        private void RegisterToControlEvents()
        {
            m_editionControl.SpecialKeyPress +=
                IpAddressEditionControlSpecialKeyPressed;
            m_editionControl.NormalKeyPress +=
                m_editionControl_NormalKeyPress;
        }

        void m_editionControl_NormalKeyPress(char character, int selectionStart, int selectionLenght)
        {
            // Characters reach the helper without case change; the numeric keypad map governs what
            // it accepts.
            m_fieldEditionHelper.AddNormalCharacter(character, ref selectionStart, ref selectionLenght);

            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        private void IpAddressEditionControlSpecialKeyPressed(System.Windows.Forms.Keys key, int selectionStart, int selectionLenght)
        {
            switch (key)
            {
                case System.Windows.Forms.Keys.Up:
                    SetNextValueUp(ref selectionStart, ref selectionLenght);
                    break;
                case System.Windows.Forms.Keys.Down:
                    SetNextValueDown(ref selectionStart, ref selectionLenght);
                    break;
                case System.Windows.Forms.Keys.Right:
                    // Left and Right go straight to the edition helper, without consulting the
                    // base class's MoveRight or MoveLeft.
                    m_fieldEditionHelper.MoveRight(ref selectionStart, ref selectionLenght);
                    break;
                case System.Windows.Forms.Keys.Left:
                    m_fieldEditionHelper.MoveLeft(ref selectionStart, ref selectionLenght);
                    break;
                case System.Windows.Forms.Keys.Delete:
                    m_fieldEditionHelper.Delete(ref selectionStart, ref selectionLenght);
                    break;
                case System.Windows.Forms.Keys.Back:
                    m_fieldEditionHelper.Backspace(ref selectionStart, ref selectionLenght);
                    break;
                default:
                    // Remaining keys, such as digit keys, are handed to the edition helper as
                    // keypad input.
                    m_fieldEditionHelper.AddNumericKey(key, ref selectionStart, ref selectionLenght);
                    break;
            }

            // The refresh runs after every key, moves included, because the helpers report the new
            // selection only through the ref parameters.
            m_editionControl.Text = MaskTree.GetString();
            m_editionControl.SetSelectionState(selectionStart, selectionLenght);
        }

        #region Private Methods

        private void SetNextValueUp(ref int selectionStart, ref int selectionLength)
        {
            // The spinner steps the value within the bounds it was built with.
            m_fieldValueSpinnerHelper.Increment(ref selectionStart, ref selectionLength);
        }

        private void SetNextValueDown(ref int selectionStart, ref int selectionLength)
        {
            m_fieldValueSpinnerHelper.Decrement(ref selectionStart, ref selectionLength);
        }
        #endregion       
    }
}
