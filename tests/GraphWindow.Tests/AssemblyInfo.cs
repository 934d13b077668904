using Xunit;

// Windows Forms under Mono keeps one X connection, and the Graph window's managers are shared
// singletons: the tests create their windows one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
