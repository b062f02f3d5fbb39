/*
 * Shows trace-route records from a shared page model in a four-column list and keeps the list in
 * step with the model. OnInitializeView gets the model from the provider and calls Request on it.
 * It then builds the columns, clears the list and fills it. The model's ModelChanged event runs
 * SetTraceRouteControls, which adds only the rows the list lacks. The list's item count serves as
 * the cursor into the model's rows. The model's list-cleared event empties the list, and Dispose
 * releases the model.
 */
using Ralsanex.Selnerix.Windows.Controls;
namespace Ralsanex.Protocol.A300.Ethernet.Features.Ping
{
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Protocol.Design.UI;
	using System;
	using System.ComponentModel;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Description résumée de TraceRouteResultsPage.
	/// </summary>
	[ToolboxItem(false)]
	public class TraceRouteResultsPage : ProtocolPage
	{
		#region Données automembres

		/// <summary>
		/// Assigned in OnInitializeView, released and set to null in Dispose; RegisterForEvents,
		/// UnregisterForEvents and InitializeListView dereference it, so they rely on
		/// OnInitializeView having run first.
		/// </summary>
		private Protocol.Ping.Presentation.TraceRoutePageModel			m_traceRoutePageModel;
		private System.ComponentModel.IContainer components;
		private Ralsanex.Kernos.Windows.Controls.ScrollerControl m_scrollerControl;
		/// <summary>
		/// Its Items.Count is also the index of the next model row to display, so anything that
		/// adds or removes items shifts that cursor.
		/// </summary>
		private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_dataGridTraceRouteResult;
        
		#endregion

		#region Constructeurs & Destructeurs
		public TraceRouteResultsPage()
		{
			// Cet appel est requis par le Concepteur Windows.Forms.
			InitializeComponent();
		}
		#endregion

		#region Enregistrement pour l'automation
		protected override void RegisterControlsForAutomation()
		{
			base.RegisterControlsForAutomation();
		}
		#endregion

		#region Gestion de l'enregistrement et du désenregistrement aux services de notification
		protected override void RegisterForEvents()
		{
			// Invalidate marks the whole page for repaint and Update paints it at once, so the
			// page is drawn before any model event arrives.
			Invalidate();
			Update();

			// Enregistrement pour les événements du modèle de page:
			m_traceRoutePageModel.ModelChanged +=
				new EventHandler(m_traceRoutePageModel_ModelChanged);
			// Emptying the list resets Items.Count to 0, so the next update rebuilds every row
			// from the start of the model's table.
			m_traceRoutePageModel.TraceRouteRecordListCleared +=
				new System.Windows.Forms.MethodInvoker(ClearTraceRouteResultTable);
		}	

		/// <summary>
		/// Removing a new delegate works because delegates compare equal when they have the same
		/// target and method.
		/// </summary>
		protected override void UnregisterForEvents()
		{
			// Désenregistrement pour les événements du modèle de la page:
			m_traceRoutePageModel.ModelChanged -=
				new EventHandler(m_traceRoutePageModel_ModelChanged);
			m_traceRoutePageModel.TraceRouteRecordListCleared -=
				new System.Windows.Forms.MethodInvoker(ClearTraceRouteResultTable);
		}
		#endregion

		#region Gestionnaires d'evenements
		private void m_traceRoutePageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateTraceRouteControls();
		}

		private void ClearTraceRouteResultTable()
		{
			m_dataGridTraceRouteResult.Items.Clear();
		}
		#endregion

