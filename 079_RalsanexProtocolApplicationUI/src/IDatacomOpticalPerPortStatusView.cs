using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
    /// UI item view used to present Per-Port status 
    /// for the Datacom Optical configurations
	/// </summary>
	public interface IDatacomOpticalPerPortStatusView : IDatacomPerPortStatusView
	{
		#region Properties

		/// <summary>
        /// Returns the Laser indicator Icon
		/// </summary>
		Image LaserIndicatorIcon { set; }

        /// <summary>
        /// Returns the Power level indicator Text
        /// </summary>
        string PowerIndicatorText { set; }

        /// <summary>
        /// Returns the Power level indicator operational range
        /// </summary>
        PowerLevelOperationalRangeEnum PowerIndicatorOperationalRange { set; }

		/// <summary>
        /// Returns the Laser indicator Icon index
		/// </summary>
		int LaserIndicatorIconIndex { set; }

        /// <summary>
        /// Returns the Power level indicator Text index
        /// </summary>
        int PowerIndicatorTextIndex { set; }
		
		#endregion
	}
}
