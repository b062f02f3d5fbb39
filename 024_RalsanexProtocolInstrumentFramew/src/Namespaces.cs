// Namespaces that files import without using any type from them; they only have to exist.
namespace Ralsanex.Protocol.CapabilitiesManagerTypes { }
namespace Ralsanex.Protocol.Utils { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Dispatcher { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Scpi { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetupTypes.Interop { }
namespace Ralsanex.Protocol.Instrument.Framework.Instrument.Util { }
namespace Ralsanex.Kernos.Instrument.Exceptions { }
namespace Ralsanex.Kernos.Framework.Core.Synchronization { }
