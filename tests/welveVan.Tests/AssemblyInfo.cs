// The program keeps its state in static classes (settings, the job, the open windows): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
