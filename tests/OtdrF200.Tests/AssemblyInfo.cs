using Xunit;

// The analyser's services and windows are process-wide (one main form, one work context): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
