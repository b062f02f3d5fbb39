/*
 * Lists five numbered HRD states, with conflict variants of New and Active.
 */
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public enum HrdcStatus
    {
        New = 0,
        NewInConflict = 1,
        Active = 2,
        Removed = 3,
        ActiveInConflict = 4
    }
}
