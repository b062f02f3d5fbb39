/*
 * Specializes the decimal-based numeric text presenter for unsigned 32-bit integers by supplying
 * the range 0 to 4294967295 and a decimal-to-uint conversion. The base class handles everything
 * else.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataUintTextViewItemPresenter : DbDataNumericDecimalValueTextViewItemPresenter<uint>, IDbDataUintTextViewItemPresenter
    {
        public DbDataUintTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// The longer constructor adds an operation handler, an input label and a text input
        /// manager factory for the base.
        /// </summary>
        public DbDataUintTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> valueTranslator, PresenterOpHandler<uint> operationHandler, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
        {
        }

        protected override uint GetMinLimitForType()
        {
            return 0;
        }

        protected override uint GetMaxLimitForType()
        {
            return uint.MaxValue;
        }

        protected override uint GetConvertedValue(decimal value)
        {
            // Convert.ToUInt32 rounds half to even before checking the range, so -0.4 becomes 0
            // and 1.5 gives 2, while -1 or 4294967296 throws OverflowException.
            return Convert.ToUInt32(value);
        }
    }
}
