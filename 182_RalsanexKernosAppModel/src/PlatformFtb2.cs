/*
 * Platform chosen by FromHardwareModel for the Ftb200V2, Ftb400v2, Ftb800v2 and Ftb1600v2 models;
 * it reports both IsFtb2Family and IsFtbx as true.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Platform.Definitions.Detection;

namespace Ralsanex.Kernos.AppModel
{
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
		Justification = "Namespace for this type is accurate.")]
	public class PlatformFtb2 : Platform
	{
		internal PlatformFtb2(PlatformManifest manifest, PlatformModel model)
			: base(manifest, model)
		{
		}

		public override bool IsFtb2Family { get { return true; } }

		public override bool IsFtbx
		{
			get { return true; }
		}
	}
}
