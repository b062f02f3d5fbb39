namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Supplies the two get-only DS1 statistic model IDs used by the dual-receiver DS1 errors
    /// report, one named Rx and one named Rx2.
    /// </summary>
    public interface IDsnPdhDualRxDs1ErrorsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      Ds1StatisticRxID
        {
            get;
        }

        Application.ModelServices.IModelID      Ds1StatisticRx2ID
        {
            get;
        }
    }
}
