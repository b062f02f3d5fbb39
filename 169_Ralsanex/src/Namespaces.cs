// Namespaces that files of this library import without using any type from them; they only have to exist.
namespace Ralsanex.FastReporter.Data { }
namespace Ralsanex.FastReporter.LinkViewData.Comparers { }
namespace Ralsanex.FastReporter.LinkViewData.Generators.Cable { }
namespace Ralsanex.FastReporter.LinkViewData.Interfaces.Bidirectional { }
namespace Ralsanex.Kernos.Common.Exceptions.Common { }
namespace Ralsanex.Kernos.Configuration { }
namespace Ralsanex.Kernos.FiberAnalysis { }
namespace Ralsanex.Kernos.Optical.Events.EventBuilding { }
namespace Ralsanex.Olm.Acquisition { }
namespace Ralsanex.Olm.Events { }
namespace Ralsanex.Olm.Meas { }
namespace Ralsanex.Olm.Measurement { }
namespace Ralsanex.Olm.Traces.Builders { }
