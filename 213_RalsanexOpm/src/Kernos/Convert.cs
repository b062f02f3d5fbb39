using System;

namespace Ralsanex.Opm.Kernos
{
    /// <summary>
    /// Enable to convert from a kind of unit data to another.
    /// For example Watts to dBWs.
    /// </summary>
    public static class Convert
    {
        #region Constants

        // Distances
        private const double InchInMeters = 0.0254;
        private const double FeetInMeters = 0.3048;
        private const double NbInchesInFeet = 12;

        private const double NbFeetsInMile = 5280;
        private const double MileInMeters = 1609.344;

        // Speed
        private const double LightSpeedInVac = 299792458;

        // Time
        private const double SecondsInMinute = 60;
        private const double MinutesInHour = 60;
        private const double SecondsInHour = 3600;
        private const double HoursInDay = 24;
        private const double SecondsInDay = 86400;
        private const double DaysInYear = 365.2422;
        private const double SecondsInYear = 31556926.08; // assuming 365.2422 days
        private const double MinutesInDay = 1440;
        private const double MinutesInYear = 525948.768; // assuming 365.2422 days
        private const double HoursInYear = 8765.8128; // assuming 365.2422 days

        // Angles
        private const double DegreesInCircle = 360;

        /// <summary>
        /// A Unit value packs kind and scale: value / 10000 is the row in convertTable, and the
        /// remainder holds the exponent (e.g. 68010 is row 6).
        /// </summary>
        private const int BaseUnit = 10000;
        /// <summary>
        /// A remainder of 5000 or more marks a positive exponent; below 5000 the exponent is
        /// negative or zero.
        /// </summary>
        private const int BaseExpPositive = 5000;
        /// <summary>
        /// The exponent magnitude is the value modulo 1000, so it must stay below 1000.
        /// </summary>
        private const int BaseExp = 1000;

        /// <summary>
        /// Size of both dimensions of convertTable; every base row used must be below 27.
        /// </summary>
        private const long NbBaseUnit = 27;

        #endregion

        /// <summary>
        /// Conversion table. Can store conversion method for each kind of unit
        /// to another unit.
        /// </summary>
        private static readonly ConvertDelegate[,] convertTable;

        /// <summary>
        /// Convert a value with unit into the base unit.
        /// Find the base unit thanks to its value.
        /// </summary>
        /// <param name="value">Value whose unit is to convert into a base unit.</param>
        /// <returns>Base Unit</returns>
        public static Unit ToBaseUnit(Unit value)
        {
            // Integer division drops the exponent part, e.g. 68010 becomes 60000.
            return (Unit)((int)value / BaseUnit * BaseUnit);
        }

        /// <summary>
        /// Give the integer wich is the base unit value. Use it only when the results
        /// of the equation between two unit values is no more an enum value so can't
        /// be cast into Unit enum, and be affected to a Unit enum. Then use
        /// the integer values directly and transform it into base unit value with this 
        /// function.
        /// </summary>
        /// <param name="value">Value whose unit is to convert into a base unit.</param>
        public static int ToBaseUnit(int value)
        {
            return value / BaseUnit * BaseUnit;
        }

        /// <summary>
        /// Convert a value into a new unit.
        /// Verify that the original and the new unit are not base units.
        /// If there is no available conversion between theses unit,
        /// an exception is made.
        /// </summary>
        /// <exception cref="ImpossibleConvertException">There is no conversion between
        /// both units.</exception>
        /// <param name="valueToConvert">Value to convert.</param>
        /// <param name="originalUnit">Unit of the value to convert.</param>
        /// <param name="newUnit">Unit to convert the value.</param>
        /// <returns>Value contained in the new unit.</returns>
        public static double ToUnit(double valueToConvert, Unit originalUnit, Unit newUnit)
        {
            // Only the base kinds select the delegate; the exponents are extracted separately and
            // passed in.
            var convertMethod = convertTable[(int)originalUnit / BaseUnit, (int)newUnit / BaseUnit];

            // A null cell means no conversion exists between these kinds, so the call throws
            // instead of returning a value.
            if (convertMethod == null) throw new ImpossibleConvertException(originalUnit, newUnit);

            var convertedValue = convertMethod(valueToConvert,
                ExtractExponentFromUnit((int)originalUnit), ExtractExponentFromUnit((int)newUnit));

            return convertedValue;
        }

