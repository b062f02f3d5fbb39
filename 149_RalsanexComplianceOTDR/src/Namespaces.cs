// Namespaces this part's files import that no part of the tree declares.
namespace Ralsanex.Kernos.Otdr { }
