// Namespaces that the application's own using directives name and that no part declares; the types
// its files take from them are found under their other names, so these stay empty.
namespace Ralsanex.Kernos.Framework.UI { }
namespace Ralsanex.Kernos.Platform.Device { }
namespace Ralsanex.Kernos.UI.WPF.Controls { }
namespace Ralsanex.Kernos.Platform.Registry { }
namespace Ralsanex.Kernos.Platform.ApplicationSlot { }
namespace Ralsanex.Kernos.Framework.Core.Exceptions { }
namespace Ralsanex.CommUtility { }
namespace Ralsanex.Kernos.Windows.Forms.Diagnostics { }
namespace Ralsanex.Kernos.Devices { }
namespace Ralsanex.Kernos.Platform.Application { }
namespace Ralsanex.Kernos.Platform.ServiceManager { }
namespace Ralsanex.SystemSettingsApplication.Common { }
namespace Ralsanex.Cfw.CommonServices { }
namespace Ralsanex.Cfw.CommonServices.Timers { }
