/*
 * Column positions 0 to 15 of the event table in the Excel export, with A-to-B and B-to-A pairs
 * each followed by verdicts.
 */
namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    public enum EventTableInformation
    {
        Type = 0,
        MeasurementId = 1,
        Number = 2,
        SsNumber = 3,
        LengthAB = 4,
        LengthBA = 5,
        AvgAtt = 6,
        AvgAttVerdict = 7,
        AvgLoss=8,
        AvgLossVerdict=9,
        Cumul=10,
        LossAB=11,
        LossABVerdict = 12,
        LossBA=13,
        LossBAVerdict=14,
        Description=15
    }
}
