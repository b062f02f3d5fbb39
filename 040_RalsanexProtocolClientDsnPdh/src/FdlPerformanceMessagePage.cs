/*
 * Builds a page that shows the FDL performance message Tx panel, the Rx event-count panel and the
 * Rx report-count panel in a layout that depends on transmission direction.
 * FdlPerformanceMessagePresenter sets Mode once the models connect, then sets SelectedRxView, and
 * rereads it from the two pushdown buttons that are wrapped as boolean view items. The three
 * sub-panels are exposed as child views, so separate presenters can drive their content while this
 * page only decides visibility, position and which button is checked.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using System.Collections.Generic;
using System.ComponentModel;
using ICheckableControl = Ralsanex.Protocol.Application.UI.ICheckableControl;

namespace Ralsanex.Protocol.Client.DsnPdh
{

    public class FdlPerformanceMessagePage
        : ApplicationPage
        , IFdlPerformanceMessageView
        , IApplicationViewContent
    {
        /// <summary>
        /// Holds the two pushdown buttons as one CheckableRadioGroup, filled in the constructor.
        /// </summary>
        private readonly CheckableRadioGroup m_checkableRadioGroup = new CheckableRadioGroup();

        public FdlPerformanceMessagePage()
        {
            // Must run first, because every later step touches controls that only exist after the
            // designer code has created them.
            InitializeComponent();

            // Replaces the designer's literal texts with localized resource strings.
            LoadStrings();

            var radioButtons = new List<ICheckableControl>();
            radioButtons.Add(m_btnEventCount);
            radioButtons.Add(m_btnReportCount);
            
            m_checkableRadioGroup.SetControls(radioButtons);

            // Registers the three sub-panels with the page, so each can act as a view for its own
            // child presenter.
            RegisterApplicationControl(m_pnlRxEventCount);
            RegisterApplicationControl(m_pnlRxReportCount);
            RegisterApplicationControl(m_pnlTx);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The presenter subscribes to StatusChanged on these wrappers, and only in the Both
            // direction, so a button click reaches it only through them.
            ReportCountButton = applicationUIFactory.CreatePushdownBooleanViewItem(m_btnReportCount);
            EventCountButton = applicationUIFactory.CreatePushdownBooleanViewItem(m_btnEventCount);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
        }

        private void LoadStrings()
        {
            m_sepReportCount.Text = LanguageResources.ReportContentView;
            m_btnEventCount.Text = LanguageResources.EventCounts;
            m_btnReportCount.Text = LanguageResources.ReportContent;
        }

        /// <summary>
        /// Write-only. Shows, hides and moves the panels per direction, and does not change which
        /// Rx button is checked.
        /// </summary>
        public TransmissionDirection Mode
        {
            set
            {
                // Both shows Tx on top with the selector buttons, puts event counts below at y 186
                // and hides report content until SelectedRxView asks for it. The report panel at
                // (110, 247) lies inside the event panel's area and is drawn over it, because it
                // was added to Controls earlier and so sits higher in z-order.
                if (value == TransmissionDirection.Both)
                {
                    m_pnlTx.Visible = true;
                    m_pnlNavigationButton.Visible = true;
                    m_pnlRxEventCount.Visible = true;
                    m_pnlRxEventCount.Location = new System.Drawing.Point(0, 186);
                    m_pnlRxReportCount.Visible = false;
                    m_pnlRxReportCount.Location = new System.Drawing.Point(110, 247);
                    m_sepReportCount.Visible = false;
                }
                else if (value == TransmissionDirection.Rx)
                {
                    m_pnlTx.Visible = false;
                    m_pnlNavigationButton.Visible = false;
                    m_pnlRxEventCount.Visible = true;
                    // With no Tx panel or buttons, event counts move to the top and report content
                    // shows at once at y 215 under its separator.
                    m_pnlRxEventCount.Location = new System.Drawing.Point(0, 0);
                    m_pnlRxReportCount.Visible = true;
                    m_sepReportCount.Visible = true;
                    m_pnlRxReportCount.Location = new System.Drawing.Point(110, 215);
                }
                else
                {
                    // Reached for Tx and for any other value: only the Tx panel stays visible.
                    m_pnlTx.Visible = true;
                    m_pnlNavigationButton.Visible = false;
                    m_pnlRxEventCount.Visible = false;
                    m_pnlRxReportCount.Visible = false;
                    m_sepReportCount.Visible = false;
                }
            }
        }

        public IFdlPerformanceMessageTxView TxView { get { return m_pnlTx; } }
        public IFdlPerformanceMessageEventCountView EventCountView { get { return m_pnlRxEventCount; } }
        public IFdlPerformanceMessageReportCountView ReportCountView { get { return m_pnlRxReportCount; } }

        public IBooleanViewItem ReportCountButton { get; private set; }
        public IBooleanViewItem EventCountButton { get; private set; }

        /// <summary>
        /// Only the report panel's visibility and the checked buttons change; the event-count panel
        /// stays as Mode left it. Any value other than EventCount is treated as report content.
        /// </summary>
        public FdlRxViews SelectedRxView
        {
            set
            {
                if (value == FdlRxViews.EventCount)
                {
                    m_pnlRxReportCount.Visible = false;
                    m_btnEventCount.Checked = true;
                    m_btnReportCount.Checked = false;
                }
                else
                {
                    m_pnlRxReportCount.Visible = true;
                    m_btnEventCount.Checked = false;
                    m_btnReportCount.Checked = true;
                }
            }
        }

        #region -- Private Implementation --

        private PushdownButton m_btnEventCount;
        private PushdownButton m_btnReportCount;
        private FdlPerformanceMessageTxPage m_pnlTx;
        private FdlPerformanceMessageEventCountPage m_pnlRxEventCount;
        private XPanel m_pnlNavigationButton;
        private FdlPerformanceMessageReportCountPage m_pnlRxReportCount;
        private XSeparator m_sepReportCount;

        /// <summary>
        /// Standard designer disposal; components is null unless the designer created non-visual
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        // NOTE: The following procedure is required by the Windows Forms Designer.  
        // It can be modified using the Windows Forms Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.m_btnEventCount = new Application.UI.PushdownButton();
            this.m_btnReportCount = new Application.UI.PushdownButton();
            this.m_pnlTx = new FdlPerformanceMessageTxPage();
            this.m_pnlRxEventCount = new Ralsanex.Protocol.Client.DsnPdh.FdlPerformanceMessageEventCountPage();
            this.m_pnlNavigationButton = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_pnlRxReportCount = new FdlPerformanceMessageReportCountPage();
            this.m_sepReportCount = new Ralsanex.Kernos.UI.Controls.Win.XSeparator();
            this.m_pnlNavigationButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnEventCount
            // 
            this.m_btnEventCount.BackColor = System.Drawing.Color.Transparent;
            this.m_btnEventCount.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(68)))));
            this.m_btnEventCount.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218))))); 
            this.m_btnEventCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnEventCount.Location = new System.Drawing.Point(2, 0);
            this.m_btnEventCount.Name = "m_btnEventCount";
            this.m_btnEventCount.Size = new System.Drawing.Size(106, 34);
            this.m_btnEventCount.TabIndex = 312;
            this.m_btnEventCount.TabStop = true;
            this.m_btnEventCount.Text = "Event Count";
            this.m_btnEventCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnReportCount
            // 
            this.m_btnReportCount.BackColor = System.Drawing.Color.Transparent;
            this.m_btnReportCount.Checked = true;
            this.m_btnReportCount.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(68)))));
            this.m_btnReportCount.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218))))); 
            this.m_btnReportCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnReportCount.Location = new System.Drawing.Point(112, 0);
            this.m_btnReportCount.Name = "m_btnReportCount";
            this.m_btnReportCount.Size = new System.Drawing.Size(106, 34);
            this.m_btnReportCount.TabIndex = 313;
            this.m_btnReportCount.TabStop = true;
            this.m_btnReportCount.Text = "Report Content";
            this.m_btnReportCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pnlTx
            // 
            this.m_pnlTx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_pnlTx.Location = new System.Drawing.Point(0, 0);
            this.m_pnlTx.Name = "m_pnlTx";
            this.m_pnlTx.Size = new System.Drawing.Size(672, 188);
            this.m_pnlTx.TabIndex = 314; 
            // 
            // m_pnlRxEventCount
            // 
            this.m_pnlRxEventCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_pnlRxEventCount.Location = new System.Drawing.Point(0, 186);
            this.m_pnlRxEventCount.Name = "m_pnlRxEventCount";
            this.m_pnlRxEventCount.Size = new System.Drawing.Size(668, 218);
            this.m_pnlRxEventCount.TabIndex = 315; 
            // 
            // m_pnlNavigationButton
            //  
            this.m_pnlNavigationButton.Controls.Add(this.m_btnReportCount);
            this.m_pnlNavigationButton.Controls.Add(this.m_btnEventCount);
            this.m_pnlNavigationButton.Location = new System.Drawing.Point(5, 207);
            this.m_pnlNavigationButton.Name = "m_pnlNavigationButton";
            this.m_pnlNavigationButton.Size = new System.Drawing.Size(226, 36);
            this.m_pnlNavigationButton.TabIndex = 315;
            //   
            // m_pnlRxReportCount
            // 
            this.m_pnlRxReportCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_pnlRxReportCount.Location = new System.Drawing.Point(110, 247);
            this.m_pnlRxReportCount.Name = "m_pnlRxReportCount";
            this.m_pnlRxReportCount.Size = new System.Drawing.Size(558, 121);
            this.m_pnlRxReportCount.TabIndex = 316;
            //  
            // m_sepReportCount      
            //       
            this.m_sepReportCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_sepReportCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sepReportCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_sepReportCount.Location = new System.Drawing.Point(6, 196);
            this.m_sepReportCount.Name = "m_sepReportCount";
            this.m_sepReportCount.Size = new System.Drawing.Size(650, 15);
            this.m_sepReportCount.TabIndex = 350;
            this.m_sepReportCount.Text = "Report Count";
            this.m_sepReportCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft; 
            // 
            // FdlPerformanceMessagePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_sepReportCount); 
            this.Controls.Add(this.m_pnlRxReportCount);
            this.Controls.Add(this.m_pnlNavigationButton);
            this.Controls.Add(this.m_pnlTx);
            this.Controls.Add(this.m_pnlRxEventCount);
            this.Name = "FdlPerformanceMessagePage";
            this.Size = new System.Drawing.Size(675, 424);
            this.m_pnlNavigationButton.ResumeLayout(false);
            this.ResumeLayout(false);
        } 
        #endregion
    }
}
