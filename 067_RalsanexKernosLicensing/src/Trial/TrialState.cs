/*
 * Trial states carried by TrialInformation; Undefined, the zero value, is what a default
 * TrialState holds.
 */
namespace Ralsanex.Kernos.Licensing.Trial
{
	public enum TrialState
	{
		Undefined,
		NotAvailable,
		NotStarted,
		Started,
		Expired,
		AlteredSystemDateTime
	}
}
