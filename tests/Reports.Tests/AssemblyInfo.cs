using Xunit;

// Tests share static state (formatters, settings, the GDI+ image caches): they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
