using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// A concrete stepper for double settings. Its type limits span the whole double range, so data
    /// without an explicit range is effectively unbounded.
    /// </summary>
    internal class DbDataDoubleIncrementalTextViewItemPresenter : DbDataNumericDoubleValueIncrementalTextViewItemPresenter<double>, IDbDataDoubleIncrementalTextViewItemPresenter
    {
        #region BaseDbDataIncrementalTextViewItemPresenter

        /// <summary>
        /// Class constructor. Constructs the IDbDataValueTextViewItemPresenter object.
        /// </summary>
        /// <param name="incrementalTextViewItem">The text view item object.</param>
        /// <param name="dataStateManagementHelper">State management helper</param>
        /// <param name="userInputBlocker">User input blocker object.</param>
        public DbDataDoubleIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<double> translator)
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// Class constructor. Constructs and initializes the presenter.
        /// </summary>
        /// <param name="incrementalTextViewItem">Incremental text view item.</param>
        /// <param name="dataStateManagementHelper">State management helper</param>
        /// <param name="userInputBlocker">User input blocker.</param>
        /// <param name="operationHandler">Delegate to update the corresponding value</param>
        /// <param name="incrementValue">Increment value</param>
        /// <param name="decrementValue">Decrement value</param>
        /// <param name="textInputValueLabel">Label for the text input form</param>
        public DbDataDoubleIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<double> valueTranslator, PresenterOpHandler<double> operationHandler, double incrementValue, double decrementValue, 
            string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)           
            : base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, Convert.ToDouble(incrementValue), 
            Convert.ToDouble(decrementValue), textInputValueLabel, createTextInputManagerDelegate)
        {
        }

        /// <summary>
        /// The steps can be changed after construction. The setters skip the constructor's
        /// non-negative check, so a negative value here reverses the direction of the button.
        /// </summary>
        public double IncrementValue
        {
            get
            {
                return m_incrementValue;
            }

            set
            {
                m_incrementValue = value;
            }
        }

        public double DecrementValue
        {
            get
            {
                return m_decrementValue;
            }

            set
            {
                m_decrementValue = value;
            }
        }

        protected override double GetMinLimitForType()
        {
            return Double.MinValue;
        }

        protected override double GetMaxLimitForType()
        {
            return Double.MaxValue;
        }

        /// <summary>
        /// The value is sent as entered, at full double precision.
        /// </summary>
        protected override double GetConvertedValue(double value)
        {
            return value;
        }

        #endregion

       
    }
}
