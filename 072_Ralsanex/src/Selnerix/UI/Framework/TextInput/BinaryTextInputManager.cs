using System;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// A text input manager for binary input, a TextInputManager is created as an object that can be show several
    /// times [actually it gets singleton behavior]. It serves as a wrapper for a TextInputForm and a ControlPresenter.
    /// </summary>
    internal sealed class BinaryTextInputManager :
            TextInputManager,
            IConfigurableTextInputManager<IMaskRangeTextInputSettings>,
            ITextInputManager
    {
        #region fields

        private BinaryTextInputForm               m_binaryTextInputForm;        
        private BinaryEditionControlPresenter      m_binaryEditionControlPresenter;
        private RangeInputInformationControlPresenter
                                                  m_rangeInputInformationControlPresenter;
        
        private MaskRangeTextInputSettings            m_MaskRangeTextInputSettings;

        private string                      m_maskString;
        private string                      m_minValue;
        private string                      m_maxValue;
        private string                      m_textInputValueLabel;
        private ITextInputPresets           m_textInputPresets;

        #endregion

        #region construction / destruction

        /// <summary>
        /// All shorter overloads end in the seven-argument constructor; missing presets or a
        /// missing help action become null.
        /// </summary>
        public BinaryTextInputManager(string maskString, string minValue, string maxValue, 
            string textInputValueLabel, ITextInputPresets textInputPresets, TextInputValidationMethod textInputValidationMethod)
            : this(maskString, minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
        {
        }

        public BinaryTextInputManager(string maskString, string minValue, string maxValue, 
            string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
            : this(maskString, minValue, maxValue, textInputValueLabel, textInputValidationMethod, null)
        {
        }

        public BinaryTextInputManager(
            string                      maskString,
            string                      minValue,
            string                      maxValue, 
            string                      textInputValueLabel,
            TextInputValidationMethod   textInputValidationMethod, 
            Ralsanex.Kernos.Framework.Core.Action helpAction)
            : this(maskString, minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction)
        {
        }

        /// <summary>
        /// Creates a TextInputManager using mask range text input settings
        /// </summary>
        /// <param name="maskString">
        /// The mask - specifies how the contents are shown, what characters are valid, etc. used for control presenters,
        /// see more information on MaskController.
        /// </param>
        /// <param name="minValue">
        /// The minimum value inputted in the control
        /// </param>
        /// <param name="maxValue">
        /// The maximum value inputted in the control
        /// </param>
        /// <param name="textInputValueLabel">
        /// The label for the input
        /// </param>
        /// <param name="textInputPresets">
        /// The text input presets [empty, minimum and maximum buttons] - see ITextInputPresets
        /// </param>
        /// <param name="textInputValidationMethod">
        /// A TextInputValidationMethod delegate that takes a TextInputValidationArgs, a class that has an IsValid bool property
        /// that describes a valid string that can be builded out of the mask content, and an IsComplete bool property
        /// describing whether the string that the mask has contents is complete.
        /// </param>
        /// <param name="helpAction">
        /// The action for the help button - can be null for not showing a help button.
        /// </param>
        public BinaryTextInputManager(
            string                      maskString,
            string                      minValue,
            string                      maxValue, 
            string                      textInputValueLabel,
            ITextInputPresets           textInputPresets,
            TextInputValidationMethod   textInputValidationMethod, 
            Ralsanex.Kernos.Framework.Core.Action helpAction)
            : base(textInputValidationMethod, helpAction)
        {
            Guard.ThrowIfParamNull( textInputValidationMethod, "textInputValidationMethod" );

            m_maskString = maskString;
            m_minValue   = minValue;
            m_maxValue   = maxValue;
            m_textInputValueLabel = textInputValueLabel;
            m_textInputPresets = textInputPresets;

            // Must follow the field assignments, because CreateTextInputSettings reads them;
            // calling it earlier would build settings from null values.
            Initialize();
        }
        protected override MaskTree CreateMaskTree()
        {
            // Relies on Initialize creating the settings before the mask tree; swapping that order
            // lands here.
            if ( m_MaskRangeTextInputSettings == null )
            {
                Guard.Throw( new ApplicationException( "Trying to create a mask tree with no access to valid text input settings." ) );
            }

            MaskTree maskTree = new MaskTree();
            // The mask string is taken from the settings, so the tree and the presenters see the
            // same mask.
            maskTree.MaskString = m_MaskRangeTextInputSettings.MaskString;
            return maskTree;
        }

        protected override ITextInputSettings CreateTextInputSettings()
        {
            m_MaskRangeTextInputSettings = new MaskRangeTextInputSettings(m_maskString, m_minValue, m_maxValue, m_textInputPresets, m_textInputValueLabel);
            return m_MaskRangeTextInputSettings;
        }
        
        /// <summary>
        /// Called once per display. The new form and presenters share the long-lived mask tree and
        /// settings, so a value entered in one display is still there at the next.
        /// </summary>
        protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
        {
            // The default constructor passes false for both the plus/minus and dot flags.
            m_binaryTextInputForm = new BinaryTextInputForm();
            m_binaryEditionControlPresenter = new BinaryEditionControlPresenter(MaskTree, m_binaryTextInputForm.EditionControl, m_MaskRangeTextInputSettings, KeypadMap.Binary);
            m_rangeInputInformationControlPresenter = new RangeInputInformationControlPresenter(m_binaryTextInputForm.RangeInputInformationControl, m_MaskRangeTextInputSettings);
            editionControlPresenter = m_binaryEditionControlPresenter;
            return m_binaryTextInputForm;
        }
        protected override void ReleaseViewsAndPresenter()
        {
            if (m_binaryTextInputForm != null)
            {
                // The form is closed and disposed after each display. Clearing the field makes the
                // next ShowDialog build a new one.
                m_binaryTextInputForm.Close(); 
                m_binaryTextInputForm.Dispose();
                m_binaryTextInputForm = null;
            }
            // The presenters were bound to the released form, so they are dropped with it.
            m_binaryEditionControlPresenter = null;
            m_rangeInputInformationControlPresenter = null;
        }
        #endregion

        #region IConfigurableTextInputManager Members
        /// <summary>
        /// Available from construction onward, because the constructor calls Initialize.
        /// </summary>
        public IMaskRangeTextInputSettings Settings
        {
            get { return m_MaskRangeTextInputSettings; }
        }

        #endregion
    }
}
