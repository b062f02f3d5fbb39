/*
 * Specialises the decimal-backed incremental presenter for int values. The base stores steps and
 * performs conversions in decimal, and this class narrows them back to int through its properties
 * and overrides.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataIntIncrementalTextViewItemPresenter : DbDataNumericDecimalValueIncrementalTextViewItemPresenter<int>, IDbDataIntIncrementalTextViewItemPresenter
    {
        /// <summary>
        /// Constructor for callers that only need the translator; steps, handler and label are left
        /// to whatever the base's shorter constructor sets.
        /// </summary>
        public DbDataIntIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem,
                                                         IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                         IUserInputBlocker userInputBlocker,
                                                         MaskValueTranslator<decimal> translator)
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// Int steps are widened to decimal for the base. The widening is exact, so no step value
        /// is lost.
        /// </summary>
        public DbDataIntIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem,
                                                         IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                         IUserInputBlocker userInputBlocker,
                                                         MaskValueTranslator<decimal> valueTranslator,
                                                         PresenterOpHandler<int> operationHandler,
                                                         int incrementValue,
                                                         int decrementValue,
                                                         string textInputValueLabel,
                                                         CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(incrementalTextViewItem,
                   dataStateManagementHelper,
                   userInputBlocker,
                   valueTranslator,
                   operationHandler,
                   (decimal)incrementValue,
                   (decimal)decrementValue,
                   textInputValueLabel,
                   createTextInputManagerDelegate
        )
        {
        }

        /// <summary>
        /// The getter's explicit cast truncates toward zero, so a decimal step of 2.9 stored
        /// through the base reads back as 2. The setter widens to decimal without loss.
        /// </summary>
        public int IncrementValue
        {
            get
            {
                return (int)m_incrementValue;
            }
            set
            {
                m_incrementValue = value;
            }
        }

        public int DecrementValue
        {
            get
            {
                return (int)m_decrementValue;
            }
            set
            {
                m_decrementValue = value;
            }
        }

        /// <summary>
        /// Supplies the full Int32 range as the type limits for the base class.
        /// </summary>
        protected override int GetMinLimitForType()
        {
            return int.MinValue;
        }

        protected override int GetMaxLimitForType()
        {
            return int.MaxValue;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2 and
        /// 3.5 becomes 4. It throws OverflowException outside the Int32 range, unlike the
        /// truncating casts in the step properties.
        /// </summary>
        protected override int GetConvertedValue(decimal value)
        {
            return Convert.ToInt32(value);
        }
    }
}
