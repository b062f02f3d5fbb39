/*
 * Contract for obtaining an AvsConfigurationInfo from an implementer's own source.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IAvsConfigurationSource
    {
        AvsConfigurationInfo GetAvsConfigurationFromSource();
    }
}
