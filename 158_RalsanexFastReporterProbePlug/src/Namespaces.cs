// Namespaces that 158's files import without using any type from them; they only have to exist.
namespace OltsDiagnostics { }
namespace Ralsanex.EditFields { }
namespace Ralsanex.FastReporter.Common.Models { }
namespace Ralsanex.FastReporter.ContractLayer.Attribute { }
namespace Ralsanex.FastReporter.ContractLayer.CMap.Classes { }
namespace Ralsanex.FastReporter.Models { }
namespace Ralsanex.FastReporter.ProbePlug.StringExtension { }
namespace Ralsanex.FastReporter.ProductManagement.Utilities { }
namespace Ralsanex.Fip.Cmax.Analysis { }
namespace Ralsanex.Fip.Entities { }
namespace Ralsanex.Fip.Models.Enums { }
namespace Ralsanex.Fip2.File { }
namespace Ralsanex.Umm.Entities { }
