namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;

    /// <summary>
    /// Base of the edition control presenters: keeps the mask tree that holds the value, shows the settings'
    /// caption and presets on the control, puts a picked preset into the mask, and stops the cursor at both
    /// ends of the mask (at the right end, focus goes on to the presets button).
    /// </summary>
    public abstract class EditionControlPresenter : IEditionControlPresenter
    {
        private readonly MaskTree m_maskTree;
        private readonly IEditionControl m_editionControl;

        protected EditionControlPresenter(MaskTree maskTree, IEditionControl editionControl, ITextInputSettings textInputSettings)
        {
            Guard.ThrowIfParamNull(maskTree, "maskTree");
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            m_maskTree = maskTree;
            m_editionControl = editionControl;
            if (textInputSettings != null)
            {
                editionControl.TitleLabelText = textInputSettings.TextInputValueCaption;
                editionControl.Presets = textInputSettings.Presets;
            }
            editionControl.PresetEntrySelection += EditionControlPresetEntrySelection;
        }

        protected MaskTree MaskTree
        {
            get { return m_maskTree; }
        }

        public virtual string Text
        {
            get { return m_maskTree.GetString(); }
            set
            {
                m_maskTree.SetString(value);
                m_editionControl.Text = m_maskTree.GetString();
            }
        }

        /// <summary>
        /// A picked preset replaces the value; the cursor goes back to the start.
        /// </summary>
        protected virtual void EditionControlPresetEntrySelection(string value)
        {
            m_maskTree.SetString(value);
            m_editionControl.Text = m_maskTree.GetString();
            m_editionControl.SetSelectionState(0, 0);
            m_editionControl.SetFocus();
        }

        /// <summary>
        /// Returns true when the selection already reaches the end of the mask: nothing moves and focus goes
        /// to the presets button.
        /// </summary>
        protected virtual bool MoveRight(ref int selectionStart, ref int selectionLenght)
        {
            if (selectionStart + selectionLenght >= m_maskTree.GetString().Length)
            {
                m_editionControl.SetFocusOnPresetsButton();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the selection already starts at the beginning of the mask: nothing moves.
        /// </summary>
        protected virtual bool MoveLeft(ref int selectionStart, ref int selectionLenght)
        {
            return selectionStart <= 0;
        }
    }
}
