/*
 * Shows instrument logger events in a list view, refreshed by a one-second Windows Forms timer
 * that runs from view initialization until events are unregistered. OnInitializeView fetches the
 * logger and test configuration page models and the stored sort and time mode settings. It then
 * builds the columns, loads older records and draws once. After that, each tick redraws only when
 * the logger model raises its update flag. A redraw copies the model's event rows into m_record,
 * sorts them if needed, reformats the time field for the chosen mode, localizes pass and fail
 * details, then overwrites list rows by index or appends new ones. The two combo boxes store the
 * chosen mode in its setting and raise the update flag so the next tick redraws.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Logger.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.A300.Ethernet.Properties;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Protocol.Logger.UI
{
    /// <summary>
    /// Logger control page.
    /// </summary>
    internal class EventsPage : ProtocolPage
    {
        /// <summary>
        /// maintain a max record count to avoid extreme heavy logger with huge records
        /// </summary>
        private const int MAX_RECORD_COUNT = 500;
        /// <summary>
        /// These three are compared with the raw Details and Duration strings from the model rows,
        /// before any localization.
        /// </summary>
        private const string PASS = "Pass";
        private const string FAIL = "Fail";
        private const string PENDING = "Pending";

        /// <summary>
        /// Model responsible for the logger events.
        /// </summary>
        private LoggerPageModel m_loggerPageModel;

        /// <summary>
        /// Used here only for the label of the duration column header.
        /// </summary>
        private TestConfigurationPageModel m_testConfigurationPageModel;

        /// <summary>
        /// stores the available Logger sorting modes.
        /// </summary>
        private SuiConversionEthernet.LoggerSortMode[] m_loggerSortModeAvailable;

        /// <summary>
        /// stores the available Logger time modes.
        /// </summary>
        private SuiConversionEthernet.LoggerTimeMode[] m_loggerTimeModeAvailable;

        /// <summary>
        /// Value that represents the actual selected sorting mode of Logger events.
        /// </summary>       
        private SuiSetting<int> m_loggerSortMode;

        /// <summary>
        /// Value that represents the actual selected time mode of Logger events.
        /// </summary>     
        private SuiSetting<int> m_loggerTimeMode;

        /// <summary>
        /// the count of records of logger in last updates so that the UI 
        /// will refresh only if new record has been generated.
        /// </summary>
        private static int s_mPreviousRowCount;

        /// <summary>
        /// whether the Logger records should be sorted
        /// </summary>
        private bool m_allowSort; 

        /// <summary>
        /// the table row model elements which are used to store logger data
        /// </summary>
        private List<TableRowModelelement> m_record;

        /// <summary>
        /// Timer for updates for the ListView
        /// </summary>
        Timer m_loggerTimer = null;

        /// <summary>
        /// Models, settings and the timer are set up later in OnInitializeView, not here.
        /// </summary>
        public EventsPage()
        {
            InitializeComponent();
        }

        protected override void RegisterForEvents()
        {
            // Only requests the models; the refresh timer is created in OnInitializeView, not
            // here.
            m_loggerPageModel.Request();
            m_testConfigurationPageModel.Request();
        }

        protected override void UnregisterForEvents()
        {
            // The timer is stopped, unhooked and disposed before the models are released, so a
            // later Tick cannot read a released model.
            if (m_loggerTimer != null)
            {
                m_loggerTimer.Enabled = false;
                m_loggerTimer.Tick -= new EventHandler(m_loggerTimer_Tick);
                m_loggerTimer.Dispose();
                m_loggerTimer = null;
            }
            m_loggerPageModel.Release();
            m_testConfigurationPageModel.Release();
        }
        /// <summary>
        /// Last sort mode that triggered a sort; -1 means none yet, so the first valid sort setting
        /// always counts as a change.
        /// </summary>
        private int m_preSortCriteria = -1;

        /// <summary>
        /// Initializes the list view.
        /// </summary>
        private void InitializeListView()
        {
            // Column order must match how SetLoggerControls fills rows: ID as the item text, then
            // Time, Event, Duration and Details as sub-items 0 to 3.
            XColumnHeader idHeader = new XColumnHeader(m_loggerPageModel.StringLoader.EventID);
            idHeader.Font = new Font("Tahoma", 9f);
            idHeader.Width = 40;

            XColumnHeader timeHeader = new XColumnHeader(m_loggerPageModel.StringLoader.Time);
            timeHeader.Font = new Font("Tahoma", 9f);
            timeHeader.Width = 140;

            XColumnHeader eventHeader = new XColumnHeader(m_loggerPageModel.StringLoader.Event);
            eventHeader.Font = new Font("Tahoma", 9f);
            eventHeader.Width = 215;

            XColumnHeader durationHeader = new XColumnHeader(m_testConfigurationPageModel.Duration.Label);
            durationHeader.Font = new Font("Tahoma", 9f);
            durationHeader.Width = 75;

            XColumnHeader detailsHeader = new XColumnHeader(m_loggerPageModel.StringLoader.Details);
            detailsHeader.Font = new Font("Tahoma", 9f);
            detailsHeader.Width = 140;

            m_dataGridLoggerResult.Columns.Add(idHeader);
            m_dataGridLoggerResult.Columns.Add(timeHeader);
            m_dataGridLoggerResult.Columns.Add(eventHeader);
            m_dataGridLoggerResult.Columns.Add(durationHeader);
            m_dataGridLoggerResult.Columns.Add(detailsHeader);
        }

        /// <summary>
        /// Rebuilds the list from the model's current events. isFirstCall is true only from
        /// OnInitializeView, so the first draw happens even when the flag is clear and the count
        /// matches the stored one.
        /// </summary>
        private void UpdateLoggerControls(bool isFirstCall)
        {
            m_record.Clear();
            m_record.AddRange(m_loggerPageModel.EventResults);

            // Skips the redraw only when all three hold: the model flag is clear, the row count
            // equals the count from the last draw, and this is not the first call. From the timer
            // the flag is always set, so this return only fires on other calls.
            if ((!m_loggerPageModel.IsLogUpdated) && (m_record.Count == s_mPreviousRowCount) && (!isFirstCall))
            {
                return;
            }
            
            //reach max count of logger event, show the log full alarm
            if (m_record.Count > 0 && m_record.Count < MAX_RECORD_COUNT)
            {
                // Between 1 and 499 records the log-full indicator is hidden; at 500 or more it is
                // shown and switched on. Rows are not cut at 500 here.
                m_alarmLog.Visible = false;
            }
            else if (m_record.Count >= MAX_RECORD_COUNT)
            {                                
                m_alarmLog.Visible = true;
                m_alarmLog.Items[0].AlarmState = XAlarmState.AlarmOn; 
            }
            else if (m_record.Count == 0 && m_dataGridLoggerResult.Items.Count > 0)  //log removed after reconnect
            {
                // Model is empty but rows are still shown. Execution continues, and the row-count
                // check below clears the list because 0 is less than the row count.
                m_alarmLog.Visible = false;
            }            
            else if (m_record.Count == 0 && m_dataGridLoggerResult.Items.Count == 0)
            {
                // Nothing in the model and nothing on screen, so there is nothing to draw. The
                // update flag is not reset on this path.
                m_alarmLog.Visible = false;
                return;
            }

            // A changed sort selection marks the rows for sorting and remembers the new mode so
            // the same mode is not counted as a change again.
            if ((m_loggerSortMode.Value > -1) && (m_preSortCriteria != m_loggerSortMode.Value))
            {
                m_allowSort = true;
                m_preSortCriteria = m_loggerSortMode.Value;
            }

            // new logger events added, resort the events
            if ((m_record.Count > s_mPreviousRowCount) && (m_loggerSortMode.Value > -1))
            {
                m_allowSort = true;
                m_preSortCriteria = m_loggerSortMode.Value;
            }

            // user clear logger (or the instrument may removed the logger log after reconnect), reset to display, update only if list view is greater than current record
            if (m_record.Count < m_dataGridLoggerResult.Items.Count)
            {
                // Rows are otherwise reused by index, so a shorter model list would leave stale
                // rows at the end without this clear.
                m_dataGridLoggerResult.Items.Clear();
            }

            SetLoggerControls();

            // The ID/time mode is never sorted in SetLoggerControls, so rows keep the model's
            // order and the view scrolls to the last row.
            if (m_loggerSortMode.Value == (int)SuiConversionEthernet.LoggerSortMode.LoggerSortModeIdTime)
            {
                m_dataGridLoggerResult.ScrollerControl.ScrollBottom();
            }
            // m_record is only a per-redraw buffer and is refilled from the model at the start of
            // each call.
            m_record.Clear();
            // Clearing the flag makes the timer skip redraws until the model or a combo box raises
            // it again.
            m_loggerPageModel.IsLogUpdated = false;
        }

        /// <summary>
        /// Load strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // Fills both combo boxes in the same order as the available-mode arrays, so a combo
            // index maps directly to an array entry.
            m_cbSortMode.LabelText = m_loggerPageModel.SortTypeUnit.Label;
            m_cbTimeMode.LabelText = m_loggerPageModel.TimeTypeUnit.Label; 

            m_alarmLog.Items[0].Text = m_loggerPageModel.StringLoader.LogFull;
            
            SuiConversionEthernet.LoggerSortMode availableSortMode = (SuiConversionEthernet.LoggerSortMode)m_loggerSortMode.Value;
            // Stays 0, the first entry, when the stored setting matches no available mode.
            int selectedSortIndex = 0;
            for (int i = 0; i < m_loggerSortModeAvailable.Length; ++i)
            {
                m_cbSortMode.Items.Add(
                    m_loggerPageModel.StringLoader.GetModeItem(m_loggerSortModeAvailable[i].ToString()));
                if (m_loggerSortModeAvailable[i] == availableSortMode)
                {
                    selectedSortIndex = i;
                }
            }

            SuiConversionEthernet.LoggerTimeMode availableTimeMode = (SuiConversionEthernet.LoggerTimeMode)m_loggerTimeMode.Value;
            int selectedTimeIndex = 0;
            for (int i = 0; i < m_loggerTimeModeAvailable.Length; ++i)
            {
                m_cbTimeMode.Items.Add(
                    m_loggerPageModel.StringLoader.GetTimeModeItem(m_loggerTimeModeAvailable[i].ToString()));
                if (m_loggerTimeModeAvailable[i] == availableTimeMode)
                {
                    selectedTimeIndex = i;
                }
            }

            m_cbSortMode.SelectedIndex = selectedSortIndex;
            m_cbTimeMode.SelectedIndex = selectedTimeIndex;
        }

        /// <summary>
        /// Writes m_record into the list view row by row and records the final count in the static
        /// s_mPreviousRowCount, which all instances of the page share.
        /// </summary>
        private void SetLoggerControls()
        {
            //record model should be sorted according to user seleciton
            if (m_allowSort & (m_loggerSortMode.Value > (int)SuiConversionEthernet.LoggerSortMode.LoggerSortModeIdTime))
            {
                // Sorting runs only for modes above ID/time, which among the available modes means
                // the event mode. The comparer gets the raw setting value as its sort key.
                LoggerComparer sortOrder = new LoggerComparer(LoggerComparer.SortOrder.Ascending, m_loggerSortMode.Value);
                m_record.Sort(sortOrder);
            }

            for (int i = 0; i < m_record.Count; ++i)
            {
                TableRowModelelement row = m_record[i];    

                // The Time field is split on single spaces. The code reads fields 1 to 3 for
                // absolute time and fields 4 and 5 as integers for relative time; payLoadtime
                // keeps the raw string if neither mode matches.
                string payLoadtime = row["Time"];
                string[] logEvent = row["Time"].Split(' ');

                if(m_loggerTimeMode.Value == (int)SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeRelative)
                {
                    DateTime dateTime1 = Utility.ConvertInt32ToDateTime((object)(int)0);
                    // Relative time is field 5 minus field 4, converted and then measured against
                    // the conversion of 0. For example, a span of 1 day, 2 h, 3 min and 4 s
                    // formats as "1d 02:03:04".
                    DateTime dateTime2 = Utility.ConvertInt32ToDateTime(Convert.ToInt32(logEvent[5]) - Convert.ToInt32(logEvent[4]));
                    TimeSpan span = dateTime2.Subtract(dateTime1);                   
                    string relTime = string.Format("{0}d {1}:{2}:{3}", span.Days.ToString("0"), span.Hours.ToString("00"), span.Minutes.ToString("00"), span.Seconds.ToString("00"));
                    payLoadtime = relTime;
                }
                //for absolute time without am/pm
                else if (m_loggerTimeMode.Value == (int)SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeAbsolute && !m_loggerPageModel.m_isAmPmPresent)
                {
                    // For example, with fields 1, 2 and 3 being "12", "25" and "14:30:05", the
                    // result is "12/25 14:30:05".
                    payLoadtime = string.Format("{0}/{1} {2}", logEvent[1], logEvent[2], logEvent[3]);
                }
                //for absolute time with am/pm
                else if (m_loggerTimeMode.Value == (int)SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeAbsolute && m_loggerPageModel.m_isAmPmPresent)
                {
                    // The hour comes from the first two characters of field 3, and Substring(2)
                    // keeps the rest. "13:45:10" gives 1 and "1:45:10 PM"; "12:05:00" gives 0,
                    // then 12, "12:05:00 PM"; "00:30:00" gives "12:30:00 AM"; "09:15:00" gives
                    // "9:15:00 AM".
                    int hour = Convert.ToInt16(logEvent[3].Substring(0, 2));
                    if (hour >= 12)
                    {
                       hour = hour - 12;
                       if (hour == 0)
                       {
                          hour = 12;
                       }
                       payLoadtime = string.Format("{0}/{1} {2}{3} PM", logEvent[1], logEvent[2], hour, logEvent[3].Substring(2, logEvent[3].Length - 2));                     
                    }
                    else if (hour == 0)
                    {
                        hour = 12;
                        payLoadtime = string.Format("{0}/{1} {2}{3} AM", logEvent[1], logEvent[2], hour, logEvent[3].Substring(2, logEvent[3].Length - 2));
                    }
                    else
                    {
                        payLoadtime = string.Format("{0}/{1} {2}{3} AM", logEvent[1], logEvent[2], hour, logEvent[3].Substring(2, logEvent[3].Length - 2));
                    }                   
                }              

                //for pass/fail meesages which from Instrument m_loggerPageModel.EventResults with the value of "Pass" and "Fail"
                //need to display the pass/fail according to languages selection
                string str = string.Empty;
                if (row["Details"].Equals(PASS))
                {
                    str = m_loggerPageModel.StringLoader.PassResult;
                }
                else if (row["Details"].Equals(FAIL))
                {
                    str = m_loggerPageModel.StringLoader.FailResult;
                }
                else
                {
                    str = row["Details"];
                }

                // Existing rows are overwritten in place and new ones appended. Because reused
                // rows keep their old colors, the threshold and pending checks below must also
                // reset colors.
                if (m_dataGridLoggerResult.Items.Count > i)
                {
                    m_dataGridLoggerResult.Items[i].Text = row["ID"];
                    m_dataGridLoggerResult.Items[i].SubItems[0].Text = payLoadtime;
                    m_dataGridLoggerResult.Items[i].SubItems[1].Text = row["Event"];
                    m_dataGridLoggerResult.Items[i].SubItems[2].Text = row["Duration"];
                    m_dataGridLoggerResult.Items[i].SubItems[3].Text = str;                   
                }
                else
                {
                    XListViewItem listViewItem = new XListViewItem(row["ID"]);
                    listViewItem.SubItems.Add(new XListViewSubItem(payLoadtime));
                    listViewItem.SubItems.Add(new XListViewSubItem(row["Event"]));
                    listViewItem.SubItems.Add(new XListViewSubItem(row["Duration"]));
                    listViewItem.SubItems.Add(new XListViewSubItem(str));
                    m_dataGridLoggerResult.Items.Add(listViewItem);
                }

                //for threshold cross
                if (m_loggerPageModel.m_thresholdCross.IndexOf(Convert.ToInt32(row["ID"])) > -1)
                {
                    // Rows whose ID appears in the model's threshold-cross list are painted red,
                    // on the item and on each sub-item.
                    for (int j = 0; j < m_dataGridLoggerResult.Items[i].SubItems.Count; j++)
                    {
                        m_dataGridLoggerResult.Items[i].ForeColor = System.Drawing.Color.Red;
                        m_dataGridLoggerResult.Items[i].SubItems[j].ForeColor = System.Drawing.Color.Red;
                    }
                }
                else if (m_dataGridLoggerResult.Items[i].ForeColor == System.Drawing.Color.Red)  //reset the color to default color when logger refresh, logger refresh come first then (async)threshold records come in
                {
                    for (int j = 0; j < m_dataGridLoggerResult.Items[i].SubItems.Count; j++)
                    {
                        m_dataGridLoggerResult.Items[i].ForeColor = System.Drawing.Color.Black;
                        m_dataGridLoggerResult.Items[i].SubItems[j].ForeColor = System.Drawing.Color.Black;
                    }
                }

                //for pending
                if (row["Duration"] == PENDING)
                {
                    // Rows still pending get a yellow background, and rows that were yellow but
                    // are no longer pending go back to white.
                    for (int j = 0; j < m_dataGridLoggerResult.Items[i].SubItems.Count; j++)
                    {
                        m_dataGridLoggerResult.Items[i].BackColor = System.Drawing.Color.Yellow;
                        m_dataGridLoggerResult.Items[i].SubItems[j].BackColor = System.Drawing.Color.Yellow;
                    }
                }
                else if (m_dataGridLoggerResult.Items[i].BackColor == System.Drawing.Color.Yellow)
                {
                    for (int j = 0; j < m_dataGridLoggerResult.Items[i].SubItems.Count; j++)
                    {
                        m_dataGridLoggerResult.Items[i].BackColor = System.Drawing.Color.White;
                        m_dataGridLoggerResult.Items[i].SubItems[j].BackColor = System.Drawing.Color.White;
                    }
                }

                //this is for pass/fail icons
                if (row["Event"] == WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.StopEvent") || 
                    row["Event"] == WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Subtest2StopEvent"))
                {
                    // Only stop events get pass/fail styling. Their event text must equal one of
                    // the two localized stop-event strings from the globalization service.
                    Pass_Fail(row["Details"], i);   
                }

            }
            // Stored for the next early-return check in UpdateLoggerControls.
            s_mPreviousRowCount = m_record.Count;
        }

        /// <summary>
        /// Styles the details cell (SubItems[3]) of the item at the given index. It sets a green pass
        /// icon or a red fail icon. Any other result only gets centered text.
        /// </summary>
        private void Pass_Fail(string result, int index)
        {
            // result is the raw Details string from the model, not the localized text shown in the
            // cell, so it is compared with the untranslated constants.
            if (result == PASS)
            {
                m_dataGridLoggerResult.Items[index].SubItems[3].ForeColor = Color.Green;
                m_dataGridLoggerResult.Items[index].SubItems[3].Icon = Resources.Pass;
                m_dataGridLoggerResult.Items[index].SubItems[3].IconHorizontalAlignment = HorizontalAlignment.Left;
            }
            else if (result == FAIL)
            {
                m_dataGridLoggerResult.Items[index].SubItems[3].ForeColor = Color.Red;
                m_dataGridLoggerResult.Items[index].SubItems[3].Icon = Resources.Fail;
                m_dataGridLoggerResult.Items[index].SubItems[3].IconHorizontalAlignment = HorizontalAlignment.Left;
            }

            m_dataGridLoggerResult.Items[index].SubItems[3].StringAlignment = StringAlignment.Center;
        }
        
        /// <summary>
        /// Handles the SelectionChangeCommitted event of the m_cbSortMode control.
        /// Used as an interface between the Select box and the model to change sortmode parameter.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void m_cbSortMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int selectedSortModeIndex = m_cbSortMode.SelectedIndex;
            // Any index outside the array leaves the setting unchanged, but the update flag is
            // still raised below.
            if (selectedSortModeIndex >= 0 && selectedSortModeIndex < m_loggerSortModeAvailable.Length)
            {
                m_loggerSortMode.Value = (int)m_loggerSortModeAvailable[selectedSortModeIndex];
            }

            // Forces the next timer tick to redraw even when the row count has not changed, so the
            // new sort mode is applied.
            m_loggerPageModel.IsLogUpdated = true;
        }

        /// <summary>
        /// Handles the SelectionChangeCommitted event of the m_cbTimeMode control.
        /// Used as an interface between the Select box and the model to change timeMode parameter.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void m_cbTimeMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int selectedTimeModeIndex = m_cbTimeMode.SelectedIndex;
            if (selectedTimeModeIndex >= 0 && selectedTimeModeIndex < m_loggerTimeModeAvailable.Length)
            {
                m_loggerTimeMode.Value = (int)m_loggerTimeModeAvailable[selectedTimeModeIndex];
                // This sets the combo index from the stored setting value itself, not from the
                // array index chosen above.
                m_cbTimeMode.SelectedIndex = m_loggerTimeMode.Value;
            }
            // Forces a redraw on the next tick so every row is reformatted in the new time mode.
            m_loggerPageModel.IsLogUpdated = true;
        }

        protected override void OnInitializeView()
        {
            base.OnInitializeView();            

            PageModelID loggerMdlID =
                    new PageModelID(typeof(LoggerPageModel), (int)LoggerPageModel.VoidDataKeys.View);
            // Both models must exist before InitializeListView, which reads column labels from
            // both of them.
            m_loggerPageModel = (LoggerPageModel)PageModelProvider.GetPageModel(loggerMdlID);

            PageModelID testMdlID =
                new PageModelID(typeof(TestConfigurationPageModel), (int)TestConfigurationPageModel.DataKeys.View);
            m_testConfigurationPageModel = (TestConfigurationPageModel)PageModelProvider.GetPageModel(testMdlID);
           
            //store the available sortModes
            m_loggerSortModeAvailable = new SuiConversionEthernet.LoggerSortMode[2];
            // The array order sets the combo box order that LoadStrings builds and the selection
            // handler reads back.
            m_loggerSortModeAvailable[0] = SuiConversionEthernet.LoggerSortMode.LoggerSortModeIdTime;
            m_loggerSortModeAvailable[1] = SuiConversionEthernet.LoggerSortMode.LoggerSortModeEvent;

            //get the logger settings
            m_loggerSortMode = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("LoggerSort_Mode");          

            //store the available time modes
            m_loggerTimeModeAvailable = new SuiConversionEthernet.LoggerTimeMode[2];
            m_loggerTimeModeAvailable[0] = SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeRelative;
            m_loggerTimeModeAvailable[1] = SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeAbsolute;

            m_loggerTimeMode = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("LoggerTime_Mode");

            // The initial capacity is the log-full threshold; the list can still grow beyond it.
            m_record = new List<TableRowModelelement>(MAX_RECORD_COUNT);

            if (m_loggerPageModel != null)
            {                
                // Columns must exist before the first draw, and older records are loaded so the
                // first draw shows them.
                InitializeListView();               
                m_loggerPageModel.GetOlderRecords();              
                UpdateLoggerControls(true);               
            }

            // Started last, so no tick can arrive before the models, settings and buffer are
            // ready.
            CreateTimerForLogger();     
        }

        /// <summary>
        /// Instantiation of a timer, to be used for control refreshing
        /// </summary>
        protected void CreateTimerForLogger()
        {
            if(m_loggerTimer == null)
            {
                m_loggerTimer = new Timer();
                m_loggerTimer.Tick += new EventHandler(m_loggerTimer_Tick);
                m_loggerTimer.Interval = 1000; //Update every second
                m_loggerTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread, since it is a Windows Forms timer.
        /// </summary>
        void m_loggerTimer_Tick(object sender, EventArgs e)
        {
            //Stop timer while updating the controls
            m_loggerTimer.Enabled = false;
            
            // The model flag alone decides whether to redraw; changes in record count without the
            // flag wait until it is raised.
            if(m_loggerPageModel.IsLogUpdated)
            {
                UpdateLoggerControls(false);
            }
            m_loggerTimer.Enabled = true;            
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed designer components are disposed here; the timer is disposed in
            // UnregisterForEvents.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem xAlarmListViewItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_cbTimeMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblTimeMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbSortMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblSortBy = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_dataGridLoggerResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_alarmLog = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.SuspendLayout();
            // 
            // m_cbTimeMode
            // 
            this.m_cbTimeMode.AvsRegistrationName = null;
            this.m_cbTimeMode.ControlIDString = "m_cbTimeMode";
            this.m_cbTimeMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbTimeMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbTimeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTimeMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTimeMode.FormattingEnabled = true;
            this.m_cbTimeMode.Label = null;
            this.m_cbTimeMode.Location = new System.Drawing.Point(349, 8);
            this.m_cbTimeMode.Name = "m_cbTimeMode";
            this.m_cbTimeMode.Size = new System.Drawing.Size(116, 23);
            this.m_cbTimeMode.TabIndex = 3;
            this.m_cbTimeMode.Label = this.m_lblTimeMode;
            this.m_cbTimeMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbTimeMode_SelectionChangeCommitted);
            // 
            // m_lblTimeMode
            // 
            this.m_lblTimeMode.AutoSize = true;
            this.m_lblTimeMode.AvsRegistrationName = null;
            this.m_lblTimeMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTimeMode.ControlIDString = "m_lblTimeMode";
            this.m_lblTimeMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTimeMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTimeMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTimeMode.Location = new System.Drawing.Point(251, 12);
            this.m_lblTimeMode.Name = "m_lblTimeMode";
            this.m_lblTimeMode.Size = new System.Drawing.Size(72, 16);
            this.m_lblTimeMode.TabIndex = 2;
            this.m_lblTimeMode.Text = "Time Mode";
            // 
            // m_cbSortMode
            // 
            this.m_cbSortMode.AvsRegistrationName = null;
            this.m_cbSortMode.ControlIDString = "m_cbSortMode";
            this.m_cbSortMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbSortMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbSortMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSortMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbSortMode.FormattingEnabled = true;
            this.m_cbSortMode.Label = null;
            this.m_cbSortMode.Location = new System.Drawing.Point(78, 8);
            this.m_cbSortMode.Name = "m_cbSortMode";
            this.m_cbSortMode.Size = new System.Drawing.Size(116, 23);
            this.m_cbSortMode.TabIndex = 1;
            this.m_cbSortMode.Label = this.m_lblSortBy;
            this.m_cbSortMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbSortMode_SelectionChangeCommitted);
            // 
            // m_lblSortBy
            // 
            this.m_lblSortBy.AutoSize = true;
            this.m_lblSortBy.AvsRegistrationName = null;
            this.m_lblSortBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSortBy.ControlIDString = "m_lblSortBy";
            this.m_lblSortBy.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSortBy.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSortBy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSortBy.Location = new System.Drawing.Point(8, 12);
            this.m_lblSortBy.Name = "m_lblSortBy";
            this.m_lblSortBy.Size = new System.Drawing.Size(49, 16);
            this.m_lblSortBy.TabIndex = 0;
            this.m_lblSortBy.Text = "Sort By";
            // 
            // m_dataGridLoggerResult
            // 
            this.m_dataGridLoggerResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dataGridLoggerResult.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_dataGridLoggerResult.AutoAlternateRowsBackColor = false;
            this.m_dataGridLoggerResult.ColumnHeadersHeight = 30;
            this.m_dataGridLoggerResult.DrawEditionArrow = true;
            this.m_dataGridLoggerResult.ItemHeight = 20;
            this.m_dataGridLoggerResult.Location = new System.Drawing.Point(6, 40);
            this.m_dataGridLoggerResult.MultiSelectable = false;
            this.m_dataGridLoggerResult.Name = "m_dataGridLoggerResult";
            this.m_dataGridLoggerResult.ScrollerControl = this.m_scrollerControl;
            this.m_dataGridLoggerResult.Selectable = true;
            this.m_dataGridLoggerResult.SelectItemOnMouseMove = false;
            this.m_dataGridLoggerResult.ShowColumnHeaders = true;
            this.m_dataGridLoggerResult.Size = new System.Drawing.Size(610, 352);
            this.m_dataGridLoggerResult.TabIndex = 71;
            this.m_dataGridLoggerResult.Text = "xSortableDetailedListView1";
            this.m_dataGridLoggerResult.TimedUpdates = false;
            this.m_dataGridLoggerResult.UpdatesInterval = 1000;
            this.m_dataGridLoggerResult.AllowKeypadNavigation = true;
            this.m_dataGridLoggerResult.CursorNavigation = true;
            // 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = null;
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(610, 40);
            this.m_scrollerControl.MaxPosition = 0;
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Size = new System.Drawing.Size(50, 352);
            this.m_scrollerControl.TabIndex = 72;
            this.m_scrollerControl.TabStop = false;
            // 
            // m_alarmLog
            // 
            this.m_alarmLog.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_alarmLog.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_alarmLog.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_alarmLog.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_alarmLog.BackColor = System.Drawing.Color.Transparent;
            this.m_alarmLog.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 100;
            this.m_alarmLog.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_alarmLog.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_alarmLog.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_alarmLog.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_alarmLog.HistoryIndicatorPresent = false;
            this.m_alarmLog.HistoryIndicatorWidth = 14;
            this.m_alarmLog.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_alarmLog.ItemHeight = 20;
            xAlarmListViewItem1.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            xAlarmListViewItem1.Enabled = true;
            xAlarmListViewItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewItem1.HistoryIndicatorPresent = false;
            xAlarmListViewItem1.HistoryOn = false;
            xAlarmListViewItem1.InheritFont = true;
            xAlarmListViewItem1.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewItem1.Text = null;
            this.m_alarmLog.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            xAlarmListViewItem1});
            this.m_alarmLog.Location = new System.Drawing.Point(560, 8);
            this.m_alarmLog.Name = "m_alarmLog";
            this.m_alarmLog.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_alarmLog.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_alarmLog.Size = new System.Drawing.Size(100, 23);
            this.m_alarmLog.TabIndex = 73;
            this.m_alarmLog.Text = "xAlarmListView1";
            // 
            // EventsPage
            // 
            this.Controls.Add(this.m_alarmLog);
            this.Controls.Add(this.m_cbTimeMode);
            this.Controls.Add(this.m_lblTimeMode);
            this.Controls.Add(this.m_cbSortMode);
            this.Controls.Add(this.m_lblSortBy);
            this.Controls.Add(this.m_scrollerControl);
            this.Controls.Add(this.m_dataGridLoggerResult);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EventsPage";
            this.Size = new System.Drawing.Size(660, 408);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSortBy;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbSortMode;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTimeMode;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbTimeMode;
        /// <summary>
        /// Each row's item text is the event ID, and its four sub-items hold time, event, duration
        /// and details, with details at index 3.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_dataGridLoggerResult;
        private Ralsanex.Kernos.Windows.Controls.ScrollerControl m_scrollerControl;
        /// <summary>
        /// Has one item, Items[0], which UpdateLoggerControls uses as the log-full indicator.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarmLog;

        #endregion
    }
}
