using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelServices.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Presenter used for editing the Sonet or Sdh hop/timeslot.
    /// </summary>
    /// <remarks>NotValidated hop text means that
    /// i) the hop-timeslot is not in a valid format (eg, hop=1,10,50 ~ this is an Sdh type of hierarchichal representation/format) or
    /// ii) some sequential member (eg, 1:1:3 ~ 1/3) is invalid for the mapping (eg, invalid RC5 timeslot of 11 only 1-10 valid)
    /// </remarks>
    internal sealed class DbDataHopTimeslotViewItemPresenter : 
        DbDataValueTextViewItemPresenter<ITFSonetSdhHoPositionContainer>, IDbDataHopTimeslotViewItemPresenter
    {
        private SonetSdhMode m_mode;
        private IConfigurableTextInputManager<IStsNumberTextInputSettings> m_sonetInputSettings;
        private IConfigurableTextInputManager<IAuNumberTextInputSettings> m_sdhInputSettings;
        private ITFSonetSdhHoPositionUtil m_sonetSdhHoPositionUtil;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbDataHopTimeslotViewItemPresenter"/> class (IoC).
        /// </summary>
        /// <param name="textViewItem">ITextViewItem.</param>
        /// <param name="dataStateManagementHelper">Presenter data state management helper.</param>
        /// <param name="userInputBlocker">IUserInputBlocker.</param>
        /// <param name="operationHandler">Operation handler (called if the text entered is found to be valid).</param>
        /// <param name="mode">SonetSdhMode.</param>
        public DbDataHopTimeslotViewItemPresenter(ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            SonetSdhMode mode,
            PresenterOpHandler<ITFSonetSdhHoPositionContainer> operationHandler)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, operationHandler)
        {
            // The mode is stored before CreateKeyboard so that both input managers exist by the
            // time SetupInputManager picks one by mode.
            Guard.ThrowIfParamNull(mode, "mode");
            m_mode = mode;
            CreateKeyboard();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbDataHopTimeslotViewItemPresenter"/> class (IoC ready - no operation handler).
        /// </summary>
        /// <param name="textViewItem">ITextViewItem.</param>
        /// <param name="dataStateManagementHelper">Presenter data state management helper.</param>
        /// <param name="userInputBlocker">IUserInputBlocker.</param>
        /// <param name="mode">SonetSdhMode.</param>
        public DbDataHopTimeslotViewItemPresenter(ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            SonetSdhMode mode)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker)
        {
            // This constructor never calls CreateKeyboard, so m_sonetInputSettings and
            // m_sdhInputSettings stay null here.
            Guard.ThrowIfParamNull(mode, "mode");
            m_mode = mode;
        }



        /// <summary>
        /// Sets the ViewItem Text.
        /// </summary>
        /// <param name="dbData">The dbData.</param>
        protected override void SetupText(IDbData<ITFSonetSdhHoPositionContainer> dbData)
        {
            // The util is built only once here; UpdateSonetKeyboardSettings and
            // UpdateSdhKeyboardSettings replace it each time the input manager is set up.
            if (m_sonetSdhHoPositionUtil == null)
            {
                // The "as" cast yields null when the value is some other
                // ITFSonetSdhHoPositionContainer implementation, and that null is passed on to the
                // util.
                m_sonetSdhHoPositionUtil = new TFSonetSdhHoPositionUtil(
                    dbData.Value as TFSonetSdhHoPositionContainer);
            }
            
            if (m_mode == SonetSdhMode.Sonet)
            {
                SetSonetHoPositionText(dbData);
            }
            else if (m_mode == SonetSdhMode.Sdh)
            {
                SetSdhHoPositionText(dbData);
            }
            else
            {
                // Any mode other than Sonet or Sdh ends in an exception instead of leaving the
                // text unset.
                Guard.Throw(
                    new ApplicationException("Unexpected SonetSdhMode" + m_mode));
            }
        }


        /// <summary>
        /// Configures the PresenterInput manager (called after SetupText).
        /// </summary>
        /// <param name="dbData">The db data.</param>
        protected override void SetupInputManager(IDbData<ITFSonetSdhHoPositionContainer> dbData)
        {
            // Runs after SetupText, so the util built here replaces the one used to draw the text.
            if (m_mode == SonetSdhMode.Sonet)
            {
                UpdateSonetKeyboardSettings(dbData);
            }
            else if (m_mode == SonetSdhMode.Sdh)
            {
                UpdateSdhKeyboardSettings(dbData);
            }
            else
            {
                Guard.Throw(
                    new ApplicationException("Unexpected SonetSdhMode" + m_mode));
            }
        }
        

        /// <summary>
        /// Called from OnSetupTextForEditableState method after basic setup has been performed.
        /// </summary>
        /// <param name="dbData">The db data.</param>
        protected override void OnSetupTextForEditableState(IDbData<ITFSonetSdhHoPositionContainer> dbData)
        {
            // A single allowed sequential value, e.g. Min = Max = 1, leaves nothing to choose, so
            // the item is made read-only.
            ViewItem.ReadOnly = CurrentDbData.Value.SequentialValue.Min ==
                    CurrentDbData.Value.SequentialValue.Max;
        }

        #region Set Sonet, Sdh Hop Position Text

        /// <summary>
        /// Does some basic operations on a text string entered by the user in order to define the
        /// Sonet/Sdh hop/timeslot.
        /// </summary>
        private void ValidateSonetSdhTextInput(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            try
            {
                // Validation succeeds only if the operation handler accepts the container; any
                // exception (a position beyond the rate), which ExecuteOperation hands back, counts as a rejection.
                ActionExecutionResults results = ExecuteOperation(OperationHandler, (ITFSonetSdhHoPositionContainer)m_sonetSdhHoPositionUtil.PositionContainer);
                if (!results.ExecutionSuccessful)
                    Guard.Throw(results.Exception);
                textInputValidationArgs.IsValid = true;
            }
            catch (Exception)
            {
                textInputValidationArgs.IsValid = false;
                // The rejection is shown in a keypad-navigable box, since entry happens through
                // the on-screen keyboard.
                MessageBox.ShowWithKeypadNavigation(LanguageResources.InvalidValueWasEntered,
                    LanguageResources.Error,
                    LanguageResources.InvalidValue,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }            
        }


        /// <summary>
        /// Updates the sonet keyboard settings.
        /// </summary>
        /// <param name="dbData">The db data.</param>
        private void UpdateSonetKeyboardSettings(IDbData<ITFSonetSdhHoPositionContainer> dbData)
        {
            TFSonetSdhHoPositionContainer dataContainer = dbData.Value as TFSonetSdhHoPositionContainer;
            // The keyboard settings and the presenter share this same util, so validation reads
            // the position the keyboard has just edited.
            m_sonetSdhHoPositionUtil = new TFSonetSdhHoPositionUtil(dataContainer);
            m_sonetInputSettings.Settings.SonetSdhHoPositionUtil = m_sonetSdhHoPositionUtil;
            // The text is cleared before the input manager is attached, so editing starts from an
            // empty field.
            ViewItem.Text = string.Empty;
            ViewItem.SetInputManager(m_sonetInputSettings);

        }


        /// <summary>
        /// Updates the sdh keyboard settings.
        /// </summary>
        /// <param name="dbData">The db data.</param>
        private void UpdateSdhKeyboardSettings(IDbData<ITFSonetSdhHoPositionContainer> dbData)
        {
            TFSonetSdhHoPositionContainer dataContainer = dbData.Value as TFSonetSdhHoPositionContainer;
            m_sonetSdhHoPositionUtil = new TFSonetSdhHoPositionUtil(dataContainer);
            m_sdhInputSettings.Settings.SonetSdhHoPositionUtil = m_sonetSdhHoPositionUtil;
            ViewItem.Text = string.Empty;
            ViewItem.SetInputManager(m_sdhInputSettings);

        }


        /// <summary>
        /// Sets the Sonet hop position text.
        /// </summary>
        /// <param name="dataHoPositionContainer">Sonet or SDH hop position container.</param>
        private void SetSonetHoPositionText(IDbData<ITFSonetSdhHoPositionContainer> dataHoPositionContainer)
        {            
            // The SONET format puts the sequential position first and the hierarchical one in
            // brackets, e.g. "3:[1,1,3]", read from the container just received.
            ITFSonetSdhHoPositionUtil util = new TFSonetSdhHoPositionUtil(dataHoPositionContainer.Value as TFSonetSdhHoPositionContainer);
            string text = util.SequentialPrintablePosition + ":" +
                "[" + util.HierarchicalPrintablePosition + "]";

            ViewItem.Text = text.Trim();
        }


        /// <summary>
        /// Sets the Sdh hop position text.
        /// </summary>
        /// <param name="dataHoPositionContainer">Sonet or Sdh hop position container.</param>
        private void SetSdhHoPositionText(IDbData<ITFSonetSdhHoPositionContainer> dataHoPositionContainer)
        {            
            string text = string.Empty;
            List<string> validValues = new List<string>();            

            // Values are taken from E down to A, skipping any the container marks Unavailable (the
            // levels the rate lacks), so the text lists only the levels that apply.
            if (dataHoPositionContainer.Value.EValue.State != DataState.Unavailable)
            {
                validValues.Add(dataHoPositionContainer.Value.EValue.Value.ToString());
            }

            if (dataHoPositionContainer.Value.DValue.State != DataState.Unavailable)
            {
                validValues.Add(dataHoPositionContainer.Value.DValue.Value.ToString());
            }

            if (dataHoPositionContainer.Value.CValue.State != DataState.Unavailable)
            {
                validValues.Add(dataHoPositionContainer.Value.CValue.Value.ToString());
            }

            if (dataHoPositionContainer.Value.BValue.State != DataState.Unavailable)
            {
                validValues.Add(dataHoPositionContainer.Value.BValue.Value.ToString());
            }

             if (dataHoPositionContainer.Value.AValue.State != DataState.Unavailable)
            {
                validValues.Add(dataHoPositionContainer.Value.AValue.Value.ToString());
            }

            // Values are joined with commas and no trailing separator, e.g. E=1, D=10, C=50 gives
            // "1,10,50"; with no supported values the text stays empty.
            for (int i = 0; i < validValues.Count; i++)
            {
                if (i == validValues.Count - 1)
                {
                    text += validValues[i];
                }
                else
                {
                    text += validValues[i] + ",";
                }
            }

            ViewItem.Text = text;
        }


        /// <summary>
        /// Creates the keyboard.
        /// </summary>
        private void CreateKeyboard()
        {
            VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();
            m_sonetInputSettings = virtualKeyboardFactory.CreateStsNumberTextInputManager(
                new TextInputValidationMethod(ValidateSonetSdhTextInput));
            m_sdhInputSettings = virtualKeyboardFactory.CreateAuNumberTextInputManager(
                new TextInputValidationMethod(ValidateSonetSdhTextInput));
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Sets the SonetSdhMode.
        /// </summary>
        public SonetSdhMode Mode
        {
            // Changing the mode does not refresh the text or the input manager; the new mode takes
            // effect at the next setup pass.
            set
            {
                m_mode = value;
            }
        }
        #endregion        
    }
}
