/*
 * Holds a ushort pointer value and a PointerSequenceStatus, each in a DbData container made by the
 * constructor. Getters expose them as concrete DbData and, through IDbPtrStatisticTx, as IDbData,
 * returning the same fields either way.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	[Serializable]
	public class DbPtrStatisticTx : DbObject, IDbPtrStatisticTx
	{
		#region Private fields
		private DbData<ushort> m_ptrValue;
		private DbData<PointerSequenceStatus> m_ptrSequenceStatus;
		#endregion

		#region Ctor / Dtor
		public DbPtrStatisticTx()
		{
			m_ptrValue = new DbData<ushort>();
			m_ptrSequenceStatus = new DbData<PointerSequenceStatus>();
		}
		#endregion
		
		#region Public properties
		public DbData<ushort> PtrValue
		{
			get { return m_ptrValue; }
		}
		
		public DbData<PointerSequenceStatus> PtrSequenceStatus
		{
			get { return m_ptrSequenceStatus; }
		}
		#endregion

		#region IDbPtrStatisticTx interface properties
		IDbData<ushort> IDbPtrStatisticTx.PtrValue
		{
			get { return m_ptrValue; }
		}
		
		IDbData<PointerSequenceStatus> IDbPtrStatisticTx.PtrSequenceStatus
		{
			get { return m_ptrSequenceStatus; }
		}
		#endregion
	}
}
