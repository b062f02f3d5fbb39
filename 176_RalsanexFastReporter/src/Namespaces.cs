// Namespaces that files of this part name in using directives but that hold no type of the tree
// (as 095's Namespaces.cs does); an empty declaration lets those directives resolve.
namespace Ralsanex.FastReporter.OLMPlug.OTDR_and_OLMPlug { }
namespace Ralsanex.Umm.Classes { }
namespace Ralsanex.FastReporter.Otdr.Reports { }
namespace Ralsanex.FastReporter.Otdr.ReportBuilder { }
namespace Ralsanex.FastReporter.OtdrOlm.Reports { }
namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls { }
namespace Ralsanex.FastReporter.iOLM.Interfaces { }
namespace Ralsanex.FastReporter.iOLM.Converters { }
