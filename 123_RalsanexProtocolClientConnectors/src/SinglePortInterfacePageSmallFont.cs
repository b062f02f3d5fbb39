using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Declared nowhere; written from DatacomConnectorLayoutOrganizer, which builds it as the caller page of the laser
    /// on/off form, and from SinglePortInterfacePresenter through ISinglePortInterfaceView: the link state, one row per
    /// optical lane (laser, wavelength, Rx and Tx power, power range) and the button that opens the laser on/off form.
    /// </summary>
    public class SinglePortInterfacePageSmallFont : ApplicationPage, ISinglePortInterfaceView
    {
        private const int MaxLanes = 10;
        private const int RowHeight = 22;

        private readonly XLabel m_linkIcon = new XLabel();
        private readonly XAlarmListView m_linkAlarmList = new XAlarmListView();
        private readonly XAlarmListViewItem m_linkAlarmItem = new XAlarmListViewItem();
        private readonly XButton m_lasersOnOffButton = new XButton();
        private readonly Label m_txFrequencyLabel = new Label();
        private readonly List<Control[]> m_laneRows = new List<Control[]>();

        public SinglePortInterfacePageSmallFont()
        {
            SuspendLayout();
            m_linkIcon.Location = new Point(4, 4);
            m_linkIcon.Size = new Size(20, 20);
            m_linkAlarmItem.Text = LanguageResources.Alarms;
            m_linkAlarmList.Items.Add(m_linkAlarmItem);
            m_linkAlarmList.Location = new Point(30, 4);
            m_linkAlarmList.Size = new Size(200, RowHeight);
            m_lasersOnOffButton.Location = new Point(240, 4);
            m_lasersOnOffButton.Size = new Size(90, RowHeight);
            m_lasersOnOffButton.Text = LanguageResources.Laser;
            m_lasersOnOffButton.Click += (sender, e) => { var handler = LasersOnOffButtonClick; if (handler != null) handler(this, e); };
            m_txFrequencyLabel.Location = new Point(340, 4);
            m_txFrequencyLabel.AutoSize = true;
            Controls.AddRange(new Control[] { m_linkIcon, m_linkAlarmList, m_lasersOnOffButton, m_txFrequencyLabel });

            for (int lane = 0; lane < MaxLanes; lane++)
            {
                // Laser, wavelength, Rx power, Tx power, power range, range minimum, range maximum.
                var row = new Control[] { new XCheckBox(), new Label(), new Label(), new Label(), new Label(), new Label(), new Label() };
                for (int column = 0; column < row.Length; column++)
                {
                    row[column].Location = new Point(4 + column * 70, 32 + lane * RowHeight);
                    row[column].Size = new Size(66, RowHeight - 2);
                }
                row[0].Text = LanguageResources.ResourceManager.GetString("Lane" + lane);
                m_laneRows.Add(row);
                Controls.AddRange(row);
            }
            ResumeLayout(false);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LinkIcon = applicationUIFactory.CreateXLabelImageBooleanViewItem(m_linkIcon, Resources.LinkUp16x16, Resources.LinkDown16x16);
            LinkAlarmView = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_linkAlarmItem);
            LaserLane = new List<IBooleanViewItem>();
            WavelengthLane = new List<ITextViewItem>();
            RxPowerLane = new List<ITextViewItem>();
            TxPowerLane = new List<ITextViewItem>();
            PowerRangeLane = new List<ITextViewItem>();
            PowerRangeMinLane = new List<ITextViewItem>();
            PowerRangeMaxLane = new List<ITextViewItem>();
            foreach (Control[] row in m_laneRows)
            {
                LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem((XCheckBox)row[0]));
                WavelengthLane.Add(applicationUIFactory.CreateTextViewItem(row[1]));
                RxPowerLane.Add(applicationUIFactory.CreateTextViewItem(row[2]));
                TxPowerLane.Add(applicationUIFactory.CreateTextViewItem(row[3]));
                PowerRangeLane.Add(applicationUIFactory.CreateTextViewItem(row[4]));
                PowerRangeMinLane.Add(applicationUIFactory.CreateTextViewItem(row[5]));
                PowerRangeMaxLane.Add(applicationUIFactory.CreateTextViewItem(row[6]));
            }
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            LinkIcon = null;
            LinkAlarmView = null;
            LaserLane = null;
            WavelengthLane = null;
            RxPowerLane = null;
            TxPowerLane = null;
            PowerRangeLane = null;
            PowerRangeMinLane = null;
            PowerRangeMaxLane = null;
        }

        #region ISinglePortInterfaceView Members

        public IBooleanViewItem LinkIcon { get; private set; }
        public IList<IBooleanViewItem> LaserLane { get; private set; }
        public IList<ITextViewItem> WavelengthLane { get; private set; }
        public IList<ITextViewItem> RxPowerLane { get; private set; }
        public IList<ITextViewItem> TxPowerLane { get; private set; }
        public IList<ITextViewItem> PowerRangeLane { get; private set; }
        public IList<ITextViewItem> PowerRangeMinLane { get; private set; }
        public IList<ITextViewItem> PowerRangeMaxLane { get; private set; }
        public IAlarmErrorAppendageViewItem LinkAlarmView { get; private set; }

        public event EventHandler LasersOnOffButtonClick;

        /// <summary>Shows the first <paramref name="i"/> lane rows and hides the others.</summary>
        public void DisplayAppropriateLanesToScreen(int i)
        {
            for (int lane = 0; lane < m_laneRows.Count; lane++)
            {
                foreach (Control control in m_laneRows[lane])
                {
                    control.Visible = lane < i;
                }
            }
        }

        public void DisplayTxFrequencyToScreen(bool isLinkPresent)
        {
            m_txFrequencyLabel.Visible = isLinkPresent;
        }

        #endregion
    }
}
