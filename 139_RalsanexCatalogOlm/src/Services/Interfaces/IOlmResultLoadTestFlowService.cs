/*
 * Extends the OTDR result-load test-flow service with two plain events, DirectionChanging and
 * DirectionChanged.
 */
namespace Ralsanex.Catalog.Olm.Services.Interfaces
{
    using System;
    using Ralsanex.Catalog.Otdr.Services.TestFlow;

    public interface IOlmResultLoadTestFlowService : IResultLoadTestFlowService
    {
        event EventHandler DirectionChanging;
        event EventHandler DirectionChanged;
    }
}
