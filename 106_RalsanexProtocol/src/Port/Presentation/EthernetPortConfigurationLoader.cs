/*
 * Sets how six on/off status fields of the Ethernet port page model are formatted. The constructor
 * stores the globalization services and a confirmation service. LoadConfiguration casts each
 * status element to BoolModelElement. It then gives each element its own
 * EnabledDisabledBoolFormatter, built from those globalization services.
 */
namespace Ralsanex.Protocol.Port.Presentation
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;

    /// <summary>
    /// Configuration Loader for Ethernet Port page.
    /// </summary>
    public class EthernetPortConfigurationLoader : IConfigurationLoader<EthernetPortPageModel, ProtocolInstrument>
    {
        #region Data Members
        
        IOperationConfirmation m_confirmation;
        #endregion
        #region Accessors
        
        private IGlobalizationServices GlobalizationServices { get; set; }

        #endregion
        #region Constructors
        /// <summary>
        /// EthernetPortConfigurationLoader constructor.
        /// </summary>
        /// <param name="operationConfirmation">Service to provide user confirmation for activating some commands.</param>
        /// <param name="globalizationServices"> Service provider for getting culture info.</param>
        public EthernetPortConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            // A null globalization service throws here at construction, while a null confirmation
            // service is accepted.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            GlobalizationServices = globalizationServices;
            m_confirmation = operationConfirmation;
        }
        #endregion
        #region IConfigurationLoader<EthernetPortPageModel,ProtocolInstrument> Members

        /// <summary>
        /// Callable only through the interface. Each cast throws InvalidCastException if the page
        /// model supplies an element that is not a BoolModelElement.
        /// </summary>
        void IConfigurationLoader<EthernetPortPageModel, ProtocolInstrument>.LoadConfiguration(EthernetPortPageModel pageModel)
        {
            ((BoolModelElement)pageModel.InterfaceIDStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((BoolModelElement)pageModel.AutoNegotiationStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((BoolModelElement)pageModel.DHCPStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((BoolModelElement)pageModel.GatewayStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((BoolModelElement)pageModel.Vlan2EligibleBitStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((BoolModelElement)pageModel.Vlan1EligibleBitStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
        }

        #endregion
    }
}
