using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The wait indication of a workspace whose content view is being built: captured when the workspace starts
	/// loading a generic view, shown while its content is processed and hidden once it is ready.
	/// </summary>
	internal static class SplashExtension
	{
		private static readonly HashSet<ViewID> captured = new HashSet<ViewID>();

		internal static void Capture(ViewID workspaceID)
		{
			if (workspaceID != null)
			{
				captured.Add(workspaceID);
			}
		}

		internal static void Show(ViewID workspaceID)
		{
			if (workspaceID != null && captured.Contains(workspaceID))
			{
				Cursor.Current = Cursors.WaitCursor;
			}
		}

		internal static void Hide(ViewID workspaceID)
		{
			if (workspaceID != null && captured.Remove(workspaceID))
			{
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
