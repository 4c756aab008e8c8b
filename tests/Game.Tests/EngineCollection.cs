using Xunit;

// Tests that drive the (static) Unity stand-in belong to this collection, so that they never run at the same time.
[CollectionDefinition("Engine")]
public class EngineCollection { }
