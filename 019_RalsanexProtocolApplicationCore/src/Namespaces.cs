// Namespaces this part's files import and no part declares (their only importers are here).
// Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Kernos.Framework.Diagnostics { }
namespace Ralsanex.Kernos.UI.Framework.Commands { }
namespace Ralsanex.Kernos.UI.Framework.Commands.Context { }
namespace Ralsanex.Kernos.UI.Framework.UndoRedo { }
namespace Ralsanex.Kernos.UI.Framework.Delayed { }
namespace Ralsanex.Protocol.Application.Behaviors { }
namespace Ralsanex.Protocol.Application.Behaviors.Roles { }
namespace Ralsanex.Protocol.Client.Framework.Components { }
namespace Ralsanex.Protocol.Client.Framework.Serialization { }
namespace Ralsanex.Protocol.Client.Framework.Modeler { }
namespace Ralsanex.Protocol.Client.Framework.Internationalization { }
namespace Ralsanex.Protocol.Detections { }
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.Factory { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Setup { }
namespace Ralsanex.Kernos.Framework.Core.Configuration { }
namespace Ralsanex.Kernos.Framework.Core.Manifest { }
namespace Ralsanex.Kernos.Instrument.BaseApplication.FrameworkTypes { }
