using System;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI item view used to present general status 
	/// </summary>
	public interface IGeneralStatusIndicatorView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
		/// Returns the clocksync Indicator Icon
		/// </summary>
		Image ClockSyncIndicatorIcon { set; }

        /// <summary>
        /// Returns the clocksync Indicator ClockSyncMode
        /// </summary>
        String ClockSyncMode { set; }

		/// <summary>
		/// Returns the Error Alarm Injection Indicator Icon
		/// </summary>
		Image ErrorAlarmInjectionIndicatorIcon { set; }

		#endregion
	}
}
