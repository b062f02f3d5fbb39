using System;
using System.Collections;
using System.Windows.Forms;

namespace Ralsanex.Kernos.IO.DataTransfer.HHDataTransfer
{
	/// <summary>
	/// Application context of the data transfer application: its main form and the plug-in
	/// assemblies it has loaded.
	/// </summary>
	public class MainContext : ApplicationContext
	{
		private static MainContext appContext = new MainContext();
		private static ArrayList pluginAssemblies = new ArrayList();

		/// <summary>
		/// The application's context; its MainForm owns the application's message boxes.
		/// </summary>
		public static MainContext AppContext
		{
			get { return appContext; }
		}

		/// <summary>
		/// The plug-in assemblies loaded by the application.
		/// </summary>
		public static ArrayList PluginAssemblies
		{
			get { return pluginAssemblies; }
		}
	}
}
