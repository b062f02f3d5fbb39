/*
 * Shows a full-page status display built from one GlobalStatusIndicator control that fills the
 * page, and exposes it through write-only view properties that pass each value straight to that
 * control. The constructor builds the control, enlarges the alarm list font and history column,
 * and starts the alarm and pass/fail indicators as NotAvailable with placeholder text. Clicks on
 * the indicator come back through OnExecuteClickAction and are raised to subscribers of the
 * explicit Click event. Setting GlobalAlarmStatusConfiguration also resizes the alarm list items
 * from the control's current layout through GetItemHeight.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using System;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Client.Framework.Attributes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// Application's GlobalStatusIndicatorView class
    /// Exibits Global alarm and pass/fail indicators of a test/page
    /// </summary>
    [CoverageExclude]
    public class GlobalStatusIndicatorFullPage : ApplicationNavigableZonePage, IGlobalStatusIndicatorFullView
    {
        /// <summary>
        /// Placeholder text for alarm and pass/fail until a real status is set.
        /// </summary>
        private const String PENDING = "--";

        private GlobalStatusIndicator m_globalStatusIndicator;
        
        /// <summary>
        /// This is an explicit interface event, so handlers can only be added through
        /// IGlobalStatusIndicatorView; they are stored in the private m_clickEvent.
        /// </summary>
        event EventHandler IGlobalStatusIndicatorView.Click
        {
            add { m_clickEvent += value; }
            remove { m_clickEvent -= value; }
        }

        public GlobalStatusIndicatorFullPage()
        {
            InitializeComponent();

            this.m_globalStatusIndicator.HistoryMode = HistoryMode.OnOff;

            // Keeps the font family and unit of the current alarm list font but forces 48 points,
            // bold.
            m_globalStatusIndicator.AlarmListView.Font = new System.Drawing.Font(m_globalStatusIndicator.AlarmListView.Font.Name, 
                48, System.Drawing.FontStyle.Bold,
                m_globalStatusIndicator.AlarmListView.Font.Unit);
            // Widens the history indicator by 60 relative to whatever width it already has.
            m_globalStatusIndicator.AlarmListView.HistoryIndicatorWidth += 60;

            // Both indicators start in the pending state until the presenter pushes real values.
            this.AlarmStatusText = PENDING;
            this.AlarmStatus = XAlarmState.NotAvailable;
            this.PassFailStatusText = PENDING;
            this.PassFailStatus = XAlarmState.NotAvailable;

            // This must come after InitializeComponent, which sets ClickAction to null; the action
            // always passes EventArgs.Empty.
            this.m_globalStatusIndicator.ClickAction = new CallbackAction<EventArgs>(OnExecuteClickAction,EventArgs.Empty);
        }


        /// <summary>
        /// Sets the alarm status.
        /// </summary>
        public XAlarmState AlarmStatus
        {
            set { m_globalStatusIndicator.AlarmStatus = value; }
        }

        /// <summary>
        /// Sets the alarm history status.
        /// </summary>
        public XHistoryState AlarmHistoryStatus
        {
            set { m_globalStatusIndicator.HistoryState = value; }
        }
        
        /// <summary>
        /// Sets the text of the alarm status.
        /// </summary>
        public String AlarmStatusText
        {
            set { m_globalStatusIndicator.AlarmStatusText = value; }
        }
     

        /// <summary>
        /// Sets if the pass/fail indicator is enabled.
        /// </summary>
        public bool PassFailStatusEnabled
        {
            set { m_globalStatusIndicator.PassFailStatusEnabled = value; }
        }

        /// <summary>
        /// Sets the status of the pass/fail indicator.
        /// </summary>
        public XAlarmState PassFailStatus
        {
            set { m_globalStatusIndicator.PassFailStatus = value; }
        }

        /// <summary>
        /// Sets the configuration of the alarm status.
        /// </summary>
        public GlobalAlarmConfiguration GlobalAlarmStatusConfiguration
        {
            set 
            {
                m_globalStatusIndicator.GlobalAlarmStatusConfiguration = value;

                // The two combined configurations split the list area between two items, so each
                // gets half the height (integer division, e.g. 201 gives 100); any other
                // configuration uses one item, one pixel shorter than the area.
                if ( value == GlobalAlarmConfiguration.PassFailAndAlarmStatus ||
                     value == GlobalAlarmConfiguration.AlarmStatusAndPassFail )
                {
                    m_globalStatusIndicator.AlarmListView.ItemHeight = GetItemHeight()/2;
                }
                else
                {
                    m_globalStatusIndicator.AlarmListView.ItemHeight = GetItemHeight()-1;
                }
            }
        }

        /// <summary>
        /// Sets the text of the pass/fail status.
        /// </summary>
        public String PassFailStatusText
        {
            set 
            { 
                m_globalStatusIndicator.PassFailStatusText = value;
            }
        }

        /// <summary>
        /// Sets the value of the running timer.
        /// </summary>
        public TimeSpan Time
        {
            set
            {
                m_globalStatusIndicator.RunningTimer.Value = value;
            }
        }

        /// <summary>
        /// Sets if alarm history is On or Off.
        /// </summary>
        public bool AlarmHistoryOn
        {
            set
            {
                
                m_globalStatusIndicator.AlarmHistoryOn = value;
            }
        }

        /// <summary>
        /// Sets the running timers pending state.
        /// </summary>
        public RunningTimerState RunningTimerState
        {
            // Any state other than Normal marks the timer as pending.
            set { m_globalStatusIndicator.RunningTimer.Pending = value != RunningTimerState.Normal;}
        }

        /// <summary>
        /// Sets if the running timer icon is visible.
        /// </summary>
        public bool RunningTimerIconVisible
        {
            set { m_globalStatusIndicator.RunningTimer.TimerIconVisible = value; }
        }

        /// <summary>
        /// Height left for alarm list items: total height minus the timer height, the list's top
        /// offset, the gap below the timer and a 12-pixel margin. With the designer sizes (height
        /// 361, timer height 55 at y 294, so bottom 349) and a list top of 10, this gives 361 - 55
        /// - 10 - 12 - 12 = 272. The result depends on the layout at the moment of the call.
        /// </summary>
        private int GetItemHeight()
        {
            return m_globalStatusIndicator.Height - 
                    m_globalStatusIndicator.RunningTimer.Height - // Timer height 
                    m_globalStatusIndicator.AlarmListView.Top - // Top offset
                    ( m_globalStatusIndicator.Height - m_globalStatusIndicator.RunningTimer.Bottom ) - 12; // Bottom offset
        }
        
            
        /// <summary>
        /// Backing store for the explicit Click event.
        /// </summary>
        private event EventHandler m_clickEvent;


        /// <summary>
        /// Raises Click only when there is at least one handler; the sender is this page, not the
        /// inner indicator.
        /// </summary>
        private void OnExecuteClickAction(EventArgs e)
        {
            
            if(m_clickEvent != null)
            {

                m_clickEvent(this,e);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Sets GlobalAlarmStatusConfiguration directly on the inner control, so the page's
        /// item-height logic does not run at construction. The timer height is assigned 150 and
        /// later 55; the last value, 55, is the one kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_globalStatusIndicator = new Ralsanex.Kernos.UI.Framework.Controls.GlobalStatusIndicator();
            this.SuspendLayout();
            // 
            // m_globalStatusIndicator
            // 
            this.m_globalStatusIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_globalStatusIndicator.Enabled = true;
            this.m_globalStatusIndicator.AutoSize = true;
            this.m_globalStatusIndicator.AlarmHistoryOn = false;
            this.m_globalStatusIndicator.BackColor = System.Drawing.Color.Transparent;
            this.m_globalStatusIndicator.BorderColor = System.Drawing.Color.FromArgb(53, 109, 166);
            this.m_globalStatusIndicator.ClickAction = null;
            this.m_globalStatusIndicator.AlarmStatus = XAlarmState.AlarmOff;
            this.m_globalStatusIndicator.AlarmStatusText = null;
            this.m_globalStatusIndicator.AlarmStatusEnabled = true;
            this.m_globalStatusIndicator.GradientBackColor = System.Drawing.Color.FromArgb(16, 55, 124);
            this.m_globalStatusIndicator.Location = new System.Drawing.Point(10, 10);
            this.m_globalStatusIndicator.Name = "m_globalStatusIndicator";
            this.m_globalStatusIndicator.PassFailStatus = XAlarmState.AlarmOff;
            this.m_globalStatusIndicator.PassFailStatusEnabled = true;
            this.m_globalStatusIndicator.PassFailStatusText = null;
            this.m_globalStatusIndicator.RunningTimer.Height = 150;
            this.m_globalStatusIndicator.RunningTimer.Font = new System.Drawing.Font("Tahoma", 48F, System.Drawing.FontStyle.Bold);
            this.m_globalStatusIndicator.GlobalAlarmStatusConfiguration = GlobalAlarmConfiguration.PassFailAndAlarmStatus;
            this.m_globalStatusIndicator.HistoryMode = HistoryMode.OnOff;
            this.m_globalStatusIndicator.Size = new System.Drawing.Size(515, 361);
            this.m_globalStatusIndicator.TabIndex = 0;
            this.m_globalStatusIndicator.RunningTimer.Height = 55;
            this.m_globalStatusIndicator.RunningTimer.BringToFront();
            this.m_globalStatusIndicator.RunningTimer.TimerIconVisible = false;
            this.m_globalStatusIndicator.RunningTimer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_globalStatusIndicator.RunningTimer.Location = new System.Drawing.Point(4, 294);
            // 
            // GlobalIndicatorFullPage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_globalStatusIndicator);
            this.Name = "GlobalIndicatorFullPage";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(535, 381);
            this.Text = "GlobalIndicatorFullPage";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
