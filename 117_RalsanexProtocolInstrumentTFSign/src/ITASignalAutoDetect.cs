using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes
{
	/// <summary>
	/// Browser giving the database IDs of the statistic and injection objects, plus the controller
	/// that starts and aborts detection.
	/// </summary>
	public interface ITASignalAutoDetect : IBrowser
	{
		/// <summary>
		/// Returns the ID for the Signal Auto Detect statistic.
		/// </summary>
		IDbObjectID StatisticID { get; }

		/// <summary>
		/// Returns the ID for the Signal Auto Detect injection.
		/// </summary>
		IDbObjectID InjectionID { get; }

		/// <summary>
		/// Returns the controller for the Signal Auto Detect operations.
		/// </summary>
		IDbSignalAutoDetectInjectionCtrl InjectionOperation { get; }
	}
}
