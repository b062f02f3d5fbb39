using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using System.Drawing;
using System.Drawing.Printing;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class HopAlarmsCondensedAppControl : ApplicationControl, IHopAlarmsView, IApplicationViewContent
	{
		#region CONSTRUCTORS

		public HopAlarmsCondensedAppControl()
		{
			InitializeComponent();
		}

		#endregion

		#region OVERRIDES------------------------------------------------------------

		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			HoAisAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoAisAlarmItem );
			HoLopAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoLopAlarmItem );
			HoH4LomAlarmViewItem		= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoH4LomAlarmItem );
			HoTimAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoTimAlarmItem );
			HoPlmAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoPlmAlarmItem );
			HoUneqAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoUneqAlarmItem );
			HoPdiAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoPdiAlarmItem );
			HoRdiAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoRdiAlarmItem );
			HoPsdAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoPsdAlarmItem );
			HoPcdAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoPcdAlarmItem );
			HoPpdAlarmViewItem			= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoPpdAlarmItem );
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
			HoAisAlarmViewItem			= null;
			HoLopAlarmViewItem			= null;
			HoH4LomAlarmViewItem		= null;
			HoTimAlarmViewItem			= null;
			HoPlmAlarmViewItem			= null;
			HoUneqAlarmViewItem			= null;
			HoPdiAlarmViewItem			= null;
			HoRdiAlarmViewItem			= null;
			HoPsdAlarmViewItem			= null;
			HoPcdAlarmViewItem			= null;
			HoPpdAlarmViewItem			= null;
		}

        private void AdjustDynamicStrings()
        {
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                if (!m_lstAlarmHo.Items.Contains(m_hoPdiAlarmItem))
                    m_lstAlarmHo.Items.Insert(6, m_hoPdiAlarmItem);
                m_hoAisAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmAis;
                m_hoLopAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmLop;
                m_hoH4LomAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmLom;
                m_hoTimAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmTim;
                m_hoPlmAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmPlm;
                m_hoUneqAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmUneq;
                m_hoPdiAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmPdi;
                m_hoRdiAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmRdi;
                m_hoPsdAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmErdiPsd;
                m_hoPcdAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmErdiPcd;
                m_hoPpdAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopAlarmErdiPpd;
            }
            else
            {
                if (m_lstAlarmHo.Items.Contains(m_hoPdiAlarmItem))
                    m_lstAlarmHo.Items.Remove(m_hoPdiAlarmItem);
                m_hoAisAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmAis;
                m_hoLopAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmLop;
                m_hoH4LomAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmLom;
                m_hoTimAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmTim;
                m_hoPlmAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmPlm;
                m_hoUneqAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmUneq;
                m_hoRdiAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmRdi;
                m_hoPsdAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmErdiPsd;
                m_hoPcdAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmErdiPcd;
                m_hoPpdAlarmItem.Text = Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopAlarmErdiPpd;
            }
        }

		#endregion

		#region PUBLIC PROPERTIES

		public IAlarmErrorAppendageViewItem  HoAisAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoLopAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoH4LomAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoTimAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoPlmAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoUneqAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoPdiAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoRdiAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoPsdAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoPcdAlarmViewItem { get; private set; }
		public IAlarmErrorAppendageViewItem  HoPpdAlarmViewItem { get; private set; }

        public SonetSdhMode SonetSdhMode
        {
            get
            {
                return m_sonetSdhMode;
            }
            set
            {
                m_sonetSdhMode = value;
                AdjustDynamicStrings();
            }
        }

		#endregion

        #region COMPONENT DESIGNER

        #region FIELDS

        private SonetSdhMode m_sonetSdhMode;

        private System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmHo;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoAisAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoLopAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoUneqAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoH4LomAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoTimAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoPlmAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoPdiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoRdiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoPcdAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoPpdAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoPsdAlarmItem;

		#endregion

		#region METHODS

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn m_aislopPathAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_lstAlarmHo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_hoAisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoLopAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoUneqAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoH4LomAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoTimAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoPlmAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoPdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoRdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoPcdAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoPpdAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_hoPsdAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.SuspendLayout();
            // 
            // m_lstAlarmHo
            // 
            this.m_lstAlarmHo.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmHo.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmHo.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmHo.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmHo.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmHo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            m_aislopPathAlarmListViewColumn1.Width = 100;
            this.m_lstAlarmHo.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            m_aislopPathAlarmListViewColumn1});
            this.m_lstAlarmHo.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmHo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmHo.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmHo.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmHo.HistoryIndicatorPresent = true;
            this.m_lstAlarmHo.HistoryIndicatorWidth = 14;
            this.m_lstAlarmHo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarmHo.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmHo.ItemHeight = 20;
            this.m_lstAlarmHo.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_hoAisAlarmItem,
            this.m_hoLopAlarmItem,
            this.m_hoUneqAlarmItem,
            this.m_hoH4LomAlarmItem,
            this.m_hoTimAlarmItem,
            this.m_hoPlmAlarmItem,
            this.m_hoPdiAlarmItem,
            this.m_hoRdiAlarmItem,
            this.m_hoPcdAlarmItem,
            this.m_hoPpdAlarmItem,
            this.m_hoPsdAlarmItem});
            this.m_lstAlarmHo.Location = new System.Drawing.Point(0, 0);
            this.m_lstAlarmHo.Name = "m_lstAlarmHo";
            this.m_lstAlarmHo.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmHo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmHo.Size = new System.Drawing.Size(86, 221);
            this.m_lstAlarmHo.TabIndex = 12;
            this.m_lstAlarmHo.TabStop = false;
            this.m_lstAlarmHo.Text = "xAlarmListView1";
            // 
            // m_hoAisAlarmItem
            // 
            this.m_hoAisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoAisAlarmItem.Enabled = true;
            this.m_hoAisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoAisAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoAisAlarmItem.HistoryOn = false;
            this.m_hoAisAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoAisAlarmItem.Image = null;
            this.m_hoAisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoAisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoAisAlarmItem.InheritFont = true;
            this.m_hoAisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoAisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoAisAlarmItem.Text = "AIS-P";
            // 
            // m_hoLopAlarmItem
            // 
            this.m_hoLopAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoLopAlarmItem.Enabled = true;
            this.m_hoLopAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoLopAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoLopAlarmItem.HistoryOn = false;
            this.m_hoLopAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoLopAlarmItem.Image = null;
            this.m_hoLopAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoLopAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoLopAlarmItem.InheritFont = true;
            this.m_hoLopAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoLopAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoLopAlarmItem.Text = "LOP-P";
            // 
            // m_hoUneqAlarmItem
            // 
            this.m_hoUneqAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoUneqAlarmItem.Enabled = true;
            this.m_hoUneqAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoUneqAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoUneqAlarmItem.HistoryOn = false;
            this.m_hoUneqAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoUneqAlarmItem.Image = null;
            this.m_hoUneqAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoUneqAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoUneqAlarmItem.InheritFont = true;
            this.m_hoUneqAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoUneqAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoUneqAlarmItem.Text = "UNEQ-P";
            // 
            // m_hoH4LomAlarmItem
            // 
            this.m_hoH4LomAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoH4LomAlarmItem.Enabled = true;
            this.m_hoH4LomAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoH4LomAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoH4LomAlarmItem.HistoryOn = false;
            this.m_hoH4LomAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoH4LomAlarmItem.Image = null;
            this.m_hoH4LomAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoH4LomAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoH4LomAlarmItem.InheritFont = true;
            this.m_hoH4LomAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoH4LomAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoH4LomAlarmItem.Text = "H4-LOM";
            // 
            // m_hoTimAlarmItem
            // 
            this.m_hoTimAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoTimAlarmItem.Enabled = true;
            this.m_hoTimAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoTimAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoTimAlarmItem.HistoryOn = false;
            this.m_hoTimAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoTimAlarmItem.Image = null;
            this.m_hoTimAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoTimAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoTimAlarmItem.InheritFont = true;
            this.m_hoTimAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTimAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoTimAlarmItem.Text = "TIM-P";
            // 
            // m_hoPlmAlarmItem
            // 
            this.m_hoPlmAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoPlmAlarmItem.Enabled = true;
            this.m_hoPlmAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoPlmAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoPlmAlarmItem.HistoryOn = false;
            this.m_hoPlmAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoPlmAlarmItem.Image = null;
            this.m_hoPlmAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoPlmAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoPlmAlarmItem.InheritFont = true;
            this.m_hoPlmAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoPlmAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoPlmAlarmItem.Text = "PLM-P";
            // 
            // m_hoPdiAlarmItem
            // 
            this.m_hoPdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoPdiAlarmItem.Enabled = true;
            this.m_hoPdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoPdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoPdiAlarmItem.HistoryOn = false;
            this.m_hoPdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoPdiAlarmItem.Image = null;
            this.m_hoPdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoPdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoPdiAlarmItem.InheritFont = true;
            this.m_hoPdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoPdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoPdiAlarmItem.Text = "PDI-P";
            // 
            // m_hoRdiAlarmItem
            // 
            this.m_hoRdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoRdiAlarmItem.Enabled = true;
            this.m_hoRdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoRdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoRdiAlarmItem.HistoryOn = false;
            this.m_hoRdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoRdiAlarmItem.Image = null;
            this.m_hoRdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoRdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoRdiAlarmItem.InheritFont = true;
            this.m_hoRdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoRdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoRdiAlarmItem.Text = "RDI-P";
            // 
            // m_hoPcdAlarmItem
            // 
            this.m_hoPcdAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoPcdAlarmItem.Enabled = true;
            this.m_hoPcdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoPcdAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoPcdAlarmItem.HistoryOn = false;
            this.m_hoPcdAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoPcdAlarmItem.Image = null;
            this.m_hoPcdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoPcdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoPcdAlarmItem.InheritFont = true;
            this.m_hoPcdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoPcdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoPcdAlarmItem.Text = "ERDI-PCD";
            // 
            // m_hoPpdAlarmItem
            // 
            this.m_hoPpdAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoPpdAlarmItem.Enabled = true;
            this.m_hoPpdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoPpdAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoPpdAlarmItem.HistoryOn = false;
            this.m_hoPpdAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoPpdAlarmItem.Image = null;
            this.m_hoPpdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoPpdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoPpdAlarmItem.InheritFont = true;
            this.m_hoPpdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoPpdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoPpdAlarmItem.Text = "ERDI-PPD";
            // 
            // m_hoPsdAlarmItem
            // 
            this.m_hoPsdAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_hoPsdAlarmItem.Enabled = true;
            this.m_hoPsdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoPsdAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoPsdAlarmItem.HistoryOn = false;
            this.m_hoPsdAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_hoPsdAlarmItem.Image = null;
            this.m_hoPsdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoPsdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoPsdAlarmItem.InheritFont = true;
            this.m_hoPsdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoPsdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoPsdAlarmItem.Text = "ERDI-PSD";
            // 
            // HopAlarmsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmHo);
            this.Name = "HopAlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size(86, 221);
            this.ResumeLayout(false);

		}

        #endregion

		#endregion
	}
}
