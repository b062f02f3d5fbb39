// Namespaces this part's files import and no part declares (an empty namespace of another assembly does not
// reach this one). Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Kernos.Framework.Core.Collections { }
namespace Ralsanex.Protocol.CapabilitiesManagerTypes.Database { }
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.ExtendedTypes { }
namespace Ralsanex.Protocol.Instrument.Def.Interop.ClientServices.TestSetup { }
namespace Ralsanex.Protocol.Instrument.Framework.DataExchangeModelTypes { }
namespace Ralsanex.Protocol.Instrument.Framework.DatabaseAccess { }
namespace Ralsanex.Protocol.Instrument.Framework.TraceSystem { }
namespace Ralsanex.Protocol.Instrument.Framework.Types { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.EventHandling { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Framework { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.SessionServer { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TestApplication { }
namespace Ralsanex.Protocol.Instrument.TestSetup.Interop.Database { }
