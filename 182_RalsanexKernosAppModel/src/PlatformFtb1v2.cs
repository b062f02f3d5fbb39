/*
 * Platform chosen by FromHardwareModel for the Ftb1V2, Ftb1V2Pro and Ltb1 models; it differs from
 * the base only by reporting IsFtbx as true.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Platform.Definitions.Detection;

namespace Ralsanex.Kernos.AppModel
{
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
		Justification = "This type is the most accurate name for a FTB-1v2 platform.")]
	public class PlatformFtb1v2 : Platform
	{
		internal PlatformFtb1v2(PlatformManifest manifest, PlatformModel model)
			: base(manifest, model)
		{
		}

		public override bool IsFtbx
		{
			get { return true; }
		}
	}
}
