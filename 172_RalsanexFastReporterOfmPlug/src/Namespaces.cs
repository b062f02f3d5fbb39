// Namespaces that files of this part (and, for the last, the host 010's MainForm) name in using directives but that
// hold no type of the tree (as 011's Namespaces.cs does); an empty declaration lets those directives resolve.
namespace Ralsanex.FastReporter.Ofm.BL { }
namespace Ralsanex.FastReporter.ContractLayer.Core { }
namespace Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable.EventHandlers { }
namespace Ralsanex.FastReporter.MeasUnit { }
namespace Ralsanex.FastReporter.MeasurementManagement { }
namespace Ralsanex.FastReporter.OfmPlug.UI.InformationWindow { }
