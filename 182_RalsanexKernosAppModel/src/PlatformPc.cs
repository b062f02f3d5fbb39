/*
 * Fallback platform for any model FromHardwareModel does not list; it reports IsPc as true and,
 * unlike the base default, says no virtual keyboard is required.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Platform.Definitions.Detection;

namespace Ralsanex.Kernos.AppModel
{
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
		Justification = "Namespace for this type is accurate.")]
	public class PlatformPc : Platform
	{
		internal PlatformPc(PlatformManifest manifest, PlatformModel model)
			: base(manifest, model)
		{
		}

		public override bool VirtualKeyboardRequired
		{
			get { return false; }
		}

		public override bool IsPc
		{
			get { return true; }
		}
	}
}
