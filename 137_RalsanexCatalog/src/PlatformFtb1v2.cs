/*
 * Describes the FTB-1v2 platform: it finds the options activation tool under the toolbox core
 * install path and reports a Pro edition based on the display name.
 */
using System;
using System.IO;
using Ralsanex.Platform;

namespace Ralsanex.Catalog
{
	internal class PlatformFtb1v2 : PlatformBase
	{
		//Interim method to provide Win8 with a "legal" way to
		//find path to required executables
		public override string OptionsActivationToolPath
		{
			get
			{
				string installPath = PlatformBase.FindToolboxShellInstallPath(vendorName, "TBOXCORE");
				return Path.Combine(installPath, "Ralsanex.Selnerix.ControlPanels.OptionsActivation.exe");
			}
		}

		internal PlatformFtb1v2(string vendorName, PlatformModel platformModel, string platformDisplayName)
			:base(vendorName, platformModel, platformDisplayName)
		{
			// Decided once in the constructor, ignoring case: "FTB-1v2 Pro" ends with " PRO" after
			// upper-casing.
			isProEdition = platformDisplayName.ToUpperInvariant().EndsWith(" PRO");
		}

		public override bool IsProEdition { get { return isProEdition; } }
		private readonly bool isProEdition;
	}
}
