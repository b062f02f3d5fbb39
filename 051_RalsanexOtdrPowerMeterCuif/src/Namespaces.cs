// Namespaces that files of the plug-in import without using any type from them; they only have to exist.
namespace OLM.Framework { }
namespace Ralsanex.Kernos.Cuif.App { }
namespace Ralsanex.Kernos.Instrument.PowerMeter { }
namespace Ralsanex.Kernos.Instruments { }
namespace Ralsanex.Olm.Cuif.CustomPropertyGrid { }
namespace Ralsanex.Otdr.PowerMeter.Cuif.Services { }
