namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Mask string definitions used in data entry
    /// </summary>
    public class MaskStrings
    {
        #region Public Static Fields

        /// <summary>
        /// Mask of 2 Hexadecimal characters 
        /// </summary>
        public static readonly string Hexadecimal2 = "[hh]"; //0x00

        /// <summary>
        /// Length in characters of Hexadecimal2 mask
        /// </summary>
        public static readonly int Hexadecimal2Length = 2; //0x__

        /// <summary>
        /// Mask of 3 Hexadecimal characters 
        /// </summary>
        public static readonly string Hexadecimal3 = "[hhh]";

        /// <summary>
        /// Length in characters of Hexadecimal3 mask
        /// </summary>
        public static readonly int Hexadecimal3Length = 3;

        /// <summary>
        /// Mask of 4 Hexadecimal characters 
        /// </summary>
        public static readonly string Hexadecimal4 = "[hhhh]";

        /// <summary>
        /// Length in characters of Hexadecimal4 mask
        /// </summary>
        public static readonly int Hexadecimal4Length = 4;

        /// <summary>
        /// Mask of 5 Hexadecimal characters
        /// </summary>
        public static readonly string Hexadecimal5 = "[hhhhh]";

        /// <summary>
        /// Length in characters of Hexadecimal5 mask
        /// </summary>
        public static readonly int Hexadecimal5Length = 5;

        /// <summary>
        /// Mask of 6 Hexadecimal characters
        /// </summary>
        public static readonly string Hexadecimal6 = "[hhhhhh]";

        /// <summary>
        /// Length in characters of Hexadecimal6 mask
        /// </summary>
        public static readonly int Hexadecimal6Length = 6;

        /// <summary>
        /// Mask of 2 sets of 2 hexadecimal characters 
        /// Separator between sets is a space
        /// </summary>
        public static readonly string Hexadecimal2x2 = "X2{[hh]A1( )}"; //0x00 0x00

        /// <summary>
        /// Length in characters of Hexadecimal2x2 (2 sets of 2 hexadecimal characters)
        /// </summary>
        public static readonly int Hexadecimal2x2Length = 4; //0x__ __

        /// <summary>
        /// Mask of 3 sets of 2 hexadecimal characters
        /// Separator between sets is a space
        /// </summary>
        public static readonly string Hexadecimal3x2 = "X3{[hh]A1( )}"; //0x00 0x00 0x00

        /// <summary>
        /// Length in characters of Hexadecimal3x2 (3 sets of 2 hexadecimal characters)
        /// </summary>
        public static readonly int Hexadecimal3x2Length = 6; //0x__ __ __

        /// <summary>
        /// Mask of 4 sets of 2 hexadecimal characters
        /// Separator between sets is a space
        /// </summary>
        public static readonly string Hexadecimal4x2 = "X4{[hh]A1( )}"; //0x00 0x00 0x00 0x00

        /// <summary>
        /// Length in characters of Hexadecimal4x2 (4 sets of 2 hexadecimal characters)
        /// </summary>
        public static readonly int Hexadecimal4x2Length = 8; //0x__ __ __ __

        /// <summary>
        /// Mask of 8 sets of 2 hexadecimal characters
        /// Separator between sets is a dash
        /// </summary>
        public static readonly string Hexadecimal8x2 = "X8{[hh]A1(-)}"; //00-00-00-00-00-00-00-00

        /// <summary>
        /// Length in characters of Hexadecimal8x2 (8 sets of 2 hexadecimal characters)
        /// </summary>
        public static readonly int Hexadecimal8x2Length = 16; //__-__-__-__-__-__-__-__

        /// <summary>
        /// Mask of 4 sets of 8 binary characters.
        /// Separator between sets is a space
        /// </summary>
        public static readonly string Binary8x4 = "X4{[bbbbbbbb]A1( )}"; //01100001 01100001 01100001 01100001

        /// <summary>
        /// Length in characters of Binary8x4 (4 sets of 8 binary characters)
        /// </summary>
        public static readonly int Binary8x4Length = 32; //________ ________ ________ ________

        /// <summary>
        /// Mask of 8 binary characters
        /// </summary>
        public static readonly string Binary8 = "[bbbbbbbb]";

        /// <summary>
        /// Length in characters of Binary8 mask
        /// </summary>
        public static readonly int Binary8Length = 8;

        /// <summary>
        /// Mask of 3 sets of 4 binary characters
        /// Separator between sets is a space
        /// </summary>
        public static readonly string Binary4x3 = "X3{[bbbb]A1( )}"; //0110 0001 0110

        /// <summary>
        /// Length in characters of Binary4x3 (3 sets of 4 binary characters)
        /// </summary>
        public static readonly int Binary4x3Length = 12; //____ ____ ____
        
        /// <summary>
        /// Two groups of 4 binary characters separated by a space. The length of 8 (2 × 4) counts
        /// digits only, not the separator.
        /// </summary>
        public static readonly string Binary4x2 = "X2{[bbbb]A1( )}"; //0110 0001
        public static readonly int Binary4x2Length = 8;

        /// <summary>
        /// Mask of 6 binary characters
        /// </summary>
        public static readonly string Binary6 = "[bbbbbb]";

        /// <summary>
        /// Length of Binary6 in characters
        /// </summary>
        public static readonly int Binary6Length = 6;

        /// <summary>
        /// Mask of 4 binary characters 
        /// </summary>
        public static readonly string Binary4 = "[bbbb]";

        /// <summary>
        /// Length of Binary4 in characters
        /// </summary>
        public static readonly int Binary4Length = 4;

        /// <summary>
        /// Mask of 3 binary characters 
        /// </summary>
        public static readonly string Binary3 = "[bbb]";

        /// <summary>
        /// Length of Binary3 in characters
        /// </summary>
        public static readonly int Binary3Length = 3;

        /// <summary>
        /// Mask of 2 binary characters 
        /// </summary>
        public static readonly string Binary2 = "[bb]";

        /// <summary>
        /// Length of Binary2 in characters
        /// </summary>
        public static readonly int Binary2Length = 2;

        /// <summary>
        /// Mask of 1 binary character 
        /// </summary>
        public static readonly string Binary1 = "[b]";

        /// <summary>
        /// Length of Binary1 in characters
        /// </summary>
        public static readonly int Binary1Length = 1;

        /// <summary>
        /// Mask of 3 to 16 bit binary strings
        /// </summary>
        public static readonly string Binary3To16 = "[BBBBBBBBBBBBBBBB]";

        /// <summary>
        /// These are .NET custom numeric format strings for ToString. 12345 formatted with "0.0E00"
        /// gives "1.2E04", and 0.00123 gives "1.2E-03". The exponent always has at least two
        /// digits, and its sign appears only when negative.
        /// </summary>
        public static readonly string ExponentialFormatTx = "0.0E00";
        public static readonly string ExponentialFormatRx = "0.00E00";
        /// <summary>
        /// Unlike its neighbours, this is a composite format with a {0} placeholder. It is meant
        /// for string.Format, not ToString.
        /// </summary>
        public static readonly string ExponentialFormatRxTruncated = "{0:0.00E00}";
        public static readonly string ExponentialFormatRxGfp = "0.000E00";
        public static readonly string CountExponentialFormat = "0.00000E00";
        public static readonly string CountExponentialFormatSpace9 = "0.0000E00";
        /// <summary>
        /// This holds the same string as DoubleOneSignificantDigitFormat. They are separate fields,
        /// so changing one does not change the other.
        /// </summary>
        public static readonly string PercentageFormat = "0.0";
        /// <summary>
        /// Each '0' after the point fixes one decimal place, with rounding and trailing zeros kept.
        /// For example, 3.14159 with "0.000" gives "3.142", and 2 gives "2.000".
        /// </summary>
        public static readonly string DoubleOneSignificantDigitFormat = "0.0";
        public static readonly string DoubleTwoSignificantDigitsFormat = "0.00";
        public static readonly string DoubleThreeSignificantDigitsFormat = "0.000";
        public static readonly string DoubleFourSignificantDigitsFormat = "0.0000";
        public static readonly string DoubleFiveSignificantDigitsFormat = "0.00000";
        public static readonly string DoubleSixSignificantDigitsFormat = "0.000000";
        public static readonly string DoubleSevenSignificantDigitsFormat = "0.0000000";
        public static readonly string DoubleEightSignificantDigitsFormat = "0.00000000";
        public static readonly string DoubleNineSignificantDigitsFormat = "0.000000000";
        public static readonly string DoubleTenSignificantDigitsFormat = "0.0000000000";
        public static readonly string DoubleElevenSignificantDigitsFormat = "0.00000000000";
        public static readonly string DoubleTwelveSignificantDigitsFormat = "0.000000000000";
        public static readonly string DoubleTwentySignificantDigitsFormat = "0.00000000000000000000";

        /// <summary>
        /// A '#' adds an optional decimal place. "0.0##" shows one to three decimals, e.g. 2 gives
        /// "2.0", 1.2 gives "1.2", and 1.23456 gives "1.235".
        /// </summary>
        public static readonly string DoubleMaxTwoSignificantDigitsFormat = "0.0#";
        public static readonly string DoubleMaxThreeSignificantDigitsFormat = "0.0##";
        public static readonly string DoubleMaxFourSignificantDigitsFormat = "0.0###";
        public static readonly string DoubleMaxFiveSignificantDigitsFormat = "0.0####";
        public static readonly string DoubleMaxSixSignificantDigitsFormat = "0.0#####";
        public static readonly string DoubleMaxNineSignificantDigitsFormat = "0.0########";
        public static readonly string DoubleMaxTwentySignificantDigitsFormat = "0.0###################";

        public static readonly int Decimal4Length = 4;
		public static readonly string InjectionRateMask = "[9]A1(.)[9]A1(E-)[99]";
        /// <summary>
        /// This holds the same string as TwoDigitsMask, as a separate field.
        /// </summary>
        public static readonly string InjectionAmountMask = "D0[##]";
        public static readonly string TwoDigitsMask = "D0[##]";
        /// <summary>
        /// The count of '#' inside the brackets matches the digit count in each name, e.g. three in
        /// ThreeDigitsMask.
        /// </summary>
        public static readonly string ThreeDigitsMask = "D0[###]";
        public static readonly string FourDigitsMask = "D0[####]";
        public static readonly string FiveDigitsMask = "D0[#####]";
        public static readonly string SixDigitsMask = "D0[######]";
        public static readonly string SevenDigitsMask = "D0[#######]";
        public static readonly string EightDigitsMask = "D0[########]";
        public static readonly string NineDigitsMask = "D0[#########]";
        public static readonly string TenDigitsMask = "D0[##########]";
        public static readonly string ElevenDigitsMask = "D0[###########]";
        public static readonly string FourteenDigitsMask = "D0[##############]";
        public static readonly string SoftwareOptionKeyMask = "A1(0x)X84{D0[h]}";

        /// <summary>
        /// Mask of the network interface's Mac address: 00:00:00:00:00:00
        /// </summary>
        public static readonly string MacAddressMask = "X6{[hh]A1(:)}";

        /// <summary>
        /// Mask of the network interface's Ip address: 000.000.000.000
        /// </summary>
        public static readonly string IpAddressMask = @"X4{D0[###](\.)}";

        /// <summary>
        /// Mask of the network interface's IpV6 address
        /// </summary>
        public static readonly string IpV6AddressMask = "X8{[hhhh]A1(:)}";

        /// <summary>
        /// Left Mask of the network interface's IpV6 address
        /// </summary>
        public static readonly string IpV6LeftPartAddressMask = "X4{[hhhh]A1(:)}";

        /// <summary>
        /// Three '#' positions before the point and three after it.
        /// </summary>
        public static readonly string PercentageFloatMask = "D0[###](.)D0[###]";
        /// <summary>
        /// TimeEditionControlPresenter uses this for DurationMs. TimeHoursMinutesMask below holds
        /// the identical string.
        /// </summary>
        public static readonly string TimeMinutesSecondsMask = "X2{D0[99]A1(:)}";
        /// <summary>
        /// The same group as TimeMinutesSecondsMask, repeated three times instead of twice.
        /// </summary>
        public static readonly string TimeHoursMinutesSecondsMask = "X3{D0[99]A1(:)}";
        public static readonly string TimeHoursMinutesMask = "X2{D0[99]A1(:)}";

        /// <summary>
        /// Every FloatMaskNDecimal variant below keeps the same 17 '#' positions before the point.
        /// They differ only in the count after it, e.g. FloatMask3Decimal has 3.
        /// </summary>
        public static readonly string FloatMask = "D0[#################](.)D0[################]";
        public static readonly string FloatMask1Decimal = "D0[#################](.)D0[#]";
        public static readonly string FloatMask2Decimal = "D0[#################](.)D0[##]";
        public static readonly string FloatMask3Decimal = "D0[#################](.)D0[###]";
        public static readonly string FloatMask4Decimal= "D0[#################](.)D0[####]";
        public static readonly string FloatMask5Decimal = "D0[#################](.)D0[#####]";
        public static readonly string FloatMask6Decimal = "D0[#################](.)D0[######]";
        public static readonly string FloatMask7Decimal = "D0[#################](.)D0[#######]";
        public static readonly string FloatMask8Decimal = "D0[#################](.)D0[########]";
        public static readonly string FloatMask9Decimal = "D0[#################](.)D0[#########]";
        public static readonly string FloatMask10Decimal = "D0[#################](.)D0[##########]";

        /// <summary>
        /// Each signed mask is an unsigned mask with "[s]" placed in front. SignedFloatMask, for
        /// example, is "[s]" followed by FloatMask.
        /// </summary>
        public static readonly string SignedFloatMask = "[s]D0[#################](.)D0[################]";
        public static readonly string SignedFloatMask3Decimals = "[s]D0[#################](.)D0[###]";
        public static readonly string SignedFloatMask2Decimal = "[s]D0[#################](.)D0[##]";
        public static readonly string SignedFloatMask1Decimal = "[s]D0[#################](.)D0[#]";
        /// <summary>
        /// Equals "[s]" followed by ThreeDigitsMask.
        /// </summary>
        public static readonly string SignedThreeDigitsMask = "[s]D0[###]";

        #endregion

        /// <summary>
        /// TimeEditionControlPresenter uses this for DurationDhms. It differs from the NoD variant
        /// only by the literal "d" after the first pair.
        /// </summary>
        public static readonly string TimeDayHourMinutesSecondsMask = "D00[99]A1(d)A1(:)D00[99]A1(:)D00[99]A1(:)D00[99]";
        public static readonly string TimeDayHourMinutesSecondsMaskNoD = "D00[99]A1(:)D00[99]A1(:)D00[99]A1(:)D00[99]";
        /// <summary>
        /// TimeEditionControlPresenter uses this for the Iso format.
        /// </summary>
        public static readonly string TimeHourMinutesSecondsMaskISO = "D00[99]A1(:)D00[99]A1(:)D00[99]";
        /// <summary>
        /// The AM and PM masks must stay identical up to the suffix. The time presenter swaps
        /// between them and re-applies the same text, and the digit layout has to survive that
        /// swap.
        /// </summary>
        public static readonly string TimeHourMinutesSecondsMaskUSAam = "D00[99]A1(:)D00[99]A1(:)D00[99]( )A1(AM)";
        public static readonly string TimeHourMinutesSecondsMaskUSApm = "D00[99]A1(:)D00[99]A1(:)D00[99]( )A1(PM)";
    }
}
