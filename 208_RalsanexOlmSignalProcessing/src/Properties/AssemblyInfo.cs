// The library's assembly attributes, which the tree lacks: the analysis writes its file version into each trace it
// analyses (EventAnalysis, OlmAnalysis.GetAssemblyInformation), so the version has to be there.
using System.Reflection;

[assembly: AssemblyFileVersion("1.0.0.0")]
