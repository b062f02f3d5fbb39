/*
 * Holds a static AddCurrentFootprint method that takes no arguments and returns nothing.
 */
using System.Runtime;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    public class MTPMemoryUsage
    {
        public static void AddCurrentFootprint()
        {
        }
    }
}
