/*
 * Converts values to and from display strings for masked text input. A generic base declares the
 * conversion pair, and an abstract masked base passes every new mask string to its subclass
 * through SetFormatMask. Two duration translators, one holding a TimeSpan and one holding a count
 * of seconds in a uint, write one of several colon-separated layouts chosen by a
 * TimeDurationFormat. They parse the same layouts back by splitting on ':' and 'd' and counting
 * the parts. The decimal translator scales by a multiplier, rounds to a fixed number of decimals,
 * checks the result against a digit limit taken from the mask, and formats it for a chosen
 * culture.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;

using SystemMath = System.Math;


namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Default translator for both directions; subclasses override one or both methods.
    /// </summary>
    public class ValueTranslator<TData>
    {
        #region ValueTranslator<TData> Members

        public virtual string ValueToString(TData value)
        {
            // Uses the type's own ToString, so a null reference-type value raises a
            // NullReferenceException here.
            return value.ToString();
        }

        public virtual TData StringToValue(string text)
        {
            // Parsing has no generic form, so a subclass must override this before text can be
            // turned back into a value.
            throw new System.NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Base masked value translator.
    /// </summary>
    public abstract class MaskValueTranslator<TData> : ValueTranslator<TData>
    {
        #region Rounding Enum

        /// <summary>
        /// Chooses how ValueTranslatorDecimal drops digits beyond its number of decimals; anything
        /// other than Floor or Ceiling falls to midpoint rounding away from zero.
        /// </summary>
        public enum RoundingMethod
        {
            Floor,
            Ceiling,
            Round
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds the last mask string given to the MaskString setter; SetFormatMask keeps its own
        /// derived form, if any.
        /// </summary>
        private string m_maskString;

        #endregion


        #region Constructors

        /// <summary>
        /// The setter is used, not the field, so SetFormatMask runs during construction. That call
        /// happens before the derived constructor body, so an override must not rely on fields that
        /// body assigns.
        /// </summary>
        protected MaskValueTranslator(string maskString)
        {
            this.MaskString = maskString;
        }

        #endregion


        #region MaskValueTranslator<TData> Members

        /// <summary>
        /// Called on every assignment of MaskString, including the first one from the constructor;
        /// overrides turn the string into whatever format state they need, or ignore it.
        /// </summary>
        protected abstract void SetFormatMask(string maskString);

        #endregion

        public string MaskString
        {
            get
            {
                return m_maskString;
            }
            set
            {
                m_maskString = value;
                // Runs after the field is stored, so an override that reads MaskString sees the
                // new value.
                SetFormatMask( m_maskString );
            }
        }
    }

    /// <summary>
    /// Represents a value translator that can convert from its string representation to a timespan value.
    /// Supported time formats are Hours:Minutes:Seconds, HH:MM:SS, Days :: Hours::Minutes, D::HH::MM, HH::MM, MM::SS.
    /// </summary>
    public class ValueTranslatorTimeSpanWithoutMask : MaskValueTranslator<TimeSpan>
    {
        #region Properties

        /// <summary>
        /// Set once in the constructor and read by both conversion methods to pick a layout; it is
        /// private, so it cannot change after construction.
        /// </summary>
        private TimeDurationFormat TimeDurationFormat { get; set; }

        #endregion


        #region Constructors

        /// <summary>
        /// With no argument the layout is days, hours, minutes and seconds.
        /// </summary>
        public ValueTranslatorTimeSpanWithoutMask()
            : this(TimeDurationFormat.DaysHoursMinutesSeconds)
        {
        }

        /// <summary>
        /// The base constructor stores the mask for the format before TimeDurationFormat is
        /// assigned here. SetFormatMask does nothing in this class, so that order has no effect on
        /// the conversions.
        /// </summary>
        public ValueTranslatorTimeSpanWithoutMask(TimeDurationFormat timeDurationFormats)
            : base(GetMaskFromTimeDurationFormat(timeDurationFormats))
        {
            this.TimeDurationFormat = timeDurationFormats;
        }

        #endregion


        #region ValueTranslatorWithoutMask Members

        /// <summary>
        /// Maps a duration format to a mask string from MaskStrings; the two mixed formats share
        /// the days-hours-minutes-seconds mask, and a format not listed returns an empty string.
        /// </summary>
        public static string GetMaskFromTimeDurationFormat(TimeDurationFormat timeDurationFormat)
        {
            var maskString = string.Empty;

            switch (timeDurationFormat)
            {
                case TimeDurationFormat.DaysHoursMinutesSeconds:
                    maskString = MaskStrings.TimeDayHourMinutesSecondsMask;
                    break;
                case TimeDurationFormat.HoursMinutesSeconds:
                    maskString = MaskStrings.TimeHoursMinutesSecondsMask;
                    break;
                case TimeDurationFormat.MinutesSeconds:
                    maskString = MaskStrings.TimeMinutesSecondsMask;
                    break;
                case TimeDurationFormat.HoursMinutes:
                    maskString = MaskStrings.TimeHoursMinutesMask;
                    break;
                // Even though the Days:Hours:Minutes:Seconds format can accept d:hh:mm:ss or hh:mss,
                // only d:hh:mm:ss is checked for in the mask
                case TimeDurationFormat.DaysHoursMinutesSecondsOrHoursMinutesSeconds:
                    maskString = MaskStrings.TimeDayHourMinutesSecondsMask;
                    break;
                // Even though the Days:Hours:Minutes:Seconds format can accept d:hh:mm:ss or hh:mss,
                // only d:hh:mm:ss is checked for in the mask
                case TimeDurationFormat.DaysHoursMinutesOrHoursMinutesSeconds:
                    maskString = MaskStrings.TimeDayHourMinutesSecondsMask;
                    break;
            }

            return maskString;
        }

        /// <summary>
        /// Writes the duration with two-digit hours, minutes and seconds; days, when shown, are
        /// written without padding and followed by "d ". Hours, Minutes and Seconds are TimeSpan
        /// components (0–23, 0–59, 0–59), so formats without days leave out whole days.
        /// </summary>
        public override string ValueToString(TimeSpan timespan)
        {
            switch (this.TimeDurationFormat)
            {
                case TimeDurationFormat.DaysHoursMinutesSeconds:
                    // Example: 1 day, 2 hours, 3 minutes, 4 seconds gives "1d 02:03:04".
                    return string.Format("{0}d {1:00}:{2:00}:{3:00}", timespan.Days, timespan.Hours, timespan.Minutes, timespan.Seconds);
                // Even though the Days:Hours:Minutes:Seconds format can accept d:hh:mm:ss or hh:mss,
                // only d:hh:mm:ss is checked for in the mask
                // If the number of days is zero, then only display Hours:Minutes:Seconds
                case TimeDurationFormat.DaysHoursMinutesSecondsOrHoursMinutesSeconds:
                    // Days are written only when there is at least one, so a value under a day
                    // appears as plain "hh:mm:ss".
                    if (timespan.Days > 0)
                    {
                        return string.Format("{0}d {1:00}:{2:00}:{3:00}", timespan.Days, timespan.Hours, timespan.Minutes, timespan.Seconds);
                    }
                    else
                    {
                        return string.Format("{0:00}:{1:00}:{2:00}", timespan.Hours, timespan.Minutes, timespan.Seconds);
                    }
                // Even though the Days:Hours:Minutes or Hours:Minutes:Seconds format can accept d:hh:mm or hh:mm:ss,
                // only d:hh:mm is checked for in the mask
                // If the number of days is zero, then only display Hours:Minutes:Seconds
                case TimeDurationFormat.DaysHoursMinutesOrHoursMinutesSeconds:
                    // With days the seconds are left out, so 1 day 2 h 3 m 4 s gives "1d 02:03".
                    // Without days the text is "hh:mm:ss", so StringToValue must tell the two
                    // 3-part forms apart by the 'd'.
                    if (timespan.Days > 0)
                    {
                        return string.Format("{0}d {1:00}:{2:00}", timespan.Days, timespan.Hours, timespan.Minutes);
                    }
                    else
                    {
                        return string.Format("{0:00}:{1:00}:{2:00}", timespan.Hours, timespan.Minutes, timespan.Seconds);
                    }
                case TimeDurationFormat.HoursMinutesSeconds:
                    return string.Format("{0:00}:{1:00}:{2:00}", timespan.Hours, timespan.Minutes, timespan.Seconds);
                case TimeDurationFormat.MinutesSeconds:
                    return string.Format("{0:00}:{1:00}", timespan.Minutes, timespan.Seconds);
                case TimeDurationFormat.HoursMinutes:
                    return string.Format("{0:00}:{1:00}", timespan.Hours, timespan.Minutes);
                default:
                    // Reached only for a TimeDurationFormat value not handled above.
                    throw new NotSupportedException(this.TimeDurationFormat + " is not supported.");
            }
        }

        /// <summary>
        /// Accepts the layouts ValueToString writes, picking the one to use from the number of
        /// parts the split produces. Any other count falls through to the ArgumentException at the
        /// end, while a part that is not a number makes int.Parse throw. A null argument fails at
        /// Trim.
        /// </summary>
        public override TimeSpan StringToValue(string textDuration)
        {
            // Empty entries are kept, so "1d 02:03:04" splits into "1", " 02", "03", "04".
            // int.Parse with its default style accepts the leading space, giving four parts and 1
            // day 2 h 3 m 4 s.
            var durationStringParts = textDuration.Trim().Split(new char[] { ':', 'd' });

            switch (this.TimeDurationFormat)
            {
                case TimeDurationFormat.DaysHoursMinutesSeconds:
                    // Any other number of parts breaks out to the ArgumentException below.
                    if (durationStringParts.Length == 4)
                    {
                        return new TimeSpan(int.Parse(durationStringParts[0]),
                            int.Parse(durationStringParts[1]),
                            int.Parse(durationStringParts[2]),
                            int.Parse(durationStringParts[3]));
                    }
                    break;
                // Even though the Days:Hours:Minutes:Seconds format can accept d:hh:mm:ss or hh:mss,
                // only d:hh:mm:ss is checked for in the mask
                case TimeDurationFormat.DaysHoursMinutesSecondsOrHoursMinutesSeconds:
                    // Four parts are read as days first; three parts, as in "02:03:04", are read
                    // as hours, minutes and seconds with zero days.
                    if (durationStringParts.Length == 4)
                    {
                        return new TimeSpan(int.Parse(durationStringParts[0]),
                            int.Parse(durationStringParts[1]),
                            int.Parse(durationStringParts[2]),
                            int.Parse(durationStringParts[3]));
                    }
                    else if (durationStringParts.Length == 3)
                    {
                        return new TimeSpan(0, int.Parse(durationStringParts[0]),
                            int.Parse(durationStringParts[1]),
                            int.Parse(durationStringParts[2]));
                    }
                    break;
                // Even though the Days:Hours:Minutes or Hours:Minutes:Seconds format can accept d:hh:mm or hh:mm:ss,
                // only d:hh:mm is checked for in the mask
                case TimeDurationFormat.DaysHoursMinutesOrHoursMinutesSeconds:
                    // Both accepted forms split into three parts, so the presence of 'd' in the
                    // original text decides the meaning.
                    if (durationStringParts.Length == 3)
                    {
                        // A 'd' in the text indicates days.
                        if (textDuration.IndexOf('d') != -1)
                        {
                            // "1d 02:03" gives 1 day, 2 hours, 3 minutes and zero seconds,
                            // matching the shorter form ValueToString writes when days are
                            // present.
                            return new TimeSpan(int.Parse(durationStringParts[0]),
                                int.Parse(durationStringParts[1]),
                                int.Parse(durationStringParts[2]),
                                0);
                        }
                        else
                        {
                            // "02:03:04" gives 2 hours, 3 minutes, 4 seconds.
                            return new TimeSpan(0,
                                int.Parse(durationStringParts[0]),
                                int.Parse(durationStringParts[1]),
                                int.Parse(durationStringParts[2]));
                        }
                    }
                    break;
                case TimeDurationFormat.HoursMinutesSeconds:
                    if (durationStringParts.Length == 3)
                    {
                        // TimeSpan accepts components past their usual range, so "25:00:00"
                        // becomes 1 day 1 hour.
                        return new TimeSpan(int.Parse(durationStringParts[0]),
                                int.Parse(durationStringParts[1]),
                                int.Parse(durationStringParts[2]));
                    }
                    break;
                case TimeDurationFormat.MinutesSeconds:
                    if (durationStringParts.Length == 2)
                    {
                        // "05:30" becomes 5 minutes 30 seconds; the hours argument is fixed at
                        // zero.
                        return new TimeSpan(0,
                                int.Parse(durationStringParts[0]),
                                int.Parse(durationStringParts[1]));
                    }
                    break;
                case TimeDurationFormat.HoursMinutes:
                    if (durationStringParts.Length == 2)
                    {
                        // "05:30" here becomes 5 hours 30 minutes.
                        return new TimeSpan(int.Parse(durationStringParts[0]),
                                int.Parse(durationStringParts[1]),
                                0);
                    }
                    break;
            }

            // Reached when the part count does not match the format, including an input with too
            // many or too few separators.
            throw new ArgumentException("Invalid argument format; should be in " + this.TimeDurationFormat + " format.", "textDuration");
        }

        /// <summary>
        /// Reads the argument as whole seconds and multiplies by TimeSpan.TicksPerSecond
        /// (10,000,000), so 90 gives 1 minute 30 seconds.
        /// </summary>
        public static TimeSpan CreateTimeSpanFromElapsedTime(long elapsedTime)
        {
            return new TimeSpan(elapsedTime * TimeSpan.TicksPerSecond);
        }

        #endregion ValueTranslator Members


        #region MaskValueTranslator<String> Members

        /// <summary>
        /// Left empty: these translators build their text from TimeDurationFormat, so the mask
        /// string is only stored.
        /// </summary>
        protected override void SetFormatMask(string maskString)
        {
        }

        #endregion MaskValueTranslator<String> Members
    }

    /// <summary>
    /// Represents a value translator that converts between unsigned integers (UINTs)
    /// and timespan strings.
    /// 
    /// This class was created as a workaround due to the Downloads group's inability to convert
    /// from time strings to TimeSpan strings and vice-versa.
    /// </summary>
    public class ValueTranslatorUintForTimeSpan : MaskValueTranslator<uint>
    {
        #region Properties

        /// <summary>
        /// Set once in the constructor and used to choose the layout in both conversion methods.
        /// </summary>
        private TimeDurationFormat TimeDurationFormat { get; set; }

        #endregion


        #region Constructors

        public ValueTranslatorUintForTimeSpan()
            : this(TimeDurationFormat.DaysHoursMinutesSeconds)
        {
        }

        /// <summary>
        /// The mask passed to the base comes from this class's own mapping. SetFormatMask does
        /// nothing here, so setting TimeDurationFormat after the base constructor changes nothing.
        /// </summary>
        public ValueTranslatorUintForTimeSpan(TimeDurationFormat timeDurationFormats)
            : base(GetMaskFromTimeDurationFormat(timeDurationFormats))
        {
            this.TimeDurationFormat = timeDurationFormats;
        }

        #endregion


        #region ValueTranslatorWithoutMask Members

        /// <summary>
        /// Same mapping as in the TimeSpan translator, written with a shared case block for the
        /// three formats that use days; an unlisted format returns an empty string.
        /// </summary>
        public static string GetMaskFromTimeDurationFormat(TimeDurationFormat timeDurationFormat)
        {
            var maskString = string.Empty;

            switch (timeDurationFormat)
            {
                case TimeDurationFormat.HoursMinutesSeconds:
                    maskString = MaskStrings.TimeHoursMinutesSecondsMask;
                    break;
                case TimeDurationFormat.MinutesSeconds:
                    maskString = MaskStrings.TimeMinutesSecondsMask;
                    break;
                case TimeDurationFormat.HoursMinutes:
                    maskString = MaskStrings.TimeHoursMinutesMask;
                    break;
                // Even though the Days :: Hours :: Minutes :: Seconds format can accept d::hh::mm::ss or hh::mm::ss,
                // only d::hh::mm::ss is checked for in the mask
                case TimeDurationFormat.DaysHoursMinutesSeconds:
                case TimeDurationFormat.DaysHoursMinutesSecondsOrHoursMinutesSeconds:
                case TimeDurationFormat.DaysHoursMinutesOrHoursMinutesSeconds:
                    maskString = MaskStrings.TimeDayHourMinutesSecondsMask;
                    break;
            }

            return maskString;
        }

        /// <summary>
        /// The uint is a number of seconds. It is expanded to a TimeSpan, so 93784 becomes 1 day 2
        /// h 3 m 4 s. Days are padded to two digits and followed by "d:", unlike the TimeSpan
        /// translator's "d ".
        /// </summary>
        public override string ValueToString(uint timespanAsUint)
        {
            var timespan = TimeSpan.FromSeconds(timespanAsUint);

            switch (this.TimeDurationFormat)
            {
                case TimeDurationFormat.DaysHoursMinutesSeconds:
                    // Example: 93784 seconds gives "01d:02:03:04".
                    return string.Format("{0:00}d:{1:00}:{2:00}:{3:00}",
                                         timespan.Days,
                                         timespan.Hours,
                                         timespan.Minutes,
                                         timespan.Seconds);
                // Even though the Days::Hours::Minutes::Seconds format can accept d::hh::mm::ss or hh::mm::ss,
                // only d::hh::mm::ss is checked for in the mask
                // If the number of days is zero, then only display Hours:Minutes:Seconds
                case TimeDurationFormat.DaysHoursMinutesSecondsOrHoursMinutesSeconds:
                    // Under one day only "hh:mm:ss" is written, so 3661 gives "01:01:01".
                    if (timespan.Days > 0)
                    {
                        return string.Format("{0:00}d:{1:00}:{2:00}:{3:00}",
                                             timespan.Days,
                                             timespan.Hours,
                                             timespan.Minutes,
                                             timespan.Seconds);
                    }
                    else
                    {
                        return string.Format("{0:00}:{1:00}:{2:00}",
                                             timespan.Hours,
                                             timespan.Minutes,
                                             timespan.Seconds);
                    }
                // Even though the Days::Hours::Minutes or Hours::Minutes::Seconds format can accept d::hh::mm or hh::mm::ss,
                // only d::hh::mm is checked for in the mask
                // If the number of days is zero, then only display Hours:Minutes:Seconds
                case TimeDurationFormat.DaysHoursMinutesOrHoursMinutesSeconds:
                    // With days the seconds are dropped, so 93784 gives "01d:02:03"; parsing that
                    // back yields 93780.
                    if (timespan.Days > 0)
                    {
                        return string.Format("{0:00}d:{1:00}:{2:00}",
                                                timespan.Days,
                                                timespan.Hours,
                                                timespan.Minutes);
                    }
                    else
                    {
                        return string.Format("{0:00}:{1:00}:{2:00}",
                                             timespan.Hours,
                                             timespan.Minutes,
                                             timespan.Seconds);
                    }
                case TimeDurationFormat.HoursMinutesSeconds:
                    return string.Format("{0:00}:{1:00}:{2:00}",
                                         timespan.Hours,
                                         timespan.Minutes,
                                         timespan.Seconds);
                case TimeDurationFormat.MinutesSeconds:
                    // Hours and days are not shown, so 3661 seconds gives "01:01".
                    return string.Format("{0:00}:{1:00}", timespan.Minutes, timespan.Seconds);
                case TimeDurationFormat.HoursMinutes:
                    // Seconds are not shown, so 3661 seconds gives "01:01" here as well, meaning
                    // one hour and one minute.
                    return string.Format("{0:00}:{1:00}", timespan.Hours, timespan.Minutes);
                default:
                    throw new NotSupportedException(this.TimeDurationFormat + " is not supported.");
            }
        }

        /// <summary>
        /// Parses the same layouts as ValueToString into a TimeSpan and returns its TotalSeconds
        /// cast to uint, which drops any fraction.
        /// </summary>
        public override uint StringToValue(string textDuration)
        {
            // RemoveEmptyEntries is needed because "01d:02:03:04" has 'd' and ':' side by side.
            // Without it the split would give five parts with an empty one, and no case would
            // match.
            var durationStringParts = textDuration.Trim().Split(new char[] { ':', 'd' }, StringSplitOptions.RemoveEmptyEntries);

            switch (this.TimeDurationFormat)
            {
                case TimeDurationFormat.DaysHoursMinutesSeconds:
                    // "01d:02:03:04" gives 1 day 2 h 3 m 4 s, returned as 93784.
                    if (durationStringParts.Length == 4)
                    {
                        return (uint)new TimeSpan(int.Parse(durationStringParts[0]),
                                                     int.Parse(durationStringParts[1]),
                                                     int.Parse(durationStringParts[2]),
                                                     int.Parse(durationStringParts[3])).TotalSeconds;
                    }
                    break;
                // Even though the Days::Hours::Minutes::Seconds format can accept d::hh::mm::ss or hh::mm::ss,
                // only d::hh::mm::ss is checked for in the mask
                case TimeDurationFormat.DaysHoursMinutesSecondsOrHoursMinutesSeconds:
                    // Four parts mean days are present; three parts, as in "01:01:01", are hours,
                    // minutes and seconds, returning 3661.
                    if (durationStringParts.Length == 4)
                    {
                        return (uint)new TimeSpan(int.Parse(durationStringParts[0]),
                                                     int.Parse(durationStringParts[1]),
                                                     int.Parse(durationStringParts[2]),
                                                     int.Parse(durationStringParts[3])).TotalSeconds;
                    }
                    else if (durationStringParts.Length == 3)
                    {
                        return (uint)new TimeSpan(0, int.Parse(durationStringParts[0]),
                                                     int.Parse(durationStringParts[1]),
                                                     int.Parse(durationStringParts[2])).TotalSeconds;
                    }
                    break;
                // Even though the Days::Hours::Minutes::Seconds or Hours::Minutes::Seconds format can accept d::hh::mm or hh::mm::ss,
                // only d::hh::mm is checked for in the mask
                case TimeDurationFormat.DaysHoursMinutesOrHoursMinutesSeconds:
                    if (durationStringParts.Length == 3)
                    {
                        // Both forms split into three parts, so the 'd' in the original text marks
                        // the days-first reading: "01d:02:03" gives 93780, while "02:03:04" gives
                        // 7384.
                        if (textDuration.IndexOf('d') != -1)
                        {
                            return (uint)new TimeSpan(int.Parse(durationStringParts[0]),
                                                         int.Parse(durationStringParts[1]),
                                                         int.Parse(durationStringParts[2]),
                                                         0).TotalSeconds;
                        }
                        else
                        {
                            return (uint)new TimeSpan(0, int.Parse(durationStringParts[0]),
                                                         int.Parse(durationStringParts[1]),
                                                         int.Parse(durationStringParts[2])).TotalSeconds;
                        }
                    }
                    break;
                case TimeDurationFormat.HoursMinutesSeconds:
                    if (durationStringParts.Length == 3)
                    {
                        return (uint)new TimeSpan(int.Parse(durationStringParts[0]),
                                                     int.Parse(durationStringParts[1]),
                                                     int.Parse(durationStringParts[2])).TotalSeconds;
                    }
                    break;
                case TimeDurationFormat.MinutesSeconds:
                    if (durationStringParts.Length == 2)
                    {
                        // "01:30" gives 90 seconds.
                        return (uint)new TimeSpan(0, int.Parse(durationStringParts[0]),
                                           int.Parse(durationStringParts[1])).TotalSeconds;
                    }
                    break;
                case TimeDurationFormat.HoursMinutes:
                    if (durationStringParts.Length == 2)
                    {
                        // "01:30" gives 5400 seconds, since the parts are hours and minutes here.
                        return (uint)new TimeSpan(int.Parse(durationStringParts[0]),
                                                     int.Parse(durationStringParts[1]),
                                                     0).TotalSeconds;
                    }
                    break;
            }

            // Reached when the part count does not fit the configured format.
            throw new ArgumentException("Invalid argument format; should be in " + this.TimeDurationFormat + " format.", "textDuration");
        }

        #endregion ValueTranslator Members


        #region MaskValueTranslator<uint> Members

        /// <summary>
        /// Left empty because output and parsing are driven by TimeDurationFormat, not by the mask
        /// string.
        /// </summary>
        protected override void SetFormatMask(string maskString)
        {
        }

        #endregion
    }

    /// <summary>
    /// A numeric value translator that can handle variable number of significant digits.
    /// Multiplies the number by multipler, then outputs with a certain mask and precision.
    /// For example, if the value is 8 and the multiplier is 5, and we want a mask type 
    /// with two significant digits, it will return the string "40.00".
    /// </summary>
    public class ValueTranslatorDecimal : MaskValueTranslator<decimal>
    {
        #region Fields

        /// <summary>
        /// Applied on the way out (value times multiplier) and undone on the way in (text divided
        /// by multiplier). A multiplier of zero makes StringToValue divide by zero.
        /// </summary>
        private readonly decimal m_multiplier;
        /// <summary>
        /// Number of decimal places kept by rounding and written after the decimal point; zero
        /// selects whole-number output.
        /// </summary>
        private readonly int m_numberOfSignificantDigits;
        /// <summary>
        /// Set from the mask string by SetFormatMask during the base constructor; supplies the .NET
        /// format pattern and the digit limit.
        /// </summary>
        private NumberFormatMask m_mask;
        /// <summary>
        /// Either the invariant culture or the current culture, fixed at construction; it decides
        /// the decimal separator in both directions.
        /// </summary>
        private readonly System.Globalization.CultureInfo m_culture;
        private readonly RoundingMethod m_roundingMethod;

        #endregion Fields


        #region Constructor

        /// <summary>
        /// Defaults: fourteen-digit mask, multiplier 1, no decimals, round away from zero, current
        /// culture, and a 20-character limit before exponential notation.
        /// </summary>
        public ValueTranslatorDecimal()
            : this(MaskStrings.FourteenDigitsMask, 1, 0, RoundingMethod.Round, false, new decimal(20))
        {
        }

        public ValueTranslatorDecimal(decimal multiplier, int numberOfSignificantDigits)
            : this(MaskStrings.FourteenDigitsMask, multiplier, numberOfSignificantDigits, RoundingMethod.Round, false, new decimal(20))
        {
        }

        /// <summary>
        /// The limit is taken as a decimal and compared against the formatted string's length.
        /// </summary>
        public ValueTranslatorDecimal(decimal maxStringCharacterLengthToShowInNonExponentialNotation)
            : this(MaskStrings.FourteenDigitsMask, 1, 0, RoundingMethod.Round, false, maxStringCharacterLengthToShowInNonExponentialNotation)
        {
        }

        public ValueTranslatorDecimal(string maskString)
            : this(maskString, 1, 0, RoundingMethod.Round, false, new decimal(20))
        {
        }

        public ValueTranslatorDecimal(string maskString, decimal multiplier, int numberOfSignificantDigits)
            : this(maskString, multiplier, numberOfSignificantDigits, RoundingMethod.Round, false, new decimal(20))
        {
        }

        public ValueTranslatorDecimal(string maskString, decimal maxStringCharacterLengthToShowInNonExponentialNotation)
            : this(maskString, 1, 0, RoundingMethod.Round, false, maxStringCharacterLengthToShowInNonExponentialNotation)
        {
        }

        public ValueTranslatorDecimal(string maskString,
                                      decimal multiplier,
                                      int numberOfSignificantDigits,
                                      decimal maxStringCharacterLengthToShowInNonExponentialNotation)
            : this(maskString, multiplier, numberOfSignificantDigits, RoundingMethod.Round, false, maxStringCharacterLengthToShowInNonExponentialNotation)
        {
        }

        public ValueTranslatorDecimal(string maskString, RoundingMethod roundingMethod)
            : this(maskString, 1, 0, roundingMethod, false, new decimal(20))
        {
        }

        public ValueTranslatorDecimal(string maskString, decimal multiplier, int numberOfSignificantDigits, RoundingMethod roundingMethod)
            : this(maskString, multiplier, numberOfSignificantDigits, roundingMethod, false, new decimal(20))
        {
        }

        public ValueTranslatorDecimal(string maskString, RoundingMethod roundingMethod, bool forceInvariantCulture)
            : this(maskString, 1, 0, roundingMethod, forceInvariantCulture, new decimal(20))
        {
        }

        public ValueTranslatorDecimal(string maskString, decimal multiplier, int numberOfSignificantDigits, RoundingMethod roundingMethod, bool forceInvariantCulture)
            : this(maskString, multiplier, numberOfSignificantDigits, roundingMethod, forceInvariantCulture, new decimal(20))
        {
        }

        /// <summary>
        /// Chains with a limit of 20 and then overwrites the limit with the argument. Rounding
        /// method and culture are assigned again with the same values the chained constructor
        /// already set.
        /// </summary>
        public ValueTranslatorDecimal(string maskString,
                                      RoundingMethod roundingMethod,
                                      bool forceInvariantCulture,
                                      decimal maxStringCharacterLengthToShowInNonExponentialNotation)
            : this(maskString, 1, 0, roundingMethod, forceInvariantCulture, new decimal(20))
        {
            this.m_roundingMethod = roundingMethod;
            this.m_culture = forceInvariantCulture ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture;
            this.MaxStringCharacterLengthToShowInNonExponentialNotation = maxStringCharacterLengthToShowInNonExponentialNotation;
        }

        /// <summary>
        /// The base constructor runs first and calls SetFormatMask, so m_mask is ready before the
        /// multiplier, digits, rounding and culture are stored here.
        /// </summary>
        public ValueTranslatorDecimal(string maskString,
                                      decimal multiplier,
                                      int numberOfSignificantDigits,
                                      RoundingMethod roundingMethod,
                                      bool forceInvariantCulture,
                                      decimal maxStringCharacterLengthToShowInNonExponentialNotation)
            : base(maskString)
        {
            this.m_multiplier = multiplier;
            this.m_numberOfSignificantDigits = numberOfSignificantDigits;
            this.m_roundingMethod = roundingMethod;
            this.m_culture = forceInvariantCulture ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture;
            this.MaxStringCharacterLengthToShowInNonExponentialNotation = maxStringCharacterLengthToShowInNonExponentialNotation;
        }

        /// <summary>
        /// Used only when no decimals are shown: a whole-number string longer than this is
        /// rewritten in exponential notation.
        /// </summary>
        public decimal MaxStringCharacterLengthToShowInNonExponentialNotation { get; set; }

        #endregion


        #region Private functions

        /// <summary>
        /// Rounds to m_numberOfSignificantDigits decimals using the chosen method, then checks the
        /// result against the mask's digit limit.
        /// </summary>
        private decimal RoundValue(decimal value)
        {
            switch (this.m_roundingMethod)
            {
                case RoundingMethod.Floor:
                    // Scales by 10^n, floors, and scales back; with n = 2, 2.567 becomes 256.7,
                    // then 256, then 2.56. For negatives, Floor moves away from zero, so -2.561
                    // becomes -2.57.
                    value = SystemMath.Floor(value * (decimal) SystemMath.Pow(10, this.m_numberOfSignificantDigits)) 
                            / ((decimal) SystemMath.Pow( 10, m_numberOfSignificantDigits));
                    break;
                case RoundingMethod.Ceiling:
                    // With n = 2, 2.561 becomes 256.1, then 257, then 2.57.
                    value = SystemMath.Ceiling(value * ((decimal) SystemMath.Pow(10, m_numberOfSignificantDigits))) 
                            / ((decimal)SystemMath.Pow(10, m_numberOfSignificantDigits));
                    break;
                default:
                    // Midpoints go away from zero, so with n = 2, 2.565 gives 2.57 and -2.565
                    // gives -2.57.
                    value = SystemMath.Round(value, m_numberOfSignificantDigits, MidpointRounding.AwayFromZero);
                    break;
            }

            // Only the upper bound is compared. With the three-digit mask (limit 3), 999.4 rounds
            // to 999 and passes, while 999.6 rounds to 1000, which is at least 10^3, and is handed
            // to Guard.Throw. Negative values are not compared against the limit here.
            if (m_mask.NumberOfDigits >= 0 && value >= ((decimal) SystemMath.Pow(10, m_mask.NumberOfDigits)))
            {
                Guard.Throw(new ApplicationException("The specified double value does not fit within the mask."));
            }

            return value;
        }
        #endregion


        #region MaskValueTranslator<double> Members

        /// <summary>
        /// Scales, rounds and checks the value through RoundValue, then formats it with the mask
        /// pattern and culture. Example: value 8, multiplier 5, two decimals and the three-digit
        /// mask give 40, pattern "##0.00", and "40.00".
        /// </summary>
        public override string ValueToString(decimal value)
        {
            value *= this.m_multiplier;
            value = RoundValue(value);

            string formattedValue;

            // If number of significant digits is 0, do not append decimal point nor decimal numbers
            if (m_numberOfSignificantDigits == 0)
            {
                // The '#' digits drop leading zeros and the final '0' keeps at least one digit, so
                // 0 gives "0" and 40 gives "40".
                formattedValue = value.ToString((m_mask.MaskString), m_culture);

                // When values are large and require more character than the limit set, use exponential notation instead
                // Some of our integration forms have a character limit of 20 for numbers. Once the number of digits exceed 20,
                // the rendered values are not correct. To avoid this, use exponential notation when length of number exceeds
                // the limit.
                if (formattedValue.Length > this.MaxStringCharacterLengthToShowInNonExponentialNotation)
                {
                    // Four decimals and a two-digit exponent, so 123456 written this way is
                    // "1.2346E05" in the invariant culture. The limit is checked only in this
                    // branch.
                    formattedValue = value.ToString("0.0000E00", m_culture);
                }
            }
            else
            {
                // Builds the pattern by appending one '0' per decimal, so "##0" with two decimals
                // becomes "##0.00". In a custom format the '.' is replaced by the culture's
                // decimal separator.
                var maskFormat = m_mask.MaskString + ".";

                for (var i = 0; i < m_numberOfSignificantDigits; i++)
                {
                    maskFormat += "0";
                }

                formattedValue = value.ToString(maskFormat, m_culture);
            }

            return formattedValue;
        }

        /// <summary>
        /// NumberStyles.Any allows signs, currency symbols, group separators and exponents in the
        /// culture's notation. Text that still does not parse makes decimal.Parse throw. The result
        /// is divided by the multiplier, so "40.00" with multiplier 5 gives 8.
        /// </summary>
        public override decimal StringToValue(string text)
        {
            decimal value = decimal.Parse(text, NumberStyles.Any, m_culture);
            value /= this.m_multiplier;
            return value;
        }

        #endregion MaskValueTranslator<double> Members

        #region MaskValueTranslator<double> Members

        /// <summary>
        /// Maps each supported mask string to a .NET custom numeric pattern and a maximum count of
        /// integer digits. An unknown mask string is handed to Guard.Throw and no pattern is
        /// assigned.
        /// </summary>
        protected override void SetFormatMask(string maskString)
        {
            if (maskString == MaskStrings.InjectionAmountMask ||
                maskString == MaskStrings.TwoDigitsMask)
            {
                // The injection-amount mask shares the two-digit pattern and limit.
                m_mask = new NumberFormatMask("#0", 2);
            }
            else if (maskString == MaskStrings.ThreeDigitsMask ||
                maskString == MaskStrings.SignedThreeDigitsMask)
            {
                // The signed mask uses the same pattern; the '-' comes from formatting a negative
                // value, not from the pattern.
                m_mask = new NumberFormatMask("##0", 3);
            }
            else if (maskString == MaskStrings.FourDigitsMask)
            {
                m_mask = new NumberFormatMask("###0", 4);
            }
            else if (maskString == MaskStrings.FiveDigitsMask)
            {
                m_mask = new NumberFormatMask("####0", 5);
            }
            else if (maskString == MaskStrings.SixDigitsMask)
            {
                m_mask = new NumberFormatMask("#####0", 6);
            }
            else if (maskString == MaskStrings.SevenDigitsMask)
            {
                m_mask = new NumberFormatMask("######0", 7);
            }
            else if (maskString == MaskStrings.EightDigitsMask)
            {
                m_mask = new NumberFormatMask("#######0", 8);
            }
            else if (maskString == MaskStrings.NineDigitsMask)
            {
                m_mask = new NumberFormatMask("########0", 9);
            }
            else if (maskString == MaskStrings.TenDigitsMask)
            {
                m_mask = new NumberFormatMask("#########0", 10);
            }
            else if (maskString == MaskStrings.ElevenDigitsMask)
            {
                m_mask = new NumberFormatMask("##########0", 11);
            }
            else if (maskString == MaskStrings.FourteenDigitsMask)
            {
                // No mask between eleven and fourteen digits is mapped, so other lengths reach the
                // else branch.
                m_mask = new NumberFormatMask("#############0", 14);
            }
            else
            {
                Guard.Throw(new ApplicationException("This mask string is not supported by ValueTranslatorDecimal."));
            }
        }
        #endregion

        #region Nested Type: NumberFormatMask

        /// <summary>
        /// Pairs a custom numeric pattern of '#' digits ending in '0' with the largest count of
        /// integer digits the value may have. RoundValue compares against 10 raised to that count.
        /// </summary>
        private struct NumberFormatMask
        {
            private readonly string m_maskString;
            /// <summary>
            /// Exposed as NumberOfDigits; RoundValue skips its limit check when this is negative.
            /// </summary>
            private readonly int m_maxNumberOfDigits;

            public string MaskString
            {
                get { return m_maskString; }
            }

            public int NumberOfDigits
            {
                get { return m_maxNumberOfDigits; }
            }

            public NumberFormatMask(string maskString, int maxNumberOfDigits)
            {
                this.m_maskString = maskString;
                this.m_maxNumberOfDigits = maxNumberOfDigits;
            }
        }
        #endregion
    }
}
