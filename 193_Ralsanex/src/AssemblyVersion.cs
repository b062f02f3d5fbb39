using System.Reflection;
using System.Runtime.CompilerServices;


[assembly: AssemblyVersion("1.0.0.0")]
[assembly: System.Reflection.AssemblyFileVersion("1.16.0.0")]
