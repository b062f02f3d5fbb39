// Namespaces that 180's files import without using any type from them; they only have to exist.
namespace Ralsanex.Fip.Analysis { }
namespace Ralsanex.Fip.Exceptions { }
namespace Ralsanex.Fip.GeometryAnalysis { }
namespace Ralsanex.Fip.Images.Component { }
namespace Ralsanex.Fip.Strings { }
namespace Ralsanex.Kernos.Helpers { }
