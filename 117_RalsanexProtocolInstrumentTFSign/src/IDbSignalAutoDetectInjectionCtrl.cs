using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes
{
	/// <summary>
	/// Controller for the injection object, used to start or abort a detection run.
	/// </summary>
	public interface IDbSignalAutoDetectInjectionCtrl : IDbObjectController
	{
		/// <summary>
		/// This method starts the Detection operation.
		/// </summary>
		void StartDetection();

		/// <summary>
		/// Aborts the Detection operation.
		/// </summary>
		void AbortDetection();
	}
}
