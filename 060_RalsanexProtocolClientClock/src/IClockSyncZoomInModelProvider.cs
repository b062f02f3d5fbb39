/*
 * Declares a model provider contract that carries the model identifiers for TestOperation,
 * TxStatistic, RxStatistic and GlobalAlarmErrorStatistic.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncZoomInModelProvider : IModelProvider
    {
        IModelID TestOperationID { get; set; }

        IModelID TxStatisticID { get; set; }

        /// <summary>
        /// Unlike the other three identifiers, this one has only a getter, so callers can read it
        /// but cannot assign it through this interface.
        /// </summary>
        IModelID GlobalAlarmErrorStatisticID { get; }

        IModelID RxStatisticID { get; set; }
    }
}
