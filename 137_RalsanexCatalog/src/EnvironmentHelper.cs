using System;
using Ralsanex.Platform.Definitions.Detection;
using Ralsanex.Platform;
using System.IO;

namespace Ralsanex.Catalog
{
	/// <summary>
	/// This class is responsible of providing few miscellaneous Environment methods
	/// Mainly used to work around bugs/issues with .NET APIs
	/// </summary>
	public static class EnvironmentHelper
	{
		#region IsVista

		public static bool IsWin8 { get; private set; }

		/// <summary>
		/// Windows 8 is taken as version 6.2 or later with major 6, so a major version of 10 does
		/// not count.
		/// </summary>
		static EnvironmentHelper()
		{
			IsWin8 = (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 2);
		}

		#endregion
		#region Services

		public static string GetLocalApplicationDataFolderPath()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
		}

		/// <summary>
		/// Returns appropriate application data directory path.
		/// </summary>
		/// <returns>Appdata path with regards to Windows version.</returns>
		public static string GetLegacyAwareApplicationDataFolderPath()
		{
			return GetLocalApplicationDataFolderPath();
		}

		/// <summary>
		/// The public documents; where the system gives none (Mono), the common application data, as the optical
		/// component's common documents folder falls back to it.
		/// </summary>
		public static string GetPublicDocumentsFolderPath()
		{
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
			return folder.Length > 0 ? folder : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		}

		public static string GetMyDocumentsPath()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		}

		#endregion

		#region Platform detection

		/// <summary>
		/// Falls back to "PC PLATFORM" when the platform identification service cannot be reached.
		/// </summary>
		private static string PlatformModelName
		{
			// The model name is looked up once and cached; the fallback value is cached too, so a
			// failed lookup is not retried.
			get
			{
				if (string.IsNullOrEmpty(_platformModelName))
				{
					IIdentification identification = null;
					try
					{
						identification = ClientFactory.Create<IIdentification>();
						// Any failure here, including the cast to EquipmentManifest, yields the PC
						// fallback.
						_platformModelName = ((EquipmentManifest)identification.GetPlatformManifest()).OfficialModel;
					}
					catch (Exception)
					{
						_platformModelName = "PC PLATFORM";
					}
					finally
					{
						// The client is disposed only when it implements IDisposable, even after a
						// failed lookup.
						var disposable = identification as IDisposable;
						if (disposable != null)
							disposable.Dispose();
					}
				}
				return _platformModelName;
			}
		}
		private static string _platformModelName = null;

		public static bool IsPcPlatform()
		{
			return PlatformModelName == "PC PLATFORM";
		}

		public static bool IsFtb1FamilyPlatform()
		{
			string platformModelName = PlatformModelName;
			return "FTB-1" == platformModelName
				|| "FTB-1v2" == platformModelName
				|| "FTB-1v2 Pro" == platformModelName;
		}

		public static bool IsFtb2FamilyPlatform()
		{
			string platformModelName = PlatformModelName;
			return "FTB-2" == platformModelName
				|| "FTB-2 PRO" == platformModelName
				|| "FTB-4" == platformModelName
				||"FTB-4 PRO" == platformModelName;
		}

		public static bool IsIqs600FamilyPlatform()
		{
			// Matching is by prefix without regard to case, so any model beginning "IQS-6" counts.
			return PlatformModelName.StartsWith("IQS-6", StringComparison.OrdinalIgnoreCase);
		}

		public static bool IsFtb500OnWin8()
		{
			return EnvironmentHelper.IsWin8 && (PlatformModelName == "FTB-500");
		}
		#endregion
	}
}
