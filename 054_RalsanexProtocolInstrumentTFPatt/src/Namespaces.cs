// Namespaces this part's files import and no part declares (their only importers are here).
namespace Ralsanex.Kernos.Framework.Core.Data { }
