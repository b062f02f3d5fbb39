// The plug-in's classes are internal; its tests reach them directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FastReporter.Tests")]
