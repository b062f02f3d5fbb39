using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The start positions of a client window (ClientWindowOptions.WindowStartupLocation).
	/// </summary>
	public static class DynamicWindowStartupLocation
	{
		public const int Manual = (int)FormStartPosition.Manual;
		public const int CenterScreen = (int)FormStartPosition.CenterScreen;
		public const int CenterParent = (int)FormStartPosition.CenterParent;
	}
}
