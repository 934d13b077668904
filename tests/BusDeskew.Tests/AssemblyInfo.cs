using Xunit;

// Windows Forms under Mono keeps one X connection, and the plug-in keeps its window in statics:
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
