using Xunit;

// Windows Forms under Mono keeps one X connection, and the plug-in keeps its current setup in
// static members: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
