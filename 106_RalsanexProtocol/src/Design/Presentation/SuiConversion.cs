using System;

namespace Ralsanex.Protocol.Design.Presentation {

	/// <summary>
	/// Summary description for SuiConversion.
	/// </summary>
	public class SuiConversion {

		/// <summary>Enum representing the possible coordinates.</summary>
		public enum Coordinates : int {
			/// <summary>X coordinate</summary>
			X, 
				/// <summary> Y coordinate</summary>
				Y									// equals 1
		}

		/// <summary>Enum representing all priority values.</summary>
		public enum Priority : int {
			/// <summary>Lowest priority level 0</summary>
			Priority0 = 0,	 
				/// <summary>Priority level 1</summary>
				Priority1 = 1,
				/// <summary>Priority level 2</summary>
				Priority2 = 2,
				/// <summary>Priority level 3</summary>
				Priority3 = 3,
				/// <summary>Priority level 4</summary>
				Priority4 = 4,
				/// <summary>Priority level 5</summary>
				Priority5 = 5,
				/// <summary>Priority level 6</summary>
				Priority6 = 6,
				/// <summary>Highest priority level 7</summary>
				Priority7 = 7
		}

		/// <summary>Enum representing all VLAN priority values.</summary>
		public enum VlanPriority : int {
			/// <summary>VLAN priority level 0</summary>
			VlanPriority0 = 0,
				/// <summary>VLAN priority level 1</summary>
				VlanPriority1 = 1,
				/// <summary>VLAN priority level 2</summary>
				VlanPriority2 = 2,
				/// <summary>VLAN priority level 3</summary>
				VlanPriority3 = 3,
				/// <summary>VLAN priority level 4</summary>
				VlanPriority4 = 4,
				/// <summary>VLAN priority level 5</summary>
				VlanPriority5 = 5,
				/// <summary>VLAN priority level 6</summary>
				VlanPriority6 = 6,
				/// <summary>VLAN priority level 7</summary>
				VlanPriority7 = 7
		}

		/// <summary>Enum contains the Tab value which can be used in some Business logic engines.</summary>
		public enum StreamTab : int {
			/// <summary>Traffic shaping.</summary>
			StreamTabTrafficShaping = 0,
				/// <summary>Mac tab.</summary>
				StreamTabMac = 1,
				/// <summary>Ip tab.</summary>
				StreamTabIp = 2,
				/// <summary>Udp tab.</summary>
				StreamTabUdp = 3,
				/// <summary>Payload tab.</summary>
				StreamTabPayload = 4
		}

		/// <summary>Enum fixed size and random size value.</summary>
		public enum FrameSizeType : int {
			/// <summary>Fixed size</summary>
			Fixed = 0,
				/// <summary>Random size</summary>
				Random = 1
		}

		/// <summary>Enum representing all padding that is a possible in an payload pattern test.</summary>
		public enum Padding : int {

			Null = 0,	 
				Space = 1

		}

		/// <summary>Enum contains the possible time units.</summary>
		public enum TimeUnit : int {
			/// <summary> Nanoseconds</summary>
			ns = 0,
				/// <summary> Microseconds</summary>
				µs = 1,
				/// <summary>Milliseconds</summary>
				ms = 2,
				/// <summary>Seconds</summary>
				s = 3,
				/// <summary>Minutes</summary>
				min = 4
		}

		/// <summary>Enum containing the possible units of length.</summary>
		public enum LengthUnit : int
		{
			/// <summary> Meters</summary>		
			ThresholdUnitMeter = 19,
				/// <summary> Feet</summary>
				ThresholdUnitFeet = 20
		}

		/// <summary>Class holds valid TOS/DSCP formater values.</summary>
		public enum TosDsFormater : int {
			/// <summary>Binary format.</summary>
			TosDsFormatBinary = 19,
				/// <summary>Hex format.</summary>
				TosDsFormatHex
		}

		/// <summary>Class holds valid bandwidth rate unit values.</summary>
		public enum BandwidthRateUnit
		{
			// ---------------------
			// Byte-based
			// ---------------------
			/// <summary>Percentage unit.</summary>
			Percent = 0,
				/// <summary>Byte unit.</summary>
				Byteps,
				/// <summary>Kilobyte unit.</summary>
				KByteps,
				/// <summary>Megabyte unit.</summary>
				MByteps,
				/// <summary>Gigabyte unit.</summary>
				GByteps,

