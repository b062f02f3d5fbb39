/*
 * Builds a serialized command as a byte list. The constructor puts the command ID first as four
 * bytes, and each Write call appends its value in call order through BitConverter, so values use
 * the machine's byte order. Command copies the bytes gathered so far into a new SerializedCommand
 * for the object ID. It can be read more than once, and later writes show up only in later
 * results.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	public class DbCommandBinaryWriter : IDbBinaryWriter
	{
		private IDbObjectID m_objectID;
		private List<byte> m_bytes = new List<byte>();

		public DbCommandBinaryWriter(IDbObjectID objectID, uint commandID)
		{
			m_objectID = objectID;
			m_bytes.AddRange( BitConverter.GetBytes(commandID) );
		}

		#region IDbBinaryWriter Members

		public void Write(bool parameter)
		{
			// A bool takes one byte, 1 for true and 0 for false. For example, command ID 5
			// followed by Write(true) gives 05 00 00 00 01 on a little-endian machine.
			m_bytes.AddRange( BitConverter.GetBytes(parameter) );
		}

		public void Write(byte serializedParameter)
		{
			m_bytes.Add( serializedParameter );
		}

		public void Write(params byte[] serializedParameter)
		{
			m_bytes.AddRange( serializedParameter );
		}

		public void Write(ushort parameter)
		{
			m_bytes.AddRange( BitConverter.GetBytes(parameter) );
		}

		public void Write(uint parameter)
		{
			m_bytes.AddRange( BitConverter.GetBytes( parameter ) );
		}

		public void Write(ulong parameter)
		{
			m_bytes.AddRange( BitConverter.GetBytes( parameter ) );
		}

		public void Write(short parameter)
		{
			m_bytes.AddRange( BitConverter.GetBytes( parameter ) );
		}

		public void Write(int parameter)
		{
			m_bytes.AddRange( BitConverter.GetBytes( parameter ) );
		}

		public void Write(long parameter)
		{
			m_bytes.AddRange( BitConverter.GetBytes( parameter ) );
		}

		public void Write(double parameter)
		{
			m_bytes.AddRange( BitConverter.GetBytes( parameter ) );
		}

		#endregion

		#region public members

		public ISerializedCommand Command
		{
			get { return new SerializedCommand(m_objectID, m_bytes.ToArray()); }
		}
		
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
