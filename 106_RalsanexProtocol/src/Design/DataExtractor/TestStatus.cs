/*
 * Internal two-state flag for whether a test is enabled or disabled.
 */
namespace Ralsanex.Protocol.Design.DataExtractor
{
    internal enum TestStatus
    {
        Enabled,
        Disabled
    }
}
