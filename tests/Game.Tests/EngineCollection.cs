using Xunit;

namespace Game.Tests
{
	// The engine, the facades and the singletons are static: tests that use them run one at a time.
	[CollectionDefinition("Engine", DisableParallelization = true)]
	public class EngineCollection
	{
	}
}
