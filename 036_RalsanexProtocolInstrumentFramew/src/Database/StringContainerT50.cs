/*
 * Serializable holder for the encoded form of a text value and its settings: the encoded text, its
 * unpadded length, the maximum length, the padding and replacement bytes, and a character-set
 * flag.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	[Serializable()]
	public class StringContainerT50 : IStringContainerT50
	{
		/// <summary>
		/// StringT50Util stores the base64 of the padded ASCII bytes here; only this field is
		/// initialised, so the numbers start at 0 and the flag at false.
		/// </summary>
		string m_stringEncoded;
		uint m_length;
		uint m_maxLength;
		byte m_paddingCharacter;
		byte m_replacingCharacter;
		bool m_useIrvCharacterSet;

		#region Constructors
		public StringContainerT50()
		{
			m_stringEncoded = string.Empty;
		}
		#endregion // Constructors

		#region IStringContainerT50 implementation
		public string StringEncoded
		{
			get { return m_stringEncoded; }
			set { m_stringEncoded = value; }
		}

		public UInt32 Length
		{
			get { return m_length; }
			set { m_length = value; }
		}

		public UInt32 MaxLength
		{
			get { return m_maxLength; }
			set { m_maxLength = value; }
		}

		public byte PaddingCharacter
		{
			get { return m_paddingCharacter; }
			set { m_paddingCharacter = value; }
		}

		public byte ReplacingCharacter
		{
			get { return m_replacingCharacter; }
			set { m_replacingCharacter = value; }
		}

		public bool UseIrvCharacterSet
		{
			get { return m_useIrvCharacterSet; }
			set { m_useIrvCharacterSet = value; }
		}
		#endregion // IStringContainerT50 implementation
	}
}
