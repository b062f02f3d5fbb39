/*
 * Chooses whether a report includes all traces or only the current one.
 */
namespace Ralsanex.Catalog.Otdr.Configurations
{
    public enum ReportIncludeTrace
    {
        All,
        Current
    }
}
