using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    // Declared nowhere; written from TestCaseHandlerFeatureUILayoutOrganizer and its callers (095, 052 scenario layout organizers).
    public interface ITestCaseHandlerFeatureUILayoutOrganizer : IApplicationCoreUILayoutOrganizer
    {
    }
}
