using System;
using System.IO;

namespace Ralsanex.Otdr.RegistryFileFormat
{
    /// <summary>
	/// The PXIT File Format is made of different components.
	/// These components are the different data type supported by DORLEREX products.
	/// They are aggregated into RegComponentFolder structure.
	/// </summary>
	#region class RegComponent
	internal abstract class RegComponent
	{
        /// <summary>
        /// Initializes a new instance of the RegComponent class.
        /// </summary>
        public RegComponent()
        {
        }

		/// <summary>
		/// Gets of sets the name of the component
		/// </summary>
		public string Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value;
			}
		}
		
		/// <summary>
		/// Gets the speciality of the component.
		/// </summary>
		public virtual Speciality Speciality
		{
			get
			{
				// The base class reports Byte; each concrete component overrides this with its own
				// speciality.
				return Speciality.Byte;
			}
		}

		/// <summary>
		/// Gets a string that represent the component.
		/// </summary>
		/// <returns>Name and Speciality of the component</returns>
		public override string ToString()
		{
			return string.Format("{0} ({1})", this.key, this.Speciality);
		}

		/// <summary>
		/// Read the content of the component from a stream.
		/// </summary>
		/// <param name="reader">Stream to read from</param>
		/// <param name="count">Length of the component</param>
		internal abstract void Read(BinaryReader reader, int count);
		
		/// <summary>
		/// Write the content of the component in a stream.
		/// </summary>
		/// <param name="writer">Stream to write into</param>
		internal abstract void Write(BinaryWriter writer);
		
		/// <summary>
		/// Gets the length of the component without lenght and key size.
		/// </summary>
		internal abstract int DataQty
		{
			get;
		}
		
		/// <summary>
		/// Create a RegComponent given a speciality.
		/// </summary>
		/// <param name="speciality">Type of component</param>
		/// <returns>The created component</returns>
		internal static RegComponent Create(Speciality speciality)
		{
			// Maps a speciality tag read from the file to an empty component of that kind. An
			// unknown tag throws ArgumentException and does not produce a default component.
			RegComponent component;
			switch (speciality)
			{
				case Speciality.Long:
					component = new RegComponentLong();
					break;
				case Speciality.Double:
					component = new RegComponentDouble();
					break;
				case Speciality.Unicode:
					component = new RegComponentString();
					break;
				case Speciality.Byte:
					component = new RegComponentByte();
					break;
                case Speciality.Folder:
					component = new RegComponentFolder();
					break;
				default:
					throw new ArgumentException("Invalid speciality value.");
			}
			return component;	
		}
		
		#region Data
		private string key;
		#endregion
	}
	#endregion
	
	/// <summary>
	/// Component that contains a single integer value.
	/// </summary>
	#region class RegComponentLong
	internal class RegComponentLong : RegComponent
	{
		/// <summary>
		/// Initializes a new instance of the RegComponentLong class.
		/// </summary>
		public RegComponentLong()
		{
		}
		
		/// <summary>
		/// Gets the speciality of the component.
		/// </summary>
		public override Speciality Speciality
		{
			get
			{
				return Speciality.Long;
			}
		}
		
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public int Value
		{
			get
			{
				return  this.value;
			}
			set
			{
				this.value = value;
			}
		}
		
		/// <summary>
		/// Read the content of the component from a stream.
		/// </summary>
		/// <param name="reader">Stream to read from</param>
		/// <param name="count">Length of the component ignored</param>
		internal override void Read(BinaryReader reader, int count)
		{
			// The value is always 4 bytes, so the count from the file is ignored.
			this.value = reader.ReadInt32();
		}

		/// <summary>
		/// Write the content of the component in a stream.
		/// </summary>
		/// <param name="writer">Stream to write into</param>
		internal override void Write(BinaryWriter writer)
		{
			writer.Write(this.value);
		}
		
		/// <summary>
		/// Gets the length of the component without lenght and key size.
		/// </summary>
		internal override int DataQty
		{
			get
			{
				return sizeof(int);
			}
		}
		
		#region Data
		private int value;
		#endregion
	}
	#endregion
	
	/// <summary>
	/// Component that contains a single double value.
	/// </summary>
	#region class RegComponentDouble
	internal class RegComponentDouble : RegComponent
	{
		/// <summary>
		/// Initializes a new instance of the RegComponentDouble class.
		/// </summary>
		public RegComponentDouble()
		{
		}
		
		/// <summary>
		/// Gets the speciality of the component.
		/// </summary>
		public override Speciality Speciality
		{
			get
			{
				return Speciality.Double;
			}
		}
		
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public double Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
		
		/// <summary>
		/// Read the content of the component from a stream.
		/// </summary>
		/// <param name="reader">Stream to read from</param>
		/// <param name="count">Length of the component ignored</param>
		internal override void Read(BinaryReader reader, int count)
		{
			// The value is always 8 bytes, so the count is ignored.
			this.value = reader.ReadDouble();
		}

		/// <summary>
		/// Write the content of the component in a stream.
		/// </summary>
		/// <param name="writer">Stream to write into</param>
		internal override void Write(BinaryWriter writer)
		{
			writer.Write(this.value);
		}
		
		/// <summary>
		/// Gets the length of the component without lenght and key size.
		/// </summary>
		internal override int DataQty
		{
			get
			{
				return sizeof(double);
			}
		}
		
		#region Data
		private double value;
		#endregion
	}
	#endregion
	
	/// <summary>
	/// Component that contains a single string value.
	/// </summary>
	#region class RegComponentString
	internal class RegComponentString : RegComponent
	{
		/// <summary>
		/// Initializes a new instance of the RegComponentString class.
		/// </summary>
		public RegComponentString()
		{
		}
		
		/// <summary>
		/// Gets the speciality of the component.
		/// </summary>
		public override Speciality Speciality
		{
			get
			{
				return Speciality.Unicode;
			}
		}
		
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
		
		/// <summary>
		/// Read the content of the component from a stream.
		/// </summary>
		/// <param name="reader">Stream to read from</param>
		/// <param name="count">Length of the component</param>
		internal override void Read(BinaryReader reader, int count)
		{
			// The count includes a two-byte terminating null. Those bytes are dropped here so the
			// string ends without it, which mirrors Write.
			byte[] chars = reader.ReadBytes(count - 2);
			this.value = System.Text.Encoding.Unicode.GetString(chars, 0, chars.Length);
		}

		/// <summary>
		/// Write the content of the component in a stream.
		/// </summary>
		/// <param name="writer">Stream to write into</param>
		internal override void Write(BinaryWriter writer)
		{
			// The data is written as UTF-16 followed by a two-byte zero terminator. That is why
			// DataQty adds one character.
			writer.Write(System.Text.Encoding.Unicode.GetBytes(this.value));
			writer.Write((short)0);
		}
		
		/// <summary>
		/// Gets the length of the component without lenght and key size.
		/// </summary>
		internal override int DataQty
		{
			get
			{
				// For example, "ABC" gives (3 + 1) * 2 = 8 bytes: 6 bytes of UTF-16 text plus 2
				// bytes of terminator. A null value throws here and in Write.
				return (this.value.Length + 1) * sizeof(char); 
			}
		}
		
		#region Data
		private string value;
		#endregion
	}
	#endregion
	
	/// <summary>
	/// Component that contains a byte array value.
	/// </summary>
	#region class RegComponentByte
	internal class RegComponentByte : RegComponent
	{
		/// <summary>
		/// Initializes a new instance of the RegComponentByte class.
		/// </summary>
		public RegComponentByte()
		{
		}
		
		/// <summary>
		/// Gets the speciality of the component.
		/// </summary>
		public override Speciality Speciality
		{
			get
			{
				return Speciality.Byte;
			}
		}
		
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public byte[] Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Read the content of the component from a stream.
		/// </summary>
		/// <param name="reader">Stream to read from</param>
		/// <param name="count">Length of the component</param>
		internal override void Read(BinaryReader reader, int count)
		{
			// The whole declared length is taken as raw data. If the stream ends early, ReadBytes
			// returns fewer bytes than requested.
			this.value = reader.ReadBytes(count);
		}
		
		/// <summary>
		/// Write the content of the component in a stream.
		/// </summary>
		/// <param name="writer">Stream to write into</param>
		internal override void Write(BinaryWriter writer)
		{
			writer.Write(this.value);
		}
		
		/// <summary>
		/// Gets the length of the component without lenght and key size.
		/// </summary>
		internal override int DataQty
		{
			get
			{
				// This must equal the number of bytes Write emits, so that the length stored in
				// the file stays correct.
				return this.value.Length * sizeof(byte); 
			}
		}
		
		#region Data
		private byte[] value;
		#endregion
	}
	#endregion
}
