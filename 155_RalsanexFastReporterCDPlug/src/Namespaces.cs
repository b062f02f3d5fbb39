// Namespaces that files of this part name in using directives but that hold no type of the tree
// (as 095's Namespaces.cs does); an empty declaration lets those directives resolve.
namespace Ralsanex.FastReporter.CdPlug.Classes.BgScanFileReader { }
namespace Ralsanex.FastReporter.CdPlug.Items { }
namespace Ralsanex.FastReporter.CdPlug.Reference { }
namespace Ralsanex.FastReporter.CdPlug.UI.Pages { }
namespace Ralsanex.FastReporter.CdPmd.Classes { }
namespace Ralsanex.FastReporter.Common.Controls { }
namespace Ralsanex.FastReporter.Common.Interfaces { }
namespace Ralsanex.FastReporter.Common.Resources { }
namespace Ralsanex.FastReporter.Common.UI { }
namespace Ralsanex.FastReporter.Common.UnitConversion { }
namespace Ralsanex.FastReporter.ContractLayer.Exceptions { }
namespace Ralsanex.FastReporter.ContractLayer.Resources { }
namespace Ralsanex.FastReporter.ContractLayer.Service { }
namespace Ralsanex.FastReporter.ContractLayer.Services { }
namespace Ralsanex.FastReporter.Measurement { }
namespace Ralsanex.FastReporter.ProductManagement.Interfaces { }
namespace Ralsanex.Kernos.Measure.Thresholds { }
namespace Ralsanex.Kernos.Optical.GenericSignalProcessing.Enums { }
namespace Ralsanex.Kernos.Optical.GenericSignalProcessing.Models { }
namespace Ralsanex.Kernos.Optical.Otdr { }
namespace Ralsanex.Kernos.Optical.SignalProcessing { }
namespace Ralsanex.Otdr.Project { }
