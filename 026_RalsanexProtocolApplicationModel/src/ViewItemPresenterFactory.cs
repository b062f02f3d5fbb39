/*
 * Creates the presenters that connect view items to data. Every method is a single constructor
 * call wrapped in a factory method. The factory holds two collaborators given once at
 * construction: an input blocker and a data-state management helper. It passes these same two
 * instances into every DbData presenter it builds, so all of those presenters share them. The
 * log-event row, scroller and string list-view presenters get only the blocker. No method keeps a
 * reference to the presenter it returns or checks its arguments, so each caller owns what it
 * receives.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

using Ralsanex.Protocol.Application.ModelServices.ControlsModelServices;
using Ralsanex.Kernos.Framework.Core.FunctionalUtilities;
using Ralsanex.Kernos.Windows.Controls.Mvp.PresenterRepresentation;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Legacy;
using Ralsanex.Kernos.Windows.Controls.Mvp;


namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Implements the factory interface by forwarding each request to exactly one presenter
    /// constructor. The only thing the factory adds is its stored helper and blocker, inserted into
    /// the argument list at the position each constructor expects.
    /// </summary>
    [CoverageExcludeAttribute]
    public class ViewItemPresenterFactory : IViewItemPresenterFactory
    {
        /// <summary>
        /// Blocker handed to every presenter this factory creates. That includes the scroller,
        /// log-row and string list-view presenters, which receive nothing else from the factory.
        /// </summary>
        private readonly IUserInputBlocker m_userBlocker;
        /// <summary>
        /// Helper passed only to the DbData presenters. The non-DbData presenters built here never
        /// receive it.
        /// </summary>
        private readonly IViewItemPresenterDataStateManagementHelper m_dataStateManagementHelper;

        /// <summary>
        /// Stores both collaborators exactly as given, with no null checks. A null passes silently
        /// into each presenter created later, so any resulting failure appears in that presenter
        /// rather than here.
        /// </summary>
        public ViewItemPresenterFactory(IUserInputBlocker userInputBlocker, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper)
        {
            m_userBlocker = userInputBlocker;
            m_dataStateManagementHelper = dataStateManagementHelper;
        }

        /// <summary>
        /// Returns the same blocker instance the presenters hold. Code that uses it acts on the
        /// object shared by every presenter from this factory.
        /// </summary>
        public IUserInputBlocker UserBlocker
        {
            get { return m_userBlocker; }
        }

        /// <summary>
        /// Returns the same helper instance held by all DbData presenters this factory has built or
        /// will build.
        /// </summary>
        public IViewItemPresenterDataStateManagementHelper DataStateManagementHelper
        {
            get { return m_dataStateManagementHelper; }
        }

        /// <summary>
        /// The translator maps AlarmViewItemStatus values for display. It is appended after the
        /// helper and blocker, the usual argument order for DbData constructors.
        /// </summary>
        public IDbDataAlarmAlarmViewItemPresenter CreateDbDataAlarmAlarmViewItemPresenter(IAlarmViewItem alarmViewItem, ValueTranslator<AlarmViewItemStatus> alarmTranslator)
        {
            return new DbDataAlarmAlarmViewItemPresenter(alarmViewItem, m_dataStateManagementHelper, m_userBlocker, alarmTranslator);
        }

        /// <summary>
        /// Double variant of the error presenter. The decimal overload below differs only in the
        /// translator's static type, which selects the constructor overload at compile time.
        /// errorValueTypeToDisplay is forwarded unchanged.
        /// </summary>
        public IDbDataErrorViewItemPresenter CreateDbDataErrorViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDouble valueTranslatorDouble, ErrorValueTypeToDisplay errorValueTypeToDisplay)
        {
            return new DbDataErrorViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, valueTranslatorDouble, errorValueTypeToDisplay);
        }

        /// <summary>
        /// Decimal counterpart of the error overload above. Passing a ValueTranslatorDecimal here
        /// reaches a different presenter constructor than the double form.
        /// </summary>
        public IDbDataErrorViewItemPresenter CreateDbDataErrorViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDecimal valueTranslatorDecimal, ErrorValueTypeToDisplay errorValueTypeToDisplay)
        {
            return new DbDataErrorViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, valueTranslatorDecimal, errorValueTypeToDisplay);
        }

        /// <summary>
        /// Shortest boolean form: no translator and no operation handler, so the presenter falls
        /// back on whatever its own constructor does without them.
        /// </summary>
        public IDbDataBoolBooleanViewItemPresenter CreateDbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem)
        {
            return new DbDataBoolBooleanViewItemPresenter(booleanViewItem, m_dataStateManagementHelper, m_userBlocker);
        }

        /// <summary>
        /// Argument order differs here: the boolean presenter takes the translator before the
        /// blocker. In most other DbData constructors in this factory the blocker follows the
        /// helper directly. Keep this order if either side changes.
        /// </summary>
        public IDbDataBoolBooleanViewItemPresenter CreateDbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem, ValueTranslator<bool> valueTranslator)
        {
            return new DbDataBoolBooleanViewItemPresenter(booleanViewItem, m_dataStateManagementHelper, valueTranslator, m_userBlocker);
        }

        /// <summary>
        /// Handler-only boolean form. The blocker stays right after the helper and the handler goes
        /// last, matching the layout of the other handler overloads.
        /// </summary>
        public IDbDataBoolBooleanViewItemPresenter CreateDbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem, PresenterOpHandler<Boolean> operationHandler)
        {
            return new DbDataBoolBooleanViewItemPresenter(booleanViewItem, m_dataStateManagementHelper, m_userBlocker, operationHandler);
        }

        /// <summary>
        /// Combines the two previous overloads: translator before the blocker as in the translator
        /// form, and the handler appended last.
        /// </summary>
        public IDbDataBoolBooleanViewItemPresenter CreateDbDataBoolBooleanViewItemPresenter(IBooleanViewItem booleanViewItem, ValueTranslator<bool> valueTranslator, PresenterOpHandler<Boolean> operationHandler)
        {
            return new DbDataBoolBooleanViewItemPresenter(booleanViewItem, m_dataStateManagementHelper, valueTranslator, m_userBlocker, operationHandler);
        }

        /// <summary>
        /// Counter presenter with a double translator. The decimal overload below reaches a
        /// different constructor solely through the translator's type.
        /// </summary>
        public IDbDataCounterViewItemPresenter CreateDbDataCounterViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDouble counterTranslator)
        {
            return new DbDataCounterViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, counterTranslator);
        }

        /// <summary>
        /// Decimal counter form. Besides the view item, it forwards only the translator together
        /// with the shared helper and blocker.
        /// </summary>
        public IDbDataCounterViewItemPresenter CreateDbDataCounterViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDecimal counterTranslator)
        {
            return new DbDataCounterViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, counterTranslator);
        }

        public IDbDataCounterViewItemPresenter CreateDbDataCounterViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDouble counterTranslator, FramesRateOrCount framesRateOrCount)
        {
            return new DbDataCounterViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, counterTranslator);
        }

        public IDbDataCounterViewItemPresenter CreateDbDataCounterViewItemPresenter(ITextViewItem textViewItem, ValueTranslatorDecimal counterTranslator, FramesRateOrCount framesRateOrCount)
        {
            return new DbDataCounterViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, counterTranslator);
        }

        /// <summary>
        /// Short incremental int form. The int width comes from the presenter type, while values
        /// are masked and translated as decimal.
        /// </summary>
        public IDbDataIntIncrementalTextViewItemPresenter CreateDbDataIntIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, MaskValueTranslator<decimal> translator)
        {
            return new DbDataIntIncrementalTextViewItemPresenter(incrementalTextViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Full int incremental form. The factory's parameter list puts the handler before the
        /// translator, but the constructor receives the translator first, then the handler, the
        /// increment and decrement steps, the label and the text-input delegate. The steps pass
        /// through unchanged: increment 5 and decrement 1 arrive as 5 and 1, with no sign or range
        /// check here.
        /// </summary>
        public IDbDataIntIncrementalTextViewItemPresenter CreateDbDataIntIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, PresenterOpHandler<Int32> operationHandler, MaskValueTranslator<decimal> translator, Int32 incrementValue, Int32 decrementValue, String textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataIntIncrementalTextViewItemPresenter(incrementalTextViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, incrementValue, decrementValue, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Long incremental short form. Like the int form, it uses a decimal mask translator; only
        /// the presenter type sets the Int64 width.
        /// </summary>
        public IDbDataLongIncrementalTextViewItemPresenter CreateDbDataLongIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, MaskValueTranslator<decimal> translator)
        {
            return new DbDataLongIncrementalTextViewItemPresenter(incrementalTextViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Same reordering as the int form. The handler and steps are Int64, while the translator
        /// and text-input delegate stay decimal-based.
        /// </summary>
        public IDbDataLongIncrementalTextViewItemPresenter CreateDbDataLongIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, PresenterOpHandler<Int64> operationHandler, MaskValueTranslator<decimal> translator, Int64 incrementValue, Int64 decrementValue, String textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataLongIncrementalTextViewItemPresenter(incrementalTextViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, incrementValue, decrementValue, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Float incremental short form. Float values go through a Double mask translator rather
        /// than a Single one.
        /// </summary>
        public IDbDataFloatIncrementalTextViewItemPresenter CreateDbDataFloatIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, MaskValueTranslator<Double> translator)
        {
            return new DbDataFloatIncrementalTextViewItemPresenter(incrementalTextViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Pairs a Single handler and Single steps with a Double translator and a Double text-input
        /// delegate. The translator is again passed before the handler.
        /// </summary>
        public IDbDataFloatIncrementalTextViewItemPresenter CreateDbDataFloatIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, PresenterOpHandler<Single> operationHandler, MaskValueTranslator<Double> translator, Single incrementValue, Single decrementValue, String textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataFloatIncrementalTextViewItemPresenter(incrementalTextViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, incrementValue, decrementValue, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Double incremental short form, using the same Double mask translator type as the float
        /// form.
        /// </summary>
        public IDbDataDoubleIncrementalTextViewItemPresenter CreateDbDataDoubleIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, MaskValueTranslator<Double> translator)
        {
            return new DbDataDoubleIncrementalTextViewItemPresenter(incrementalTextViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Full double incremental form. The handler, steps, translator and text-input delegate all
        /// use Double, and the argument order matches the other incremental presenters.
        /// </summary>
        public IDbDataDoubleIncrementalTextViewItemPresenter CreateDbDataDoubleIncrementalTextViewItemPresenter(IIncrementalTextViewItem incrementalTextViewItem, PresenterOpHandler<Double> operationHandler, MaskValueTranslator<Double> translator, Double incrementValue, Double decrementValue, String textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataDoubleIncrementalTextViewItemPresenter(incrementalTextViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, incrementValue, decrementValue, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Plain (non-incremental) int text form with only a decimal mask translator.
        /// </summary>
        public IDbDataIntTextViewItemPresenter CreateDbDataIntTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator)
        {
            return new DbDataIntTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Same translator-then-handler reordering as the incremental forms, but with no step
        /// values. The label and decimal text-input delegate follow the handler.
        /// </summary>
        public IDbDataIntTextViewItemPresenter CreateDbDataIntTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<Int32> operationHandler, MaskValueTranslator<decimal> translator, String textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataIntTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Byte text short form. As with the other integer widths, byte values use a decimal mask
        /// translator.
        /// </summary>
        public IDbDataByteTextViewItemPresenter CreateDbDataByteTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator)
        {
            return new DbDataByteTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// The handler is typed for byte, while the translator and text-input delegate stay
        /// decimal-based. Argument order matches the int text form.
        /// </summary>
        public IDbDataByteTextViewItemPresenter CreateDbDataByteTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<byte> operationHandler, MaskValueTranslator<decimal> translator, String textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataByteTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// UInt32 text short form with a decimal mask translator.
        /// </summary>
        public IDbDataUintTextViewItemPresenter CreateDbDataUintTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator)
        {
            return new DbDataUintTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Full UInt32 text form. The handler is typed for UInt32, while translation and text input
        /// use decimal.
        /// </summary>
        public IDbDataUintTextViewItemPresenter CreateDbDataUintTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<UInt32> operationHandler, MaskValueTranslator<decimal> translator, String textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataUintTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Only a full form exists for this presenter. The handler is typed for UInt32, but the
        /// translator and text-input delegate are Double-based, so the text is edited as a double.
        /// </summary>
        public IDbDataUintToDoubleTextViewItemPresenter CreateDbDataUintToDoubleTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<UInt32> operationHandler, MaskValueTranslator<Double> translator, String textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataUintToDoubleTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Int64 text short form with a decimal mask translator.
        /// </summary>
        public IDbDataLongTextViewItemPresenter CreateDbDataLongTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator)
        {
            return new DbDataLongTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Full Int64 text form. The handler is typed for Int64, with decimal translation and text
        /// input.
        /// </summary>
        public IDbDataLongTextViewItemPresenter CreateDbDataLongTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<Int64> operationHandler, MaskValueTranslator<decimal> translator, String textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataLongTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// UInt64 text short form. It also uses a decimal mask translator, as every integer text
        /// presenter in this factory does.
        /// </summary>
        public IDbDataUlongTextViewItemPresenter CreateDbDataUlongTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator)
        {
            return new DbDataUlongTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Full UInt64 text form. The translator comes before the handler, as in the other text
        /// presenters.
        /// </summary>
        public IDbDataUlongTextViewItemPresenter CreateDbDataUlongTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<UInt64> operationHandler, MaskValueTranslator<decimal> translator, String textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataUlongTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Float text short form, translated through a Double mask translator.
        /// </summary>
        public IDbDataFloatTextViewItemPresenter CreateDbDataFloatTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<Double> translator)
        {
            return new DbDataFloatTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// The handler is typed for Single, while the translator and text-input delegate are
        /// Double-based.
        /// </summary>
        public IDbDataFloatTextViewItemPresenter CreateDbDataFloatTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<Single> operationHandler, MaskValueTranslator<Double> translator, String textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataFloatTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Double text short form with a Double mask translator.
        /// </summary>
        public IDbDataDoubleTextViewItemPresenter CreateDbDataDoubleTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<Double> translator)
        {
            return new DbDataDoubleTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Full double text form. Every type argument here is Double, and the argument order
        /// matches the other full text forms.
        /// </summary>
        public IDbDataDoubleTextViewItemPresenter CreateDbDataDoubleTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<Double> operationHandler, MaskValueTranslator<Double> translator, String textInputValueLabel, CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataDoubleTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Byte range list presenter, returned through the generic range-list interface closed over
        /// byte. Only the shared collaborators are added to the view item.
        /// </summary>
        public IDbDataRangeListViewItemPresenter<byte> CreateDbDataRangeByteListViewItemPresenter(IListViewItem listViewItem)
        {
            return new DbDataRangeByteListViewItemPresenter(listViewItem, m_dataStateManagementHelper, m_userBlocker);
        }

        /// <summary>
        /// Adds a byte-typed operation handler after the blocker.
        /// </summary>
        public IDbDataRangeListViewItemPresenter<byte> CreateDbDataRangeByteListViewItemPresenter(IListViewItem listViewItem, PresenterOpHandler<byte> operationHandler)
        {
            return new DbDataRangeByteListViewItemPresenter(listViewItem, m_dataStateManagementHelper, m_userBlocker, operationHandler);
        }

        /// <summary>
        /// Generic value text presenter. TDataType fixes the closed presenter type, but the
        /// returned interface is non-generic, so callers cannot see the type argument afterwards.
        /// </summary>
        public IDbDataValueTextViewItemPresenter CreateDbDataValueTextViewItemPresenter<TDataType>(ITextViewItem textViewItem, ValueTranslator<TDataType> valueTranslator)
        {
            return new DbDataValueTextViewItemPresenter<TDataType>(textViewItem, m_dataStateManagementHelper, m_userBlocker, valueTranslator);
        }

        /// <summary>
        /// Same generic presenter with an operation handler of the same TDataType appended last.
        /// </summary>
        public IDbDataValueTextViewItemPresenter CreateDbDataValueTextViewItemPresenter<TDataType>(ITextViewItem textViewItem, ValueTranslator<TDataType> valueTranslator, PresenterOpHandler<TDataType> operationHandler)
        {
            return new DbDataValueTextViewItemPresenter<TDataType>(textViewItem, m_dataStateManagementHelper, m_userBlocker, valueTranslator, operationHandler);
        }

        /// <summary>
        /// Long form of this generic presenter. It adds a text-input label after the handler but,
        /// unlike the numeric text forms, takes no text-input manager delegate.
        /// </summary>
        public IDbDataT50ValueTextViewItemPresenter CreateDbDataT50ValueTextViewItemPresenter<TDataType>(ITextViewItem textViewItem, ValueTranslator<TDataType> valueTranslator, PresenterOpHandler<TDataType> operationHandler, string textInputValueLabel)
        {
            return new DbDataT50ValueTextViewItemPresenter<TDataType>(textViewItem, m_dataStateManagementHelper, m_userBlocker, valueTranslator, operationHandler, textInputValueLabel);
        }

        /// <summary>
        /// Short generic form with only the translator. It returns the same non-generic interface
        /// as the long form.
        /// </summary>
        public IDbDataT50ValueTextViewItemPresenter CreateDbDataT50ValueTextViewItemPresenter<TDataType>(ITextViewItem textViewItem, ValueTranslator<TDataType> valueTranslator)
        {
            return new DbDataT50ValueTextViewItemPresenter<TDataType>(textViewItem, m_dataStateManagementHelper, m_userBlocker, valueTranslator);
        }

        /// <summary>
        /// Each reference-list entry pairs a value with its display string. The enumerable is
        /// forwarded by reference, so whether and when it is enumerated is decided by the
        /// presenter, not the factory.
        /// </summary>
        public IDbDataValidListViewItemPresenter<TDataType> CreateDbDataValidListViewItemPresenter<TDataType>(IListViewItem listViewItem, IEnumerable<KeyValuePair<TDataType, String>> referenceList)
        {
            return new DbDataValidListViewItemPresenter<TDataType>(listViewItem, m_dataStateManagementHelper, m_userBlocker, referenceList);
        }

        /// <summary>
        /// Adds a handler typed for the same TDataType as the reference list.
        /// </summary>
        public IDbDataValidListViewItemPresenter<TDataType> CreateDbDataValidListViewItemPresenter<TDataType>(IListViewItem listViewItem, IEnumerable<KeyValuePair<TDataType, String>> referenceList, PresenterOpHandler<TDataType> operationHandler)
        {
            return new DbDataValidListViewItemPresenter<TDataType>(listViewItem, m_dataStateManagementHelper, m_userBlocker, referenceList, operationHandler);
        }

        /// <summary>
        /// Also forwards ignoreStateManagement to the constructor, after the handler.
        /// </summary>
        public IDbDataValidListViewItemPresenter<DataType> CreateDbDataValidListViewItemPresenter<DataType>(IListViewItem listViewItem, IEnumerable<KeyValuePair<DataType, String>> referenceList, PresenterOpHandler<DataType> operationHandler, Boolean ignoreStateManagement)
        {
            return new DbDataValidListViewItemPresenter<DataType>(listViewItem, m_dataStateManagementHelper, m_userBlocker, referenceList, operationHandler, ignoreStateManagement);
        }

        /// <summary>
        /// EnableValueChangeOnNonSelection is set through an object initializer, so the assignment
        /// runs only after the constructor has returned. Code inside the constructor sees the
        /// property as it was before this assignment.
        /// </summary>
        public IDbDataValidListViewItemPresenter<DataType> CreateDbDataValidListViewItemPresenter<DataType>(IListViewItem listViewItem, IEnumerable<KeyValuePair<DataType, String>> referenceList, PresenterOpHandler<DataType> operationHandler, Boolean ignoreStateManagement, Boolean enableValueChangeOnNonSelection)
        {
            return new DbDataValidListViewItemPresenter<DataType>(listViewItem, m_dataStateManagementHelper, m_userBlocker, referenceList, operationHandler, ignoreStateManagement) { EnableValueChangeOnNonSelection = enableValueChangeOnNonSelection };
        }

        /// <summary>
        /// Shows a valid-list value in a text view item. It takes an IValidListReference instead of
        /// the key/value enumerable used by the list-view forms.
        /// </summary>
        public IDbDataValidListTextViewItemPresenter<DataType> CreateDbDataValidListTextViewItemPresenter<DataType>(ITextViewItem textViewItem, IValidListReference<DataType> referenceList)
        {
            return new DbDataValidListTextViewItemPresenter<DataType>(textViewItem, m_dataStateManagementHelper, m_userBlocker, referenceList);
        }

        public IDbDataValidListViewItemPresenter<TDataType> CreateDbDataValidListViewItemPresenter<TDataType, TModelProv>(IListViewItem listViewItem, IEnumerable<KeyValuePair<TDataType, String>> referenceList, PresenterOpHandler<TDataType> operationHandler)
        {
            return new DbDataValidListViewItemPresenter<TDataType>(listViewItem, m_dataStateManagementHelper, m_userBlocker, referenceList, operationHandler);
        }

        /// <summary>
        /// Button presenter without an operation handler.
        /// </summary>
        public IDbDataButtonViewItemPresenter CreateDbDataButtonViewItemPresenter(IButtonViewItem buttonViewItem)
        {
            return new DbDataButtonViewItemPresenter(buttonViewItem, m_dataStateManagementHelper, m_userBlocker);
        }

        /// <summary>
        /// The scroller gets the blocker but no data-state helper. setRangeOperation and
        /// numberOfItemDisplayed are forwarded unchanged, with no check that the count is positive.
        /// </summary>
        public IScrollerViewItemPresenter CreateScrollerViewItemPresenter(IScrollerViewItem scrollerViewItem, Action<int, int> setRangeOperation, int numberOfItemDisplayed)
        {
            return new ScrollerViewItemPresenter(scrollerViewItem, m_userBlocker, setRangeOperation, numberOfItemDisplayed);
        }

        /// <summary>
        /// Log-row presenters take the blocker as their last constructor argument, unlike the
        /// DbData presenters, and none of them receives the data-state helper. This one also takes
        /// the position-globalization processor and time mode.
        /// </summary>
        public ILogAlarmEventContainerViewItemPresenter CreateLogAlarmEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode)
        {
            return new LogAlarmEventContainerViewItemPresenter(tableRowViewItem, positionGlobalizationService, timeMode, m_userBlocker);
        }

        /// <summary>
        /// Counter log rows additionally take columnWidth, placed between the time mode and the
        /// blocker.
        /// </summary>
        public ILogCounterEventContainerViewItemPresenter CreateLogCounterEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode, Int32 columnWidth)
        {
            return new LogCounterEventContainerViewItemPresenter(tableRowViewItem, positionGlobalizationService, timeMode, columnWidth, m_userBlocker);
        }

        /// <summary>
        /// Same argument layout as the alarm log-row presenter: row, globalization processor, time
        /// mode, blocker.
        /// </summary>
        public ILogRateErrorThresholdCrossedEventContainerViewItemPresenter CreateLogRateErrorThresholdCrossedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode)
        {
            return new LogRateErrorThresholdCrossedEventContainerViewItemPresenter(tableRowViewItem, positionGlobalizationService, timeMode, m_userBlocker);
        }

        /// <summary>
        /// Same layout again, for the event type named in the presenter.
        /// </summary>
        public ILogSdtEventContainerViewItemPresenter CreateLogSdtEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, IDbPositionGlobalizationProcessor positionGlobalizationService, TimeMode timeMode)
        {
            return new LogSdtEventContainerViewItemPresenter(tableRowViewItem, positionGlobalizationService, timeMode, m_userBlocker);
        }

        /// <summary>
        /// This log row takes no globalization processor, only the row view item, the time mode and
        /// the blocker.
        /// </summary>
        public ILogTestStoppedEventContainerViewItemPresenter CreateLogTestStoppedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode)
        {
            return new LogTestStoppedEventContainerViewItemPresenter(tableRowViewItem, timeMode, m_userBlocker);
        }

        /// <summary>
        /// Same reduced layout as the test-stopped presenter.
        /// </summary>
        public ILogPowerFailureEventContainerViewItemPresenter CreateLogPowerFailureEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode)
        {
            return new LogPowerFailureEventContainerViewItemPresenter(tableRowViewItem, timeMode, m_userBlocker);
        }

        /// <summary>
        /// Generic log row. Its content translation comes from the given container translator,
        /// inserted between the time mode and the blocker.
        /// </summary>
        public ILogEventContainerViewItemPresenter CreateLogEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode, ValueTranslatorLogEventContainer valueTranslatorLogEventContainer)
        {
            return new LogEventContainerViewItemPresenter(tableRowViewItem, timeMode, valueTranslatorLogEventContainer, m_userBlocker);
        }

        /// <summary>
        /// Same reduced layout as the other test-event presenters: row, time mode, blocker.
        /// </summary>
        public ILogTestStartedEventContainerViewItemPresenter CreateLogTestStartedEventContainerViewItemPresenter(ITableRowViewItem tableRowViewItem, TimeMode timeMode)
        {
            return new LogTestStartedEventContainerViewItemPresenter(tableRowViewItem, timeMode, m_userBlocker);
        }

        /// <summary>
        /// Button form that takes the non-generic operation handler, appended after the shared
        /// collaborators.
        /// </summary>
        public IDbDataButtonViewItemPresenter CreateDbDataButtonViewItemPresenter(IButtonViewItem buttonViewItem, PresenterOpHandler operationHandler)
        {
            return new DbDataButtonViewItemPresenter(buttonViewItem, m_dataStateManagementHelper, m_userBlocker, operationHandler);
        }

        /// <summary>
        /// Alarm appendage presenter for an alarm/error appendage view item. It receives only the
        /// shared collaborators.
        /// </summary>
        public IDbDataAlarmAlarmErrorAppendageViewItemPresenter CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(IAlarmErrorAppendageViewItem alarmViewItem)
        {
            return new DbDataAlarmAlarmErrorAppendageViewItemPresenter(alarmViewItem, m_dataStateManagementHelper, m_userBlocker);
        }

        /// <summary>
        /// Boolean status presenter on the same appendage view item type, with the same argument
        /// layout.
        /// </summary>
        public IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(IAlarmErrorAppendageViewItem viewItem)
        {
            return new DbDataBoolStatusAlarmErrorAppendageViewItemPresenter(viewItem, m_dataStateManagementHelper, m_userBlocker);
        }

        /// <summary>
        /// Unlike the other appendage forms, this one takes an alarm list-view view item.
        /// </summary>
        public IDbDataAlarmAlarmOnOffAppendageViewItemPresenter CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(IAlarmListViewViewItem alarmViewItem)
        {
            return new DbDataAlarmAlarmOnOffAppendageViewItemPresenter(alarmViewItem, m_dataStateManagementHelper, m_userBlocker);
        }

        /// <summary>
        /// Error presenter for the alarm/error appendage view item, built from the same three
        /// arguments as the alarm variant.
        /// </summary>
        public IDbDataErrorAlarmErrorAppendageViewItemPresenter CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(IAlarmErrorAppendageViewItem alarmErrorViewItem)
        {
            return new DbDataErrorAlarmErrorAppendageViewItemPresenter(alarmErrorViewItem, m_dataStateManagementHelper, m_userBlocker);
        }

        /// <summary>
        /// UInt16 text short form with a decimal mask translator, like the other integer widths.
        /// </summary>
        public IDbDataUShortTextViewItemPresenter CreateDbDataUShortTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<decimal> translator)
        {
            return new DbDataUShortTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// The handler is typed for UInt16, with decimal translation and text input. The translator
        /// is passed before the handler.
        /// </summary>
        public IDbDataUShortTextViewItemPresenter CreateDbDataUShortTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<UInt16> operationHandler, MaskValueTranslator<decimal> translator, String textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataUShortTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Bool list presenter. Each entry maps true or false to its display string, and the
        /// enumerable is forwarded by reference.
        /// </summary>
        public IDbDataBoolListViewItemPresenter CreateDbDataBoolListViewItemPresenter(IListViewItem listViewItem, IEnumerable<KeyValuePair<bool, string>> referenceList)
        {
            return new DbDataBoolListViewItemPresenter(listViewItem, m_dataStateManagementHelper, m_userBlocker, referenceList);
        }

        /// <summary>
        /// Adds a bool-typed handler after the reference list.
        /// </summary>
        public IDbDataBoolListViewItemPresenter CreateDbDataBoolListViewItemPresenter(IListViewItem listViewItem, IEnumerable<KeyValuePair<bool, string>> referenceList, PresenterOpHandler<bool> operationHandler)
        {
            return new DbDataBoolListViewItemPresenter(listViewItem, m_dataStateManagementHelper, m_userBlocker, referenceList, operationHandler);
        }
        
        /// <summary>
        /// MAC address presenter with both translator and handler. The translator is passed before
        /// the handler.
        /// </summary>
        public IDbDataMacAddressViewItemPresenter CreateDbDataMacAddressViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<IMacAddress> translator, PresenterOpHandler<IMacAddress> operationHandler)
        {
            return new DbDataMacAddressViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler);
        }
        
        /// <summary>
        /// MAC address form with only the translator.
        /// </summary>
        public IDbDataMacAddressViewItemPresenter CreateDbDataMacAddressViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<IMacAddress> translator)
        {
            return new DbDataMacAddressViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }


        /// <summary>
        /// IPv4 address form with only the translator.
        /// </summary>
        public IDbDataIpv4AddressViewItemPresenter CreateDbDataIpv4AddressViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<IIpv4Address> translator)
        {
            return new DbDataIpv4AddressViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Full IPv4 address form. The handler is appended after the translator.
        /// </summary>
        public IDbDataIpv4AddressViewItemPresenter CreateDbDataIpv4AddressViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<IIpv4Address> translator, PresenterOpHandler<IIpv4Address> operationHandler)
        {
            return new DbDataIpv4AddressViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler);
        }

        /// <summary>
        /// Date-time presenter. The value is held as a long and converted for display by the given
        /// translator.
        /// </summary>
        public IDbDataDateTimeViewItemPresenter CreateDbDataDateTimeViewItemPresenter(IDateTimeViewItem dateTimeViewItem, ValueTranslator<long> valueTranslator)
        {
            return new DbDataDateTimeViewItemPresenter(dateTimeViewItem, m_dataStateManagementHelper, m_userBlocker, valueTranslator);
        }

        /// <summary>
        /// Adds a long-typed handler after the translator.
        /// </summary>
        public IDbDataDateTimeViewItemPresenter CreateDbDataDateTimeViewItemPresenter(IDateTimeViewItem dateTimeViewItem, ValueTranslator<long> valueTranslator, PresenterOpHandler<long> operationHandler)
        {
            return new DbDataDateTimeViewItemPresenter(dateTimeViewItem, m_dataStateManagementHelper, m_userBlocker, valueTranslator, operationHandler);
        }

        /// <summary>
        /// Time-span presenter over Int64 values. The returned class is exposed through the
        /// time-span long text interface.
        /// </summary>
        public IDbDataTimeSpanLongTextViewItemPresenter CreateDbDataTimeSpanLongTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<Int64> translator)
        {
            return new DbDataTimeSpanLongViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Full Int64 time-span form. formatType is placed between the label and the text-input
        /// delegate, and the translator again comes before the handler.
        /// </summary>
        public IDbDataTimeSpanLongTextViewItemPresenter CreateDbDataTimeSpanLongTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<Int64> operationHandler, MaskValueTranslator<Int64> translator, String textInputValueLabel, TimeFormatType formatType, CreateTimeSpanLongTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataTimeSpanLongViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, formatType, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Time-span short form over UInt32 values, with a UInt32 mask translator.
        /// </summary>
        public IDbDataTimeSpanUintTextViewItemPresenter CreateDbDataTimeSpanUintTextViewItemPresenter(ITextViewItem textViewItem, MaskValueTranslator<UInt32> translator)
        {
            return new DbDataTimeSpanUintViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator);
        }

        /// <summary>
        /// Same layout as the Int64 time-span form, with UInt32 types throughout.
        /// </summary>
        public IDbDataTimeSpanUintTextViewItemPresenter CreateDbDataTimeSpanUintTextViewItemPresenter(ITextViewItem textViewItem, PresenterOpHandler<UInt32> operationHandler, MaskValueTranslator<UInt32> translator, String textInputValueLabel, TimeFormatType formatType, CreateTimeSpanUintTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataTimeSpanUintViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, textInputValueLabel, formatType, createTextInputManagerDelegate);
        }

        /// <summary>
        /// String list-view presenter with a string-typed handler. It gets only the blocker, like
        /// the overload below that takes a non-generic handler.
        /// </summary>
        public IStringListViewViewItemPresenter CreateStringListViewViewItemPresenter(ITableViewItem tableViewItem, PresenterOpHandler<string> operationHandler)
        {
            return new StringListViewViewItemPresenter(tableViewItem, m_userBlocker, operationHandler);
  }

        /// <summary>
        /// String text presenter with no translator or handler.
        /// </summary>
        public IDbDataStringTextViewItemPresenter CreateDbDataStringTextViewItemPresenter(ITextViewItem textViewItem)
        {
            return new DbDataStringTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker);
        }

        /// <summary>
        /// maxChar is forwarded unchanged between the handler and the label. The factory does not
        /// reject zero or negative values, so they reach the presenter as given.
        /// </summary>
        public IDbDataStringTextViewItemPresenter CreateDbDataStringTextViewItemPresenter(ITextViewItem textViewItem, ValueTranslator<string> translator, PresenterOpHandler<string> operationHandler, int maxChar, string textInputValueLabel, CreateStringTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataStringTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, translator, operationHandler, maxChar, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Builds the binary string presenter but returns it through the string text interface.
        /// Callers therefore get no type specific to the binary variant. maskString is forwarded
        /// after the blocker.
        /// </summary>
        public IDbDataStringTextViewItemPresenter CreateDbDataStringBinaryTextViewItemPresenter(ITextViewItem textViewItem, string maskString, PresenterOpHandler<string> operationHandler, string textInputValueLabel, CreateStringBinaryTextInputManagerDelegate createTextInputManagerDelegate)
        {
            return new DbDataStringBinaryTextViewItemPresenter(textViewItem, m_dataStateManagementHelper, m_userBlocker, maskString, operationHandler, textInputValueLabel, createTextInputManagerDelegate);
        }

        /// <summary>
        /// Non-generic handler overload. Overload resolution on the handler's type chooses between
        /// this and the string-typed form.
        /// </summary>
        public IStringListViewViewItemPresenter CreateStringListViewViewItemPresenter(ITableViewItem tableViewItem, PresenterOpHandler operationHandler)
        {
            return new StringListViewViewItemPresenter(tableViewItem, m_userBlocker, operationHandler);
        }
        
        /// <summary>
        /// Clickable string text presenter. The non-generic handler is appended after the shared
        /// collaborators.
        /// </summary>
        public IDbDataStringClickableTextViewItemPresenter CreateDbDataStringClickableTextViewItemPresenter(IClickableTextViewItem clickableTextViewItem, PresenterOpHandler operationHandler)
        {
            return new DbDataStringClickableTextViewItemPresenter(clickableTextViewItem, m_dataStateManagementHelper, m_userBlocker, operationHandler);
        }
    }
}
