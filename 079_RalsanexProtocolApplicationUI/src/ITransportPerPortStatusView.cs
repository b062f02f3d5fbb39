using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present Transport Per-Port status 
	/// </summary>
	public interface ITransportPerPortStatusView : IPerPortStatusView
	{
		#region Properties

		/// <summary>
		/// Returns the PatternSync indicator Icon wich this status
		/// indicates the sync pattern state
		/// </summary>
		Image PatternSyncIndicatorIcon { set; }

		/// <summary>
		/// Returns the PatternSync indicator Icon index
		/// </summary>
		int PatternSyncIndicatorIconIndex { set; }

		#endregion
	}
}
