// A namespace that 058's files import without using any type from it; it only has to exist.
namespace Ralsanex.Kernos.Framework.Contract { }
