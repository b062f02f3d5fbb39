/*
 * Builds a printable DevExpress brick layout for a fractional DS0 configuration report. The layout
 * has a size row, a zero-code-suppression row, tone and idle rows, and a Tx and an Rx grid of 24
 * cells each, arranged as three rows of eight. The constructor creates and positions the bricks,
 * then replaces the design-time titles with localized strings. The wrap and unwrap overrides
 * expose the bricks as ITextViewItem properties of the view interface and later release them.
 * SetDirection only stores the direction mode and the dual-Rx flag; PutStateToBrick reads both to
 * decide which bricks go into the PanelBrick from CreateBrick and how tall that panel is.
 */
namespace Ralsanex.Protocol.Client.DsnPdh {
    using System;
    using System.Drawing;
    using DevExpress.XtraPrinting;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.Report;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;

    /// <summary>
    /// Implements ui variant of <see cref="Ralsanex.Protocol.Client.DsnPdh.FractionalConfigReportCtrl"/> module
    /// that uses xtra reports as visualization framework.
    /// </summary>
    public class Ds0FractionalConfigReportCtrl : FractionalConfigReportCtrl, IDs0FractionalConfigurationReportView {
        #region instance and auto-implemented properties

        // local direction configuration
        private DirectionConfiguration m_directionConfiguration;
        /// <summary>
        /// When true, PutStateToBrick shows the full Tx and Rx layout with Tx1 and Rx1Rx2 captions
        /// and ignores m_directionConfiguration, even for TxOnly.
        /// </summary>
        private bool m_isDualRx;

        /// <summary>
        /// Design-time bricks, created once in InitializeComponent and reused on every render. Each
        /// grid holds three TableRows of eight LabelBricks, so cells 1 to 8 form the first row, 9
        /// to 16 the second and 17 to 24 the third.
        /// </summary>
        private PageTableBrick xrTableRx;
        private TableRow xrTableRow1;
        private LabelBrick xrcellRx1;
        private LabelBrick xrcellRx2;
        private LabelBrick xrcellRx3;
        private LabelBrick xrcellRx4;
        private LabelBrick xrcellRx5;
        private LabelBrick xrcellRx6;
        private LabelBrick xrcellRx7;
        private LabelBrick xrcellRx8;
        private TableRow xrTableRow2;
        private LabelBrick xrcellRx9;
        private LabelBrick xrcellRx10;
        private LabelBrick xrcellRx11;
        private LabelBrick xrcellRx12;
        private LabelBrick xrcellRx13;
        private LabelBrick xrcellRx14;
        private LabelBrick xrcellRx15;
        private LabelBrick xrcellRx16;
        private TableRow xrTableRow3;
        private LabelBrick xrcellRx17;
        private LabelBrick xrcellRx18;
        private LabelBrick xrcellRx19;
        private LabelBrick xrcellRx20;
        private LabelBrick xrcellRx21;
        private LabelBrick xrcellRx22;
        private LabelBrick xrcellRx23;
        private LabelBrick xrcellRx24;
        private LabelBrick xrlblZcsTitle;
        private LabelBrick xrlblSizeTitle;
        private LabelBrick xrlblSizeValue;
        private LabelBrick xrlblZcsValue;
        private LabelBrick xrlblToneTitle;
        private LabelBrick xrlblToneValue;
        private LabelBrick xrlblIdleTitle;
        private LabelBrick xrlblIdleValue;
        private LabelBrick xrlblRx;
        private LabelBrick xrlblTx;
        private PageTableBrick xrTableTx;
        private TableRow xrTableRow4;
        private LabelBrick xrcellTx1;
        private LabelBrick xrcellTx2;
        private LabelBrick xrcellTx3;
        private LabelBrick xrcellTx4;
        private LabelBrick xrcellTx5;
        private LabelBrick xrcellTx6;
        private LabelBrick xrcellTx7;
        private LabelBrick xrcellTx8;
        private TableRow xrTableRow5;
        private LabelBrick xrcellTx9;
        private LabelBrick xrcellTx10;
        private LabelBrick xrcellTx11;
        private LabelBrick xrcellTx12;
        private LabelBrick xrcellTx13;
        private LabelBrick xrcellTx14;
        private LabelBrick xrcellTx15;
        private LabelBrick xrcellTx16;
        private TableRow xrTableRow6;
        private LabelBrick xrcellTx17;
        private LabelBrick xrcellTx18;
        private LabelBrick xrcellTx19;
        private LabelBrick xrcellTx20;
        private LabelBrick xrcellTx21;
        private LabelBrick xrcellTx22;
        private LabelBrick xrcellTx23;
        private LabelBrick xrcellTx24;

