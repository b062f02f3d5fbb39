/*
 * Adapts the double-based incremental numeric text presenter to float data: the base class keeps
 * the step sizes in double fields, and this class exposes them as float and supplies the float
 * limits and the double-to-float conversion that the base declares as overridable.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes.DataInspectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes.Processors;

namespace Ralsanex.Protocol.Application.ModelServices
{
	internal class DbDataFloatIncrementalTextViewItemPresenter : DbDataNumericDoubleValueIncrementalTextViewItemPresenter<float>, IDbDataFloatIncrementalTextViewItemPresenter
	{
		public DbDataFloatIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> translator)
			: base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, translator)
		{}
		public DbDataFloatIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
																IUserInputBlocker userInputBlocker, MaskValueTranslator<double> valueTranslator,
																PresenterOpHandler<float> operationHandler, float incrementValue, float decrementValue, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
			: base(incrementalTextViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, incrementValue, decrementValue, textInputValueLabel, createTextInputManagerDelegate)
		{}

		#region interface IDbDataFloatIncrementalTextViewItem

		public float IncrementValue
		{
			// Widening float to double is exact, so setting 0.1f stores 0.10000000149011612 and
			// the cast back returns exactly 0.1f.
			get { return (float)m_incrementValue; }
			set { m_incrementValue = System.Convert.ToDouble(value); }
		}

		public float DecrementValue
		{
			get { return (float)m_decrementValue; }
			set { m_decrementValue = System.Convert.ToDouble(value); }
		}

		#endregion

		#region Overriden methods

		protected override float GetMinLimitForType()
		{
			// float.MinValue is the most negative finite float, about -3.4e38, not the smallest
			// positive value.
			return float.MinValue;
		}

		protected override float GetMaxLimitForType()
		{
			return float.MaxValue;
		}

		protected override float GetConvertedValue(double value)
		{
			// Rounds to the nearest float; a double outside the float range, such as 1e39, gives
			// infinity instead of throwing.
			return System.Convert.ToSingle(value);
		}

		#endregion
	}
}
