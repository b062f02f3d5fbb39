// Namespaces that this library's own using directives name and that no part of the tree declares; the types the
// files use from them are declared where they are built, so these stay empty.
namespace Ralsanex.Framework.Olm { }
namespace Ralsanex.Serialization { }
namespace Ralsanex.Olm.Product { }
namespace Ralsanex.Olm.Optical { }
namespace Ralsanex.Kernos.Basic { }
namespace Ralsanex.Kernos.Design { }
namespace Ralsanex.Kernos.Bindings { }
namespace Ralsanex.Kernos.Math { }
namespace Ralsanex.Kernos.Optics { }
namespace Ralsanex.Kernos.Service { }
namespace Ralsanex.Maths { }
namespace Ralsanex.Otdr.Condition { }
