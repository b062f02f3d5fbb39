/*
 * An internal single-method contract: a parameterless, void UpdateFileMatchingData call.
 */
namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching
{
    interface IFileMatchingRuleUpdate
    {
        void UpdateFileMatchingData();
    }
}
