/*
 * Supplies the Int64 specifics for a decimal-based numeric text presenter. The base class works in
 * decimal through the mask translator, and these overrides give it the range bounds for long and
 * the final conversion of an entered decimal to long.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataLongTextViewItemPresenter : DbDataNumericDecimalValueTextViewItemPresenter<long>, IDbDataLongTextViewItemPresenter
    {
        public DbDataLongTextViewItemPresenter(
            ITextViewItem textViewItem, 
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker, 
            MaskValueTranslator<decimal> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        public DbDataLongTextViewItemPresenter(
            ITextViewItem textViewItem, 
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker, 
            MaskValueTranslator<decimal> valueTranslator, 
            PresenterOpHandler<long> operationHandler, 
            string textInputValueLabel, 
            CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
        {
        }

        /// <summary>
        /// Both limits span the full Int64 range, so the only bound imposed here is the type
        /// itself.
        /// </summary>
        protected override long GetMinLimitForType()
        {
            return Int64.MinValue;
        }

        protected override long GetMaxLimitForType()
        {
            return Int64.MaxValue;
        }

        /// <summary>
        /// Convert.ToInt64 rounds a fractional decimal to the nearest integer, with halves going to
        /// the even neighbour (2.5 gives 2, 3.5 gives 4). It throws OverflowException outside the
        /// Int64 range.
        /// </summary>
        protected override long GetConvertedValue(decimal value)
        {
            return Convert.ToInt64(value);
        }
    }
}
