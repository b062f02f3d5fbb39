// Namespaces that this library's own using directives name and that no part of the tree declares for it (115 declares
// the first for itself only); the files take no type from them, so these stay empty.
namespace Ralsanex.Otdr.Instrument.Simulation { }
namespace Ralsanex.Kernos.Optical.Design { }
