using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// Adds increment and decrement buttons that step the value by fixed amounts, clamped to the
    /// valid range.
    /// </summary>
    internal abstract class DbDataNumericDoubleValueIncrementalTextViewItemPresenter<TNumericType> : DbDataNumericDoubleValueTextViewItemPresenter<TNumericType>
    {
        protected double m_incrementValue;
        protected double m_decrementValue;
        private readonly IIncrementalTextViewItem m_view;

        #region BaseClass

        /// <summary>
        /// Class constructor. Constructs the IDbDataValueTextViewItemPresenter object.
        /// </summary>
        /// <param name="incrementalTextViewItem">The text view item object.</param>
        /// <param name="dataStateManagementHelper">State management helper</param>
        /// <param name="userInputBlocker">User input blocker object.</param>
        protected DbDataNumericDoubleValueIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker,MaskValueTranslator<double> valueTranslator, PresenterOpHandler<TNumericType> operationHandler, double incrementValue, 
            double decrementValue, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
        {
            // Both steps must be zero or greater, because the click handlers already apply the
            // sign themselves.
            Guard.ThrowIfTrue(incrementValue < 0, new Exception("Increment value must be positive."));
            Guard.ThrowIfTrue(decrementValue < 0, new Exception("Decrement value must be positive."));
            Guard.ThrowIfParamNull(incrementalTextViewItem, "incrementalTextViewItem");

            m_incrementValue = incrementValue;
            m_decrementValue = decrementValue;
            // Both constructors set m_view, which connecting the view relies on.
            m_view = incrementalTextViewItem;
        }

        protected DbDataNumericDoubleValueIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker, MaskValueTranslator<double> translator)
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
            m_view = incrementalTextViewItem;
        }

        protected override void OnApplicationConnectView()
        {
            // Handlers are added on connect and removed on disconnect. The two must stay paired,
            // or clicks fire twice or go to a disconnected presenter.
            m_view.IncrementButtonClick += IncrementButtonClick;
            m_view.DecrementButtonClick += DecrementButtonClick;
        }

        protected override void OnApplicationDisconnectView()
        {
            m_view.IncrementButtonClick -= IncrementButtonClick;
            m_view.DecrementButtonClick -= DecrementButtonClick;
        }

        #endregion

        private void TrySetValue(double value)
        {
            // Sends the type-converted value to the operation handler.
            var result = OnExecuteOperation(GetConvertedValue(value));

            if (!result.ExecutionSuccessful)
            {
                //Op didn't work, restore text
                SetupText(CurrentDbData);
            }
        }

        private void IncrementButtonClick(object sender, EventArgs e)
        {
            var val = CurrentDbData.Value;
            val += m_incrementValue;

            // Rounding errors in decimal type variables can cause that a ValueWithTemporaryRemovedHigherBound is established,
            // resulting in a "Max is still above bounds" error. Thus Setting the current value to CurrentDbData.Max if val exceeds it:
            var validRange = CurrentDbData as DbDataValidRange<double>;
            if (val > validRange.Max) 
            {
                val = validRange.Max;
            }

            TrySetValue(val);
        }

        private void DecrementButtonClick(object sender, EventArgs e)
        {
            // Stepping down is clamped at Min, so a value of 0.3 with a step of 0.5 and a Min of 0
            // lands on exactly 0.
            var val = CurrentDbData.Value;
            val -= m_decrementValue;

            // Rounding errors in decimal type variables can cause that a ValueWithTemporaryRemovedHigherBound is established,
            // resulting in a "Min is still above bounds" error. Thus Setting the current value to CurrentDbData.Min if val exceeds it:
            var validRange = CurrentDbData as DbDataValidRange<double>;
            if (val < validRange.Min)
            {
                val = validRange.Min;
            }

            TrySetValue(val);
        }
    }
}