        #endregion

        #region constructors and finalizers

        /// <summary>
        /// Initializes a new instance of the Ds0FractionalConfigReportCtrl class.
        /// </summary>
        public Ds0FractionalConfigReportCtrl() {
            // The bricks must exist before LoadStrings runs, because LoadStrings writes to the
            // title bricks created here.
            InitializeComponent();
            // Overwrites the English design-time titles, such as "Size:", with localized resource
            // text.
            LoadStrings();
        }

        #endregion

        #region methods

        #region protected methods

        /// <summary>
        /// Wrap abstract controls into framework-specific controls that implement framework-specific element behaviors.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory) {
            // Each value label and its title are wrapped separately, so a title's text can be set
            // independently of its value.
            Ds0SizeViewItem = factory.CreateLabelBrickTextViewItem(xrlblSizeValue);
            Ds0SizeLabelViewItem = factory.CreateLabelBrickTextViewItem(xrlblSizeTitle);
            ZeroCodeSuppressionViewItem = factory.CreateLabelBrickTextViewItem(xrlblZcsValue);
            ZeroCodeSuppressionLabelViewItem = factory.CreateLabelBrickTextViewItem(xrlblZcsTitle);
            ToneFrequencyLabelViewItem = factory.CreateLabelBrickTextViewItem(xrlblToneTitle);
            ToneFrequencyViewItem = factory.CreateLabelBrickTextViewItem(xrlblToneValue);
            IdleLabelViewItem = factory.CreateLabelBrickTextViewItem(xrlblIdleTitle);
            IdleViewItem = factory.CreateLabelBrickTextViewItem(xrlblIdleValue);
            // Index i wraps xrcellTx(i+1), which is row i / 8 and column i % 8 of the Tx grid. For
            // example, index 10 is xrcellTx11: second row, third column.
            ContentButtonsTx = new ITextViewItem[] {
                factory.CreateLabelBrickTextViewItem(xrcellTx1), factory.CreateLabelBrickTextViewItem(xrcellTx2), factory.CreateLabelBrickTextViewItem(xrcellTx3), 
                factory.CreateLabelBrickTextViewItem(xrcellTx4), factory.CreateLabelBrickTextViewItem(xrcellTx5), factory.CreateLabelBrickTextViewItem(xrcellTx6), 
                factory.CreateLabelBrickTextViewItem(xrcellTx7), factory.CreateLabelBrickTextViewItem(xrcellTx8), factory.CreateLabelBrickTextViewItem(xrcellTx9), 
                factory.CreateLabelBrickTextViewItem(xrcellTx10), factory.CreateLabelBrickTextViewItem(xrcellTx11), factory.CreateLabelBrickTextViewItem(xrcellTx12), 
                factory.CreateLabelBrickTextViewItem(xrcellTx13), factory.CreateLabelBrickTextViewItem(xrcellTx14), factory.CreateLabelBrickTextViewItem(xrcellTx15), 
                factory.CreateLabelBrickTextViewItem(xrcellTx16), factory.CreateLabelBrickTextViewItem(xrcellTx17), factory.CreateLabelBrickTextViewItem(xrcellTx18), 
                factory.CreateLabelBrickTextViewItem(xrcellTx19), factory.CreateLabelBrickTextViewItem(xrcellTx20), factory.CreateLabelBrickTextViewItem(xrcellTx21), 
                factory.CreateLabelBrickTextViewItem(xrcellTx22), factory.CreateLabelBrickTextViewItem(xrcellTx23), factory.CreateLabelBrickTextViewItem(xrcellTx24)
            };
            // Uses the same index-to-cell mapping as the Tx array, applied to the Rx grid.
            ContentButtonsRx = new ITextViewItem[] {
                factory.CreateLabelBrickTextViewItem(xrcellRx1), factory.CreateLabelBrickTextViewItem(xrcellRx2), factory.CreateLabelBrickTextViewItem(xrcellRx3),
                factory.CreateLabelBrickTextViewItem(xrcellRx4), factory.CreateLabelBrickTextViewItem(xrcellRx5), factory.CreateLabelBrickTextViewItem(xrcellRx6), 
                factory.CreateLabelBrickTextViewItem(xrcellRx7), factory.CreateLabelBrickTextViewItem(xrcellRx8), factory.CreateLabelBrickTextViewItem(xrcellRx9), 
                factory.CreateLabelBrickTextViewItem(xrcellRx10), factory.CreateLabelBrickTextViewItem(xrcellRx11), factory.CreateLabelBrickTextViewItem(xrcellRx12), 
                factory.CreateLabelBrickTextViewItem(xrcellRx13), factory.CreateLabelBrickTextViewItem(xrcellRx14), factory.CreateLabelBrickTextViewItem(xrcellRx15), 
                factory.CreateLabelBrickTextViewItem(xrcellRx16), factory.CreateLabelBrickTextViewItem(xrcellRx17), factory.CreateLabelBrickTextViewItem(xrcellRx18), 
                factory.CreateLabelBrickTextViewItem(xrcellRx19), factory.CreateLabelBrickTextViewItem(xrcellRx20), factory.CreateLabelBrickTextViewItem(xrcellRx21), 
                factory.CreateLabelBrickTextViewItem(xrcellRx22), factory.CreateLabelBrickTextViewItem(xrcellRx23), factory.CreateLabelBrickTextViewItem(xrcellRx24)
            };
        }

