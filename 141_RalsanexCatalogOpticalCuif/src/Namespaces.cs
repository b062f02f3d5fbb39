// Namespaces that files of this part name in using directives but that hold no type of the tree
// (as 157's and 176's Namespaces.cs do); an empty declaration lets those directives resolve.
namespace Ralsanex.Catalog.Optical.Windows { }
namespace Ralsanex.Kernos.UI.Framework.Mvp { }