				// ---------------------
				// Bit-based
				// ---------------------
				/// <summary>Bit unit.</summary>
				Bps,
				/// <summary>Kilobit unit.</summary>
				Kbps,
				/// <summary>Megabit unit.</summary>
				Mbps,
				/// <summary>Gigabit unit.</summary>
				Gbps,

				// ---------------------
				// Frame-based
				// ---------------------
				/// <summary>Frame per second rate.</summary>
				fps = 9,
				/// <summary>Interframe gap unit.</summary>
				Ifg = 10
		}

		/// <summary>Class holds valid data size unit values that will be used by binding control.</summary>
		public enum DataSizeUnit
		{
			/// <summary>Byte unit.</summary>
			Bytes = 0,
				/// <summary>Kilobyte unit.</summary>
				KBytes,
				/// <summary>Megabyte unit.</summary>
				MBytes,
				/// <summary>Gigabyte unit.</summary>
				GBytes
		}

		/// <summary>Class holds valid frequency unit values.</summary>
		public enum FrequencyUnit : int
		{
			/// <summary>Ppm unit.</summary>
			Ppm = 0,
				/// <summary>Bits per second unit.</summary>
				Bps,
				/// <summary>Hertz unit.</summary>
				Hz							
		}


		/// <summary>Data size (in bytes unit)</summary>
		public const int ConvertBytesToBytes  = 1;
		/// <summary>Data size (in bytes unit)</summary>
		public const int ConvertKBytesToBytes = 1024;
		/// <summary>Data size (in bytes unit)</summary>
		public const int ConvertMBytesToBytes = ConvertKBytesToBytes*ConvertKBytesToBytes;
		/// <summary>Data size (in bytes unit)</summary>
		public const int ConvertGBytesToBytes = ConvertMBytesToBytes*ConvertKBytesToBytes;

		/// <summary>Data size (in bytes unit), indexed by DataSizeUnit</summary>
		public static int[] ConvertFromDataSizeUnitToBytes = new int[] {ConvertBytesToBytes, ConvertKBytesToBytes, ConvertMBytesToBytes, ConvertGBytesToBytes};


		/// <summary>Enum representing all units that can be displayed using the StreamDurationUnit UI.</summary>
		public enum DurationUnit
		{
			/// <summary>Second.</summary>
			Sec = 0,
				/// <summary>Minute.</summary>
				Min							
		}

		/// <summary>Duration(micro seconds)</summary>
		public const double ConvertNanoSecToMicroSec = 0.001;
		/// <summary>Duration(micro seconds)</summary>
		public const double ConvertMicroSecToMicroSec = 1;
		/// <summary>Duration(micro seconds)</summary>
		public const double ConvertMilliSecToMicroSec = 1000;
		/// <summary>Duration(micro seconds)</summary>
		public const double ConvertMinToMicroSec = 60000000;

		/// <summary>Duration(micro seconds)</summary>
		public static double[] ConvertFromMicroSecToTimeUnit = new double[] {ConvertNanoSecToMicroSec, ConvertMicroSecToMicroSec, ConvertMilliSecToMicroSec, ConvertSecToMicroSec, ConvertMinToMicroSec};
		
		/// <summary>Duration(Second)</summary>
		public const double ConvertSecToMilliSec = 1000;
		/// <summary>Duration(Second)</summary>
		public const double ConvertSecToMicroSec = 1000000;

		/// <summary>Duration(Second)</summary>
		public static double[] ConvertFromSecToTimeUnit = new double[] {ConvertSecToMilliSec, ConvertSecToMicroSec};
		
		/// <summary>Duration(nano seconds)</summary>
		public const double ConvertSecToNanoSec = 1000000000;
		/// <summary>Duration(nano seconds)</summary>
		public const double ConvertMinToNanoSec = 60000000000;
		/// <summary>Duration(nano seconds)</summary>
		public const double ConvertNanoSecToNanoSec = 1;
		/// <summary>Duration(nano seconds)</summary>
		public const double ConvertMicroSecToNanoSec = 1000;
		/// <summary>Duration(nano seconds)</summary>
		public const double ConvertMillSecToNanoSec = 1000000;

