// Namespaces that 205's files import without using any type from them; they only have to exist.
namespace Ralsanex.Kernos.Equipment { }
namespace Ralsanex.Otdr.AcquisitionParameters { }
