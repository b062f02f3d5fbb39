/*
 * Shows an unsigned 32-bit database value as editable text holding a double. The base presenter
 * handles the text and the translator, and this subclass supplies the bounds of the uint type and
 * the conversion from an entered double back to a uint.
 */
using System;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This class implements IDbDataValueTextViewItemPresenter for view items of IDbDataUintToDoubleValueTextViewItem type.
    /// </summary>
    class DbDataUintToDoubleTextViewItemPresenter : DbDataNumericDoubleValueTextViewItemPresenter<uint>, IDbDataUintToDoubleTextViewItemPresenter
    {
        public DbDataUintToDoubleTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        public DbDataUintToDoubleTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> valueTranslator, PresenterOpHandler<uint> operationHandler, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
        {
        }

        protected override uint GetMinLimitForType()
        {
            return uint.MinValue;
        }

        /// <summary>
        /// Together with the minimum, this gives the full uint range, from 0 to 4294967295, as the
        /// limits for the type.
        /// </summary>
        protected override uint GetMaxLimitForType()
        {
            return uint.MaxValue;
        }

        /// <summary>
        /// Convert.ToUInt32 rounds to the nearest integer and sends halves to the even neighbour,
        /// so 2.5 gives 2 and 3.5 gives 4. A value that rounds below 0 or above uint.MaxValue
        /// throws OverflowException.
        /// </summary>
        protected override uint GetConvertedValue(double value)
        {
            return Convert.ToUInt32(value);
        }
    }
}
