using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public class TFSonetSdhHoPositionUtil : ITFSonetSdhHoPositionUtil
	{
	    /// <summary>
	    /// These are counts of STS-1 or AU-3 timeslots. Each SDH grouping level multiplies the
	    /// previous one by NUMBER_OF_AUxG_IN_AUxG.
	    /// </summary>
	    private const uint NUMBER_OF_STS1_IN_STS3 = 3;
	    private const uint NUMBER_OF_AU3_IN_AU1G = 3;
	    private const uint NUMBER_OF_AU3_IN_AU4G = 12;
	    private const uint NUMBER_OF_AU3_IN_AU16G = 48;
	    private const uint NUMBER_OF_AU3_IN_AU64G = 192;
	    private const uint NUMBER_OF_AUxG_IN_AUxG = 4;

		private readonly TFSonetSdhHoPositionContainer m_sonetSdhHoPositionContainer;

		public TFSonetSdhHoPositionUtil(TFSonetSdhHoPositionContainer dbObject)
			: this(dbObject.Rate.Value, dbObject.Ho.Value)
		{
			// The delegating constructor has already run, so the container exists and
			// SequentialValue is Editable unless the rate holds a single position. Going through the
			// interface setter reapplies the step and range checks and rederives A to E, so a
			// stored value that no longer fits this rate or container throws instead of being
			// copied in silently.
			if (m_sonetSdhHoPositionContainer.SequentialValue.State == DataState.Editable)
			{
				((ITFSonetSdhHoPositionUtil)this).SequentialValue = dbObject.SequentialValue.Value;
			}
		}

		public TFSonetSdhHoPositionUtil(RateType rate, HoType hoType)
		{
			m_sonetSdhHoPositionContainer = new TFSonetSdhHoPositionContainer();
			if (rate == RateType.None)
			{
				Guard.Throw(new NonFatalArgumentException("'rate' cannot be set to None"));
			}
		    if (hoType == HoType.None)
            {
                Guard.Throw(new NonFatalArgumentException("'hoType' cannot be set to None"));
            }
            // The standard and size checks run before any field is written, so a rejected pair
            // leaves no part of the container populated.
            if (SonetSdhUtil.IsSdh(rate)  != SonetSdhUtil.IsSdh(hoType)) 
            {
                Guard.Throw(new NonFatalArgumentException("'rate' parameter and 'hoType' are of different standard (SONET vs SDH)"));
            }
            // The container needs at least as many timeslots as it spans. This also keeps the
            // division for the sequential Max from producing 0.
            if (SonetSdhUtil.NbSts1Stm0Timeslots(rate) < SonetSdhUtil.NbSts1Stm0Timeslots(hoType))
            {
                Guard.Throw(new NonFatalArgumentException("'rate' too small to support 'hoType' container"));
            }

            // Each value is written while its state is Editable and then set to ReadOnly.
            // ValidateStateAndValidRange rejects any state other than Editable, so rate, ho and both
            // steps cannot be edited afterwards.
            m_sonetSdhHoPositionContainer.Rate.State = DataState.Editable;
			m_sonetSdhHoPositionContainer.Rate.Value = rate;
		    m_sonetSdhHoPositionContainer.Rate.State = DataState.Readonly;
		    m_sonetSdhHoPositionContainer.Ho.State = DataState.Editable;
			m_sonetSdhHoPositionContainer.Ho.Value = hoType;
		    m_sonetSdhHoPositionContainer.Ho.State = DataState.Readonly;

            m_sonetSdhHoPositionContainer.SequentialValueStep.State = DataState.Editable;     
		    m_sonetSdhHoPositionContainer.SequentialValueStep.Value = SonetSdhUtil.NbSts1Stm0Timeslots(hoType);
		    m_sonetSdhHoPositionContainer.SequentialValueStep.State = DataState.Readonly;

            m_sonetSdhHoPositionContainer.BValueStep.State = DataState.Editable;
            if (SonetSdhUtil.IsSonet(rate))
            {
                // For SONET, B counts groups of three timeslots, so a container spanning 12
                // timeslots may only start on B values 1, 5, 9 and so on (step 4). Sts1 is kept at
                // step 1 because a container under three timeslots would otherwise get a step of
                // 0, and the modulo in the B setter would then throw.
                m_sonetSdhHoPositionContainer.BValueStep.Value = (hoType == HoType.Sts1) ? 1 : SonetSdhUtil.NbSts1Stm0Timeslots(hoType) / NUMBER_OF_STS1_IN_STS3;
            }
            else
            {
                m_sonetSdhHoPositionContainer.BValueStep.Value = 1;  
            }
            m_sonetSdhHoPositionContainer.BValueStep.State = DataState.Readonly;

            m_sonetSdhHoPositionContainer.SequentialValue.State = DataState.Editable;
            m_sonetSdhHoPositionContainer.SequentialValue.Min = 1;
            // Max is the last timeslot where a whole container can start. With 48 timeslots in the
            // rate and 12 in the container, (47 / 12) * 12 + 1 = 37, which gives the starting
            // positions 1, 13, 25 and 37.
            m_sonetSdhHoPositionContainer.SequentialValue.Max = ((SonetSdhUtil.NbSts1Stm0Timeslots(rate) - 1) / SonetSdhUtil.NbSts1Stm0Timeslots(hoType)) * SonetSdhUtil.NbSts1Stm0Timeslots(hoType) + 1;
			m_sonetSdhHoPositionContainer.SequentialValue.Value = 1;
            // With only one possible position, the sequential value is locked, so its setter
            // throws an invalid-operation error.
            if (m_sonetSdhHoPositionContainer.SequentialValue.Min == m_sonetSdhHoPositionContainer.SequentialValue.Max)
            {
                m_sonetSdhHoPositionContainer.SequentialValue.State = DataState.Readonly;
            }

			// This must run after the sequential range and value are set, because the Min, Max and
			// Value of every index are derived from them.
			updateABCDE();
		}

		uint ITFSonetSdhHoPositionUtil.AValue { set { ValidateStateAndValidRange(m_sonetSdhHoPositionContainer.AValue, value); m_sonetSdhHoPositionContainer.AValue.Value = value; this.updateSequential(); } }
        uint ITFSonetSdhHoPositionUtil.BValue 
        { 
            set 
            {
                // The step check runs before the state and range check, so a misaligned value on a
                // read-only field is reported as a step error. Because value is unsigned, 0 - 1
                // wraps to uint.MaxValue; with a step of 1 this still passes here and is caught by
                // the range check.
                if (((value - 1) % m_sonetSdhHoPositionContainer.BValueStep.Value) != 0)
                {
                    Guard.Throw(new NonFatalArgumentException("B value does not respect B value step"));
                }
                ValidateStateAndValidRange(m_sonetSdhHoPositionContainer.BValue, value); 
                m_sonetSdhHoPositionContainer.BValue.Value = value; 
                this.updateSequential();
            } 
        }
        uint ITFSonetSdhHoPositionUtil.CValue { set { ValidateStateAndValidRange(m_sonetSdhHoPositionContainer.CValue, value); m_sonetSdhHoPositionContainer.CValue.Value = value; this.updateSequential(); } }
        uint ITFSonetSdhHoPositionUtil.DValue { set { ValidateStateAndValidRange(m_sonetSdhHoPositionContainer.DValue, value); m_sonetSdhHoPositionContainer.DValue.Value = value; this.updateSequential(); } }
        uint ITFSonetSdhHoPositionUtil.EValue { set { ValidateStateAndValidRange(m_sonetSdhHoPositionContainer.EValue, value); m_sonetSdhHoPositionContainer.EValue.Value = value; this.updateSequential(); } }
        uint ITFSonetSdhHoPositionUtil.SequentialValue 
        { 
            set 
            {
                // The sequential value must be a valid starting timeslot: 1 + k * step. With a
                // step of 12, the values 1, 13 and 25 pass and 2 fails.
                if (((value - 1) % m_sonetSdhHoPositionContainer.SequentialValueStep.Value) != 0)
                {
                    Guard.Throw(new NonFatalArgumentException("Sequential value does not respect sequential value step"));
                }
                ValidateStateAndValidRange(m_sonetSdhHoPositionContainer.SequentialValue, value); 
                m_sonetSdhHoPositionContainer.SequentialValue.Value = value; 
                updateABCDE();
            } 
        }
        TFSonetSdhHoPositionContainer ITFSonetSdhHoPositionUtil.PositionContainer { get { return m_sonetSdhHoPositionContainer; } }
        string ITFSonetSdhHoPositionUtil.HierarchicalPrintablePosition 
        { 
            get 
            {
                // Indices are listed from highest to lowest level, separated by ", ", and
                // Unavailable levels are left out. For example, C, B and A give "4, 1, 2".
                string st = "";

                if (m_sonetSdhHoPositionContainer.EValue.State != DataState.Unavailable)
                {
                    st = st + m_sonetSdhHoPositionContainer.EValue.Value + ", ";
                }
                if (m_sonetSdhHoPositionContainer.DValue.State != DataState.Unavailable)
                {
                    st = st + m_sonetSdhHoPositionContainer.DValue.Value + ", ";
                }
                if (m_sonetSdhHoPositionContainer.CValue.State != DataState.Unavailable)
                {
                    st = st + m_sonetSdhHoPositionContainer.CValue.Value + ", ";
                }
                if (m_sonetSdhHoPositionContainer.BValue.State != DataState.Unavailable)
                {
                    st = st + m_sonetSdhHoPositionContainer.BValue.Value + ", ";
                }
                if (m_sonetSdhHoPositionContainer.AValue.State != DataState.Unavailable)
                {
                    st = st + m_sonetSdhHoPositionContainer.AValue.Value;
                }
                
                return st;
            } 
        }
        string ITFSonetSdhHoPositionUtil.SequentialPrintablePosition { get { return m_sonetSdhHoPositionContainer.SequentialValue.Value.ToString(); } }

		// Validate that the attribute is editable and that the value is within its range
		private static void ValidateStateAndValidRange(IDbDataValidRange<uint> dbDataValidRange, uint value)
		{
			// The state is checked before the range, so a locked field reports an invalid
			// operation even when the value would be in range.
			if (dbDataValidRange.State != DataState.Editable)
			{
				Guard.Throw(new NonFatalInvalidOperationException("Cannot edit this attribute"));
			}
			if (value < dbDataValidRange.Min || value > dbDataValidRange.Max)
			{
				Guard.Throw(new NonFatalArgumentOutOfRangeException("value"));
			}
		}

		// Update AValue, BValue, CValue, DValue, EValue based in Sequential Value
		// Sequential value has been modified or rate has been modified
		private void updateABCDE()
		{
            if(SonetSdhUtil.IsSonet(m_sonetSdhHoPositionContainer.Ho.Value))
            {
                // SONET STS case

                // value A
                DbDataValidRange<uint> db = m_sonetSdhHoPositionContainer.AValue;
                // These comparisons rely on the numeric order of the RateType and HoType members.
                // Reordering or inserting enum members changes which indices apply.
                if ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Sts3e)
                {
                    // value A not supported by rate
                    db.State = DataState.Editable;
                    db.Min = 0;
                    db.Max = 0;
                    db.Value = 0;
                    // The rate carries no STS-3 grouping, so A is pinned at 0 and made read-only.
                    db.State = DataState.Readonly;
                }
                else if ((uint)m_sonetSdhHoPositionContainer.Ho.Value > (uint)HoType.Sts1)
                {
                    // value A not supported by high order size
                    db.State = DataState.Editable;
                    db.Min = 1;
                    db.Max = 1;
                    db.Value = 1;
                    // A container larger than Sts1 always starts at the first STS-1 of its group,
                    // so A is pinned at 1.
                    db.State = DataState.Readonly;
                }
                else
                {
                    // value A supported
                    db.State = DataState.Editable;
                    db.Min = 1;
                    db.Max = 3;
                    // A is the STS-1 position inside its group of three. Sequential 5 gives A = 4
                    // % 3 + 1 = 2 and B = 4 / 3 + 1 = 2. updateSequential reverses this: (2 - 1) +
                    // (2 - 1) * 3 + 1 = 5.
                    db.Value = (m_sonetSdhHoPositionContainer.SequentialValue.Value - 1) % NUMBER_OF_STS1_IN_STS3 + 1;
                }

                // value B
                db = m_sonetSdhHoPositionContainer.BValue;
                if ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Sts3e)
                {
                    // value B not supported by rate
                    db.State = DataState.Editable;
                    db.Min = 0;
                    db.Max = 0;
                    // Unavailable removes B from the hierarchical string. The ReadOnly states
                    // used elsewhere keep the index printed, with a fixed value.
                    db.State = DataState.Unavailable;
                }
                else
                {
                    // value B supported
                    db.State = DataState.Editable;
                    db.Min = 1;
                    // B's range comes from the sequential Max. A Max of 37 gives (36 / 3) + 1 =
                    // 13.
                    db.Max = (m_sonetSdhHoPositionContainer.SequentialValue.Max - 1) / NUMBER_OF_STS1_IN_STS3 + 1;
                    db.Value = (m_sonetSdhHoPositionContainer.SequentialValue.Value - 1) / NUMBER_OF_STS1_IN_STS3 + 1;
                    if (db.Min == db.Max)
                    {
                        db.State = DataState.Readonly;
                    }
                }

                // value C, D et E
                m_sonetSdhHoPositionContainer.CValue.State = DataState.Editable;
                m_sonetSdhHoPositionContainer.DValue.State = DataState.Editable;
                m_sonetSdhHoPositionContainer.EValue.State = DataState.Editable;

                m_sonetSdhHoPositionContainer.CValue.Value = 0;
                m_sonetSdhHoPositionContainer.CValue.Min = 0;
                m_sonetSdhHoPositionContainer.CValue.Max = 0;
                m_sonetSdhHoPositionContainer.DValue.Value = 0;
                m_sonetSdhHoPositionContainer.DValue.Min = 0;
                m_sonetSdhHoPositionContainer.DValue.Max = 0;
                m_sonetSdhHoPositionContainer.EValue.Value = 0;
                m_sonetSdhHoPositionContainer.EValue.Min = 0;
                m_sonetSdhHoPositionContainer.EValue.Max = 0;

                // SONET uses only A and B. C, D and E are zeroed before being marked
                // Unavailable, so updateSequential adds nothing for them.
                m_sonetSdhHoPositionContainer.CValue.State = DataState.Unavailable;
                m_sonetSdhHoPositionContainer.DValue.State = DataState.Unavailable;
                m_sonetSdhHoPositionContainer.EValue.State = DataState.Unavailable;
            }
            else
            {
                // SDH STM case

                // value A
                DbDataValidRange<uint> db = m_sonetSdhHoPositionContainer.AValue;
                // A is fixed at 0 when the rate is below Stm4 or when the container is larger than
                // Au3. It stays ReadOnly rather than Unavailable, so it still appears in the
                // printable form.
                if (((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm4) || ((uint)m_sonetSdhHoPositionContainer.Ho.Value > (uint)HoType.Au3))
                {
                    // value A not supported by rate or not supported by high order size
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Readonly;
                }
                else
                {
                    // value A supported 
                    db.State = DataState.Editable;
                    db.Min = 1;
                    db.Max = 3;
                    db.Value = (m_sonetSdhHoPositionContainer.SequentialValue.Value - 1) % NUMBER_OF_STS1_IN_STS3 + 1;
                }

                // value B
                db = m_sonetSdhHoPositionContainer.BValue;
                if ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm1e)
                {
                    // value B is not supported by rate
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Unavailable;
                }
                else if ((uint)m_sonetSdhHoPositionContainer.Ho.Value > (uint)HoType.Au4)
                {
                    // value B is not supported by high order size
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Readonly;
                }
                else
                {
                    // value B supported
                    db.State = DataState.Editable;
                    db.Min = 1;
                    // 1 to 4 on the rates that hold four AUG-1, fixed at 1 on the rate that holds one. It stays
                    // Editable there, as do C to E: the AU Number keypad writes every level from the highest down,
                    // so a Readonly level above an editable one would refuse the input.
                    db.Max = ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm4) ? 1 : NUMBER_OF_AUxG_IN_AUxG;
                    // Each SDH index is a base-4 digit over AU-3 units of sizes 3, 12, 48 and 192.
                    // Sequential 38 gives A = 2, B = 1, C = 4 and D = 1. Going back: 1 + 0 + 3 *
                    // 12 + 0 + 1 = 38.
                    db.Value = ((m_sonetSdhHoPositionContainer.SequentialValue.Value - 1) / NUMBER_OF_AU3_IN_AU1G) % NUMBER_OF_AUxG_IN_AUxG + 1;
                }

                // value C
                db = m_sonetSdhHoPositionContainer.CValue;
                // Each SDH level, from B to E, follows the same pattern: Unavailable when the
                // rate lacks that grouping, ReadOnly 0 when the container spans the whole
                // grouping, and editable from 1 to 4 on the rates that hold four of it, fixed at 1 on
                // the rate that holds one.
                if ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm4)
                {
                    // value C is not supported by rate
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Unavailable;
                }
                else if ((uint)m_sonetSdhHoPositionContainer.Ho.Value > (uint)HoType.Au44c)
                {
                    // value C is not supported by high order size
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Readonly;
                }
                else
                {
                    // value C supported
                    db.State = DataState.Editable;
                    db.Min = 1;
                    db.Max = ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm16) ? 1 : NUMBER_OF_AUxG_IN_AUxG;
                    db.Value = ((m_sonetSdhHoPositionContainer.SequentialValue.Value - 1) / NUMBER_OF_AU3_IN_AU4G) % NUMBER_OF_AUxG_IN_AUxG + 1;
                }

                // value D
                db = m_sonetSdhHoPositionContainer.DValue;
                if ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm16)
                {
                    // value D is not supported by rate
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Unavailable;
                }
                else if ((uint)m_sonetSdhHoPositionContainer.Ho.Value > (uint)HoType.Au416c)
                {
                    // value D is not supported by high order size
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Readonly;
                }
                else
                {
                    // value D supported
                    db.State = DataState.Editable;
                    db.Min = 1;
                    db.Max = ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm64) ? 1 : NUMBER_OF_AUxG_IN_AUxG;
                    db.Value = ((m_sonetSdhHoPositionContainer.SequentialValue.Value - 1) / NUMBER_OF_AU3_IN_AU16G) % NUMBER_OF_AUxG_IN_AUxG + 1;
                }

                // value E
                db = m_sonetSdhHoPositionContainer.EValue;
                if ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm64)
                {
                    // value E is not supported by rate
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Unavailable;
                }
                else if ((uint)m_sonetSdhHoPositionContainer.Ho.Value > (uint)HoType.Au464c)
                {
                    // value E is not supported by high order size
                    db.State = DataState.Editable;
                    db.Value = 0;
                    db.Min = 0;
                    db.Max = 0;
                    db.State = DataState.Readonly;
                }
                else
                {
                    // value E supported
                    db.State = DataState.Editable;
                    db.Min = 1;
                    db.Max = ((uint)m_sonetSdhHoPositionContainer.Rate.Value < (uint)RateType.Stm256) ? 1 : NUMBER_OF_AUxG_IN_AUxG;
                    db.Value = ((m_sonetSdhHoPositionContainer.SequentialValue.Value - 1) / NUMBER_OF_AU3_IN_AU64G) % NUMBER_OF_AUxG_IN_AUxG + 1;
                }
            }
		} 

		// Update Sequential Value based in ABCDE value
		// AValue, BValue, CValue, DValue or EValue has been modified
		private void updateSequential()
		{
            if (SonetSdhUtil.IsSonet(m_sonetSdhHoPositionContainer.Ho.Value))
            {
                // SONET STS case
                m_sonetSdhHoPositionContainer.SequentialValue.Value = 0;
                // An index holding 0 adds nothing. Indices of 1 or more contribute (value - 1)
                // times their unit size, and the final + 1 turns the zero-based sum back into a
                // one-based timeslot.
                if (m_sonetSdhHoPositionContainer.AValue.Value > 0) { m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + m_sonetSdhHoPositionContainer.AValue.Value - 1; }
                if (m_sonetSdhHoPositionContainer.BValue.Value > 0) { m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + (m_sonetSdhHoPositionContainer.BValue.Value - 1) * NUMBER_OF_STS1_IN_STS3; }
                m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + 1;
            }
            else
            {
                // SDH STM case
                m_sonetSdhHoPositionContainer.SequentialValue.Value = 0;
                if (m_sonetSdhHoPositionContainer.AValue.Value > 0) { m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + m_sonetSdhHoPositionContainer.AValue.Value - 1; }
                if (m_sonetSdhHoPositionContainer.BValue.Value > 0) { m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + (m_sonetSdhHoPositionContainer.BValue.Value - 1) * NUMBER_OF_AU3_IN_AU1G; }
                if (m_sonetSdhHoPositionContainer.CValue.Value > 0) { m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + (m_sonetSdhHoPositionContainer.CValue.Value - 1) * NUMBER_OF_AU3_IN_AU4G; }
                if (m_sonetSdhHoPositionContainer.DValue.Value > 0) { m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + (m_sonetSdhHoPositionContainer.DValue.Value - 1) * NUMBER_OF_AU3_IN_AU16G; }
                if (m_sonetSdhHoPositionContainer.EValue.Value > 0) { m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + (m_sonetSdhHoPositionContainer.EValue.Value - 1) * NUMBER_OF_AU3_IN_AU64G; }
                m_sonetSdhHoPositionContainer.SequentialValue.Value = m_sonetSdhHoPositionContainer.SequentialValue.Value + 1;
            }
		}

	}
}
