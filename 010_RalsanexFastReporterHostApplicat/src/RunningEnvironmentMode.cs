/*
 * A three-value enum; Production is 0, so a field that is never set reads as Production.
 */
namespace Ralsanex.FastReporter.HostApplication
{
    enum RunningEnvironmentMode
    {
        Production,
        Development,
        Unknown
    }
}
