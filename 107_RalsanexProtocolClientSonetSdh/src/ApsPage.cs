/*
 * Shows the transmit and receive APS sub-pages on one page and lays them out by the selected
 * direction. The constructor builds both sub-pages and registers them with the base page. The Mode
 * setter shows one or both sub-pages and moves them into place. The Rx and Tx properties expose
 * the sub-pages through their view interfaces.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class ApsPage : ApplicationPage, IApsView, IApplicationViewContent
    {
        private IContainer components;

        private ApsSubPageTx m_apsTx;
        private ApsSubPageRx m_apsRx;

        public ApsPage()
        {
            InitializeComponent();

            // Registration has to come after InitializeComponent, because the sub-page fields stay
            // null until it creates them.
            base.RegisterApplicationControl(m_apsRx);
            base.RegisterApplicationControl(m_apsTx);
        }

        /// <summary>
        /// The property is write-only. A Direction value other than Tx, Rx or Both matches no case
        /// and leaves visibility and positions unchanged. With Both, Tx stays at the top and Rx
        /// goes to y 208, its designer position.
        /// </summary>
        public Direction Mode
        {
            set
            {
                switch (value)
                {
                    case Direction.Tx:
                        m_apsTx.Visible = true;
                        m_apsRx.Visible = false;
                        m_apsTx.Location = new Point(0, 0);
                        break;

                    case Direction.Rx:
                        m_apsTx.Visible = false;
                        m_apsRx.Visible = true;
                        m_apsRx.Location = new Point(0, 0);
                        break;

                    case Direction.Both:
                        m_apsTx.Visible = true;
                        m_apsRx.Visible = true;
                        m_apsTx.Location = new Point(0, 0);
                        m_apsRx.Location = new Point(0, 208);
                        break;
                }
            }
        }

        public IApsViewRx Rx
        {
            get
            {
                return m_apsRx;
            }
        }

        public IApsViewTx Tx
        {
            get
            {
                return m_apsTx;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false only the base call runs, so the designer component container
            // is not touched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto Generated Code.")]
        private void InitializeComponent()
        {
            this.m_apsTx = new ApsSubPageTx();
            this.m_apsRx = new ApsSubPageRx();
            this.SuspendLayout();
            // 
            // m_apsTx
            // 
            this.m_apsTx.BackColor = Color.FromArgb(242, 242, 242);
            this.m_apsTx.Location = new Point(0, 0);
            this.m_apsTx.Name = "m_apsTx";
            this.m_apsTx.Size = new Size(651, 210);
            this.m_apsTx.TabIndex = 0;
            // 
            // m_apsRx
            // 
            this.m_apsRx.BackColor = Color.FromArgb(242, 242, 242);
            this.m_apsRx.Location = new Point(0, 208);
            this.m_apsRx.Name = "m_apsRx";
            this.m_apsRx.Size = new Size(651, 210);
            this.m_apsRx.TabIndex = 1;
            // 
            // ApsPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_apsTx);
            this.Controls.Add(this.m_apsRx);
            this.Name = "ApsPage";
            this.Size = new Size(667, 412);
            this.ResumeLayout(false);
        }
    }
}
