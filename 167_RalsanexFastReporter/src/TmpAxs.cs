// TEMPORARY (helper scratch, to be deleted): lets the compiler go on to method bodies until 174 builds.
namespace Ralsanex.FastReporter.Otdr.AXS { public class AxsMeasurement { } }
namespace Ralsanex.FastReporter.Otdr.Classes { }
