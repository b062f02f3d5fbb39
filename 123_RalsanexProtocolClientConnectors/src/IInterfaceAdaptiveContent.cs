/*
 * Adaptive content that also acts as a dependency and as a dependent notifier, and reports an
 * InterfaceType.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public interface IInterfaceAdaptiveContent : IAdaptiveContentDependency, IAdaptiveContent, IAdaptiveContentDependentNotifier
	{
		InterfaceType InterfaceType { get; }
	}

}
