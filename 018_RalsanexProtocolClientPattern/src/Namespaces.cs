// Namespaces this part's files import and no part declares (their only importers are here).
// Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Protocol.Application.Settings { }
namespace Ralsanex.Protocol.Application.Framework.Services { }
namespace Ralsanex.Kernos.Windows.Controls.Extensions { }
namespace Ralsanex.Kernos.Framework.Core.Properties { }
namespace Ralsanex.Kernos.Framework.TypesBase { }
