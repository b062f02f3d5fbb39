using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Model provider of the save/load toolbar item and page: the test injection (a running test blocks loading), the simplified test configuration and the RSC models.
    /// </summary>
    public interface ISaveLoadToolBarItemModelProvider : IProtocolInstrumentBasedScenarioModelProvider, IPageModelProvider
    {
    }
}