        /// <summary>
        /// Convert a value into a new unit.
        /// Verify that the original and the new unit are not base units.
        /// If there is no available conversion between theses unit,
        /// an exception is made.
        /// </summary>
        /// <exception cref="ImpossibleConvertException">There is no conversion between
        /// both units.</exception>
        /// <param name="valueToConvert">Value to convert.</param>
        /// <param name="originalUnit">Unit of the value to convert. Corresponds to the value
        /// attribute of the Unit enum, describing a kind of value with a unit and its exponent. 
        /// Use this if the expression on the Unit enum didn't return an unit value.</param>
        /// <param name="newUnit">Unit to convert the value.Corresponds to the value attribute
        /// of the Unit enum, describing a kind of value with a unit and its exponent. 
        /// Use this if the expression on the Unit enum didn't return an unit value.</param>
        /// <returns>Value contained in the new unit.</returns>
        public static double ToUnit(double valueToConvert, int originalUnit, int newUnit)
        {
            ConvertDelegate convertMethod = convertTable[originalUnit / BaseUnit, newUnit / BaseUnit];

            if (convertMethod == null) throw new ImpossibleConvertException((Unit)originalUnit, (Unit)newUnit);

            double convertedValue = convertMethod(valueToConvert,
                ExtractExponentFromUnit(originalUnit), ExtractExponentFromUnit(newUnit));

            return convertedValue;
        }