		#region InitializeListView
		private void InitializeListView()
		{
			// Column order must match the sub-item order built in SetTraceRouteControls: attempt
			// number, translated state, replier address, round trip.
			XColumnHeader columnHeaderApplication = new XColumnHeader(m_traceRoutePageModel.StringLoader.Number);
			columnHeaderApplication.Width = 50;
			XColumnHeader columnHeaderServerPort = new XColumnHeader(m_traceRoutePageModel.StringLoader.Status);
			columnHeaderServerPort.Width = 130;
			XColumnHeader columnHeaderClientPort = new XColumnHeader(m_traceRoutePageModel.StringLoader.RepliedFrom);
			columnHeaderClientPort.Width = 290;
			XColumnHeader columnHeaderPacketCount = new XColumnHeader(m_traceRoutePageModel.StringLoader.Time);
			columnHeaderPacketCount.Width = 130;

			m_dataGridTraceRouteResult.Columns.Add(columnHeaderApplication);
			m_dataGridTraceRouteResult.Columns.Add(columnHeaderServerPort);
			m_dataGridTraceRouteResult.Columns.Add(columnHeaderClientPort);
			m_dataGridTraceRouteResult.Columns.Add(columnHeaderPacketCount);
			// Overrides the designer's Selectable = false.
			m_dataGridTraceRouteResult.Selectable = true;
			m_dataGridTraceRouteResult.ItemHeight = 20;
			m_dataGridTraceRouteResult.ScrollerControl = m_scrollerControl;
			// Indexes 0 to 3 are the four columns added just above.
			m_dataGridTraceRouteResult.Columns[0].Font = m_traceRoutePageModel.GetStandardTahomaFont();
			m_dataGridTraceRouteResult.Columns[1].Font = m_traceRoutePageModel.GetStandardTahomaFont();
			m_dataGridTraceRouteResult.Columns[2].Font = m_traceRoutePageModel.GetStandardTahomaFont();
			m_dataGridTraceRouteResult.Columns[3].Font = m_traceRoutePageModel.GetStandardTahomaFont();
		}
		#endregion

		#region Update routines
		private void UpdateTraceRouteControls()
		{
			this.SetTraceRouteControls();
		}

		protected void SetTraceRouteControls()
		{
			// Indique au control de ne pas se redessiner à chaque modification, pour 
			// éviter le clignotement. Cette marque est relevée lors du appel à ResumeLayout.
			m_dataGridTraceRouteResult.SuspendLayout();
			
			// The model's rows, oldest first, capped at MaxRecordCount.
			ReadOnlyCollection<Protocol.Ping.Instrument.TraceRouteRecord> resultsTable = m_traceRoutePageModel.ResultsTable.Rows;
			int indexNextRecordToAdd = m_dataGridTraceRouteResult.Items.Count;

			// Runs only when both the model and the list are full, because then the model has
			// dropped old rows and list positions no longer match row indexes.
			if(resultsTable.Count == m_traceRoutePageModel.MaxRecordCount && m_dataGridTraceRouteResult.Items.Count > 0 && m_dataGridTraceRouteResult.Items.Count == m_traceRoutePageModel.MaxRecordCount)
			{
				// The first column holds AttemptNumber.ToString(), so it parses back. For example,
				// with MaxRecordCount 30, a list ending at attempt 40 and a model ending at 43,
				// the difference is 3. Three of the oldest items are removed, and the cursor
				// becomes 27, so rows 27 to 29 are appended. These are attempts 41 to 43 when
				// attempt numbers rise by one per row.
				int diffrenceBetweeQueueAttemptAndListViewAttempt = resultsTable[resultsTable.Count - 1].AttemptNumber - Convert.ToInt32(m_dataGridTraceRouteResult.Items[m_dataGridTraceRouteResult.Items.Count - 1].Text);
				// A difference of zero or less removes nothing.
				for(int i = 0; i < diffrenceBetweeQueueAttemptAndListViewAttempt; i++)
					m_dataGridTraceRouteResult.Items.RemoveAt(0);
				indexNextRecordToAdd -= diffrenceBetweeQueueAttemptAndListViewAttempt;
			}
			// Pour tout recupérer
			for (int i = indexNextRecordToAdd ; i < resultsTable.Count; i++)
			{
				Protocol.Ping.Instrument.TraceRouteRecord traceRouteRecord = resultsTable[i];

				XListViewItem item = new XListViewItem(traceRouteRecord.AttemptNumber.ToString());
				// The state enum's name is passed to the string loader to get the displayed text.
				item.SubItems.Add(new XListViewSubItem(m_traceRoutePageModel.StringLoader.GetTraceRouteStateItem(traceRouteRecord.AttemptState.ToString())));
				item.SubItems.Add(new XListViewSubItem(traceRouteRecord.ReplierIp));
				item.SubItems.Add(new XListViewSubItem(traceRouteRecord.RoundTrip.ToString()));
				m_dataGridTraceRouteResult.Items.Add(item);
			}
			// Keeps the newest row in view after appending.
			if (m_dataGridTraceRouteResult.ScrollerControl != null)
				m_dataGridTraceRouteResult.ScrollerControl.ScrollBottom();

			// Indique au control de se redessiner à present.
			m_dataGridTraceRouteResult.ResumeLayout();
		}

