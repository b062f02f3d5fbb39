using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The connector and HOP/LOP receive members of the model providers that ISonetSdhBertThroughScenarioPresentationModelPublisher
    /// extends and that the base publishers do not serve: each is the connector or SONET/SDH feature publisher's own,
    /// as the holder properties ConnectorTxRxSetupModelProvider and HopLopRxInterfaceConfigurationModelProvider hand out.
    /// </summary>
    // Declared nowhere: the interface names the two model providers as bases, and the class serves only the holders.
    sealed partial class SonetSdhBertThroughScenarioPresentationModelPublisher
    {
        IModelID IConnectorRxSetupModelProvider.ConnectorInterfaceCorrelatorRxID
        {
            get { return ((IConnectorRxSetupModelProvider)ConnectorModelPublisher).ConnectorInterfaceCorrelatorRxID; }
        }
        IDbConnectorSetupCtrl IConnectorRxSetupModelProvider.ConnectorSetupRxOperation
        {
            get { return ((IConnectorRxSetupModelProvider)ConnectorModelPublisher).ConnectorSetupRxOperation; }
        }
        IModelID IConnectorRxSetupModelProvider.ElectricalConnectorSetupRxID
        {
            get { return ((IConnectorRxSetupModelProvider)ConnectorModelPublisher).ElectricalConnectorSetupRxID; }
        }
        IDbElecConnConfigurationRxCtrl IConnectorRxSetupModelProvider.ElectricalConnectorSetupRxOperation
        {
            get { return ((IConnectorRxSetupModelProvider)ConnectorModelPublisher).ElectricalConnectorSetupRxOperation; }
        }
        IDbInterfaceSetupCtrl IConnectorRxSetupModelProvider.InterfaceSetupRxOperation
        {
            get { return ((IConnectorRxSetupModelProvider)ConnectorModelPublisher).InterfaceSetupRxOperation; }
        }
        IModelID IConnectorRxSetupModelProvider.OpticalConnectorSetupRxID
        {
            get { return ((IConnectorRxSetupModelProvider)ConnectorModelPublisher).OpticalConnectorSetupRxID; }
        }
        IDbOpConnConfigurationRxCtrl IConnectorRxSetupModelProvider.OpticalConnectorSetupRxOperation
        {
            get { return ((IConnectorRxSetupModelProvider)ConnectorModelPublisher).OpticalConnectorSetupRxOperation; }
        }
        IModelID IConnectorSignalAutoDetectRxModelProvider.ElectricalConnectorSignalAutoDetectStatisticRxID
        {
            get { return ((IConnectorSignalAutoDetectRxModelProvider)ConnectorModelPublisher).ElectricalConnectorSignalAutoDetectStatisticRxID; }
        }
        IModelID IConnectorTxSetupModelProvider.ConnectorInterfaceCorrelatorTxID
        {
            get { return ((IConnectorTxSetupModelProvider)ConnectorModelPublisher).ConnectorInterfaceCorrelatorTxID; }
        }
        IDbConnectorSetupCtrl IConnectorTxSetupModelProvider.ConnectorSetupTxOperation
        {
            get { return ((IConnectorTxSetupModelProvider)ConnectorModelPublisher).ConnectorSetupTxOperation; }
        }
        IModelID IConnectorTxSetupModelProvider.ElectricalConnectorSetupTxID
        {
            get { return ((IConnectorTxSetupModelProvider)ConnectorModelPublisher).ElectricalConnectorSetupTxID; }
        }
        IDbElecConnConfigurationTxCtrl IConnectorTxSetupModelProvider.ElectricalConnectorSetupTxOperation
        {
            get { return ((IConnectorTxSetupModelProvider)ConnectorModelPublisher).ElectricalConnectorSetupTxOperation; }
        }
        IDbInterfaceSetupCtrl IConnectorTxSetupModelProvider.InterfaceSetupTxOperation
        {
            get { return ((IConnectorTxSetupModelProvider)ConnectorModelPublisher).InterfaceSetupTxOperation; }
        }
        IModelID IConnectorTxSetupModelProvider.OpticalConnectorSetupTxID
        {
            get { return ((IConnectorTxSetupModelProvider)ConnectorModelPublisher).OpticalConnectorSetupTxID; }
        }
        IDbElecConnInjectionCtrl IDbElectFrequencyTxModelDependenciesProvider.ElectricalConnectorInjectionTxCtrl
        {
            get { return ((IDbElectFrequencyTxModelDependenciesProvider)ConnectorModelPublisher).ElectricalConnectorInjectionTxCtrl; }
        }
        IModelID IDbElectFrequencyTxModelDependenciesProvider.ElectricalConnectorInjectionTxID
        {
            get { return ((IDbElectFrequencyTxModelDependenciesProvider)ConnectorModelPublisher).ElectricalConnectorInjectionTxID; }
        }
        IModelID IDbElectFrequencyTxModelDependenciesProvider.ElectricalConnectorStatisticTxID
        {
            get { return ((IDbElectFrequencyTxModelDependenciesProvider)ConnectorModelPublisher).ElectricalConnectorStatisticTxID; }
        }
        IDbOpConnInjectionCtrl IDbOptFrequencyTxModelDependenciesProvider.OpticalConnectorInjectionTxCtrl
        {
            get { return ((IDbOptFrequencyTxModelDependenciesProvider)ConnectorModelPublisher).OpticalConnectorInjectionTxCtrl; }
        }
        IModelID IDbOptFrequencyTxModelDependenciesProvider.OpticalConnectorInjectionTxID
        {
            get { return ((IDbOptFrequencyTxModelDependenciesProvider)ConnectorModelPublisher).OpticalConnectorInjectionTxID; }
        }

        IDbTcmConfigurationRxCtrl IHopLopRxInterfaceConfigurationModelProvider.HopTcmConfigurationRxOperation
        {
            get { return HopLopRxInterfaceConfigurationModelProvider.HopTcmConfigurationRxOperation; }
        }
        IModelID IHopLopRxInterfaceConfigurationModelProvider.HopTcmInjectionRxID
        {
            get { return HopLopRxInterfaceConfigurationModelProvider.HopTcmInjectionRxID; }
        }
        IDbTcmInjectionRxCtrl IHopLopRxInterfaceConfigurationModelProvider.HopTcmInjectionRxOperation
        {
            get { return HopLopRxInterfaceConfigurationModelProvider.HopTcmInjectionRxOperation; }
        }
        IDbTcmConfigurationRxCtrl IHopLopRxInterfaceConfigurationModelProvider.LopTcmConfigurationRxOperation
        {
            get { return HopLopRxInterfaceConfigurationModelProvider.LopTcmConfigurationRxOperation; }
        }
        IModelID IHopLopRxInterfaceConfigurationModelProvider.LopTcmInjectionRxID
        {
            get { return HopLopRxInterfaceConfigurationModelProvider.LopTcmInjectionRxID; }
        }
        IDbTcmInjectionRxCtrl IHopLopRxInterfaceConfigurationModelProvider.LopTcmInjectionRxOperation
        {
            get { return HopLopRxInterfaceConfigurationModelProvider.LopTcmInjectionRxOperation; }
        }
        IDbSonetSdhSetupCtrl IHopLopRxInterfaceConfigurationModelProvider.SonetSdhSetupRxCtrl
        {
            get { return HopLopRxInterfaceConfigurationModelProvider.SonetSdhSetupRxCtrl; }
        }
    }
}
