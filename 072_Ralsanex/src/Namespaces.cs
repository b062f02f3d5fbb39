// The Selnerix name of 091's Ralsanex.Kernos.Framework.Core, and two namespaces the files import without using
// a type of them; their types are 091's (a global using in the project), so they only have to exist.
namespace Ralsanex.Selnerix.Framework.Core { }
namespace Ralsanex.Kernos.UI.Framework.Drawing { }
namespace Ralsanex.Kernos.Framework.Types { }
// The Selnerix name of the TextInput resources: its files read the Kernos half's Properties.Resources.
namespace Ralsanex.Selnerix.UI.Framework.TextInput.Properties { }
