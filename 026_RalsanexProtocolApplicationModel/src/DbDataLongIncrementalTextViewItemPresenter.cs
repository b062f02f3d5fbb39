/*
 * Specializes the incremental decimal-value text presenter for 64-bit integers: text goes through
 * a decimal translator, and each parsed decimal is turned into a long before use. The step sizes
 * for increment and decrement are exposed as long properties over inherited fields, and the type
 * limits are the full long range.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataLongIncrementalTextViewItemPresenter :
        DbDataNumericDecimalValueIncrementalTextViewItemPresenter<Int64>, IDbDataLongIncrementalTextViewItemPresenter
    {
        /// <summary>
        /// Reads and writes the inherited step field through casts, so callers always see a long.
        /// </summary>
        public Int64 IncrementValue
        {
            get
            {
                return (Int64) m_incrementValue;
            }
            set
            {
                m_incrementValue = (Int64)value;
            }
        }

        /// <summary>
        /// Same pattern for the downward step.
        /// </summary>
        public Int64 DecrementValue
        {
            get
            {
                return (Int64)m_decrementValue;
            }
            set
            {
                m_decrementValue = (Int64)value;
            }
        }

        /// <summary>
        /// Display-only: no handler, steps or input manager factory.
        /// </summary>
        public DbDataLongIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem,
                                                          IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                          IUserInputBlocker userInputBlocker,
                                                          MaskValueTranslator<decimal> translator)
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// Editable: the step sizes given here become the initial IncrementValue and
        /// DecrementValue.
        /// </summary>
        public DbDataLongIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem,
                                                          IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                          IUserInputBlocker userInputBlocker,
                                                          MaskValueTranslator<decimal> valueTranslator,
                                                          PresenterOpHandler<Int64> operationHandler,
                                                          Int64 incrementValue,
                                                          Int64 decrementValue,
                                                          string textInputValueLabel,
                                                          CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, incrementValue, decrementValue, textInputValueLabel, createTextInputManagerDelegate)
        {
        }

        protected override Int64 GetMinLimitForType()
        {
            // Full long range, so only the data's own limits can narrow it.
            return Int64.MinValue;
        }

        protected override Int64 GetMaxLimitForType()
        {
            return Int64.MaxValue;
        }

        protected override long GetConvertedValue(decimal value)
        {
            // Convert.ToInt64 rounds to the nearest integer with ties to even, so 2.5 gives 2 and
            // 3.5 gives 4; a decimal outside the long range throws OverflowException.
            return Convert.ToInt64(value);
        }
    }
}
