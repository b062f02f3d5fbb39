using System;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.FiberScope
{
	static class Program
	{
		/// <summary>
		/// Starts the fiber scope's window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
