/*
 * Declares a view contract where a presenter pushes in the title and the receive and transmit
 * mappings, and reads the transmission direction back.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Interface for the visual aspect of the BaseDecoupledPhysicalInterfaceConfigurationControl
    /// </summary>
    public interface IBaseDecoupledPhysicalInterfaceConfigurationControlView : IApplicationViewContent
    {
        string TitleText { set; }
        DsnPdhMapping RxMapping { set; }
        DsnPdhMapping TxMapping { set; }
        /// <summary>
        /// Get-only here, the reverse of the report view, where the direction is only set.
        /// </summary>
        TransmissionDirection TransmissionDirection { get;}
    }
}
