/*
 * Named constraint kinds with fixed numeric values; None is zero, the enum's default.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public enum Constraint
    {
        None = 0,
        AllTestsMustBeDone = 1,
        AllTestsMustBePass = 2,
        NoTestIsFail = 3,
        NoTestIsUnkown = 4
    }
}
