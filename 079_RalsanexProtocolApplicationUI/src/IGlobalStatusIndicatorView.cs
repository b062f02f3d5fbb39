using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
    /// Shared UI item view for the Global Status Indicator
	/// </summary>
	public interface IGlobalStatusIndicatorView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
        /// Assigns and returns the alarm status state
		/// </summary>
		XAlarmState AlarmStatus { set; }

        /// <summary>
        /// Assigns and returns the alarm status indication state
        /// </summary>
        XHistoryState AlarmHistoryStatus { set; }

        /// <summary>
        /// Assigns and returns the alarm status text
        /// </summary>
		string AlarmStatusText { set; }

        ///<summary>
        /// Assigns and returns whether pass-fail status feature is enabled
        ///</summary>
        bool PassFailStatusEnabled { set; }
        
        /// <summary>
        /// Assigns and returns the pas-fail status state
        /// </summary>
        XAlarmState PassFailStatus { set; }

        /// <summary>
        /// Assigns and returns the pas-fail status passFail configuration
        /// </summary>
        Ralsanex.Kernos.UI.Framework.Controls.GlobalAlarmConfiguration GlobalAlarmStatusConfiguration { set; }

        /// <summary>
        /// Assigns and returns the pas-fail status text
        /// </summary>
        string PassFailStatusText { set; }

		#endregion
		
		#region Events

		/// <summary>
        /// Indicates click event has occurred
		/// </summary>
		event EventHandler Click;	
		
		#endregion

        /// <summary>
        /// Assigns and returns the timer value 
        /// </summary>
        TimeSpan Time { set; }
        
        /// <summary>
        /// Assigns and returns the RunningTimerState 
        /// </summary>
        RunningTimerState RunningTimerState { set; }

        /// <summary>
        /// Assigns and returns whether Running Timer Icon is visible 
        /// </summary>
        bool RunningTimerIconVisible { set; }
	}

    /// <summary>
    /// The state of the running timer. 
    /// Normal blue color to show the test is running with no pending events. 
    /// Pending blue/orange alternating color to show the test is waiting for pending events.
    /// </summary>
    public enum RunningTimerState
    {
        /// <summary>
        /// Normal blue
        /// </summary>
        Normal,

        /// <summary>
        /// Pending Blue/Orange
        /// </summary>
        Pending,
    }
}
