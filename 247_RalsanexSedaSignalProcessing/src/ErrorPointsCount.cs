/*
 * Counts three kinds of error points (saturated, low-power and shaked SOP) and reports their
 * total.
 */
namespace Ralsanex.Seda.SignalProcessing;

public class ErrorPointsCount
{
    public ErrorPointsCount()
    {
        Clear();
    }
    
    public int saturatedPointsCount { get; set; }
    public int lowPowerPointsCount { get; set; }
    public int shakedSOPCount { get; set; }
    
    public void Clear()
    {
        saturatedPointsCount = 0;
        lowPowerPointsCount = 0;
        shakedSOPCount = 0;
    }
    
    public int GetErrorPointsCount()
    {
        // The constructor calls Clear, so a new instance totals zero.
        return saturatedPointsCount + lowPowerPointsCount + shakedSOPCount;
    }
}
