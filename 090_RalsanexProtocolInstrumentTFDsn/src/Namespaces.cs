// Namespaces this part's files import and no part declares (an empty namespace of another assembly does not
// reach this one). Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Kernos.Framework.Database { }
namespace Ralsanex.ModuleFramework { }
namespace Ralsanex.Protocol.CapabilitiesManagerTypes { }
namespace Ralsanex.Protocol.Capability.FrameworkTypes.Database.Manager { }
namespace Ralsanex.Protocol.FrameworkTypes { }
namespace Ralsanex.Protocol.Instrument.Database.Basic { }
namespace Ralsanex.Protocol.Instrument.DeviceControl { }
namespace Ralsanex.Protocol.Instrument.Framework.Database.Basic { }
namespace Ralsanex.Protocol.Instrument.Framework.Services { }
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup.Basic { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.AlarmManager { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.CapabilitiesDetection { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.CapabilityManager { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TFMessage { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TFSignalAutoDetect { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Utility { }
namespace Ralsanex.Protocol.Instrument.Services.FrameworkTypes { }
namespace Ralsanex.Protocol.Instrument.TestDef { }
namespace Ralsanex.Protocol.Instrument.TestDef.Interop { }
namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect.TFLandslideTypes.Interop { }
namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect.TFSignalAutoDetectTypes { }
