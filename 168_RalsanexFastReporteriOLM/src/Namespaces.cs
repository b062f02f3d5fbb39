// Namespaces that files of this part name in using directives but that hold no type of the tree
// (as 011's Namespaces.cs does); an empty declaration lets those directives resolve.
namespace Ralsanex.Otdr.Exceptions { }
