// Namespaces that files import without using any type from them; they only have to exist.
namespace Ralsanex.Protocol.CapabilitiesManagerTypes { }
namespace Ralsanex.Protocol.Database.TestSetup { }
namespace Ralsanex.Protocol.Instrument.Def.ConstantsSystem { }
namespace Ralsanex.Protocol.Instrument.Framework.Constants { }
namespace Ralsanex.Protocol.Instrument.Framework.Interop { }
namespace Ralsanex.Protocol.Instrument.Framework.TestAutomationElements { }
namespace Ralsanex.Protocol.Instrument.Framework.TypeConverters { }
namespace Ralsanex.Protocol.Instrument.TestSetup.HardwareConfig.ApplicationFile { }
namespace Ralsanex.Protocol.Instrument.TestSetup.HardwareConfig.ApplicationFile.Tags { }
