/*
 * Holds overhead-byte values, one DbData<byte> per RsOverheadByteId, in a map created by the
 * constructor. Code holding the class gets the map cast to a Dictionary it can change, while
 * IDbRsOhStatisticRx callers get it through AsReadOnly. Unlike DbRsOhInjection, it keeps no
 * defaults or ranges.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    [Serializable]
	public class DbRsOhStatisticRx : DbObject, IDbRsOhStatisticRx
	{
		#region Private fields
		private DictionaryDbData<RsOverheadByteId, byte> m_overheadByteValues;
		#endregion

		#region Ctor / Dtor
		public DbRsOhStatisticRx()
		{
			m_overheadByteValues = new DictionaryDbData<RsOverheadByteId, byte>();
		}
		#endregion

		#region Public properties
		public Dictionary<RsOverheadByteId, DbData<byte>> OverheadByteValues
		{
			get { return (Dictionary<RsOverheadByteId, DbData<byte>>)m_overheadByteValues; }
		}
		#endregion

		#region IDbRsOhStatisticRx interface properties
		IDictionary<RsOverheadByteId, IDbData<byte>> IDbRsOhStatisticRx.OverheadByteValues
		{
			get { return m_overheadByteValues.AsReadOnly(); }
		}
		#endregion
	}
}
