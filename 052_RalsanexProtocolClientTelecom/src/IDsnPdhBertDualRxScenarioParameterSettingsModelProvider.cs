/*
 * Declares the model providers for dual-receiver BERT settings: a main TxRx connector provider, an
 * auxiliary Rx2 connector provider, a dual-receive DSn/PDH setup provider, and fractional
 * configuration report providers for DS0 and E0.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertDualRxScenarioParameterSettingsModelProvider : ITelecomScenarioParameterSettingsModelProvider, IModelProvider
    {
        IConnectorTxRxSetupModelProvider ConnectorMainModelProvider { get; }
        IConnectorRx2SetupModelProvider ConnectorAuxiliaryModelProvider { get; }

        IDsnPdhDualRxSetupModelProvider DsnPdhModelProvider { get; }

        // For DS0 Coupled
        IDs0FractionalConfigurationReportModelProvider Ds0FractionalConfigReportModelProvider { get; }

        // For E0 Coupled
        IE0FractionalConfigurationReportModelProvider E0FractionalConfigReportModelProvider { get; }


    }
}
