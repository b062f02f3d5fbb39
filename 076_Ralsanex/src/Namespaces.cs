// The Selnerix name of 091's Ralsanex.Kernos.Framework.Core, which the Selnerix files import; its types are
// 091's (a global using in the project), so it only has to exist.
namespace Ralsanex.Selnerix.Framework.Core { }
