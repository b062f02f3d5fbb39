using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This is a presenter for a <see cref="ITextViewItem"/> whose value
    /// is backed by a <see cref="IDbData{TDataType}"/>. It interacts with the
    /// presenter helper to detect the data state and populate view accordingly.
    /// </summary>
    public class DbDataValueTextViewItemPresenter<TDataType>
        : DbDataStateViewItemPresenter<ITextViewItem, TDataType>, IDbDataValueTextViewItemPresenter
    {
        #region member data

        /// <summary>
        /// The translator for the type. This translator will be provided when constructor is called.
        /// </summary>
        private readonly ValueTranslator<TDataType> m_valueTranslator;

        /// <summary>
        /// The handler for when back end operation is required for persistence. 
        /// If set to null, it acts as a read only.
        /// </summary>
        private readonly PresenterOpHandler<TDataType> m_operationHandler;

        #endregion

        #region constructor

        /// <summary>
        /// Major constructor, creates a <see cref="ITextViewItem"/> presenter without
        /// any type of back end operation.
        /// </summary>
        /// <param name="textViewItem">The item for which to create presenter, can't be null</param>
        /// <param name="dataStateManagementHelper">The helper to manage the data's state, can't be null</param>
        /// <param name="userInputBlocker">The manager to coordinate all user's input event on the item, can't be null</param>
        /// <param name="valueTranslator">The translator for converting the value to string, can't be null</param>
        public DbDataValueTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
             IUserInputBlocker userInputBlocker, ValueTranslator<TDataType> valueTranslator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker)
        {
            // Checked before storing so that SetupText and ValidateTextInput, which use the
            // translator unconditionally, never see null on this path.
            Guard.ThrowIfParamNull(valueTranslator, "valueTranslator");
            m_valueTranslator = valueTranslator;
        }

        /// <summary>
        /// Major constructor, creates a <see cref="ITextViewItem"/> presenter with 
        /// back end operation being supported.
        /// </summary>
        /// <param name="textViewItem">The item for which to create presenter, can't be null</param>
        /// <param name="dataStateManagementHelper">The helper to manage the data's state, can't be null</param>
        /// <param name="userInputBlocker">The manager to coordinate all user's input event on the item, can't be null</param>
        /// <param name="valueTranslator">The translator for converting the value to string, can't be null</param>
        /// <param name="operationHandler">The handle to execute the backend tasks to persist changes, can't be null </param>
        public DbDataValueTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
             IUserInputBlocker userInputBlocker, ValueTranslator<TDataType> valueTranslator, PresenterOpHandler<TDataType> operationHandler)
            : this(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator)
        {
            // The chained constructor has already validated and stored the translator, so this
            // only adds the handler that makes the item editable.
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");
            m_operationHandler = operationHandler;
        }

        /// <summary>
        /// Alternate constructor, it allows the customization of support for operation.
        /// Use this constructor when no value translator is needed.
        /// </summary>
        /// <param name="viewItem">The item for which to create presenter, can't be null</param>
        /// <param name="dataStateManagementHelper">The helper to manage the data's state, can't be null</param>
        /// <param name="userInputBlocker">The manager to coordinate all user's input event on the item, can't be null</param>
        /// <param name="operationHandler">The handle to execute the backend tasks to persist changes, can't be null </param>
        protected DbDataValueTextViewItemPresenter(ITextViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
             IUserInputBlocker userInputBlocker, PresenterOpHandler<TDataType> operationHandler)
            : base(viewItem, dataStateManagementHelper, userInputBlocker)
        {
            // No translator is stored on this path, so m_valueTranslator stays null; a derived
            // class using it must override SetupText and must not rely on ValidateTextInput's
            // parse step.
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");
            m_operationHandler = operationHandler;
        }

        /// <summary>
        /// Alternate constructor, it allows the customization of support for operation.
        /// Use this constructor when no value translator and operation handler is needed.
        /// </summary>
        /// <param name="viewItem">The item for which to create presenter, can't be null</param>
        /// <param name="dataStateManagementHelper">The helper to manage the data's state, can't be null</param>
        /// <param name="userInputBlocker">The manager to coordinate all user's input event on the item, can't be null</param>
        protected DbDataValueTextViewItemPresenter(ITextViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker)
            : base(viewItem, dataStateManagementHelper, userInputBlocker)
        {
        }

        /// <summary>
        /// Alternate constructor, it allows the customization of support for operation.
        /// Use this constructor when no value translator and operation handler is needed.
        /// </summary>
        /// <param name="viewItem">The item for which to create presenter, can't be null</param>
        /// <param name="dataStateManagementHelper">The helper to manage the data's state, can't be null</param>
        /// <param name="userInputBlocker">The manager to coordinate all user's input event on the item, can't be null</param>
        /// <param name="ignoreStateManagement">Ignore the state management</param>
        protected DbDataValueTextViewItemPresenter(ITextViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, bool ignoreStateManagement)
            : base(viewItem, dataStateManagementHelper, userInputBlocker, ignoreStateManagement)
        {
        }

        #endregion

        #region abstract methods

        /// <summary>
        /// See base class
        /// </summary>
        protected override void OnConnectView()
        {
            // With a handler the item starts as Unavailable until a state arrives; without one it
            // is read only and shows the pending text instead.
            if (IsOperationSupported())
            {
                OnSetupForUnavailableState();
            }
            else // do not wait for a pending/unavailable state event if it's read only
            {
                OnSetupForPendingState();
            }

            // Runs after the initial state text is set, so a derived hook sees the item already in
            // its starting state.
            this.OnApplicationConnectView();
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnDisconnectView()
        {
            // Sealed so that every derived presenter disconnects only through
            // OnApplicationDisconnectView.
            this.OnApplicationDisconnectView();
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForReadOnlyState(IDbData<TDataType> dbData)
        {
            // The visibility for ReadOnly comes from the helper, and the second argument is passed
            // as true here and in the pending setup.
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Readonly), true);
            ViewItem.ReadOnly = true;

            SetupText(dbData);
            // The derived hook runs after the base text is set, so it may overwrite or decorate
            // that text.
            OnSetupTextForReadOnlyState(dbData);
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForEditableState(IDbData<TDataType> dbData)
        {
            SetupState(DataState.Editable);
            ViewItem.ReadOnly = false;

            // The input manager is attached only when a handler exists; otherwise Editable data is
            // shown like plain text without keypad input.
            if (IsOperationSupported())
            {
                // Clearing the text before SetupText means a failed translation leaves the item
                // blank rather than showing the previous state's text.
                ViewItem.Text = string.Empty;
                SetupInputManager(dbData);
            }

            SetupText(dbData);
            OnSetupTextForEditableState(dbData);
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForUnsupportedState()
        {
            SetupState(DataState.Unsupported);
            // Unsupported and Unavailable leave the item writable, unlike Pending and ReadOnly,
            // which lock it.
            ViewItem.ReadOnly = false;

            ITextViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.Text = DataStateManagementHelper.UnsupportedText;
            }
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);
            ViewItem.ReadOnly = false;

            ITextViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.Text = DataStateManagementHelper.UnavailableText;
            }
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected sealed override void OnSetupForPendingState()
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Pending), true);
            // Locked while pending so no keypad input starts before a real value arrives.
            ViewItem.ReadOnly = true;

            ITextViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.Text = DataStateManagementHelper.PendingText;
            }
        }

        #endregion

        #region virtual methods

        /// <summary>
        /// Execute when derived presenter needs to setup for Read Only State.
        /// </summary>
        /// <param name="dbData">The container for number</param>
        protected virtual void OnSetupTextForReadOnlyState(IDbData<TDataType> dbData)
        {
            // no impl
        }

        /// <summary>
        /// Execute view need to setup for Editable State.
        /// </summary>
        /// <param name="dbData">The container for number</param>
        protected virtual void OnSetupTextForEditableState(IDbData<TDataType> dbData)
        {
            // no impl
        }

        /// <summary>
        /// Execute the operation (back end) to persist the touched value
        /// </summary>
        /// <param name="args">The arguments to execute operation</param>
        /// <returns>True if execution was successful</returns>
        protected virtual ActionExecutionResults OnExecuteOperation(TDataType args)
        {
            // May be overridden to convert the value before it reaches a handler of another type;
            // the numeric presenters do this.
            return this.ExecuteOperation(m_operationHandler, args);
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Setup the text by translating the value
        /// </summary>
        /// <param name="dbDdata">The value contianer</param>
        protected virtual void SetupText(IDbData<TDataType> dbDdata)
        {
            ITextViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                // Throws if no translator was supplied, which only the translator-less
                // constructors allow.
                viewItem.Text = m_valueTranslator.ValueToString(dbDdata.Value);
            }
        }

        /// <summary>
        /// Determines if the operation is supported or not
        /// </summary>
        /// <returns>True if supported</returns>
        protected virtual bool IsOperationSupported()
        {
            // Derived classes that keep their own handler override this, since the base handler
            // stays null on their constructor paths.
            return m_operationHandler != null;
        }

        /// <summary>
        /// Setup the input controller depending on what data state the item is at.
        /// </summary>
        /// <param name="dbData">The data to backup the view</param>
        protected virtual void SetupInputManager(IDbData<TDataType> dbData)
        {
            // no impl
        }

        /// <summary>
        /// Executed when the application wants the presenter 
        /// to connect the view
        /// </summary>
        protected virtual void OnApplicationConnectView()
        {
            // no impl
        }

        /// <summary>
        /// Executed when the application wants the presenter 
        /// to disconnect the view
        /// </summary>
        protected virtual void OnApplicationDisconnectView()
        {
            // no impl
        }

        #endregion

        #region protected properties

        /// <summary>
        /// Gets the translator used to translate the data to string and vice versa
        /// </summary>
        protected ValueTranslator<TDataType> ValueTranslator { get { return m_valueTranslator; } }

        /// <summary>
        /// Gets the operation handler for persisting the touched value
        /// </summary>
        protected PresenterOpHandler<TDataType> OperationHandler { get { return m_operationHandler; } }

        #endregion

        #region private methods

        /// <summary>
        /// Validate the input text, and send the new value for
        /// persistence in the back end by delegating through
        /// the provided back end operation.
        /// </summary>
        /// <param name="sender">Who send the event</param>
        /// <param name="textInputValidationArgs">The args of the event</param>
        protected void ValidateTextInput(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Any exception from parsing or from the operation marks the input invalid without a
            // message box.
            try
            {
                TDataType value = ValueTranslator.StringToValue(textInputValidationArgs.EnteredValue);
                // The parsed value goes through the virtual hook, so numeric presenters can
                // convert it to their own type first.
                ActionExecutionResults results = OnExecuteOperation(value);
                if (!results.ExecutionSuccessful)
                {
                    // Restores the displayed text from the current data so the rejected entry is
                    // not left on screen.
                    SetupText(CurrentDbData);
                    textInputValidationArgs.IsValid = false;
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(LanguageResources.InvalidValueWasEntered,
                                                                                                        LanguageResources.Error,
                                                                                                        LanguageResources.InvalidValue,
                                                                                                        Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                                                                                                        Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
                    // Returning skips the final line, so IsValid stays false.
                    return;
                }
            }
            catch (Exception)
            {
                textInputValidationArgs.IsValid = false;
                return;
            }
            // Reached only when parsing succeeded and the operation reported success.
            textInputValidationArgs.IsValid = true;
        }

        #endregion
    }
}
