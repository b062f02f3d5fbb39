/*
 * Reports whether a related-analysis tool is available and launches it for a test file.
 */
namespace Ralsanex.FastReporter.ContractLayer
{
	public interface IRelatedAnalysisLauncher
	{
		bool IsRelatedAnalysisToolAvailable { get; }
		void Launch(ITestFile file);
	}
}
