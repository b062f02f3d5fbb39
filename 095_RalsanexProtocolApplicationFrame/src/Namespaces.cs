// Namespaces that files of this part name in using directives but that hold no type of the tree
// (as 080's Namespaces.cs does); an empty declaration lets those directives resolve.
namespace Ralsanex.Protocol.Application.Core.Handlers { }
namespace Ralsanex.Protocol.Application.Core.Handlers.DeviceMoldel { }
namespace Ralsanex.Protocol.Application.Ftb { }
namespace Ralsanex.Protocol.Application.Report.Models { }
namespace Ralsanex.Protocol.Application.UI.Converter { }
namespace Ralsanex.Protocol.Client.Framework.Attributes { }
namespace Ralsanex.Protocol.Client.Framework.Editor { }
namespace Ralsanex.Protocol.Client.Framework.Windows { }
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.DirectorTestRecord { }
namespace Ralsanex.Protocol.TestCaseHandler.Client { }
