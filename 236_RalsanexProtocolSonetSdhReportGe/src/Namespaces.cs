// Namespaces that files of this part name in using directives but that hold no type of the tree
// (as 095's Namespaces.cs does); an empty declaration lets those directives resolve.
namespace Ralsanex.Kernos.Common { }
namespace Ralsanex.Kernos.Shell.ErrorHandling { }
namespace Ralsanex.Protocol.Design.Graphic { }
namespace Ralsanex.Protocol.Design.Protocol { }
namespace Ralsanex.Protocol.Design.Xslt { }
namespace Ralsanex.Protocol.Services.Design { }
namespace Ralsanex.Protocol.Services.Instrument8100 { }
namespace Ralsanex.Protocol.Services.Stimulus { }
namespace Ralsanex.Protocol.Services.Table { }
namespace Ralsanex.Protocol.Services.Test { }
namespace Ralsanex.Protocol.Shell.Status { }
namespace Ralsanex.Protocol.SonetSdh.Protocol { }
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties { }
namespace Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.GeneratorSignal { }
namespace Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.ThresholdFile { }
