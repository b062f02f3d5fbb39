/*
 * Supplies a shared FoldersConfiguration, built on first read and kept in a static field, and the
 * data folders, each a CDPMD directory created on demand under the common application data folder
 * or the user's Personal folder. GetDataPath returns the path set through SetDataPath, falling
 * back to the Personal one.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Shell.Configuration.Compatibility;
using Ralsanex.Otdr.Seda.AppModel;

namespace Ralsanex.Otdr.Seda.AppModel
{
	class Plateform
	{
		#region Fields

		static FoldersConfiguration foldersConfiguration;
		static string dataPath = string.Empty;

		#endregion

		#region Properties

		public static FoldersConfiguration FoldersConfiguration
		{
			get
			{
				if (foldersConfiguration == null)
				{
					foldersConfiguration = new FoldersConfiguration();
				}
				return foldersConfiguration;
			}
		}


		#endregion

		#region Methods

		/// <summary>
		/// CreateDirectory leaves an existing directory as it is, so repeated calls return the same
		/// path, ending in a backslash.
		/// </summary>
		public static string GetApplicationDataPath()
		{
			string appImageDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\";
			if (!File.Exists(appImageDir + "CDPMD"))
			{
				Directory.CreateDirectory(appImageDir + "CDPMD");
			}
			return appImageDir + "CDPMD\\";
		}

		public static string GetDefaultDataPath()
		{
			string appImageDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\";
			if (!File.Exists(appImageDir + "CDPMD"))
			{
				Directory.CreateDirectory(appImageDir + "CDPMD");
			}
			return appImageDir + "CDPMD\\";
		}

		public static string GetDataPath()
		{
			// Storing an empty string through SetDataPath makes the next call fall back to the
			// default again.
			if (dataPath == string.Empty)
				dataPath = GetDefaultDataPath();
			return dataPath;
		}

		public static void SetDataPath(string path)
		{
			dataPath = path;
		}

		#endregion
	}
}
