using Xunit;

// The SUI libraries keep process-wide state (the script recorder's session, the console writers the player
// redirects, the working directory the report stylesheets are read from): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
