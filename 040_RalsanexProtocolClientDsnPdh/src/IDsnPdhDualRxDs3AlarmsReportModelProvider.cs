/*
 * Supplies the two get-only DS3 statistic model IDs, one named Rx and one named Rx2, for the
 * dual-receiver DS3 alarms report.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxDs3AlarmsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      Ds3StatisticRxID
        {
            get;
        }

        Application.ModelServices.IModelID      Ds3StatisticRx2ID
        {
            get;
        }
    }
}
