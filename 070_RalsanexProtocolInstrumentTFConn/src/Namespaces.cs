// Namespaces that files import without using any type from them; they only have to exist.
namespace Ralsanex.Protocol.CapabilitiesManagerTypes { }
namespace Ralsanex.Protocol.Capability.FrameworkTypes.TestSetup { }
namespace Ralsanex.Protocol.Instrument.Framework.Values { }
namespace Ralsanex.Protocol.Instrument.Framework.Logger { }
namespace Ralsanex.Protocol.Instrument.Framework.Database.Intern { }
namespace Ralsanex.Protocol.Instrument.Database.Commands { }
namespace Ralsanex.Kernos.Framework.Logger { }
