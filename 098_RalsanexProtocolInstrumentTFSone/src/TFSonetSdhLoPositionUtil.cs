using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Builds and edits a low-order position container from its K, L and M digits (ITU-T G.707 numbering).
	/// SDH in an AU-4: K is the TUG-3 (1 to 3), L the TUG-2 in it (1 to 7), M the TU in the TUG-2 (TU-11: 1 to 4,
	/// TU-12: 1 to 3, TU-2: 1); a TU-3 has K alone. SDH in an AU-3 has no TUG-3, so K does not apply. SONET in an
	/// STS-1: L is the VT group (1 to 7) and M the VT in the group (VT1.5: 1 to 4, VT2: 1 to 3, VT6: 1).
	/// A digit that does not apply is Unavailable and holds 0; a digit with a single value is read-only.
	/// </summary>
	public class TFSonetSdhLoPositionUtil : ITFSonetSdhLoPositionUtil
	{
		private const uint NUMBER_OF_TUG3_IN_VC4 = 3;
		private const uint NUMBER_OF_TUG2_IN_TUG3 = 7;

		private readonly TFSonetSdhLoPositionContainer m_sonetSdhLoPositionContainer;

		public TFSonetSdhLoPositionUtil(TFSonetSdhLoPositionContainer dbObject)
			: this(dbObject.Ho.Value, dbObject.Lo.Value)
		{
			// The stored digits go through the setters, so a value that does not fit this path type throws.
			if (m_sonetSdhLoPositionContainer.KValue.State == DataState.Editable)
				((ITFSonetSdhLoPositionUtil)this).KValue = dbObject.KValue.Value;
			if (m_sonetSdhLoPositionContainer.LValue.State == DataState.Editable)
				((ITFSonetSdhLoPositionUtil)this).LValue = dbObject.LValue.Value;
			if (m_sonetSdhLoPositionContainer.MValue.State == DataState.Editable)
				((ITFSonetSdhLoPositionUtil)this).MValue = dbObject.MValue.Value;
		}

		public TFSonetSdhLoPositionUtil(HoType hoType, LoType loType)
		{
			m_sonetSdhLoPositionContainer = new TFSonetSdhLoPositionContainer();
			if (hoType == HoType.None)
			{
				Guard.Throw(new NonFatalArgumentException("'hoType' cannot be set to None"));
			}
			if (loType == LoType.None)
			{
				Guard.Throw(new NonFatalArgumentException("'loType' cannot be set to None"));
			}
			if (SonetSdhUtil.IsSdh(hoType) != SonetSdhUtil.IsSdh(loType))
			{
				Guard.Throw(new NonFatalArgumentException("'hoType' parameter and 'loType' are of different standard (SONET vs SDH)"));
			}
			bool inAu4 = hoType == HoType.Au4;
			if (!(hoType == HoType.Sts1 || hoType == HoType.Au3 || inAu4) || (loType == LoType.Tu3 && !inAu4))
			{
				Guard.Throw(new NonFatalArgumentException("'hoType' cannot carry 'loType'"));
			}

			m_sonetSdhLoPositionContainer.Ho.Value = hoType;
			m_sonetSdhLoPositionContainer.Lo.Value = loType;

			// K: the TUG-3 of an AU-4 only.
			SetRange(m_sonetSdhLoPositionContainer.KValue, inAu4 ? NUMBER_OF_TUG3_IN_VC4 : 0);
			// L: the TUG-2 or VT group, absent for a TU-3.
			SetRange(m_sonetSdhLoPositionContainer.LValue, loType == LoType.Tu3 ? 0 : NUMBER_OF_TUG2_IN_TUG3);
			// M: the tributary in its TUG-2 or VT group.
			SetRange(m_sonetSdhLoPositionContainer.MValue, NbTributariesInGroup(loType));
		}

		uint ITFSonetSdhLoPositionUtil.KValue { set { ValidateStateAndValidRange(m_sonetSdhLoPositionContainer.KValue, value); m_sonetSdhLoPositionContainer.KValue.Value = value; } }
		uint ITFSonetSdhLoPositionUtil.LValue { set { ValidateStateAndValidRange(m_sonetSdhLoPositionContainer.LValue, value); m_sonetSdhLoPositionContainer.LValue.Value = value; } }
		uint ITFSonetSdhLoPositionUtil.MValue { set { ValidateStateAndValidRange(m_sonetSdhLoPositionContainer.MValue, value); m_sonetSdhLoPositionContainer.MValue.Value = value; } }

		TFSonetSdhLoPositionContainer ITFSonetSdhLoPositionUtil.PositionContainer { get { return m_sonetSdhLoPositionContainer; } }

		/// <summary>
		/// The applicable digits from K to M joined by ", ", as the keyboards read them, for example "2, 5, 3" for a
		/// TU-12 in an AU-4, "5, 3" for a VT2 and "2" for a TU-3.
		/// </summary>
		string ITFSonetSdhLoPositionUtil.PrintablePosition
		{
			get
			{
				string st = "";
				foreach (DbDataValidRange<uint> db in new[] { m_sonetSdhLoPositionContainer.KValue, m_sonetSdhLoPositionContainer.LValue, m_sonetSdhLoPositionContainer.MValue })
				{
					if (db.State != DataState.Unavailable)
					{
						st = st.Length == 0 ? db.Value.ToString() : st + ", " + db.Value;
					}
				}
				return st;
			}
		}

		// Number of tributaries of this type in a TUG-2 or VT group (0 for a TU-3, which has no group).
		private static uint NbTributariesInGroup(LoType loType)
		{
			switch (loType)
			{
				case LoType.Vt15:
				case LoType.Tu11:
					return 4;
				case LoType.Vt2:
				case LoType.Tu12:
					return 3;
				case LoType.Vt6:
				case LoType.Tu2:
					return 1;
				default:
					return 0;
			}
		}

		// A digit of 1 to max starting at 1: editable, read-only when max is 1, not applicable when max is 0.
		private static void SetRange(DbDataValidRange<uint> db, uint max)
		{
			db.State = DataState.Editable;
			db.Min = max == 0 ? 0 : 1u;
			db.Max = max;
			db.Value = db.Min;
			if (max == 0)
			{
				db.State = DataState.Unavailable;
			}
			else if (max == 1)
			{
				db.State = DataState.Readonly;
			}
		}

		// Validate that the attribute is editable and that the value is within its range
		private static void ValidateStateAndValidRange(IDbDataValidRange<uint> dbDataValidRange, uint value)
		{
			if (dbDataValidRange.State != DataState.Editable)
			{
				Guard.Throw(new NonFatalInvalidOperationException("Cannot edit this attribute"));
			}
			if (value < dbDataValidRange.Min || value > dbDataValidRange.Max)
			{
				Guard.Throw(new NonFatalArgumentOutOfRangeException("value"));
			}
		}
	}
}
