// Namespaces that 179's files import without using any type from them; they only have to exist.
namespace Ralsanex.Algorithms { }
namespace Ralsanex.Fip.Graphs { }
namespace Ralsanex.Fip.Methods.MathOpMath { }
namespace Ralsanex.Fip.Methods.MathOpVector { }
namespace Ralsanex.Fip.Shapes { }
namespace Ralsanex.Fip.SignalProcessing.EndFaceAnalysis { }
namespace Ralsanex.Fip2 { }
