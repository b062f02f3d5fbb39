/*
 * Base for presenters that take a database value of any numeric type and present and edit it as a
 * double. OnConvertDataType turns each incoming data state into a DbDataValidRange<double>,
 * carrying over the state, value, Min and Max. When the incoming state has no range, the type
 * limits from the subclass are used instead. The full constructor stores a delegate, and
 * CreateTextInputManager calls it to build the text input manager from the translator, the
 * converted range, the label and the validation method.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    internal abstract class DbDataNumericDoubleValueTextViewItemPresenter<TNumericType> : DbDataNumericValueTextViewItemPresenter<TNumericType, double>
    {
        /// <summary>
        /// Set only by the full constructor; the short constructor leaves it unassigned.
        /// </summary>
        private readonly CreateDoubleTextInputManagerDelegate m_createTextInputManagerDelegate;

        /// <summary>
        /// Class constructor. Constructs the IDbDataValueTextViewItemPresenter object.
        /// </summary>
        /// <param name="textViewItem">The text view item object.</param>
        /// <param name="dataStateManagementHelper">State management helper</param>
        /// <param name="userInputBlocker">User input blocker object.</param>
        protected DbDataNumericDoubleValueTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// Class constructor. Constructs and initializes the presenter.
        /// </summary>
        /// <param name="textViewItem">Text view item.</param>
        /// <param name="dataStateManagementHelper">State management helper</param>
        /// <param name="userInputBlocker">User input blocker.</param>
        /// <param name="operationHandler">Delegate to update the corresponding value</param>
        /// <param name="textInputValueLabel">Label for the text input form</param>
        protected DbDataNumericDoubleValueTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<double> maskValueTranslator, PresenterOpHandler<TNumericType> operationHandler, string textInputValueLabel,
            CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
            :base(textViewItem, dataStateManagementHelper, userInputBlocker, maskValueTranslator, operationHandler, textInputValueLabel)
        {
            Guard.ThrowIfParamNull(createTextInputManagerDelegate, "createTextInputManagerDelegate");

            m_createTextInputManagerDelegate = createTextInputManagerDelegate;
        }

        protected override ITextInputManager CreateTextInputManager(MaskValueTranslator<double> valueTranslator, DbDataValidRange<double> dbData, 
                                                                    string textInputValueLabel, TextInputValidationMethod validationMethod)
        {
            // Forwards every argument unchanged, so the injected factory decides how input is
            // validated and edited.
            return m_createTextInputManagerDelegate(valueTranslator, dbData, textInputValueLabel, validationMethod);
        }

        /// <summary>
        /// Sealed, so every subclass gets the same conversion to double.
        /// </summary>
        protected sealed override IDbDataState OnConvertDataType(IDbDataState dbDataState)
        {
            var validRange = dbDataState as DbDataValidRange<TNumericType>;
            // The precondition is that dbDataState is a DbData<TNumericType>. The as-cast yields
            // null for any other type, and reading Value then throws.
            var data = (dbDataState as DbData<TNumericType>).Value;

            // Without a valid range, GetMinLimitForType and GetMaxLimitForType supply the bounds;
            // for double these are Double.MinValue and Double.MaxValue.
            var min = (validRange != null) ? validRange.Min : GetMinLimitForType();
            var max = (validRange != null) ? validRange.Max : GetMaxLimitForType();

            // Example: an int value of 42 with Min 0 and Max 100 becomes a double range with Value
            // 42.0, Min 0.0 and Max 100.0, and the state is kept.
            var castedValidRange = new DbDataValidRange<double>()
            {
                State = dbDataState.State,
                Value = Convert.ToDouble(data),
                Min = Convert.ToDouble(min),
                Max = Convert.ToDouble(max)
            };

            // The argument's static type is DbDataValidRange<double>, so overload resolution picks
            // the most specific OnConvertDataType overload for it.
            return OnConvertDataType(castedValidRange);
        }
    }
}