		/// <summary>Duration(nano seconds)</summary>
		public static double[] ConvertFromNanoSecToTimeUnit = new double[] {ConvertNanoSecToNanoSec, ConvertMicroSecToNanoSec, ConvertMillSecToNanoSec, ConvertSecToNanoSec, ConvertMinToNanoSec};
	

		/// <summary>Conversion factor representing Number Of Bits In Byte.</summary>
		public const double NumberOfBitsInByte = 8;
		/// <summary>Conversion factor representing Number Of Bits In KBit.</summary>
		public const double NumberOfBitsInKBit = 1000;
		/// <summary>Conversion factor representing Number Of Bits In MBit.</summary>
		public const double NumberOfBitsInMBit = 1000000;
		/// <summary>Conversion factor representing Number Of Bits In GBit.</summary>
		public const double NumberOfBitsInGBit = 1000000000;
		/// <summary>Conversion factor representing Number Of Seconds Per Minute.</summary>
		public const double NumberOfSecondsPerMinute = 60;

		/// <summary>Unit of measure for OC-n Circuit Decomposition Fractional Protocol (ODUFLEX)</summary>
		public enum GFPCMFTFUnitMeasurement : int
		{
			/// <summary>Unit of measure in Frames</summary>
			Frames = 0,
				/// <summary>Unit of measure in Bytes</summary>
				Bytes
		}

		/// <summary>Unit of measure for Generic Framing Protocol - Idle Insertion</summary>
		public enum GFPIdleUnitMeasurement : int
		{
			/// <summary>Unit of measure in Frames</summary>
			Frames = 0,
				/// <summary>Unit of measure in Bytes</summary>
				Bytes
		}

		/// <summary>GFP-T Frame Types</summary>
		public enum GFPFrameType : int
		{
			/// <summary>GFP Client Data Frame</summary>
			ClientDataFrame = 0,
				/// <summary>GFP Client Management Frame</summary>
				ClientManagementFrame
		}

		/// <summary>Unit of measure for Generic Framing Protocol - Error Insertion</summary>
		public enum GFPCDFUnitMeasurement : int
		{
			/// <summary>Unit of measure in Frames</summary>
			Frames = 0,
				/// <summary>Unit of measure in Bytes</summary>
				Bytes,
				/// <summary>Unit of measure in Payload Bytes</summary>
				PayloadBytes
		}

		/// <summary>The radix for binary numbers.</summary>
		public static readonly int BaseBinary       = 2;
		/// <summary>The radix for decimal numbers.</summary>
		public static readonly int BaseDecimal      = 10;
		/// <summary>The radix for hexadecimal numbers.</summary>
		public static readonly int BaseHexadecimal  = 16;

