/*
 * Declares a view contract that only receives values: a presenter pushes the receive and transmit
 * mappings and the transmission direction into it.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Interface for the visual aspect of the BaseDecoupledPhysicalInterfaceConfigurationControlReport
    /// </summary>
    public interface IBaseDecoupledPhysicalInterfaceConfigurationControlReportView : IApplicationViewContent
    {
        DsnPdhMapping RxMapping { set; }
        DsnPdhMapping TxMapping { set; }
        /// <summary>
        /// Set-only, so this view never hands a direction back.
        /// </summary>
        TransmissionDirection TransmissionDirection { set; }
    }
}