        /// <summary>
        /// Convert a value into a scaled unit. The new scaled unit will be calculated 
        /// according to the value exponent. As an example, 
        /// for a +500 -> +0.5 dBm conversion with a Unit.mW target unit, the resulting 
        /// unit will be Unit.uW (and the corresponding value 500000 µW).
        /// Can decrease or increase by 3 the the required factor of the newUnit 
        /// while value is >= 3 digits. We don't allow to get to other scaled unit then 
        /// those that the enumeration supports.
        /// Example : The base unit is mW and the resulting value is 0.0 mW we will show it as 0 µW since W is not supported by our enumeration.
        /// </summary>
        /// <exception cref="ImpossibleConvertException">There is no conversion between
        /// both units.</exception>
        /// <param name="valueToConvert">Value to convert.</param>
        /// <param name="originalUnit">Unit of the value to convert.</param>
        /// <param name="newUnit">Unit to convert the value.</param>
        /// <param name="newScaledUnit">Scaled unit resulting from the conversion.</param>
        /// <returns>Double containing the value in the new scaled unit.</returns>
        public static double ToUnit(double valueToConvert, Unit originalUnit, Unit newUnit, out Unit newScaledUnit)
        {
            double convertedValue;
            // The rounding integer division keeps only the kind of the target, so the value is
            // first brought to the unscaled base and rescaled below.
            var newBaseUnit = (int)newUnit / BaseUnit * BaseUnit;
            switch (newBaseUnit)
            {
                // Each supported kind is converted into its unscaled base unit; the exponent
                // selection below assumes a value at exponent 0.
                case BaseUnit:
                    // the value to convert can be not in base (e.g. UnitmW), so we have to standardize it when
                    // we compare it with other value (in base).
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.m);
                    break;
                case 2 * BaseUnit:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.g);
                    break;
                case 3 * BaseUnit:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.s);
                    break;
                case 4 * BaseUnit:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.A);
                    break;
                case 13 * BaseUnit:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.W);
                    break;
                case 14 * BaseUnit:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.B);
                    break;
                case 15 * BaseUnit:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.Hz);
                    break;
                case 23 * BaseUnit:
                    convertedValue = ToUnit(valueToConvert, originalUnit, Unit.V);
                    break;
                // Kinds outside this list are converted to the requested unit exactly, with no
                // automatic scaling.
                default:
                    newScaledUnit = newUnit;
                    return ToUnit(valueToConvert, originalUnit, newUnit);
            }

            // Get the absolute value
            double absolutedValue = System.Math.Abs(convertedValue);

            // We need to know the exponent regarding further change the value to convert 
            // into a new scaled unit
            int expBeforeConversion = (int)System.Math.Log10(absolutedValue);
            int exp;
            if (expBeforeConversion > int.MinValue)
            {
                // Truncation toward zero makes 0.05 give -1 instead of -2, so values below 1 shift
                // down by 3 before rounding to a multiple of 3 (0.05 gives -4, then -3).
                if (absolutedValue < 1)
                {
                    expBeforeConversion -= 3;
                }

                // Rounds to a multiple of 3 toward zero, e.g. 4567 gives 3 and a kilo scale.
                exp = (expBeforeConversion / 3) * 3;
            }
            else
            {
                // Zero, NaN and infinite values stay at exponent 0 and keep the unscaled base
                // unit.
                exp = 0;
            }

            // Determine what new scaled unit to used
            if (exp > 0)
            {
                // Scales are clamped to the range of exponents from -24 to +24.
                if (exp > 24)
                {
                    exp = 24;
                }

                newScaledUnit = (Unit)(newBaseUnit + BaseExpPositive + exp);
            }
            else
            {
                if (exp < -24)
                {
                    exp = -24;
                }

                // Zero and negative exponents store their magnitude below 5000, e.g. exponent -3
                // adds 3.
                newScaledUnit = (Unit)(newBaseUnit + -exp);
            }

            // Rescales from exponent 0 to exp, e.g. 0.0005 at exp -6 gives 500.
            var convertedValueInScale = ConvertSameBase(convertedValue, 0, exp);
            // Can we decrease the exponent
            if (expBeforeConversion > int.MinValue)
            {
                // Rounding can leave four digits (e.g. 1000 after scaling), so one step up by 3 is
                // allowed while the exponent stays within +24.
                if (System.Math.Abs(convertedValueInScale) >= 1000 && exp <= 21)
                {
                    exp += 3;
                    if (exp > 0)
                    {
                        newScaledUnit = (Unit)(newBaseUnit + BaseExpPositive + exp);
                    }
                    else
                    {
                        newScaledUnit = (Unit)(newBaseUnit + -exp);
                    }

                    // Recomputes from the unscaled value so the result matches the stepped-up
                    // unit.
                    convertedValueInScale = ConvertSameBase(convertedValue, 0, exp);
                }
            }

            return convertedValueInScale;
        }

        /// <summary>
        /// Convert a value into a scaled unit. The new scaled unit will be calculated 
        /// according to the value exponent. As an example, 
        /// for a +500 -> +0.5 dBm conversion with a Unit.mW(68010) target unit, the resulting 
        /// unit will be Unit.uW (69010) (and the corresponding value 500000 µW).
        /// Can decrease or increase by 3 the the required factor of the newUnit 
        /// while value is >= 3 digits. We don't allow to get to other scaled unit then 
        /// those that the enumeration supports.
        /// Example : The base unit is mW and the resulting value is 0.0 mW we will show it as 0 µW since W is not supported by our enumeration.
        /// </summary>
        /// <exception cref="ImpossibleConvertException">There is no conversion between
        /// both units.</exception>
        /// <param name="valueToConvert">Value to convert.</param>
        /// <param name="originalUnit">Unit of the value to convert. Corresponds to the value
        /// attribute of the Unit enum, describing a kind of value with a unit and its exponent. 
        /// Use this if the expression on the Unit enum didn't return an unit value.</param>
        /// <param name="newUnit">Unit to convert the value.Corresponds to the value attribute
        /// of the Unit enum, describing a kind of value with a unit and its exponent. 
        /// Use this if the expression on the Unit enum didn't return an unit value.</param>
        /// <param name="newScaledUnit">Scaled unit resulting from the conversion.</param>
        /// <returns>Double containing the value in the new scaled unit.</returns>
        public static double ToUnit(double valueToConvert, int originalUnit, int newUnit, out int newScaledUnit)
        {
            // Integer overload casts to Unit and back, so values outside the enum pass through
            // unchecked.
            double convertedValue = ToUnit(valueToConvert, (Unit)originalUnit, (Unit)newUnit, out Unit newScaledUnitEnum);

            newScaledUnit = (int)newScaledUnitEnum;
            return convertedValue;
        }

        /// <summary>
        /// Convert the Unit enum value into its string value. Then it could
        /// be more easily printed on screen by the GUI. Will use as char to express 
        /// the unit the symbol (°C, °F).
        /// </summary>
        /// <param name="unit">Unit whose we want the string value.</param>
        /// <returns>String value of the unit.</returns>
        public static string ToString(Unit unit)
        {
            return ToString(unit, true);
        }

        /// <summary>
        /// Convert the Unit enum value into its string value. Then it could
        /// be more easily printed on screen by the GUI.
        /// </summary>
        /// <param name="unit">Unit whose we want the string value.</param>
        /// <param name="useSymbolCharacters">Indicates if we have to use as char to express the unit the symbol (°C, °F)</param>
        /// <returns>String value of the unit.</returns>
        public static string ToString(Unit unit, bool useSymbolCharacters)
        {
            // Symbol forms are tried first; without them these units fall through to their enum
            // names.
            if (useSymbolCharacters)
            {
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
                case Unit.minute:
                    return unit.ToString();
                case Unit.hours:
                    return unit.ToString();
                case Unit.cm1:
                    return "cm-1";
                case Unit.None:
                    return string.Empty;
                default:
                    string strValue = unit.ToString();
                    if (useSymbolCharacters)
                    {
                        // Every 'u' in the enum name becomes 'µ', so names are assumed to use 'u'
                        // only as the micro prefix.
                        strValue = strValue.Replace('u', 'µ');
                    }

                    return strValue;
            }
        }

        /// <summary>
        /// Convert integer value of a unit into its string value.
        /// </summary>
        /// <param name="unit">Unit whose we want the string value.</param>
        /// <returns>String value of the unit.</returns>
        public static string UnitToString(int unit)
        {
            return ToString((Unit)unit);
        }

        /// <summary>
        /// Convert integer value of a unit into its string value.
        /// </summary>
        /// <param name="unit">Unit whose we want the string value.</param>
        /// <param name="useSymbolCharacters">Indicates if we have to use as char to express the unit the symbol (°C, °F)</param>
        /// <returns>String value of the unit.</returns>
        public static string UnitToString(int unit, bool useSymbolCharacters)
        {
            return ToString((Unit)unit, useSymbolCharacters);
        }

        /// <summary>
        /// Convert a string which can contain the sign of degree Celsius or Fahrenheit ('°C', '°F') or a percent sign ('%') into the enum Unit value.
        /// </summary>
        /// <param name="name">string that contain the sign of degree Celsius or Fahrenheit or a percent ('°C', '°F', '%').</param>
        /// <returns>Value of the specified string if it is included in the Unit enum.</returns>
        public static Unit UnitParse(string name)
        {
            try
            {
                // Null or empty text maps to Unit.None, matching ToString returning an empty
                // string for None.
                if (string.IsNullOrEmpty(name))
                {
                    return Unit.None;
                }

                if (string.Compare(name, "%", StringComparison.Ordinal)
                    == 0)
                {
                    return Unit.Percent;
                }

                if (string.Compare(name, "°C", StringComparison.Ordinal)
                    == 0)
                {
                    return Unit.C;
                }

                if (string.Compare(name, "°F", StringComparison.Ordinal)
                    == 0)
                {
                    return Unit.F;
                }

                if (string.Compare(name, "cm-1", StringComparison.Ordinal)
                    == 0)
                {
                    return Unit.cm1;
                }

                if (string.Compare(name, "°", StringComparison.Ordinal)
                    == 0)
                {
                    return Unit.deg;
                }

                // Reverses the 'µ' substitution made by ToString so the enum name can be parsed.
                name = name.Replace('µ', 'u');
                return EnumUnitParse(name, false);
            }
            catch (ArgumentException)
            {
                // Retries ignoring case when the exact parse fails; a second failure propagates to
                // the caller.
                return EnumUnitParse(name, true);
            }
        }

        private static Unit EnumUnitParse(string value, bool ignoreCase)
            => (Unit)Enum.Parse(typeof(Unit), value, ignoreCase);

        private static int ExtractExponentFromUnit(int unit)
        {
            // Positive exponents are stored at 5000 plus the magnitude, e.g. 5003 yields 3, and 3
            // yields -3.
            if (unit % BaseUnit >= BaseExpPositive)
            {
                return unit % BaseExp;
            }

            return -(unit % BaseExp);
        }

        #region Same base units

        private static double ConvertSameBase(double valueToConvert, int currentExponent, int newExponent)
        {
            if (currentExponent != newExponent)
            {
                // Scales by 10 to the difference, e.g. 5 at exponent 3 to exponent 0 gives 5000.
                return valueToConvert * System.Math.Pow(10, currentExponent - newExponent);
            }

            return valueToConvert;
        }

        #endregion

        #region Distance base unit (m)

        private static double ConvertInchesToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * InchInMeters / System.Math.Pow(10, newExponent);
        }

        private static double ConvertMetersToInches(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) / InchInMeters;
        }

        private static double ConvertFeetsToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) * FeetInMeters /
                   System.Math.Pow(10, newExponent);
        }

        private static double ConvertMetersToFeets(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) / FeetInMeters /
                   System.Math.Pow(10, newExponent);
        }

        private static double ConvertInchesToFeets(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / NbInchesInFeet / System.Math.Pow(10, newExponent);
        }

        private static double ConvertFeetsToInches(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) * NbInchesInFeet;
        }

        private static double ConvertMilesToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * MileInMeters / System.Math.Pow(10, newExponent);
        }

        private static double ConvertMetersToMiles(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) / MileInMeters;
        }

        private static double ConvertMilesToInches(double valueToConvert, int currentExponent, int newExponent)
        {
            // This route uses the value as given and ignores both exponents.
            return valueToConvert * NbFeetsInMile * NbInchesInFeet;
        }

        private static double ConvertInchesToMiles(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / NbInchesInFeet / NbFeetsInMile;
        }

        private static double ConvertMilesToFeets(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * NbFeetsInMile / System.Math.Pow(10, newExponent);
        }

        private static double ConvertFeetsToMiles(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) / NbFeetsInMile;
        }

        #endregion

        #region Temperature base unit : degrees Celsius (°C)

        private static double ConvertFahrenheitToCelsius(double valueToConvert, int currentExponent, int newExponent)
        {
            // Temperatures are offset scales, so the exponent arguments are ignored here.
            return (valueToConvert - 32) * (5.0 / 9);
        }

        private static double ConvertCelsiusToFahrenheit(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * 1.8 + 32;
        }


        private static double ConvertKelvinsToFahrenheit(double valueToConvert, int currentExponent, int newExponent)
        {
            return (valueToConvert - 273.15) * 1.8 + 32.0;
        }

        private static double ConvertFahrenheitToKelvins(double valueToConvert, int currentExponent, int newExponent)
        {
            return (valueToConvert - 32) * (5.0 / 9) + 273.15;
        }


        private static double ConvertKelvinsToCelsius(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert - 273.15;
        }

        private static double ConvertCelsiusToKelvins(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert + 273.15;
        }

        #endregion

        #region Frequency base unit : Hertz (Hz)

        private static double ConvertHertzToMeters(double valueToConvert, int currentExponent, int newExponent)
        {
            // NaN and infinity pass through unchanged rather than producing a wavelength.
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }

            // Zero frequency returns 0 instead of dividing by zero.
            if (valueToConvert != 0)
            {
                // Wavelength is light speed over frequency, e.g. 1e14 Hz gives about 2.998e-6 m.
                return LightSpeedInVac / (valueToConvert * System.Math.Pow(10, currentExponent)) /
                       System.Math.Pow(10, newExponent);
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
                // Same reciprocal relation as the reverse direction, since both use c = wavelength
                // times frequency.
                return LightSpeedInVac / (valueToConvert * System.Math.Pow(10, currentExponent)) /
                       System.Math.Pow(10, newExponent);
            }

            return 0;
        }

        #endregion

        #region Time base unit : seconds (s)

        private static double ConvertMinutesToSeconds(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * SecondsInMinute / System.Math.Pow(10, newExponent);
        }

        private static double ConvertSecondsToMinutes(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) / SecondsInMinute;
        }

        private static double ConvertHoursToSeconds(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * SecondsInHour / System.Math.Pow(10, newExponent);
        }

        private static double ConvertSecondsToHours(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) / SecondsInHour;
        }

        private static double ConvertDaysToSeconds(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * SecondsInDay / System.Math.Pow(10, newExponent);
        }

        private static double ConvertSecondsToDays(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) / SecondsInDay;
        }

        private static double ConvertYearsToSeconds(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * SecondsInYear / System.Math.Pow(10, newExponent);
        }

        private static double ConvertSecondsToYears(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * System.Math.Pow(10, currentExponent) / SecondsInYear;
        }

        private static double ConvertHoursToMinutes(double valueToConvert, int currentExponent, int newExponent)
        {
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
            return valueToConvert * HoursInYear;
        }

        private static double ConvertHoursToYears(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / HoursInYear;
        }

        private static double ConvertYearsToDays(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * DaysInYear;
        }

        private static double ConvertDaysToYears(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert / DaysInYear;
        }

        #endregion

        #region Wave Number base unit : Inverse Distance (cm-1)

        private static double ConvertCm1ToHertz(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }

            if (valueToConvert != 0)
            {
                // The reciprocal of a wavenumber in cm-1 is a length in centimetres, hence
                // exponent -2.
                return ConvertMetersToHertz(1 / valueToConvert, -2, newExponent);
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
                // Gets the wavelength in centimetres, whose reciprocal is the wavenumber in cm-1.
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
                return ConvertSameBase(1 / valueToConvert, -2, newExponent);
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
                return 1 / ConvertSameBase(valueToConvert, currentExponent, -2);
            }

            return 0;
        }

        #endregion

        #region Attenuation base unit : Watts (W)

        private static double ConvertWattRatioToBels(double valueToConvert, int currentExponent, int newExponent)
        {
            // Log of zero is undefined, so zero maps to 0 instead.
            if (valueToConvert != 0)
            {
                return System.Math.Log10(valueToConvert * System.Math.Pow(10, currentExponent)) /
                       System.Math.Pow(10, newExponent);
            }

            return 0;
        }

        private static double ConvertBelsToWattRatio(double valueToConvert, int currentExponent, int newExponent)
        {
            return System.Math.Pow(10, valueToConvert * System.Math.Pow(10, currentExponent)) /
                   System.Math.Pow(10, newExponent);
        }

        private static double ConvertdBWsToWatts(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }

            // dB to linear divides by 10, e.g. 0.5 at exponent -3 gives about 1.122e-3 W.
            return System.Math.Pow(10, valueToConvert / 10) * System.Math.Pow(10, currentExponent) /
                   System.Math.Pow(10, newExponent);
        }

        private static double ConvertWattsTodBWs(double valueToConvert, int currentExponent, int newExponent)
        {
            double power = (valueToConvert * System.Math.Pow(10, currentExponent));

            // Non-positive input gives NaN or negative infinity from Log10; nothing here guards
            // against it.
            return 10 * System.Math.Log10(power / System.Math.Pow(10, newExponent));
        }

        private static double ConvertdBWs(double valueToConvert, int currentExponent, int newExponent)
        {
            // Goes through linear watts so dB values with different scales convert correctly; it
            // replaces the default same-base delegate for row 22.
            return ConvertWattsTodBWs(ConvertdBWsToWatts(valueToConvert, currentExponent, 0), 0, newExponent);
        }

        #endregion

        #region Power base unit : Volts (V)

        private static double ConvertdBVsToVolts(double valueToConvert, int currentExponent, int newExponent)
        {
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return valueToConvert;
            }

            // Voltage dB uses 20 times the log, so the exponent is divided by 20.
            return System.Math.Pow(10, valueToConvert / 20) * System.Math.Pow(10, currentExponent) /
                   System.Math.Pow(10, newExponent);
        }

        private static double ConvertVoltsTodBVs(double valueToConvert, int currentExponent, int newExponent)
        {
            double power = (valueToConvert * System.Math.Pow(10, currentExponent));

            return 20 * System.Math.Log10(power / System.Math.Pow(10, newExponent));
        }

        private static double ConvertdBVs(double valueToConvert, int currentExponent, int newExponent)
        {
            // Same round trip as ConvertdBWs, replacing the default for row 24.
            return ConvertVoltsTodBVs(ConvertdBVsToVolts(valueToConvert, currentExponent, 0), 0, newExponent);
        }

        #endregion

        #region Angles base unit : Radians (°)

        private static double ConvertDegreesToRadians(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * (System.Math.PI / 180);
        }


        private static double ConvertRadiansToDegrees(double valueToConvert, int currentExponent, int newExponent)
        {
            return valueToConvert * (180 / System.Math.PI);
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Every converter takes the value plus the source and target exponents extracted from the
        /// packed unit values.
        /// </summary>
        private delegate double ConvertDelegate(double valueToConvert, int currentExponent, int newExponent);

        #endregion

        #region Conversion arrays

        static Convert()
        {
            // If a '-' appears before the unit by arbitrary convention we divide it
            // and it the '-' appears after the unit we multiple it
            // Example : milliliters(mL) has an exponent of -3
            // And for frequency call to convert table with the enum Frequency Hz value  
            // Example : Gigahertz(GHz) has an exponent of +9

            convertTable = new ConvertDelegate[NbBaseUnit, NbBaseUnit];

            // Every kind can convert to itself by shifting the exponent; specific entries below
            // override this where needed.
            ConvertDelegate convertDefault = ConvertSameBase;
            for (long i = 0; i < NbBaseUnit; ++i)
            {
                convertTable[i, i] = convertDefault;
            }

            // Distance conversion
            convertTable[8, 1] = ConvertInchesToMeters;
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

            // Temperature conversion
            convertTable[11, 12] = ConvertFahrenheitToCelsius;
            convertTable[12, 11] = ConvertCelsiusToFahrenheit;

            convertTable[5, 11] = ConvertKelvinsToFahrenheit;
            convertTable[11, 5] = ConvertFahrenheitToKelvins;

            convertTable[5, 12] = ConvertKelvinsToCelsius;
            convertTable[12, 5] = ConvertCelsiusToKelvins;

            // Frequency conversion
            convertTable[15, 1] = ConvertHertzToMeters;
            convertTable[1, 15] = ConvertMetersToHertz;

            // Time conversion
            convertTable[16, 3] = ConvertMinutesToSeconds;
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

            // Wave Number Conversion
            convertTable[20, 15] = ConvertCm1ToHertz;
            convertTable[15, 20] = ConvertHertzToCm1;

            convertTable[20, 1] = ConvertCm1ToMeters;
            convertTable[1, 20] = ConvertMetersToCm1;


            // Attenuation Conversion
            convertTable[21, 14] = ConvertWattRatioToBels;
            convertTable[14, 21] = ConvertBelsToWattRatio;

            convertTable[22, 13] = ConvertdBWsToWatts;
            convertTable[13, 22] = ConvertWattsTodBWs;
            // Overrides the diagonal default because dB scales are not plain powers of ten.
            convertTable[22, 22] = ConvertdBWs;


            // Power conversion
            convertTable[24, 23] = ConvertdBVsToVolts;
            convertTable[23, 24] = ConvertVoltsTodBVs;
            convertTable[24, 24] = ConvertdBVs;

            // Angles conversion
            convertTable[25, 26] = ConvertDegreesToRadians;
            convertTable[26, 25] = ConvertRadiansToDegrees;
        }

        #endregion
    }
}
