/*
 * Extends the plug contract with UI services. A plug exposes its view controller, reporting and
 * save services, supplies per-extension icons and an online-report button, and checks test files
 * for compliance against an XML job validator template.
 */
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using System.Drawing;
using System.Xml;

namespace Ralsanex.FastReporter.ContractLayer
{
	public interface IUiPlugService : IPlugService
	{
		IViewControllerServices ViewControllerServices { get; }

		IReportingServices ReportingServices { get; }

		ISaveFile SaveFileServices { get; }

		Bitmap GetPlugIcon(string fileExtension);

		ButtonItem GetGenerateOnlineReportButton();

		IMeasurementJobValidator GetValidatorInfo();

		Ralsanex.FastReporter.ContractLayer.Classes.ComplianceValidatorResults ComplianceResultTable(System.Collections.Generic.List<ITestFile> testFiles, XmlDocument jobValidatorTemplate);

		/// <summary>
		/// Takes earlier validator results together with the same files and template inputs that
		/// ComplianceResultTable accepts.
		/// </summary>
		Ralsanex.FastReporter.ContractLayer.Classes.ComplianceValidatorResults AutoCorrectComplianceErrors(Ralsanex.FastReporter.ContractLayer.Classes.ComplianceValidatorResults complianceValidatorResults, System.Collections.Generic.List<ITestFile> testFiles, XmlDocument jobValidatorTemplate);

	}
}
