// Namespaces that 079's files import without using any type from them; they only have to exist.
namespace Ralsanex.Kernos.Framework.Core.Control { }
namespace Ralsanex.Kernos.UI.Automation.Framework { }
