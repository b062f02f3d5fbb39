/*
 * Light source types, with Unknown first at the implicit value 0.
 */
namespace Ralsanex.CertificationOlts
{
    public enum SourceType
    {
        Unknown,
        Led,
        Laser
    }
}
