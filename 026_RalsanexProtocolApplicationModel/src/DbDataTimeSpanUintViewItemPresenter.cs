/*
 * Presents a uint time-span value in a text view item. SetupInputManager builds the text input
 * manager from the label, time format and factory stored by the longer constructor, and
 * OnConvertDataType turns each incoming state into a DbDataValidRange<uint> before handing it to
 * an overridable hook.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes.DataInspectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes.Processors;

namespace Ralsanex.Protocol.Application.ModelServices
{
	public class DbDataTimeSpanUintViewItemPresenter : DbDataValueTextViewItemPresenter<uint>,
																										 IDbDataTimeSpanUintTextViewItemPresenter
	{
		/// <summary>
		/// Only the longer constructor sets these three fields; SetupInputManager passes them to
		/// the factory.
		/// </summary>
		private readonly string m_textInputValueLabel;
		private readonly TimeFormatType m_formatType;
		private readonly CreateTimeSpanUintTextInputManagerDelegate m_createTextInputManagerDelegate;

		public DbDataTimeSpanUintViewItemPresenter(ITextViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker,
																					MaskValueTranslator<uint> valueTranslator) : base(viewItem, dataStateManagementHelper, userInputBlocker, valueTranslator)
		{}
		public DbDataTimeSpanUintViewItemPresenter(ITextViewItem item, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker,
																		 MaskValueTranslator<uint> valueTranslator, PresenterOpHandler<uint> operationHandler,
																		 string textInputValueLabel, TimeFormatType formatType, CreateTimeSpanUintTextInputManagerDelegate createTextInputManagerDelegate)
			: base(item, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler)
		{
			m_textInputValueLabel = textInputValueLabel;
			m_formatType = formatType;
			m_createTextInputManagerDelegate = createTextInputManagerDelegate;
		}

		protected sealed override void SetupInputManager(IDbData<uint> dbData)
		{
			// Casting through object compiles whatever ValueTranslator's declared type is, but
			// throws InvalidCastException if the instance is not a MaskValueTranslator<uint>;
			// ValidateTextInput becomes the validation callback.
			ITextInputManager inputManager = m_createTextInputManagerDelegate((MaskValueTranslator<uint>)(object)ValueTranslator, m_textInputValueLabel, m_formatType,
																																				ValidateTextInput);
			ViewItem.SetInputManager(inputManager);
		}

		protected sealed override IDbDataState OnConvertDataType(IDbDataState dbDataState)
		{
			var validRange = dbDataState as DbDataValidRange<uint>;
			// The state must be a DbData<uint> or this cast throws; bounds come only from a
			// DbDataValidRange<uint>.
			uint value = ((DbData<uint>)(object)dbDataState).Value;

			// With no range the full uint span is used: a plain state with Value 90 becomes Value
			// 90, Min 0, Max 4294967295.
			uint min = validRange != null ? validRange.Min : uint.MinValue;
			long max = validRange != null ? validRange.Max : uint.MaxValue;

			DbDataValidRange<uint> convertedValue = new DbDataValidRange<uint> { State = dbDataState.State, Value = System.Convert.ToUInt32(value), Min = System.Convert.ToUInt32(min), Max = System.Convert.ToUInt32(max) };
			// The argument's static type selects the DbDataValidRange<uint> overload below, so
			// this is not recursion.
			return OnConvertDataType(convertedValue);
		}

		#region interface IDbDataTimeSpanUintViewItem

		/// <summary>
		/// Subclasses can adjust the range state here; by default it is returned unchanged.
		/// </summary>
		protected virtual IDbDataState OnConvertDataType(DbDataValidRange<uint> dbDataState)
		{
			return dbDataState;
		} 

		#endregion
	}
}
