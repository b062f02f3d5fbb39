using System;

namespace Ralsanex.Kernos {
	/// <summary>
	/// The part of the System.Runtime.Serialization.SerializationInfo API that
	/// <see cref="ISerializableInfo"/> classes write to and read from, so that one
	/// GetObjectData / constructor pair serves several storage formats.
	/// </summary>
	public interface ISerializationInfo {
		string AssemblyName { get; set; }
		string FullTypeName { get; set; }

		void SetType(Type type);

		void AddValue(string name, bool value);
		void AddValue(string name, byte value);
		void AddValue(string name, char value);
		void AddValue(string name, DateTime value);
		void AddValue(string name, decimal value);
		void AddValue(string name, double value);
		void AddValue(string name, short value);
		void AddValue(string name, int value);
		void AddValue(string name, long value);
		void AddValue(string name, object value);
		void AddValue(string name, sbyte value);
		void AddValue(string name, float value);
		void AddValue(string name, ushort value);
		void AddValue(string name, uint value);
		void AddValue(string name, ulong value);
		void AddValue(string name, object value, Type type);

		bool GetBoolean(string name);
		byte GetByte(string name);
		char GetChar(string name);
		DateTime GetDateTime(string name);
		decimal GetDecimal(string name);
		double GetDouble(string name);
		short GetInt16(string name);
		int GetInt32(string name);
		long GetInt64(string name);
		sbyte GetSByte(string name);
		float GetSingle(string name);
		string GetString(string name);
		ushort GetUInt16(string name);
		uint GetUInt32(string name);
		ulong GetUInt64(string name);
		object GetValue(string name, Type type);
	}
}
