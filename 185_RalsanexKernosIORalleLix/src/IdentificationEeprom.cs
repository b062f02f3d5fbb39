using System;
using System.Text;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// Content of the identification EEPROM of a module: the module id (2 bytes, little-endian),
	/// the layout version (major then minor byte), the serial number (10 ASCII characters padded
	/// with zeros), then the additional information bytes, whose meaning depends on the module.
	/// </summary>
	[Serializable]
	public class IdentificationEeprom
	{
		/// <summary>
		/// Number of bytes of the identification EEPROM.
		/// </summary>
		public const int Size = 64;

		const int SerialNumberOffset = 4;
		const int SerialNumberLength = 10;
		const int AdditionalInformationOffset = SerialNumberOffset + SerialNumberLength;

		private int id;
		private Version version = new Version(0, 0);
		private string serialNumber = String.Empty;
		private byte[] additionalInformation = new byte[Size - AdditionalInformationOffset];

		/// <summary>
		/// Gets or sets the module id (0 to 0xFFFF).
		/// </summary>
		public int Id
		{
			get { return this.id; }
			set
			{
				if (value < 0 || value > UInt16.MaxValue)
					throw new ArgumentOutOfRangeException("value");
				this.id = value;
			}
		}

		/// <summary>
		/// Gets or sets the layout version; major and minor each take one byte.
		/// </summary>
		public Version Version
		{
			get { return this.version; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				if (value.Major > Byte.MaxValue || value.Minor > Byte.MaxValue)
					throw new ArgumentOutOfRangeException("value");
				this.version = value;
			}
		}

		/// <summary>
		/// Gets or sets the serial number, at most 10 ASCII characters.
		/// </summary>
		public string SerialNumber
		{
			get { return this.serialNumber; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				if (value.Length > SerialNumberLength)
					throw new ArgumentOutOfRangeException("value");
				this.serialNumber = value;
			}
		}

		/// <summary>
		/// Gets the additional information bytes; callers read and write them in place.
		/// </summary>
		public byte[] AdditionalInformation
		{
			get { return this.additionalInformation; }
		}

		/// <summary>
		/// Returns the EEPROM image of this content, <see cref="Size"/> bytes long.
		/// </summary>
		public byte[] GetBytes()
		{
			byte[] bytes = new byte[Size];
			bytes[0] = (byte)this.id;
			bytes[1] = (byte)(this.id >> 8);
			bytes[2] = (byte)this.version.Major;
			bytes[3] = (byte)this.version.Minor;
			Encoding.ASCII.GetBytes(this.serialNumber, 0, this.serialNumber.Length, bytes, SerialNumberOffset);
			Buffer.BlockCopy(this.additionalInformation, 0, bytes, AdditionalInformationOffset, this.additionalInformation.Length);
			return bytes;
		}

		/// <summary>
		/// Reads the content from an EEPROM image; bytes past <see cref="Size"/> are ignored.
		/// </summary>
		/// <exception cref="ArgumentException">The buffer is shorter than <see cref="Size"/>.</exception>
		public static IdentificationEeprom FromByteArray(byte[] buffer)
		{
			if (buffer == null)
				throw new ArgumentNullException("buffer");
			if (buffer.Length < Size)
				throw new ArgumentException(Messages.IdentificationEepromBufferLengthNotValid(buffer.Length), "buffer");

			IdentificationEeprom eeprom = new IdentificationEeprom();
			eeprom.id = buffer[0] | (buffer[1] << 8);
			eeprom.version = new Version(buffer[2], buffer[3]);
			eeprom.serialNumber = Encoding.ASCII.GetString(buffer, SerialNumberOffset, SerialNumberLength).TrimEnd('\0');
			Buffer.BlockCopy(buffer, AdditionalInformationOffset, eeprom.additionalInformation, 0, eeprom.additionalInformation.Length);
			return eeprom;
		}
	}
}
