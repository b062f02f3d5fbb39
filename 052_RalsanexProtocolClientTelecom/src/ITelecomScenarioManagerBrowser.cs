/*
 * Base model browser shared by the telecom scenario manager browsers. It exposes clock sync,
 * connector and pattern model browsers and the pass/fail verdict settings; both BERT scenario
 * manager browsers derive from it.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ITelecomScenarioManagerBrowser : IModelBrowser
    {
        IClockSyncModelBrowser ClockSyncModelBrowser { get; }
        IConnectorModelBrowser ConnectorModelBrowser { get; }
        IPatternModelBrowser PatternModelBrowser { get; }

        /// <summary>
        /// The verdict settings are reached through a database object ID together with their
        /// processor, not through a model ID.
        /// </summary>
        IDbObjectID TelecomPassFailVerdictSettingsID { get; }
        IDbTelecomPassFailVerdictSettingsProcessor TelecomPassFailVerdictSettingsProcessor { get; }
    }
}
