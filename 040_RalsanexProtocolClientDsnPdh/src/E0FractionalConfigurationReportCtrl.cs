/*
 * Builds a printable E0 fractional configuration report out of DevExpress printing bricks. It has
 * a size row, a zero-code row, tone and idle rows, and two 32-cell grids captioned Tx and Rx.
 * InitializeComponent creates and positions the bricks, LoadStrings sets their localized titles,
 * and OnWrapControlsInViewItems exposes them through the IE0FractionalConfigurationReportView
 * properties as ITextViewItem objects. SetDirection stores a direction and a dual-receive flag,
 * and PutStateToBrick reads them when the panel is built to decide which bricks go in.
 * OnUnwrapControlsFromViewItems releases the view items again.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Report;
using DevExpress.XtraPrinting;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The bricks are fixed at construction. Between builds, only the set of bricks placed in the
    /// panel and the Tx/Rx caption text change, and both are driven by the two fields that
    /// SetDirection writes.
    /// </summary>
    public class E0FractionalConfigurationReportCtrl : FractionalConfigReportCtrl, IE0FractionalConfigurationReportView, IApplicationViewContent
    {
        /// <summary>
        /// Direction chosen by SetDirection, read only when the panel is built and ignored while
        /// m_isDualRx is true. Until SetDirection is called, it holds the enum's default (zero)
        /// value.
        /// </summary>
        private DirectionConfiguration m_directionConfiguration;
        /// <summary>
        /// When true, PutStateToBrick shows both grids with the dual-receive captions, whatever
        /// m_directionConfiguration holds.
        /// </summary>
        private bool m_isDualRx;

        #region UI Brick Variables

        private LabelBrick m_labelBrickZcsTitle;
        private LabelBrick m_labelBrickSizeTitle;
        private LabelBrick m_labelBrickSizeValue;
        private LabelBrick m_labelBrickZcsValue;
        private LabelBrick m_labelToneTitle;
        private LabelBrick m_labelToneValue;
        private LabelBrick m_labelIdleTitle;
        private LabelBrick m_labelIdleValue;
        private LabelBrick m_labelBrickRx;
        private LabelBrick m_labelBrickTx;
        /// <summary>
        /// Receive grid made of rows m_tableRow1, 2, 3 and 8, eight cells each. Cell RxN sits in
        /// zero-based row (N-1)/8 and column (N-1)%8, so Rx20 gives 19/8 = 2 and 19%8 = 3: the
        /// third row, fourth column.
        /// </summary>
        private PageTableBrick m_pageTableBrickRx;
        private TableRow m_tableRow1;
        private LabelBrick m_cellBrickRx1;
        private LabelBrick m_cellBrickRx2;
        private LabelBrick m_cellBrickRx3;
        private LabelBrick m_cellBrickRx4;
        private LabelBrick m_cellBrickRx5;
        private LabelBrick m_cellBrickRx6;
        private LabelBrick m_cellBrickRx7;
        private LabelBrick m_cellBrickRx8;
        private TableRow m_tableRow2;
        private LabelBrick m_cellBrickRx9;
        private LabelBrick m_cellBrickRx10;
        private LabelBrick m_cellBrickRx11;
        private LabelBrick m_cellBrickRx12;
        private LabelBrick m_cellBrickRx13;
        private LabelBrick m_cellBrickRx14;
        private LabelBrick m_cellBrickRx15;
        private LabelBrick m_cellBrickRx16;
        private TableRow m_tableRow3;
        private LabelBrick m_cellBrickRx17;
        private LabelBrick m_cellBrickRx18;
        private LabelBrick m_cellBrickRx19;
        private LabelBrick m_cellBrickRx20;
        private LabelBrick m_cellBrickRx21;
        private LabelBrick m_cellBrickRx22;
        private LabelBrick m_cellBrickRx23;
        private LabelBrick m_cellBrickRx24;
        /// <summary>
        /// Transmit grid made of rows m_tableRow4 to m_tableRow7, eight cells each, filled in the
        /// same order as the receive grid.
        /// </summary>
        private PageTableBrick m_pageTableBrickTx;
        private TableRow m_tableRow4;
        private LabelBrick m_cellBrickTx1;
        private LabelBrick m_cellBrickTx2;
        private LabelBrick m_cellBrickTx3;
        private LabelBrick m_cellBrickTx4;
        private LabelBrick m_cellBrickTx5;
        private LabelBrick m_cellBrickTx6;
        private LabelBrick m_cellBrickTx7;
        private LabelBrick m_cellBrickTx8;
        private TableRow m_tableRow5;
        private LabelBrick m_cellBrickTx9;
        private LabelBrick m_cellBrickTx10;
        private LabelBrick m_cellBrickTx11;
        private LabelBrick m_cellBrickTx12;
        private LabelBrick m_cellBrickTx13;
        private LabelBrick m_cellBrickTx14;
        private LabelBrick m_cellBrickTx15;
        private LabelBrick m_cellBrickTx16;
        private TableRow m_tableRow6;
        private LabelBrick m_cellBrickTx17;
        private LabelBrick m_cellBrickTx18;
        private LabelBrick m_cellBrickTx19;
        private LabelBrick m_cellBrickTx20;
        private LabelBrick m_cellBrickTx21;
        private LabelBrick m_cellBrickTx22;
        private LabelBrick m_cellBrickTx23;
        private LabelBrick m_cellBrickTx24;
        private TableRow m_tableRow7;
        private LabelBrick m_cellBrickTx25;
        private LabelBrick m_cellBrickTx26;
        private LabelBrick m_cellBrickTx27;
        private LabelBrick m_cellBrickTx28;
        private LabelBrick m_cellBrickTx29;
        private LabelBrick m_cellBrickTx30;
        private LabelBrick m_cellBrickTx31;
        private LabelBrick m_cellBrickTx32;
        /// <summary>
        /// Despite its number, this row is the fourth row of the receive grid and holds Rx25 to
        /// Rx32. It is added to m_pageTableBrickRx after m_tableRow3.
        /// </summary>
        private TableRow m_tableRow8;
        private LabelBrick m_cellBrickRx25;
        private LabelBrick m_cellBrickRx26;
        private LabelBrick m_cellBrickRx27;
        private LabelBrick m_cellBrickRx28;
        private LabelBrick m_cellBrickRx29;
        private LabelBrick m_cellBrickRx30;
        private LabelBrick m_cellBrickRx31;
        private LabelBrick m_cellBrickRx32;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because LoadStrings writes to title bricks that it
        /// creates. The localized text then replaces the literal captions set there.
        /// </summary>
        public E0FractionalConfigurationReportCtrl()
        {
            InitializeComponent();
            LoadStrings();
        }

        #endregion

        #region Private Implementation

        /// <summary>
        /// Wraps each brick in a text view item so callers can set its text through the view
        /// interface. Array index i maps to cell brick i+1, so ContentButtonsTx[13] is
        /// m_cellBrickTx14, the sixth cell of the second Tx row. Each call allocates fresh
        /// 32-element arrays, replacing any left from an earlier wrap.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            E0SizeViewItem = factory.CreateLabelBrickTextViewItem(m_labelBrickSizeValue);
            LblE0SizeViewItem = factory.CreateLabelBrickTextViewItem(m_labelBrickSizeTitle);

            ZeroSuppressionCodeViewItem = factory.CreateLabelBrickTextViewItem(m_labelBrickZcsValue);

            LblZeroSuppressionCodeViewItem = factory.CreateLabelBrickTextViewItem(m_labelBrickZcsTitle);

            ToneFrequencyLabelViewItem = factory.CreateLabelBrickTextViewItem(m_labelToneTitle); 

            ToneFrequencyViewItem = factory.CreateLabelBrickTextViewItem(m_labelToneValue);

            IdleLabelViewItem = factory.CreateLabelBrickTextViewItem(m_labelIdleTitle); 

            IdleViewItem = factory.CreateLabelBrickTextViewItem(m_labelIdleValue); 


            ContentButtonsTx = new ITextViewItem[32];
            ContentButtonsTx[0] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx1);
            ContentButtonsTx[1] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx2);
            ContentButtonsTx[2] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx3);
            ContentButtonsTx[3] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx4);
            ContentButtonsTx[4] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx5);
            ContentButtonsTx[5] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx6);
            ContentButtonsTx[6] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx7);
            ContentButtonsTx[7] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx8);
            ContentButtonsTx[8] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx9);
            ContentButtonsTx[9] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx10);
            ContentButtonsTx[10] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx11);
            ContentButtonsTx[11] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx12);
            ContentButtonsTx[12] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx13);
            ContentButtonsTx[13] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx14);
            ContentButtonsTx[14] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx15);
            ContentButtonsTx[15] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx16);
            ContentButtonsTx[16] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx17);
            ContentButtonsTx[17] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx18);
            ContentButtonsTx[18] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx19);
            ContentButtonsTx[19] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx20);
            ContentButtonsTx[20] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx21);
            ContentButtonsTx[21] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx22);
            ContentButtonsTx[22] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx23);
            ContentButtonsTx[23] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx24);
            ContentButtonsTx[24] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx25);
            ContentButtonsTx[25] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx26);
            ContentButtonsTx[26] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx27);
            ContentButtonsTx[27] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx28);
            ContentButtonsTx[28] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx29);
            ContentButtonsTx[29] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx30);
            ContentButtonsTx[30] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx31);
            ContentButtonsTx[31] = factory.CreateLabelBrickTextViewItem(m_cellBrickTx32);

            // Receive cells use the same index mapping. Indices 24 to 31 land in m_tableRow8, the
            // last row of the receive grid.
            ContentButtonsRx = new ITextViewItem[32];
            ContentButtonsRx[0] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx1);
            ContentButtonsRx[1] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx2);
            ContentButtonsRx[2] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx3);
            ContentButtonsRx[3] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx4);
            ContentButtonsRx[4] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx5);
            ContentButtonsRx[5] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx6);
            ContentButtonsRx[6] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx7);
            ContentButtonsRx[7] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx8);
            ContentButtonsRx[8] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx9);
            ContentButtonsRx[9] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx10);
            ContentButtonsRx[10] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx11);
            ContentButtonsRx[11] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx12);
            ContentButtonsRx[12] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx13);
            ContentButtonsRx[13] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx14);
            ContentButtonsRx[14] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx15);
            ContentButtonsRx[15] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx16);
            ContentButtonsRx[16] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx17);
            ContentButtonsRx[17] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx18);
            ContentButtonsRx[18] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx19);
            ContentButtonsRx[19] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx20);
            ContentButtonsRx[20] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx21);
            ContentButtonsRx[21] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx22);
            ContentButtonsRx[22] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx23);
            ContentButtonsRx[23] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx24);
            ContentButtonsRx[24] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx25);
            ContentButtonsRx[25] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx26);
            ContentButtonsRx[26] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx27);
            ContentButtonsRx[27] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx28);
            ContentButtonsRx[28] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx29);
            ContentButtonsRx[29] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx30);
            ContentButtonsRx[30] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx31);
            ContentButtonsRx[31] = factory.CreateLabelBrickTextViewItem(m_cellBrickRx32);

        }

        /// <summary>
        /// Releases the view items created by OnWrapControlsInViewItems. The two arrays themselves
        /// are kept and only their 64 entries are set to null, so this relies on the wrap having
        /// run first. Afterwards the single properties are null and the arrays hold only nulls
        /// until the next wrap.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            E0SizeViewItem = null;
            LblE0SizeViewItem = null;

            ZeroSuppressionCodeViewItem = null;

            LblZeroSuppressionCodeViewItem = null;

            ToneFrequencyLabelViewItem = null;

            ToneFrequencyViewItem = null;

            IdleLabelViewItem = null;

            IdleViewItem = null;
            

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
            ContentButtonsTx[24] = null;
            ContentButtonsTx[25] = null;
            ContentButtonsTx[26] = null;
            ContentButtonsTx[27] = null;
            ContentButtonsTx[28] = null;
            ContentButtonsTx[29] = null;
            ContentButtonsTx[30] = null;
            ContentButtonsTx[31] = null;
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
            ContentButtonsRx[24] = null;
            ContentButtonsRx[25] = null;
            ContentButtonsRx[26] = null;
            ContentButtonsRx[27] = null;
            ContentButtonsRx[28] = null;
            ContentButtonsRx[29] = null;
            ContentButtonsRx[30] = null;
            ContentButtonsRx[31] = null;

        }

        /// <summary>
        /// Removes the borders of every child brick passed in and returns an empty PanelBrick owned
        /// by this control. PutStateToBrick later fills that panel, and its cast to PanelBrick
        /// depends on this return type.
        /// </summary>
        protected override VisualBrick CreateBrick(VisualBrick[] childrenBricks)
        {
            foreach (VisualBrick childrenBrick in childrenBricks)
            {
                childrenBrick.Sides = BorderSide.None;
            }
            return new PanelBrick((IBrickOwner)this);
        }

        /// <summary>
        /// Fills the panel from CreateBrick with the bricks that suit the current direction. The
        /// size title and value are added before any branching, so they appear in every case,
        /// including the default branch, which adds nothing more.
        /// </summary>
        protected override void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            brick.Sides = BorderSide.None;

            base.PutStateToBrick(brick, ps);
            var brickPanel = (PanelBrick)brick;
            brickPanel.Bricks.Add(m_labelBrickSizeTitle);
            brickPanel.Bricks.Add(m_labelBrickSizeValue);
            // Restores the designer positions of the Rx caption and grid on each build, since the
            // RxOnly branch moves these same brick objects to the Tx positions. Without this,
            // switching from RxOnly to a two-way layout would draw the receive grid on top of the
            // transmit grid at y 80.
            m_labelBrickRx.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 290F);
            m_pageTableBrickRx.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 304F);
            // Dual receive shows the same full set as the two-way cases below, but with the Tx1
            // and Rx1Rx2 captions. The early return skips the direction switch entirely.
            if (m_isDualRx)
            {
                m_labelBrickTx.Text = LanguageResources.Tx1;
                m_labelBrickRx.Text = LanguageResources.Rx1Rx2;
                brickPanel.Bricks.Add(m_labelBrickTx);
                brickPanel.Bricks.Add(m_labelBrickRx);
                brickPanel.Bricks.Add(m_pageTableBrickTx);
                brickPanel.Bricks.Add(m_pageTableBrickRx);
                brickPanel.Bricks.Add(m_labelBrickZcsValue);
                brickPanel.Bricks.Add(m_labelBrickZcsTitle);
                brickPanel.Bricks.Add(m_labelToneTitle);
                brickPanel.Bricks.Add(m_labelToneValue);
                brickPanel.Bricks.Add(m_labelIdleTitle);
                brickPanel.Bricks.Add(m_labelIdleValue);
                return;
            }

            // Resets the captions on every non-dual build, because an earlier dual build leaves
            // the Tx1 and Rx1Rx2 texts on these shared bricks.
            m_labelBrickTx.Text = LanguageResources.Tx;
            m_labelBrickRx.Text = LanguageResources.Rx;

            switch (m_directionConfiguration)
            {
                // Coupled and decoupled directions produce the same layout: both captions and
                // grids, then the zero-code, tone and idle rows at their designer positions.
                case DirectionConfiguration.BothDecoupled:
                case DirectionConfiguration.BothCoupled:
                    brickPanel.Bricks.Add(m_labelBrickTx);
                    brickPanel.Bricks.Add(m_labelBrickRx);
                    brickPanel.Bricks.Add(m_pageTableBrickTx);
                    brickPanel.Bricks.Add(m_pageTableBrickRx);
                    brickPanel.Bricks.Add(m_labelBrickZcsValue);
                    brickPanel.Bricks.Add(m_labelBrickZcsTitle);
                    brickPanel.Bricks.Add(m_labelToneTitle);
                    brickPanel.Bricks.Add(m_labelToneValue);
                    brickPanel.Bricks.Add(m_labelIdleTitle);
                    brickPanel.Bricks.Add(m_labelIdleValue);
                    break;
                // With only the receive side, the Rx label and grid are moved to the Tx positions
                // so they appear directly under the size row. This changes the bricks' own
                // Location; every build first restores the designer positions. The
                // zero-code, tone and idle rows are not added in this case.
                case DirectionConfiguration.RxOnly:
                    m_labelBrickRx.Location = m_labelBrickTx.Location;
                    brickPanel.Bricks.Add(m_labelBrickRx);
                    m_pageTableBrickRx.Location = m_pageTableBrickTx.Location;
                    brickPanel.Bricks.Add(m_pageTableBrickRx);
                    break;
                // A Tx-only configuration is not laid out; an exception is passed to Guard.Throw
                // instead. By then, the size bricks are already in the panel.
                case DirectionConfiguration.TxOnly:
                    Guard.Throw(new Exception("T1 Fractional popup doesn't support TX only configuration."));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces the literal titles from InitializeComponent with localized resources. The value
        /// bricks keep their "--" placeholder until text is set through the view items. The Tx and
        /// Rx captions are not set here, because PutStateToBrick sets them on each build.
        /// </summary>
        private void LoadStrings()
        {
            m_labelBrickSizeTitle.Text = LanguageResources.E0Size;
            m_labelBrickZcsTitle.Text = LanguageResources.ZeroCodeSuppression;
            m_labelToneTitle.Text = LanguageResources.ToneHz;
            m_labelIdleTitle.Text = LanguageResources.Idle;
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Creates every brick first and only then configures them, so each row and table can
        /// reference cells that already exist. All locations and most sizes go through ConvertPoint
        /// and ConvertSize, but the Tx and Rx captions and the two grids get raw SizeF sizes. The
        /// transmit grid sits at y 80 under its caption at 65 and is 115.625 high. The receive grid
        /// sits at y 304 under its caption at 290, below the tone and idle rows, and is 154.1667
        /// high.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_pageTableBrickRx = new PageTableBrick();
            this.m_tableRow1 = new TableRow();
            this.m_cellBrickRx1 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx2 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx3 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx4 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx5 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx6 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx7 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx8 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_tableRow2 = new TableRow();
            this.m_cellBrickRx9 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx10 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx11 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx12 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx13 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx14 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx15 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx16 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_tableRow3 = new TableRow();
            this.m_cellBrickRx17 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx18 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx19 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx20 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx21 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx22 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx23 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx24 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_tableRow8 = new TableRow();
            this.m_cellBrickRx25 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx26 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx27 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx28 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx29 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx30 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx31 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickRx32 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_labelBrickSizeTitle = FractionalConfigReportCtrl.CreateSimpleLabelBrick();
            this.m_labelBrickZcsTitle = FractionalConfigReportCtrl.CreateSimpleLabelBrick();
            this.m_labelBrickZcsValue = FractionalConfigReportCtrl.CreateSimpleLabelBrick();
            this.m_labelBrickSizeValue = FractionalConfigReportCtrl.CreateSimpleLabelBrick();
            this.m_labelToneTitle = FractionalConfigReportCtrl.CreateSimpleLabelBrick();
            this.m_labelToneValue = FractionalConfigReportCtrl.CreateSimpleLabelBrick();
            this.m_labelIdleTitle = FractionalConfigReportCtrl.CreateSimpleLabelBrick();
            this.m_labelIdleValue = FractionalConfigReportCtrl.CreateSimpleLabelBrick();
            this.m_labelBrickRx = new LabelBrick();
            this.m_labelBrickTx = new LabelBrick();
            this.m_pageTableBrickTx = new PageTableBrick();
            this.m_tableRow4 = new TableRow();
            this.m_cellBrickTx1 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx2 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx3 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx4 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx5 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx6 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx7 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx8 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_tableRow5 = new TableRow();
            this.m_cellBrickTx9 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx10 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx11 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx12 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx13 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx14 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx15 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx16 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_tableRow6 = new TableRow();
            this.m_cellBrickTx17 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx18 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx19 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx20 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx21 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx22 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx23 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx24 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_tableRow7 = new TableRow();
            this.m_cellBrickTx25 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx26 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx27 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx28 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx29 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx30 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx31 = FractionalConfigReportCtrl.CreateLabelBrick();
            this.m_cellBrickTx32 = FractionalConfigReportCtrl.CreateLabelBrick();
            // 
            // m_pageTableBrickRx
            // 
            this.m_pageTableBrickRx.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 304F);
            this.m_pageTableBrickRx.Rows.Add(this.m_tableRow1);
            this.m_pageTableBrickRx.Rows.Add(this.m_tableRow2);
            this.m_pageTableBrickRx.Rows.Add(this.m_tableRow3);
            this.m_pageTableBrickRx.Rows.Add(this.m_tableRow8);
            this.m_pageTableBrickRx.Size = new System.Drawing.SizeF(552F, 154.1667F);
            // 
            // m_tableRow1
            // 
            this.m_tableRow1.Bricks.Add(this.m_cellBrickRx1);
            this.m_tableRow1.Bricks.Add(this.m_cellBrickRx2);
            this.m_tableRow1.Bricks.Add(this.m_cellBrickRx3);
            this.m_tableRow1.Bricks.Add(this.m_cellBrickRx4);
            this.m_tableRow1.Bricks.Add(this.m_cellBrickRx5);
            this.m_tableRow1.Bricks.Add(this.m_cellBrickRx6);
            this.m_tableRow1.Bricks.Add(this.m_cellBrickRx7);
            this.m_tableRow1.Bricks.Add(this.m_cellBrickRx8);
            // 
            // m_tableRow2
            // 
            this.m_tableRow2.Bricks.Add(this.m_cellBrickRx9);
            this.m_tableRow2.Bricks.Add(this.m_cellBrickRx10);
            this.m_tableRow2.Bricks.Add(this.m_cellBrickRx11);
            this.m_tableRow2.Bricks.Add(this.m_cellBrickRx12);
            this.m_tableRow2.Bricks.Add(this.m_cellBrickRx13);
            this.m_tableRow2.Bricks.Add(this.m_cellBrickRx14);
            this.m_tableRow2.Bricks.Add(this.m_cellBrickRx15);
            this.m_tableRow2.Bricks.Add(this.m_cellBrickRx16);
            // 
            // m_tableRow3
            // 
            this.m_tableRow3.Bricks.Add(this.m_cellBrickRx17);
            this.m_tableRow3.Bricks.Add(this.m_cellBrickRx18);
            this.m_tableRow3.Bricks.Add(this.m_cellBrickRx19);
            this.m_tableRow3.Bricks.Add(this.m_cellBrickRx20);
            this.m_tableRow3.Bricks.Add(this.m_cellBrickRx21);
            this.m_tableRow3.Bricks.Add(this.m_cellBrickRx22);
            this.m_tableRow3.Bricks.Add(this.m_cellBrickRx23);
            this.m_tableRow3.Bricks.Add(this.m_cellBrickRx24);
            // 
            // m_tableRow8
            // 
            this.m_tableRow8.Bricks.Add(this.m_cellBrickRx25);
            this.m_tableRow8.Bricks.Add(this.m_cellBrickRx26);
            this.m_tableRow8.Bricks.Add(this.m_cellBrickRx27);
            this.m_tableRow8.Bricks.Add(this.m_cellBrickRx28);
            this.m_tableRow8.Bricks.Add(this.m_cellBrickRx29);
            this.m_tableRow8.Bricks.Add(this.m_cellBrickRx30);
            this.m_tableRow8.Bricks.Add(this.m_cellBrickRx31);
            this.m_tableRow8.Bricks.Add(this.m_cellBrickRx32);
            // 
            // m_labelBrickRx
            // 
            this.m_labelBrickRx.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 290F);
            this.m_labelBrickRx.BorderColor = System.Drawing.Color.Empty;
            this.m_labelBrickRx.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelBrickRx.Size = new System.Drawing.SizeF(180F, 60F);
            this.m_labelBrickRx.Text = "Rx:";
            // 
            // m_labelBrickSizeTitle
            // 
            this.m_labelBrickSizeTitle.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 10.00001F);
            this.m_labelBrickSizeTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelBrickSizeTitle.Size = FractionalConfigReportCtrl.ConvertSize(180.0833F, 23F);
            this.m_labelBrickSizeTitle.Text = "Size:";
            // 
            // m_labelBrickZcsTitle
            // 
            this.m_labelBrickZcsTitle.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 32.99999F);
            this.m_labelBrickZcsTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelBrickZcsTitle.Size = FractionalConfigReportCtrl.ConvertSize(180.0833F, 23F);
            this.m_labelBrickZcsTitle.Text = "Zero Code Compression:";
            // 
            // m_labelBrickZcsValue
            // 
            this.m_labelBrickZcsValue.Location = FractionalConfigReportCtrl.ConvertPoint(190.0833F, 32.99999F);
            this.m_labelBrickZcsValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelBrickZcsValue.Size = FractionalConfigReportCtrl.ConvertSize(180.0833F, 23F);
            this.m_labelBrickZcsValue.Text = "--";
            // 
            // m_labelBrickSizeValue
            // 
            this.m_labelBrickSizeValue.Location = FractionalConfigReportCtrl.ConvertPoint(190.0833F, 10.00001F);
            this.m_labelBrickSizeValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelBrickSizeValue.Size = FractionalConfigReportCtrl.ConvertSize(180.0833F, 23F);
            this.m_labelBrickSizeValue.Text = "--";
            // 
            // m_labelToneTitle
            // 
            this.m_labelToneTitle.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 240.4167F);
            this.m_labelToneTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelToneTitle.Size = FractionalConfigReportCtrl.ConvertSize(180.0833F, 23F);
            this.m_labelToneTitle.Text = "Tone (Hz):";
            // 
            // m_labelToneValue
            // 
            this.m_labelToneValue.Location = FractionalConfigReportCtrl.ConvertPoint(190.0833F, 240.4167F);
            this.m_labelToneValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelToneValue.Size = FractionalConfigReportCtrl.ConvertSize(180.0833F, 23F);
            this.m_labelToneValue.Text = "--";
            // 
            // m_labelIdleTitle
            // 
            this.m_labelIdleTitle.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 260.167F);
            this.m_labelIdleTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelIdleTitle.Size = FractionalConfigReportCtrl.ConvertSize(180.0833F, 23F);
            this.m_labelIdleTitle.Text = "Idle:";
            // 
            // m_labelIdleValue
            // 
            this.m_labelIdleValue.Location = FractionalConfigReportCtrl.ConvertPoint(190.0833F, 260.4167F);
            this.m_labelIdleValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelIdleValue.Size = FractionalConfigReportCtrl.ConvertSize(180.0833F, 23F);
            this.m_labelIdleValue.Text = "--";
            // 
            // m_labelBrickTx
            // 
            this.m_labelBrickTx.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 65.04166F);
            this.m_labelBrickTx.BorderColor = System.Drawing.Color.Empty;
            this.m_labelBrickTx.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_labelBrickTx.Size = new System.Drawing.SizeF(120F, 45F);
            this.m_labelBrickTx.Text = "Tx:";
            // 
            // m_pageTableBrickTx
            // 
            this.m_pageTableBrickTx.Location = FractionalConfigReportCtrl.ConvertPoint(10.00001F, 80.04162F);
            this.m_pageTableBrickTx.BorderColor = System.Drawing.Color.Empty;
            this.m_pageTableBrickTx.Rows.Add(this.m_tableRow4);
            this.m_pageTableBrickTx.Rows.Add(this.m_tableRow5);
            this.m_pageTableBrickTx.Rows.Add(this.m_tableRow6);
            this.m_pageTableBrickTx.Rows.Add(this.m_tableRow7);
            this.m_pageTableBrickTx.Size = new System.Drawing.SizeF(552F, 115.625F);
            // 
            // m_tableRow4
            // 
            this.m_tableRow4.Bricks.Add(this.m_cellBrickTx1);
            this.m_tableRow4.Bricks.Add(this.m_cellBrickTx2);
            this.m_tableRow4.Bricks.Add(this.m_cellBrickTx3);
            this.m_tableRow4.Bricks.Add(this.m_cellBrickTx4);
            this.m_tableRow4.Bricks.Add(this.m_cellBrickTx5);
            this.m_tableRow4.Bricks.Add(this.m_cellBrickTx6);
            this.m_tableRow4.Bricks.Add(this.m_cellBrickTx7);
            this.m_tableRow4.Bricks.Add(this.m_cellBrickTx8);
            // 
            // m_tableRow5
            // 
            this.m_tableRow5.Bricks.Add(this.m_cellBrickTx9);
            this.m_tableRow5.Bricks.Add(this.m_cellBrickTx10);
            this.m_tableRow5.Bricks.Add(this.m_cellBrickTx11);
            this.m_tableRow5.Bricks.Add(this.m_cellBrickTx12);
            this.m_tableRow5.Bricks.Add(this.m_cellBrickTx13);
            this.m_tableRow5.Bricks.Add(this.m_cellBrickTx14);
            this.m_tableRow5.Bricks.Add(this.m_cellBrickTx15);
            this.m_tableRow5.Bricks.Add(this.m_cellBrickTx16);
            // 
            // m_tableRow6
            // 
            this.m_tableRow6.Bricks.Add(this.m_cellBrickTx17);
            this.m_tableRow6.Bricks.Add(this.m_cellBrickTx18);
            this.m_tableRow6.Bricks.Add(this.m_cellBrickTx19);
            this.m_tableRow6.Bricks.Add(this.m_cellBrickTx20);
            this.m_tableRow6.Bricks.Add(this.m_cellBrickTx21);
            this.m_tableRow6.Bricks.Add(this.m_cellBrickTx22);
            this.m_tableRow6.Bricks.Add(this.m_cellBrickTx23);
            this.m_tableRow6.Bricks.Add(this.m_cellBrickTx24);
            // 
            // m_tableRow7
            // 
            this.m_tableRow7.Bricks.Add(this.m_cellBrickTx25);
            this.m_tableRow7.Bricks.Add(this.m_cellBrickTx26);
            this.m_tableRow7.Bricks.Add(this.m_cellBrickTx27);
            this.m_tableRow7.Bricks.Add(this.m_cellBrickTx28);
            this.m_tableRow7.Bricks.Add(this.m_cellBrickTx29);
            this.m_tableRow7.Bricks.Add(this.m_cellBrickTx30);
            this.m_tableRow7.Bricks.Add(this.m_cellBrickTx31);
            this.m_tableRow7.Bricks.Add(this.m_cellBrickTx32);
        }

        #endregion

        #region IE0FractionalConfigurationReportView Members

        /// <summary>
        /// Only stores the values and redraws nothing. The new layout takes effect the next time
        /// PutStateToBrick builds the panel, so this must be called before the report is generated.
        /// </summary>
        public void SetDirection(DirectionConfiguration directionConfiguration, bool isDualRx)
        {
            m_directionConfiguration = directionConfiguration;
            m_isDualRx = isDualRx;
        }

        /// <summary>
        /// Wraps m_labelBrickSizeValue. It is set only by OnWrapControlsInViewItems and cleared to
        /// null by OnUnwrapControlsFromViewItems.
        /// </summary>
        public ITextViewItem E0SizeViewItem
        {
            get;
            private set;
        }

        public ITextViewItem ZeroSuppressionCodeViewItem
        {
            get;
            private set;
        }

        /// <summary>
        /// Thirty-two transmit cells in grid order, with index 0 the first cell of the first row.
        /// It is null until the first wrap.
        /// </summary>
        public ITextViewItem[] ContentButtonsTx
        {
            get;
            private set;
        }
        /// <summary>
        /// Thirty-two receive cells in the same order. They are shown in every non-throwing layout
        /// except the default branch.
        /// </summary>
        public ITextViewItem[] ContentButtonsRx
        {
            get;
            private set;
        }

        /// <summary>
        /// Wraps m_labelToneValue. Its brick is added only in the two-way and dual-receive layouts,
        /// so text set here does not appear in the RxOnly layout.
        /// </summary>
        public ITextViewItem ToneFrequencyViewItem
        {
            get;
            private set;
        }

        public ITextViewItem ToneFrequencyLabelViewItem
        {
            get;
            private set;
        }
        public ITextViewItem IdleViewItem
        {
            get;
            private set;
        }

        public ITextViewItem IdleLabelViewItem
        {
            get;
            private set;
        }

        /// <summary>
        /// Wraps the zero-code title brick, whose text LoadStrings has already set from resources.
        /// </summary>
        public ITextViewItem LblZeroSuppressionCodeViewItem
        {
            get;
            private set;
        }

        public ITextViewItem LblE0SizeViewItem
        {
            get;
            private set; 
        }
        #endregion
    }
}
