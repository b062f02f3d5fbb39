using System.Runtime.CompilerServices;

// The client and the local persistency use this library's internal write-side interfaces (I...Internal).
[assembly: InternalsVisibleTo("Ralsanex.TestFlow.JobManager.Client")]
[assembly: InternalsVisibleTo("Ralsanex.TestFlow.Persistency")]
