using Xunit;

// The parts create Windows Forms controls; under Mono they must not be built on several
// threads at once, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
