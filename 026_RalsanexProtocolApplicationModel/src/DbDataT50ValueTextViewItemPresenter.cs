/*
 * Edits a T50 string value through a text input. SetupInputManager picks a hexadecimal or string
 * keyboard by TraceFormat, and both keyboards send entered text to one validation handler. The
 * handler converts the text through the value translator and compares it with the current database
 * value; it runs the presenter operation only when the encoded string differs. A failed operation
 * restores the shown text and marks the input invalid with an error box. MaxChar and TraceFormat
 * are read when SetupInputManager runs, so they must be set before then.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class DbDataT50ValueTextViewItemPresenter<TDataType> : DbDataValueTextViewItemPresenter<TDataType>, IDbDataT50ValueTextViewItemPresenter
    {
        public int MaxChar { get; set; }
        public TraceFormat TraceFormat { get; set; }
        private readonly string m_textInputValueLabel;

        public DbDataT50ValueTextViewItemPresenter(
            ITextViewItem textViewItem, 
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker, 
            ValueTranslator<TDataType> valueTranslator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator)
        {
        }

        public DbDataT50ValueTextViewItemPresenter(
            ITextViewItem textViewItem, 
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker, 
            ValueTranslator<TDataType> valueTranslator, 
            PresenterOpHandler<TDataType> operationHandler, 
            string textInputValueLabel)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler)
        {
            Guard.ThrowIfParamNull(textInputValueLabel, "textInputValueLabel");

            m_textInputValueLabel = textInputValueLabel;
        }

        protected override void SetupInputManager(IDbData<TDataType> dbData)
        {
            var virtualKeyboardFactory = new VirtualKeyboardFactory();

            // For _1Byte the input is a hex field using the Hexadecimal4x2 mask, bounded from "00"
            // to "FF". Any other format gets a T50 string field limited to MaxChar characters.
            ITextInputManager textInputManager = 
                (TraceFormat == TraceFormat._1Byte) ? 
                virtualKeyboardFactory.CreateHexadecimalTextInputManager(MaskStrings.Hexadecimal4x2, "00", "FF", m_textInputValueLabel, ValidateT50TextInput) :
                virtualKeyboardFactory.CreateT50StringTextInputManager(MaxChar, m_textInputValueLabel, ValidateT50TextInput);

            ViewItem.SetInputManager(textInputManager);
        }

        /// <summary>
        /// IsValid ends true only when the text converted and either matched the current value or
        /// the operation succeeded.
        /// </summary>
        private void ValidateT50TextInput(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            try
            {
                TDataType value = ValueTranslator.StringToValue(textInputValidationArgs.EnteredValue);

                // TDataType must implement IStringContainerT50. A failed cast throws
                // InvalidCastException, which the catch below turns into invalid input.
                var t50String = (IStringContainerT50)value;

                // Comparing StringEncoded means that re-entering the current text sends no
                // operation.
                if (!t50String.StringEncoded.Equals(((IStringContainerT50)CurrentDbData.Value).StringEncoded))
                {
                    ActionExecutionResults actionExecutionResults = OnExecuteOperation(value);

                    if (!actionExecutionResults.ExecutionSuccessful)
                    {
                        SetupText(CurrentDbData);  // roll back displayed value

                        // indicate to user that there was an error
                        textInputValidationArgs.IsValid = false;

                        MessageBox.ShowWithKeypadNavigation(LanguageResources.InvalidValueWasEntered, LanguageResources.Error, LanguageResources.InvalidValue, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // Nothing changed: the current value is redisplayed and the input still counts
                    // as valid.
                    SetupText(CurrentDbData);  // roll back displayed value
                }
            }
            catch (System.Exception)
            {
                // indicate to user that there was an error
                textInputValidationArgs.IsValid = false;
                // Conversion and cast errors end here. The input is rejected with no message box
                // and without restoring the displayed text.
                return;
            }

            textInputValidationArgs.IsValid = true;
        }
    }
}
