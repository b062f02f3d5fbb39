/*
 * Converts long time-span values to and from text and presents them in a text view item with a
 * time input manager built by the caller. ValueTranslatorTimeSpan picks a day mask or an hour mask
 * at construction and formats a value as a count of seconds. The presenter stores a label, a time
 * format type and a delegate, which SetupInputManager combines with the translator to build the
 * input. OnConvertDataType turns any incoming long state into a valid range before subclasses see
 * it.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class ValueTranslatorTimeSpan : MaskValueTranslator<long>
    {
        /// <summary>
        /// The mask is fixed here: the day-hour-minute-second mask with days, otherwise the ISO
        /// hour-minute-second mask.
        /// </summary>
        public ValueTranslatorTimeSpan(bool showDays)
            : base(showDays ? MaskStrings.TimeDayHourMinutesSecondsMask : MaskStrings.TimeHourMinutesSecondsMaskISO)
        {
            ShowDays = showDays;
        }

        /// <summary>
        /// Settable after construction; changing it alters ValueToString output but not the mask
        /// already given to the base.
        /// </summary>
        public bool ShowDays { get; set; }

        public override long StringToValue(string text)
        {
            // TimeSpan.Parse throws FormatException or OverflowException on text it cannot read;
            // the parsed span is then turned into an instrument timestamp.
            return TimeSpan.Parse(text).ToInstrumentTimestamp();
        }

        public override string ValueToString(long value)
        {
            // The value is read as whole seconds, so 3661 becomes 1 hour, 1 minute and 1 second
            // before formatting.
            TimeSpan timeSpan = TimeSpan.FromSeconds(value);
            return ShowDays ? timeSpan.ToADayHourMinuteSecondString() : timeSpan.ToHourMinuteSecondString();
        }

        /// <summary>
        /// The body is empty, so calls to set a new mask leave this translator unchanged.
        /// </summary>
        protected override void SetFormatMask(string maskString)
        {
        }
    }

    /// <summary>
    /// Presenter for a text view item which displays a TimeSpanLong
    /// parameter.
    /// </summary>
    public class DbDataTimeSpanLongViewItemPresenter : DbDataValueTextViewItemPresenter<long>, IDbDataTimeSpanLongTextViewItemPresenter
    {
        private readonly string m_textInputValueLabel;
        private readonly TimeFormatType m_formatType;
        private readonly CreateTimeSpanLongTextInputManagerDelegate m_createTextInputManagerDelegate;

        public DbDataTimeSpanLongViewItemPresenter(ITextViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<long>  valueTranslator)
            : base(viewItem, dataStateManagementHelper, userInputBlocker, valueTranslator)
        {
        }

        /// <summary>
        /// Same as the longest constructor, with the format type defaulting to
        /// TimeFormatType.MilliSeconds.
        /// </summary>
        public DbDataTimeSpanLongViewItemPresenter(ITextViewItem item, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<long> valueTranslator,
                                                   PresenterOpHandler<long> operationHandler, string textInputValueLabel, CreateTimeSpanLongTextInputManagerDelegate createTextInputManagerDelegate)
            : this(item, dataStateManagementHelper, userInputBlocker, valueTranslator,
                   operationHandler, textInputValueLabel, TimeFormatType.MilliSeconds, createTextInputManagerDelegate)
        {
        }

        public DbDataTimeSpanLongViewItemPresenter(ITextViewItem item, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<long> valueTranslator,
                                                   PresenterOpHandler<long> operationHandler, string textInputValueLabel, TimeFormatType formatType, CreateTimeSpanLongTextInputManagerDelegate createTextInputManagerDelegate)
            : base(item, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler)
        {
            m_textInputValueLabel = textInputValueLabel;
            m_formatType = formatType;
            m_createTextInputManagerDelegate = createTextInputManagerDelegate;
        }

        /// <summary>
        /// Needs the delegate, which only the two longer constructors store; the cast holds because
        /// every constructor takes a MaskValueTranslator.
        /// </summary>
        protected sealed override void SetupInputManager(IDbData<long> dbData)
        {
            ITextInputManager textInputManager = m_createTextInputManagerDelegate((MaskValueTranslator<long>)ValueTranslator, m_textInputValueLabel, m_formatType, ValidateTextInput);
            ViewItem.SetInputManager(textInputManager);
        }

        protected sealed override IDbDataState OnConvertDataType(IDbDataState dbDataState)
        {
            // The state must be a DbData<long>, or this cast throws.
            long value = ((DbData<long>)dbDataState).Value;
            // A plain DbData with no range gets Min 0 and Max long.MaxValue; for example, value 90
            // becomes a range from 0 to long.MaxValue holding 90, with the original State kept.
            long min = (dbDataState as DbDataValidRange<long>) != null ? ((DbDataValidRange<long>)dbDataState).Min : 0;
            long max = (dbDataState as DbDataValidRange<long>) != null ? ((DbDataValidRange<long>)dbDataState).Max : long.MaxValue;

            DbDataValidRange<long> newDbDataState = new DbDataValidRange<long> { State = dbDataState.State, Value = (long)Convert.ToInt64(value), Min = (long)Convert.ToInt64(min), Max = (long)Convert.ToInt64(max) };

            // Passes the new range to the overload below, which returns it unchanged unless a
            // subclass overrides it.
            return OnConvertDataType(newDbDataState);
        }

        protected virtual IDbDataState OnConvertDataType(DbDataValidRange<long> dbDataState)
        {
            return dbDataState;
        }
    }
}
