// Namespaces that files of this library import but from which they use no type; declared here so
// that their using directives resolve.
namespace Ralsanex.Kernos.Signals.XPoints { }
namespace Ralsanex.Seda.Core { }
namespace Ralsanex.Seda.TraceLib { }
namespace Ralsanex.Units { }
