/*
 * Exposes a GlobalStatusIndicator control as a sidebar item. The constructor creates the control
 * in dual history mode and wires its click action back to this item. Each view property setter
 * forwards its value straight to the control. Clicks reach listeners as this item's Click event,
 * with the item rather than the control as sender.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public class GlobalStatusIndicatorSharedUIItem : SideBarSharedUIItem<GlobalStatusIndicatorItemConfiguration>, IGlobalStatusIndicatorView
    {
        #region Properties

        GlobalStatusIndicator GlobalStatusIndicator
        {
            // Uses as, so it yields null if Control ever holds something other than a
            // GlobalStatusIndicator.
            get { return Control as GlobalStatusIndicator; }
        }

        #endregion

        #region Constructors

        public GlobalStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            : base(servicesProvider)
        {
            Control = new GlobalStatusIndicator() { HistoryMode = HistoryMode.DualMode };
            ((GlobalStatusIndicator)Control).ClickAction = new CallbackAction<EventArgs>(OnExecuteClickAction, EventArgs.Empty);
        }

        #endregion

        #region Property

        #region IGlobalStatusIndicatorView Members

        private bool AlarmStatusEnabled
        {
            set { GlobalStatusIndicator.AlarmStatusEnabled = value; }
        }
        
        public bool PassFailStatusEnabled
        {
            set { GlobalStatusIndicator.PassFailStatusEnabled = value; }
        }

        /// <summary>
        /// Invoked by the control's click action with EventArgs.Empty. With no subscribers the
        /// click is dropped.
        /// </summary>
        private void OnExecuteClickAction(EventArgs e)
        {
            if (null != Click)
            {
                Click(this, e);
            }
        }

        public event EventHandler Click;

        public TimeSpan Time
        {
            set { GlobalStatusIndicator.RunningTimer.Value = value; }
        }

        public XAlarmState AlarmStatus
        {
            set { GlobalStatusIndicator.AlarmStatus = value; }
        }

        public XHistoryState AlarmHistoryStatus
        {
            set { GlobalStatusIndicator.HistoryState = value; }
        }

        public string AlarmStatusText
        {
            set { GlobalStatusIndicator.AlarmStatusText = value; }
        }

        public XAlarmState PassFailStatus
        {
            set { GlobalStatusIndicator.PassFailStatus = value; }
        }
        public GlobalAlarmConfiguration GlobalAlarmStatusConfiguration
        {
            set {
                GlobalStatusIndicator.GlobalAlarmStatusConfiguration = value; 
            }
        }

        public string PassFailStatusText
        {
            set { GlobalStatusIndicator.PassFailStatusText = value; }
        }

        public RunningTimerState RunningTimerState
        {
            // Any state other than Normal marks the timer as pending, and Normal clears it.
            set { GlobalStatusIndicator.RunningTimer.Pending = value != RunningTimerState.Normal; }
        }


        public bool RunningTimerIconVisible
        {
            set { GlobalStatusIndicator.RunningTimer.TimerIconVisible = value; }
        }


        #endregion

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Called by the base after Height, TopPosition and Margin are stored. Here only the alarm
        /// switch is taken from the configuration.
        /// </summary>
        protected override void OnSideBarItemApplyConfiguration(GlobalStatusIndicatorItemConfiguration itemConfiguration)
        {
            AlarmStatusEnabled = itemConfiguration.AlarmStatusEnabled;
        }

        #endregion
    }
}
