using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present Datacom Per-Port status 
	/// </summary>
	public interface IDatacomPerPortStatusView : IPerPortStatusView
	{
		#region Properties

		/// <summary>
		/// Returns the Link Status indicator Icon
		/// </summary>
		Image LinkStatusIndicatorIcon { set; }

		/// <summary>
		/// Returns the Link Status indicator Icon index
		/// </summary>
		int LinkStatusIndicatorIconIndex { set; }

		#endregion
	}
}
