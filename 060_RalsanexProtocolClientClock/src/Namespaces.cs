// Namespaces this part's files import and no part declares (their only importers are here).
// Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Protocol.Client.Framework.UI { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Processors { }
namespace Ralsanex.Protocol.Application.Content { }
