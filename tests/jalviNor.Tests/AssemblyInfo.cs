using Xunit;

// Windows Forms under Mono keeps one X connection for the process: forms, cursors and the job store are used
// by one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
