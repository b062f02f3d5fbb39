/*
 * A sealed publisher that adds nothing to ModelPublisher and only passes the organization ID given
 * at construction straight to the base constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Application.Core
{
	sealed class ApplicationDefaultScenarioManagerModelPublisher : ModelPublisher
	{
		#region Constructors/Destructor/Clone/Disposal
		/// <summary>
		/// The ID is handed to the base unchanged, with no check here, so any null handling is left
		/// to the base class.
		/// </summary>
		public ApplicationDefaultScenarioManagerModelPublisher(OrganizationID defaultScenarioManagerID)
			: base(defaultScenarioManagerID)
		{
		}

		#endregion
	}
}
