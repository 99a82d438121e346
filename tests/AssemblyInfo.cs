// The jobs share static state (UIKernel, the server clock, the web proxy): one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
