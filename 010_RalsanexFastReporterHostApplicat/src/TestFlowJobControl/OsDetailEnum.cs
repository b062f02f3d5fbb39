/*
 * An internal enum of three keys: Version is 0, OsType is 1 and Ram is 2.
 */
namespace Ralsanex.FastReporter.HostApplication.TestFlowJobControl
{
    enum OsDetailEnum
    {
        Version,
        OsType,
        Ram
    }
}
