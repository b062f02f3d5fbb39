using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view for the Tool Bar Status Indicator 
	/// </summary>
	public interface IToolStripStatusIndicatorView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
		/// Assigns the status indicator icon
		/// </summary>
		Image IndicatorIcon { set; }

		#endregion
		
	}
}
