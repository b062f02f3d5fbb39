/*
 * Declares the factory contract for interface test features. It maps each InterfaceType to a
 * test-canvas node id and lists the configurable interface types, which TFInterface uses to fill
 * the canvas. It also builds a general browser plus Tx, Rx and second Rx browsers for a feature.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public interface IInterfaceFactory : ITestFeatureFactory
    {
        ITestCanvasNodeId NodeId(InterfaceType connectorType);

        InterfaceType[] ConfigList { get; }

        ITFInterfaceBrowser CreateTestFeatureBrowser(ITestFeature testFeature);
        ITFInterfaceBrowserTx CreateTestFeatureBrowserTx(ITestFeature testFeature);
        ITFInterfaceBrowserRx CreateTestFeatureBrowserRx(ITestFeature testFeature);
        ITFInterfaceBrowserRx CreateTestFeatureBrowserRx2(ITestFeature testFeature);
    }
}
