// Namespaces that files of this library import but from which they use no type; declared here so
// that their using directives resolve.
namespace Ralsanex.Kernos.Model { }
namespace Ralsanex.Otdr.Exceptions { }
namespace Ralsanex.Otdr.MiFormat { }
namespace Ralsanex.Otdr.Raster { }
namespace Ralsanex.Otdr.SignalProcessing.Recovery { }
