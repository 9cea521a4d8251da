using Xunit;

// The tests share WinForms state (open forms, the message loop, Common's caches).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
