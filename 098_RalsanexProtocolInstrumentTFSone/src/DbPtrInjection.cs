/*
 * Gathers pointer-injection settings into fifteen database containers: two valid-list selectors,
 * four bool flags, six uint ranges and three ushort ranges. The constructor creates every
 * container, so no getter returns null after construction. Each field is published twice: once
 * through a get-only property typed by its concrete class, and once through an explicit
 * IDbPtrInjection member typed by interface. Both return the same field, so values are changed
 * inside the containers rather than by replacing them.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	[Serializable]
	public class DbPtrInjection : DbObject, IDbPtrInjection
	{
		#region Private fields
		/// <summary>
		/// The sequence selector and the action selector are separate lists, and nothing in this
		/// class ties an entry in one to an entry in the other.
		/// </summary>
		private DbDataValidList<PointerSequenceId> m_pointerSequence;
		private DbDataValidList<PointerAction> m_pointerSequenceAction;
		/// <summary>
		/// These three generation flags are independent DbData&lt;bool&gt; containers, and this
		/// class does not stop more than one from being set at once.
		/// </summary>
		private DbData<bool> m_ptrSequenceGenerationStatus;
		private DbData<bool> m_initCoolDownGenerationStatus;
		private DbData<bool> m_periodicGenerationStatus;
		/// <summary>
		/// T1 to T5 and T6Period all use DbDataValidRange&lt;uint&gt;, so any limit on their values
		/// lives in the range container, not in this class.
		/// </summary>
		private DbDataValidRange<uint> m_t1;
		private DbDataValidRange<uint> m_t2;
		private DbDataValidRange<uint> m_t3;
		private DbDataValidRange<uint> m_t4;
		private DbDataValidRange<uint> m_t5;
		private DbDataValidRange<uint> m_t6Period;
		/// <summary>
		/// The increment, decrement and new pointer values use ushort ranges rather than the uint
		/// ones above. A value above 65535 therefore cannot be stored in them, whatever bounds the
		/// range sets.
		/// </summary>
		private DbDataValidRange<ushort> m_amountOfPtrIncrement;
		private DbDataValidRange<ushort> m_amountOfPtrDecrement;
		private DbDataValidRange<ushort> m_newPtrValue;
		private DbData<bool> m_newDataFlagStatus;
		#endregion

		#region Ctor / Dtor
		/// <summary>
		/// Every container is built with its parameterless constructor, so any starting bounds or
		/// allowed-value lists come from those types.
		/// </summary>
		public DbPtrInjection()
		{
			m_pointerSequence = new DbDataValidList<PointerSequenceId>();
			m_pointerSequenceAction = new DbDataValidList<PointerAction>();
			m_ptrSequenceGenerationStatus = new DbData<bool>();
			m_initCoolDownGenerationStatus = new DbData<bool>();
			m_periodicGenerationStatus = new DbData<bool>();
			m_t1 = new DbDataValidRange<uint>();
			m_t2 = new DbDataValidRange<uint>();
			m_t3 = new DbDataValidRange<uint>();
			m_t4 = new DbDataValidRange<uint>();
			m_t5 = new DbDataValidRange<uint>();
			m_t6Period = new DbDataValidRange<uint>();
			m_amountOfPtrIncrement = new DbDataValidRange<ushort>();
			m_amountOfPtrDecrement = new DbDataValidRange<ushort>();
			m_newPtrValue = new DbDataValidRange<ushort>();
			m_newDataFlagStatus = new DbData<bool>();
		}
		#endregion
		
		#region Public properties
		/// <summary>
		/// Get-only, so the container objects fixed in the constructor stay in place and callers
		/// edit their contents instead.
		/// </summary>
		public DbDataValidList<PointerSequenceId> PointerSequence
		{
			get { return m_pointerSequence; }
		}
		
		public DbDataValidList<PointerAction> PointerSequenceAction
		{
			get { return m_pointerSequenceAction; }
		}
		
		public DbData<bool> PtrSequenceGenerationStatus
		{
			get { return m_ptrSequenceGenerationStatus; }
		}
		
		public DbData<bool> InitCoolDownGenerationStatus
		{
			get { return m_initCoolDownGenerationStatus; }
		}
		
		public DbData<bool> PeriodicGenerationStatus
		{
			get { return m_periodicGenerationStatus; }
		}
		
		public DbDataValidRange<uint> T1
		{
			get { return m_t1; }
		}
		
		public DbDataValidRange<uint> T2
		{
			get { return m_t2; }
		}
		
		public DbDataValidRange<uint> T3
		{
			get { return m_t3; }
		}

		public DbDataValidRange<uint> T4
		{
			get { return m_t4; }
		}
		
		public DbDataValidRange<uint> T5
		{
			get { return m_t5; }
		}
		
		public DbDataValidRange<uint> T6Period
		{
			get { return m_t6Period; }
		}
		
		public DbDataValidRange<ushort> AmountOfPtrIncrement
		{
			get { return m_amountOfPtrIncrement; }
		}

		public DbDataValidRange<ushort> AmountOfPtrDecrement
		{
			get { return m_amountOfPtrDecrement; }
		}
		
		public DbDataValidRange<ushort> NewPtrValue
		{
			get { return m_newPtrValue; }
		}
		
		public DbData<bool> NewDataFlagStatus
		{
			get { return m_newDataFlagStatus; }
		}
		#endregion
		
		#region IDbPtrInjection interface properties
		/// <summary>
		/// Explicit interface members are reached only through an IDbPtrInjection reference. On a
		/// DbPtrInjection reference the same names resolve to the public getters above, which
		/// return the concrete types.
		/// </summary>
		IDbDataValidList<PointerSequenceId> IDbPtrInjection.PointerSequence
		{
			get { return m_pointerSequence; }
		}
		
		IDbDataValidList<PointerAction> IDbPtrInjection.PointerSequenceAction
		{
			get { return m_pointerSequenceAction; }
		}
		
		IDbData<bool> IDbPtrInjection.PtrSequenceGenerationStatus
		{
			get { return m_ptrSequenceGenerationStatus; }
		}
		
		IDbData<bool> IDbPtrInjection.InitCoolDownGenerationStatus
		{
			get { return m_initCoolDownGenerationStatus; }
		}
		
		IDbData<bool> IDbPtrInjection.PeriodicGenerationStatus
		{
			get { return m_periodicGenerationStatus; }
		}
		
		IDbDataValidRange<uint> IDbPtrInjection.T1
		{
			get { return m_t1; }
		}
		
		IDbDataValidRange<uint> IDbPtrInjection.T2
		{
			get { return m_t2; }
		}
		
		IDbDataValidRange<uint> IDbPtrInjection.T3
		{
			get { return m_t3; }
		}

		IDbDataValidRange<uint> IDbPtrInjection.T4
		{
			get { return m_t4; }
		}
		
		IDbDataValidRange<uint> IDbPtrInjection.T5
		{
			get { return m_t5; }
		}
		
		IDbDataValidRange<uint> IDbPtrInjection.T6Period
		{
			get { return m_t6Period; }
		}
		
		IDbDataValidRange<ushort> IDbPtrInjection.AmountOfPtrIncrement
		{
			get { return m_amountOfPtrIncrement; }
		}

		IDbDataValidRange<ushort> IDbPtrInjection.AmountOfPtrDecrement
		{
			get { return m_amountOfPtrDecrement; }
		}
		
		IDbDataValidRange<ushort> IDbPtrInjection.NewPtrValue
		{
			get { return m_newPtrValue; }
		}
		
		IDbData<bool> IDbPtrInjection.NewDataFlagStatus
		{
			get { return m_newDataFlagStatus; }
		}
		#endregion
	}
}
