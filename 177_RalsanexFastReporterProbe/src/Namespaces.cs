// Namespaces that 177's files import without using any type from them; they only have to exist.
namespace Com.Dorlerex.Models.Fip.Model { }
namespace Ralsanex.FastReporter.Common.Jdsu { }
namespace Ralsanex.FastReporter.Common.Methods { }
namespace Ralsanex.FastReporter.ContractLayer.EventsArguments { }
namespace Ralsanex.FastReporter.Probe.Classes.CombinedResult { }
namespace Ralsanex.FastReporter.Probe.Classes.FIP500.Analysis { }
namespace Ralsanex.FastReporter.Probe.Classes.FIP500.EventsArguments { }
namespace Ralsanex.FastReporter.Probe.Classes.FIP500.IO { }
namespace Ralsanex.FastReporter.Probe.Classes.FIP500.Utils { }
namespace Ralsanex.FastReporter.Probe.Classes.Models { }
namespace Ralsanex.FastReporter.Probe.Classes.Models.Workflow.Base { }
namespace Ralsanex.FastReporter.Probe.FiPUserControl { }
namespace Ralsanex.FastReporter.Probe.Utility { }
namespace Ralsanex.Kernos.Optical.Extensions { }
namespace Ralsanex.FastReporter.Common.Instrument.Design { }
namespace Ralsanex.FastReporter.Common.Interfaces { }
