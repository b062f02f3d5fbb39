/*
 * Specializes the double-based numeric text presenter for float values by supplying the float
 * limits and the double-to-float narrowing. The base class does the rest.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataFloatTextViewItemPresenter : DbDataNumericDoubleValueTextViewItemPresenter<float>, IDbDataFloatTextViewItemPresenter
    {
        public DbDataFloatTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        public DbDataFloatTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> valueTranslator, PresenterOpHandler<float> operationHandler, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
        {
        }

        /// <summary>
        /// float.MinValue is the most negative float, about -3.4e38, not the smallest positive one.
        /// </summary>
        protected override float GetMinLimitForType()
        {
            return float.MinValue;
        }

        protected override float GetMaxLimitForType()
        {
            return float.MaxValue;
        }

        protected override float GetConvertedValue(double value)
        {
            // Narrowing loses precision; for example, 0.1 becomes the nearest float, 0.100000001.
            // Convert.ToSingle does not throw for values beyond the float range; they become
            // infinity.
            return Convert.ToSingle(value);
        }
    }
}
