/*
 * Declares the model providers behind the coupled BERT settings page: one connector provider and
 * one DSn/PDH setup provider covering both directions, plus fractional configuration report
 * providers for DS0 and E0.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertCoupledScenarioParameterSettingsModelProvider : ITelecomScenarioParameterSettingsModelProvider, IModelProvider
    {
        /// <summary>
        /// One TxRx provider serves both directions, where the decoupled variant has separate Tx
        /// and Rx providers.
        /// </summary>
        IConnectorTxRxSetupModelProvider ConnectorModelProvider { get; }

        IDsnPdhTxRxSetupModelProvider DsnPdhModelProvider { get; }

        // For DS0 Coupled
        IDs0FractionalConfigurationReportModelProvider Ds0FractionalConfigReportModelProvider { get; }

        // For E0 Coupled
        IE0FractionalConfigurationReportModelProvider E0FractionalConfigReportModelProvider { get; }
    }
}
