/*
 * Specializes the decimal-based numeric text presenter for 32-bit signed integers by giving the
 * int range and a decimal-to-int conversion. Display, parsing and editing come from the base
 * class.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataIntTextViewItemPresenter : DbDataNumericDecimalValueTextViewItemPresenter<int>, IDbDataIntTextViewItemPresenter
    {
        public DbDataIntTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// The longer constructor adds an operation handler, an input label and a text input
        /// manager factory for the base.
        /// </summary>
        public DbDataIntTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> valueTranslator, PresenterOpHandler<int> operationHandler, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
        {
        }

        protected override int GetMinLimitForType()
        {
            return int.MinValue;
        }

        protected override int GetMaxLimitForType()
        {
            return int.MaxValue;
        }

        protected override int GetConvertedValue(decimal value)
        {
            // Convert.ToInt32 rounds half to even, so 2.5 gives 2 and -1.5 gives -2. Values
            // outside the int range throw OverflowException.
            return Convert.ToInt32(value);
        }
    }
}
