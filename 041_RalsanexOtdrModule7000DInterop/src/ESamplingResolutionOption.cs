/*
 * Two sampling resolution options, automatic as 0 and custom as 1.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum ESamplingResolutionOption
    {
        AutomaticSamplingResolution,
        CustomSamplingResolution
    }
}
