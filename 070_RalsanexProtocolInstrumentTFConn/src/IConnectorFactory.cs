/*
 * Declares the factory contract for connector test features, with enums that select utility and
 * lane nodes. Implementations create a feature for a transmission direction and map connector,
 * utility, lane-configuration and numbered lane values to test-canvas node ids. They also expose
 * the connector and lane-configuration lists and build Tx and Rx browsers over a feature.
 */
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;


namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public enum ConnectorUtilityType
    {
        Mdio,
        Cfp
    }

    public enum ConnectorLaneType
    {
        AuiLane,
        OpticLane
    }

    public interface IConnectorFactory : ITestFeatureFactory
    {
        ITestFeature CreateTestFeatureInstance(FrameworkTypes.TestSetup.TransmissionDirection direction);

        ITestCanvasNodeId NodeId(ConnectorType connectorType);
        ITestCanvasNodeId UtilityNodeId(ConnectorUtilityType connectorUtilityType);
        ITestCanvasNodeId LaneConfigurationNodeId(ConnectorLaneConfiguration config);
        ITestCanvasNodeId LaneTypeNodeId(ConnectorLaneType laneType, int number);

        ConnectorType[] ConfigList { get; }

        ConnectorLaneConfiguration[] LaneConfigList { get;  }

        ITFConnectorBrowserTx CreateTestFeatureBrowserTx(ITestFeature testFeature);
        ITFConnectorBrowserRx CreateTestFeatureBrowserRx(ITestFeature testFeature);
        ITFConnectorBrowserRx CreateTestFeatureBrowserRx2(ITestFeature testFeature);
    }
}
