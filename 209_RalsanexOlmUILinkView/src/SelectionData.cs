/*
 * Holds a selected x/y position and selection kind, which start at zero coordinates and
 * Selection.None.
 */
using Ralsanex.FastReporter.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
	using Ralsanex.FastReporter.LinkViewData.LinkViewData;
	using Ralsanex.Otdr.Defs.Data;

	/// <summary>
	/// Summary description for SelectionData.
	/// </summary>
	public class SelectionData
	{
		public SelectionData ()
		{
			// The constructor resets through AssignDefault, so a new instance holds the same
			// values as a reset one.
			AssignDefault ();
		}

		public void
		AssignDefault ()
		{
			SelectedX = 0;
			SelectedY = 0;
			SelectionType = Selection.None;
		}
 

		/// <summary>
		/// Sets all three values in one call, instead of through the separate property setters.
		/// </summary>
		public void
		Assign (int x, int y, Selection type)
		{
			SelectedX = x;
			SelectedY = y;
			SelectionType = type;
		}

		public int SelectedX { get; set; }

		public int SelectedY { get; set; }

		public Selection SelectionType { get; set; }
	}
}
