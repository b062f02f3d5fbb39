using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The side bar's start item as the STARTSTOP key sees it: the Catalog's start menu item, and whether the start
	/// button changes state by itself or is toggled by the application (discrete).
	/// </summary>
	public class SideBarService
	{
		public SideBarService(ComponentSettings settings)
		{
			StartButtonTransitionMode = StartButtonTransitionMode.AutoTransition;
		}

		public StartMenuItem StartMenuItem
		{
			get { return MainApplication.Instance.StartMenuItem; }
		}

		public StartButtonTransitionMode StartButtonTransitionMode { get; set; }
	}
}
