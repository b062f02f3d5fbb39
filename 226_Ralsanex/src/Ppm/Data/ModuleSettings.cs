/*
 * Plain auto-properties: despite the BindableObject base, assigning them raises no
 * PropertyChanged.
 */
namespace Ralsanex.Ppm.Data
{
	public class ModuleSettings : BindableObject
	{
		public byte AutoShutoffDelay { get; set; }

		public bool BeepIsEnabled { get; set; }

		public bool UpstreamSignalIsCw { get; set; }
	}
}