		/// <summary>Minimum legal radix.</summary>
		private static readonly int minRadix = 2/*BaseBinary*/;
		/// <summary>Maximum legal radix.</summary>
		private static readonly int maxRadix = 16/*BaseHexadecimal*/;
		/// <summary>Maximum number of digits to print when converting.</summary>
		private static readonly int maxStringLength = 64;
		/// <summary>Digits used when converting a number to another radix.</summary>
		private static char[] radixDigits = {(char)0x30, (char)0x31, (char)0x32, (char)0x33,
												(char)0x34, (char)0x35, (char)0x36, (char)0x37,
												(char)0x38, (char)0x39, (char)0x41, (char)0x42,
												(char)0x43, (char)0x44, (char)0x45, (char)0x46};
		/// <summary>
		/// Parses strToConvert as a decimal long and returns it in toRadix using the digits 0-9 and
		/// A-F. Digits are written from the right end of chArray, so no reversal is needed. An
		/// Int32.MinValue stringLength means "no padding". Any other stringLength left-pads with
		/// '0'. Example: "6" to radix 2 gives "110", and with stringLength 4 it gives "0110".
		/// </summary>
		private static string convertToRadix(string strToConvert, int toRadix, int stringLength) 
		{

			//
			// Preconditions.
			//
			if ((toRadix < SuiConversion.minRadix) || (toRadix > SuiConversion.maxRadix))
			{
				// The radix is checked before the input is parsed, so a bad radix fails even when
				// the number is valid.
				throw new System.ArgumentException("The radix \"" + 
					toRadix + "\" is not in the range [" + SuiConversion.minRadix +
					", " + SuiConversion.maxRadix + "].");
			}

			//
			// Postconditions & return.
			//
			char[] chArray = new char[SuiConversion.maxStringLength - 1];
			long integer = 0;

			try 
			{
				// Convert.ToInt64 reads decimal text only; a null string yields 0 instead of
				// throwing.
				integer = System.Convert.ToInt64(strToConvert);
			}
			catch (System.Exception) 
			{
				// Format and overflow failures both surface as ArgumentException; the original
				// exception is not kept as the inner exception.
				throw new System.ArgumentException("The argument \"" + 
					strToConvert + "\" cannot be converted to an integer value.");
			}

			// Convert negative numbers to positive, for now.
			
			long index = System.Math.Abs(integer);

			// i counts the characters written so far; after the loop it marks where the text
			// starts in chArray.
			int i;
			// The loop stops as soon as index reaches 0, so an input of 0 writes nothing here and
			// is handled below.
			for (i = 0; i <= SuiConversion.maxStringLength; i++) 
			{
				if (index == 0)
					break;
				// Least significant digit first, moving left. Example: 6 in radix 2 writes '0',
				// then '1', then '1', leaving "110" at the end of the buffer.
				chArray[chArray.Length - i - 1] = 
					SuiConversion.radixDigits[(int)(index % toRadix)];
				// Integer division drops the digit just written. For 6 in radix 2, index goes 6,
				// 3, 1, 0.
				index /= toRadix;
			}

			// If original number is negative, prepend '-'.
			if (integer < 0) 
			{
				// The sign goes just left of the highest digit, and i is incremented so the
				// substring below includes it.
				chArray[chArray.Length - i++ - 1] = '-';
			}

			// If result is 0, make sure it's not the empty string.
			if (integer == 0) 
			{
				// i is still 0 here, so this single '0' becomes the whole result.
				chArray[chArray.Length - 1] = '0';
				i++;
			}

			string result = string.Empty;
			// Int32.MinValue is the sentinel that the shorter ConvertBase overloads pass to mean
			// "as many digits as needed".
			if (stringLength == System.Int32.MinValue) 
			{
				result = new string(chArray, chArray.Length - i, i);
			}
			else if (stringLength < i) 
			{
				// The result is never truncated; a value needing more characters than stringLength
				// is rejected.
				throw new System.ArgumentException(
					"Converted string is bigger than desired string length; cannot truncate.");
			}
			else 
			{
				// Example: 255 in radix 16 with stringLength 4 gives "FF" padded to "00FF".
				result = new string(chArray, chArray.Length - i, i).PadLeft(
					stringLength, '0');
			}
			return result;
		}

		/// <summary>
		/// Reads strToConvert as a number in fromRadix and returns its decimal text. Letters are
		/// upper-cased first, so "ff" and "FF" both give "255". Example: "1A" in radix 16 is 1*16 +
		/// 10 = 26.
		/// </summary>
		private static string convertToRadix10(string strToConvert, int fromRadix) 
		{

			//
			// Preconditions.
			//
			if ((fromRadix < SuiConversion.minRadix) || (fromRadix > SuiConversion.maxRadix))
			{
				throw new System.ArgumentException("The radix \"" + 
					fromRadix + "\" is not in the range [" + SuiConversion.minRadix +
					", " + SuiConversion.maxRadix + "].");
			}

			char[] chArray = new char[SuiConversion.maxStringLength - 1];
			// The array length comes from the input, so an empty string produces "0" and a null
			// string throws NullReferenceException.
			chArray = strToConvert.ToCharArray();

			long result = 0;

			for (int i = 0; i < chArray.Length; i++) 
			{
				// Each character is weighted by fromRadix raised to its distance from the right
				// end. A character not in radixDigits contributes 0.
				result += 
					SuiConversion.getDigitValue(Char.ToUpper(chArray[i])) * 
					(long) System.Math.Pow(fromRadix, (chArray.Length - i - 1));
			}
			// Returned as decimal text because convertToRadix parses decimal input.
			return result.ToString();
		}

