// Namespaces that the part's own using directives name and that no part declares; the types its files take
// from them are found under their other names, so these stay empty.
namespace Ralsanex.Kernos.Framework.UI { }
