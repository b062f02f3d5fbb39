/*
 * Static helpers that turn DateTime values, pass or fail states, wavelengths and distance units
 * into the strings and units written into summaries. Most date helpers treat year 1, the default
 * DateTime, as no date and return an empty string. Every date and time helper catches all
 * exceptions and returns an empty string. When metadata has GenerateSplitMeasures set, they format
 * with its DateFormat or TimeFormat, falling back to yyyy/MM/dd or HH:mm:ss; otherwise they use
 * the current culture's short date or long time.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;
using Ralsanex.Mxp.Module.Common.Properties;

namespace Ralsanex.Mxp.Module.Common.Summary
{
    public class Services
    {
        public static string GetPeriodNsFrom1970(DateTime dateTime)
        {
            try
            {
                // Ticks count 100 ns units, so multiplying by 100 gives nanoseconds: one second
                // after the 1970 start is 10,000,000 ticks and yields 1000000000. The Kind of
                // dateTime is ignored, so no time zone conversion happens.
                var result = (long)(dateTime.Subtract(new DateTime(1970, 1, 1)).Ticks * 100d);

                // Times before 1970 give a negative count and map to an empty string.
                return result < 0 ? string.Empty : result.ToString(CultureInfo.InvariantCulture);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string FormatCalibrationDate(DateTime dateTime, Metadata metadata)
        {
            try
            {
                if (dateTime.Year == 1 || metadata == null)
                    return string.Empty;
                // With split measures, the UTC value is formatted with DateFormat (for example
                // dd.MM.yyyy), or with yyyy/MM/dd if none is set, and (UTC) is appended. Otherwise
                // the current culture's short date is used with the same suffix.
                if (metadata.GenerateSplitMeasures)
                    return string.Format(
                        string.IsNullOrEmpty(metadata.DateFormat) ? "{0:yyyy/MM/dd}" : "{0:" + metadata.DateFormat + "}",
                        dateTime.ToUniversalTime()) + " (UTC)";
                var dateCaldate = dateTime.ToUniversalTime().ToShortDateString();

                return string.Format("{0} (UTC)", dateCaldate);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string FormatDate(DateTime dateTime, Metadata metadata)
        {
            return FormatDate(dateTime, metadata, true);
        }

        public static string FormatDate(DateTime dateTime, Metadata metadata, bool includeTimeZone)
        {
            try
            {
                if (dateTime.Year == 1)
                    return string.Empty;
                if (metadata != null)
                {
                    if (metadata.GenerateSplitMeasures)
                    {
                        if (includeTimeZone)
                        {
                            // TimeZoneTicks is in 100 ns ticks, so 36,000,000,000 adds one hour.
                            // The date is not converted to UTC or local time first, so the offset
                            // is added to the value as given.
                            dateTime = dateTime.Add(new TimeSpan(metadata.TimeZoneTicks));
                        }

                        return string.Format(
                            string.IsNullOrEmpty(metadata.DateFormat) ? "{0:yyyy/MM/dd}" : "{0:" + metadata.DateFormat + "}",
                            dateTime);
                    }
                    // Without split measures, the offset is ignored and ToLocalTime is applied
                    // instead.
                    return dateTime.ToLocalTime().ToShortDateString();
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string FormatDate(DateTime dateTime, string dateFormat)
        {
            try
            {
                if (dateTime.Year == 1)
                    return string.Empty;

                return string.Format(
                    string.IsNullOrEmpty(dateFormat) ? "{0:yyyy/MM/dd}" : "{0:" + dateFormat + "}",
                    dateTime);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string FormatTime(DateTime dateTime, Metadata metadata)
        {
            try
            {
                // There is no year-1 or null check here. A null metadata throws on this access and
                // the catch turns that into an empty string. The offset is added on every
                // split-measure call.
                if (metadata.GenerateSplitMeasures)
                {
                    dateTime = dateTime.Add(new TimeSpan(metadata.TimeZoneTicks));
                    return string.Format(
                        string.IsNullOrEmpty(metadata.TimeFormat) ? "{0:HH:mm:ss}" : "{0:" + metadata.TimeFormat + "}",
                        dateTime);
                }
                return dateTime.ToLocalTime().ToLongTimeString();
            }
            catch
            { 
                return string.Empty;
            }
        }
        
        public static string FormatValue(string value)
        {
            // Only the exact ordinal text --- becomes empty; null is returned unchanged.
            return string.CompareOrdinal(value, "---") == 0 ? string.Empty : value;
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <param name="state">The state.</param>
        public static string GetStatus(MeasureState state)
        {
            switch (state)
            {
                case MeasureState.Pass:
                    return Constants.MEASURE_STATE_TRUE;
                case MeasureState.Fail:
                    return Constants.MEASURE_STATE_FALSE;
                default:
                    return Constants.MEASURE_STATE_UNKNOWN;
            }
        }

        public static MeasureState GetMeasureState(bool state)
        {
            return state ? MeasureState.Pass : MeasureState.Fail;
        }

        public static string GetStatus(bool state)
        {
            return state ? Constants.MEASURE_STATE_TRUE : Constants.MEASURE_STATE_FALSE;
        }

        public static int GetFormattedIntWavelength(double wavelength)
        {
            // The input is taken as meters and rounded to a whole number of nanometers.
            var resultInNanometers = Ralsanex.Kernos.Convert.ToUnit(wavelength, Unit.m, Unit.nm);

        	// Math.Round rounds halves to even: 1550.5 nm becomes 1550 and 1551.5 nm becomes 1552.
        	return (int) Math.Round(resultInNanometers);
        }

		public static string GetFormattedWavelength(double wavelength)
		{			
			return GetFormattedIntWavelength(wavelength).ToString(CultureInfo.InvariantCulture);
		}

    	public static Unit GetDistanceUnit(EDistanceUnit unitDistance)
    	{
			// Only M, Mi, Kft and Ft are mapped; any other value falls through to kilometers.
			switch(unitDistance)
			{
				case EDistanceUnit.M:
					return Unit.m;
				case EDistanceUnit.Mi:
					return Unit.mi;
				case EDistanceUnit.Kft:
					return Unit.kft;
				case EDistanceUnit.Ft:
					return Unit.ft;
				default:
					return Unit.km;
			}
    	}
    }
}
