// Namespaces that 132's files import and whose types they don't use (the wizard, model, screen and licensing
// namespaces of another layout); the namespaces only have to exist.
namespace UpdateManager.Automation.Data
{
}

namespace UpdateManager.Model
{
}

namespace UpdateManager.Definitions.Wizard.CommandBase.CommandFactory
{
}

namespace UpdateManager.Definitions.Wizard.CommandBase.UpdateCommands
{
}

namespace UpdateManager.Definitions.Wizard.CommandBase.UninstallCommands
{
}

namespace UpdateManager.Definitions.Wizard.Common
{
}

namespace Ralsanex.Platform.UpdateManager.Automation.Items
{
}

namespace Ralsanex.Platform.UpdateManager.Screens.Dependency
{
}

namespace Ralsanex.Platform.UpdateManager.Screens.Software
{
}

namespace Ralsanex.Platform.UpdateManager.Screens.AddProductConfirmation
{
}

namespace Ralsanex.Platform.UpdateManager.Entities
{
}

namespace Ralsanex.Platform.UpdateManager.Inventory
{
}

namespace Ralsanex.Platform.UpdateManager.ActlicenseClient
{
}

namespace Ralsanex.Platform.UpdateManager.Swdl.Common
{
}

namespace Ralsanex.Platform.UpdateManager.Utilities
{
}

namespace Ralsanex.Platform.Licensing
{
}

namespace Ralsanex.Platform.Data
{
}

namespace Ralsanex.Kernos.Licensing.Inventory
{
}

namespace Ralsanex.Kernos.UI.Framework.Validation
{
}

namespace Ralsanex.Kernos.UI.Framework.UX.Extensions
{
}
