using Xunit;

// The program runs in one AppDomain at a time: WinForms and its single-instance start are per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
