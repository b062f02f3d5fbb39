/*
 * Declares ManagedAnalysis as a static class that holds no members.
 */
namespace Ralsanex.Fip.SignalProcessing
{
    public static class ManagedAnalysis
    {
    }


}
