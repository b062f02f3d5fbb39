// Namespaces that files of this library import but from which they use no type; declared here so
// that their using directives resolve.
namespace OtdrCorrection.SignalProcessing { }
namespace Ralsanex.Kernos.Calculation { }
namespace Ralsanex.Kernos.Collections { }
namespace Ralsanex.Kernos.Maths { }
namespace Ralsanex.Kernos.Tools { }
namespace Ralsanex.Otdr.Analysis { }
