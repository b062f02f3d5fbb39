/*
 * Aggregate contract for the optic lane connector publisher: one object serves as model provider
 * for the laser on/off, lane alarms, single-port, frequency zoom-in, optical lane alarms and Cfp
 * screens. It is wired through setters for its controllers, browsers and per-lane publisher lists,
 * and is also initializable and activable.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFEthernetInterfaceTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// OpticLanesTx comes from two bases with different element types, so an implementer must
    /// implement at least one of them explicitly; OpticLanesRx and AuiLanesRx have one signature
    /// across their bases, so one property serves each.
    /// </summary>
    public interface IOpticLaneConnectorModelPublisher :
        IModelPublisher,
        IInitializable,
        IActivable,
        IMultiLaneLaserOnOffModelProvider,
        ILanesAlarmsErrorsModelProvider,
        ISinglePortInterfaceModelProvider,
        IFrequencyZoomInModelProvider,
        IOpticalXAuilaneInterfaceAlarmsModelProvider,
        ICfpModelProvider
    {
        ITAOpticLaneControllerTx OpticLaneControllerTX { set; }
        ITFConnectorBrowserTx TxOpticLaneConnectorBrowser { set; }
        /// <summary>
        /// Only RxOpticLaneConnectorBrowser and the three publisher lists can be read back; the
        /// other dependencies are write-only.
        /// </summary>
        ITFConnectorBrowserRx RxOpticLaneConnectorBrowser { get; set; }
        ITAOpticLaneControllerRx OpticLaneControllerRX { set; }
        IConnectorModelBrowser ConnectorModelBrowser { set; }

        ITFConnectorBrowserRx RxAuiLaneConnectorBrowser { set; }
        ITFEthernetInterfaceBrowser EthernetInterfaceBrowser { set; }
        IList<OpticLaneRxModelPublisher> OpticLaneRxModelPublisherList { get; set; }
        IList<AuiLaneRxModelPublisher> AuiLaneRxModelPublisherList { get; set; }
        IList<OpticLaneTxModelPublisher> OpticLaneTxModelPublisherList { get; set; }
        ITAModuleInventory ModuleInventoryBrowser { set; }
        bool LaneConnectorFramed { set; }
        
    }
}
