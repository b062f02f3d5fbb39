// Namespaces that files of this part import without using any type from them; they only have to exist.
namespace Ralsanex.Protocol.Instrument.Common { }
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.Processors { }
namespace Ralsanex.Protocol.Instrument.DatabaseTypes.DataInspectors { }
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Legacy { }
namespace Ralsanex.Protocol.CastleWindsorIntegration.Container.Installation { }
namespace Ralsanex.Protocol.CastleWindsorIntegration.Handlers { }
namespace Ralsanex.Protocol.Application.ModelServices.ControlsModelServices { }
namespace Ralsanex.Kernos.Windows.ValueController { }
namespace Ralsanex.Kernos.Windows.Controls.Keyboards { }
namespace Ralsanex.Kernos.Windows.Controls.Controllers { }
namespace Ralsanex.Kernos.Windows.Controls.Mvp { }
namespace Ralsanex.Kernos.Windows.Controls.Mvp.PresenterRepresentation { }
namespace Ralsanex.Kernos.Framework.Core.FunctionalUtilities { }
namespace Ralsanex.Kernos.Framework.Collections { }
