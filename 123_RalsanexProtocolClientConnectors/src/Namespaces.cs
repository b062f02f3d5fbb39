// Namespaces this part's files import and no part declares (their only importers are here).
// Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Protocol.ReportResources { }
namespace Ralsanex.Protocol.Instrument.ModelServices.MIB { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseInstrument { }
namespace Ralsanex.Protocol.Client.Connectors.ConnectorsInternalModelServices { }