        /// <summary>
        /// Unwrap controls from view items.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems() {
            // Drops every view item reference created by the wrap override; the bricks themselves
            // stay alive for later renders.
            Ds0SizeViewItem = null;
            Ds0SizeLabelViewItem = null;
            ZeroCodeSuppressionViewItem = null;
            ZeroCodeSuppressionLabelViewItem = null;
            ToneFrequencyLabelViewItem = null;
            ToneFrequencyViewItem = null;
            IdleLabelViewItem = null;
            IdleViewItem = null;
            // The arrays are kept and only their elements are nulled. This requires the wrap
            // override to have run first; otherwise ContentButtonsTx is null and indexing it
            // throws.
            ContentButtonsTx[0] = null;
            ContentButtonsTx[1] = null;
            ContentButtonsTx[2] = null;
            ContentButtonsTx[3] = null;
            ContentButtonsTx[4] = null;
            ContentButtonsTx[5] = null;
            ContentButtonsTx[6] = null;
            ContentButtonsTx[7] = null;
            ContentButtonsTx[8] = null;
            ContentButtonsTx[9] = null;
            ContentButtonsTx[10] = null;
            ContentButtonsTx[11] = null;
            ContentButtonsTx[12] = null;
            ContentButtonsTx[13] = null;
            ContentButtonsTx[14] = null;
            ContentButtonsTx[15] = null;
            ContentButtonsTx[16] = null;
            ContentButtonsTx[17] = null;
            ContentButtonsTx[18] = null;
            ContentButtonsTx[19] = null;
            ContentButtonsTx[20] = null;
            ContentButtonsTx[21] = null;
            ContentButtonsTx[22] = null;
            ContentButtonsTx[23] = null;
            ContentButtonsRx[0] = null;
            ContentButtonsRx[1] = null;
            ContentButtonsRx[2] = null;
            ContentButtonsRx[3] = null;
            ContentButtonsRx[4] = null;
            ContentButtonsRx[5] = null;
            ContentButtonsRx[6] = null;
            ContentButtonsRx[7] = null;
            ContentButtonsRx[8] = null;
            ContentButtonsRx[9] = null;
            ContentButtonsRx[10] = null;
            ContentButtonsRx[11] = null;
            ContentButtonsRx[12] = null;
            ContentButtonsRx[13] = null;
            ContentButtonsRx[14] = null;
            ContentButtonsRx[15] = null;
            ContentButtonsRx[16] = null;
            ContentButtonsRx[17] = null;
            ContentButtonsRx[18] = null;
            ContentButtonsRx[19] = null;
            ContentButtonsRx[20] = null;
            ContentButtonsRx[21] = null;
            ContentButtonsRx[22] = null;
            ContentButtonsRx[23] = null;
        }

        /// <summary>
        /// The children argument is ignored. The returned panel starts empty, and PutStateToBrick
        /// adds the bricks that the current direction mode needs.
        /// </summary>
        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks) {
            return new PanelBrick(this);
        }

        /// <summary>
        /// The base state is applied first. After that the brick is cast to PanelBrick, which holds
        /// only if it came from CreateBrick; any other brick type makes the cast throw.
        /// </summary>
        protected override void PutStateToBrick(VisualBrick labelBrick, PrintingSystemBase ps) {
            base.PutStateToBrick(labelBrick, ps);

            // The panel height is built as a sum of row heights, not from brick positions. Each
            // title and value pair is counted once by the title's height, and each grid is counted
            // by its caption height plus its table height.
            var panel = (PanelBrick) labelBrick;

            // always there
            float height = 0;
            // The size row is added before any branch, so even a mode that adds nothing else
            // yields a panel one row tall.
            panel.Bricks.Add(xrlblSizeTitle);
            panel.Bricks.Add(xrlblSizeValue);
            height += xrlblSizeTitle.Size.Height;

            // restore the design-time Rx positions, which Rx-only mode moves
            xrlblRx.Location = (PointF) ConvertPoint(10.00001F, 274.4167F);
            xrTableRx.Location = (PointF) ConvertPoint(10.00001F, 290.4167F);

            // depending on direction configuration
            if (m_isDualRx) {
                // Captions are reassigned on every call, so one instance can switch between
                // dual-Rx and single captions between renders.
                xrlblTx.Text = LanguageResources.Tx1;
                xrlblRx.Text = LanguageResources.Rx1Rx2;
                // Bricks are added in top-to-bottom design order: ZCS, Tx grid, tone, idle, Rx
                // grid. The height total mirrors that set.
                panel.Bricks.Add(xrlblZcsTitle);
                panel.Bricks.Add(xrlblZcsValue);
                height += xrlblZcsTitle.Size.Height;
                panel.Bricks.Add(xrlblTx);
                panel.Bricks.Add(xrTableTx);
                height += xrlblTx.Size.Height;
                height += xrTableTx.Size.Height;
                panel.Bricks.Add(xrlblToneTitle);
                panel.Bricks.Add(xrlblToneValue);
                height += xrlblToneTitle.Size.Height;
                panel.Bricks.Add(xrlblIdleTitle);
                panel.Bricks.Add(xrlblIdleValue);
                height += xrlblIdleTitle.Size.Height;
                panel.Bricks.Add(xrlblRx);
                panel.Bricks.Add(xrTableRx);
                height += xrlblRx.Size.Height;
                height += xrTableRx.Size.Height;
            }
            else {
                // These plain captions replace any Tx1 or Rx1Rx2 text left by an earlier dual-Rx
                // render.
                xrlblTx.Text = LanguageResources.Tx;
                xrlblRx.Text = LanguageResources.Rx;

                // There is no default branch. A value outside the listed cases leaves the panel
                // with only the size row.
                switch (m_directionConfiguration) {
                    // Both coupled and decoupled modes show the same full layout. Only dual Rx
                    // changes the captions.
                    case DirectionConfiguration.BothDecoupled:
                    case DirectionConfiguration.BothCoupled:
                        panel.Bricks.Add(xrlblZcsTitle);
                        panel.Bricks.Add(xrlblZcsValue);
                        panel.Bricks.Add(xrlblTx);
                        panel.Bricks.Add(xrTableTx);
                        panel.Bricks.Add(xrlblToneTitle);
                        panel.Bricks.Add(xrlblToneValue);
                        panel.Bricks.Add(xrlblIdleTitle);
                        panel.Bricks.Add(xrlblIdleValue);
                        panel.Bricks.Add(xrlblRx);
                        panel.Bricks.Add(xrTableRx);

                        // calculate height
                        height += xrlblZcsTitle.Size.Height;
                        height += xrlblTx.Size.Height;
                        height += xrTableTx.Size.Height;
                        height += xrlblToneTitle.Size.Height;
                        height += xrlblIdleTitle.Size.Height;
                        height += xrlblRx.Size.Height;
                        height += xrTableRx.Size.Height;
                        break;

                    // In Rx-only mode the Rx label and grid are moved up to the Tx positions so
                    // the panel has no gap where the Tx section would be. The move changes the
                    // brick locations on this instance, so every call first restores the
                    // design-time Rx positions.
                    case DirectionConfiguration.RxOnly:
                        // move rx fields to tx locations to save space
                        xrlblRx.Location = xrlblTx.Location;
                        // Only the Rx caption and grid are added, so the ZCS, tone and idle rows
                        // are absent in this mode.
                        panel.Bricks.Add(xrlblRx);
                        xrTableRx.Location = xrTableTx.Location;
                        panel.Bricks.Add(xrTableRx);

                        // calculate height
                        height += xrlblRx.Size.Height;
                        height += xrTableRx.Size.Height;
                        break;

                    case DirectionConfiguration.TxOnly:
                        // A Tx-only configuration without dual Rx is passed to Guard.Throw as an
                        // error rather than rendered.
                        Guard.Throw(new Exception("T1 Fractional popup doesn't support TX only configuration."));
                        break;
                }
            }

            // resize panel
            panel.Size = new SizeF(panel.Size.Width, height);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Sets only the four title bricks. Value bricks keep their "--" placeholder until text is
        /// written through the wrapped view items.
        /// </summary>
        private void LoadStrings() {
            xrlblSizeTitle.Text = LanguageResources.Ds0Size;
            xrlblZcsTitle.Text = LanguageResources.ZeroCodeSuppression;
            xrlblToneTitle.Text = LanguageResources.ToneHz;
            xrlblIdleTitle.Text = LanguageResources.Idle;
        }

        /// <summary>
        /// Creates every brick and places it using design coordinates passed through ConvertPoint
        /// and ConvertSize. Titles sit at x 10.00001 and are 180.0833 wide, so the matching value
        /// column at x 190.0833 starts where the title ends (10.00001 + 180.0833 ≈ 190.0833). The
        /// Tx grid starts at y 80.04162 and the Rx grid at y 290.4167, and both are 552 by 115.625.
        /// PutStateToBrick relies on these Rx coordinates when it restores them.
        /// </summary>
        private void InitializeComponent() {
            xrTableRx = new PageTableBrick();
            xrTableRow1 = new TableRow();
            xrcellRx1 = CreateLabelBrick();
            xrcellRx2 = CreateLabelBrick();
            xrcellRx3 = CreateLabelBrick();
            xrcellRx4 = CreateLabelBrick();
            xrcellRx5 = CreateLabelBrick();
            xrcellRx6 = CreateLabelBrick();
            xrcellRx7 = CreateLabelBrick();
            xrcellRx8 = CreateLabelBrick();
            xrTableRow2 = new TableRow();
            xrcellRx9 = CreateLabelBrick();
            xrcellRx10 = CreateLabelBrick();
            xrcellRx11 = CreateLabelBrick();
            xrcellRx12 = CreateLabelBrick();
            xrcellRx13 = CreateLabelBrick();
            xrcellRx14 = CreateLabelBrick();
            xrcellRx15 = CreateLabelBrick();
            xrcellRx16 = CreateLabelBrick();
            xrTableRow3 = new TableRow();
            xrcellRx17 = CreateLabelBrick();
            xrcellRx18 = CreateLabelBrick();
            xrcellRx19 = CreateLabelBrick();
            xrcellRx20 = CreateLabelBrick();
            xrcellRx21 = CreateLabelBrick();
            xrcellRx22 = CreateLabelBrick();
            xrcellRx23 = CreateLabelBrick();
            xrcellRx24 = CreateLabelBrick();
            xrlblSizeTitle = CreateSimpleLabelBrick();
            xrlblZcsTitle = CreateSimpleLabelBrick();
            xrlblZcsValue = CreateSimpleLabelBrick();
            xrlblSizeValue = CreateSimpleLabelBrick();
            xrlblToneTitle = CreateSimpleLabelBrick();
            xrlblToneValue = CreateSimpleLabelBrick();
            xrlblIdleTitle = CreateSimpleLabelBrick();
            xrlblIdleValue = CreateSimpleLabelBrick();
            xrlblRx = new LabelBrick();
            xrTableTx = new PageTableBrick();
            xrTableRow4 = new TableRow();
            xrcellTx1 = CreateLabelBrick();
            xrcellTx2 = CreateLabelBrick();
            xrcellTx3 = CreateLabelBrick();
            xrcellTx4 = CreateLabelBrick();
            xrcellTx5 = CreateLabelBrick();
            xrcellTx6 = CreateLabelBrick();
            xrcellTx7 = CreateLabelBrick();
            xrcellTx8 = CreateLabelBrick();
            xrTableRow5 = new TableRow();
            xrcellTx9 = CreateLabelBrick();
            xrcellTx10 = CreateLabelBrick();
            xrcellTx11 = CreateLabelBrick();
            xrcellTx12 = CreateLabelBrick();
            xrcellTx13 = CreateLabelBrick();
            xrcellTx14 = CreateLabelBrick();
            xrcellTx15 = CreateLabelBrick();
            xrcellTx16 = CreateLabelBrick();
            xrTableRow6 = new TableRow();
            xrcellTx17 = CreateLabelBrick();
            xrcellTx18 = CreateLabelBrick();
            xrcellTx19 = CreateLabelBrick();
            xrcellTx20 = CreateLabelBrick();
            xrcellTx21 = CreateLabelBrick();
            xrcellTx22 = CreateLabelBrick();
            xrcellTx23 = CreateLabelBrick();
            xrcellTx24 = CreateLabelBrick();
            xrlblTx = new LabelBrick();
            // 
            // xrTableRx
            // 
            xrTableRx.Location = (PointF) ConvertPoint(10.00001F, 290.4167F);
            xrTableRx.Rows.Add(xrTableRow1);
            xrTableRx.Rows.Add(xrTableRow2);
            xrTableRx.Rows.Add(xrTableRow3);
            xrTableRx.Size = ConvertSize(552F, 115.625F);
            // 
            // xrTableRow1
            // 
            xrTableRow1.Bricks.Add(xrcellRx1);
            xrTableRow1.Bricks.Add(xrcellRx2);
            xrTableRow1.Bricks.Add(xrcellRx3);
            xrTableRow1.Bricks.Add(xrcellRx4);
            xrTableRow1.Bricks.Add(xrcellRx5);
            xrTableRow1.Bricks.Add(xrcellRx6);
            xrTableRow1.Bricks.Add(xrcellRx7);
            xrTableRow1.Bricks.Add(xrcellRx8);
            // 
            // xrTableRow2
            // 
            xrTableRow2.Bricks.Add(xrcellRx9);
            xrTableRow2.Bricks.Add(xrcellRx10);
            xrTableRow2.Bricks.Add(xrcellRx11);
            xrTableRow2.Bricks.Add(xrcellRx12);
            xrTableRow2.Bricks.Add(xrcellRx13);
            xrTableRow2.Bricks.Add(xrcellRx14);
            xrTableRow2.Bricks.Add(xrcellRx15);
            xrTableRow2.Bricks.Add(xrcellRx16);
            // 
            // xrTableRow3
            // 
            xrTableRow3.Bricks.Add(xrcellRx17);
            xrTableRow3.Bricks.Add(xrcellRx18);
            xrTableRow3.Bricks.Add(xrcellRx19);
            xrTableRow3.Bricks.Add(xrcellRx20);
            xrTableRow3.Bricks.Add(xrcellRx21);
            xrTableRow3.Bricks.Add(xrcellRx22);
            xrTableRow3.Bricks.Add(xrcellRx23);
            xrTableRow3.Bricks.Add(xrcellRx24);
            // 
            // xrlblSizeTitle
            // 
            xrlblSizeTitle.Location = (PointF) ConvertPoint(10.00001F, 10.00001F);
            xrlblSizeTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblSizeTitle.Size = ConvertSize(180.0833F, 23F);
            xrlblSizeTitle.Text = "Size:";
            // 
            // xrlblZcsTitle
            // 
            xrlblZcsTitle.Location = (PointF) ConvertPoint(10.00001F, 32.99999F);
            xrlblZcsTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblZcsTitle.Size = ConvertSize(180.0833F, 23F);
            xrlblZcsTitle.Text = "Zero Code Compression:";
            // 
            // xrlblZcsValue
            // 
            xrlblZcsValue.Location = (PointF) ConvertPoint(190.0833F, 32.99999F);
            xrlblZcsValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblZcsValue.Size = ConvertSize(180.0833F, 23F);
            xrlblZcsValue.Text = "--";
            // 
            // xrlblSizeValue
            // 
            xrlblSizeValue.Location = (PointF) ConvertPoint(190.0833F, 10.00001F);
            xrlblSizeValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblSizeValue.Size = ConvertSize(180.0833F, 23F);
            xrlblSizeValue.Text = "--";
            // 
            // xrlblRx
            // 
            xrlblRx.Location = (PointF) ConvertPoint(10.00001F, 274.4167F);
            xrlblRx.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblRx.BorderColor = Color.Empty;
            xrlblRx.Size = ConvertSize(180.0833F, 23F);
            xrlblRx.Text = "Rx:";
            // 
            // xrTableTx
            // 
            xrTableTx.Location = (PointF) ConvertPoint(10.00001F, 80.04162F);
            xrTableTx.Rows.Add(xrTableRow4);
            xrTableTx.Rows.Add(xrTableRow5);
            xrTableTx.Rows.Add(xrTableRow6);
            xrTableTx.Size = ConvertSize(552F, 115.625F);
            // 
            // xrTableRow4
            // 
            xrTableRow4.Bricks.Add(xrcellTx1);
            xrTableRow4.Bricks.Add(xrcellTx2);
            xrTableRow4.Bricks.Add(xrcellTx3);
            xrTableRow4.Bricks.Add(xrcellTx4);
            xrTableRow4.Bricks.Add(xrcellTx5);
            xrTableRow4.Bricks.Add(xrcellTx6);
            xrTableRow4.Bricks.Add(xrcellTx7);
            xrTableRow4.Bricks.Add(xrcellTx8);
            // 
            // xrTableRow5
            // 
            xrTableRow5.Bricks.Add(xrcellTx9);
            xrTableRow5.Bricks.Add(xrcellTx10);
            xrTableRow5.Bricks.Add(xrcellTx11);
            xrTableRow5.Bricks.Add(xrcellTx12);
            xrTableRow5.Bricks.Add(xrcellTx13);
            xrTableRow5.Bricks.Add(xrcellTx14);
            xrTableRow5.Bricks.Add(xrcellTx15);
            xrTableRow5.Bricks.Add(xrcellTx16);
            // 
            // xrTableRow6
            // 
            xrTableRow6.Bricks.Add(xrcellTx17);
            xrTableRow6.Bricks.Add(xrcellTx18);
            xrTableRow6.Bricks.Add(xrcellTx19);
            xrTableRow6.Bricks.Add(xrcellTx20);
            xrTableRow6.Bricks.Add(xrcellTx21);
            xrTableRow6.Bricks.Add(xrcellTx22);
            xrTableRow6.Bricks.Add(xrcellTx23);
            xrTableRow6.Bricks.Add(xrcellTx24);
            // 
            // xrlblTx
            // 
            xrlblTx.Location = (PointF) ConvertPoint(10.00001F, 65.04166F);
            xrlblTx.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblTx.BorderColor = Color.Empty;
            xrlblTx.Size = ConvertSize(180.0833F, 23F);
            xrlblTx.Text = "Tx:";
            // 
            // xrlblToneTitle
            // 
            xrlblToneTitle.Location = (PointF) ConvertPoint(10.00001F, 211.4167F);
            xrlblToneTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblToneTitle.Size = ConvertSize(180.0833F, 23F);
            xrlblToneTitle.Text = "Tone (Hz):";
            // 
            // xrlblToneValue
            // 
            xrlblToneValue.Location = (PointF) ConvertPoint(190.0833F, 211.4167F);
            xrlblToneValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblToneValue.Size = ConvertSize(180.0833F, 23F);
            xrlblToneValue.Text = "--";
            // 
            // xrlblIdleTitle
            // 
            xrlblIdleTitle.Location = (PointF) ConvertPoint(10.00001F, 234.167F);
            xrlblIdleTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblIdleTitle.Size = ConvertSize(180.0833F, 23F);
            xrlblIdleTitle.Text = "Idle:";
            // 
            // xrlblIdleValue
            // 
            xrlblIdleValue.Location = (PointF) ConvertPoint(190.0833F, 234.4167F);
            xrlblIdleValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrlblIdleValue.Size = ConvertSize(180.0833F, 23F);
            xrlblIdleValue.Text = "--";
        }

        #endregion

        /// <summary>
        /// Only stores the mode. Nothing is redrawn here; the values take effect at the next
        /// PutStateToBrick call.
        /// </summary>
        public void SetDirection(DirectionConfiguration directionConfiguration, bool isDualRx) {
            m_directionConfiguration = directionConfiguration;
            m_isDualRx = isDualRx;
        }
        
        #endregion

        #region properties

        /// <summary>
        /// Null until the wrap override runs and again after unwrap. Titles and values each have
        /// their own item, paired as Label and plain names.
        /// </summary>
        public ITextViewItem Ds0SizeViewItem { get; private set; }
        public ITextViewItem Ds0SizeLabelViewItem { get; private set; }
        public ITextViewItem ZeroCodeSuppressionViewItem { get; private set; }
        public ITextViewItem ZeroCodeSuppressionLabelViewItem { get; private set; }
        public ITextViewItem ToneFrequencyViewItem { get; private set; }
        public ITextViewItem ToneFrequencyLabelViewItem { get; private set; }
        public ITextViewItem IdleViewItem { get; private set; }
        public ITextViewItem IdleLabelViewItem { get; private set; }
        /// <summary>
        /// Each array has 24 entries in cell order. The arrays are allocated by the wrap override,
        /// and unwrap nulls their entries without replacing the arrays.
        /// </summary>
        public ITextViewItem[] ContentButtonsTx { get; private set; }
        public ITextViewItem[] ContentButtonsRx { get; private set; }

        #endregion
    }
}