		#endregion

		#region Traitements liés au multilinguisisme
		protected override void LoadStrings()
		{
		}
		#endregion

		#region Gestion des événements du cycle de vie
		protected override void OnInitializeView()
		{
			// The page model is looked up by its type and instance number 1.
			m_traceRoutePageModel = (Protocol.Ping.Presentation.TraceRoutePageModel)PageModelProvider.GetPageModel(
				new Protocol.Design.Presentation.PageModelID(typeof(Protocol.Ping.Presentation.TraceRoutePageModel), 1));

			// Paired with the Release call in Dispose.
			m_traceRoutePageModel.Request();

			// Must follow the model assignment, because captions and fonts come from the model.
			InitializeListView();

			base.OnInitializeView();

			// Clearing first makes the following update rebuild the list from row 0.
			ClearTraceRouteResultTable();
			UpdateTraceRouteControls();
		}
		#endregion
		
		#region Libération des ressources
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// The null check keeps Release from running twice if Dispose is called again.
			if( disposing && m_traceRoutePageModel != null )
			{
				m_traceRoutePageModel.Release();
				m_traceRoutePageModel = null;
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_dataGridTraceRouteResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.SuspendLayout();
            // 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = null;
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(600, 5);
            this.m_scrollerControl.MaxPosition = 0;
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Size = new System.Drawing.Size(60, 396);
            this.m_scrollerControl.TabIndex = 74;
            this.m_scrollerControl.TabStop = false;
            // 
            // m_dataGridTraceRouteResult
            // 
            this.m_dataGridTraceRouteResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dataGridTraceRouteResult.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_dataGridTraceRouteResult.AutoAlternateRowsBackColor = false;
            this.m_dataGridTraceRouteResult.ColumnHeadersHeight = 30;
            this.m_dataGridTraceRouteResult.DrawEditionArrow = true;
            this.m_dataGridTraceRouteResult.ItemHeight = 20;
            this.m_dataGridTraceRouteResult.Location = new System.Drawing.Point(5, 5);
            this.m_dataGridTraceRouteResult.MultiSelectable = false;
            this.m_dataGridTraceRouteResult.Name = "m_dataGridTraceRouteResult";
            this.m_dataGridTraceRouteResult.ScrollerControl = this.m_scrollerControl;
            this.m_dataGridTraceRouteResult.Selectable = false;
            this.m_dataGridTraceRouteResult.SelectItemOnMouseMove = false;
            this.m_dataGridTraceRouteResult.ShowColumnHeaders = true;
            this.m_dataGridTraceRouteResult.Size = new System.Drawing.Size(602, 396);
            this.m_dataGridTraceRouteResult.TabIndex = 73;
            this.m_dataGridTraceRouteResult.Text = "xSortableDetailedListView1";
            this.m_dataGridTraceRouteResult.TimedUpdates = false;
            this.m_dataGridTraceRouteResult.UpdatesInterval = 1000;
            this.m_dataGridTraceRouteResult.AllowKeypadNavigation = true;
            this.m_dataGridTraceRouteResult.CursorNavigation = true;
            // 
            // TraceRouteResultsPage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
            this.Controls.Add(this.m_scrollerControl);
            this.Controls.Add(this.m_dataGridTraceRouteResult);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "TraceRouteResultsPage";
            this.Size = new System.Drawing.Size(723, 414);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
