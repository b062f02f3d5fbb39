using System.Reflection;
using System.Runtime.CompilerServices;

// The product is FastReporter, as its settings folder (FastReporter.exe_Url_...) and its language packs
// (FastReporter.resources.dll, looked for by Application.ProductName) name it; the titles read it.
[assembly: AssemblyProduct("FastReporter")]

// The tests of the host's jobs (the trial check) reach its internal classes.
[assembly: InternalsVisibleTo("FastReporter.Tests")]
