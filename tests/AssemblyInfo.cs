using Xunit;

// The stand-in's application, mouse capture and root visual are process-wide, as in the plug-in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
