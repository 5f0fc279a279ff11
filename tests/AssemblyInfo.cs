using Xunit;

// The tests share one registry (Mono's, in the folder that MONO_REGISTRY_PATH names) and NLog's configuration.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
