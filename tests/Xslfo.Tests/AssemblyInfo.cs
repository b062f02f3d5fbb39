using Xunit;

// Under Mono the configuration system is not ready for two first reads at once: two documents formatted side by side
// (each XmlValidatingReader asks it for its resolver setting) made one of them throw. The tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
