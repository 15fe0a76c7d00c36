using Xunit;

// The programs under test keep their state in static fields and run Windows Forms on one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
