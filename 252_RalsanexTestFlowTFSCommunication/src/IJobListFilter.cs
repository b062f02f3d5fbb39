/*
 * Declares settable filter state: two unassigned-operator flags and the current user's id.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface IJobListFilter
    {
        bool ShowUnassignedOperatorA { get; set; }
        bool ShowUnassignedOperatorB { get; set; }
        string CurrentUserId { get; set; }
    }
}
