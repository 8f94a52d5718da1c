using Xunit;

// The engine stand-in keeps its state in statics (scene, frame loop, time): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
