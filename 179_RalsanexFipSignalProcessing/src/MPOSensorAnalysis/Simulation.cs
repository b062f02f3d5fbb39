/*
 * Declares an empty internal Simulation class holding only a parameterless constructor.
 */
namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
	internal class Simulation
	{

		public Simulation() { }

	}
}
