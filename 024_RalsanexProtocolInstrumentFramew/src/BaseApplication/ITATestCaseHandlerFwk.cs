/*
 * Combines the test case handler with browser and database test application roles. Adds read-only
 * configuration and statistic IDs, a start/stop pair for the Cpp object sync, and a running status
 * flag.
 */
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using FrameworkTypes.TestSetup;
    using DatabaseTypes;

    public interface ITATestCaseHandlerFwk : ITATestCaseHandler, IBrowser, Database.ITestApplication
    {
        IDbObjectID TestConfigurationID { get; }
        IDbObjectID GlobalAlarmErrorStatisticCppID { get; }

        void StartSyncTestOperationToCppObjects();
        void StopSyncTestOperationToCppObjects();
        bool RunningStatus { get;}
    }
}
