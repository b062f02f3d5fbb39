/*
 * Set-only uint positions for each nesting step, with the resulting TFDsnPdhPositionContainer read
 * back through PositionContainer. The setters match the container's ranged fields but not Mapping.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITFDsnPdhPositionUtil
    {
        #region Properties

        uint Ds2NumberInDs3 { set; }

        uint E1Ds1NumberInDs2 { set; }

        uint E3TimeSlotInE4 { set; }

        uint E2TimeSlotInE3 { set; }

        uint E1TimeSlotInE2 { set; }

        TFDsnPdhPositionContainer PositionContainer { get; }

        #endregion

    }

}
