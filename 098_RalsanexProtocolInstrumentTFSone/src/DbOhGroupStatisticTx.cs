/*
 * Holds two statistic values, a uint count and a bool flag, each wrapped in a DbData container
 * made by the constructor. Callers reach them through the get-only concrete properties or, typed
 * as IDbData, through the explicit IDbOhGroupStatisticTx members. Both paths return the same
 * fields, and neither offers a setter.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	[Serializable]
	public class DbOhGroupStatisticTx : DbObject, IDbOhGroupStatisticTx
	{
		#region Private fields
		private DbData<uint> m_numberOfIntrusiveBytes;
		private DbData<bool> m_areAllOverheadBytesAtTheirDefaultValue;
		#endregion

		#region Ctor / Dtor
		public DbOhGroupStatisticTx()
		{
			m_numberOfIntrusiveBytes = new DbData<uint>();
			m_areAllOverheadBytesAtTheirDefaultValue = new DbData<bool>();
		}
		#endregion
		
		#region Public properties
		public DbData<uint> NumberOfIntrusiveBytes
		{
			get { return m_numberOfIntrusiveBytes; }
		}

		public DbData<bool> AreAllOverheadBytesAtTheirDefaultValue
		{
			get { return m_areAllOverheadBytesAtTheirDefaultValue; }
		}
		#endregion
		
		#region IDbOhGroupStatisticTx interface properties
		IDbData<uint> IDbOhGroupStatisticTx.NumberOfIntrusiveBytes
		{
			get { return m_numberOfIntrusiveBytes; }
		}

		IDbData<bool> IDbOhGroupStatisticTx.AreAllOverheadBytesAtTheirDefaultValue
		{
			get { return m_areAllOverheadBytesAtTheirDefaultValue; }
		}
		#endregion
	}
}
