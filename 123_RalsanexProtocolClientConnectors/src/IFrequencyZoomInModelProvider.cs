/*
 * Model contract for frequency zoom-in: an ID and operation pair for the IncDec size setting,
 * another pair for Tx frequency injection, and one receive provider per lane.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    // MUST BE COERENT WITH OpticLaneConnectorModelPublisher!!!
    public interface IFrequencyZoomInModelProvider : IModelProvider
    {
        IDbIncDecSizeSettingCtrl IncDecSizeSettingsOperation { get; }
        IModelID IncDecSizeSettingsID { get; }
        /// <summary>
        /// IOpticLaneConnectorModelPublisher inherits this and
        /// IOpticalXAuilaneInterfaceAlarmsModelProvider, which declare the same AuiLanesRx
        /// signature, so one property satisfies both.
        /// </summary>
        List<IFrequencyZoomInInterfaceAuiLaneModelProvider> AuiLanesRx { get; }
        IModelID AuiLaneControllerFrequencyInjectionTxID { get; }
        IDbAuiLaneControllerFrequencyInjectionTxCtrl AuiLaneControllerFrequencyInjectionTXOperation { get; }
    }
}
