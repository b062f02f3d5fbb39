/*
 * Lists the orderings available: by ID, by event, or none.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public enum SortingMode
    {
        ID,
        Event,
        None
    }
}
