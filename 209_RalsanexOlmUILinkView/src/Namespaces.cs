// Namespaces that files of the link view import without using any type from them; they only have to exist.
namespace Ralsanex.Olm.Reporter.CommonData { }
namespace Ralsanex.Olm.UI.LinkView.Painters { }
namespace Ralsanex.Olm.UI.LinkView.Utilities { }
namespace Ralsanex.OlmLib.Defs.PresentationMacros.Chart { }
namespace Ralsanex.Otdr.Defs.Data { }
namespace Ralsanex.Otdr.Defs.PresentationMacros.Chart { }
namespace Ralsanex.Otdr.Defs.SORHandling { }
namespace Ralsanex.Otdr.UIEssentials { }
