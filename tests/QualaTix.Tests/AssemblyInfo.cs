using Xunit;

// The program runs one start at a time: its start is single-instance.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