		/// <summary>
		/// The position of inChar in radixDigits is its digit value. Only '0'-'9' and upper-case
		/// 'A'-'F' match; anything else yields 0.
		/// </summary>
		private static int getDigitValue(char inChar) {

			int result = 0;
			bool foundIt = false;
			for (int i = 0; (i < SuiConversion.radixDigits.Length) && (! foundIt); i++) 
			{
				if (SuiConversion.radixDigits[i] == inChar) 
				{
					result = i;
					foundIt = true;
				}
			}
			return result;
		}


		/// <summary>
		/// This method converts string(hex, binary) to a string that will display user needed base(hex) string adding leading zeros.
		/// When we have 00 into uint(16) member variable, ToString method returns 0 converting into base 10 decimal. To display hex
		/// string, we always needs leading zeros. In this case after calling given method, we can get 0000 as hex string.
		/// </summary>
		/// <param name="strToConvert">A radix 10 number we want to convert from.</param>
		/// <param name="stringLength">The length of the resulting string; extra '0's are appended to pad to length.</param>
		/// <param name="destRadix">The radix we want to convert to.</param>
		/// <returns>A string representation of the converted type.</returns>
		public static string ConvertBase(string strToConvert, int fromRadix, int destRadix, int stringLength)
		{
			// Spaces are removed so grouped text such as "0110 1010" or "FF FF" is read as one
			// number.
			strToConvert = strToConvert.Replace(" ", "");

			// The input is returned unchanged when no conversion step runs below.
			string strConverted = strToConvert;
			// command line passes zero string into memory variable when it calls getValue
			if (strToConvert.Length != 0 || fromRadix != destRadix)
			{
				// Decimal is the pivot: a non-decimal source is first turned into decimal text,
				// then into destRadix. With both radixes decimal, nothing runs and stringLength
				// has no effect. With equal non-decimal radixes the round trip still normalises,
				// so "0a" hex to hex gives "A". An empty string with a decimal source and
				// non-decimal target fails in convertToRadix with ArgumentException.
				if (fromRadix != SuiConversion.BaseDecimal) 
				{ 
					strConverted = SuiConversion.convertToRadix10(strToConvert, fromRadix);
				}
				if (destRadix != SuiConversion.BaseDecimal) 
				{
					strConverted = SuiConversion.convertToRadix(strConverted, destRadix, stringLength);
				}
			}
			return strConverted;
		}


		/// <summary>
		/// Converts from one radix to another, e.g. ConvertBase("6", 10, 2) == "0110"
		/// </summary>
		/// <param name="strToConvert">A radix 10 number we want to convert from.</param>
		/// <param name="destRadix">The radix we want to convert to.</param>
		/// <returns>A string representation of the converted type.</returns>
		public static string ConvertBase(string strToConvert, int fromRadix, int destRadix)
		{
			// Int32.MinValue tells convertToRadix not to pad.
			return SuiConversion.ConvertBase(strToConvert, fromRadix, destRadix, Int32.MinValue);
		}


		/// <summary>
		/// Converts string base into radix 10 number
		/// </summary>
		/// <param name="strToConvert">A radix 10 number we want to convert from.</param>
		/// <param name="destRadix">The radix we want to convert to.</param>
		/// <returns>A string representation of the converted type.</returns>
		public static string ConvertBase(string strToConvert, int destRadix)
		{
			// The source is always taken as decimal.
			return SuiConversion.ConvertBase(strToConvert, SuiConversion.BaseDecimal, destRadix);
		}


