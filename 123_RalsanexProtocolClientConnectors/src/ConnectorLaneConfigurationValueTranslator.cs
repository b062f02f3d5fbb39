/*
 * Converts a ConnectorLaneConfiguration value into a localized lane label from LanguageResources;
 * values outside the three handled cases go to Guard.Throw.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	internal class ConnectorLaneConfigurationValueTranslator : ValueTranslator<ConnectorLaneConfiguration>
	{
		public override string ValueToString(ConnectorLaneConfiguration value)
		{
			// Returned empty only if Guard.Throw comes back without raising.
			string str = string.Empty;

            switch (value)
            {
				case ConnectorLaneConfiguration.Lane4x10:
					str = LanguageResources.XlauiLane;
					break;
				case ConnectorLaneConfiguration.Lane4x25:
					str = LanguageResources.CauiLane;
					break;
				// Uses the same CAUI label as Lane4x25, so both configurations display
				// identically.
				case ConnectorLaneConfiguration.Lane10x10:
					str = LanguageResources.CauiLane;
					break;
                default:
					Guard.Throw(new System.ArgumentException("Invalid ConnectorLaneConfiguration!", "value"));
					break;
            }

			return str;
		}
	}
}
