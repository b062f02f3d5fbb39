// Namespaces this part's files import that no part it references declares.
namespace Ralsanex.Kernos.Common { }
