/*
 * Presents a string parameter as binary text in a text view item, with an input manager built by a
 * delegate the caller supplies. Every constructor fixes the translator to ValueTranslatorString.
 * Only the longest constructor also stores a mask, a label and the delegate. SetupInputManager
 * passes these, together with the current data and the base's ValidateTextInput, to that delegate.
 * Presenters built with the two shorter constructors get no input manager at all.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Presenter for a text view item which displays a binary string
    /// parameter.
    /// </summary>
    internal class DbDataStringBinaryTextViewItemPresenter : DbDataValueTextViewItemPresenter<string>, IDbDataStringTextViewItemPresenter
    {
        /// <summary>
        /// Builds the input manager; it stays null unless the third constructor ran, and
        /// SetupInputManager tests for that.
        /// </summary>
        private readonly CreateStringBinaryTextInputManagerDelegate m_createTextInputManagerDelegate;
        /// <summary>
        /// Mask handed to the delegate; the third constructor requires it to be non-null.
        /// </summary>
        private readonly string m_maskString;
        /// <summary>
        /// Label shown with the input; it is not guarded, so it may be null.
        /// </summary>
        private readonly string m_textInputValueLabel;

        public DbDataStringBinaryTextViewItemPresenter(ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker)
            : base(textViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            new ValueTranslatorString())
        {
        }

        public DbDataStringBinaryTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker,
                                                       PresenterOpHandler<string> operationHandler)
            : base(textViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            new ValueTranslatorString(), operationHandler)
        {
        }

        public DbDataStringBinaryTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker,
            string maskString,
            PresenterOpHandler<string> operationHandler, string textInputValueLabel, CreateStringBinaryTextInputManagerDelegate createBinaryTextInputManagerDelegate)
            : base(textViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            new ValueTranslatorString(), operationHandler)
        {
            // Mask and delegate are both checked before either field is stored, so a null argument
            // throws with neither assigned.
            Guard.ThrowIfParamNull(maskString, "maskString");
            Guard.ThrowIfParamNull(createBinaryTextInputManagerDelegate, "createBinaryTextInputManagerDelegate");
            m_maskString = maskString;
            m_createTextInputManagerDelegate = createBinaryTextInputManagerDelegate;
            m_textInputValueLabel = textInputValueLabel;
        }

        protected override void SetupInputManager(IDbData<string> dbData)
        {
            // CurrentDbData must be a DbDataValidRange<string> or the cast throws; only the third
            // constructor sets the delegate and mask, so with the other two no input manager is set up.
            if (m_createTextInputManagerDelegate == null)
            {
                return;
            }
            // The delegate receives the mask, the current data as a valid range, the label and
            // ValidateTextInput, and its result replaces the view item's input manager.
            ITextInputManager textInputManager = m_createTextInputManagerDelegate(m_maskString, (DbDataValidRange<string>)CurrentDbData, m_textInputValueLabel, ValidateTextInput);
            ViewItem.SetInputManager(textInputManager);
        }
    }
}
