/*
 * Fixes oversampling at 1, so time resolution is the base clock period divided by the phase count.
 */
namespace Ralsanex.Otdr.Simulation
{
	public class TraceGeneratorSettings
	{
		private const int overSamplingFactor = 1;

		public static int OverSamplingFactor
		{
			get
			{
				return 1;
			}
		}

		public static double GetTimeResolution(AcquisitionData acquisitionData)
		{
			return acquisitionData.BaseClockPeriod / (double)acquisitionData.NumberOfPhases / (double)1;
		}
	}
}
