using System;
using System.IO;

namespace Ralsanex.Kernos.Shell.Configuration.Compatibility
{
	/// <summary>
	/// The folders of the platform shell that applications read their configuration, data, dictionaries, help and
	/// resources from: under the common application data folder, Ralsanex\Shell\&lt;name&gt;, each created on first read.
	/// </summary>
	public class FoldersConfiguration
	{
		private readonly string root;

		public FoldersConfiguration ()
		{
			this.root = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData), "Ralsanex", "Shell");
		}

		public string ConfigurationPath { get { return this.GetFolder ("Configuration"); } }

		public string DataPath { get { return this.GetFolder ("Data"); } }

		public string DictionaryPath { get { return this.GetFolder ("Dictionary"); } }

		public string HelpPath { get { return this.GetFolder ("Help"); } }

		public string ResourcePath { get { return this.GetFolder ("Resource"); } }

		private string GetFolder (string name)
		{
			string path = Path.Combine (this.root, name);
			Directory.CreateDirectory (path);
			return path;
		}
	}
}
