/*
 * Shows flow-control results from a shared MAC page model: the maximum and total pause time, in a
 * unit the user picks, plus the counts of pause, abort and total received frames. OnInitializeView
 * gets model 1, calls Request on it, builds the list of two units and loads the stored unit
 * setting, then fills every display. LoadStrings reads both of those fields, so they must be set
 * before it runs. Each ModelChanged event, subscribed in RegisterForEvents, refreshes the
 * displays. Committing a new unit writes it back to the setting and redraws the two pause-time
 * values, and Dispose calls Release on the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Design.UI;
using DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState;
using Ralsanex.Protocol.Design.Presentation.CF;

namespace Ralsanex.Protocol.A300.Ethernet.Features.TrafficAnalyzer
{
    /// <summary>
    /// Hidden from the designer toolbox; the page is built in code and bound to the MAC page model
    /// when its view is initialized.
    /// </summary>
    [ToolboxItem(false)]
    public class TrafficGenResultFlowControl : ProtocolPage
    {
        #region Constructor
        public TrafficGenResultFlowControl()
        {
            InitializeComponent();
        }
        #endregion

        #region ProtocolPage Implementation
        protected override void RegisterControlsForAutomation()
        {
            // Registers the unit combo, the count header and the five value labels for automation
            // before the base registration runs.
            base.RegisterControl(m_cbUnit);
            base.RegisterControl(m_labelRxCount);
            base.RegisterControl(m_tbAbortFramesRXCount);
            base.RegisterControl(m_tbMaximumPauseTime);
            base.RegisterControl(m_tbPauseFramesRXCount);
            base.RegisterControl(m_tbTotalPauseTime);
            base.RegisterControl(m_tbTotalRXCount);
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // Forces an immediate repaint before the page starts listening for model changes.
            Invalidate();
            Update();

            m_macPageModel.ModelChanged += new EventHandler(m_macPageModel_ModelChanged);
        }

        protected override void UnregisterForEvents()
        {
            // Removing a new delegate instance still detaches the handler, because delegate
            // equality compares the target object and the method.
            m_macPageModel.ModelChanged -= new EventHandler(m_macPageModel_ModelChanged);
        }
        #endregion

        #region event handlers
        private void m_cbUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int index = m_cbUnit.SelectedIndex;

            // SelectedIndex is -1 when nothing is selected, so only an index inside the unit list
            // updates the stored setting; the setting keeps the enum as an int.
            if (index >= 0 && index < m_pauseTimeUnitAvailable.Length)
            {
                m_pauseTimeUnit.Value = (int)m_pauseTimeUnitAvailable[index];
            }

            // Both pause-time values are redrawn from the model in the unit now stored.
            setMaxPauseTime();
            setTotalPauseTime();
        }

        private void m_macPageModel_ModelChanged(object sender, EventArgs e)
        {
            updateTrafficGenControls();
        }
        #endregion
        #region Private data
        private MacPageModel m_macPageModel;
        /// <summary>
        /// Index i of this array matches item i of the unit combo, because LoadStrings adds the
        /// items in this order.
        /// </summary>
        private PauseTimeUnit[] m_pauseTimeUnitAvailable;
        /// <summary>
        /// Stored setting holding the selected PauseTimeUnit as an int, so the choice is kept after
        /// the page closes.
        /// </summary>
        private SuiSetting<int> m_pauseTimeUnit;
        private System.ComponentModel.IContainer components;
        private A200CompUILabel m_labelRxCount;
        private A200CompUIStatsLabel m_tbMaximumPauseTime;
        private A200CompUIStatsLabel m_tbTotalPauseTime;
        private A200CompUIStatsLabel m_tbPauseFramesRXCount;
        private A200CompUIStatsLabel m_tbTotalRXCount;
        private A200CompUIStatsLabel m_tbAbortFramesRXCount;
        private A200CompUILabel m_lblMaximumPauseTime;
        private A200CompUILabel m_lblUnit;
        private A200CompUILabel m_lblTotalPauseTime;
        private A200CompUILabel m_lblPauseFramesRXCount;
        private A200CompUIComboBox m_cbUnit;
        private A200CompUILabel m_lblAbortFrames;
        private A200CompUILabel m_lblTotalRxCount;
        private A200CompUILabel m_lblTime;
        private A200CompUIGroupBox m_gpPauseTime;
        private A200CompUIGroupBox m_gpPauseCount;

        #endregion

        #region Private methods

        private void updateTrafficGenControls()
        {
            setTrafficGenControls();
        }

        private void setTrafficGenControls()
        {
            // Each display takes its DisplayState from the matching model value, then gets its
            // text.
            m_tbMaximumPauseTime.DisplayState = m_macPageModel.MaximumPauseTimeTyped.DisplayState;
            setMaxPauseTime();

            m_tbTotalPauseTime.DisplayState = m_macPageModel.TotalPauseTimeTyped.DisplayState;
            setTotalPauseTime();

            m_tbPauseFramesRXCount.DisplayState = m_macPageModel.PauseFramesRxCount.DisplayState;
            m_tbPauseFramesRXCount.Text = m_macPageModel.PauseFramesRxCount.Value;

            m_tbAbortFramesRXCount.DisplayState = m_macPageModel.AbortFramesRxCount.DisplayState;
            m_tbAbortFramesRXCount.Text = m_macPageModel.AbortFramesRxCount.Value;

            m_tbTotalRXCount.DisplayState = m_macPageModel.TotalRxFrameCount.DisplayState;
            m_tbTotalRXCount.Text = m_macPageModel.TotalRxFrameCount.Value;
        }

        private void setMaxPauseTime()
        {
            // Only Quanta and ms are handled; any other stored value leaves the text as it was.
            PauseTimeUnit currentUnit = (PauseTimeUnit)m_pauseTimeUnit.Value;
            switch (currentUnit)
            {
                case PauseTimeUnit.Quanta:
                    {
                        m_tbMaximumPauseTime.Text = m_macPageModel.MaximumPauseTimeTyped.GetValue(PauseTimeUnit.Quanta);
                    }
                    break;
                case PauseTimeUnit.ms:
                    {
                        double sec = Convert.ToDouble(m_macPageModel.MaximumPauseTimeTyped.GetValue(PauseTimeUnit.s));
                        m_tbMaximumPauseTime.Text = Convert.ToString(sec * 1000);
                    }
                    break;
            }

        }

        private void setTotalPauseTime()
        {
            PauseTimeUnit currentUnit = (PauseTimeUnit)m_pauseTimeUnit.Value;
            switch (currentUnit)
            {
                case PauseTimeUnit.Quanta:
                    {
                        m_tbTotalPauseTime.Text = m_macPageModel.TotalPauseTimeTyped.GetValue(PauseTimeUnit.Quanta);
                    }
                    break;
                case PauseTimeUnit.ms:
                    {
                        // Same conversion as the maximum: seconds from the model times 1000, so
                        // "1.2" becomes 1200.
                        double sec = Convert.ToDouble(m_macPageModel.TotalPauseTimeTyped.GetValue(PauseTimeUnit.s));
                        m_tbTotalPauseTime.Text = Convert.ToString(sec * 1000);
                    }
                    break;
            }
        }

        #endregion

        #region Overrides of ProtocolPage

        protected override void LoadStrings()
        {
            m_gpPauseCount.Text = m_macPageModel.StringLoader.FrameCount;
            m_labelRxCount.Text = m_macPageModel.StringLoader.RxColumnHeader;
            m_lblTime.Text = m_macPageModel.StringLoader.RxColumnHeader;
            m_lblAbortFrames.Text = m_macPageModel.AbortFramesRxCount.Label;
            m_lblMaximumPauseTime.Text = m_macPageModel.MaximumPauseTimeTyped.Label;
            m_lblPauseFramesRXCount.Text = m_macPageModel.PauseFramesRxCount.Label;
            m_lblTotalPauseTime.Text = m_macPageModel.TotalPauseTimeTyped.Label;
            m_lblTotalRxCount.Text = m_macPageModel.TotalRxFrameCount.Label;
            m_lblUnit.Text = m_macPageModel.StringLoader.UnitLabel;
            m_gpPauseTime.Text = m_macPageModel.StringLoader.PauseTime;
            // If the stored unit matches no entry, the combo falls back to index 0, Quanta.
            int unitIndex = 0;
            PauseTimeUnit currentUnit = (PauseTimeUnit)m_pauseTimeUnit.Value;
            for (int i = 0; i < m_pauseTimeUnitAvailable.Length; ++i)
            {
                // Each item's caption is looked up by the enum name, such as "Quanta" or "ms".
                m_cbUnit.Items.Add(m_macPageModel.StringLoader.GetPauseTimeUnitItem(m_pauseTimeUnitAvailable[i].ToString()));
                if (m_pauseTimeUnitAvailable[i] == currentUnit)
                {
                    unitIndex = i;
                }
            }
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so loading
            // the captions does not write the setting back.
            m_cbUnit.SelectedIndex = unitIndex;
        }

        protected override void OnInitializeView()
        {
            // Initialize custom fields
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(MacPageModel), 1));
            // Request is paired with the Release call in Dispose.
            m_macPageModel.Request();

            // Other initialization fields
            m_pauseTimeUnitAvailable = new PauseTimeUnit[2]{PauseTimeUnit.Quanta, PauseTimeUnit.ms};
            // Cast through object so the returned setting can be used as a SuiSetting<int>; a
            // setting of any other type throws InvalidCastException here.
            m_pauseTimeUnit = (SuiSetting<int>)(object)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("TrafficGen_PauseTimeStatisticsUnit");
            base.OnInitializeView();
            
            // Fills the value displays from the model once, before any ModelChanged event arrives.
            updateTrafficGenControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Releases the model taken in OnInitializeView. Setting the field to null means a
            // second Dispose call does not release it again.
            if (disposing && (m_macPageModel != null))
            {
                m_macPageModel.Release();
                m_macPageModel = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblTotalRxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblAbortFrames = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblPauseFramesRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_labelRxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbMaximumPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_lblMaximumPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbTotalPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_lblTotalPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbAbortFramesRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_tbPauseFramesRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_tbTotalRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_lblUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_gpPauseTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gpPauseCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gpPauseTime.SuspendLayout();
            this.m_gpPauseCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblTime
            // 
            this.m_lblTime.AvsRegistrationName = null;
            this.m_lblTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblTime.ControlIDString = "TxCount";
            this.m_lblTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTime.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTime.ForeColor = System.Drawing.Color.White;
            this.m_lblTime.Location = new System.Drawing.Point(157, 16);
            this.m_lblTime.Name = "m_lblTime";
            this.m_lblTime.Size = new System.Drawing.Size(148, 22);
            this.m_lblTime.TabIndex = 59;
            this.m_lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTotalRxCount
            // 
            this.m_lblTotalRxCount.AvsRegistrationName = null;
            this.m_lblTotalRxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblTotalRxCount.ControlIDString = "m_lblTotal";
            this.m_lblTotalRxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTotalRxCount.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTotalRxCount.ForeColor = System.Drawing.Color.Black;
            this.m_lblTotalRxCount.Location = new System.Drawing.Point(8, 82);
            this.m_lblTotalRxCount.Name = "m_lblTotalRxCount";
            this.m_lblTotalRxCount.Size = new System.Drawing.Size(148, 22);
            this.m_lblTotalRxCount.TabIndex = 58;
            this.m_lblTotalRxCount.Text = "Total";
            // 
            // m_lblAbortFrames
            // 
            this.m_lblAbortFrames.AvsRegistrationName = null;
            this.m_lblAbortFrames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAbortFrames.ControlIDString = "m_lblMulticast";
            this.m_lblAbortFrames.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblAbortFrames.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAbortFrames.ForeColor = System.Drawing.Color.Black;
            this.m_lblAbortFrames.Location = new System.Drawing.Point(8, 60);
            this.m_lblAbortFrames.Name = "m_lblAbortFrames";
            this.m_lblAbortFrames.Size = new System.Drawing.Size(148, 22);
            this.m_lblAbortFrames.TabIndex = 57;
            this.m_lblAbortFrames.Text = "Abort Frames";
            // 
            // m_lblPauseFramesRXCount
            // 
            this.m_lblPauseFramesRXCount.AvsRegistrationName = null;
            this.m_lblPauseFramesRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblPauseFramesRXCount.ControlIDString = "m_lblMulticast";
            this.m_lblPauseFramesRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPauseFramesRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPauseFramesRXCount.ForeColor = System.Drawing.Color.Black;
            this.m_lblPauseFramesRXCount.Location = new System.Drawing.Point(8, 38);
            this.m_lblPauseFramesRXCount.Name = "m_lblPauseFramesRXCount";
            this.m_lblPauseFramesRXCount.Size = new System.Drawing.Size(148, 22);
            this.m_lblPauseFramesRXCount.TabIndex = 55;
            this.m_lblPauseFramesRXCount.Text = "Pause Frames";
            // 
            // m_labelRxCount
            // 
            this.m_labelRxCount.AvsRegistrationName = null;
            this.m_labelRxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_labelRxCount.ControlIDString = "RxCount";
            this.m_labelRxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelRxCount.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelRxCount.ForeColor = System.Drawing.Color.White;
            this.m_labelRxCount.Location = new System.Drawing.Point(157, 16);
            this.m_labelRxCount.Name = "m_labelRxCount";
            this.m_labelRxCount.Size = new System.Drawing.Size(148, 22);
            this.m_labelRxCount.TabIndex = 0;
            this.m_labelRxCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbMaximumPauseTime
            // 
            this.m_tbMaximumPauseTime.AvsRegistrationName = null;
            this.m_tbMaximumPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_tbMaximumPauseTime.ControlIDString = "MulticastTXCount";
            this.m_tbMaximumPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbMaximumPauseTime.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbMaximumPauseTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbMaximumPauseTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_tbMaximumPauseTime.Location = new System.Drawing.Point(157, 38);
            this.m_tbMaximumPauseTime.Name = "m_tbMaximumPauseTime";
            this.m_tbMaximumPauseTime.Size = new System.Drawing.Size(148, 22);
            this.m_tbMaximumPauseTime.TabIndex = 16;
            this.m_tbMaximumPauseTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMaximumPauseTime
            // 
            this.m_lblMaximumPauseTime.AvsRegistrationName = null;
            this.m_lblMaximumPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblMaximumPauseTime.ControlIDString = "MaximumPauseTime";
            this.m_lblMaximumPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMaximumPauseTime.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMaximumPauseTime.ForeColor = System.Drawing.Color.Black;
            this.m_lblMaximumPauseTime.Location = new System.Drawing.Point(8, 38);
            this.m_lblMaximumPauseTime.Name = "m_lblMaximumPauseTime";
            this.m_lblMaximumPauseTime.Size = new System.Drawing.Size(148, 22);
            this.m_lblMaximumPauseTime.TabIndex = 54;
            this.m_lblMaximumPauseTime.Text = "Maximum";
            // 
            // m_tbTotalPauseTime
            // 
            this.m_tbTotalPauseTime.AvsRegistrationName = null;
            this.m_tbTotalPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_tbTotalPauseTime.ControlIDString = "TotalPauseTime";
            this.m_tbTotalPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbTotalPauseTime.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbTotalPauseTime.ForeColor = System.Drawing.Color.Black;
            this.m_tbTotalPauseTime.Location = new System.Drawing.Point(157, 58);
            this.m_tbTotalPauseTime.Name = "m_tbTotalPauseTime";
            this.m_tbTotalPauseTime.Size = new System.Drawing.Size(148, 22);
            this.m_tbTotalPauseTime.TabIndex = 19;
            this.m_tbTotalPauseTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTotalPauseTime
            // 
            this.m_lblTotalPauseTime.AvsRegistrationName = null;
            this.m_lblTotalPauseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTotalPauseTime.ControlIDString = "m_lblTotal";
            this.m_lblTotalPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTotalPauseTime.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTotalPauseTime.ForeColor = System.Drawing.Color.Black;
            this.m_lblTotalPauseTime.Location = new System.Drawing.Point(8, 60);
            this.m_lblTotalPauseTime.Name = "m_lblTotalPauseTime";
            this.m_lblTotalPauseTime.Size = new System.Drawing.Size(148, 21);
            this.m_lblTotalPauseTime.TabIndex = 52;
            this.m_lblTotalPauseTime.Text = "Total";
            // 
            // m_tbAbortFramesRXCount
            // 
            this.m_tbAbortFramesRXCount.AvsRegistrationName = null;
            this.m_tbAbortFramesRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_tbAbortFramesRXCount.ControlIDString = "AbortFramesRXCount";
            this.m_tbAbortFramesRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbAbortFramesRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAbortFramesRXCount.ForeColor = System.Drawing.Color.Black;
            this.m_tbAbortFramesRXCount.Location = new System.Drawing.Point(157, 60);
            this.m_tbAbortFramesRXCount.Name = "m_tbAbortFramesRXCount";
            this.m_tbAbortFramesRXCount.Size = new System.Drawing.Size(148, 22);
            this.m_tbAbortFramesRXCount.TabIndex = 44;
            this.m_tbAbortFramesRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbPauseFramesRXCount
            // 
            this.m_tbPauseFramesRXCount.AvsRegistrationName = null;
            this.m_tbPauseFramesRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_tbPauseFramesRXCount.ControlIDString = "PauseFramesRXCount";
            this.m_tbPauseFramesRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbPauseFramesRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPauseFramesRXCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbPauseFramesRXCount.Location = new System.Drawing.Point(157, 38);
            this.m_tbPauseFramesRXCount.Name = "m_tbPauseFramesRXCount";
            this.m_tbPauseFramesRXCount.Size = new System.Drawing.Size(148, 22);
            this.m_tbPauseFramesRXCount.TabIndex = 45;
            this.m_tbPauseFramesRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbTotalRXCount
            // 
            this.m_tbTotalRXCount.AvsRegistrationName = null;
            this.m_tbTotalRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_tbTotalRXCount.ControlIDString = "m_tbTotalRXCount";
            this.m_tbTotalRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_tbTotalRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbTotalRXCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbTotalRXCount.Location = new System.Drawing.Point(157, 82);
            this.m_tbTotalRXCount.Name = "m_tbTotalRXCount";
            this.m_tbTotalRXCount.Size = new System.Drawing.Size(148, 22);
            this.m_tbTotalRXCount.TabIndex = 48;
            this.m_tbTotalRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblUnit
            // 
            this.m_lblUnit.AvsRegistrationName = null;
            this.m_lblUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblUnit.ControlIDString = "Unit";
            this.m_lblUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblUnit.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblUnit.Location = new System.Drawing.Point(364, 17);
            this.m_lblUnit.Name = "m_lblUnit";
            this.m_lblUnit.Size = new System.Drawing.Size(82, 21);
            this.m_lblUnit.TabIndex = 53;
            this.m_lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbUnit
            // 
            this.m_cbUnit.AvsRegistrationName = null;
            this.m_cbUnit.BackColor = System.Drawing.Color.White;
            this.m_cbUnit.ControlIDString = "Unit";
            this.m_cbUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbUnit.DropDownHeight = 243;
            this.m_cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbUnit.Label = null;
            this.m_cbUnit.Location = new System.Drawing.Point(452, 16);
            this.m_cbUnit.Name = "m_cbUnit";
            this.m_cbUnit.Size = new System.Drawing.Size(148, 23);
            this.m_cbUnit.TabIndex = 56;
            this.m_cbUnit.SelectionChangeCommitted += new System.EventHandler(this.m_cbUnit_SelectionChangeCommitted);
            // 
            // m_gpPauseTime
            // 
            this.m_gpPauseTime.AvsRegistrationName = null;
            this.m_gpPauseTime.ControlIDString = "a200CompUIGroupBox1";
            this.m_gpPauseTime.Controls.Add(this.m_lblTime);
            this.m_gpPauseTime.Controls.Add(this.m_tbMaximumPauseTime);
            this.m_gpPauseTime.Controls.Add(this.m_tbTotalPauseTime);
            this.m_gpPauseTime.Controls.Add(this.m_lblUnit);
            this.m_gpPauseTime.Controls.Add(this.m_lblMaximumPauseTime);
            this.m_gpPauseTime.Controls.Add(this.m_lblTotalPauseTime);
            this.m_gpPauseTime.Controls.Add(this.m_cbUnit);
            this.m_gpPauseTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpPauseTime.Location = new System.Drawing.Point(5, 5);
            this.m_gpPauseTime.Name = "m_gpPauseTime";
            this.m_gpPauseTime.Size = new System.Drawing.Size(608, 100);
            this.m_gpPauseTime.TabIndex = 61;
            this.m_gpPauseTime.TabStop = false;
            this.m_gpPauseTime.Text = "Pause Time";
            // 
            // m_gpPauseCount
            // 
            this.m_gpPauseCount.AvsRegistrationName = null;
            this.m_gpPauseCount.ControlIDString = "a200CompUIGroupBox1";
            this.m_gpPauseCount.Controls.Add(this.m_lblTotalRxCount);
            this.m_gpPauseCount.Controls.Add(this.m_lblAbortFrames);
            this.m_gpPauseCount.Controls.Add(this.m_lblPauseFramesRXCount);
            this.m_gpPauseCount.Controls.Add(this.m_labelRxCount);
            this.m_gpPauseCount.Controls.Add(this.m_tbAbortFramesRXCount);
            this.m_gpPauseCount.Controls.Add(this.m_tbPauseFramesRXCount);
            this.m_gpPauseCount.Controls.Add(this.m_tbTotalRXCount);
            this.m_gpPauseCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpPauseCount.Location = new System.Drawing.Point(5, 109);
            this.m_gpPauseCount.Name = "m_gpPauseCount";
            this.m_gpPauseCount.Size = new System.Drawing.Size(608, 135);
            this.m_gpPauseCount.TabIndex = 62;
            this.m_gpPauseCount.TabStop = false;
            // 
            // TrafficGenResultFlowControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gpPauseCount);
            this.Controls.Add(this.m_gpPauseTime);
            this.Name = "TrafficGenResultFlowControl";
            this.Size = new System.Drawing.Size(616, 360);
            this.m_gpPauseTime.ResumeLayout(false);
            this.m_gpPauseCount.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
