/*
 * Model provider for the test configuration report section. It exposes six model IDs: pattern
 * threshold injection, pattern SDT threshold injection, pattern SDT configuration, SONET/SDH test
 * preferences, telecom pass/fail verdict settings and MsOh injection.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface ITestConfigReportSectionModelProvider : IModelProvider
	{
		IModelID PatternThresholdInjectionID { get; }
		IModelID PatternSdtThresholdInjectionID { get; }
		IModelID PatternSdtConfigurationID { get; }
		IModelID SonetSdhTestPreferencesID { get; }
		IModelID TelecomPassFailVerdictSettingsID { get; }
		IModelID MsOhInjectionID { get; }
	}
}
