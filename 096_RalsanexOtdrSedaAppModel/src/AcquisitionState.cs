using Ralsanex.Otdr;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Seda.AppModel
{
	/// <summary>
	/// The stop states record whether the stopped acquisition was saved, discarded or left unsaved.
	/// </summary>
	public enum AcquisitionState
	{
		AcquistionStart,		
		AcquisitionStop,
		AcquistionStopNotSaved, 
		AcquistionStopSaved,
		AcquistionStopDiscard,
		// An acquisition being cancelled, and the end of an automatic acquisition (089's main form).
		Cancelling,
		ExitAutomatic,

	}
}
