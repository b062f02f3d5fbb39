/*
 * Bundles the sub-providers the NICSU emulation parameter page needs: connector and DsnPdh Tx/Rx
 * setup, test operation, auto-detect and Ds1 loopback. This lets each child presenter be handed
 * its own provider from one object.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUEmulationScenarioParameterSettingsModelProvider : IModelProvider
    {
        Ralsanex.Protocol.Client.Connectors.IConnectorTxRxSetupModelProvider ConnectorModelProvider { get; }

        Ralsanex.Protocol.Client.DsnPdh.IDsnPdhTxRxSetupModelProvider DsnPdhModelProvider { get; }

        TestCaseHandler.ITestOperationModelProvider TestOperationModelProvider { get; }

        IAutoDetectModelProvider AutoDetectModelProvider { get; }

        INICSUEmulationDs1LoopbackAppControlModelProvider Ds1LoopbackModelProvider { get; }
    }
}
