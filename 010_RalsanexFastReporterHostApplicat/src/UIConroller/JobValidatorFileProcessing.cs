/*
 * Finds the validator for a measurement type by scanning the plugs held by the PluginManager from
 * the host service container. The first plug whose validator info has a matching MeasurementType
 * wins; if none matches, null is returned.
 */
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;

namespace Ralsanex.FastReporter.HostApplication.UIConroller
{
	internal static class JobValidatorFileProcessing
	{
		internal static IMeasurementJobValidator GetValidator(string measurementType)
		{
			PluginManager service = FastReporterHaServices.CreateInstance().GetService<PluginManager>();
			IMeasurementJobValidator validatorInfo = null;
			foreach (Ralsanex.FastReporter.ContractLayer.IUiPlugService plug in service.Plugs)
			{
				// Plugs with no validator info are skipped, and the type comparison is an exact,
				// case-sensitive string match.
				if (plug.GetValidatorInfo() != null && plug.GetValidatorInfo().MeasurementType == measurementType)
				{
					validatorInfo = plug.GetValidatorInfo();
					break;
				}
			}
			return validatorInfo;
		}
	}
}
