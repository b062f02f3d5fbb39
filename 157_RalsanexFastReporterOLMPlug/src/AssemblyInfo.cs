using System.Reflection;
[assembly: AssemblyVersion("3.19.0.25206")]
[assembly: AssemblyFileVersion("3.19.0.25206")]
