using Xunit;

// The engine stand-in keeps one world (objects, time, the running game): tests take turns on it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
