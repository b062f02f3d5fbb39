/*
 * Holds a position inside a PDH multiplexing hierarchy (DS2/DS1 numbers within a DS3, or E3/E2/E1
 * time slots) in a TFDsnPdhPositionContainer, and keeps each position's editability and allowed
 * range in line with the chosen DsnPdhMapping. Both constructors build a fresh container and then
 * set the mapping. Setting the mapping fixes Min/Max for every position and marks each one
 * Editable or Unavailable. The database-object constructor then copies the stored positions in
 * through the interface setters. Each setter checks state and range before writing, and
 * PositionContainer returns the same container for reading the result.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    using System;
    using System.Collections.Generic;
    using DatabaseTypes;
    using FrameworkTypes.BaseApplication;
    using Ralsanex.Kernos.Framework.Core;

    /// <summary>
    /// Class containing utilities related to positions in a PDH hierarchy
    /// </summary>
    public class TFDsnPdhPositionUtil : ITFDsnPdhPositionUtil
    {
        /// <summary>
        /// Maps each position kind to the container's own range object, so loops over this
        /// dictionary change the container directly.
        /// </summary>
        private readonly IDictionary<TimeSlotType, DbDataValidRange<uint>> m_positionList;
        private readonly TFDsnPdhPositionContainer m_dbDataPosition;
        /// <summary>
        /// Lists, for each mapping, the positions the user may edit; every DsnPdhMapping member is
        /// a key, and single-level mappings and the Sts3/Stm1 ones list none. A value outside the
        /// enum would make the indexer in UpdateStates throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<DsnPdhMapping, IList<TimeSlotType>> MappingToSupportedPositions =
            new Dictionary<DsnPdhMapping, IList<TimeSlotType>>
            {
                {DsnPdhMapping.None, new List<TimeSlotType>()},
                {DsnPdhMapping.E4, new List<TimeSlotType>()},
                {DsnPdhMapping.E3, new List<TimeSlotType>()},
                {DsnPdhMapping.E2, new List<TimeSlotType>()},
                {DsnPdhMapping.E1, new List<TimeSlotType>()},
                {DsnPdhMapping.Ds3, new List<TimeSlotType>()},
                {DsnPdhMapping.Ds1, new List<TimeSlotType>()},
                {DsnPdhMapping.Sts3Dsn1c28, new List<TimeSlotType>()},
                {DsnPdhMapping.Sts3c28Dsn1, new List<TimeSlotType>()},
                {DsnPdhMapping.Sts3e28Dsn1, new List<TimeSlotType>()},
                {DsnPdhMapping.Stm1Dsn1c21, new List<TimeSlotType>()},

                {DsnPdhMapping.E4E3, new List<TimeSlotType>{TimeSlotType.E3TimeSlotInE4}},
                {DsnPdhMapping.E4E3E2, new List<TimeSlotType>{TimeSlotType.E3TimeSlotInE4, TimeSlotType.E2TimeSlotInE3}},
                {DsnPdhMapping. E4E3E2E1, new List<TimeSlotType>{TimeSlotType.E3TimeSlotInE4, TimeSlotType.E2TimeSlotInE3, TimeSlotType.E1TimeSlotInE2}},
                {DsnPdhMapping.E3E2, new List<TimeSlotType>{TimeSlotType.E2TimeSlotInE3}},
                {DsnPdhMapping.E3E2E1, new List<TimeSlotType>{TimeSlotType.E2TimeSlotInE3, TimeSlotType.E1TimeSlotInE2}},
                {DsnPdhMapping.E2E1, new List<TimeSlotType>{TimeSlotType.E1TimeSlotInE2}},

                {DsnPdhMapping.Ds3Ds1, new List<TimeSlotType>{ TimeSlotType.Ds2NumberInDs3, TimeSlotType.E1Ds1NumberInDs2}},
                {DsnPdhMapping.Ds3E1, new List<TimeSlotType>{ TimeSlotType.Ds2NumberInDs3, TimeSlotType.E1Ds1NumberInDs2}}
            };

        /// <summary>
        /// Constructor involving a dbObject
        /// </summary>
        /// <param name="dbObject">Database object</param>
        public TFDsnPdhPositionUtil(TFDsnPdhPositionContainer dbObject)
            : this(dbObject.Mapping.Value)
        {
            // For the two DS3 mappings only the DS numbers are copied; the setters still check
            // them, so a stored E1Ds1NumberInDs2 of 4 under Ds3E1 (max 3) is rejected.
            if (dbObject.Mapping.Value == DsnPdhMapping.Ds3Ds1 || dbObject.Mapping.Value == DsnPdhMapping.Ds3E1)
            {
                ((ITFDsnPdhPositionUtil)this).Ds2NumberInDs3 = dbObject.Ds2NumberInDs3.Value;
                ((ITFDsnPdhPositionUtil)this).E1Ds1NumberInDs2 = dbObject.E1Ds1NumberInDs2.Value;
                // Skips the E time-slot copies, which these mappings leave Unavailable.
                return;
            }

            // The state read here belongs to the new container and was set from the mapping by the
            // chained constructor; checking it first keeps the setter from rejecting positions the
            // mapping does not use, e.g. for E3E2 only E2TimeSlotInE3 is copied and the other two
            // stay 0.
            if (m_dbDataPosition.E3TimeSlotInE4.State == DataState.Editable)
                ((ITFDsnPdhPositionUtil)this).E3TimeSlotInE4 = dbObject.E3TimeSlotInE4.Value;

            if (m_dbDataPosition.E2TimeSlotInE3.State == DataState.Editable)
                ((ITFDsnPdhPositionUtil)this).E2TimeSlotInE3 = dbObject.E2TimeSlotInE3.Value;

            if (m_dbDataPosition.E1TimeSlotInE2.State == DataState.Editable)
                ((ITFDsnPdhPositionUtil)this).E1TimeSlotInE2 = dbObject.E1TimeSlotInE2.Value;
        }

        /// <summary>
        /// Constructor involving a mapping
        /// </summary>
        /// <param name="mapping">DS-N/PDH mapping info.</param>
        public TFDsnPdhPositionUtil(DsnPdhMapping mapping)
        {
            // A new container is always created; the database object given to the other
            // constructor is only read from, never kept.
            m_dbDataPosition = new TFDsnPdhPositionContainer();

            // Values are the container's field objects themselves, as the in-place Min/Max writes
            // through item.Value in UpdateValidRange require.
            m_positionList = new Dictionary<TimeSlotType, DbDataValidRange<uint>>
            {
                {TimeSlotType.Ds2NumberInDs3, m_dbDataPosition.Ds2NumberInDs3},
                {TimeSlotType.E1Ds1NumberInDs2, m_dbDataPosition.E1Ds1NumberInDs2},
                {TimeSlotType.E3TimeSlotInE4, m_dbDataPosition.E3TimeSlotInE4},
                {TimeSlotType.E2TimeSlotInE3, m_dbDataPosition.E2TimeSlotInE3},
                {TimeSlotType.E1TimeSlotInE2, m_dbDataPosition.E1TimeSlotInE2}
            };

            // Must come after m_positionList is built, since the mapping setter loops over it.
            Mapping = mapping;
        }

        #region ITFDsnPdhPositionUtil

        /// <summary>
        /// Explicit interface setters are reachable only through an ITFDsnPdhPositionUtil
        /// reference, hence the casts in the constructor; all five follow the same check-then-write
        /// pattern.
        /// </summary>
        uint ITFDsnPdhPositionUtil.Ds2NumberInDs3
        {
            set
            {
                // Hands an exception to Guard.Throw if the position is not Editable for the
                // current mapping or lies outside its Min..Max; the check runs before the value is
                // written.
                ValidateStateAndValidRange(m_dbDataPosition.Ds2NumberInDs3, value);
                m_dbDataPosition.Ds2NumberInDs3.Value = value;
            }
        }
        uint ITFDsnPdhPositionUtil.E1Ds1NumberInDs2
        {
            set
            {
                ValidateStateAndValidRange(m_dbDataPosition.E1Ds1NumberInDs2, value);
                m_dbDataPosition.E1Ds1NumberInDs2.Value = value;
            }
        }
        uint ITFDsnPdhPositionUtil.E3TimeSlotInE4
        {
            set
            {
                ValidateStateAndValidRange(m_dbDataPosition.E3TimeSlotInE4, value);
                m_dbDataPosition.E3TimeSlotInE4.Value = value;
            }
        }
        uint ITFDsnPdhPositionUtil.E2TimeSlotInE3
        {
            set
            {
                ValidateStateAndValidRange(m_dbDataPosition.E2TimeSlotInE3, value);
                m_dbDataPosition.E2TimeSlotInE3.Value = value;
            }
        }
        uint ITFDsnPdhPositionUtil.E1TimeSlotInE2
        {
            set
            {
                ValidateStateAndValidRange(m_dbDataPosition.E1TimeSlotInE2, value);
                m_dbDataPosition.E1TimeSlotInE2.Value = value;
            }
        }

        /// <summary>
        /// Returns the internal container itself, so callers see the positions, ranges and states
        /// set here.
        /// </summary>
        TFDsnPdhPositionContainer ITFDsnPdhPositionUtil.PositionContainer
        {
            get { return m_dbDataPosition; }
        }

        /// <summary>
        /// Keys for m_positionList and MappingToSupportedPositions, one per position field of the
        /// container.
        /// </summary>
        private enum TimeSlotType
        {
            Ds2NumberInDs3, E1Ds1NumberInDs2, E3TimeSlotInE4, E2TimeSlotInE3, E1TimeSlotInE2
        }
        #endregion

        #region Getters / Setters

        private DsnPdhMapping Mapping
        {
            // Changing the mapping resets everything tied to it: first the ranges, then the
            // states, which also zero the unused positions.
            set
            {
                // NOTE: we use SetReadOnly rather than SetReadWrite to avoid a race condition with the Find Signal algorithm, that is accessible through this class.
                m_dbDataPosition.Mapping.State = DataState.Editable;
                m_dbDataPosition.Mapping.Value = value;
                // The mapping is opened to Editable only around the write and is left Readonly
                // afterwards.
                m_dbDataPosition.Mapping.State = DataState.Readonly;
                UpdateValidRange();
                UpdateStates();
            }
        }

        /// <summary>
        /// Every position is first collapsed to 0..0, then only the positions used by the mapping
        /// get a real range; mappings with no case below (None, E4, E3, E2, E1, Ds3, Ds1 and the
        /// Sts3/Stm1 ones) keep all positions at 0..0.
        /// </summary>
        private void UpdateValidRange()
        {
            // Set range of all positions to 0 (i.e. an invalid position)
            foreach (var item in m_positionList)
            {
                item.Value.Min = 0;
                item.Value.Max = 0;
            }

            switch (m_dbDataPosition.Mapping.Value)
            {
                // Both DS3 mappings allow DS2 numbers 1 to 7; the second number goes up to 4 here
                // but only up to 3 for Ds3E1.
                case DsnPdhMapping.Ds3Ds1:
                    m_dbDataPosition.Ds2NumberInDs3.Min = 1;
                    m_dbDataPosition.Ds2NumberInDs3.Max = 7;
                    m_dbDataPosition.E1Ds1NumberInDs2.Min = 1;
                    m_dbDataPosition.E1Ds1NumberInDs2.Max = 4;
                    break;

                case DsnPdhMapping.Ds3E1:
                    m_dbDataPosition.Ds2NumberInDs3.Min = 1;
                    m_dbDataPosition.Ds2NumberInDs3.Max = 7;
                    m_dbDataPosition.E1Ds1NumberInDs2.Min = 1;
                    m_dbDataPosition.E1Ds1NumberInDs2.Max = 3;
                    break;

                // Each E level a mapping includes allows time slots 1 to 4; the shorter mappings
                // below set only the levels they contain, matching MappingToSupportedPositions.
                case DsnPdhMapping.E4E3E2E1:
                    m_dbDataPosition.E3TimeSlotInE4.Min = 1;
                    m_dbDataPosition.E3TimeSlotInE4.Max = 4;
                    m_dbDataPosition.E2TimeSlotInE3.Min = 1;
                    m_dbDataPosition.E2TimeSlotInE3.Max = 4;
                    m_dbDataPosition.E1TimeSlotInE2.Min = 1;
                    m_dbDataPosition.E1TimeSlotInE2.Max = 4;
                    break;

                case DsnPdhMapping.E4E3E2:
                    m_dbDataPosition.E3TimeSlotInE4.Min = 1;
                    m_dbDataPosition.E3TimeSlotInE4.Max = 4;
                    m_dbDataPosition.E2TimeSlotInE3.Min = 1;
                    m_dbDataPosition.E2TimeSlotInE3.Max = 4;
                    break;

                case DsnPdhMapping.E4E3:
                    m_dbDataPosition.E3TimeSlotInE4.Min = 1;
                    m_dbDataPosition.E3TimeSlotInE4.Max = 4;
                    break;

                case DsnPdhMapping.E3E2E1:
                    m_dbDataPosition.E2TimeSlotInE3.Min = 1;
                    m_dbDataPosition.E2TimeSlotInE3.Max = 4;
                    m_dbDataPosition.E1TimeSlotInE2.Min = 1;
                    m_dbDataPosition.E1TimeSlotInE2.Max = 4;
                    break;

                case DsnPdhMapping.E3E2:
                    m_dbDataPosition.E2TimeSlotInE3.Min = 1;
                    m_dbDataPosition.E2TimeSlotInE3.Max = 4;
                    break;

                case DsnPdhMapping.E2E1:
                    m_dbDataPosition.E1TimeSlotInE2.Min = 1;
                    m_dbDataPosition.E1TimeSlotInE2.Max = 4;
                    break;
            }
        }

        // Updates the "State" of the variables according to the values in the MappingToSupportedPositions Dictionary.
        // State determines whether user can edit variable.
        private void UpdateStates()
        {
            // Positions in the mapping's list become Editable; all others are reset to 0 and made
            // Unavailable, so their setters refuse every value, even 0, which fits their 0..0
            // range.
            IList<TimeSlotType> supportedPositions = MappingToSupportedPositions[m_dbDataPosition.Mapping.Value];
            foreach (var item in m_positionList)
            {
                if (supportedPositions.Contains(item.Key))
                {
                    item.Value.State = DataState.Editable;
                }
                else
                {
                    item.Value.Value = 0;
                    item.Value.State = DataState.Unavailable;
                }
            }
        }

        /// <summary>
        /// Checks the state and the valid range of the value to change.
        /// Throws if the attribute cannot be edited or the value is out of range.
        /// </summary>
        private static void ValidateStateAndValidRange(IDbDataValidRange<uint> dbDataValidRange, uint value)
        {
            if (dbDataValidRange.State != DataState.Editable)
            {
                Guard.Throw(new NonFatalInvalidOperationException("Cannot edit this attribute"));
            }
            // Min and Max are inclusive: with a range of 1..4, values 1 and 4 pass while 0 and 5
            // fail.
            if (value < dbDataValidRange.Min || value > dbDataValidRange.Max)
            {
                Guard.Throw(new NonFatalArgumentOutOfRangeException("value"));
            }
        }

        #endregion
    }
}
