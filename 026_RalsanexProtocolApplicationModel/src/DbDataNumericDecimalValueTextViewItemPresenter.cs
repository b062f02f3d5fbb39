using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.Common;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This is a template, which deals with the underlying numeric generics which are cast to decimal.
    /// Some of the methods are abstracted for derived classes to define.
    /// </summary>
    /// <typeparam name="TNumericType">The type that the derived presenter needs a presenter for</typeparam>
    /// <remarks>This will streamline processess that are similar while allowing flexibility</remarks>
    internal abstract class DbDataNumericDecimalValueTextViewItemPresenter<TNumericType>
        : DbDataNumericValueTextViewItemPresenter<TNumericType, decimal>
    {
        #region member data

        /// <summary>
        /// A delegate reference to create an input manager
        /// </summary>
        private readonly CreateDecimalTextInputManagerDelegate m_createTextInputManagerDelegate;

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
        protected DbDataNumericDecimalValueTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> maskValueTranslator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, maskValueTranslator)
        { }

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
        /// <param name="createTextInputManagerDelegate">A deletegate reference, can't be null</param>
        protected DbDataNumericDecimalValueTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> maskValueTranslator, PresenterOpHandler<TNumericType> operationHandler,
            string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, maskValueTranslator, operationHandler, textInputValueLabel)
        {
            // Required because CreateTextInputManager calls the delegate without a null check.
            Guard.ThrowIfParamNull(createTextInputManagerDelegate, "createTextInputManagerDelegate");
            m_createTextInputManagerDelegate = createTextInputManagerDelegate;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Overriden from its base.
        /// </summary>
        /// <param name="dbDataState">The state</param>
        /// <returns>A new container with the value with defined range</returns>
        protected sealed override IDbDataState OnConvertDataType(IDbDataState dbDataState)
        {
            // Convert the state to a decimal type.
            var range = dbDataState as DbDataValidRange<TNumericType>;

            // if the state has a valid range, use them for its min and max
            TNumericType value = ((DbData<TNumericType>)dbDataState).Value;
            // Without a range on the state, the type's own limits bound keypad entry, for example
            // 0 to ulong.MaxValue for ulong.
            TNumericType min = range != null ? range.Min : GetMinLimitForType();
            // Convert.ToDecimal is exact for every ulong, because decimal holds about 28
            // significant digits and ulong.MaxValue has 20.
            TNumericType max = range != null ? range.Max : GetMaxLimitForType();

            // convert it
            var convertedRange = new DbDataValidRange<decimal>
                                 {
                                     State = dbDataState.State,
                                     Value = System.Convert.ToDecimal(value),
                                     Min = System.Convert.ToDecimal(min),
                                     Max = System.Convert.ToDecimal(max)
                                 };

            // continue the process
            return OnConvertDataType(convertedRange);
        }

        /// <summary>
        /// See base
        /// </summary>
        protected override ITextInputManager CreateTextInputManager(MaskValueTranslator<decimal> valueTranslator,
            DbDataValidRange<decimal> dbData, string textInputValueLabel, TextInputValidationMethod validationMethod)
        {
            // Lets the caller decide which keypad is built, since all decimal-backed types share
            // this class.
            return m_createTextInputManagerDelegate(valueTranslator, dbData, textInputValueLabel, validationMethod);
        }

        #endregion
    }
}
