using System.Runtime.CompilerServices;

// The tests of the host's jobs (the trial check) reach its internal classes.
[assembly: InternalsVisibleTo("FastReporter.Tests")]
