/*
 * Converts numbers between units whose integer codes pack a base unit and a power-of-ten exponent.
 * The code divided by 10000 picks the base, and the remainder gives the exponent, which is
 * positive when the remainder is 5000 or more. The static constructor fills a 27 by 27 table of
 * delegates indexed by source base and target base. ToUnit looks up the pair, throws
 * ImpossibleConvertException on an empty slot, and calls the delegate with both decoded exponents.
 * The out-parameter ToUnit first converts into one fixed unit per base, then chooses an exponent
 * that is a multiple of three, so the magnitude usually falls between 1 and 1000. ToString and
 * UnitParse map units to display text and back, and UnitParse accepts the special strings that
 * ToString produces.
 */
using System;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// This class is a Toolbox for all the unit convert
    /// </summary>
    public static class Convert
    {
        #region ::. CONST .::

        //Conversion constant
        private const double InchInMeters = 0.0254;
        private const double FeetInMeters = 0.3048;

        private const double NbInchesInFeet = 12.0;
        private const double NbFeetsInMile = 5280.0;

        private const double MileInMeters = 1609.344;

        /// <summary>
        /// Speed of light in vacuum in m/s, used by the frequency and wavenumber conversions.
        /// </summary>
        private const double LightSpeedInVac = 299792458;
        private const double SecondsInMinute = 60.0;
        private const double MinutesInHour = 60.0;
        /// <summary>
        /// Derived: 60 × 60 = 3600 seconds per hour.
        /// </summary>
        private const double SecondsInHour = SecondsInMinute * MinutesInHour;
        private const double HoursInDay = 24.0;
        /// <summary>
        /// 3600 × 24 = 86,400 seconds per day.
        /// </summary>
        private const double SecondsInDay = SecondsInHour * HoursInDay;
        /// <summary>
        /// Mean year length in days; every year-based factor below derives from it.
        /// </summary>
        private const double DaysInYear = 365.2422;
        /// <summary>
        /// 86,400 × 365.2422 = 31,556,926.08 seconds per year.
        /// </summary>
        private const double SecondsInYear = SecondsInDay * DaysInYear;
        private const double MinutesInDay = MinutesInHour * HoursInDay;
        /// <summary>
        /// 1440 × 365.2422 = 525,948.768 minutes per year.
        /// </summary>
        private const double MinutesInYear = MinutesInDay * DaysInYear;
        /// <summary>
        /// 24 × 365.2422 = 8,765.8128 hours per year.
        /// </summary>
        private const double HoursInYear = HoursInDay * DaysInYear;

        private const double DegreesInCircle = 360.0;

        /// <summary>
        /// Each base unit owns a block of 10000 codes, so code / 10000 is the table index; 10003
        /// and 15003 both index row 1.
        /// </summary>
        private const int BaseUnit = 10000;
        /// <summary>
        /// A remainder within the block of 5000 or more marks a positive exponent; 15003 has
        /// remainder 5003, so its exponent is +3.
        /// </summary>
        private const int BaseExpPositive = 5000;
        /// <summary>
        /// The exponent magnitude is code % 1000; a code whose block remainder is below 5000, such
        /// as 10003, gives exponent −3.
        /// </summary>
        private const int BaseExp = 1000;

        /// <summary>
        /// Table dimension: base indices 0 to 26 are valid. A larger index makes the array lookup
        /// throw IndexOutOfRangeException, not ImpossibleConvertException.
        /// </summary>
        private const long NbBaseUnit = 27;
        #endregion

        #region ::. DELEGATE .::

        /// <summary>
        /// Shared signature for every table entry: the value plus the decoded exponents of the
        /// source and target codes, so ToUnit can call any entry the same way. The temperature and
        /// angle entries do not read the exponents.
        /// </summary>
        private delegate double ConvertDelegate(double valueToConvert, int currentExponent, int newExponent);

        #endregion

        #region ::. ConvertTable .::

        /// <summary>
        /// Indexed as [source base, target base]; a null slot means the pair cannot be converted.
        /// It is written only in the static constructor.
        /// </summary>
        private static readonly ConvertDelegate[,] convertTable;

        #endregion

        #region ::. STATIC CONSTRUCTOR .::

        static Convert()
        {
            convertTable = new ConvertDelegate[NbBaseUnit, NbBaseUnit];

            // The diagonal gets ConvertSameBase first, so a conversion within one base only
            // rescales by powers of ten. The later assignments to [22, 22] and [24, 24] must come
            // after this loop, or the loop would overwrite them.
            ConvertDelegate sameBase = ConvertSameBase;
            for (long i = 0; i < NbBaseUnit; i++)
            {
                convertTable[i, i] = sameBase;
            }

            // Length
            convertTable[8, 1] = ConvertInchesToMeters;
            // Length uses indices 1, 8, 9 and 10, and every ordered pair among them is set.
            convertTable[1, 8] = ConvertMetersToInches;
            convertTable[9, 1] = ConvertFeetsToMeters;
            convertTable[1, 9] = ConvertMetersToFeets;
            convertTable[9, 8] = ConvertFeetsToInches;
            convertTable[8, 9] = ConvertInchesToFeets;
            convertTable[10, 1] = ConvertMilesToMeters;
            convertTable[1, 10] = ConvertMetersToMiles;
            convertTable[10, 8] = ConvertMilesToInches;
            convertTable[8, 10] = ConvertInchesToMiles;
            convertTable[10, 9] = ConvertMilesToFeets;
            convertTable[9, 10] = ConvertFeetsToMiles;

            // Temperature
            convertTable[11, 12] = ConvertFahrenheitToCelsius;
            // Temperature uses indices 5, 11 and 12, with all six directions set.
            convertTable[12, 11] = ConvertCelsiusToFahrenheit;
            convertTable[5, 11] = ConvertKelvinsToFahrenheit;
            convertTable[11, 5] = ConvertFahrenheitToKelvins;
            convertTable[5, 12] = ConvertKelvinsToCelsius;
            convertTable[12, 5] = ConvertCelsiusToKelvins;

            // Frequency
            convertTable[15, 1] = ConvertHertzToMeters;
            // Both directions between 15 and 1 use the same reciprocal c / x formula.
            convertTable[1, 15] = ConvertMetersToHertz;
            // A value of no unit converts to a frequency (Unit.Wave) as a wavelength in meters, and back, and to a
            // length as meters (the CD/PMD application model, 096, keeps its lengths so).
            convertTable[15, 0] = ConvertHertzToMeters;
            convertTable[0, 15] = ConvertMetersToHertz;
            convertTable[0, 1] = sameBase;
            // Entries are one-way: [0, 9] and [0, 10] have no [9, 0] or [10, 0] counterpart, so
            // converting feet or miles to no unit throws.
            convertTable[0, 9] = ConvertMetersToFeets;
            convertTable[0, 10] = ConvertMetersToMiles;

            // Time
            convertTable[16, 3] = ConvertMinutesToSeconds;
            // Time uses indices 3, 16, 17, 18 and 19, and every ordered pair among the five is
            // set.
            convertTable[3, 16] = ConvertSecondsToMinutes;
            convertTable[17, 3] = ConvertHoursToSeconds;
            convertTable[3, 17] = ConvertSecondsToHours;
            convertTable[18, 3] = ConvertDaysToSeconds;
            convertTable[3, 18] = ConvertSecondsToDays;
            convertTable[19, 3] = ConvertYearsToSeconds;
            convertTable[3, 19] = ConvertSecondsToYears;
            convertTable[17, 16] = ConvertHoursToMinutes;
            convertTable[16, 17] = ConvertMinutesToHours;
            convertTable[18, 16] = ConvertDaysToMinutes;
            convertTable[16, 18] = ConvertMinutesToDays;
            convertTable[19, 16] = ConvertYearsToMinutes;
            convertTable[16, 19] = ConvertMinutesToYears;
            convertTable[18, 17] = ConvertDaysToHours;
            convertTable[17, 18] = ConvertHoursToDays;
            convertTable[19, 17] = ConvertYearsToHours;
            convertTable[17, 19] = ConvertHoursToYears;
            convertTable[19, 18] = ConvertYearsToDays;
            convertTable[18, 19] = ConvertDaysToYears;

            // Wavenumber
            convertTable[20, 15] = ConvertCm1ToHertz;
            // Wavenumber index 20 links both ways to frequency (15) and to length (1).
            convertTable[15, 20] = ConvertHertzToCm1;
            convertTable[20, 1] = ConvertCm1ToMeters;
            convertTable[1, 20] = ConvertMetersToCm1;

            // Logarithm
            convertTable[21, 14] = ConvertWattRatioToBels;
            // Logarithmic ratio pair: 21 and 14, in both directions.
            convertTable[14, 21] = ConvertBelsToWattRatio;
            // A power in watts as decibels against 1 W: the OLTS certification (143) takes a loss as the difference of two.
            convertTable[13, 14] = ConvertWattRatioToBels;
            convertTable[22, 13] = ConvertdBWsToWatts;
            convertTable[13, 22] = ConvertWattsTodBWs;
            // Overrides the diagonal ConvertSameBase. A logarithmic value cannot be rescaled by a
            // plain power of ten, so this pair is routed through watts instead.
            convertTable[22, 22] = ConvertdBWs;
            convertTable[24, 23] = ConvertdBVsToVolts;
            convertTable[23, 24] = ConvertVoltsTodBVs;
            // Same override for index 24, routed through volts.
            convertTable[24, 24] = ConvertdBVs;

            // Circle
            convertTable[25, 26] = ConvertDegreesToRadians;
            // Angle pair 25 and 26, in both directions.
            convertTable[26, 25] = ConvertRadiansToDegrees;
        }

        #endregion

        #region ::. PUBLIC METHODS .::

        /// <summary>
        /// Method to obtain a unit from an other unit, without exponent
        /// </summary>
        /// <matches value="10307 cm" type="m" /> => 10000
        /// <matches value="-20678 km" type="g" /> => 20000
        /// <matches value="2387 ms" type="s" /> => 30000
        /// <param name="value">Param of unit</param>
        /// <returns>Unit base</returns>
        public static Unit ToBaseUnit(Unit value)
        {
            // Integer division drops the exponent part: 15003 / 10000 * 10000 = 10000. The
            // division truncates toward zero, so −20678 gives −20000.
            return (Unit)((int)value / BaseUnit * BaseUnit);
        }

        /// <summary>
        /// Method to obtain a unit from an other unit, without exponent
        /// </summary>
        /// <matches value="10307 cm" type="m" /> => 10000
        /// <matches value="-20678 km" type="g" /> => 20000
        /// <matches value="2387 ms" type="s" /> => 30000
        /// <param name="value">Param of unit</param>
        /// <returns>Unit base</returns>
        public static int ToBaseUnit(int value)
        {
            // Same truncation on a raw code: 10307 gives 10000.
            return (value / BaseUnit) * BaseUnit;
        }

        /// <summary>
        /// Method to convert a value from an unit to an other unit
        /// </summary>
        /// <param name="valueToConvert">Value to convert</param>
        /// <param name="originalUnit">Original unit of the value</param>
        /// <param name="newUnit">New unit of the value</param>
        /// <returns>New value</returns>
        public static double ToUnit(this double valueToConvert, Unit originalUnit, Unit newUnit)
        {
            // Row and column are the base indices of the two codes; exponents play no part in the
            // lookup.
            var method = convertTable[(int)originalUnit / BaseUnit, (int)newUnit / BaseUnit];

            if (method == null)
            {
                // Thrown before any arithmetic, for any pair that the constructor left null.
                throw new ImpossibleConvertException(originalUnit, newUnit);
            }

            // Exponents are decoded from the full codes, so the delegate can rescale both ends.
            return method(valueToConvert, ExtractExponentFromUnit((int)originalUnit), ExtractExponentFromUnit((int)newUnit));
        }

        /// <summary>
        /// Method to convert a value from an unit to an other unit
        /// </summary>
        /// <param name="valueToConvert">Value to convert</param>
        /// <param name="originalUnit">Original unit of the value</param>
        /// <param name="newUnit">New unit of the value</param>
        /// <returns>New value</returns>
        public static double ToUnit(double valueToConvert, int originalUnit, int newUnit)
        {
            // Same lookup as the Unit overload but on raw codes; the casts to Unit only feed the
            // exception.
            var method = convertTable[originalUnit / BaseUnit, newUnit / BaseUnit];

            if (method == null)
            {
                throw new ImpossibleConvertException((Unit)originalUnit, (Unit)newUnit);
            }

            // ToUnit(5, 10003, 10000) uses [1, 1], calls ConvertSameBase(5, −3, 0), and returns
            // 0.005.
            return method(valueToConvert, ExtractExponentFromUnit(originalUnit), ExtractExponentFromUnit(newUnit));
        }

        /// <summary>
        /// Method to convert a value from an unit to an other unit
        /// </summary>
        /// <param name="valueToConvert">Value to convert</param>
        /// <param name="originalUnit">Original unit of the value</param>
        /// <param name="newUnit">New unit of the value</param>
        /// <param name="newScaledUnit">Scaled value unit</param>
        /// <returns>New value</returns>
        public static double ToUnit(double valueToConvert, Unit originalUnit, Unit newUnit, out Unit newScaledUnit)
        {
            double convertedValue;
            // Target code with its exponent stripped; only the bases listed in the switch are
            // rescaled.
            int baseUnit = (int)newUnit / BaseUnit * BaseUnit;
            switch (baseUnit)
            {
                // For each listed base, the value is converted into the unit named here, and the
                // scaling below treats that result as exponent 0.
                case 10000:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.m);
                    break;
                case 20000:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.g);
                    break;
                case 30000:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.s);
                    break;
                case 40000:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.A);
                    break;
                case 130000:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.W);
                    break;
                case 140000:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.B);
                    break;
                case 150000:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.Hz);
                    break;
                case 230000:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.V);
                    break;
                default:
                    // Other bases skip scaling: the out unit is the requested one, and the plain
                    // conversion result is returned.
                    newScaledUnit = newUnit;
                    return ToUnit(valueToConvert, originalUnit, newUnit);
            }

            var abs = Math.Abs(convertedValue);
            // Truncated toward zero: 1234 gives 3, and 0.05 gives −1 (from −1.30).
            var log10 = (int)Math.Log10(abs);

            int exp;
            // A zero value makes Log10 return negative infinity; when the cast yields
            // int.MinValue, the else branch keeps exponent 0.
            if (log10 > int.MinValue)
            {
                if (abs < 1.0)
                {
                    // Values below 1 need a lower exponent than truncation gives: for 0.05, −1
                    // becomes −4, and −4 / 3 * 3 = −3, so 0.05 later becomes 50 at exponent −3.
                    log10 -= 3;
                }
                // Rounds toward zero to a multiple of three: 3 stays 3, 5 gives 3, and −4 gives
                // −3.
                exp = (log10 / 3) * 3;
            }
            else
            {
                exp = 0;
            }

            if (exp > 0)
            {
                // Exponents are clamped to ±24; beyond that, the scaled value keeps more digits
                // before the point.
                if (exp > 24)
                {
                    exp = 24;
                }

                // Positive exponents are encoded as base + 5000 + exp, matching
                // ExtractExponentFromUnit: base 10000 with exp 3 gives 15003.
                newScaledUnit = (Unit)(baseUnit + BaseExpPositive + exp);
            }
            else
            {
                if (exp < -24)
                {
                    exp = -24;
                }

                // Zero or negative exponents are encoded as base + |exp|, so exp −3 on base 10000
                // gives 10003, and exp 0 gives the base itself.
                newScaledUnit = (Unit)(baseUnit + -exp);
            }

            // 1234 at exp 3 becomes 1.234; 0.05 at exp −3 becomes 50.
            double convertedScaledValue = ConvertSameBase(convertedValue, 0, exp);

            if (log10 > int.MinValue)
            {
                // Catches exact powers of ten below 1. For 0.001, Log10 is −3, which drops to −6
                // and gives exp −6 with a scaled 1000. The exponent then moves up to −3, and the
                // value becomes 1.
                if (Math.Abs(convertedScaledValue) >= 1000.0)
                {
                    // Raising the exponent is skipped only when it would pass the clamp of 24.
                    if (exp <= 21)
                    {
                        exp += 3;
                        if (exp > 0)
                        {
                            newScaledUnit = (Unit)(baseUnit + BaseExpPositive + exp);
                        }
                        else
                        {
                            newScaledUnit = (Unit)(baseUnit + -exp);
                        }

                        // Rescales from the unscaled value using the raised exponent.
                        convertedScaledValue = ConvertSameBase(convertedValue, 0, exp);
                    }
                }
            }

            return convertedScaledValue;
        }

        /// <summary>
        /// Method to convert a value from an unit to an other unit
        /// </summary>
        /// <param name="valueToConvert">Value to convert</param>
        /// <param name="originalUnit">Original unit of the value</param>
        /// <param name="newUnit">New unit of the value</param>
        /// <param name="newScaledUnit">Scaled value unit</param>
        /// <returns>New value</returns>
        public static double ToUnit(double valueToConvert, int originalUnit, int newUnit, out int newScaledUnit)
        {
            Unit scaled;
            // Forwards to the Unit overload and casts the chosen scaled unit back to its code.
            var converted = ToUnit(valueToConvert, (Unit)originalUnit, (Unit)newUnit, out scaled);
            newScaledUnit = (int)scaled;
            return converted;
        }

        /// <summary>
        /// Methode to obtain the string representation of the Unit
        /// </summary>
        /// <param name="unit">Unit to transform</param>
        /// <returns>String of the unit</returns>
        public static string ToString(Unit unit)
        {
            // Defaults to symbol characters.
            return ToString(unit, true);
        }

        /// <summary>
        /// Methode to obtain the string representation of the Unit
        /// </summary>
        /// <param name="unit">Unit to transform</param>
        ///  <param name="useSymbolCharacters"> flag to use symbol character in the string (no effect of Hz)</param>
        /// <returns>String of the unit</returns>
        public static string ToString(Unit unit, bool useSymbolCharacters)
        {
            if (useSymbolCharacters)
            {
                // The Celsius, Fahrenheit and degree units get their degree sign only when symbols
                // are requested; otherwise they fall through to the enum name.
                switch (unit)
                {
                    case Unit.C:
                        return "°C";
                    case Unit.F:
                        return "°F";
                    case Unit.deg:
                        return "°";
                }
            }

            switch (unit)
            {
                case Unit.Percent:
                    return "%";
                // These names contain 'u', so they return before the micro-sign replacement below
                // would alter them.
                case Unit.minute:
                case Unit.hours:
                    return unit.ToString();
                case Unit.cm1:
                    return "cm-1";
                case Unit.TurnsPerMeter:
                    return "turns/m";
                // UnitParse maps the empty string back to None.
                case Unit.None:
                    return string.Empty;
            }

            // Every other unit uses its enum member name.
            var result = unit.ToString();

            if (useSymbolCharacters)
            {
                // Every 'u' in the name becomes the micro sign U+00B5; UnitParse maps it back to
                // 'u'.
                result = result.Replace('u', '\u00B5');
            }

            return result;
        }

        /// <summary>
        /// Methode to obtain the string representation of the Unit
        /// </summary>
        /// <param name="unit">Unit to transform</param>
        /// <returns>String of the unit</returns>
        public static string UnitToString(int unit)
        {
            // Forwards with symbol characters on.
            return ToString((Unit)unit, true);
        }


        /// <summary>
        /// Methode to obtain the string representation of the Unit
        /// </summary>
        /// <param name="unit">Unit to transform</param>
        ///  <param name="useSymbolCharacters"> flag to use symbol character in the string (no effect of Hz)</param>
        /// <returns>String of the unit</returns>
        public static string UnitToString(int unit, bool useSymbolCharacters)
        {
            // Casts the raw code to Unit and forwards.
            return ToString((Unit)unit, useSymbolCharacters);
        }
        /// <summary>
        /// Method to parse a unit from a string
        /// </summary>
        /// <param name="name">Name to parse</param>
        /// <returns>Unit</returns>
        public static Unit UnitParse(string name)
        {
            try
            {
                // Null or empty input gives None, pairing with ToString(Unit.None).
                if (string.IsNullOrEmpty(name))
                {
                    return Unit.None;
                }

                // The special strings use ordinal comparison, so only ToString's exact output
                // matches, character for character.
                if (string.Compare(name, "%", System.StringComparison.Ordinal) == 0)
                {
                    return Unit.Percent;
                }

                if (string.Compare(name, "°C", System.StringComparison.Ordinal) == 0)
                {
                    return Unit.C;
                }

                if (string.Compare(name, "°F", System.StringComparison.Ordinal) == 0)
                {
                    return Unit.F;
                }

                if (string.Compare(name, "cm-1", System.StringComparison.Ordinal) == 0)
                {
                    return Unit.cm1;
                }

                if (string.Compare(name, "turns/m", System.StringComparison.Ordinal) == 0)
                {
                    return Unit.TurnsPerMeter;
                }

                if (string.Compare(name, "°", System.StringComparison.Ordinal) == 0)
                {
                    return Unit.deg;
                }

                // Reassigning name here means the case-insensitive retry in the catch also sees
                // 'u' instead of the micro sign.
                name = name.Replace('\u00B5', 'u');
                // Case-sensitive first. Enum.Parse also accepts numeric strings and throws
                // ArgumentException for unknown names.
                return EnumUnitParse(name, false);
            }
            catch (ArgumentException)
            {
                // Retry ignoring case; if this also fails, its ArgumentException leaves the
                // method.
                return EnumUnitParse(name, true);
            }
        }
        #endregion

        #region ::. PRIVATE METHODS .::

        private static Unit EnumUnitParse(string value, bool ignoreCase)
        {
            return (Unit)Enum.Parse(typeof(Unit), value, ignoreCase);
        }

        private static int ExtractExponentFromUnit(int unit)
        {
            // The remainder within the 10000 block decides the sign: 15006 has remainder 5006,
            // giving +6, and 10009 has remainder 9, giving −9.
            if (unit % BaseUnit >= BaseExpPositive)
            {
                return unit % BaseExp;
            }

            return -(unit % BaseExp);
        }

        #region ::. CONVERT METHODS .::

        #region :: GENERIC CONVERT METHODS ::

        private static double ConvertSameBase(double valueToConvert, int currentExponent, int newExponent)
        {
            if (currentExponent != newExponent)
            {
                // Multiplies by 10^(current − new): 5 at exponent −3 converted to exponent 0 gives
                // 5 × 10^−3 = 0.005.
                return valueToConvert * Math.Pow(10.0, currentExponent - newExponent);
            }

            return valueToConvert;
        }

        #endregion

        #region :: CONVERT METHODS LENGTH ::

        private static double ConvertInchesToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            // 100 in gives 2.54 at exponent 0, or 254 at exponent −2.
            return valueToConvert * InchInMeters / Math.Pow(10.0, newExponent);
        }

        private static double ConvertMetersToInches(double valueToConvert, int currentExponent, int newExponent)
        {
            // 2.54 at exponent 0 gives 100 in.
            return (valueToConvert * Math.Pow(10.0, currentExponent)) / InchInMeters;
        }

        private static double ConvertFeetsToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            // 10 ft at exponent 0 to exponent −2: 10 × 0.3048 / 10^−2 = 304.8.
            return (valueToConvert * Math.Pow(10.0, currentExponent) * FeetInMeters) / Math.Pow(10.0, newExponent);
        }

        private static double ConvertMetersToFeets(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 at exponents 0 gives about 3.28084 ft.
            return (valueToConvert * Math.Pow(10.0, currentExponent) / FeetInMeters) / Math.Pow(10.0, newExponent);
        }

        private static double ConvertInchesToFeets(double valueToConvert, int currentExponent, int newExponent)
        {
            // 24 in gives 2 ft at exponent 0.
            return valueToConvert / NbInchesInFeet / Math.Pow(10.0, newExponent);
        }

        private static double ConvertFeetsToInches(double valueToConvert, int currentExponent, int newExponent)
        {
            // 2 ft at exponent 0 gives 24 in.
            return valueToConvert * Math.Pow(10.0, currentExponent) * NbInchesInFeet;
        }

        private static double ConvertMilesToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 mi gives 1609.344, or 1.609344 at exponent 3.
            return valueToConvert * MileInMeters / Math.Pow(10.0, newExponent);
        }

        private static double ConvertMetersToMiles(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1609.344 at exponent 0 gives 1 mi.
            return valueToConvert * Math.Pow(10.0, currentExponent) / MileInMeters;
        }

        private static double ConvertMilesToInches(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 mi = 5280 × 12 = 63,360 in.
            return valueToConvert * NbFeetsInMile * NbInchesInFeet;
        }

        private static double ConvertInchesToMiles(double valueToConvert, int currentExponent, int newExponent)
        {
            // 63,360 in gives 1 mi.
            return valueToConvert / NbInchesInFeet / NbFeetsInMile;
        }

        private static double ConvertMilesToFeets(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 mi gives 5280 ft at exponent 0.
            return (valueToConvert * NbFeetsInMile) / Math.Pow(10.0, newExponent);
        }

        private static double ConvertFeetsToMiles(double valueToConvert, int currentExponent, int newExponent)
        {
            // 5280 ft at exponent 0 gives 1 mi.
            return (valueToConvert * Math.Pow(10.0, currentExponent) / NbFeetsInMile);
        }

        #endregion

        #region :: CONVERT METHODS TEMPERATURE ::

        private static double ConvertFahrenheitToCelsius(double valueToConvert, int currentExponent, int newExponent)
        {
            // 212 gives (212 − 32) × 5/9 = 100.
            return (valueToConvert - 32) * (5 / 9.0);
        }

        private static double ConvertCelsiusToFahrenheit(double valueToConvert, int currentExponent, int newExponent)
        {
            // 100 gives 100 × 1.8 + 32 = 212.
            return valueToConvert * (9 / 5.0) + 32;
        }

        private static double ConvertKelvinsToFahrenheit(double valueToConvert, int currentExponent, int newExponent)
        {
            // 300 gives (300 − 273.15) × 1.8 + 32 = 80.33.
            return (valueToConvert - 273.15) * (9 / 5.0) + 32;
        }

        private static double ConvertFahrenheitToKelvins(double valueToConvert, int currentExponent, int newExponent)
        {
            // 80.33 gives (80.33 − 32) × 5/9 + 273.15 ≈ 300.
            return (valueToConvert - 32) * (5 / 9.0) + 273.15;
        }

        private static double ConvertKelvinsToCelsius(double valueToConvert, int currentExponent, int newExponent)
        {
            // 273.15 gives 0.
            return valueToConvert - 273.15;
        }

        private static double ConvertCelsiusToKelvins(double valueToConvert, int currentExponent, int newExponent)
        {
            // 0 gives 273.15.
            return valueToConvert + 273.15;
        }

        #endregion

        #region :: CONVERT METHODS FREQUENCY ::
        private static double ConvertHertzToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            // NaN and infinities are returned unchanged, before any division.
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }
            // Zero returns 0 rather than dividing by zero.
            if (valueToConvert != 0)
            {
                // Wavelength = c / f: 1 at exponent 9 gives 299792458 / 10^9 ≈ 0.2998 at exponent
                // 0, or about 299.8 at exponent −3.
                return LightSpeedInVac / (valueToConvert * Math.Pow(10.0, currentExponent)) / Math.Pow(10.0, newExponent);
            }

            return 0;
        }

        private static double ConvertMetersToHertz(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }
            if (valueToConvert != 0)
            {
                // Same c / x formula as the reverse direction, since frequency and wavelength are
                // reciprocal through c: 1 at exponents 0 gives 299,792,458.
                return (LightSpeedInVac / (valueToConvert * Math.Pow(10.0, currentExponent))) / Math.Pow(10.0, newExponent);
            }

            return 0;
        }

        #endregion

        #region ::  CONVERT METHODS TIME ::
        private static double ConvertMinutesToSeconds(double valueToConvert, int currentExponent, int newExponent)
        {
            // 2 at exponent 0 converted to exponent −3: 120 / 10^−3 = 120,000.
            return valueToConvert * SecondsInMinute / Math.Pow(10.0, newExponent);
        }

        private static double ConvertSecondsToMinutes(double valueToConvert, int currentExponent, int newExponent)
        {
            // 90,000 at exponent −3 is 90 s, which gives 1.5.
            return valueToConvert * Math.Pow(10.0, currentExponent) / SecondsInMinute;
        }

        private static double ConvertHoursToSeconds(double valueToConvert, int currentExponent, int newExponent)
        {
            // 2 gives 7,200 at exponent 0.
            return valueToConvert * SecondsInHour / Math.Pow(10.0, newExponent);
        }

        private static double ConvertSecondsToHours(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * Math.Pow(10.0, currentExponent) / SecondsInHour;
        }

        private static double ConvertDaysToSeconds(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 gives 86,400 at exponent 0.
            return valueToConvert * SecondsInDay / Math.Pow(10.0, newExponent);
        }

        private static double ConvertSecondsToDays(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * Math.Pow(10.0, currentExponent) / SecondsInDay;
        }

        private static double ConvertYearsToSeconds(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 gives 31,556,926.08 at exponent 0.
            return valueToConvert * SecondsInYear / Math.Pow(10.0, newExponent);
        }

        private static double ConvertSecondsToYears(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * Math.Pow(10.0, currentExponent) / SecondsInYear;
        }

        private static double ConvertHoursToMinutes(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1.5 gives 90.
            return valueToConvert * MinutesInHour;
        }

        private static double ConvertMinutesToHours(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / MinutesInHour;
        }

        private static double ConvertDaysToMinutes(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * MinutesInDay;
        }

        private static double ConvertMinutesToDays(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / MinutesInDay;
        }

        private static double ConvertYearsToMinutes(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 gives 525,948.768.
            return valueToConvert * MinutesInYear;
        }

        private static double ConvertMinutesToYears(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / MinutesInYear;
        }

        private static double ConvertDaysToHours(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * HoursInDay;
        }

        private static double ConvertHoursToDays(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / HoursInDay;
        }

        private static double ConvertYearsToHours(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 gives 8,765.8128.
            return valueToConvert * HoursInYear;
        }

        private static double ConvertHoursToYears(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / HoursInYear;
        }

        private static double ConvertYearsToDays(double valueToConvert, int currentExponent, int newExponent)
        {
            // 1 gives 365.2422.
            return valueToConvert * DaysInYear;
        }

        private static double ConvertDaysToYears(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / DaysInYear;
        }
        #endregion

        #region ::  CONVERT METHODS WAVENUMBER ::
        private static double ConvertCm1ToHertz(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }
            if (valueToConvert != 0)
            {
                // Inverts the wavenumber into a wavelength held at exponent −2: 1 gives 1 at
                // exponent −2, that is 0.01, so the result is about 2.998 × 10^10 before the
                // target exponent.
                return ConvertMetersToHertz((1 / valueToConvert), -2, newExponent);
            }

            return 0;
        }

        private static double ConvertHertzToCm1(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }
            if (valueToConvert != 0)
            {
                // Gets the wavelength at exponent −2 and inverts it: 299792458 at exponent 0 is 1
                // m, which is 100 at exponent −2, so the result is 0.01.
                return 1 / ConvertHertzToMeters(valueToConvert, currentExponent, -2);
            }

            return 0;
        }

        private static double ConvertCm1ToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }
            if (valueToConvert != 0)
            {
                // 2 gives 1/2 = 0.5 at exponent −2, which rescales to 0.005 at exponent 0.
                return ConvertSameBase((1 / valueToConvert), -2, newExponent);
            }

            return 0;
        }

        private static double ConvertMetersToCm1(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }
            if (valueToConvert != 0)
            {
                // Rescales to exponent −2 first: 0.01 at exponent 0 becomes 1, and its inverse is
                // 1.
                return 1 / ConvertSameBase(valueToConvert, currentExponent, -2);
            }

            return 0;
        }

        #endregion 

        #region :: CONVERT METHODS LOGARITHM ::

        private static double ConvertWattRatioToBels(double valueToConvert, int currentExponent, int newExponent)
        {
            // Zero returns 0 instead of Log10's negative infinity; negative input gives NaN from
            // Log10.
            if (valueToConvert != 0)
            {
                // 100 at exponent 0 converted to exponent −1: log10(100) = 2, then 2 / 10^−1 = 20.
                return Math.Log10((valueToConvert * Math.Pow(10.0, currentExponent))) / Math.Pow(10.0, newExponent);
            }

            return 0;
        }

        private static double ConvertBelsToWattRatio(double valueToConvert, int currentExponent, int newExponent)
        {
            // Inverse of the above: 20 at exponent −1 gives 20 × 0.1 = 2, then 10^2 = 100.
            return Math.Pow(10.0, valueToConvert * Math.Pow(10.0, currentExponent)) / Math.Pow(10.0, newExponent);
        }

        private static double ConvertdBWsToWatts(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }
            // 30 at exponents 0 gives 10^3 = 1000.
            return Math.Pow(10, (valueToConvert) / 10) * Math.Pow(10, currentExponent) / Math.Pow(10, newExponent);
        }

        private static double ConvertWattsTodBWs(double valueToConvert, int currentExponent, int newExponent)
        {
            var value = valueToConvert * Math.Pow(10.0, currentExponent);
            // 1000 at exponents 0 gives 30; zero gives negative infinity from Log10.
            return 10 * Math.Log10(value / Math.Pow(10.0, newExponent));
        }

        private static double ConvertdBWs(double valueToConvert, int currentExponent, int newExponent)
        {
            // Passes through watts at exponent 0: 30 at exponent 0 converted to exponent −3 gives
            // 1000, then 10 × log10(1000 / 10^−3) = 60.
            return ConvertWattsTodBWs(ConvertdBWsToWatts(valueToConvert, currentExponent, 0), 0, newExponent);
        }

        private static double ConvertdBVsToVolts(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }
            // Factor 20 instead of 10: 20 at exponents 0 gives 10.
            return Math.Pow(10, (valueToConvert) / 20) * Math.Pow(10, currentExponent) / Math.Pow(10, newExponent);
        }

        private static double ConvertVoltsTodBVs(double valueToConvert, int currentExponent, int newExponent)
        {
            var value = valueToConvert * Math.Pow(10.0, currentExponent);
            // 10 at exponents 0 gives 20.
            return 20 * Math.Log10(value / Math.Pow(10.0, newExponent));
        }

        private static double ConvertdBVs(double valueToConvert, int currentExponent, int newExponent)
        {
            // Same route as ConvertdBWs, but through volts: 20 at exponent 0 converted to exponent
            // −3 gives 10, then 20 × log10(10 / 10^−3) = 80.
            return ConvertVoltsTodBVs(ConvertdBVsToVolts(valueToConvert, currentExponent, 0), 0, newExponent);
        }

        #endregion

        #region :: CONVERT METHODS CIRCLE ::

        private static double ConvertDegreesToRadians(double valueToConvert, int currentExponent, int newExponent)
        {
            // 180 gives π.
            return valueToConvert * (Math.PI / 180.0);
        }

        private static double ConvertRadiansToDegrees(double valueToConvert, int currentExponent, int newExponent)
        {
            // π gives 180.
            return valueToConvert * (180.0 / Math.PI);
        }
        #endregion
        #endregion

        #endregion
    }
}
