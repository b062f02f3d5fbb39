/*
 * Public entry point that hands out the trial extensions, backed by a new RenewalManager on each
 * call.
 */
namespace Ralsanex.Kernos.Licensing.Extensions
{
    public static class ExtensionsFactory
    {
        public static ITrialExtensions GetTrialExtensions()
        {
            return RenewalManager.Create();
        }
    }
}
