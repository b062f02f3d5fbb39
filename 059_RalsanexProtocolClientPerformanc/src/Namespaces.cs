// Namespaces this part's files import and no part declares (their only importers are here).
// Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Protocol.Application.Lookup { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Resources { }
namespace Ralsanex.Kernos.Windows.UIUtil { }
namespace Ralsanex.Kernos.Framework.Logging { }
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.Models { }
