/*
 * Supplies the one get-only E1 statistic model ID for the E1 alarms report. The dual-receiver
 * variant declares this ID plus an Rx2 one.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter.UnitBasedErrors;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE1AlarmsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      E1StatisticRxID
        {
            get;
        }
    }
}
