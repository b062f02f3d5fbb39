// Namespaces that files of this part import but from which they use no type; declared here so that their
// using directives resolve.
namespace Ralsanex.Catalog.Models { }
namespace Ralsanex.Catalog.Optical.Default { }
namespace Ralsanex.Catalog.Optical.IO { }
namespace Ralsanex.Catalog.Otdr.Properties { }
namespace Ralsanex.Catalog.Otdr.Screens.ScreenGroup.TracesView.FiberContinuityStatus { }
namespace Ralsanex.Kernos.Configuration { }
namespace Ralsanex.Otdr.Instrument.Controller { }
namespace Ralsanex.Otdr.Instrument.FF { }
namespace Ralsanex.Otdr.Instrument.SelfTest { }
namespace Ralsanex.TestFlow.NG.Optical.Plugin { }
namespace Ralsanex.TestFlow.NG.Optical.Plugin.Interfaces { }
namespace Ralsanex.TestFlow.NG.Optical.Plugin.Services.BaseServices { }
