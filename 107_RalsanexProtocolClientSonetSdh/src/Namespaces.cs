// Namespaces this part's files import and no part declares (an empty namespace of another assembly does not
// reach this one). Declared so the imports resolve; types that the files take from them are written in them.
namespace Ralsanex.Kernos.UI.Framework.HotkeyRegisteringClasses.Constants { }
namespace Ralsanex.Kernos.UI.Framework.HotkeyRegisteringClasses.Events { }
namespace Ralsanex.Kernos.UI.Framework.HotkeyRegisteringClasses.Managers { }
namespace Ralsanex.Kernos.Windows.Controls.Implementation { }
namespace Ralsanex.Protocol.Application.Core.Configuration { }
namespace Ralsanex.Protocol.Application.Core.View.TextInput { }
namespace Ralsanex.Protocol.Application.CoreTypes { }
namespace Ralsanex.Protocol.Application.FrameworkTypes.ViewItems { }
namespace Ralsanex.Protocol.Application.UI.Controls { }
namespace Ralsanex.Protocol.Client.Framework.FrameworkTypes { }
namespace Ralsanex.Protocol.Client.PerformanceMonitoring.Core { }
namespace Ralsanex.Protocol.Client.SonetSdh.Infrastructure.Views { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Ethernet { }
namespace Ralsanex.Protocol.Instrument.SonetSdhTypes { }
namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Frame { }
