// Namespaces this part's files import and no part declares; the files use no type of them.
namespace Ralsanex.FastReporter.Common.Interfaces { }
