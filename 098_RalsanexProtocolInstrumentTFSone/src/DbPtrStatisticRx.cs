/*
 * Collects pointer statistics on top of DbBaseStatistic: a map of error containers keyed by
 * PointerId, a ushort pointer value and a signed int cumulative offset, all created by the
 * constructor. The concrete getter hands out the map as a Dictionary<PointerId,
 * DbData<ErrorContainer>>, while the IDbPtrStatisticRx member returns it through AsReadOnly.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	[Serializable]
	public class DbPtrStatisticRx : DbBaseStatistic, IDbPtrStatisticRx
	{
		#region Private fields
		private DictionaryDbDataContainer<PointerId, ErrorContainer, IErrorContainer> m_errors;
		private DbData<ushort> m_ptrValue;
		/// <summary>
		/// A signed int, unlike the ushort pointer value, so this field can hold negative totals.
		/// </summary>
		private DbData<int> m_cumulativePtrOffset;
		#endregion

		#region Ctor / Dtor
		public DbPtrStatisticRx()
		{
			m_errors = new DictionaryDbDataContainer<PointerId, ErrorContainer, IErrorContainer>();
			m_ptrValue = new DbData<ushort>();
			m_cumulativePtrOffset = new DbData<int>();
		}
		#endregion
		
		#region Public properties
		public Dictionary<PointerId, DbData<ErrorContainer>> Errors
		{
			// This getter depends on the container converting to Dictionary, and it gives callers
			// a Dictionary they can change.
			get { return (Dictionary<PointerId, DbData<ErrorContainer>>)m_errors; }
		}

		public DbData<ushort> PtrValue
		{
			get { return m_ptrValue; }
		}
		
		public DbData<int> CumulativePtrOffset
		{
			get { return m_cumulativePtrOffset; }
		}
		#endregion
		
		#region IDbPtrStatisticRx interface properties
		IDictionary<PointerId, IDbData<IErrorContainer>> IDbPtrStatisticRx.Errors
		{
			get { return m_errors.AsReadOnly(); }
		}

		IDbData<ushort> IDbPtrStatisticRx.PtrValue
		{
			get { return m_ptrValue; }
		}
		
		IDbData<int> IDbPtrStatisticRx.CumulativePtrOffset
		{
			get { return m_cumulativePtrOffset; }
		}
		#endregion
	}
}
