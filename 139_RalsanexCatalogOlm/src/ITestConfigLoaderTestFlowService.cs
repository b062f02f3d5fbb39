/*
 * Loads a test configuration from an InputFileCollection. A separate bool check asks whether the
 * current task's input files contain one.
 */
namespace Ralsanex.Catalog.Olm
{
    using Ralsanex.TestFlow.NG.Optical;

    #region ----------- ITestConfigLoaderTestFlowService -----------
    public interface ITestConfigLoaderTestFlowService
    {
        void LoadTestConfiguration(InputFileCollection inputFiles);
        bool IsCurrentTaskContainsTestConfiguration(InputFileCollection inputFiles);
    }
    #endregion
}
