/*
 * Builds the selectable list of connector lane configurations, pairing Lane4x10, Lane4x25 and
 * Lane10x10 with their localized captions.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Encapsulates validity reference list for <see cref="ConnectorLaneConfiguration" />
    /// </summary>
    public class ValidListReferenceConnectorLaneConfiguration : ValidListReference<ConnectorLaneConfiguration>
    {
        /// <inheritdoc />
        public ValidListReferenceConnectorLaneConfiguration()
        {
            // Only these three values are added; any other ConnectorLaneConfiguration member is
            // absent from the list.
            Add(ConnectorLaneConfiguration.Lane4x10, LanguageResources.ConnectorLaneConfiguration_Lane4x10);
            Add(ConnectorLaneConfiguration.Lane4x25, LanguageResources.ConnectorLaneConfiguration_Lane4x25);
            Add(ConnectorLaneConfiguration.Lane10x10, LanguageResources.ConnectorLaneConfiguration_Lane10x10);
        }        
    }
}
