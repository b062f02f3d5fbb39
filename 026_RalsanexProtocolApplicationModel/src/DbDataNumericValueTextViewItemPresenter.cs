using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.Common;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This is a template, which deals with the underlying numeric generics.
    /// Some of the methods are abstracted for derived classes to define.
    /// </summary>
    /// <typeparam name="TNumericType">The type that the derived presenter needs a presenter for</typeparam>
    /// <typeparam name="TBaseNumericType">The base type that all numeric values are translated to</typeparam>
    /// <remarks>This will streamline processess that are similar while allowing flexibility</remarks>
    internal abstract class DbDataNumericValueTextViewItemPresenter<TNumericType, TBaseNumericType>
        : DbDataValueTextViewItemPresenter<TBaseNumericType>
    {
        #region member data

        /// <summary>
        /// The text that will be displayed on top of the keypads for input
        /// </summary>
        private readonly string m_textInputValueLabel;

        /// <summary>
        /// The operation handler that this presenter will execute
        /// </summary>
        private readonly PresenterOpHandler<TNumericType> m_operationHandler;

        #endregion

        #region constructor

        /// <summary>
        /// Major constructor, this provides all the necessary set up but no operation handler, making
        /// this basically a simple print text.
        /// </summary>
        /// <param name="textViewItem">The item for which to create presenter, can't be null</param>
        /// <param name="dataStateManagementHelper">The helper to manage the data's state, can't be null</param>
        /// <param name="userInputBlocker">The manager to coordinate all user's input event on the item, can't be null</param>
        /// <param name="maskValueTranslator">the translator which will convert a numeric value to string and vice versa using a mask, can't be null</param>
        protected DbDataNumericValueTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<TBaseNumericType> maskValueTranslator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, maskValueTranslator)
        {
        }

        /// <summary>
        /// Major constructor, this provides all the necessary set up with operation handler, making
        /// this an editable item.
        /// </summary>
        /// <param name="textViewItem">The item for which to create presenter, can't be null</param>
        /// <param name="dataStateManagementHelper">The helper to manage the data's state, can't be null</param>
        /// <param name="userInputBlocker">The manager to coordinate all user's input event on the item, can't be null</param>
        /// <param name="maskValueTranslator">the translator which will convert a numeric value to string and vice versa using a mask, can't be null</param>
        /// <param name="operationHandler">The handle to execute the backend tasks to persist changes, can't be null </param>
        /// <param name="textInputValueLabel">The label displayed on top of input keypad when user is touching control, can't be null</param>
        protected DbDataNumericValueTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<TBaseNumericType> maskValueTranslator, PresenterOpHandler<TNumericType> operationHandler, string textInputValueLabel)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, maskValueTranslator)
        {
            // The label is required on the editable path because SetupInputManager only creates a
            // keypad when the label is non-null.
            Guard.ThrowIfParamNull(textInputValueLabel, "textInputValueLabel");
            // This handler is kept here, not in the base, because its type is TNumericType rather
            // than TBaseNumericType; the base handler therefore stays null.
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");

            // Without a handler this class reports the item as read only through
            // IsOperationSupported.
            m_operationHandler = operationHandler;
            m_textInputValueLabel = textInputValueLabel;
        }
        #endregion

        #region sealed methods

        /// <summary>
        /// Override of base class
        /// </summary>
        /// <param name="dbData">The container holding the state</param>
        protected sealed override void OnSetupTextForEditableState(IDbData<TBaseNumericType> dbData)
        {
            // do nothing
        }

        /// <summary>
        /// Override of base class
        /// </summary>
        /// <returns>True is supported</returns>
        protected sealed override bool IsOperationSupported()
        {
            // Overrides the base check because the base handler is never set by these
            // constructors.
            return m_operationHandler != null;
        }

        /// <summary>
        /// Override of base class
        /// </summary>
        /// <param name="dbData">The container holding the state</param>
        protected sealed override void SetupInputManager(IDbData<TBaseNumericType> dbData)
        {
            // On the display-only path the label is null, so no input manager is attached.
            if (m_textInputValueLabel != null)
            {
                // The casts assume the translator is a MaskValueTranslator and the data is a
                // DbDataValidRange; other types throw InvalidCastException here.
                ITextInputManager textKeypadInputManager = CreateTextInputManager((MaskValueTranslator<TBaseNumericType>)ValueTranslator, (DbDataValidRange<TBaseNumericType>)dbData, m_textInputValueLabel, ValidateTextInput);
                ViewItem.SetInputManager(textKeypadInputManager);
            }
        }

        #endregion

        #region virtual method

        /// <summary>
        /// Converter for a state. This method is used when the IDbData does not implement
        /// a range, making the conversion useless and forcing the derived
        /// presenter to be problematic.
        /// </summary>
        /// <param name="dbDataState">The state</param>
        /// <returns>A new container with the value with defined range</returns>
        protected virtual IDbDataState OnConvertDataType(DbDataValidRange<TBaseNumericType> dbDataState)
        {
            // Returns the range as given; the decimal subclass overrides a different signature
            // that converts a typed state into this range form.
            return dbDataState;
        }
        #endregion

        #region protected method

        /// <summary>
        /// See base class
        /// </summary>
        protected override ActionExecutionResults OnExecuteOperation(TBaseNumericType args)
        {
            // Converts the keypad's base-type value, for example a decimal, to the derived type
            // before the typed handler runs. A failing conversion throws and ValidateTextInput
            // treats it as invalid input.
            return OnExecuteOperation(GetConvertedValue(args));
        }

        /// <summary>
        /// Used when value has been changed through user interfaction with the view
        /// </summary>
        /// <param name="args">The args</param>
        /// <returns>True if execution was successful</returns>
        protected ActionExecutionResults OnExecuteOperation(TNumericType args)
        {
            // Uses this class's typed handler rather than the base one, which is null here.
            return this.ExecuteOperation(m_operationHandler, args);
        }
        #endregion

        #region abstract

        /// <summary>
        /// Creates an input manager that will be used to facilitate any
        /// user input of a value into the presented textview.
        /// A touch should bring up a specialized keypad for the type of numeric data
        /// that is being presented.
        /// </summary>
        /// <param name="valueTranslator">the translator which will convert a numeric value to string and vice versa using a mask, cant be null</param>
        /// <param name="dbData">The db data that holds on</param>
        /// <param name="textInputValueLabel">The text input value lable</param>
        /// <param name="validationMethod">a validation method to use when executing the operation to persist the touched value</param>
        /// <returns>An <see cref="ITextInputManager"/> for a manager that will handle numeric values.</returns>
        protected abstract ITextInputManager CreateTextInputManager(MaskValueTranslator<TBaseNumericType> valueTranslator, DbDataValidRange<TBaseNumericType> dbData, string textInputValueLabel,
                                                                                                                                                        TextInputValidationMethod validationMethod);

        /// <summary>
        /// Gets the absolute minimum value for the type of the derived presenter
        /// </summary>
        protected abstract TNumericType GetMinLimitForType();

        /// <summary>
        /// Gets the absolute maximum value for the type of the derived presenter
        /// </summary>
        protected abstract TNumericType GetMaxLimitForType();

        /// <summary>
        /// Gets the derived presenter's converted value
        /// </summary>
        /// <param name="value">The derived value</param>
        /// <returns>New value, but of the derived type</returns>
        protected abstract TNumericType GetConvertedValue(TBaseNumericType value);

        #endregion
    }
}
