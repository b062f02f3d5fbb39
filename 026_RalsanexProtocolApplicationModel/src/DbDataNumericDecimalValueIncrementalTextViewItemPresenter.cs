/*
 * Adds step buttons to a decimal text presenter. A click moves the current database value by a
 * fixed increment or decrement and clamps the result to the data's valid range. The new value is
 * then sent through the operation handler, and the text is restored from the current data if that
 * operation fails. The button handlers are attached in OnApplicationConnectView and removed in
 * OnApplicationDisconnectView, so these two calls must come in pairs to avoid duplicate or
 * leftover subscriptions.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
	internal abstract class DbDataNumericDecimalValueIncrementalTextViewItemPresenter<TNumericType>
        : DbDataNumericDecimalValueTextViewItemPresenter<TNumericType>
	{
        /// <summary>
        /// Step sizes added or subtracted on each click. They are protected, so derived presenters
        /// can read or replace them.
        /// </summary>
        protected decimal m_incrementValue;
		protected decimal m_decrementValue;
        private readonly IIncrementalTextViewItem m_view;

        protected DbDataNumericDecimalValueIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> valueTranslator, PresenterOpHandler<TNumericType> operationHandler, decimal incrementValue, decimal decrementValue, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
		{
            // Only negative steps throw; a step of zero passes, and the button then re-sends the
            // unchanged value.
            Guard.ThrowIfTrue(incrementValue < 0, new Exception("Increment value must be positive."));
            Guard.ThrowIfTrue(decrementValue < 0, new Exception("Decrement value must be positive."));
            Guard.ThrowIfParamNull(incrementalTextViewItem, "incrementalTextViewItem");

            m_incrementValue = incrementValue;
            m_decrementValue = decrementValue;

            // The view reference is kept to subscribe and unsubscribe the button events, which the
            // base presenter does not do for this type.
            m_view = incrementalTextViewItem;
		}

        /// <summary>
        /// This overload leaves both steps at zero.
        /// </summary>
        protected DbDataNumericDecimalValueIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> translator)
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
            // Unlike the other constructor, the steps are left at their default of zero, so a
            // click here re-applies the current value unless a subclass assigns the fields.
            m_view = incrementalTextViewItem;
        }

        protected override void OnApplicationConnectView()
        {
            m_view.IncrementButtonClick += IncrementButtonClick;
            m_view.DecrementButtonClick += DecrementButtonClick;
        }

        protected override void OnApplicationDisconnectView()
        {
            m_view.IncrementButtonClick -= IncrementButtonClick;
            m_view.DecrementButtonClick -= DecrementButtonClick;
        }

        private void TrySetValue(decimal value)
        {
            // The stepped decimal goes through GetConvertedValue before the operation runs. When
            // the result reports failure, the text is rebuilt from CurrentDbData, so the display
            // does not keep a value that was never applied.
            ActionExecutionResults result = OnExecuteOperation(GetConvertedValue(value));

            if (!result.ExecutionSuccessful)
            {
                SetupText(CurrentDbData);
            }
        }

        private void IncrementButtonClick(object sender, EventArgs e)
		{
            decimal value = CurrentDbData.Value;

			value += m_incrementValue;

            // The current data must be a DbDataValidRange<decimal>, or this cast throws
            // InvalidCastException. For example, a value of 9.5 with a step of 1 and a Max of 10
            // gives 10.5, which is clamped to 10.
            DbDataValidRange<decimal> validRangeData = (DbDataValidRange<decimal>)CurrentDbData;
            if (value > validRangeData.Max)
            {
				value = validRangeData.Max;
			}

            TrySetValue(value);
		}

        private void DecrementButtonClick(object sender, EventArgs e)
		{
            decimal value = CurrentDbData.Value;

			value -= m_decrementValue;

            DbDataValidRange<decimal> validRangeData = (DbDataValidRange<decimal>)CurrentDbData;
            // Only the Min bound is checked when stepping down. For example, a value of 0.3 with a
            // step of 0.5 and a Min of 0 gives -0.2, which becomes 0.
            if (value < validRangeData.Min)
            {
				value = validRangeData.Min;
			}

            TrySetValue(value);
		}
	}
}
