// The engine's classes are internal; its tests reach them directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Xslfo.Tests")]
