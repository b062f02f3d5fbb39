using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.CD
{
    /// <summary>
    /// A chromatic dispersion measure taken from one end of the fiber by the CD/PMD module; its relative group delays
    /// are analysed by Ralsanex.Otdr.SignalProcessing.CDAnalysis.
    /// </summary>
    public class SingleEndedCD : CDMeasure
    {
    }
}
