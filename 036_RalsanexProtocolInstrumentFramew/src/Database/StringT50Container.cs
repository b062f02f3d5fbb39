/*
 * Validates, pads and stores 7-bit text in a StringContainerT50. setString rejects input that is
 * null, too long or outside ASCII. It pads the text to MaxLength with the padding byte and keeps
 * the base64 of the padded ASCII bytes plus the unpadded length, which UnpaddedString and
 * PaddedString decode. Changing the padding character re-runs setString with the new byte. Static
 * helpers test or coerce strings to the 0x00..0x7F range.
 */
using System;
using System.Linq;
using System.Text;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	public class StringT50Exception : ArgumentException
	{
		public StringT50Exception(string Message) : base(Message)
		{
		}
	}

	public class StringT50Util
	{
		protected readonly StringContainerT50 m_stringContainerT50;
		/// <summary>
		/// Characters above this value fail the check, so the accepted range is 0x00 through 0x7F
		/// inclusive.
		/// </summary>
		private const char EndOfT50CharSet = (char)0x7F;  // ~DEL
		private const bool T50UseIrvCharacterSet = true;
		private const char T50ReplacingCharacter = '_';

		#region Constructors
		public StringT50Util()
		{
			m_stringContainerT50 = new StringContainerT50();
			m_stringContainerT50.UseIrvCharacterSet = true;
			m_stringContainerT50.ReplacingCharacter = (byte)T50ReplacingCharacter;
			m_stringContainerT50.PaddingCharacter = (byte)0;
			// With MaxLength 0, only the empty string fits until setString runs with a larger
			// limit.
			m_stringContainerT50.MaxLength = 0;
			m_stringContainerT50.StringEncoded = string.Empty;
			m_stringContainerT50.Length = 0;
		}

		public StringT50Util(IStringContainerT50 t50Container)
		{
			// Wraps the caller's container without copying it, so later changes made through this
			// object are visible in that container.
			m_stringContainerT50 = (t50Container as StringContainerT50);
		}

		protected StringT50Util(string aString, UInt32 maxLength, char paddingChar)
		{
			m_stringContainerT50 = new StringContainerT50();
			m_stringContainerT50.UseIrvCharacterSet = true;
			m_stringContainerT50.PaddingCharacter = (byte)paddingChar;
			m_stringContainerT50.ReplacingCharacter = (byte)T50ReplacingCharacter;
			// The padding byte is set first because setString pads with it.
			setString(aString, maxLength);
		}
		#endregion // constructors

		#region Properties
		public virtual char PaddingCharacter
		{
			set
			{
				// The byte must change before setString runs, since setString pads with it;
				// UnpaddedString uses only Length, so it still reads the old text. Example: "AB"
				// with MaxLength 4 becomes "AB  " when the padding is set to a space.
				m_stringContainerT50.PaddingCharacter = (byte)value;
				// Update both the unpaddedString and Length with this new property
				setString(UnpaddedString, m_stringContainerT50.MaxLength);
			}
		}

		public StringContainerT50 StringContainerT50
		{
			get { return m_stringContainerT50; }
		}

		public string UnpaddedString
		{
			get
			{
				var aString = Encoding.ASCII.GetString(Convert.FromBase64String(m_stringContainerT50.StringEncoded));
				// We strip off padding from the padded string
				return aString.Substring(0, (int)m_stringContainerT50.Length);
			}
		}

		public string PaddedString
		{
			get
			{
				return Encoding.ASCII.GetString(Convert.FromBase64String(m_stringContainerT50.StringEncoded));
			}
		}

		#endregion // Properties

		#region public methods
		protected void setString(string aString, UInt32 maxLength)
		{
			if (null == aString)
			{
				throw new StringT50Exception("String is null");
			}

			if (aString.Length > maxLength)
			{
				string errorMessage = string.Format("String too long [Max Length is {0}]", maxLength);
				throw new StringT50Exception(errorMessage);
			}

			if (IsStringT50Compliant(aString))
			{
				m_stringContainerT50.Length = (UInt32)aString.Length;
				m_stringContainerT50.MaxLength = maxLength;
				string aPaddedString = aString;

				// Example: "AB" with MaxLength 4 and padding byte 0 gives Length 2 and stores the
				// base64 of "AB" followed by two zero bytes.
				while (aPaddedString.Length < (int)(m_stringContainerT50.MaxLength))
				{
					aPaddedString += (char)(m_stringContainerT50.PaddingCharacter);
				}

				byte[] stringBytes = Encoding.ASCII.GetBytes(aPaddedString);
				m_stringContainerT50.StringEncoded = Convert.ToBase64String(stringBytes);
			}
			else
			{
				string errorMessage = String.Format("String \"{0}\" is not compliant with T50 character set [0x00..0x7F]", aString);
				throw new StringT50Exception(errorMessage);
			}
		}

		public static bool IsStringT50Compliant(string stringToVerify)
		{
			bool result = true;
			for (int index = 0; index < stringToVerify.Length; index++)
			{
				if (stringToVerify[index] > EndOfT50CharSet)
				{
					result = false;
					break;
				}
			}

			return result;
		}

		public static string MakeStringT50Compliant(string badString, int maxLength, char replacingCharacter)
		{
			if (replacingCharacter > EndOfT50CharSet)
			{
				string errorMessage = String.Format("Replacing Character {0} is not compliant with T50 character set [0x00..0x7F]", replacingCharacter);
				throw new StringT50Exception(errorMessage);
			}

			string compliantString = badString.Substring(0, Math.Min(maxLength, badString.Length));

			for (int index = 0; index < compliantString.Length; index++)
			{
				if (compliantString[index] > EndOfT50CharSet)
				{
					char oldChar = compliantString[index];
					// Replace swaps every occurrence of that character at once, so repeats later
					// in the string are already fixed when the loop reaches them.
					compliantString = compliantString.Replace(oldChar, replacingCharacter);
				}
			}

			return compliantString;
		}
		#endregion // public methods
	}
}
