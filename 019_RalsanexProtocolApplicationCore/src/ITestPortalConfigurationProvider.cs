/*
 * Scenario configuration for a test portal that also exposes the test template database object.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    public interface ITestPortalConfigurationProvider
        : IScenarioConfiguration
    {
        IDbObject DbTestTemplate { get; }
    }
}
