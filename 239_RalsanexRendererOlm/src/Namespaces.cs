// Namespaces the renderer files import without using a type from them; declared so that they exist.
namespace Ralsanex.Renderer.Effect { }
namespace Ralsanex.Renderer.Basic.DataProviders { }
namespace Ralsanex.Renderer.Animation.Optimization { }
namespace Ralsanex.Renderer.Olm.Effects { }
namespace Ralsanex.Renderer.Olm.Pdf { }
namespace Ralsanex.Otdr.Okt { }
namespace Ralsanex.Otdr.Optical.Analysis { }
namespace Ralsanex.Standard { }
namespace Ralsanex.Standard.Collections.Generic { }
