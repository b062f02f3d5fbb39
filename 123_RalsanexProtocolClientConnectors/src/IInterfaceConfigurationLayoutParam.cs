/*
 * Layout parameter provider carrying the test setup Topology, referenced by a qualified name under
 * Ralsanex.Protocol.Instrument.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceConfigurationLayoutParam : ILayoutParameterProvider
    {
		Instrument.FrameworkTypes.TestSetup.Topology Topology { get; }
    }
}
