/*
 * Reports the network as down whenever the shared network availability handler says it is not
 * online.
 */
using Ralsanex.TestFlow.Utility.Network;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public static class TFSCommonUtils
    {
        public static bool IsNetworkDown()
        {
            if (!Utility.Network.NetworkAvailabilityHandler.Instance.IsOnline)
            {
                return true;
            }
            return false;
        }
        
    }
}
