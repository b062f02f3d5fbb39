// Namespaces that files of this part name in using directives but that hold no type of the tree
// (as 095's Namespaces.cs does); an empty declaration lets those directives resolve.
namespace Plugs.PMDPlug.PMD { }
namespace Ralsanex.FastReporter.CdPmd.UserInterface.ThresholdUi { }
namespace Ralsanex.FastReporter.Common.Framework.Settings { }
namespace Ralsanex.FastReporter.Common.UI { }
namespace Ralsanex.FastReporter.Common.UI.Dialogs { }
namespace Ralsanex.FastReporter.Common.UI.Enums { }
namespace Ralsanex.FastReporter.Common.UI.Forms { }
namespace Ralsanex.FastReporter.Common.Utils { }
namespace Ralsanex.FastReporter.ContractLayer.ComponentSupport { }
namespace Ralsanex.FastReporter.ContractLayer.Model_View_Controller { }
namespace Ralsanex.FastReporter.ContractLayer.Verdict { }
namespace Ralsanex.Kernos.GenericSignalProcessing { }
namespace Ralsanex.Otdr.Pmd.Configuration { }
