// Namespaces that the app's files import but from which they use no type; declared empty so that
// those imports resolve.
namespace Ralsanex.Core { }
namespace Ralsanex.Logging { }
namespace Ralsanex.Logging.Sinks { }
namespace Ralsanex.Opm.Resources { }
namespace Ralsanex.Opm.Models.Measurements { }
namespace Ralsanex.Opm.Models.Sessions { }
namespace Ralsanex.Opm.ViewModels.Sessions { }
namespace Ralsanex.Opm.MobileApp.AppTools { }
namespace Ralsanex.Opm.MobileApp.Logging { }
namespace Ralsanex.Opm.MobileApp.Messages { }
namespace Ralsanex.Opm.MobileApp.Models.Sensors { }
namespace Ralsanex.Opm.MobileApp.Pages.Sessions { }
namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements.Summary { }
namespace Ralsanex.Common.Extensions { }
namespace Ralsanex.Common.Interface { }
