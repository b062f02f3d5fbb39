using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The job view that Registration registers. Its layout and presenter are not in the tree and nothing opens it:
	/// a blank placeholder view.
	/// </summary>
	public class JobView : UserControl
	{
		internal static JobView Create()
		{
			return new JobView();
		}
	}
}
