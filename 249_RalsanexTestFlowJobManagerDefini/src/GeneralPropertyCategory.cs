/*
 * Categories a general property can be filed under; Default is the zero value.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public enum GeneralPropertyCategory
    {
        Default,
        Custom,
        Test,
        Environment,
        Poi,
        Result
    }
}
