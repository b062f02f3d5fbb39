/*
 * Builds a printable single-port table of performance counters: a header row with the selected
 * standard's name and the Near-End and Far-End column titles, then up to twelve counter rows, each
 * with a name label, a near-end value and a far-end value. Setting Standard chooses which rows are
 * shown, fills in their localized names and decides whether the far-end column appears;
 * PutStateToBrick later copies only the labels marked visible into a single PanelBrick. When the
 * host wraps the control, the value labels for the current standard are passed to a factory, and
 * the resulting text view items are kept in two groups, one per end. Standard has to be set before
 * wrapping, because the wrap step reads it once and the setter does not rebind the items.
 */
namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    using DevExpress.Utils;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.UI;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.Report;
    using Ralsanex.Protocol.Client.PerformanceMonitoring.Properties;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// The control is shown in the designer toolbox. The bindable-property attribute names
    /// Position, which this class does not declare itself.
    /// </summary>
    [ToolboxItem(true), DefaultBindableProperty("Position")]
    public class SinglePortEpmsAppControlReportControl : ApplicationReportControl, ISinglePortEpmsAppControlView, IApplicationViewContent
    {
        /// <summary>
        /// Backing field for Standard, written only by its setter. It keeps the last assigned value
        /// even when that value matched no Configure case in the setter.
        /// </summary>
        private EpmsStandard m_standard;
        /// <summary>
        /// Near-end value labels for counter rows 12 down to 1. Row N sits in the middle column at
        /// about y = 25·N pixels and shares its row with m_lblCounterNameN and
        /// m_lblCounterFarEndNPort1. EnableCounterRow and DisableCounterRow always show or hide
        /// these three together.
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
        /// Title of the near-end column, in the top cell of the middle column. LoadStrings sets its
        /// text, and it is added to the output on every render whatever its Visible flag says.
        /// </summary>
        private MyLabelBrick m_lblNearEndP1;
        /// <summary>
        /// Counter name labels for the left column, with row N at about y = 25·N. Their text is
        /// either blank or the localized counter abbreviation chosen by the current Configure
        /// method.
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
        /// Top-left cell that shows the standard's display name. Every Configure method overwrites
        /// the placeholder text set in InitializeComponent.
        /// </summary>
        private MyLabelBrick m_lblStandard;
        /// <summary>
        /// Far-end value labels, on the same rows as the near-end ones but in the right column at x
        /// = 228.125 pixels. They reach the output only when m_showFarEnd is true and their own
        /// Visible flag is also set.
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
        /// Title of the far-end column. It is emitted only together with the far-end values, when
        /// m_showFarEnd is true.
        /// </summary>
        private MyLabelBrick m_lblFarEndP1;
        /// <summary>
        /// Controls whether PutStateToBrick emits the far-end column. The constructor replaces this
        /// initial value, because every Configure method sets the flag: false for G821 and
        /// M2100Oosm, true for the other six standards.
        /// </summary>
        private bool m_showFarEnd = true;

        /// <summary>
        /// LoadStrings runs after InitializeComponent so the localized column headers overwrite the
        /// fixed English placeholders set there. Standard is then set to its declared default.
        /// </summary>
        public SinglePortEpmsAppControlReportControl()
        {
            this.InitializeComponent();
            this.LoadStrings();
            // This goes through the setter, so ConfigureG828Ism runs. Rows 1 to 11 become visible
            // with their names, row 12 is hidden and the far-end column is turned on.
            this.Standard = EpmsStandard.G828Ism;
        }

        /// <summary>
        /// Returns a new PanelBrick bound to this control. PutStateToBrick depends on receiving
        /// exactly this type, because it casts the brick to PanelBrick and fills it with the
        /// labels.
        /// </summary>
        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks)
        {
            return new PanelBrick(this);
        }

        /// <summary>
        /// Fills the panel with the table cells for the current standard. The labels are added in
        /// this order: the standard title, the visible counter names, the visible near-end values
        /// and the near-end title. When the far-end column is on, the far-end title and the visible
        /// far-end values follow. Each label carries its own Location from InitializeComponent, so
        /// the add order does not decide where a cell appears.
        /// </summary>
        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            // The base state is applied first, and the cells are added after it.
            base.PutStateToBrick(brick, ps);
            // The cast holds because CreateBrick returns a PanelBrick. Returning any other brick
            // type there would make this line throw InvalidCastException.
            PanelBrick panelBrick = (PanelBrick) brick;
            // The standard title, like both column titles, is added without checking Visible. Only
            // EnableCounterRow and DisableCounterRow ever set that flag, so on these three labels
            // it stays at its default of false.
            panelBrick.Bricks.Add(this.m_lblStandard);
            // Only counter names for rows enabled by the current Configure method pass this check.
            // For example, with G826IsmShort names 1 to 3 are added and names 4 to 12 are skipped.
            if (this.m_lblCounterName1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName1);
            }
            if (this.m_lblCounterName2.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName2);
            }
            if (this.m_lblCounterName3.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName3);
            }
            if (this.m_lblCounterName4.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName4);
            }
            if (this.m_lblCounterName5.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName5);
            }
            if (this.m_lblCounterName6.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName6);
            }
            if (this.m_lblCounterName7.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName7);
            }
            if (this.m_lblCounterName8.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName8);
            }
            if (this.m_lblCounterName9.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName9);
            }
            if (this.m_lblCounterName10.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName10);
            }
            if (this.m_lblCounterName11.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName11);
            }
            if (this.m_lblCounterName12.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterName12);
            }
            // Near-end values use the same per-row flags as the names, so the two columns line up
            // row for row.
            if (this.m_lblCounterNearEnd1Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd1Port1);
            }
            if (this.m_lblCounterNearEnd2Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd2Port1);
            }
            if (this.m_lblCounterNearEnd3Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd3Port1);
            }
            if (this.m_lblCounterNearEnd4Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd4Port1);
            }
            if (this.m_lblCounterNearEnd5Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd5Port1);
            }
            if (this.m_lblCounterNearEnd6Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd6Port1);
            }
            if (this.m_lblCounterNearEnd7Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd7Port1);
            }
            if (this.m_lblCounterNearEnd8Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd8Port1);
            }
            if (this.m_lblCounterNearEnd9Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd9Port1);
            }
            if (this.m_lblCounterNearEnd10Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd10Port1);
            }
            if (this.m_lblCounterNearEnd11Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd11Port1);
            }
            if (this.m_lblCounterNearEnd12Port1.Visible)
            {
                panelBrick.Bricks.Add(this.m_lblCounterNearEnd12Port1);
            }
            // The near-end title is always emitted, even when the far-end column is left out.
            panelBrick.Bricks.Add(this.m_lblNearEndP1);
            // For G821 and M2100Oosm this whole block is skipped, even though EnableCounterRow
            // marked their far-end value labels visible. The column is dropped here, not through
            // each label's own flag.
            if (this.m_showFarEnd)
            {
                panelBrick.Bricks.Add(this.m_lblFarEndP1);
                if (this.m_lblCounterFarEnd1Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd1Port1);
                }
                if (this.m_lblCounterFarEnd2Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd2Port1);
                }
                if (this.m_lblCounterFarEnd3Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd3Port1);
                }
                if (this.m_lblCounterFarEnd4Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd4Port1);
                }
                if (this.m_lblCounterFarEnd5Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd5Port1);
                }
                if (this.m_lblCounterFarEnd6Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd6Port1);
                }
                if (this.m_lblCounterFarEnd7Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd7Port1);
                }
                if (this.m_lblCounterFarEnd8Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd8Port1);
                }
                if (this.m_lblCounterFarEnd9Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd9Port1);
                }
                if (this.m_lblCounterFarEnd10Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd10Port1);
                }
                if (this.m_lblCounterFarEnd11Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd11Port1);
                }
                if (this.m_lblCounterFarEnd12Port1.Visible)
                {
                    panelBrick.Bricks.Add(this.m_lblCounterFarEnd12Port1);
                }
            }
        }

        /// <summary>
        /// Creates all 39 labels and lays them out as a grid. Positions are given in pixels and
        /// converted to document units. There are three columns 100 pixels wide starting at x = 0,
        /// about 114.58 and 228.125, and thirteen rows 23 pixels high placed every 25 pixels, from
        /// y = 0 for the header to y = 300 for row 12. Each cell has 2 units of padding left and
        /// right, none at top and bottom, and centred text. The texts set here are placeholders
        /// that Configure and LoadStrings replace. Counter names switch to Times New Roman 9.75,
        /// replacing the Arial 9 set by MyLabelBrick.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblFarEndP1 = new MyLabelBrick();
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
            this.m_lblNearEndP1 = new MyLabelBrick();
            this.m_lblCounterNearEnd5Port1 = new MyLabelBrick();
            this.m_lblCounterNearEnd4Port1 = new MyLabelBrick();
            this.m_lblCounterNearEnd3Port1 = new MyLabelBrick();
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
            this.m_lblFarEndP1.Location = (PointF) ConvertPoint(228.125f, 0f);
            this.m_lblFarEndP1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblFarEndP1.Size = ConvertSize(100f, 23f);
            this.m_lblFarEndP1.Text = "Far-End";
            this.m_lblFarEndP1.HorzAlignment = HorzAlignment.Center;
            this.m_lblFarEndP1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd1Port1.Location = (PointF) ConvertPoint(228.125f, 25f);
            this.m_lblCounterFarEnd1Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd1Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd1Port1.Text = "0000000000";
            this.m_lblCounterFarEnd1Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd1Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd2Port1.Location = (PointF) ConvertPoint(228.125f, 50f);
            this.m_lblCounterFarEnd2Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd2Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd2Port1.Text = "0000000000";
            this.m_lblCounterFarEnd2Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd2Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd3Port1.Location = (PointF) ConvertPoint(228.125f, 75f);
            this.m_lblCounterFarEnd3Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd3Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd3Port1.Text = "0000000000";
            this.m_lblCounterFarEnd3Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd3Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd4Port1.Location = (PointF) ConvertPoint(228.125f, 100f);
            this.m_lblCounterFarEnd4Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd4Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd4Port1.Text = "0000000000";
            this.m_lblCounterFarEnd4Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd4Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd5Port1.Location = (PointF) ConvertPoint(228.125f, 125f);
            this.m_lblCounterFarEnd5Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd5Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd5Port1.Text = "0000000000";
            this.m_lblCounterFarEnd5Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd5Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd6Port1.Location = (PointF) ConvertPoint(228.125f, 150f);
            this.m_lblCounterFarEnd6Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd6Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd6Port1.Text = "0000000000";
            this.m_lblCounterFarEnd6Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd6Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd7Port1.Location = (PointF) ConvertPoint(228.125f, 175f);
            this.m_lblCounterFarEnd7Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd7Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd7Port1.Text = "0000000000";
            this.m_lblCounterFarEnd7Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd7Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd8Port1.Location = (PointF) ConvertPoint(228.125f, 200f);
            this.m_lblCounterFarEnd8Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd8Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd8Port1.Text = "0000000000";
            this.m_lblCounterFarEnd8Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd8Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd9Port1.Location = (PointF) ConvertPoint(228.125f, 225f);
            this.m_lblCounterFarEnd9Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd9Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd9Port1.Text = "0000000000";
            this.m_lblCounterFarEnd9Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd9Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd10Port1.Location = (PointF) ConvertPoint(228.125f, 250f);
            this.m_lblCounterFarEnd10Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd10Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd10Port1.Text = "0000000000";
            this.m_lblCounterFarEnd10Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd10Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd11Port1.Location = (PointF) ConvertPoint(228.125f, 275f);
            this.m_lblCounterFarEnd11Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd11Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd11Port1.Text = "0000000000";
            this.m_lblCounterFarEnd11Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd11Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterFarEnd12Port1.Location = (PointF) ConvertPoint(228.125f, 300f);
            this.m_lblCounterFarEnd12Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterFarEnd12Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterFarEnd12Port1.Text = "0000000000";
            this.m_lblCounterFarEnd12Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterFarEnd12Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd9Port1.Location = (PointF) ConvertPoint(114.585f, 225f);
            this.m_lblCounterNearEnd9Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd9Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd9Port1.Text = "0000000000";
            this.m_lblCounterNearEnd9Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd9Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd8Port1.Location = (PointF) ConvertPoint(114.5833f, 200f);
            this.m_lblCounterNearEnd8Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd8Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd8Port1.Text = "0000000000";
            this.m_lblCounterNearEnd8Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd8Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd7Port1.Location = (PointF) ConvertPoint(114.5833f, 175f);
            this.m_lblCounterNearEnd7Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd7Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd7Port1.Text = "0000000000";
            this.m_lblCounterNearEnd7Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd7Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd12Port1.Location = (PointF) ConvertPoint(114.585f, 300f);
            this.m_lblCounterNearEnd12Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd12Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd12Port1.Text = "0000000000";
            this.m_lblCounterNearEnd12Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd12Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd11Port1.Location = (PointF) ConvertPoint(114.585f, 275f);
            this.m_lblCounterNearEnd11Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd11Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd11Port1.Text = "0000000000";
            this.m_lblCounterNearEnd11Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd11Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd10Port1.Location = (PointF) ConvertPoint(114.585f, 250f);
            this.m_lblCounterNearEnd10Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd10Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd10Port1.Text = "0000000000";
            this.m_lblCounterNearEnd10Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd10Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd6Port1.Location = (PointF) ConvertPoint(114.5833f, 150f);
            this.m_lblCounterNearEnd6Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd6Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd6Port1.Text = "0000000000";
            this.m_lblCounterNearEnd6Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd6Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd2Port1.Location = (PointF) ConvertPoint(114.5833f, 50f);
            this.m_lblCounterNearEnd2Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd2Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd2Port1.Text = "0000000000";
            this.m_lblCounterNearEnd2Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd2Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd1Port1.Location = (PointF) ConvertPoint(114.585f, 25f);
            this.m_lblCounterNearEnd1Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd1Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd1Port1.Text = "0000000000";
            this.m_lblCounterNearEnd1Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd1Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblNearEndP1.Location = (PointF) ConvertPoint(114.585f, 0f);
            this.m_lblNearEndP1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblNearEndP1.Size = ConvertSize(100f, 23f);
            this.m_lblNearEndP1.Text = "Near-End";
            this.m_lblNearEndP1.HorzAlignment = HorzAlignment.Center;
            this.m_lblNearEndP1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd5Port1.Location = (PointF) ConvertPoint(114.5833f, 125f);
            this.m_lblCounterNearEnd5Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd5Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd5Port1.Text = "0000000000";
            this.m_lblCounterNearEnd5Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd5Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd4Port1.Location = (PointF) ConvertPoint(114.5833f, 99.99994f);
            this.m_lblCounterNearEnd4Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd4Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd4Port1.Text = "0000000000";
            this.m_lblCounterNearEnd4Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd4Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterNearEnd3Port1.Location = (PointF) ConvertPoint(114.5833f, 75f);
            this.m_lblCounterNearEnd3Port1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterNearEnd3Port1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterNearEnd3Port1.Text = "0000000000";
            this.m_lblCounterNearEnd3Port1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterNearEnd3Port1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName12.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName12.Location = (PointF) ConvertPoint(0f, 300f);
            this.m_lblCounterName12.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName12.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName12.Text = "Counter Name";
            this.m_lblCounterName12.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName12.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName11.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName11.Location = (PointF) ConvertPoint(0f, 275f);
            this.m_lblCounterName11.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName11.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName11.Text = "Counter Name";
            this.m_lblCounterName11.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName11.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName10.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName10.Location = (PointF) ConvertPoint(0f, 250f);
            this.m_lblCounterName10.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName10.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName10.Text = "Counter Name";
            this.m_lblCounterName10.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName10.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName9.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName9.Location = (PointF) ConvertPoint(0f, 225f);
            this.m_lblCounterName9.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName9.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName9.Text = "Counter Name";
            this.m_lblCounterName9.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName9.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName8.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName8.Location = (PointF) ConvertPoint(0f, 200f);
            this.m_lblCounterName8.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName8.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName8.Text = "Counter Name";
            this.m_lblCounterName8.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName8.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName7.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName7.Location = (PointF) ConvertPoint(0f, 175f);
            this.m_lblCounterName7.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName7.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName7.Text = "Counter Name";
            this.m_lblCounterName7.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName7.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName6.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName6.Location = (PointF) ConvertPoint(0f, 150f);
            this.m_lblCounterName6.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName6.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName6.Text = "Counter Name";
            this.m_lblCounterName6.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName6.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName5.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName5.Location = (PointF) ConvertPoint(0f, 125f);
            this.m_lblCounterName5.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName5.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName5.Text = "Counter Name";
            this.m_lblCounterName5.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName5.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName4.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName4.Location = (PointF) ConvertPoint(0f, 99.99994f);
            this.m_lblCounterName4.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName4.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName4.Text = "Counter Name";
            this.m_lblCounterName4.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName4.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName3.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName3.Location = (PointF) ConvertPoint(0f, 75f);
            this.m_lblCounterName3.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName3.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName3.Text = "Counter Name";
            this.m_lblCounterName3.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName3.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName2.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName2.Location = (PointF) ConvertPoint(0f, 50f);
            this.m_lblCounterName2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName2.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName2.Text = "Counter Name";
            this.m_lblCounterName2.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName2.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblCounterName1.Font = new Font("Times New Roman", 9.75f);
            this.m_lblCounterName1.Location = (PointF) ConvertPoint(0f, 25f);
            this.m_lblCounterName1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblCounterName1.Size = ConvertSize(100f, 23f);
            this.m_lblCounterName1.Text = "Counter Name";
            this.m_lblCounterName1.HorzAlignment = HorzAlignment.Center;
            this.m_lblCounterName1.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblStandard.Location = (PointF) ConvertPoint(0f, 0f);
            this.m_lblStandard.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.m_lblStandard.Size = ConvertSize(100f, 23f);
            this.m_lblStandard.Text = "M.2100 OOSM";
            this.m_lblStandard.HorzAlignment = HorzAlignment.Center;
            this.m_lblStandard.VertAlignment = DevExpress.Utils.VertAlignment.Center;
        }

        /// <summary>
        /// Converts a pixel width and height to the printing system's document units with
        /// GraphicsUnitConverter. Every size in InitializeComponent passes through here, so the
        /// layout numbers there are in pixels.
        /// </summary>
        private static SizeF ConvertSize(float x, float y)
        {
            return new SizeF(GraphicsUnitConverter.PixelToDoc(x), GraphicsUnitConverter.PixelToDoc(y));
        }

        /// <summary>
        /// Does the same pixel-to-document conversion for a location. It returns a PointFloat,
        /// which the callers cast to PointF before assigning Location.
        /// </summary>
        private static PointFloat ConvertPoint(float x, float y)
        {
            return new PointFloat(GraphicsUnitConverter.PixelToDoc(x), GraphicsUnitConverter.PixelToDoc(y));
        }

        /// <summary>
        /// The DefaultValue matches the value the constructor assigns, so designer serialization
        /// leaves out G828Ism as unchanged.
        /// </summary>
        [DefaultValue(EpmsStandard.G828Ism)]
        public EpmsStandard Standard
        {
            get
            {
                return this.m_standard;
            }
            set
            {
                // The value is stored before the switch, so the getter reports it even when no
                // case below matches.
                this.m_standard = value;
                // Each case sets all twelve rows, the title and the far-end flag, so a new
                // standard fully replaces the previous layout instead of adding to it. A value not
                // listed here changes only the stored field. View items are not touched here; they
                // follow the new standard only after the next wrap.
                switch (this.m_standard)
                {
                    case EpmsStandard.G821:
                        this.ConfigureG821();
                        break;

                    case EpmsStandard.G826Ism:
                        this.ConfigureG826Ism();
                        break;

                    // G826IsmShort uses the same title text as G826Ism; only the rows differ,
                    // three instead of nine.
                    case EpmsStandard.G826IsmShort:
                        this.ConfigureG826IsmShort();
                        break;

                    case EpmsStandard.G828Ism:
                        this.ConfigureG828Ism();
                        break;

                    case EpmsStandard.G829Ism:
                        this.ConfigureG829Ism();
                        break;

                    // M2100Oosm is the only M-series case that turns the far-end column off.
                    case EpmsStandard.M2100Oosm:
                        this.ConfigureM2100Oosm();
                        break;

                    case EpmsStandard.M2100Ism:
                        this.ConfigureM2100Ism();
                        break;

                    case EpmsStandard.M2101Ism:
                        this.ConfigureM2101Ism();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs when the control is wrapped. It creates fresh near-end and far-end groups for the
        /// current Standard and lets the matching Wrap method bind value labels into them. The
        /// switch covers the same eight standards as the setter. For any other value both groups
        /// are still created, but none of their items are assigned here.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            // New groups are built on every wrap, so no items from an earlier wrap carry over.
            this.NearEndViewItems = new EpmsViewItem(this.Standard);
            this.FarEndViewItems = new EpmsViewItem(this.Standard);
            switch (this.Standard)
            {
                case EpmsStandard.G821:
                    this.WrapG821ViewItems(applicationUIFactory);
                    break;

                case EpmsStandard.G826Ism:
                    this.WrapG826IsmViewItems(applicationUIFactory);
                    break;

                case EpmsStandard.G826IsmShort:
                    this.WrapG826IsmShortViewItems(applicationUIFactory);
                    break;

                case EpmsStandard.G828Ism:
                    this.WrapG828IsmViewItems(applicationUIFactory);
                    break;

                case EpmsStandard.G829Ism:
                    this.WrapG829IsmViewItems(applicationUIFactory);
                    break;

                case EpmsStandard.M2100Ism:
                    this.WrapM2100IsmViewItems(applicationUIFactory);
                    break;

                case EpmsStandard.M2100Oosm:
                    this.WrapM2100OosmViewItems(applicationUIFactory);
                    break;

                case EpmsStandard.M2101Ism:
                    this.WrapM2101IsmViewItems(applicationUIFactory);
                    break;
            }
        }

        /// <summary>
        /// Drops both groups, so NearEndViewItems and FarEndViewItems read null until the next
        /// wrap.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            this.NearEndViewItems = null;
            this.FarEndViewItems = null;
        }

        /// <summary>
        /// Only the two column titles are localized here. Counter names and the standard title are
        /// localized in the Configure methods, which read from the same LanguageResources.
        /// </summary>
        private void LoadStrings()
        {
            this.m_lblNearEndP1.Text = LanguageResources.NearEnd;
            this.m_lblFarEndP1.Text = LanguageResources.FarEnd;
        }

        /// <summary>
        /// Shows eight rows with the far-end column turned off. The far-end labels of rows 1 to 8
        /// are still marked visible, so only m_showFarEnd keeps them out of the output.
        /// </summary>
        private void ConfigureG821()
        {
            EnableCounterRow(this.m_lblCounterName1, this.m_lblCounterNearEnd1Port1, this.m_lblCounterFarEnd1Port1, LanguageResources.Efs);
            EnableCounterRow(this.m_lblCounterName2, this.m_lblCounterNearEnd2Port1, this.m_lblCounterFarEnd2Port1, LanguageResources.Ec);
            EnableCounterRow(this.m_lblCounterName3, this.m_lblCounterNearEnd3Port1, this.m_lblCounterFarEnd3Port1, LanguageResources.Es);
            EnableCounterRow(this.m_lblCounterName4, this.m_lblCounterNearEnd4Port1, this.m_lblCounterFarEnd4Port1, LanguageResources.Ses);
            EnableCounterRow(this.m_lblCounterName5, this.m_lblCounterNearEnd5Port1, this.m_lblCounterFarEnd5Port1, LanguageResources.Uas);
            EnableCounterRow(this.m_lblCounterName6, this.m_lblCounterNearEnd6Port1, this.m_lblCounterFarEnd6Port1, LanguageResources.Esr);
            EnableCounterRow(this.m_lblCounterName7, this.m_lblCounterNearEnd7Port1, this.m_lblCounterFarEnd7Port1, LanguageResources.Sesr);
            EnableCounterRow(this.m_lblCounterName8, this.m_lblCounterNearEnd8Port1, this.m_lblCounterFarEnd8Port1, LanguageResources.Dm);
            DisableCounterRow(this.m_lblCounterName9, this.m_lblCounterNearEnd9Port1, this.m_lblCounterFarEnd9Port1);
            DisableCounterRow(this.m_lblCounterName10, this.m_lblCounterNearEnd10Port1, this.m_lblCounterFarEnd10Port1);
            DisableCounterRow(this.m_lblCounterName11, this.m_lblCounterNearEnd11Port1, this.m_lblCounterFarEnd11Port1);
            DisableCounterRow(this.m_lblCounterName12, this.m_lblCounterNearEnd12Port1, this.m_lblCounterFarEnd12Port1);
            this.m_lblStandard.Text = LanguageResources.G821;
            this.m_showFarEnd = false;
        }

        /// <summary>
        /// Shows nine rows with the far-end column on. The row names match G829Ism and the first
        /// nine rows of G828Ism.
        /// </summary>
        private void ConfigureG826Ism()
        {
            EnableCounterRow(this.m_lblCounterName1, this.m_lblCounterNearEnd1Port1, this.m_lblCounterFarEnd1Port1, LanguageResources.Efs);
            EnableCounterRow(this.m_lblCounterName2, this.m_lblCounterNearEnd2Port1, this.m_lblCounterFarEnd2Port1, LanguageResources.Eb);
            EnableCounterRow(this.m_lblCounterName3, this.m_lblCounterNearEnd3Port1, this.m_lblCounterFarEnd3Port1, LanguageResources.Es);
            EnableCounterRow(this.m_lblCounterName4, this.m_lblCounterNearEnd4Port1, this.m_lblCounterFarEnd4Port1, LanguageResources.Ses);
            EnableCounterRow(this.m_lblCounterName5, this.m_lblCounterNearEnd5Port1, this.m_lblCounterFarEnd5Port1, LanguageResources.Bbe);
            EnableCounterRow(this.m_lblCounterName6, this.m_lblCounterNearEnd6Port1, this.m_lblCounterFarEnd6Port1, LanguageResources.Uas);
            EnableCounterRow(this.m_lblCounterName7, this.m_lblCounterNearEnd7Port1, this.m_lblCounterFarEnd7Port1, LanguageResources.Esr);
            EnableCounterRow(this.m_lblCounterName8, this.m_lblCounterNearEnd8Port1, this.m_lblCounterFarEnd8Port1, LanguageResources.Sesr);
            EnableCounterRow(this.m_lblCounterName9, this.m_lblCounterNearEnd9Port1, this.m_lblCounterFarEnd9Port1, LanguageResources.Bber);
            DisableCounterRow(this.m_lblCounterName10, this.m_lblCounterNearEnd10Port1, this.m_lblCounterFarEnd10Port1);
            DisableCounterRow(this.m_lblCounterName11, this.m_lblCounterNearEnd11Port1, this.m_lblCounterFarEnd11Port1);
            DisableCounterRow(this.m_lblCounterName12, this.m_lblCounterNearEnd12Port1, this.m_lblCounterFarEnd12Port1);
            this.m_lblStandard.Text = LanguageResources.G826ISM;
            this.m_showFarEnd = true;
        }

        /// <summary>
        /// Shows three rows. Ses, Uas and Sesr move up to rows 1 to 3, so row numbers no longer
        /// match their positions in G826Ism. WrapG826IsmShortViewItems binds to these same compact
        /// positions.
        /// </summary>
        private void ConfigureG826IsmShort()
        {
            EnableCounterRow(this.m_lblCounterName1, this.m_lblCounterNearEnd1Port1, this.m_lblCounterFarEnd1Port1, LanguageResources.Ses);
            EnableCounterRow(this.m_lblCounterName2, this.m_lblCounterNearEnd2Port1, this.m_lblCounterFarEnd2Port1, LanguageResources.Uas);
            EnableCounterRow(this.m_lblCounterName3, this.m_lblCounterNearEnd3Port1, this.m_lblCounterFarEnd3Port1, LanguageResources.Sesr);
            DisableCounterRow(this.m_lblCounterName4, this.m_lblCounterNearEnd4Port1, this.m_lblCounterFarEnd4Port1);
            DisableCounterRow(this.m_lblCounterName5, this.m_lblCounterNearEnd5Port1, this.m_lblCounterFarEnd5Port1);
            DisableCounterRow(this.m_lblCounterName6, this.m_lblCounterNearEnd6Port1, this.m_lblCounterFarEnd6Port1);
            DisableCounterRow(this.m_lblCounterName7, this.m_lblCounterNearEnd7Port1, this.m_lblCounterFarEnd7Port1);
            DisableCounterRow(this.m_lblCounterName8, this.m_lblCounterNearEnd8Port1, this.m_lblCounterFarEnd8Port1);
            DisableCounterRow(this.m_lblCounterName9, this.m_lblCounterNearEnd9Port1, this.m_lblCounterFarEnd9Port1);
            DisableCounterRow(this.m_lblCounterName10, this.m_lblCounterNearEnd10Port1, this.m_lblCounterFarEnd10Port1);
            DisableCounterRow(this.m_lblCounterName11, this.m_lblCounterNearEnd11Port1, this.m_lblCounterFarEnd11Port1);
            DisableCounterRow(this.m_lblCounterName12, this.m_lblCounterNearEnd12Port1, this.m_lblCounterFarEnd12Port1);
            this.m_lblStandard.Text = LanguageResources.G826ISM;
            this.m_showFarEnd = true;
        }

        /// <summary>
        /// Shows eleven rows, the most of any standard here, and hides only row 12. None of the
        /// eight Configure methods ever enables row 12.
        /// </summary>
        private void ConfigureG828Ism()
        {
            EnableCounterRow(this.m_lblCounterName1, this.m_lblCounterNearEnd1Port1, this.m_lblCounterFarEnd1Port1, LanguageResources.Efs);
            EnableCounterRow(this.m_lblCounterName2, this.m_lblCounterNearEnd2Port1, this.m_lblCounterFarEnd2Port1, LanguageResources.Eb);
            EnableCounterRow(this.m_lblCounterName3, this.m_lblCounterNearEnd3Port1, this.m_lblCounterFarEnd3Port1, LanguageResources.Es);
            EnableCounterRow(this.m_lblCounterName4, this.m_lblCounterNearEnd4Port1, this.m_lblCounterFarEnd4Port1, LanguageResources.Ses);
            EnableCounterRow(this.m_lblCounterName5, this.m_lblCounterNearEnd5Port1, this.m_lblCounterFarEnd5Port1, LanguageResources.Bbe);
            EnableCounterRow(this.m_lblCounterName6, this.m_lblCounterNearEnd6Port1, this.m_lblCounterFarEnd6Port1, LanguageResources.Uas);
            EnableCounterRow(this.m_lblCounterName7, this.m_lblCounterNearEnd7Port1, this.m_lblCounterFarEnd7Port1, LanguageResources.Esr);
            EnableCounterRow(this.m_lblCounterName8, this.m_lblCounterNearEnd8Port1, this.m_lblCounterFarEnd8Port1, LanguageResources.Sesr);
            EnableCounterRow(this.m_lblCounterName9, this.m_lblCounterNearEnd9Port1, this.m_lblCounterFarEnd9Port1, LanguageResources.Bber);
            EnableCounterRow(this.m_lblCounterName10, this.m_lblCounterNearEnd10Port1, this.m_lblCounterFarEnd10Port1, LanguageResources.Sep);
            EnableCounterRow(this.m_lblCounterName11, this.m_lblCounterNearEnd11Port1, this.m_lblCounterFarEnd11Port1, LanguageResources.Sepi);
            DisableCounterRow(this.m_lblCounterName12, this.m_lblCounterNearEnd12Port1, this.m_lblCounterFarEnd12Port1);
            this.m_lblStandard.Text = LanguageResources.G828ISM;
            this.m_showFarEnd = true;
        }

        /// <summary>
        /// Shows the same nine rows as G826Ism; only the title text differs.
        /// </summary>
        private void ConfigureG829Ism()
        {
            EnableCounterRow(this.m_lblCounterName1, this.m_lblCounterNearEnd1Port1, this.m_lblCounterFarEnd1Port1, LanguageResources.Efs);
            EnableCounterRow(this.m_lblCounterName2, this.m_lblCounterNearEnd2Port1, this.m_lblCounterFarEnd2Port1, LanguageResources.Eb);
            EnableCounterRow(this.m_lblCounterName3, this.m_lblCounterNearEnd3Port1, this.m_lblCounterFarEnd3Port1, LanguageResources.Es);
            EnableCounterRow(this.m_lblCounterName4, this.m_lblCounterNearEnd4Port1, this.m_lblCounterFarEnd4Port1, LanguageResources.Ses);
            EnableCounterRow(this.m_lblCounterName5, this.m_lblCounterNearEnd5Port1, this.m_lblCounterFarEnd5Port1, LanguageResources.Bbe);
            EnableCounterRow(this.m_lblCounterName6, this.m_lblCounterNearEnd6Port1, this.m_lblCounterFarEnd6Port1, LanguageResources.Uas);
            EnableCounterRow(this.m_lblCounterName7, this.m_lblCounterNearEnd7Port1, this.m_lblCounterFarEnd7Port1, LanguageResources.Esr);
            EnableCounterRow(this.m_lblCounterName8, this.m_lblCounterNearEnd8Port1, this.m_lblCounterFarEnd8Port1, LanguageResources.Sesr);
            EnableCounterRow(this.m_lblCounterName9, this.m_lblCounterNearEnd9Port1, this.m_lblCounterFarEnd9Port1, LanguageResources.Bber);
            DisableCounterRow(this.m_lblCounterName10, this.m_lblCounterNearEnd10Port1, this.m_lblCounterFarEnd10Port1);
            DisableCounterRow(this.m_lblCounterName11, this.m_lblCounterNearEnd11Port1, this.m_lblCounterFarEnd11Port1);
            DisableCounterRow(this.m_lblCounterName12, this.m_lblCounterNearEnd12Port1, this.m_lblCounterFarEnd12Port1);
            this.m_lblStandard.Text = LanguageResources.G829ISM;
            this.m_showFarEnd = true;
        }

        /// <summary>
        /// Shows three rows (Es, Ses and Uas) with the far-end column off. It differs from
        /// ConfigureM2100Ism only in the title text and that flag.
        /// </summary>
        private void ConfigureM2100Oosm()
        {
            EnableCounterRow(this.m_lblCounterName1, this.m_lblCounterNearEnd1Port1, this.m_lblCounterFarEnd1Port1, LanguageResources.Es);
            EnableCounterRow(this.m_lblCounterName2, this.m_lblCounterNearEnd2Port1, this.m_lblCounterFarEnd2Port1, LanguageResources.Ses);
            EnableCounterRow(this.m_lblCounterName3, this.m_lblCounterNearEnd3Port1, this.m_lblCounterFarEnd3Port1, LanguageResources.Uas);
            DisableCounterRow(this.m_lblCounterName4, this.m_lblCounterNearEnd4Port1, this.m_lblCounterFarEnd4Port1);
            DisableCounterRow(this.m_lblCounterName5, this.m_lblCounterNearEnd5Port1, this.m_lblCounterFarEnd5Port1);
            DisableCounterRow(this.m_lblCounterName6, this.m_lblCounterNearEnd6Port1, this.m_lblCounterFarEnd6Port1);
            DisableCounterRow(this.m_lblCounterName7, this.m_lblCounterNearEnd7Port1, this.m_lblCounterFarEnd7Port1);
            DisableCounterRow(this.m_lblCounterName8, this.m_lblCounterNearEnd8Port1, this.m_lblCounterFarEnd8Port1);
            DisableCounterRow(this.m_lblCounterName9, this.m_lblCounterNearEnd9Port1, this.m_lblCounterFarEnd9Port1);
            DisableCounterRow(this.m_lblCounterName10, this.m_lblCounterNearEnd10Port1, this.m_lblCounterFarEnd10Port1);
            DisableCounterRow(this.m_lblCounterName11, this.m_lblCounterNearEnd11Port1, this.m_lblCounterFarEnd11Port1);
            DisableCounterRow(this.m_lblCounterName12, this.m_lblCounterNearEnd12Port1, this.m_lblCounterFarEnd12Port1);
            this.m_lblStandard.Text = LanguageResources.M2100OOSM;
            this.m_showFarEnd = false;
        }

        /// <summary>
        /// Shows the same three rows as M2100Oosm, but with the far-end column shown.
        /// </summary>
        private void ConfigureM2100Ism()
        {
            EnableCounterRow(this.m_lblCounterName1, this.m_lblCounterNearEnd1Port1, this.m_lblCounterFarEnd1Port1, LanguageResources.Es);
            EnableCounterRow(this.m_lblCounterName2, this.m_lblCounterNearEnd2Port1, this.m_lblCounterFarEnd2Port1, LanguageResources.Ses);
            EnableCounterRow(this.m_lblCounterName3, this.m_lblCounterNearEnd3Port1, this.m_lblCounterFarEnd3Port1, LanguageResources.Uas);
            DisableCounterRow(this.m_lblCounterName4, this.m_lblCounterNearEnd4Port1, this.m_lblCounterFarEnd4Port1);
            DisableCounterRow(this.m_lblCounterName5, this.m_lblCounterNearEnd5Port1, this.m_lblCounterFarEnd5Port1);
            DisableCounterRow(this.m_lblCounterName6, this.m_lblCounterNearEnd6Port1, this.m_lblCounterFarEnd6Port1);
            DisableCounterRow(this.m_lblCounterName7, this.m_lblCounterNearEnd7Port1, this.m_lblCounterFarEnd7Port1);
            DisableCounterRow(this.m_lblCounterName8, this.m_lblCounterNearEnd8Port1, this.m_lblCounterFarEnd8Port1);
            DisableCounterRow(this.m_lblCounterName9, this.m_lblCounterNearEnd9Port1, this.m_lblCounterFarEnd9Port1);
            DisableCounterRow(this.m_lblCounterName10, this.m_lblCounterNearEnd10Port1, this.m_lblCounterFarEnd10Port1);
            DisableCounterRow(this.m_lblCounterName11, this.m_lblCounterNearEnd11Port1, this.m_lblCounterFarEnd11Port1);
            DisableCounterRow(this.m_lblCounterName12, this.m_lblCounterNearEnd12Port1, this.m_lblCounterFarEnd12Port1);
            this.m_lblStandard.Text = LanguageResources.M2100ISM;
            this.m_showFarEnd = true;
        }

        /// <summary>
        /// Shows four rows. Bbe is inserted as row 3, which moves Uas down to row 4 compared with
        /// the M2100 layouts.
        /// </summary>
        private void ConfigureM2101Ism()
        {
            EnableCounterRow(this.m_lblCounterName1, this.m_lblCounterNearEnd1Port1, this.m_lblCounterFarEnd1Port1, LanguageResources.Es);
            EnableCounterRow(this.m_lblCounterName2, this.m_lblCounterNearEnd2Port1, this.m_lblCounterFarEnd2Port1, LanguageResources.Ses);
            EnableCounterRow(this.m_lblCounterName3, this.m_lblCounterNearEnd3Port1, this.m_lblCounterFarEnd3Port1, LanguageResources.Bbe);
            EnableCounterRow(this.m_lblCounterName4, this.m_lblCounterNearEnd4Port1, this.m_lblCounterFarEnd4Port1, LanguageResources.Uas);
            DisableCounterRow(this.m_lblCounterName5, this.m_lblCounterNearEnd5Port1, this.m_lblCounterFarEnd5Port1);
            DisableCounterRow(this.m_lblCounterName6, this.m_lblCounterNearEnd6Port1, this.m_lblCounterFarEnd6Port1);
            DisableCounterRow(this.m_lblCounterName7, this.m_lblCounterNearEnd7Port1, this.m_lblCounterFarEnd7Port1);
            DisableCounterRow(this.m_lblCounterName8, this.m_lblCounterNearEnd8Port1, this.m_lblCounterFarEnd8Port1);
            DisableCounterRow(this.m_lblCounterName9, this.m_lblCounterNearEnd9Port1, this.m_lblCounterFarEnd9Port1);
            DisableCounterRow(this.m_lblCounterName10, this.m_lblCounterNearEnd10Port1, this.m_lblCounterFarEnd10Port1);
            DisableCounterRow(this.m_lblCounterName11, this.m_lblCounterNearEnd11Port1, this.m_lblCounterFarEnd11Port1);
            DisableCounterRow(this.m_lblCounterName12, this.m_lblCounterNearEnd12Port1, this.m_lblCounterFarEnd12Port1);
            this.m_lblStandard.Text = LanguageResources.M2101ISM;
            this.m_showFarEnd = true;
        }

        /// <summary>
        /// Hides a whole row. Only the name text is cleared; the two value labels keep their
        /// current text while hidden.
        /// </summary>
        private static void DisableCounterRow(MyLabelBrick rowHeader, MyLabelBrick nearEndValue, MyLabelBrick farEndValue)
        {
            rowHeader.Visible = false;
            nearEndValue.Visible = false;
            farEndValue.Visible = false;
            rowHeader.Text = "";
        }

        /// <summary>
        /// Shows all three labels of a row and sets its localized name. The far-end label is marked
        /// visible even for standards with the far-end column off, because m_showFarEnd filters
        /// that column instead.
        /// </summary>
        private static void EnableCounterRow(MyLabelBrick rowHeader, MyLabelBrick nearEndValue, MyLabelBrick farEndValue, string rowHeaderText)
        {
            rowHeader.Visible = true;
            nearEndValue.Visible = true;
            farEndValue.Visible = true;
            rowHeader.Text = rowHeaderText;
        }

        /// <summary>
        /// Binds rows 1 to 8 in the same order ConfigureG821 names them, with one view item per end
        /// for each counter. For example, row 5 of both columns goes to UasViewItem.
        /// </summary>
        private void WrapG821ViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            this.NearEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd1Port1);
            this.FarEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd1Port1);
            this.NearEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd2Port1);
            this.FarEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd2Port1);
            this.NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd3Port1);
            this.FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd3Port1);
            this.NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd4Port1);
            this.FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd4Port1);
            this.NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd5Port1);
            this.FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd5Port1);
            this.NearEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd6Port1);
            this.FarEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd6Port1);
            this.NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd7Port1);
            this.FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd7Port1);
            this.NearEndViewItems.DmViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd8Port1);
            this.FarEndViewItems.DmViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd8Port1);
        }

        /// <summary>
        /// Here rows 1 to 3 carry Ses, Uas and Sesr, following ConfigureG826IsmShort's compact
        /// order rather than the nine-row G826Ism positions.
        /// </summary>
        private void WrapG826IsmShortViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            this.NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd1Port1);
            this.FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd1Port1);
            this.NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd2Port1);
            this.FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd2Port1);
            this.NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd3Port1);
            this.FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd3Port1);
        }

        /// <summary>
        /// Binds rows 1 to 9 for both ends, using the same row-to-property pattern as
        /// WrapG829IsmViewItems.
        /// </summary>
        private void WrapG826IsmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            this.NearEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd1Port1);
            this.FarEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd1Port1);
            this.NearEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd2Port1);
            this.FarEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd2Port1);
            this.NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd3Port1);
            this.FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd3Port1);
            this.NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd4Port1);
            this.FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd4Port1);
            this.NearEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd5Port1);
            this.FarEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd5Port1);
            this.NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd6Port1);
            this.FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd6Port1);
            this.NearEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd7Port1);
            this.FarEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd7Port1);
            this.NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd8Port1);
            this.FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd8Port1);
            this.NearEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd9Port1);
            this.FarEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd9Port1);
        }

        /// <summary>
        /// Makes the same nine bindings as the G826Ism and G829Ism cases, plus rows 10 and 11 for
        /// Sep and Sepi. All eleven rows that ConfigureG828Ism shows are therefore bound for both
        /// ends.
        /// </summary>
        private void WrapG828IsmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            this.NearEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd1Port1);
            this.FarEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd1Port1);
            this.NearEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd2Port1);
            this.FarEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd2Port1);
            this.NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd3Port1);
            this.FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd3Port1);
            this.NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd4Port1);
            this.FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd4Port1);
            this.NearEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd5Port1);
            this.FarEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd5Port1);
            this.NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd6Port1);
            this.FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd6Port1);
            this.NearEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd7Port1);
            this.FarEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd7Port1);
            this.NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd8Port1);
            this.FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd8Port1);
            this.NearEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd9Port1);
            this.FarEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd9Port1);
            this.NearEndViewItems.SepViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd10Port1);
            this.FarEndViewItems.SepViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd10Port1);
            this.NearEndViewItems.SepiViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd11Port1);
            this.FarEndViewItems.SepiViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd11Port1);
        }

        /// <summary>
        /// Makes the same bindings as WrapG826IsmViewItems; the two standards differ only in their
        /// title text.
        /// </summary>
        private void WrapG829IsmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            this.NearEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd1Port1);
            this.FarEndViewItems.EfsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd1Port1);
            this.NearEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd2Port1);
            this.FarEndViewItems.EcViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd2Port1);
            this.NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd3Port1);
            this.FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd3Port1);
            this.NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd4Port1);
            this.FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd4Port1);
            this.NearEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd5Port1);
            this.FarEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd5Port1);
            this.NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd6Port1);
            this.FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd6Port1);
            this.NearEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd7Port1);
            this.FarEndViewItems.EsrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd7Port1);
            this.NearEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd8Port1);
            this.FarEndViewItems.SesrViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd8Port1);
            this.NearEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd9Port1);
            this.FarEndViewItems.BberViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd9Port1);
        }

        /// <summary>
        /// Binds three rows for both ends. Any other properties of the groups keep whatever the
        /// EpmsViewItem constructor gave them.
        /// </summary>
        private void WrapM2100IsmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            this.NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd1Port1);
            this.FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd1Port1);
            this.NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd2Port1);
            this.FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd2Port1);
            this.NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd3Port1);
            this.FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd3Port1);
        }

        /// <summary>
        /// Binds only the near-end group, in line with the far-end column being off for this
        /// standard. FarEndViewItems still exists but gets none of these items from this method.
        /// </summary>
        private void WrapM2100OosmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            this.NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd1Port1);
            this.NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd2Port1);
            this.NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd3Port1);
        }

        /// <summary>
        /// Binds four rows for both ends, with Bbe at row 3 as in ConfigureM2101Ism.
        /// </summary>
        private void WrapM2101IsmViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {
            this.NearEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd1Port1);
            this.FarEndViewItems.EsViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd1Port1);
            this.NearEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd2Port1);
            this.FarEndViewItems.SesViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd2Port1);
            this.NearEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd3Port1);
            this.FarEndViewItems.BbeViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd3Port1);
            this.NearEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterNearEnd4Port1);
            this.FarEndViewItems.UasViewItem = applicationUIFactory.CreateLabelBrickTextViewItem(this.m_lblCounterFarEnd4Port1);
        }

        /// <summary>
        /// Holds the near-end items created over the middle column's value labels. It is null
        /// before the first wrap and after each unwrap.
        /// </summary>
        public IEpmsViewItemGroup NearEndViewItems { get; private set; }

        /// <summary>
        /// Holds the far-end counterpart, built over the right column's labels. It is also null
        /// outside a wrap.
        /// </summary>
        public IEpmsViewItemGroup FarEndViewItems { get; private set; }

        /// <summary>
        /// The label type used for every table cell. It has no borders and an Arial 9 regular font
        /// by default, plus its own Visible flag that PutStateToBrick reads to decide whether to
        /// emit the label.
        /// </summary>
        private class MyLabelBrick : LabelBrick
        {
            public MyLabelBrick()
            {
                // These defaults are applied at construction. InitializeComponent later overrides
                // the font only for the counter-name labels.
                this.Font = new Font("Arial", 9f, FontStyle.Regular);
                this.Sides = BorderSide.None;
            }

            /// <summary>
            /// The flag is false until EnableCounterRow or DisableCounterRow sets it. Only the 36
            /// counter-row labels are ever set, which is why the three title labels are added
            /// without checking it.
            /// </summary>
            public bool Visible { get; set; }
        }
    }
}
