/*
 * Holds RS overhead-byte injection settings keyed by RsOverheadByteId. Each id can have a ranged
 * byte value, a plain default byte and a bool intrusive flag, and one further bool records whether
 * all bytes are at their default. The three maps are separate containers made by the constructor.
 * This class neither keeps their keys in step nor works out the all-default flag from them. The
 * concrete getters cast each map to a Dictionary, and the IDbRsOhInjection members return them
 * through AsReadOnly.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	[Serializable]
	public class DbRsOhInjection : DbObject, IDbRsOhInjection
	{
		#region Private fields
		/// <summary>
		/// Each value is a byte, so whatever bounds the range container applies, a stored value
		/// stays within 0 to 255.
		/// </summary>
		private DictionaryDbDataValidRange<RsOverheadByteId, byte> m_overheadByteValues;
		/// <summary>
		/// Defaults are bare bytes in a DictionaryPrimitive rather than DbData wrappers, so the
		/// interface exposes them as IDictionary&lt;RsOverheadByteId, byte&gt; with no container
		/// per entry.
		/// </summary>
		private DictionaryPrimitive<RsOverheadByteId, byte> m_overheadByteDefaultValues;
		private DictionaryDbData<RsOverheadByteId, bool> m_overheadByteIntrusiveStatuses;
		private DbData<bool> m_allOverheadBytesAtTheirDefaultValue;
		#endregion

		#region Ctor / Dtor
		public DbRsOhInjection()
		{
			m_overheadByteValues = new DictionaryDbDataValidRange<RsOverheadByteId, byte>();
			m_overheadByteDefaultValues = new DictionaryPrimitive<RsOverheadByteId, byte>();
			m_overheadByteIntrusiveStatuses = new DictionaryDbData<RsOverheadByteId, bool>();
			m_allOverheadBytesAtTheirDefaultValue = new DbData<bool>();
		}
		#endregion
		
		#region Public properties
		public Dictionary<RsOverheadByteId, DbDataValidRange<byte>> OverheadByteValues
		{
			get { return (Dictionary<RsOverheadByteId, DbDataValidRange<byte>>)m_overheadByteValues; }
		}
		
		public Dictionary<RsOverheadByteId, byte> OverheadByteDefaultValues
		{
			get { return (Dictionary<RsOverheadByteId, byte>)m_overheadByteDefaultValues; }
		}
		
		public Dictionary<RsOverheadByteId, DbData<bool>> OverheadByteIntrusiveStatuses
		{
			get { return (Dictionary<RsOverheadByteId, DbData<bool>>)m_overheadByteIntrusiveStatuses; }
		}
		
		public DbData<bool> AllOverheadBytesAtTheirDefaultValue
		{
			get { return m_allOverheadBytesAtTheirDefaultValue; }
		}
		#endregion
		
		#region IDbRsOhInjection interface properties
		IDictionary<RsOverheadByteId, IDbDataValidRange<byte>> IDbRsOhInjection.OverheadByteValues
		{
			get { return m_overheadByteValues.AsReadOnly(); }
		}
		
		IDictionary<RsOverheadByteId, byte> IDbRsOhInjection.OverheadByteDefaultValues
		{
			get { return m_overheadByteDefaultValues.AsReadOnly(); }
		}

		IDictionary<RsOverheadByteId, IDbData<bool>> IDbRsOhInjection.OverheadByteIntrusiveStatuses
		{
			get { return m_overheadByteIntrusiveStatuses.AsReadOnly(); }
		}

		IDbData<bool> IDbRsOhInjection.AllOverheadBytesAtTheirDefaultValue
		{
			get { return m_allOverheadBytesAtTheirDefaultValue; }
		}
		#endregion
	}
}
