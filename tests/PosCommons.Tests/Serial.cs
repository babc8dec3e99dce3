using Xunit;

// The jobs share the working folder (.\pos.ini), the stand-ins' environment variables and static
// state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
