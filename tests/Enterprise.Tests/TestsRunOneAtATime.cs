// The program keeps state in singletons (ServiceLocator, storage, caches of the framework), so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
