/*
 * Builds a printable table of performance counters for two ports, each with a near-end and a
 * far-end value column, as a DevExpress panel brick filled with label bricks placed on a fixed
 * pixel grid. Setting Standard picks which of the twelve counter rows are shown, writes their row
 * captions and decides whether the far-end columns appear. OnWrapControlsInViewItems then creates
 * the four IEpmsViewItemGroup properties from the stored standard and binds the value labels of
 * that standard's rows into them through the supplied factory. At render time PutStateToBrick adds
 * only the labels flagged visible to the panel, column by column, and slides the port 2 near-end
 * column left when far-end columns are hidden. The selected standard, the far-end flag and each
 * label's Visible flag are shared between these steps, so Standard has to be assigned before
 * wrapping and rendering for the layout and the bindings to agree.
 */
using System.ComponentModel;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.PerformanceMonitoring.Properties;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
	/// <summary>
	/// Application report control for the dual port EPMS application.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultBindableProperty("Position")]
    public class DualPortEpmsAppControlReportControl : ApplicationReportControl, IDualPortEpmsAppControlView, IApplicationViewContent
	{
		/// <summary>
		/// Last value given to Standard; OnWrapControlsInViewItems reads it to build the view item
		/// groups and to choose which labels to bind, so it must be set first. The Standard setter
		/// is its only writer.
		/// </summary>
		private EpmsStandard m_standard;

		/// <summary>
		/// True lays out five columns (row names, port 1 near, port 1 far, port 2 far, port 2
		/// near); false drops both far-end columns. It starts true and only the Configure methods
		/// change it, so G828Ism, G829Ism and M2101Ism keep whatever value an earlier standard
		/// left.
		/// </summary>
		private bool m_showFarEnd = true;

		/// <summary>
		/// Row caption labels for the twelve counter rows, at X 0 and Y 25 px per row (row n at 25
		/// × n, so row 4 sits near Y 100). Each label is 23 px high, leaving a 2 px gap between
		/// rows. Their text comes from EnableCounterRow.
		/// </summary>
		private MyLabelBrick m_lblCounterName12;
		private MyLabelBrick m_lblCounterName11;
		private MyLabelBrick m_lblCounterName10;
		private MyLabelBrick m_lblCounterName9;
		private MyLabelBrick m_lblCounterName8;
		private MyLabelBrick m_lblCounterName7;
		private MyLabelBrick m_lblCounterName6;
		private MyLabelBrick m_lblCounterName5;
		private MyLabelBrick m_lblCounterName4;
		private MyLabelBrick m_lblCounterName3;
		private MyLabelBrick m_lblCounterName2;
		private MyLabelBrick m_lblCounterName1;
		/// <summary>
		/// Top-left cell at (0, 0) holding the caption of the selected standard; PutStateToBrick
		/// adds it to the panel without checking its Visible flag.
		/// </summary>
		private MyLabelBrick m_lblStandard;

		/// <summary>
		/// Port 1 near-end value cells in the column at X ≈ 114.58 px, using the same 25 px row
		/// pitch as the row captions.
		/// </summary>
		private MyLabelBrick m_lblCounterNearEnd12Port1;
		private MyLabelBrick m_lblCounterNearEnd11Port1;
		private MyLabelBrick m_lblCounterNearEnd10Port1;
		private MyLabelBrick m_lblCounterNearEnd9Port1;
		private MyLabelBrick m_lblCounterNearEnd8Port1;
		private MyLabelBrick m_lblCounterNearEnd7Port1;
		private MyLabelBrick m_lblCounterNearEnd6Port1;
		private MyLabelBrick m_lblCounterNearEnd5Port1;
		private MyLabelBrick m_lblCounterNearEnd4Port1;
		private MyLabelBrick m_lblCounterNearEnd3Port1;
		private MyLabelBrick m_lblCounterNearEnd2Port1;
		private MyLabelBrick m_lblCounterNearEnd1Port1;
		/// <summary>
		/// Column header for port 1 near-end; LoadStrings replaces its text at construction and it
		/// is always added to the panel.
		/// </summary>
		private MyLabelBrick m_lblNearEndP1;

		/// <summary>
		/// Port 1 far-end value cells at X 228.125 px; they reach the panel only while m_showFarEnd
		/// is true.
		/// </summary>
		private MyLabelBrick m_lblCounterFarEnd12Port1;
		private MyLabelBrick m_lblCounterFarEnd11Port1;
		private MyLabelBrick m_lblCounterFarEnd10Port1;
		private MyLabelBrick m_lblCounterFarEnd9Port1;
		private MyLabelBrick m_lblCounterFarEnd8Port1;
		private MyLabelBrick m_lblCounterFarEnd7Port1;
		private MyLabelBrick m_lblCounterFarEnd6Port1;
		private MyLabelBrick m_lblCounterFarEnd5Port1;
		private MyLabelBrick m_lblCounterFarEnd4Port1;
		private MyLabelBrick m_lblCounterFarEnd3Port1;
		private MyLabelBrick m_lblCounterFarEnd2Port1;
		private MyLabelBrick m_lblCounterFarEnd1Port1;
		/// <summary>
		/// Column header for port 1 far-end, added together with its column only while far-end is
		/// shown.
		/// </summary>
		private MyLabelBrick m_lblFarEndP1;

		/// <summary>
		/// Port 2 near-end value cells, laid out at X 341.665 px, which PutStateToBrick moves to
		/// 228.125 px (the port 1 far-end slot) when far-end columns are hidden, so the printed
		/// table has no empty column.
		/// </summary>
		private MyLabelBrick m_lblCounterNearEnd12Port2;
		private MyLabelBrick m_lblCounterNearEnd11Port2;
		private MyLabelBrick m_lblCounterNearEnd10Port2;
		private MyLabelBrick m_lblCounterNearEnd9Port2;
		private MyLabelBrick m_lblCounterNearEnd8Port2;
		private MyLabelBrick m_lblCounterNearEnd7Port2;
		private MyLabelBrick m_lblCounterNearEnd6Port2;
		private MyLabelBrick m_lblCounterNearEnd5Port2;
		private MyLabelBrick m_lblCounterNearEnd4Port2;
		private MyLabelBrick m_lblCounterNearEnd3Port2;
		private MyLabelBrick m_lblCounterNearEnd2Port2;
		private MyLabelBrick m_lblCounterNearEnd1Port2;
		/// <summary>
		/// Column header for port 2 near-end; it moves with its column in PutStateToBrick.
		/// </summary>
		private MyLabelBrick m_lblNearEndP2;

		/// <summary>
		/// Port 2 far-end value cells at X 455.205 px, the rightmost column, added only while
		/// m_showFarEnd is true.
		/// </summary>
		private MyLabelBrick m_lblCounterFarEnd12Port2;
		private MyLabelBrick m_lblCounterFarEnd11Port2;
		private MyLabelBrick m_lblCounterFarEnd10Port2;
		private MyLabelBrick m_lblCounterFarEnd9Port2;
		private MyLabelBrick m_lblCounterFarEnd8Port2;
		private MyLabelBrick m_lblCounterFarEnd7Port2;
		private MyLabelBrick m_lblCounterFarEnd6Port2;
		private MyLabelBrick m_lblCounterFarEnd5Port2;
		private MyLabelBrick m_lblCounterFarEnd4Port2;
		private MyLabelBrick m_lblCounterFarEnd3Port2;
		private MyLabelBrick m_lblCounterFarEnd2Port2;
		private MyLabelBrick m_lblCounterFarEnd1Port2;
		/// <summary>
		/// Column header for port 2 far-end, dropped from the panel together with its column when
		/// far-end is hidden.
		/// </summary>
		private MyLabelBrick m_lblFarEndP2;

		#region IEpmsApplicationReportViewItemProxy
		/// <summary>
		/// The view items for port 1 near end counters.
		/// </summary>
		public IEpmsViewItemGroup Port1NearEndViewItems
		{
			// Null until OnWrapControlsInViewItems builds it and null again after
			// OnUnwrapControlsFromViewItems; only this class assigns it.
			get;
			private set;
		}

		/// <summary>
		/// The view items for port 1 far end counters.
		/// </summary>
		public IEpmsViewItemGroup Port1FarEndViewItems
		{
			// Created on every wrap, but for M2100Oosm no label is bound into it because
			// WrapM2100OosmViewItems fills the near-end groups only.
			get;
			private set;
		}

		/// <summary>
		/// The view items for port 2 near end counters.
		/// </summary>
		public IEpmsViewItemGroup Port2NearEndViewItems
		{
			// Holds the port 2 near-end labels, whose X position depends on m_showFarEnd at render
			// time; binding doesn't depend on that position.
			get;
			private set;
		}

		/// <summary>
		/// The view items for port 2 far end counters.
		/// </summary>
		public IEpmsViewItemGroup Port2FarEndViewItems
		{
			// Like Port1FarEndViewItems, left without bound labels for M2100Oosm and null outside
			// a wrap.
			get;
			private set;
		}
		#endregion

        /// <summary>
        /// Creates a new instance of DualPortEpmsAppControlReportControl.
        /// </summary>
        public DualPortEpmsAppControlReportControl()
        {
			// InitializeComponent creates every label and gives it its pixel position, size,
			// padding and placeholder text, so it has to run before LoadStrings, which writes into
			// four of those labels. Counter rows start with Visible false, the auto-property
			// default, so only the header row is drawn until Standard is set.
			InitializeComponent();
			// Overwrites the hard-coded Near-End and Far-End header texts set by
			// InitializeComponent with the localized resource strings.
			LoadStrings();
        }

		/// <summary>
		/// Creates the panel brick that holds the counter labels.
		/// </summary>
		/// <param name="childrenBricks">Our children bricks.</param>
		/// <returns>Pane brick owner.</returns>
		protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks)
		{
			// The childrenBricks argument is ignored; the returned panel starts empty and is owned
			// by this control, and PutStateToBrick fills it with the label bricks afterwards.
			return new PanelBrick(this);
		}

		/// <summary>
		/// Assigns a state to the previously created brick.
		/// </summary>
		/// <param name="brick">Brick to assign the state.</param>
		/// <param name="ps">PrintingSystemBase to use for state assignment.</param>
		protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
		{
			// Base state is applied before any label is appended; the cast below assumes the brick
			// came from CreateBrick, which always returns a PanelBrick.
			base.PutStateToBrick(brick, ps);

			// The panel is filled in column order: standard caption and row captions, port 1
			// near-end, port 1 far-end, port 2 far-end, then port 2 near-end. Within a column the
			// header comes first and the value cells follow top to bottom, each skipped when its
			// Visible flag is false, so hidden rows leave no bricks while the column headers are
			// unconditional.
			PanelBrick panel = (PanelBrick) brick;

			// Add in following order - column by column.

			// Standard Description
			panel.Bricks.Add(m_lblStandard);

			// Row Headers
			if (m_lblCounterName1.Visible)
				panel.Bricks.Add(m_lblCounterName1);
			// Rows are tested one by one because a Configure method may show any number of rows;
			// for M2100Oosm only rows 1 to 3 pass, so this column contributes four bricks with the
			// caption.
			if (m_lblCounterName2.Visible)
				panel.Bricks.Add(m_lblCounterName2);
			if (m_lblCounterName3.Visible)
				panel.Bricks.Add(m_lblCounterName3);
			if (m_lblCounterName4.Visible)
				panel.Bricks.Add(m_lblCounterName4);
			if (m_lblCounterName5.Visible)
				panel.Bricks.Add(m_lblCounterName5);
			if (m_lblCounterName6.Visible)
				panel.Bricks.Add(m_lblCounterName6);
			if (m_lblCounterName7.Visible)
				panel.Bricks.Add(m_lblCounterName7);
			if (m_lblCounterName8.Visible)
				panel.Bricks.Add(m_lblCounterName8);
			if (m_lblCounterName9.Visible)
				panel.Bricks.Add(m_lblCounterName9);
			if (m_lblCounterName10.Visible)
				panel.Bricks.Add(m_lblCounterName10);
			if (m_lblCounterName11.Visible)
				panel.Bricks.Add(m_lblCounterName11);
			if (m_lblCounterName12.Visible)
				panel.Bricks.Add(m_lblCounterName12);

			// Port 1 Headers
			panel.Bricks.Add(m_lblNearEndP1);
			// Port 1 near-end cells never depend on m_showFarEnd; they appear for every standard
			// that enables their rows.
			if (m_lblCounterNearEnd1Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd1Port1);
			if (m_lblCounterNearEnd2Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd2Port1);
			if (m_lblCounterNearEnd3Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd3Port1);
			if (m_lblCounterNearEnd4Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd4Port1);
			if (m_lblCounterNearEnd5Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd5Port1);
			if (m_lblCounterNearEnd6Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd6Port1);
			if (m_lblCounterNearEnd7Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd7Port1);
			if (m_lblCounterNearEnd8Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd8Port1);
			if (m_lblCounterNearEnd9Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd9Port1);
			if (m_lblCounterNearEnd10Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd10Port1);
			if (m_lblCounterNearEnd11Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd11Port1);
			// With all twelve rows visible this column contributes 13 bricks including its header;
			// with G821's eight rows it contributes 9.
			if (m_lblCounterNearEnd12Port1.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd12Port1);

			// Port 1
			if (m_showFarEnd)
			{
				// The whole port 1 far-end column, header included, is left out when m_showFarEnd
				// is false, as for G821 and M2100Oosm.
				panel.Bricks.Add(m_lblFarEndP1);
				if (m_lblCounterFarEnd1Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd1Port1);
				if (m_lblCounterFarEnd2Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd2Port1);
				if (m_lblCounterFarEnd3Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd3Port1);
				if (m_lblCounterFarEnd4Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd4Port1);
				if (m_lblCounterFarEnd5Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd5Port1);
				if (m_lblCounterFarEnd6Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd6Port1);
				if (m_lblCounterFarEnd7Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd7Port1);
				if (m_lblCounterFarEnd8Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd8Port1);
				if (m_lblCounterFarEnd9Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd9Port1);
				if (m_lblCounterFarEnd10Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd10Port1);
				if (m_lblCounterFarEnd11Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd11Port1);
				if (m_lblCounterFarEnd12Port1.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd12Port1);
			}

			// Port 2 Headers
			if (m_showFarEnd)
			{
				// Port 2 far-end is added here, before port 2 near-end, while still inside the
				// far-end branch; the same branch then puts the port 2 near-end column back in its
				// own slot.
				panel.Bricks.Add(m_lblFarEndP2);
				if (m_lblCounterFarEnd1Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd1Port2);
				if (m_lblCounterFarEnd2Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd2Port2);
				if (m_lblCounterFarEnd3Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd3Port2);
				if (m_lblCounterFarEnd4Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd4Port2);
				if (m_lblCounterFarEnd5Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd5Port2);
				if (m_lblCounterFarEnd6Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd6Port2);
				if (m_lblCounterFarEnd7Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd7Port2);
				if (m_lblCounterFarEnd8Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd8Port2);
				if (m_lblCounterFarEnd9Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd9Port2);
				if (m_lblCounterFarEnd10Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd10Port2);
				if (m_lblCounterFarEnd11Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd11Port2);
				if (m_lblCounterFarEnd12Port2.Visible)
					panel.Bricks.Add(m_lblCounterFarEnd12Port2);
				
				// Restores X 341.665 px for the port 2 near-end header and cells while keeping
				// each Y. PutStateToBrick moves these labels in place, so an earlier render with
				// far-end hidden would otherwise have left them at 228.125 px.
				m_lblNearEndP2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblNearEndP2.Location.Y);
				m_lblCounterNearEnd1Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd1Port2.Location.Y);
				m_lblCounterNearEnd2Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd2Port2.Location.Y);
				m_lblCounterNearEnd3Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd3Port2.Location.Y);
				m_lblCounterNearEnd4Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd4Port2.Location.Y);
				m_lblCounterNearEnd5Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd5Port2.Location.Y);
				m_lblCounterNearEnd6Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd6Port2.Location.Y);
				m_lblCounterNearEnd7Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd7Port2.Location.Y);
				m_lblCounterNearEnd8Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd8Port2.Location.Y);
				m_lblCounterNearEnd9Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd9Port2.Location.Y);
				m_lblCounterNearEnd10Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd10Port2.Location.Y);
				m_lblCounterNearEnd11Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd11Port2.Location.Y);
				m_lblCounterNearEnd12Port2.Location = new System.Drawing.PointF(ConvertFloat(341.665f), m_lblCounterNearEnd12Port2.Location.Y);
			}
			else
			{
				// With far-end hidden, port 2 near-end takes the X of the port 1 far-end column,
				// 228.125 px. For G821 the printed table then ends at 228.125 + 100 = 328.125 px
				// instead of 455.205 + 100 = 555.205 px.
				m_lblNearEndP2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblNearEndP2.Location.Y);
				m_lblCounterNearEnd1Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd1Port2.Location.Y);
				m_lblCounterNearEnd2Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd2Port2.Location.Y);
				m_lblCounterNearEnd3Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd3Port2.Location.Y);
				m_lblCounterNearEnd4Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd4Port2.Location.Y);
				m_lblCounterNearEnd5Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd5Port2.Location.Y);
				m_lblCounterNearEnd6Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd6Port2.Location.Y);
				m_lblCounterNearEnd7Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd7Port2.Location.Y);
				m_lblCounterNearEnd8Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd8Port2.Location.Y);
				m_lblCounterNearEnd9Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd9Port2.Location.Y);
				m_lblCounterNearEnd10Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd10Port2.Location.Y);
				m_lblCounterNearEnd11Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd11Port2.Location.Y);
				m_lblCounterNearEnd12Port2.Location = new System.Drawing.PointF(ConvertFloat(228.125f), m_lblCounterNearEnd12Port2.Location.Y);
			}
			// Port 2 near-end is added only after its location was set above, so the brick enters
			// the panel at the position that matches the current far-end choice; the same Visible
			// filter as in the other columns applies.
			panel.Bricks.Add(m_lblNearEndP2);
			if (m_lblCounterNearEnd1Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd1Port2);
			if (m_lblCounterNearEnd2Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd2Port2);
			if (m_lblCounterNearEnd3Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd3Port2);
			if (m_lblCounterNearEnd4Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd4Port2);
			if (m_lblCounterNearEnd5Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd5Port2);
			if (m_lblCounterNearEnd6Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd6Port2);
			if (m_lblCounterNearEnd7Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd7Port2);
			if (m_lblCounterNearEnd8Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd8Port2);
			if (m_lblCounterNearEnd9Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd9Port2);
			if (m_lblCounterNearEnd10Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd10Port2);
			if (m_lblCounterNearEnd11Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd11Port2);
			if (m_lblCounterNearEnd12Port2.Visible)
				panel.Bricks.Add(m_lblCounterNearEnd12Port2);
		}

		/// <summary>
		/// Perform the initial design configuration.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblCounterName12 = new MyLabelBrick();
			this.m_lblCounterName11 = new MyLabelBrick();
			this.m_lblCounterName10 = new MyLabelBrick();
			this.m_lblCounterName9 = new MyLabelBrick();
			this.m_lblCounterName8 = new MyLabelBrick();
			this.m_lblCounterName7 = new MyLabelBrick();
			this.m_lblCounterName6 = new MyLabelBrick();
			this.m_lblCounterName5 = new MyLabelBrick();
			this.m_lblCounterName4 = new MyLabelBrick();
			this.m_lblCounterName3 = new MyLabelBrick();
			this.m_lblCounterName2 = new MyLabelBrick();
			this.m_lblCounterName1 = new MyLabelBrick();
			this.m_lblStandard = new MyLabelBrick();
			this.m_lblFarEndP1 = new MyLabelBrick();
			this.m_lblNearEndP1 = new MyLabelBrick();
			this.m_lblCounterFarEnd1Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd2Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd3Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd4Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd5Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd6Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd7Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd8Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd9Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd10Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd11Port1 = new MyLabelBrick();
			this.m_lblCounterFarEnd12Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd9Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd8Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd7Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd12Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd11Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd10Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd6Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd2Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd1Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd5Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd4Port1 = new MyLabelBrick();
			this.m_lblCounterNearEnd3Port1 = new MyLabelBrick();
			this.m_lblFarEndP2 = new MyLabelBrick();
			this.m_lblNearEndP2 = new MyLabelBrick();
			this.m_lblCounterFarEnd1Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd2Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd3Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd4Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd5Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd6Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd7Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd8Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd9Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd10Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd11Port2 = new MyLabelBrick();
			this.m_lblCounterFarEnd12Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd9Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd8Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd7Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd12Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd11Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd10Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd6Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd2Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd1Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd5Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd4Port2 = new MyLabelBrick();
			this.m_lblCounterNearEnd3Port2 = new MyLabelBrick();
			// 
			// m_lblFarEndP1
			// 
			this.m_lblFarEndP1.Location = ConvertPoint(228.125f, 0.0F);
			this.m_lblFarEndP1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblFarEndP1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblFarEndP1.Text = "Far-End";
			this.m_lblFarEndP1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblFarEndP1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd1Port1
			// 
			this.m_lblCounterFarEnd1Port1.Location = ConvertPoint(228.125f, 25F);
			this.m_lblCounterFarEnd1Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd1Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd1Port1.Text = "0000000000";
			this.m_lblCounterFarEnd1Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd1Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd2Port1
			// 
			this.m_lblCounterFarEnd2Port1.Location = ConvertPoint(228.125f, 50F);
			this.m_lblCounterFarEnd2Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd2Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd2Port1.Text = "0000000000";
			this.m_lblCounterFarEnd2Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd2Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd3Port1
			// 
			this.m_lblCounterFarEnd3Port1.Location = ConvertPoint(228.125f, 75F);
			this.m_lblCounterFarEnd3Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd3Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd3Port1.Text = "0000000000";
			this.m_lblCounterFarEnd3Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd3Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd4Port1
			// 
			this.m_lblCounterFarEnd4Port1.Location = ConvertPoint(228.125f, 100F);
			this.m_lblCounterFarEnd4Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd4Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd4Port1.Text = "0000000000";
			this.m_lblCounterFarEnd4Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd4Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd5Port1
			// 
			this.m_lblCounterFarEnd5Port1.Location = ConvertPoint(228.125f, 125F);
			this.m_lblCounterFarEnd5Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd5Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd5Port1.Text = "0000000000";
			this.m_lblCounterFarEnd5Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd5Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd6Port1
			// 
			this.m_lblCounterFarEnd6Port1.Location = ConvertPoint(228.125f, 150F);
			this.m_lblCounterFarEnd6Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd6Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd6Port1.Text = "0000000000";
			this.m_lblCounterFarEnd6Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd6Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd7Port1
			// 
			this.m_lblCounterFarEnd7Port1.Location = ConvertPoint(228.125f, 175F);
			this.m_lblCounterFarEnd7Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd7Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd7Port1.Text = "0000000000";
			this.m_lblCounterFarEnd7Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd7Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd8Port1
			// 
			this.m_lblCounterFarEnd8Port1.Location = ConvertPoint(228.125F, 200F);
			this.m_lblCounterFarEnd8Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd8Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd8Port1.Text = "0000000000";
			this.m_lblCounterFarEnd8Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd8Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd9Port1
			// 
			this.m_lblCounterFarEnd9Port1.Location = ConvertPoint(228.125f, 225F);
			this.m_lblCounterFarEnd9Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd9Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd9Port1.Text = "0000000000";
			this.m_lblCounterFarEnd9Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd9Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd10Port1
			// 
			this.m_lblCounterFarEnd10Port1.Location = ConvertPoint(228.125f, 250F);
			this.m_lblCounterFarEnd10Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd10Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd10Port1.Text = "0000000000";
			this.m_lblCounterFarEnd10Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd10Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd11Port1
			// 
			this.m_lblCounterFarEnd11Port1.Location = ConvertPoint(228.125f, 275F);
			this.m_lblCounterFarEnd11Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd11Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd11Port1.Text = "0000000000";
			this.m_lblCounterFarEnd11Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd11Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd12Port1
			// 
			this.m_lblCounterFarEnd12Port1.Location = ConvertPoint(228.125f, 300F);
			this.m_lblCounterFarEnd12Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd12Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd12Port1.Text = "0000000000";
			this.m_lblCounterFarEnd12Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd12Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd1Port1
			// 
			this.m_lblCounterNearEnd1Port1.Location = ConvertPoint(114.585F, 25F);
			this.m_lblCounterNearEnd1Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd1Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd1Port1.Text = "0000000000";
			this.m_lblCounterNearEnd1Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd1Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd2Port1
			// 
			this.m_lblCounterNearEnd2Port1.Location = ConvertPoint(114.5833F, 50F);
			this.m_lblCounterNearEnd2Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd2Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd2Port1.Text = "0000000000";
			this.m_lblCounterNearEnd2Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd2Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd3Port1
			// 
			this.m_lblCounterNearEnd3Port1.Location = ConvertPoint(114.5833F, 75F);
			this.m_lblCounterNearEnd3Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd3Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd3Port1.Text = "0000000000";
			this.m_lblCounterNearEnd3Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd3Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd4Port1
			// 
			this.m_lblCounterNearEnd4Port1.Location = ConvertPoint(114.5833F, 99.99994F);
			this.m_lblCounterNearEnd4Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd4Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd4Port1.Text = "0000000000";
			this.m_lblCounterNearEnd4Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd4Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd5Port1
			// 
			this.m_lblCounterNearEnd5Port1.Location = ConvertPoint(114.5833F, 125F);
			this.m_lblCounterNearEnd5Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd5Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd5Port1.Text = "0000000000";
			this.m_lblCounterNearEnd5Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd5Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd6Port1
			// 
			this.m_lblCounterNearEnd6Port1.Location = ConvertPoint(114.5833F, 150F);
			this.m_lblCounterNearEnd6Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd6Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd6Port1.Text = "0000000000";
			this.m_lblCounterNearEnd6Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd6Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd7Port1
			// 
			this.m_lblCounterNearEnd7Port1.Location = ConvertPoint(114.5833F, 175F);
			this.m_lblCounterNearEnd7Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd7Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd7Port1.Text = "0000000000";
			this.m_lblCounterNearEnd7Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd7Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd8Port1
			// 
			this.m_lblCounterNearEnd8Port1.Location = ConvertPoint(114.5833F, 200F);
			this.m_lblCounterNearEnd8Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd8Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd8Port1.Text = "0000000000";
			this.m_lblCounterNearEnd8Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd8Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd9Port1
			// 
			this.m_lblCounterNearEnd9Port1.Location = ConvertPoint(114.585F, 225F);
			this.m_lblCounterNearEnd9Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd9Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd9Port1.Text = "0000000000";
			this.m_lblCounterNearEnd9Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd9Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd10Port1
			// 
			this.m_lblCounterNearEnd10Port1.Location = ConvertPoint(114.585F, 250F);
			this.m_lblCounterNearEnd10Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd10Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd10Port1.Text = "0000000000";
			this.m_lblCounterNearEnd10Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd10Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd11Port1
			// 
			this.m_lblCounterNearEnd11Port1.Location = ConvertPoint(114.585F, 275F);
			this.m_lblCounterNearEnd11Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd11Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd11Port1.Text = "0000000000";
			this.m_lblCounterNearEnd11Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd11Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd12Port1
			// 
			this.m_lblCounterNearEnd12Port1.Location = ConvertPoint(114.585F, 300F);
			this.m_lblCounterNearEnd12Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd12Port1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd12Port1.Text = "0000000000";
			this.m_lblCounterNearEnd12Port1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd12Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblNearEndP1
			// 
			this.m_lblNearEndP1.Location = ConvertPoint(114.585F, 0F);
			this.m_lblNearEndP1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblNearEndP1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblNearEndP1.Text = "Near-End";
			this.m_lblNearEndP1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblNearEndP1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblFarEndP2
			// 
			this.m_lblFarEndP2.Location = ConvertPoint(455.205F, 0F);
			this.m_lblFarEndP2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblFarEndP2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblFarEndP2.Text = "Far-End";
			this.m_lblFarEndP2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblFarEndP2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd1Port2
			// 
			this.m_lblCounterFarEnd1Port2.Location = ConvertPoint(455.205F, 25F);
			this.m_lblCounterFarEnd1Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd1Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd1Port2.Text = "0000000000";
			this.m_lblCounterFarEnd1Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd1Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd2Port2
			// 
			this.m_lblCounterFarEnd2Port2.Location = ConvertPoint(455.205F, 50F);
			this.m_lblCounterFarEnd2Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd2Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd2Port2.Text = "0000000000";
			this.m_lblCounterFarEnd2Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd2Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd3Port2
			// 
			this.m_lblCounterFarEnd3Port2.Location = ConvertPoint(455.205F, 75F);
			this.m_lblCounterFarEnd3Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd3Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd3Port2.Text = "0000000000";
			this.m_lblCounterFarEnd3Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd3Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd4Port2
			// 
			this.m_lblCounterFarEnd4Port2.Location = ConvertPoint(455.205F, 100F);
			this.m_lblCounterFarEnd4Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd4Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd4Port2.Text = "0000000000";
			this.m_lblCounterFarEnd4Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd4Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd5Port2
			// 
			this.m_lblCounterFarEnd5Port2.Location = ConvertPoint(455.205F, 125F);
			this.m_lblCounterFarEnd5Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd5Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd5Port2.Text = "0000000000";
			this.m_lblCounterFarEnd5Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd5Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd6Port2
			// 
			this.m_lblCounterFarEnd6Port2.Location = ConvertPoint(455.205F, 150F);
			this.m_lblCounterFarEnd6Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd6Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd6Port2.Text = "0000000000";
			this.m_lblCounterFarEnd6Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd6Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd7Port2
			// 
			this.m_lblCounterFarEnd7Port2.Location = ConvertPoint(455.205F, 175F);
			this.m_lblCounterFarEnd7Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd7Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd7Port2.Text = "0000000000";
			this.m_lblCounterFarEnd7Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd7Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd8Port2
			// 
			this.m_lblCounterFarEnd8Port2.Location = ConvertPoint(455.205F, 200F);
			this.m_lblCounterFarEnd8Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd8Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd8Port2.Text = "0000000000";
			this.m_lblCounterFarEnd8Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd8Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd9Port2
			// 
			this.m_lblCounterFarEnd9Port2.Location = ConvertPoint(455.205F, 225F);
			this.m_lblCounterFarEnd9Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd9Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd9Port2.Text = "0000000000";
			this.m_lblCounterFarEnd9Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd9Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd10Port2
			// 
			this.m_lblCounterFarEnd10Port2.Location = ConvertPoint(455.205F, 250F);
			this.m_lblCounterFarEnd10Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd10Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd10Port2.Text = "0000000000";
			this.m_lblCounterFarEnd10Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd10Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd11Port2
			// 
			this.m_lblCounterFarEnd11Port2.Location = ConvertPoint(455.205F, 275F);
			this.m_lblCounterFarEnd11Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd11Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd11Port2.Text = "0000000000";
			this.m_lblCounterFarEnd11Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd11Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterFarEnd12Port2
			// 
			this.m_lblCounterFarEnd12Port2.Location = ConvertPoint(455.205F, 300F);
			this.m_lblCounterFarEnd12Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterFarEnd12Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterFarEnd12Port2.Text = "0000000000";
			this.m_lblCounterFarEnd12Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterFarEnd12Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd1Port2
			// 
			this.m_lblCounterNearEnd1Port2.Location = ConvertPoint(341.665F, 25F);
			this.m_lblCounterNearEnd1Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd1Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd1Port2.Text = "0000000000";
			this.m_lblCounterNearEnd1Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd1Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd2Port2
			// 
			this.m_lblCounterNearEnd2Port2.Location = ConvertPoint(341.665F, 50F);
			this.m_lblCounterNearEnd2Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd2Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd2Port2.Text = "0000000000";
			this.m_lblCounterNearEnd2Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd2Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd3Port2
			// 
			this.m_lblCounterNearEnd3Port2.Location = ConvertPoint(341.665F, 75F);
			this.m_lblCounterNearEnd3Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd3Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd3Port2.Text = "0000000000";
			this.m_lblCounterNearEnd3Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd3Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd4Port2
			// 
			this.m_lblCounterNearEnd4Port2.Location = ConvertPoint(341.665F, 99.99994F);
			this.m_lblCounterNearEnd4Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd4Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd4Port2.Text = "0000000000";
			this.m_lblCounterNearEnd4Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd4Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd5Port2
			// 
			this.m_lblCounterNearEnd5Port2.Location = ConvertPoint(341.665F, 125F);
			this.m_lblCounterNearEnd5Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd5Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd5Port2.Text = "0000000000";
			this.m_lblCounterNearEnd5Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd5Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd6Port2
			// 
			this.m_lblCounterNearEnd6Port2.Location = ConvertPoint(341.665F, 150F);
			this.m_lblCounterNearEnd6Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd6Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd6Port2.Text = "0000000000";
			this.m_lblCounterNearEnd6Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd6Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd7Port2
			// 
			this.m_lblCounterNearEnd7Port2.Location = ConvertPoint(341.665F, 175F);
			this.m_lblCounterNearEnd7Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd7Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd7Port2.Text = "0000000000";
			this.m_lblCounterNearEnd7Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd7Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd8Port2
			// 
			this.m_lblCounterNearEnd8Port2.Location = ConvertPoint(341.665F, 200F);
			this.m_lblCounterNearEnd8Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd8Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd8Port2.Text = "0000000000";
			this.m_lblCounterNearEnd8Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd8Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd9Port2
			// 
			this.m_lblCounterNearEnd9Port2.Location = ConvertPoint(341.665F, 225F);
			this.m_lblCounterNearEnd9Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd9Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd9Port2.Text = "0000000000";
			this.m_lblCounterNearEnd9Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd9Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd10Port2
			// 
			this.m_lblCounterNearEnd10Port2.Location = ConvertPoint(341.665F, 250F);
			this.m_lblCounterNearEnd10Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd10Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd10Port2.Text = "0000000000";
			this.m_lblCounterNearEnd10Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd10Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd11Port2
			// 
			this.m_lblCounterNearEnd11Port2.Location = ConvertPoint(341.665F, 275F);
			this.m_lblCounterNearEnd11Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd11Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd11Port2.Text = "0000000000";
			this.m_lblCounterNearEnd11Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd11Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterNearEnd12Port2
			// 
			this.m_lblCounterNearEnd12Port2.Location = ConvertPoint(341.665F, 300F);
			this.m_lblCounterNearEnd12Port2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterNearEnd12Port2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterNearEnd12Port2.Text = "0000000000";
			this.m_lblCounterNearEnd12Port2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterNearEnd12Port2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblNearEndP2
			// 
			this.m_lblNearEndP2.Location = ConvertPoint(341.665F, 0F);
			this.m_lblNearEndP2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblNearEndP2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblNearEndP2.Text = "Near-End";
			this.m_lblNearEndP2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblNearEndP2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName12
			// 
			this.m_lblCounterName12.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName12.Location = ConvertPoint(0F, 300F);
			this.m_lblCounterName12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName12.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName12.Text = "Counter Name";
			this.m_lblCounterName12.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName12.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName11
			// 
			this.m_lblCounterName11.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName11.Location = ConvertPoint(0F, 275F);
			this.m_lblCounterName11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName11.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName11.Text = "Counter Name";
			this.m_lblCounterName11.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName11.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName10
			// 
			this.m_lblCounterName10.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName10.Location = ConvertPoint(0F, 250F);
			this.m_lblCounterName10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName10.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName10.Text = "Counter Name";
			this.m_lblCounterName10.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName10.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName9
			// 
			this.m_lblCounterName9.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName9.Location = ConvertPoint(0F, 225F);
			this.m_lblCounterName9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName9.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName9.Text = "Counter Name";
			this.m_lblCounterName9.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName9.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName8
			// 
			this.m_lblCounterName8.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName8.Location = ConvertPoint(0F, 200F);
			this.m_lblCounterName8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName8.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName8.Text = "Counter Name";
			this.m_lblCounterName8.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName8.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName7
			// 
			this.m_lblCounterName7.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName7.Location = ConvertPoint(0F, 175F);
			this.m_lblCounterName7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName7.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName7.Text = "Counter Name";
			this.m_lblCounterName7.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName7.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName6
			// 
			this.m_lblCounterName6.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName6.Location = ConvertPoint(0F, 150F);
			this.m_lblCounterName6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName6.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName6.Text = "Counter Name";
			this.m_lblCounterName6.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName6.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName5
			// 
			this.m_lblCounterName5.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName5.Location = ConvertPoint(0F, 125F);
			this.m_lblCounterName5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName5.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName5.Text = "Counter Name";
			this.m_lblCounterName5.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName5.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName4
			// 
			this.m_lblCounterName4.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName4.Location = ConvertPoint(0F, 99.99994F);
			this.m_lblCounterName4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName4.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName4.Text = "Counter Name";
			this.m_lblCounterName4.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName4.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName3
			// 
			this.m_lblCounterName3.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName3.Location = ConvertPoint(0F, 75F);
			this.m_lblCounterName3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName3.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName3.Text = "Counter Name";
			this.m_lblCounterName3.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName3.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName2
			// 
			this.m_lblCounterName2.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName2.Location = ConvertPoint(0F, 50F);
			this.m_lblCounterName2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName2.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName2.Text = "Counter Name";
			this.m_lblCounterName2.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblCounterName1
			// 
			this.m_lblCounterName1.Font = new System.Drawing.Font("Times New Roman", 9.75F);
			this.m_lblCounterName1.Location = ConvertPoint(0F, 25F);
			this.m_lblCounterName1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblCounterName1.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblCounterName1.Text = "Counter Name";
			this.m_lblCounterName1.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblCounterName1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			// 
			// m_lblStandard
			// 
			this.m_lblStandard.Location = ConvertPoint(0F, 0F);
			this.m_lblStandard.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
			this.m_lblStandard.Size = ConvertSize(100.0F, 23.0F);
			this.m_lblStandard.Text = "M.2100 OOSM";
			this.m_lblStandard.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_lblStandard.VertAlignment = DevExpress.Utils.VertAlignment.Center;
			}


		/// <summary>
		/// Helper method for converting pixels to document units. Centimeters are the internal unit
		/// used in the reporting engine.
		/// </summary>
		/// <param name="x">The x value in pixels.</param>
		/// <param name="y">The y value in pixels.</param>
		/// <returns>The converted size.</returns>
		private static System.Drawing.SizeF ConvertSize(float x, float y)
		{
			// Each dimension goes through PixelToDoc on its own, so the sizes in
			// InitializeComponent are written in pixels and every cell becomes the document-unit
			// equivalent of 100 by 23 px.
			return new System.Drawing.SizeF(GraphicsUnitConverter.PixelToDoc(x), GraphicsUnitConverter.PixelToDoc(y));
		}

		/// <summary>
		/// Helper method for converting pixels to document units. Centimeters are the internal unit
		/// used in the reporting engine.
		/// </summary>
		/// <param name="x">The x value in pixels.</param>
		/// <param name="y">The y value in pixels.</param>
		/// <returns>The converted point.</returns>
		private static DevExpress.Utils.PointFloat ConvertPoint(float x, float y)
		{
			// Used for the initial Location of every label in InitializeComponent, with both
			// coordinates given in pixels.
			return new DevExpress.Utils.PointFloat(GraphicsUnitConverter.PixelToDoc(x), GraphicsUnitConverter.PixelToDoc(y));
		}

		/// <summary>
		/// Helper method for converting pixels to document units. Centimeters are the internal unit
		/// used in the reporting engine.
		/// </summary>
		/// <param name="x">The x value in pixels.</param>
		/// <returns>The converted value.</returns>
		private static float ConvertFloat(float x)
		{
			// Converts a single X value; PutStateToBrick uses it to move a column horizontally
			// while reusing the Y already stored on the label, which is in document units and so
			// is not converted again.
			return GraphicsUnitConverter.PixelToDoc(x);
		}

		/// <summary>
		/// Gets or sets the EpmsStandard for the Standard
		/// </summary>
		public EpmsStandard Standard
		{
            // Returns the stored value only; the labels are changed by the setter, not read back
            // here.
            get { return m_standard; }
			set
			{
				// The value is stored before the switch, so OnWrapControlsInViewItems later sees
				// the same standard the labels were configured for.
				m_standard = value;

				// Each handled case rewrites all twelve rows, the standard caption and the far-end
				// flag, so switching standards leaves no rows from the previous one; assigning the
				// same value again repeats the work with the same result.
				switch (m_standard)
				{
					case EpmsStandard.M2100Oosm:
						ConfigureM2100Oosm();
						break;
					case EpmsStandard.M2100Ism:
						ConfigureM2100Ism();
						break;
					// G828Ism, G829Ism and M2101Ism change nothing here: rows, caption and
					// m_showFarEnd stay as the previous standard or the constructor left them.
					// Enum values not listed also pass through without change.
					case EpmsStandard.G828Ism:
					case EpmsStandard.G829Ism:
					case EpmsStandard.M2101Ism:
						break;
					case EpmsStandard.G821:
						ConfigureG821();
						break;
					case EpmsStandard.G826Ism:
						ConfigureG826Ism();
						break;
					case EpmsStandard.G826IsmShort:
						ConfigureG826IsmShort();
						break;
				}
			}
		}

		/// <summary>
		/// Wrap the UI controls in application report control view items.
		/// </summary>
		/// <param name="applicationUIFactory">Factory for creating new view items.</param>
		protected override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory applicationUIFactory)
		{
			// Four fresh groups are made on every wrap, each from the current m_standard, so items
			// from an earlier wrap are dropped. If Standard was never assigned, groups and
			// bindings follow whatever default m_standard holds.
			Port1NearEndViewItems = new EpmsViewItem(m_standard);
			Port1FarEndViewItems = new EpmsViewItem(m_standard);
			Port2NearEndViewItems = new EpmsViewItem(m_standard);
			Port2FarEndViewItems = new EpmsViewItem(m_standard);

			// This switch mirrors the one in the Standard setter; each Wrap method binds the value
			// labels of the rows its Configure method enables, so both lists must change together
			// when a row is added or moved.
			switch (m_standard)
			{
				case EpmsStandard.M2100Oosm:
					WrapM2100OosmViewItems(applicationUIFactory);
					break;
				case EpmsStandard.M2100Ism:
					WrapM2100IsmViewItems(applicationUIFactory);
					break;
				// These three standards get empty groups with nothing bound, matching the setter,
				// which configures no rows for them.
				case EpmsStandard.G828Ism:
				case EpmsStandard.G829Ism:
				case EpmsStandard.M2101Ism:
					break;
				case EpmsStandard.G821:
					WrapG821ViewItems(applicationUIFactory);
					break;
				case EpmsStandard.G826Ism:
					WrapG826IsmViewItems(applicationUIFactory);
					break;
				case EpmsStandard.G826IsmShort:
					WrapG826IsmShortViewItems(applicationUIFactory);
					break;
			}
		}

		/// <summary>
		/// Unwrap the UI controls from the application report view items.
		/// </summary>
		protected override void OnUnwrapControlsFromViewItems()
		{
			// Only the group references are dropped; label texts, Visible flags and the stored
			// standard are kept, so a later wrap can rebuild the groups over the same layout.
			Port1NearEndViewItems = null;
			Port1FarEndViewItems = null;
			Port2NearEndViewItems = null;
			Port2FarEndViewItems = null;
		}

		#region Private Member Functions
		/// <summary>
		/// Loads the projects language resources.
		/// </summary>
		private void LoadStrings()
		{
			// Only the four column headers are localized here; row captions get their text from
			// EnableCounterRow and the standard caption from the Configure methods.
			m_lblNearEndP1.Text = LanguageResources.NearEndP1;
			m_lblFarEndP1.Text = LanguageResources.FarEndP1;
			m_lblNearEndP2.Text = LanguageResources.NearEndP2;
			m_lblFarEndP2.Text = LanguageResources.FarEndP2;
		}

		/// <summary>
		/// Configures the controls for G821.
		/// </summary>
		private void ConfigureG821()
		{
			// G821 shows eight rows in the order Efs, Ec, Es, Ses, Uas, Esr, Sesr, Dm and hides
			// rows 9 to 12. WrapG821ViewItems binds row n's value labels in the same order, so the
			// two must be kept in step.
			EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, m_lblCounterNearEnd1Port2, m_lblCounterFarEnd1Port2, LanguageResources.Efs);
			EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, m_lblCounterNearEnd2Port2, m_lblCounterFarEnd2Port2, LanguageResources.Ec);
			EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, m_lblCounterNearEnd3Port2, m_lblCounterFarEnd3Port2, LanguageResources.Es);
			EnableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, m_lblCounterNearEnd4Port2, m_lblCounterFarEnd4Port2, LanguageResources.Ses);
			EnableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, m_lblCounterNearEnd5Port2, m_lblCounterFarEnd5Port2, LanguageResources.Uas);
			EnableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, m_lblCounterNearEnd6Port2, m_lblCounterFarEnd6Port2, LanguageResources.Esr);
			EnableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, m_lblCounterNearEnd7Port2, m_lblCounterFarEnd7Port2, LanguageResources.Sesr);
			EnableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, m_lblCounterNearEnd8Port2, m_lblCounterFarEnd8Port2, LanguageResources.Dm);
			DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1, m_lblCounterNearEnd9Port2, m_lblCounterFarEnd9Port2);
			DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1, m_lblCounterNearEnd10Port2, m_lblCounterFarEnd10Port2);
			DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1, m_lblCounterNearEnd11Port2, m_lblCounterFarEnd11Port2);
			DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1, m_lblCounterNearEnd12Port2, m_lblCounterFarEnd12Port2);
			m_lblStandard.Text = LanguageResources.G821;
			// G821 prints near-end columns only; PutStateToBrick then moves port 2 near-end into
			// the port 1 far-end slot.
			m_showFarEnd = false;
		}

		/// <summary>
		/// Configures the controls for G826 ISM.
		/// </summary>
		private void ConfigureG826Ism()
		{
			// G826 ISM shows nine rows: Efs, Eb, Es, Ses, Bbe, Uas, Esr, Sesr, Bber, with rows 10
			// to 12 hidden.
			EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, m_lblCounterNearEnd1Port2, m_lblCounterFarEnd1Port2, LanguageResources.Efs);
			EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, m_lblCounterNearEnd2Port2, m_lblCounterFarEnd2Port2, LanguageResources.Eb);
			EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, m_lblCounterNearEnd3Port2, m_lblCounterFarEnd3Port2, LanguageResources.Es);
			EnableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, m_lblCounterNearEnd4Port2, m_lblCounterFarEnd4Port2, LanguageResources.Ses);
			EnableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, m_lblCounterNearEnd5Port2, m_lblCounterFarEnd5Port2, LanguageResources.Bbe);
			EnableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, m_lblCounterNearEnd6Port2, m_lblCounterFarEnd6Port2, LanguageResources.Uas);
			EnableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, m_lblCounterNearEnd7Port2, m_lblCounterFarEnd7Port2, LanguageResources.Esr);
			EnableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, m_lblCounterNearEnd8Port2, m_lblCounterFarEnd8Port2, LanguageResources.Sesr);
			EnableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1, m_lblCounterNearEnd9Port2, m_lblCounterFarEnd9Port2, LanguageResources.Bber);
			DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1, m_lblCounterNearEnd10Port2, m_lblCounterFarEnd10Port2);
			DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1, m_lblCounterNearEnd11Port2, m_lblCounterFarEnd11Port2);
			DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1, m_lblCounterNearEnd12Port2, m_lblCounterFarEnd12Port2);
			m_lblStandard.Text = LanguageResources.G826ISM;
			// Set explicitly so a previous G821 or M2100Oosm selection doesn't leave the far-end
			// columns hidden.
			m_showFarEnd = true;
		}

		/// <summary>
		/// Configures the controls for G826 ISM SHORT.
		/// </summary>
		private void ConfigureG826IsmShort()
		{
			// Short form of G826 ISM: three rows, Ses, Uas and Sesr, with rows 4 to 12 hidden.
			EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, m_lblCounterNearEnd1Port2, m_lblCounterFarEnd1Port2, LanguageResources.Ses);
			EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, m_lblCounterNearEnd2Port2, m_lblCounterFarEnd2Port2, LanguageResources.Uas);
			EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, m_lblCounterNearEnd3Port2, m_lblCounterFarEnd3Port2, LanguageResources.Sesr);
			DisableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, m_lblCounterNearEnd4Port2, m_lblCounterFarEnd4Port2);
			DisableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, m_lblCounterNearEnd5Port2, m_lblCounterFarEnd5Port2);
			DisableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, m_lblCounterNearEnd6Port2, m_lblCounterFarEnd6Port2);
			DisableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, m_lblCounterNearEnd7Port2, m_lblCounterFarEnd7Port2);
			DisableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, m_lblCounterNearEnd8Port2, m_lblCounterFarEnd8Port2);
			DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1, m_lblCounterNearEnd9Port2, m_lblCounterFarEnd9Port2);
			DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1, m_lblCounterNearEnd10Port2, m_lblCounterFarEnd10Port2);
			DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1, m_lblCounterNearEnd11Port2, m_lblCounterFarEnd11Port2);
			DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1, m_lblCounterNearEnd12Port2, m_lblCounterFarEnd12Port2);
			// The caption uses the same G826ISM resource as the full variant, so the two can only
			// be told apart by the rows shown.
			m_lblStandard.Text = LanguageResources.G826ISM;
			m_showFarEnd = true;
		}


		/// <summary>
		/// Configures the controls for M2100OOSM.
		/// </summary>
		private void ConfigureM2100Oosm()
		{
			// M2100 OOSM shows rows Es, Ses, Uas. All five labels of each row are flagged visible,
			// but with m_showFarEnd false the far-end ones never reach the panel, and
			// WrapM2100OosmViewItems binds only the near-end ones.
			EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, m_lblCounterNearEnd1Port2, m_lblCounterFarEnd1Port2, LanguageResources.Es);
			EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, m_lblCounterNearEnd2Port2, m_lblCounterFarEnd2Port2, LanguageResources.Ses);
			EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, m_lblCounterNearEnd3Port2, m_lblCounterFarEnd3Port2, LanguageResources.Uas);
			DisableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, m_lblCounterNearEnd4Port2, m_lblCounterFarEnd4Port2);
			DisableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, m_lblCounterNearEnd5Port2, m_lblCounterFarEnd5Port2);
			DisableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, m_lblCounterNearEnd6Port2, m_lblCounterFarEnd6Port2);
			DisableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, m_lblCounterNearEnd7Port2, m_lblCounterFarEnd7Port2);
			DisableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, m_lblCounterNearEnd8Port2, m_lblCounterFarEnd8Port2);
			DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1, m_lblCounterNearEnd9Port2, m_lblCounterFarEnd9Port2);
			DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1, m_lblCounterNearEnd10Port2, m_lblCounterFarEnd10Port2);
			DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1, m_lblCounterNearEnd11Port2, m_lblCounterFarEnd11Port2);
			DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1, m_lblCounterNearEnd12Port2, m_lblCounterFarEnd12Port2);
			m_lblStandard.Text = LanguageResources.M2100OOSM;
			// Apart from the caption, this flag is the only layout difference from
			// ConfigureM2100Ism.
			m_showFarEnd = false;
		}

		/// <summary>
		/// Configures the controls for M2100ISM.
		/// </summary>
		private void ConfigureM2100Ism()
		{
			// Same three rows as M2100 OOSM but with far-end columns shown; WrapM2100IsmViewItems
			// binds all four value columns of these rows.
			EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, m_lblCounterNearEnd1Port2, m_lblCounterFarEnd1Port2, LanguageResources.Es);
			EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, m_lblCounterNearEnd2Port2, m_lblCounterFarEnd2Port2, LanguageResources.Ses);
			EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, m_lblCounterNearEnd3Port2, m_lblCounterFarEnd3Port2, LanguageResources.Uas);
			DisableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, m_lblCounterNearEnd4Port2, m_lblCounterFarEnd4Port2);
			DisableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, m_lblCounterNearEnd5Port2, m_lblCounterFarEnd5Port2);
			DisableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, m_lblCounterNearEnd6Port2, m_lblCounterFarEnd6Port2);
			DisableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, m_lblCounterNearEnd7Port2, m_lblCounterFarEnd7Port2);
			DisableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, m_lblCounterNearEnd8Port2, m_lblCounterFarEnd8Port2);
			DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1, m_lblCounterNearEnd9Port2, m_lblCounterFarEnd9Port2);
			DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1, m_lblCounterNearEnd10Port2, m_lblCounterFarEnd10Port2);
			DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1, m_lblCounterNearEnd11Port2, m_lblCounterFarEnd11Port2);
			DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1, m_lblCounterNearEnd12Port2, m_lblCounterFarEnd12Port2);
			m_lblStandard.Text = LanguageResources.M2100ISM;
			m_showFarEnd = true;
		}

		/// <summary>
		/// Wrap up the view items as needed for G821
		/// </summary>
		/// <param name="applicationUIFactory">The view item factory.</param>
		private void WrapG821ViewItems(IApplicationReportViewItemFactory applicationUIFactory)
		{
			// Each factory call wraps one value label in a view item and stores it in the matching
			// counter slot of the group for that port and end; here row 1 goes to the Efs slot of
			// all four groups, and rows 2 to 8 follow in the order of ConfigureG821.
			Port1NearEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port1);
			// Far-end items are bound even though G821 hides the far-end columns, so the labels
			// behind Port1FarEndViewItems and Port2FarEndViewItems exist but are not added to the
			// printed panel.
			Port1FarEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd1Port1);
			Port2NearEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port2);
			Port2FarEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd1Port2);

			Port1NearEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port1);
			Port1FarEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd2Port1);
			Port2NearEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port2);
			Port2FarEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd2Port2);

			Port1NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port1);
			Port1FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd3Port1);
			Port2NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port2);
			Port2FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd3Port2);

			Port1NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd4Port1);
			Port1FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd4Port1);
			Port2NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd4Port2);
			Port2FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd4Port2);

			Port1NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd5Port1);
			Port1FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd5Port1);
			Port2NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd5Port2);
			Port2FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd5Port2);

			Port1NearEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd6Port1);
			Port1FarEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd6Port1);
			Port2NearEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd6Port2);
			Port2FarEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd6Port2);

			Port1NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd7Port1);
			Port1FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd7Port1);
			Port2NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd7Port2);
			Port2FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd7Port2);

			Port1NearEndViewItems.DmViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd8Port1);
			Port1FarEndViewItems.DmViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd8Port1);
			Port2NearEndViewItems.DmViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd8Port2);
			Port2FarEndViewItems.DmViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd8Port2);
		}

		/// <summary>
		/// Wrap up the view items as needed for G826 ISM
		/// </summary>
		/// <param name="applicationUIFactory">The view item factory.</param>
		private void WrapG826IsmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
		{
			// Binds rows 1 to 9 in the order ConfigureG826Ism lays them out, one slot per row in
			// each of the four groups.
			Port1NearEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port1);
			Port1FarEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd1Port1);
			Port2NearEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port2);
			Port2FarEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd1Port2);

			Port1NearEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port1);
			Port1FarEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd2Port1);
			Port2NearEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port2);
			Port2FarEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd2Port2);

			Port1NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port1);
			Port1FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd3Port1);
			Port2NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port2);
			Port2FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd3Port2);

			Port1NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd4Port1);
			Port1FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd4Port1);
			Port2NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd4Port2);
			Port2FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd4Port2);

			// Row 5 feeds BbeViewItem and row 9 below feeds BberViewItem; among the Wrap methods
			// here only this standard fills those two slots.
			Port1NearEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd5Port1);
			Port1FarEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd5Port1);
			Port2NearEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd5Port2);
			Port2FarEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd5Port2);

			Port1NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd6Port1);
			Port1FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd6Port1);
			Port2NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd6Port2);
			Port2FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd6Port2);

			Port1NearEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd7Port1);
			Port1FarEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd7Port1);
			Port2NearEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd7Port2);
			Port2FarEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd7Port2);

			Port1NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd8Port1);
			Port1FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd8Port1);
			Port2NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd8Port2);
			Port2FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd8Port2);

			Port1NearEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd9Port1);
			Port1FarEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd9Port1);
			Port2NearEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd9Port2);
			Port2FarEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd9Port2);
		}

		/// <summary>
		/// Wrap up the view items as needed for G826 ISM SHORT
		/// </summary>
		/// <param name="applicationUIFactory">The view item factory.</param>
		private void WrapG826IsmShortViewItems(IApplicationReportViewItemFactory applicationUIFactory)
		{
			// The short form binds rows 1 to 3 to Ses, Uas and Sesr, so the same label positions
			// carry different counters than under full G826 ISM, where row 1 is Efs.
			Port1NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port1);
			Port1FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd1Port1);
			Port2NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port2);
			Port2FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd1Port2);

			Port1NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port1);
			Port1FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd2Port1);
			Port2NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port2);
			Port2FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd2Port2);

			Port1NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port1);
			Port1FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd3Port1);
			Port2NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port2);
			Port2FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd3Port2);
		}

		/// <summary>
		/// Wrap up the view items as needed for M2100 OOSM.
		/// </summary>
		/// <param name="applicationUIFactory">The view item factory.</param>
		private void WrapM2100OosmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
		{
			// Only near-end labels are bound; the two far-end groups are created by
			// OnWrapControlsInViewItems but stay without bound items for this standard, in line
			// with m_showFarEnd being false.
			Port1NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port1);
			Port1NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port1);
			Port1NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port1);

			Port2NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port2);
			Port2NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port2);
			Port2NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port2);
		}

		/// <summary>
		/// Wrap up the view items as needed for M2100 ISM.
		/// </summary>
		/// <param name="applicationUIFactory">The view item factory.</param>
		private void WrapM2100IsmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
		{
			// Binds all four value columns of rows 1 to 3 to Es, Ses and Uas, the same rows as the
			// OOSM variant plus the far-end columns it leaves out.
			Port1NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port1);
			Port1FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd1Port1);
			Port2NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd1Port2);
			Port2FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd1Port2);

			Port1NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port1);
			Port1FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd2Port1);
			Port2NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd2Port2);
			Port2FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd2Port2);

			Port1NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port1);
			Port1FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd3Port1);
			Port2NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterNearEnd3Port2);
			Port2FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(m_lblCounterFarEnd3Port2);
		}

		/// <summary>
		/// Helper method to set a row to use labels.
		/// </summary>
		/// <param name="header">The row header label.</param>
		/// <param name="nme1">Port 1 near end label.</param>
		/// <param name="fe1">Port 1 far end label.</param>
		/// <param name="nme2">Port 2 near end label.</param>
		/// <param name="fe2">Port 2 far end label.</param>
		/// <param name="rowHeaderText">Text for the counter row header.</param>
		private static void EnableCounterRow(MyLabelBrick header, MyLabelBrick nme1, MyLabelBrick fe1, MyLabelBrick nme2, MyLabelBrick fe2, string rowHeaderText)
		{
			// Only the Visible flags read by PutStateToBrick change for the value cells; their
			// texts are untouched, so they keep whatever was last written, starting with the
			// placeholder from InitializeComponent.
			header.Visible = true;
			nme1.Visible = true;
			fe1.Visible = true;
			nme2.Visible = true;
			fe2.Visible = true;
			// Only the row caption gets new text; the four value cells of the row are not cleared.
			header.Text = rowHeaderText;
		}

		/// <summary>
		/// Helper method to set a row to hidden..
		/// </summary>
		/// <param name="header">The row header label.</param>
		/// <param name="nme1">Port 1 near end label.</param>
		/// <param name="fe1">Port 1 far end label.</param>
		/// <param name="nme2">Port 2 near end label.</param>
		/// <param name="fe2">Port 2 far end label.</param>
		private static void DisableCounterRow(MyLabelBrick header, MyLabelBrick nme1, MyLabelBrick fe1, MyLabelBrick nme2, MyLabelBrick fe2)
		{
			// Clearing Visible on all five labels is what keeps the row out of the panel. Rows
			// keep their fixed Y, so a hidden row in the middle would leave a blank band, but
			// every Configure method hides only trailing rows.
			header.Visible = false;
			nme1.Visible = false;
			fe1.Visible = false;
			nme2.Visible = false;
			fe2.Visible = false;
			// The caption is cleared as well, so a row shown under an earlier standard doesn't
			// keep its old text.
			header.Text = "";
		}
		#endregion

		#region Private Classes
		/// <summary>
		/// Wrap up the visibility functionality.
		/// </summary>
		private class MyLabelBrick : LabelBrick
		{
            /// <summary>
            /// Creates a new instance of MyLabelBrick.
            /// </summary>
            public MyLabelBrick()
			{
				// format to match system
				this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
				// No borders are drawn around any label. The Arial 9 font set above holds for
				// every label except the row captions, which InitializeComponent switches to Times
				// New Roman 9.75 after this constructor runs.
				this.Sides = DevExpress.XtraPrinting.BorderSide.None;
			}

			/// <summary>
			/// Gets or sets the visibility.
			/// </summary>
			public bool Visible
			{
				// Plain flag with default false, read only by PutStateToBrick to decide whether
				// the label is added to the panel; setting it has no effect on the brick by
				// itself.
				get;
				set;
			}
		}
		#endregion
	}
}
