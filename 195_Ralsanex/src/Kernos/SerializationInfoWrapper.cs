using System;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos {
	/// <summary>
	/// Presents a <see cref="System.Runtime.Serialization.SerializationInfo"/> as an
	/// <see cref="ISerializationInfo"/>: ISerializable constructors and GetObjectData methods, and
	/// <see cref="SerializableInfoSurrogate"/>, hand their SerializationInfo to the ISerializableInfo code through it.
	/// </summary>
	public sealed class SerializationInfoWrapper : ISerializationInfo {
		private readonly SerializationInfo info;

		public SerializationInfoWrapper(SerializationInfo info) {
			if (info == null)
				throw new ArgumentNullException("info");
			this.info = info;
		}

		/// <summary>The wrapped SerializationInfo.</summary>
		public SerializationInfo SerializationInfo {
			get { return info; }
		}

		public string AssemblyName {
			get { return info.AssemblyName; }
			set { info.AssemblyName = value; }
		}

		public string FullTypeName {
			get { return info.FullTypeName; }
			set { info.FullTypeName = value; }
		}

		public void SetType(Type type) { info.SetType(type); }

		public void AddValue(string name, bool value) { info.AddValue(name, value); }
		public void AddValue(string name, byte value) { info.AddValue(name, value); }
		public void AddValue(string name, char value) { info.AddValue(name, value); }
		public void AddValue(string name, DateTime value) { info.AddValue(name, value); }
		public void AddValue(string name, decimal value) { info.AddValue(name, value); }
		public void AddValue(string name, double value) { info.AddValue(name, value); }
		public void AddValue(string name, short value) { info.AddValue(name, value); }
		public void AddValue(string name, int value) { info.AddValue(name, value); }
		public void AddValue(string name, long value) { info.AddValue(name, value); }
		public void AddValue(string name, object value) { info.AddValue(name, value); }
		public void AddValue(string name, sbyte value) { info.AddValue(name, value); }
		public void AddValue(string name, float value) { info.AddValue(name, value); }
		public void AddValue(string name, ushort value) { info.AddValue(name, value); }
		public void AddValue(string name, uint value) { info.AddValue(name, value); }
		public void AddValue(string name, ulong value) { info.AddValue(name, value); }
		public void AddValue(string name, object value, Type type) { info.AddValue(name, value, type); }

		public bool GetBoolean(string name) { return info.GetBoolean(name); }
		public byte GetByte(string name) { return info.GetByte(name); }
		public char GetChar(string name) { return info.GetChar(name); }
		public DateTime GetDateTime(string name) { return info.GetDateTime(name); }
		public decimal GetDecimal(string name) { return info.GetDecimal(name); }
		public double GetDouble(string name) { return info.GetDouble(name); }
		public short GetInt16(string name) { return info.GetInt16(name); }
		public int GetInt32(string name) { return info.GetInt32(name); }
		public long GetInt64(string name) { return info.GetInt64(name); }
		public sbyte GetSByte(string name) { return info.GetSByte(name); }
		public float GetSingle(string name) { return info.GetSingle(name); }
		public string GetString(string name) { return info.GetString(name); }
		public ushort GetUInt16(string name) { return info.GetUInt16(name); }
		public uint GetUInt32(string name) { return info.GetUInt32(name); }
		public ulong GetUInt64(string name) { return info.GetUInt64(name); }
		public object GetValue(string name, Type type) { return info.GetValue(name, type); }
	}
}
