using Xunit;

// Windows Forms state (timers, message queue) belongs to one thread at a time: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
