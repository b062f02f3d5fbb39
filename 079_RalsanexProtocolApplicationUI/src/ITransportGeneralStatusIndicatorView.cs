using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
    /// UI item view used to present General Transport status 
	/// </summary>
	public interface ITransportGeneralStatusIndicatorView : IGeneralStatusIndicatorView
	{
		#region Properties

		/// <summary>
		/// Returns the NonDefaultOH indicator Icon
		/// </summary>
		Image NonDefaultOHIndicatorIcon { set; }
		#endregion
	}
}
