// Namespaces that files of this part name in using directives but that hold no type of the tree (as 011's
// Namespaces.cs does); an empty declaration lets those directives resolve.
namespace OTDRBE { }
namespace RalsanexCommon.Out { }
namespace Ralsanex.Otdr.Interfaces.Subsystem { }
namespace Ralsanex.Otdr.Interfaces.Helpers { }
namespace Ralsanex.FastReporter.Common.Enums { }
namespace Ralsanex.FastReporter.Common.Extensions { }
namespace Ralsanex.FastReporter.Common.Objects { }
namespace Ralsanex.FastReporter.Common.UI.Controls.MultiRow { }
namespace Ralsanex.FastReporter.ContractLayer.Bound { }
namespace Ralsanex.FastReporter.ContractLayer.TransferObjects { }
namespace Ralsanex.FastReporter.Contracts.UI { }
namespace Ralsanex.FastReporter.Contracts.Wip { }
namespace Ralsanex.FastReporter.ElvoNix.API { }
namespace Ralsanex.FastReporter.ElvoNix.Classes.NonUI { }
namespace Ralsanex.FastReporter.ElvoNix.Information { }
namespace Ralsanex.FastReporter.ElvoNix.Models { }
namespace Ralsanex.FastReporter.ElvoNix.Models.UI { }
namespace Ralsanex.FastReporter.ElvoNix.Static { }
namespace Ralsanex.FastReporter.ElvoNix.UI_Adapters { }
namespace Ralsanex.FastReporter.ElvoNix.UI_Controls { }
namespace Ralsanex.FastReporter.ElvoNix.UI_Forms { }
