/*
 * Builds presenters that tie a view item (text, boolean, list, incremental, date-time, button,
 * alarm, table row, scroller or clickable text) to a typed data value, grouped by that data type.
 * Many kinds have a display overload that takes only the view item and a translator. They also
 * have an editable overload that adds a PresenterOpHandler and, for typed text entry, a label and
 * a delegate that creates the text input manager. The factory also exposes a user input blocker
 * and a data state helper.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{   
	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface IViewItemPresenterFactory
	{

		// Properties
		// ==========

        IUserInputBlocker UserBlocker { get; }
        /// <summary>
        /// DataStateManagementHelper is the helper that turns a DataState into enabled and visible
        /// flags and the unavailable, unsupported and pending texts.
        /// </summary>
        IViewItemPresenterDataStateManagementHelper DataStateManagementHelper { get; }

		// Methods
		// =======

        /***************************Counter**********************************/

        IDbDataAlarmAlarmViewItemPresenter CreateDbDataAlarmAlarmViewItemPresenter(IAlarmViewItem alarmViewItem, ValueTranslator<AlarmViewItemStatus> alarmTranslator);

        /// <summary>
        /// Counter presenters come in four overloads: a decimal or a double translator, each with
        /// or without a FramesRateOrCount argument. None of them takes an operation handler.
        /// </summary>
        IDbDataCounterViewItemPresenter CreateDbDataCounterViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDecimal counterTranslator, FramesRateOrCount framesRateOrCount);
        /// <summary>
        /// Double translator without FramesRateOrCount.
        /// </summary>
        IDbDataCounterViewItemPresenter CreateDbDataCounterViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDouble counterTranslator);
        /// <summary>
        /// Decimal translator without FramesRateOrCount.
        /// </summary>
        IDbDataCounterViewItemPresenter CreateDbDataCounterViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDecimal counterTranslator);
        /// <summary>
        /// Double translator with FramesRateOrCount, mirroring the decimal overload above.
        /// </summary>
        IDbDataCounterViewItemPresenter CreateDbDataCounterViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDouble counterTranslator, FramesRateOrCount framesRateOrCount);

        /***************************Error**********************************/

        IDbDataErrorViewItemPresenter CreateDbDataErrorViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDouble valueTranslatorDouble, ErrorValueTypeToDisplay errorValueTypeToDisplay);
        /// <summary>
        /// Same as the overload above, but with a decimal translator in place of the double one.
        /// Both require an ErrorValueTypeToDisplay.
        /// </summary>
        IDbDataErrorViewItemPresenter CreateDbDataErrorViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDecimal valueTranslatorDecimal, ErrorValueTypeToDisplay errorValueTypeToDisplay);

        /***************************Boolean**********************************/

        IDbDataBoolBooleanViewItemPresenter CreateDbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem);
        /// <summary>
        /// Together the four boolean overloads cover every combination of an optional bool
        /// translator and an optional bool operation handler. This one adds only the translator.
        /// </summary>
        IDbDataBoolBooleanViewItemPresenter CreateDbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem, ValueTranslator<bool> valueTranslator);
        /// <summary>
        /// Handler only, without a translator.
        /// </summary>
        IDbDataBoolBooleanViewItemPresenter CreateDbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem, PresenterOpHandler<bool> operationHandler);
        /// <summary>
        /// Both the translator and the handler.
        /// </summary>
        IDbDataBoolBooleanViewItemPresenter CreateDbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem, ValueTranslator<bool> valueTranslator, PresenterOpHandler<bool> operationHandler);

        /***************************Incremental***************************/

        IDbDataIntIncrementalTextViewItemPresenter CreateDbDataIntIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, MaskValueTranslator<decimal> translator);
        /// <summary>
        /// The editable int overload adds the int handler, the increment and decrement step values,
        /// the input label, and a delegate that creates a decimal text input manager. The display
        /// overload above takes only the mask translator.
        /// </summary>
        IDbDataIntIncrementalTextViewItemPresenter CreateDbDataIntIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, PresenterOpHandler<int> operationHandler,
            MaskValueTranslator<decimal> translator, int incrementValue, int decrementValue, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate);

        /// <summary>
        /// Long follows the same pattern as int: MaskValueTranslator&lt;decimal&gt; and a decimal
        /// input manager, with long step values.
        /// </summary>
        IDbDataLongIncrementalTextViewItemPresenter CreateDbDataLongIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, MaskValueTranslator<decimal> translator);
        /// <summary>
        /// The handler and the steps are long, while the translator and the input manager stay
        /// decimal.
        /// </summary>
        IDbDataLongIncrementalTextViewItemPresenter CreateDbDataLongIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, PresenterOpHandler<long> operationHandler,
            MaskValueTranslator<decimal> translator, long incrementValue, long decrementValue, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate);

        /// <summary>
        /// Float and double incremental presenters use MaskValueTranslator&lt;double&gt; and a
        /// double input manager instead of decimal ones.
        /// </summary>
        IDbDataFloatIncrementalTextViewItemPresenter CreateDbDataFloatIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, MaskValueTranslator<double> translator);
        /// <summary>
        /// The handler and the step values are float, but the translator and the input manager work
        /// in double.
        /// </summary>
        IDbDataFloatIncrementalTextViewItemPresenter CreateDbDataFloatIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, PresenterOpHandler<float> operationHandler,
            MaskValueTranslator<double> translator, float incrementValue, float decrementValue, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate);

        /// <summary>
        /// Display-only double incremental overload, taking only the mask translator.
        /// </summary>
        IDbDataDoubleIncrementalTextViewItemPresenter CreateDbDataDoubleIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, MaskValueTranslator<double> translator);
        /// <summary>
        /// Everything here is double: the handler, the steps, the translator and the input manager.
        /// </summary>
        IDbDataDoubleIncrementalTextViewItemPresenter CreateDbDataDoubleIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, PresenterOpHandler<double> operationHandler,
            MaskValueTranslator<double> translator, double incrementValue, double decrementValue, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate);

        /*******************************DbDataInt8U**************************************/

        IDbDataByteTextViewItemPresenter CreateDbDataByteTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator);
        /// <summary>
        /// Byte text presenter. The editable overload takes the byte handler, the label and a
        /// decimal input manager delegate, with no step values, unlike the incremental presenters.
        /// </summary>
        IDbDataByteTextViewItemPresenter CreateDbDataByteTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<byte> operationHandler,
            MaskValueTranslator<decimal> translator, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate);

        /// <summary>
        /// Range list presenter for byte values. The view is a list item rather than a text item,
        /// and no translator is passed.
        /// </summary>
        IDbDataRangeListViewItemPresenter<byte> CreateDbDataRangeByteListViewItemPresenter(IListViewItem listViewItem);
        /// <summary>
        /// Same, with a byte handler added.
        /// </summary>
        IDbDataRangeListViewItemPresenter<byte> CreateDbDataRangeByteListViewItemPresenter(IListViewItem listViewItem, PresenterOpHandler<byte> operationHandler);

        /*******************************DbDataInt16U*****************************/

        IDbDataUShortTextViewItemPresenter CreateDbDataUShortTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator);
        /// <summary>
        /// UShort mirrors the byte text overloads: a ushort handler with a decimal translator and a
        /// decimal input manager.
        /// </summary>
        IDbDataUShortTextViewItemPresenter CreateDbDataUShortTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<ushort> operationHandler,
            MaskValueTranslator<decimal> translator, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate);
        
        /*******************************DbDataBool**************************************/

        IDbDataBoolListViewItemPresenter CreateDbDataBoolListViewItemPresenter(IListViewItem listViewItem, IEnumerable<KeyValuePair<bool, string>> referenceList);
        /// <summary>
        /// The bool list presenter gets its choices from referenceList, where each entry pairs a
        /// bool value with its string. This overload adds a bool handler.
        /// </summary>
        IDbDataBoolListViewItemPresenter CreateDbDataBoolListViewItemPresenter(IListViewItem listViewItem, IEnumerable<KeyValuePair<bool, string>> referenceList, PresenterOpHandler<bool> operationHandler);

        /*******************************Addressing***************************/
        IDbDataMacAddressViewItemPresenter CreateDbDataMacAddressViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<IMacAddress> translator);
        /// <summary>
        /// MAC address presenter with an IMacAddress handler added to the translator.
        /// </summary>
        IDbDataMacAddressViewItemPresenter CreateDbDataMacAddressViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<IMacAddress> translator, PresenterOpHandler<IMacAddress> operationHandler);

        /// <summary>
        /// IPv4 presenter, built like the MAC one but typed on IIpv4Address.
        /// </summary>
        IDbDataIpv4AddressViewItemPresenter CreateDbDataIpv4AddressViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<IIpv4Address> translator);
        /// <summary>
        /// Same, with an IIpv4Address handler.
        /// </summary>
        IDbDataIpv4AddressViewItemPresenter CreateDbDataIpv4AddressViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<IIpv4Address> translator, PresenterOpHandler<IIpv4Address> operationHandler);
        
        /*******************************Log Event****************************/

        ILogAlarmEventContainerViewItemPresenter CreateLogAlarmEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode);
        /// <summary>
        /// Log event presenters fill a table row and take a TimeMode. The alarm, counter,
        /// rate-error-threshold and SDT kinds also take a position globalization processor, and the
        /// counter kind takes a column width as well.
        /// </summary>
        ILogCounterEventContainerViewItemPresenter CreateLogCounterEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode, int columnWidth);
        ILogRateErrorThresholdCrossedEventContainerViewItemPresenter CreateLogRateErrorThresholdCrossedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode);
        ILogSdtEventContainerViewItemPresenter CreateLogSdtEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode);
        /// <summary>
        /// Test stopped, power failure and test started need no globalization processor, only the
        /// row and the time mode.
        /// </summary>
        ILogTestStoppedEventContainerViewItemPresenter CreateLogTestStoppedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode);
        ILogPowerFailureEventContainerViewItemPresenter CreateLogPowerFailureEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode);
        /// <summary>
        /// The general log event container takes a ValueTranslatorLogEventContainer instead of a
        /// globalization processor.
        /// </summary>
        ILogEventContainerViewItemPresenter CreateLogEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode, ValueTranslatorLogEventContainer valueTranslatorLogEventContainer);

		/// <summary>
		/// Test started event presenter, taking only the row and the time mode.
		/// </summary>
		ILogTestStartedEventContainerViewItemPresenter CreateLogTestStartedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode);
        /// <summary>
        /// The date-time presenter translates a long value.
        /// </summary>
        IDbDataDateTimeViewItemPresenter CreateDbDataDateTimeViewItemPresenter(IDateTimeViewItem dateTimeViewItem, ValueTranslator<long> valueTranslator);
        /// <summary>
        /// The editable overload adds a long handler.
        /// </summary>
        IDbDataDateTimeViewItemPresenter CreateDbDataDateTimeViewItemPresenter(IDateTimeViewItem dateTimeViewItem, ValueTranslator<long> valueTranslator, PresenterOpHandler<long> operationHandler);
        /*******************************DbDataLong**************************************/
        IDbDataLongTextViewItemPresenter CreateDbDataLongTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator);
        /// <summary>
        /// Long text presenter. The handler is Int64, while the translator is
        /// MaskValueTranslator&lt;decimal&gt; and the input manager is decimal.
        /// </summary>
        IDbDataLongTextViewItemPresenter CreateDbDataLongTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<Int64> operationHandler,
            MaskValueTranslator<decimal> translator, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate);

        /*******************************DbDataUlong**************************************/
        IDbDataUlongTextViewItemPresenter CreateDbDataUlongTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator);
        /// <summary>
        /// ULong counterpart, with a UInt64 handler and the same decimal translator and input
        /// manager.
        /// </summary>
        IDbDataUlongTextViewItemPresenter CreateDbDataUlongTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<UInt64> operationHandler,
            MaskValueTranslator<decimal> translator, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate);

        /*******************************DbDataFloat**************************************/
        IDbDataFloatTextViewItemPresenter CreateDbDataFloatTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<double> translator);
        /// <summary>
        /// Float text presenter. The handler is float, while the translator and the input manager
        /// are double.
        /// </summary>
        IDbDataFloatTextViewItemPresenter CreateDbDataFloatTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<float> operationHandler,
            MaskValueTranslator<double> translator, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate);

        /*******************************DbDataDouble**************************************/
        IDbDataDoubleTextViewItemPresenter CreateDbDataDoubleTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<double> translator);
        /// <summary>
        /// Double text presenter, with double used throughout.
        /// </summary>
        IDbDataDoubleTextViewItemPresenter CreateDbDataDoubleTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<double> operationHandler,
            MaskValueTranslator<double> translator, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate);

		/*******************************DbDataInt**************************************/
		IDbDataIntTextViewItemPresenter CreateDbDataIntTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator);
		/// <summary>
		/// Int text presenter, with an int handler, a decimal translator and a decimal input
		/// manager.
		/// </summary>
		IDbDataIntTextViewItemPresenter CreateDbDataIntTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<int> operationHandler,
			MaskValueTranslator<decimal> translator, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate);

		/*******************************DbDataUint**************************************/
		IDbDataUintTextViewItemPresenter CreateDbDataUintTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator);
		/// <summary>
		/// Uint text presenter, with a uint handler, a decimal translator and a decimal input
		/// manager.
		/// </summary>
		IDbDataUintTextViewItemPresenter CreateDbDataUintTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<uint> operationHandler,
			MaskValueTranslator<decimal> translator, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate);
		/// <summary>
		/// This overload keeps a uint handler but formats through MaskValueTranslator&lt;double&gt;
		/// and a double input manager, where the uint overload above uses decimal. It has no
		/// display-only form.
		/// </summary>
		IDbDataUintToDoubleTextViewItemPresenter CreateDbDataUintToDoubleTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<uint> operationHandler,
			MaskValueTranslator<double> translator, string textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate);
        
        /*******************************DbDataValue*****************************/

        IDbDataValueTextViewItemPresenter CreateDbDataValueTextViewItemPresenter<DataType>(ITextViewItem textViewItem, ValueTranslator<DataType> valueTranslator);
        /// <summary>
        /// Generic value presenter. DataType is inferred from the translator and the handler, so
        /// both must agree on the type.
        /// </summary>
        IDbDataValueTextViewItemPresenter CreateDbDataValueTextViewItemPresenter<DataType>(ITextViewItem textViewItem, ValueTranslator<DataType> valueTranslator, PresenterOpHandler<DataType> operationHandler);
        /// <summary>
        /// T50 value presenter. Its editable overload also takes an input label, unlike the generic
        /// value presenter.
        /// </summary>
        IDbDataT50ValueTextViewItemPresenter CreateDbDataT50ValueTextViewItemPresenter<TDataType>(ITextViewItem textViewItem, ValueTranslator<TDataType> valueTranslator, PresenterOpHandler<TDataType> operationHandler, string textInputValueLabel);

        /// <summary>
        /// Display-only T50 overload, taking only the translator.
        /// </summary>
        IDbDataT50ValueTextViewItemPresenter CreateDbDataT50ValueTextViewItemPresenter<TDataType>(ITextViewItem textViewItem, ValueTranslator<TDataType> valueTranslator);

        /// <summary>
        /// The valid list presenters take referenceList, where each entry pairs a DataType value
        /// with its display string.
        /// </summary>
        IDbDataValidListViewItemPresenter<DataType> CreateDbDataValidListViewItemPresenter<DataType>(IListViewItem listViewItem, IEnumerable<KeyValuePair<DataType, string>> referenceList);
        /// <summary>
        /// A call with exactly these three arguments binds here rather than to the overload with
        /// optional parameters, because C# prefers a candidate that needs no default arguments.
        /// </summary>
        IDbDataValidListViewItemPresenter<DataType> CreateDbDataValidListViewItemPresenter<DataType>(IListViewItem listViewItem, IEnumerable<KeyValuePair<DataType, string>> referenceList, PresenterOpHandler<DataType> operationHandler);
        /// <summary>
        /// A call with these four arguments also binds here rather than to the next overload. That
        /// next overload is chosen only when enableValueChangeOnNonSelection is passed.
        /// </summary>
        IDbDataValidListViewItemPresenter<DataType> CreateDbDataValidListViewItemPresenter<DataType>(IListViewItem listViewItem, IEnumerable<KeyValuePair<DataType, string>> referenceList, PresenterOpHandler<DataType> operationHandler, bool ignoreStateManagement);
        /// <summary>
        /// When enableValueChangeOnNonSelection is set and the stored value is none of the listed
        /// ones (the list shows no selection), the presenter changes it to the first listed value.
        /// </summary>
        IDbDataValidListViewItemPresenter<DataType> CreateDbDataValidListViewItemPresenter<DataType>(IListViewItem listViewItem, IEnumerable<KeyValuePair<DataType, string>> referenceList, PresenterOpHandler<DataType> operationHandler, bool ignoreStateManagement = false, bool enableValueChangeOnNonSelection = false);

        /*******************************DbDataValidList**************************/
        IDbDataValidListTextViewItemPresenter<DataType> CreateDbDataValidListTextViewItemPresenter<DataType>(ITextViewItem textViewItem, IValidListReference<DataType> referenceList);

        /*******************************DbDataButton**************************/
        IDbDataButtonViewItemPresenter CreateDbDataButtonViewItemPresenter(IButtonViewItem buttonViewItem);
        /// <summary>
        /// The editable button overload takes the argumentless PresenterOpHandler instead of a
        /// typed one.
        /// </summary>
        IDbDataButtonViewItemPresenter CreateDbDataButtonViewItemPresenter(IButtonViewItem buttonViewItem, PresenterOpHandler operationHandler);

        /*******************************Appendage*****************************/

        IDbDataAlarmAlarmErrorAppendageViewItemPresenter CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(IAlarmErrorAppendageViewItem alarmViewItem);
        /// <summary>
        /// Appendage presenters take only their view item, with no translator or handler.
        /// </summary>
        IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(IAlarmErrorAppendageViewItem viewItem);
        /// <summary>
        /// The on/off appendage takes an IAlarmListViewViewItem, where the others take an
        /// IAlarmErrorAppendageViewItem.
        /// </summary>
        IDbDataAlarmAlarmOnOffAppendageViewItemPresenter CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(IAlarmListViewViewItem alarmListView);
        /// <summary>
        /// Error appendage presenter, which takes the same IAlarmErrorAppendageViewItem as the
        /// alarm and bool-status appendages.
        /// </summary>
        IDbDataErrorAlarmErrorAppendageViewItemPresenter CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(IAlarmErrorAppendageViewItem alarmErrorViewItem);
        
        /*******************************Scroller*****************************/
        IScrollerViewItemPresenter CreateScrollerViewItemPresenter(IScrollerViewItem scrollerViewItem, System.Action<int, int> setRangeOperation, int numberOfItemDisplayed);

        /*******************************DbDataIntTimeSpan**************************************/
        IDbDataTimeSpanLongTextViewItemPresenter CreateDbDataTimeSpanLongTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<long> translator);
        /// <summary>
        /// The long time-span editable overload adds a TimeFormatType and a time-span input manager
        /// delegate. Its translator is MaskValueTranslator&lt;long&gt;, not the decimal one used
        /// for plain long text.
        /// </summary>
        IDbDataTimeSpanLongTextViewItemPresenter CreateDbDataTimeSpanLongTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<Int64> operationHandler,
            MaskValueTranslator<long> translator, string textInputValueLabel, TimeFormatType formatType, CreateTimeSpanLongTextInputManagerDelegate createTextInputManagerDelegate);

        /*******************************DbDataUintTimeSpan**************************************/
        IDbDataTimeSpanUintTextViewItemPresenter CreateDbDataTimeSpanUintTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<uint> translator);
        /// <summary>
        /// Uint counterpart, using MaskValueTranslator&lt;uint&gt; and a uint time-span input
        /// manager delegate.
        /// </summary>
        IDbDataTimeSpanUintTextViewItemPresenter CreateDbDataTimeSpanUintTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<uint> operationHandler,
            MaskValueTranslator<uint> translator, string textInputValueLabel, TimeFormatType formatType, CreateTimeSpanUintTextInputManagerDelegate createTextInputManagerDelegate);

        /*******************************Generic ListView Type String**************************************/
        IStringListViewViewItemPresenter CreateStringListViewViewItemPresenter(ITableViewItem tableViewItem, PresenterOpHandler<string> operationHandler);

        /*******************************Generic Text View Type String*****************************/
        IDbDataStringTextViewItemPresenter CreateDbDataStringTextViewItemPresenter(ITextViewItem textViewItem);
        /// <summary>
        /// The editable string overload adds a string translator and handler, maxChar, the input
        /// label and a string input manager delegate. The display overload above takes only the
        /// view item.
        /// </summary>
        IDbDataStringTextViewItemPresenter CreateDbDataStringTextViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<string> translator, PresenterOpHandler<string> operationHandler,
            int maxChar, string textInputValueLabel, CreateStringTextInputManagerDelegate createTextInputManagerDelegate);

        /// <summary>
        /// Returns the same presenter type as the string text presenter, but is configured from
        /// maskString and a binary string input manager delegate instead of a translator.
        /// </summary>
        IDbDataStringTextViewItemPresenter CreateDbDataStringBinaryTextViewItemPresenter(ITextViewItem textViewItem, string maskString, PresenterOpHandler<string> operationHandler,
            string textInputValueLabel, CreateStringBinaryTextInputManagerDelegate createTextInputManagerDelegate);

        /// <summary>
        /// Overload of the string list presenter that takes the argumentless handler. A bare null
        /// handler argument matches both delegate types, so C# rejects such a call as ambiguous.
        /// </summary>
        IStringListViewViewItemPresenter CreateStringListViewViewItemPresenter(ITableViewItem tableViewItem, PresenterOpHandler operationHandler);
        /// <summary>
        /// The clickable text presenter takes only its view item and an argumentless handler.
        /// </summary>
        IDbDataStringClickableTextViewItemPresenter CreateDbDataStringClickableTextViewItemPresenter(IClickableTextViewItem clickableTextViewItem, PresenterOpHandler operationHandler);
    }
}
