/*
 * Three option scales, each numbered implicitly upward from zero.
 */
namespace Ralsanex.Otdr.Pmd
{
    public enum Sensitivity
    {
        Low,
        Medium,
        High,
    }

    public enum AccuracyLevel
    {
        Low,
        Standard,
        High,
    }

    public enum AcquisitionRecipeType
    {
        QuickCheck,
        Standard,
        Advanced,
    }
}
