/*
 * Pattern report view mode; WithoutUserPattern is 0, so it is the default.
 */
namespace Ralsanex.Protocol.Client.Pattern
{
    public enum PatternReportViewMode
    {
        WithoutUserPattern = 0,
        WithUserPatttern
    }
}