		/// <summary>
		/// Converts from one radix to another, e.g. ConvertBase("6", 10, 2) == "0110"
		/// </summary>
		/// <param name="strToConvert">A radix 10 number we want to convert from.</param>
		/// <param name="stringLength">The length of the resulting string; extra '0's are appended to pad to length.</param>
		/// <param name="destRadix">The radix we want to convert to.</param>
		/// <returns>A string representation of the converted type.</returns>
		public static string ConvertBase(object nbToConvert, int fromRadix, int destRadix, int stringLength)
		{
			// The object is read through ToString, so a null object throws before any conversion.
			return SuiConversion.ConvertBase(nbToConvert.ToString().Replace(" ", ""), fromRadix, destRadix, stringLength);
		}

		
		/// <summary>
		/// Converts from one radix to another, e.g. ConvertBase("6", 10, 2) == "0110"
		/// </summary>
		/// <param name="strToConvert">A radix 10 number we want to convert from.</param>
		/// <param name="destRadix">The radix we want to convert to.</param>
		/// <returns>A string representation of the converted type.</returns>
		public static string ConvertBase(object nbToConvert, int fromRadix, int destRadix)
		{
			return SuiConversion.ConvertBase(nbToConvert.ToString().Replace(" ", ""), fromRadix, destRadix, Int32.MinValue);
		}





		/// <summary>
		/// Convert a frequency offset to a parts per million value of the nominal frequency.
		/// </summary>
		/// <param name="frequencyOffset">The frequency offset.</param>
		/// <param name="frequencyNominal">The nominal frequency.</param>
		/// <returns>The ppm frequency offset, or 0 when the nominal frequency is 0.</returns>
		public static long ConvertBpsToPpm(long frequencyOffset, long frequencyNominal)
		{
			long Frequency_bps = 0; 
			if (frequencyNominal != 0)
			{
				// The division runs in float, which keeps about seven significant digits, and the
				// cast truncates toward zero. Example: offset 50 on nominal 1,000,000 gives 50
				// ppm. A zero nominal returns 0 instead of dividing.
				Frequency_bps = (long)((float)frequencyOffset / (float)frequencyNominal * 1e6f);
			}
			return Frequency_bps; 
		}

		/// <summary>
		/// Convert an bitps rate value to other bandwidth rate unit
		/// For example, when bpsRate is 311294465b and unit is 'Gbps', it will be converted into 0.311294465.
		/// The returned value will be assigned to object, which was created on unmanaged area.
		/// </summary>
		/// <param name="bpsRate">bit per second rate value that is given</param>
		/// <param name="newUnit">The unit to be converted</param>
		/// <returns>value of bit per second rate.</returns>
		public static double ConvertBitpsToBandwidthRateUnit(double bpsRate, int newUnit)
		{
			double bandwidthRateEquivalent = bpsRate;

			// Kilo, mega and giga are decimal powers here (1000), unlike the 1024-based data size
			// constants. Percent, Bps, fps and Ifg fall through, so the input is returned
			// unchanged. Example: 311294465 bps to MByteps is 311294465 / 1e6 / 8 ≈ 38.91.
			switch (newUnit)
			{
				case ((int) BandwidthRateUnit.Kbps):
					bandwidthRateEquivalent /= NumberOfBitsInKBit;
					break;

				case ((int) BandwidthRateUnit.Mbps):
					bandwidthRateEquivalent /= NumberOfBitsInMBit;
					break;

				case ((int) BandwidthRateUnit.Gbps):
					bandwidthRateEquivalent /= NumberOfBitsInGBit;
					break;

				case ((int) BandwidthRateUnit.Byteps):
					bandwidthRateEquivalent /= NumberOfBitsInByte;
					break;

				case ((int) BandwidthRateUnit.KByteps):
					bandwidthRateEquivalent = bandwidthRateEquivalent / NumberOfBitsInKBit / NumberOfBitsInByte;
					break;

				case ((int) BandwidthRateUnit.MByteps):
					bandwidthRateEquivalent = bandwidthRateEquivalent / NumberOfBitsInMBit / NumberOfBitsInByte;
					break;

				case ((int) BandwidthRateUnit.GByteps):
					bandwidthRateEquivalent = bandwidthRateEquivalent / NumberOfBitsInGBit / NumberOfBitsInByte;
					break;
			}
			return bandwidthRateEquivalent;
		}

