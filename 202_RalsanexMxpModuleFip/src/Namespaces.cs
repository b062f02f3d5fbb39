// A namespace that 202's files import without using any type from it; it only has to exist.
namespace Ralsanex.Fip2 { }
