// Namespaces this part's files import and no part declares (their importers are here).
// Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Kernos.Log { }
namespace Ralsanex.Kernos.Core { }
namespace Ralsanex.Kernos.Communication { }
namespace Ralsanex.Kernos.Threading { }
namespace Ralsanex.Kernos.Platform.DateTimes { }
namespace Ralsanex.Protocol.Util { }
namespace Ralsanex.Protocol.Traffic { }
namespace Ralsanex.Protocol.Support { }
namespace Ralsanex.Protocol.Metrics.Instrument { }
namespace Ralsanex.Protocol.StreamPool.Instrument { }
namespace KernosPlatform { }
// Aliases of InterfaceSetup's object paths (Attribut, BufferType) that nothing reads.
namespace Ralsanex.Protocol.Design.Instrument.BaseObjectAttribute { }
namespace Ralsanex.Protocol.Design.Instrument.BufferType { }
