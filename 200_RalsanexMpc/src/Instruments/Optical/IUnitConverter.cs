/*
 * Converts a numeric value from one KernosUnit to another.
 */
namespace Ralsanex.Mpc.Instruments.Optical
{
    public interface IUnitConverter
    {
        double ToUnit(double valueToConvert, KernosUnit originalUnit, KernosUnit newUnit);
    }
}
