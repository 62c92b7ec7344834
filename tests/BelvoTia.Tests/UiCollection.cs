/*
 * Declares an xUnit test collection named "UI" whose tests run one at a time, never in parallel.
 */
using Xunit;

namespace BelvoTia.Tests
{
    [CollectionDefinition("UI", DisableParallelization = true)] public class UiCollection { }
}