		/// <summary>
		/// This method is responsible to compare value against below measurement threshold. Somewhere in measurement, value is less than the exepected threshold value.
		/// Hence in case of comparison setup, value cannot be displayed since result value is less than threshold. This method takes care of displaying appropriate string.
		/// For example
		/// 
		///     valueObtained = 700
		///		greaterThresholdValue = 10000
		///     lessThresholdValue = 800
		///     
		///     Expected returned = "< 800"
		/// 
		/// </summary>
		/// <param name="valueObtained">Comparison value</param>
		/// <param name="thresholdValue">This is either greater or less than value</param>
		/// <returns>The outcome of the comparison.</returns>
		public static string CompareToBelowMeasurementThreshold(double valueObtained, double thresholdValue)
		{
			// ToString follows the current culture, so the decimal separator can vary. This
			// overload puts a space after "<"; the int and long overloads do not.
			string relationshipValue = valueObtained.ToString();
			// A value equal to the threshold is shown as measured.
			if (valueObtained < thresholdValue)
			{
				relationshipValue = "< " + thresholdValue.ToString();
			}

			return relationshipValue;
		}

		/// <summary>
		/// This method is responsible to compare value against below measurement threshold. Somewhere in measurement, value is less than the exepected threshold value.
		/// Hence in case of comparison setup, value cannot be displayed since result value is less than threshold. This method takes care of displaying appropriate string.
		/// For example
		/// 
		///     valueObtained = 700
		///		greaterThresholdValue = 10000
		///     lessThresholdValue = 800
		///     
		///     Expected returned = "< 800"
		/// 
		/// </summary>
		/// <param name="valueObtained">Comparison value</param>
		/// <param name="belowThresholdValue">This is either greater or less than value</param>
		/// <param name="aboveThresholdValue">This is either greater or less than value</param>
		/// <returns>The outcome of the comparison.</returns>
		public static string CompareToBelowAndAboveMeasurementThreshold(int valueObtained, int belowThresholdValue, int aboveThresholdValue)
		{
			string relationshipValue = valueObtained.ToString();
			// The upper bound is tested first, so ">" wins if the thresholds overlap. Example: 700
			// with below 800 and above 10000 gives "<800".
			if (valueObtained > aboveThresholdValue)
			{
				relationshipValue = ">" + aboveThresholdValue.ToString();
			}
			else if(valueObtained < belowThresholdValue)
			{
				relationshipValue = "<" + belowThresholdValue.ToString();
			}
			return relationshipValue;
		}

		/// <summary>
		/// This method is responsible to compare value against below measurement threshold. Somewhere in measurement, value is less than the exepected threshold value.
		/// Hence in case of comparison setup, value cannot be displayed since result value is less than threshold. This method takes care of displaying appropriate string.
		/// For example
		/// 
		///     valueObtained = 700
		///		greaterThresholdValue = 10000
		///     lessThresholdValue = 800
		///     
		///     Expected returned = "< 800"
		/// 
		/// </summary>
		/// <param name="valueObtained">Comparison value</param>
		/// <param name="belowThresholdValue">This is either greater or less than value</param>
		/// <param name="aboveThresholdValue">This is either greater or less than value</param>
		/// <returns>The outcome of the comparison.</returns>
		public static string CompareToBelowAndAboveMeasurementThreshold(long valueObtained, long belowThresholdValue, long aboveThresholdValue)
		{
			string relationshipValue = valueObtained.ToString();
			// Same rules as the int overload: the upper bound wins, and equality with either bound
			// shows the value itself.
			if (valueObtained > aboveThresholdValue)
			{
				relationshipValue = ">" + aboveThresholdValue.ToString();
			}
			else if(valueObtained < belowThresholdValue)
			{
				relationshipValue = "<" + belowThresholdValue.ToString();
			}
			return relationshipValue;
		}

