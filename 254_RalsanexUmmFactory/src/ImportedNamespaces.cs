// A namespace that a file of this library imports but from which it uses no type; declared here so
// that its using directive resolves.
namespace Ralsanex.Kernos.Geometry { }
