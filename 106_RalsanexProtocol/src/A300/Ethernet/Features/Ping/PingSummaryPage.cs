/*
 * Shows ping results from a shared ping page model as six statistic text boxes and a table with
 * one row per ping attempt. OnInitializeView gets or creates the ping and Ethernet port page
 * models and requests both. It reads the port's IP version to choose the last column header,
 * builds the table and fills it. While events are registered, each ModelChanged refreshes the
 * statistics and appends new rows, and StateChanged requests or releases the ping model. Dispose
 * releases both models.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Selnerix.Windows.Controls;

#pragma warning disable 108

namespace Ralsanex.Protocol.A300.Ethernet.Features.Ping
{
	[ToolboxItem(false)]
	public class PingSummaryPage : ProtocolPage
	{
		/// <summary>
		/// Both page models come from PageModelProvider in OnInitializeView and stay null until
		/// then, so every method that uses them depends on that call having run first.
		/// </summary>
		private PingPageModel m_pingPageModel;
		private EthernetPortPageModel m_portPageModel;

        /// <summary>
        /// Set from the port model's IP version selector in OnInitializeView; InitializeListView
        /// reads it to pick the TTL or Hop Limit header.
        /// </summary>
        private EIpVersion m_ipVersion;

		private IContainer components;
		private A200CompUIGroupBox a200CompUIGroupBox1;
		private A200CompUIReadOnlyTextBox m_txtAverageRTT;
		private A200CompUILabel m_lblAverageRTT;
		private A200CompUIReadOnlyTextBox m_txtMaximumRTT;
		private A200CompUILabel m_lblMaximumRTT;
		private A200CompUIReadOnlyTextBox m_txtMinimumRTT;
		private A200CompUILabel m_lblMinimumRTT;
		private A200CompUIReadOnlyTextBox m_txtPercentageLost;
		private A200CompUILabel m_lblPercentageLost;
		private A200CompUIReadOnlyTextBox m_txtPackectTx;
		private A200CompUILabel m_lblPacketTx;
		private A200CompUIReadOnlyTextBox m_txtPackectRx;
		private A200CompUILabel m_lblPacketsRx;
		private XSortableDetailedListView m_dataGridPingResult;
		private ScrollerControl m_scrollerControl;

		public PingSummaryPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Registers the six statistic value boxes with the automation layer; their labels and the
		/// result table are not registered here.
		/// </summary>
		protected override void RegisterControlsForAutomation()
		{
			RegisterControl(m_txtPackectTx);
			RegisterControl(m_txtPackectRx);
			RegisterControl(m_txtPercentageLost);
			RegisterControl(m_txtMinimumRTT);
			RegisterControl(m_txtMaximumRTT);
			RegisterControl(m_txtAverageRTT);
			base.RegisterControlsForAutomation();
		}

		protected override void RegisterForEvents()
		{
			// Invalidate followed by Update forces an immediate repaint before the model events
			// are attached.
			Invalidate();
			Update();
			m_pingPageModel.StateChanged += m_pingPageModel_StateChanged;
			m_pingPageModel.ModelChanged += m_pingPageModel_ModelChanged;
			m_pingPageModel.PingRecordListCleared += ClearPingResultTable;
		}

		protected override void UnregisterForEvents()
		{
			m_pingPageModel.StateChanged -= m_pingPageModel_StateChanged;
			m_pingPageModel.ModelChanged -= m_pingPageModel_ModelChanged;
			m_pingPageModel.PingRecordListCleared -= ClearPingResultTable;
		}

		private void m_pingPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdatePingControls();
		}

		private void m_pingPageModel_StateChanged(object sender, PageModelStateChangedEventArgs e)
		{
			switch (e.NewState)
			{
				case PageModelState.Ready:
					m_pingPageModel.Request();
					// ModelChanged is also subscribed in RegisterForEvents. Any existing subscription
					// is removed first, so the handler is attached only once.
					m_pingPageModel.ModelChanged -= m_pingPageModel_ModelChanged;
					m_pingPageModel.ModelChanged += m_pingPageModel_ModelChanged;
					break;
				// ModelChanged is detached before Release, so the page gets no refreshes from a
				// model it no longer holds.
				case PageModelState.Disconnecting:
					m_pingPageModel.ModelChanged -= m_pingPageModel_ModelChanged;
					m_pingPageModel.Release();
					break;
				default:
					break;
			}
		}

		private void ClearPingResultTable()
		{
			m_dataGridPingResult.Items.Clear();
		}

		private void InitializeListView()
		{
			XColumnHeader columnHeaderNumber = new XColumnHeader(m_pingPageModel.StringLoader.Number) {Width = 80};
			XColumnHeader columnHeaderStatus = new XColumnHeader(m_pingPageModel.StringLoader.Status) {Width = 85};
			XColumnHeader columnHeaderRepliedFrom = new XColumnHeader(m_pingPageModel.StringLoader.RepliedFrom) {Width = 270};
			XColumnHeader columnHeaderBytes = new XColumnHeader(m_pingPageModel.StringLoader.Bytes) {Width = 50};
			XColumnHeader columnHeaderTime = new XColumnHeader(m_pingPageModel.StringLoader.Time) {Width = 45};
			// IPv4 gets a TTL header and any other IP version gets a Hop Limit header; the cell
			// values come from PingRecord.Ttl either way.
			XColumnHeader columnHeaderTtl = (m_ipVersion == EIpVersion.IpVersionV4) ? new XColumnHeader(m_pingPageModel.StringLoader.TTL) : new XColumnHeader(m_pingPageModel.StringLoader.HopLimit);
			columnHeaderTtl.Width = 70;

			m_dataGridPingResult.Columns.Add(columnHeaderNumber);
			m_dataGridPingResult.Columns.Add(columnHeaderStatus);
			m_dataGridPingResult.Columns.Add(columnHeaderRepliedFrom);
			m_dataGridPingResult.Columns.Add(columnHeaderBytes);
			m_dataGridPingResult.Columns.Add(columnHeaderTime);
			m_dataGridPingResult.Columns.Add(columnHeaderTtl);

			m_dataGridPingResult.Selectable = true;
			m_dataGridPingResult.ItemHeight = 20;
			m_dataGridPingResult.ScrollerControl = m_scrollerControl;

			// Indexes 0 to 5 follow the order the columns were added above: number, status,
			// replier, bytes, time, TTL.
			m_dataGridPingResult.Columns[0].Font = m_pingPageModel.GetStandardTahomaFont();
			m_dataGridPingResult.Columns[1].Font = m_pingPageModel.GetStandardTahomaFont();
			m_dataGridPingResult.Columns[2].Font = m_pingPageModel.GetStandardTahomaFont();
			m_dataGridPingResult.Columns[3].Font = m_pingPageModel.GetStandardTahomaFont();
			m_dataGridPingResult.Columns[4].Font = m_pingPageModel.GetStandardTahomaFont();
			m_dataGridPingResult.Columns[5].Font = m_pingPageModel.GetStandardTahomaFont();
		}

		private void UpdatePingControls()
		{
			SetPingControls();
		}

		/// <summary>
		/// Text boxes take both value and display state from the model fields. Table rows are added
		/// only when the model has more records than the table shows.
		/// </summary>
		private void SetPingControls()
		{
			m_txtAverageRTT.DisplayState = m_pingPageModel.AverageRoundTripTime.DisplayState;
			m_txtAverageRTT.Text = m_pingPageModel.AverageRoundTripTime.Value;
			m_txtMaximumRTT.DisplayState = m_pingPageModel.MaximumRoundTripTime.DisplayState;
			m_txtMaximumRTT.Text = m_pingPageModel.MaximumRoundTripTime.Value;
			m_txtMinimumRTT.DisplayState = m_pingPageModel.MinimumRoundTripTime.DisplayState;
			m_txtMinimumRTT.Text = m_pingPageModel.MinimumRoundTripTime.Value;
			m_txtPackectTx.DisplayState = m_pingPageModel.PacketsTransmitted.DisplayState;
			m_txtPackectTx.Text = m_pingPageModel.PacketsTransmitted.Value;
			m_txtPackectRx.DisplayState = m_pingPageModel.PacketsReceived.DisplayState;
			m_txtPackectRx.Text = m_pingPageModel.PacketsReceived.Value;
			m_txtPercentageLost.DisplayState = m_pingPageModel.PercentageLost.DisplayState;
			m_txtPercentageLost.Text = m_pingPageModel.PercentageLost.Value;

			m_dataGridPingResult.SuspendLayout();
		
			ReadOnlyCollection<PingRecord> recordList = m_pingPageModel.ResultsTable.Rows;

			// Starts at the table's current row count, so only model records past the rows already
			// shown are appended; this requires table row k to match model record k.
			int i = m_dataGridPingResult.Items.Count;
			// When both the model list and the table are at MaxRecordCount, the model has dropped
			// old records. With MaxRecordCount 100, a table of attempts 1 to 100 and a model
			// holding 4 to 103: n = 103 - 100 = 3. The first three rows are removed, i becomes 97,
			// and the loop appends records 97 to 99, which are attempts 101 to 103.
			if ( (recordList.Count == m_pingPageModel.MaxRecordCount) && (m_dataGridPingResult.Items.Count > 0) && (m_dataGridPingResult.Items.Count == m_pingPageModel.MaxRecordCount) )
			{
				int n = recordList[recordList.Count - 1].AttemptNumber - System.Convert.ToInt32(m_dataGridPingResult.Items[m_dataGridPingResult.Items.Count - 1].Text);
				for (int m=0 ; m<n; m++)
				{
					m_dataGridPingResult.Items.RemoveAt(0);
				}
				i-=n;
			}
			for (; i<recordList.Count; i++)
			{
				PingRecord pingRecord = recordList[i];
				var itemz = new XListViewItem(pingRecord.AttemptNumber.ToString());
				itemz.SubItems.Add( new XListViewSubItem(m_pingPageModel.StringLoader.GetPingStateItem(pingRecord.AttemptState.ToString())) );
				itemz.SubItems.Add( new XListViewSubItem(pingRecord.ReplierIp) );
				itemz.SubItems.Add( new XListViewSubItem(pingRecord.DataByteCount.ToString()));
				itemz.SubItems.Add( new XListViewSubItem(pingRecord.RoundTrip.ToString()) );
				itemz.SubItems.Add( new XListViewSubItem(pingRecord.Ttl.ToString()) );
				m_dataGridPingResult.Items.Add(itemz);
			}
			// Keeps the newest attempt in view after rows are appended.
			if (m_dataGridPingResult.ScrollerControl != null)
			{
				m_dataGridPingResult.ScrollerControl.ScrollBottom();
			}
			m_dataGridPingResult.ResumeLayout();
		}

		/// <summary>
		/// Label texts from the model fields replace the fixed texts set in InitializeComponent.
		/// </summary>
		protected override void LoadStrings()
		{
			m_txtAverageRTT.LabelText = m_pingPageModel.AverageRoundTripTime.Label;
			m_txtMaximumRTT.LabelText = m_pingPageModel.MaximumRoundTripTime.Label;
			m_txtMinimumRTT.LabelText = m_pingPageModel.MinimumRoundTripTime.Label;
			m_txtPackectTx.LabelText = m_pingPageModel.PacketsTransmitted.Label;
			m_txtPackectRx.LabelText = m_pingPageModel.PacketsReceived.Label;
			m_txtPercentageLost.LabelText = m_pingPageModel.PercentageLost.Label;
		}

		protected override void OnInitializeView()
		{
			m_pingPageModel = (PingPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(PingPageModel), PageModelCreationFlags.CreateIfDontExist));
			m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), PageModelCreationFlags.CreateIfDontExist));
			m_portPageModel.Request();
			m_pingPageModel.Request();
			// Must come before InitializeListView, which reads m_ipVersion; the selected index is
			// cast directly to EIpVersion.
			m_ipVersion = (EIpVersion) m_portPageModel.IPVersion.SelectedIndex;
			InitializeListView();
			base.OnInitializeView();
			// Clearing the table makes the table count 0 in SetPingControls, so the first refresh
			// rebuilds every row from the model's current records.
			ClearPingResultTable();
			UpdatePingControls();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The null check gates the release of both models, and clearing the field stops a
				// later Dispose from releasing them again.
				if (m_pingPageModel != null)
				{
					m_pingPageModel.Release();
					m_portPageModel.Release();
					m_pingPageModel = null;
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Puts the result table at the top with its scroller to the right and the statistics group
        /// box below it. Labels sit at x 8 and value boxes at x 248.
        /// </summary>
        private void InitializeComponent()
		{
			this.a200CompUIGroupBox1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_txtAverageRTT = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblAverageRTT = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtMaximumRTT = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblMaximumRTT = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtMinimumRTT = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblMinimumRTT = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtPercentageLost = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblPercentageLost = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtPackectTx = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblPacketTx = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtPackectRx = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblPacketsRx = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_dataGridPingResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
			this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
			this.a200CompUIGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// a200CompUIGroupBox1
			// 
			this.a200CompUIGroupBox1.AvsRegistrationName = null;
			this.a200CompUIGroupBox1.ControlIDString = "a200CompUIGroupBox1";
			this.a200CompUIGroupBox1.Controls.Add(this.m_txtAverageRTT);
			this.a200CompUIGroupBox1.Controls.Add(this.m_lblAverageRTT);
			this.a200CompUIGroupBox1.Controls.Add(this.m_txtMaximumRTT);
			this.a200CompUIGroupBox1.Controls.Add(this.m_lblMaximumRTT);
			this.a200CompUIGroupBox1.Controls.Add(this.m_txtMinimumRTT);
			this.a200CompUIGroupBox1.Controls.Add(this.m_lblMinimumRTT);
			this.a200CompUIGroupBox1.Controls.Add(this.m_txtPercentageLost);
			this.a200CompUIGroupBox1.Controls.Add(this.m_lblPercentageLost);
			this.a200CompUIGroupBox1.Controls.Add(this.m_txtPackectTx);
			this.a200CompUIGroupBox1.Controls.Add(this.m_lblPacketTx);
			this.a200CompUIGroupBox1.Controls.Add(this.m_txtPackectRx);
			this.a200CompUIGroupBox1.Controls.Add(this.m_lblPacketsRx);
			this.a200CompUIGroupBox1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.a200CompUIGroupBox1.Location = new System.Drawing.Point(5, 228);
			this.a200CompUIGroupBox1.Name = "a200CompUIGroupBox1";
			this.a200CompUIGroupBox1.Size = new System.Drawing.Size(380, 160);
			this.a200CompUIGroupBox1.TabIndex = 51;
			this.a200CompUIGroupBox1.TabStop = false;
			this.a200CompUIGroupBox1.Text = "Statistics";
			// 
			// m_txtAverageRTT
			// 
			this.m_txtAverageRTT.AvsRegistrationName = null;
			this.m_txtAverageRTT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtAverageRTT.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtAverageRTT.ControlIDString = "AverageRTT";
			this.m_txtAverageRTT.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtAverageRTT.Label = this.m_lblAverageRTT;
			this.m_txtAverageRTT.Location = new System.Drawing.Point(248, 130);
			this.m_txtAverageRTT.Name = "m_txtAverageRTT";
			this.m_txtAverageRTT.ReadOnly = true;
			this.m_txtAverageRTT.Size = new System.Drawing.Size(123, 22);
			this.m_txtAverageRTT.TabIndex = 54;
			this.m_txtAverageRTT.TabStop = false;
			this.m_txtAverageRTT.TextInputManager = null;
			// 
			// m_lblAverageRTT
			// 
			this.m_lblAverageRTT.AvsRegistrationName = null;
			this.m_lblAverageRTT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblAverageRTT.ControlIDString = "AverageRTTLabel";
			this.m_lblAverageRTT.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblAverageRTT.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblAverageRTT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblAverageRTT.Location = new System.Drawing.Point(8, 130);
			this.m_lblAverageRTT.Name = "m_lblAverageRTT";
			this.m_lblAverageRTT.Size = new System.Drawing.Size(239, 22);
			this.m_lblAverageRTT.TabIndex = 53;
			this.m_lblAverageRTT.Text = "Average Round Trip Time (ms)";
			// 
			// m_txtMaximumRTT
			// 
			this.m_txtMaximumRTT.AvsRegistrationName = null;
			this.m_txtMaximumRTT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtMaximumRTT.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtMaximumRTT.ControlIDString = "MaximumRTT";
			this.m_txtMaximumRTT.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtMaximumRTT.Label = this.m_lblMaximumRTT;
			this.m_txtMaximumRTT.Location = new System.Drawing.Point(248, 108);
			this.m_txtMaximumRTT.Name = "m_txtMaximumRTT";
			this.m_txtMaximumRTT.ReadOnly = true;
			this.m_txtMaximumRTT.Size = new System.Drawing.Size(123, 22);
			this.m_txtMaximumRTT.TabIndex = 52;
			this.m_txtMaximumRTT.TabStop = false;
			this.m_txtMaximumRTT.TextInputManager = null;
			// 
			// m_lblMaximumRTT
			// 
			this.m_lblMaximumRTT.AvsRegistrationName = null;
			this.m_lblMaximumRTT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_lblMaximumRTT.ControlIDString = "MaximumRTTLabel";
			this.m_lblMaximumRTT.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblMaximumRTT.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblMaximumRTT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblMaximumRTT.Location = new System.Drawing.Point(8, 108);
			this.m_lblMaximumRTT.Name = "m_lblMaximumRTT";
			this.m_lblMaximumRTT.Size = new System.Drawing.Size(239, 22);
			this.m_lblMaximumRTT.TabIndex = 51;
			this.m_lblMaximumRTT.Text = "Maximum Round Trip Time (ms)";
			// 
			// m_txtMinimumRTT
			// 
			this.m_txtMinimumRTT.AvsRegistrationName = null;
			this.m_txtMinimumRTT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtMinimumRTT.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtMinimumRTT.ControlIDString = "MinimumRTT";
			this.m_txtMinimumRTT.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtMinimumRTT.Label = this.m_lblMinimumRTT;
			this.m_txtMinimumRTT.Location = new System.Drawing.Point(248, 86);
			this.m_txtMinimumRTT.Name = "m_txtMinimumRTT";
			this.m_txtMinimumRTT.ReadOnly = true;
			this.m_txtMinimumRTT.Size = new System.Drawing.Size(123, 22);
			this.m_txtMinimumRTT.TabIndex = 50;
			this.m_txtMinimumRTT.TabStop = false;
			this.m_txtMinimumRTT.TextInputManager = null;
			// 
			// m_lblMinimumRTT
			// 
			this.m_lblMinimumRTT.AvsRegistrationName = null;
			this.m_lblMinimumRTT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblMinimumRTT.ControlIDString = "MinimumRTTLabel";
			this.m_lblMinimumRTT.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblMinimumRTT.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblMinimumRTT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblMinimumRTT.Location = new System.Drawing.Point(8, 86);
			this.m_lblMinimumRTT.Name = "m_lblMinimumRTT";
			this.m_lblMinimumRTT.Size = new System.Drawing.Size(239, 22);
			this.m_lblMinimumRTT.TabIndex = 49;
			this.m_lblMinimumRTT.Text = "Minimum Round Trip Time (ms)";
			// 
			// m_txtPercentageLost
			// 
			this.m_txtPercentageLost.AvsRegistrationName = null;
			this.m_txtPercentageLost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtPercentageLost.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtPercentageLost.ControlIDString = "PercentageLost";
			this.m_txtPercentageLost.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtPercentageLost.Label = this.m_lblPercentageLost;
			this.m_txtPercentageLost.Location = new System.Drawing.Point(248, 64);
			this.m_txtPercentageLost.Name = "m_txtPercentageLost";
			this.m_txtPercentageLost.ReadOnly = true;
			this.m_txtPercentageLost.Size = new System.Drawing.Size(123, 22);
			this.m_txtPercentageLost.TabIndex = 48;
			this.m_txtPercentageLost.TabStop = false;
			this.m_txtPercentageLost.TextInputManager = null;
			// 
			// m_lblPercentageLost
			// 
			this.m_lblPercentageLost.AvsRegistrationName = null;
			this.m_lblPercentageLost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_lblPercentageLost.ControlIDString = "PercentageLostLabel";
			this.m_lblPercentageLost.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblPercentageLost.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblPercentageLost.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblPercentageLost.Location = new System.Drawing.Point(8, 64);
			this.m_lblPercentageLost.Name = "m_lblPercentageLost";
			this.m_lblPercentageLost.Size = new System.Drawing.Size(239, 22);
			this.m_lblPercentageLost.TabIndex = 47;
			this.m_lblPercentageLost.Text = "Percentage Lost (%)";
			// 
			// m_txtPackectTx
			// 
			this.m_txtPackectTx.AvsRegistrationName = null;
			this.m_txtPackectTx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_txtPackectTx.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtPackectTx.ControlIDString = "PackectTx";
			this.m_txtPackectTx.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtPackectTx.Label = this.m_lblPacketTx;
			this.m_txtPackectTx.Location = new System.Drawing.Point(248, 20);
			this.m_txtPackectTx.Name = "m_txtPackectTx";
			this.m_txtPackectTx.ReadOnly = true;
			this.m_txtPackectTx.Size = new System.Drawing.Size(123, 22);
			this.m_txtPackectTx.TabIndex = 46;
			this.m_txtPackectTx.TabStop = false;
			this.m_txtPackectTx.TextInputManager = null;
			// 
			// m_lblPacketTx
			// 
			this.m_lblPacketTx.AvsRegistrationName = null;
			this.m_lblPacketTx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.m_lblPacketTx.ControlIDString = "PacketTxLabel";
			this.m_lblPacketTx.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblPacketTx.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblPacketTx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblPacketTx.Location = new System.Drawing.Point(8, 20);
			this.m_lblPacketTx.Name = "m_lblPacketTx";
			this.m_lblPacketTx.Size = new System.Drawing.Size(239, 22);
			this.m_lblPacketTx.TabIndex = 45;
			this.m_lblPacketTx.Text = "Packet Transmitted";
			// 
			// m_txtPackectRx
			// 
			this.m_txtPackectRx.AvsRegistrationName = null;
			this.m_txtPackectRx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_txtPackectRx.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_txtPackectRx.ControlIDString = "PackectRx";
			this.m_txtPackectRx.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_txtPackectRx.Label = this.m_lblPacketsRx;
			this.m_txtPackectRx.Location = new System.Drawing.Point(248, 42);
			this.m_txtPackectRx.Name = "m_txtPackectRx";
			this.m_txtPackectRx.ReadOnly = true;
			this.m_txtPackectRx.Size = new System.Drawing.Size(123, 22);
			this.m_txtPackectRx.TabIndex = 44;
			this.m_txtPackectRx.TabStop = false;
			this.m_txtPackectRx.TextInputManager = null;
			// 
			// m_lblPacketsRx
			// 
			this.m_lblPacketsRx.AvsRegistrationName = null;
			this.m_lblPacketsRx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblPacketsRx.ControlIDString = "PacketsRxLabel";
			this.m_lblPacketsRx.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_lblPacketsRx.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblPacketsRx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblPacketsRx.Location = new System.Drawing.Point(8, 42);
			this.m_lblPacketsRx.Name = "m_lblPacketsRx";
			this.m_lblPacketsRx.Size = new System.Drawing.Size(239, 22);
			this.m_lblPacketsRx.TabIndex = 43;
			this.m_lblPacketsRx.Text = "Packets Received";
			// 
			// m_dataGridPingResult
			// 
			this.m_dataGridPingResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
			this.m_dataGridPingResult.AlignmentItems = System.Drawing.StringAlignment.Near;
			this.m_dataGridPingResult.AutoAlternateRowsBackColor = false;
			this.m_dataGridPingResult.ColumnHeadersHeight = 30;
			this.m_dataGridPingResult.DrawEditionArrow = true;
			this.m_dataGridPingResult.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_dataGridPingResult.ItemHeight = 20;
			this.m_dataGridPingResult.Location = new System.Drawing.Point(5, 5);
			this.m_dataGridPingResult.MultiSelectable = false;
			this.m_dataGridPingResult.Name = "m_dataGridPingResult";
			this.m_dataGridPingResult.ScrollerControl = this.m_scrollerControl;
			this.m_dataGridPingResult.Selectable = false;
			this.m_dataGridPingResult.SelectItemOnMouseMove = false;
			this.m_dataGridPingResult.ShowColumnHeaders = true;
			this.m_dataGridPingResult.Size = new System.Drawing.Size(602, 196);
			this.m_dataGridPingResult.TabIndex = 71;
			this.m_dataGridPingResult.Text = "xSortableDetailedListView1";
			this.m_dataGridPingResult.TimedUpdates = false;
			this.m_dataGridPingResult.UpdatesInterval = 1000;
			this.m_dataGridPingResult.AllowKeypadNavigation = true;
			this.m_dataGridPingResult.CursorNavigation = true;
			// 
			// m_scrollerControl
			// 
			this.m_scrollerControl.AvsRegistrationName = null;
			this.m_scrollerControl.LineScrolling = true;
			this.m_scrollerControl.Location = new System.Drawing.Point(600, 5);
			this.m_scrollerControl.MaxPosition = 0;
			this.m_scrollerControl.Name = "m_scrollerControl";
			this.m_scrollerControl.Size = new System.Drawing.Size(60, 196);
			this.m_scrollerControl.TabIndex = 72;
			this.m_scrollerControl.TabStop = false;
			// 
			// PingSummaryPage
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_scrollerControl);
			this.Controls.Add(this.m_dataGridPingResult);
			this.Controls.Add(this.a200CompUIGroupBox1);
			this.Name = "PingSummaryPage";
			this.Size = new System.Drawing.Size(667, 408);
			this.a200CompUIGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion
    }
}