		/// <summary>
		/// Convert an bandwidth rate unit value to bit per second rate value
		/// For example, when current unit set GBps and bpsRate is 0.311294465, it will be converted into 311294465.
		/// The returned value will be assigned to object, which was created on unmanaged area.
		/// </summary>
		/// <param name="bpsRate">bit per second rate value that is given</param>
		/// <param name="unit">The unit to be converted</param>
		/// <returns>value of bit per second rate.</returns>
		public static double ConvertBandwidthRateUnitToBitps(double bpsRate, int unit)
		{
			double bpsRateEquivalent = bpsRate;

			// Inverse of ConvertBitpsToBandwidthRateUnit, with the same decimal multipliers.
			// Unlisted units return the input unchanged. Example: 0.311294465 Gbps gives
			// 311294465, subject to double rounding.
			switch (unit)
			{
					// ---------------------
					// Bit-based
					// ---------------------
				case((int)BandwidthRateUnit.Kbps):
					bpsRateEquivalent *= NumberOfBitsInKBit;
					break;

				case((int)BandwidthRateUnit.Mbps):
					bpsRateEquivalent *= NumberOfBitsInMBit;
					break;

				case((int)BandwidthRateUnit.Gbps):
					bpsRateEquivalent *= NumberOfBitsInGBit;
					break;

					// ---------------------
					// Byte-based
					// ---------------------
				case((int)BandwidthRateUnit.Byteps):
					bpsRateEquivalent *= NumberOfBitsInByte;
					break;

				case((int)BandwidthRateUnit.KByteps):
					bpsRateEquivalent = bpsRateEquivalent * NumberOfBitsInKBit * NumberOfBitsInByte;
					break;

				case((int)BandwidthRateUnit.MByteps):
					bpsRateEquivalent = bpsRateEquivalent * NumberOfBitsInMBit * NumberOfBitsInByte;
					break;

				case((int)BandwidthRateUnit.GByteps):
					bpsRateEquivalent = bpsRateEquivalent * NumberOfBitsInGBit * NumberOfBitsInByte;
					break;
			}
			return bpsRateEquivalent;
		}
		/// <summary>
		/// Convert an seconds value to "MM:SS" format.
		/// 17 seconds = 00:17, 71 seconds = 01:11
		/// </summary>
		/// <param name="seconds">seconds</param>
		/// <returns>value of time in MM:SS format.</returns>
		public static string ConvertSecondsToTimeMmSsFormat(long seconds)
		{
			// Minutes are not capped at 59, so 3600 gives "60:00" and 6000 gives "100:00"; "00"
			// pads to at least two digits only.
			long minutes = seconds / 60;
			long remainingSeconds = seconds % 60;
			return string.Format("{0:00}:{1:00}", minutes, remainingSeconds);
		}

		/// <summary>
		/// Convert an "MM:SS" format value to seconds.
		/// 00:17 = 17 seconds, 01:11 = 71 seconds
		/// </summary>
		/// <param name="timeMmSs">value of time MM:SS</param>
		/// <exception cref="System.ArgumentException">Thrown if invalid argument format is given. e.g. second argument is ":" separater between MM and SS value. System atequipments use ":" separater instead of "." separater.</exception>
		/// <returns>value in seconds unit.</returns>
		public static long ConvertTimeMmSsFormatToSeconds(string timeMmSs)
		{
			// format is 2 digits:2 digits
			if (timeMmSs.IndexOf(':') == 2)
			{
				// If we pass timeMmSs string "15:31" as an argument, then following returned value will be stored
				// values[0] = "15"
				// values[1] = "31"
				// values[2] = "" //--> when you pass example above and following additional seperator, values[2], values[3] etc.. will be an empty string.
				// values[3] = ""
				// values[4] = ""
				// To prevent this problem, depending upon input length of argument, index which will be referenced 
				// is decided previously
				if (timeMmSs.Length.Equals(5))
				{
					string[] values = timeMmSs.Split(':');

					// Only text of exactly five characters with ':' at index 2 gets here. Example:
					// "01:11" gives 71. Non-digit parts throw FormatException from long.Parse, not
					// ArgumentException, and seconds are not limited, so "00:75" gives 75.
					long minutes = long.Parse(values[0]);
					long seconds = long.Parse(values[1]);
					return minutes * 60 + seconds;
				}
			}
			// Any other shape, such as "5:31", "15.31" or "015:31", ends here. A null string has
			// already thrown at IndexOf.
			throw new System.ArgumentException("Invalid argument format; should be in MM:SS format", "timeMmSs");
		}
	} // end of class defn
} // end of namespace defn
