/*
 * Lays out a page with two direction push buttons, a timeslot label and text box, and four stacked
 * overhead views (standard and STM-0e, transmit and receive), and exposes them through the
 * IOhSdhView properties. OnWrapControlsInViewItems takes a UI factory, wraps the buttons, label
 * and text box in view items, and publishes the four views. Setting Mode then runs
 * AdjustLayoutMode, which relabels or hides the buttons and points TXDirectionButton and
 * RXDirectionButton at the wrapped button items. The two view item fields are the state these
 * methods share, so wrapping must happen before a Mode change for the direction properties to hold
 * items rather than null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class OhSdhPage : ApplicationPage, IOhSdhView
    {
        /// <summary>
        /// Last layout applied; it starts at the enum's default value, so assigning that value to
        /// Mode never runs AdjustLayoutMode, and the designer layout with both buttons stays.
        /// </summary>
        private OhSdhPageConfiguration m_mode;
        /// <summary>
        /// Wrapped forms of the two buttons, created in OnWrapControlsInViewItems; AdjustLayoutMode
        /// only reassigns these to the direction properties, so a Mode change before wrapping
        /// publishes nulls.
        /// </summary>
        private IBooleanViewItem m_direction1ButtonViewItem;
        private IBooleanViewItem m_direction2ButtonViewItem;

        private IContainer components;
        private PushdownButton m_btnDirection1;
        private PushdownButton m_btnDirection2;
        private XLabel m_lblStm1Channel;
        private OhControlSdhRx m_rxControl;
        private OhControlStm0eRx m_rxStm0eControl;
        private OhControlStm0eTx m_txStm0eControl;
        private OhControlSdhTx m_txControl;
        private IncrementalTextBox m_tbTimeslot;

        public OhSdhPage()
        {
            InitializeComponent();
            // The page area beside the side bar is narrower than the transmit view, whose controls grow with their
            // font: the view grows to them (Default all OH), and the page scrolls to what it does not show.
            AutoScroll = true;
            m_txControl.AutoSize = true;

            RegisterApplicationControl(m_rxControl);
            RegisterApplicationControl(m_txControl);
            RegisterApplicationControl(m_rxStm0eControl);
            RegisterApplicationControl(m_txStm0eControl);
        }

        /// <summary>
        /// Always pairs button 1 with TX and button 2 with RX, whatever Mode holds, so a
        /// single-direction layout applied earlier is overridden here until Mode changes to a
        /// different value.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_direction1ButtonViewItem = factory.CreatePushdownBooleanViewItem(m_btnDirection1);
            m_direction2ButtonViewItem = factory.CreatePushdownBooleanViewItem(m_btnDirection2);

            TXDirectionButton = m_direction1ButtonViewItem;
            RXDirectionButton = m_direction2ButtonViewItem;

            TimeslotSelectorLabel = factory.CreateTextViewItem(m_lblStm1Channel);
            TimeslotSelectorText = factory.CreateIncrementalTextViewItem(m_tbTimeslot);

            // The four views are the designer controls themselves, exposed through their view
            // interfaces rather than wrapped in view items.
            TxView = m_txControl;
            RxView = m_rxControl;
            Stm0eRxView = m_rxStm0eControl;
            Stm0eTxView = m_txStm0eControl;
        }

        public OhSdhPageConfiguration Mode
        {
            private get { return m_mode; }
            set
            {
                // Reassigning the current mode does nothing, so it cannot restore direction
                // properties that OnWrapControlsInViewItems has reset.
                if (m_mode != value)
                {
                    m_mode = value;
                    AdjustLayoutMode();
                }
            }
        }
        
        /// <summary>
        /// Null in receive-only modes; otherwise the wrapped first button.
        /// </summary>
        public IBooleanViewItem TXDirectionButton
        {
            get;
            private set;
        }

        /// <summary>
        /// Null in transmit-only modes; the wrapped first button in receive-only modes, and the
        /// wrapped second button in the two-direction modes.
        /// </summary>
        public IBooleanViewItem RXDirectionButton
        {
            get;
            private set;
        }

        public IIncrementalTextViewItem TimeslotSelectorText
        {
            get;
            private set;
        }

        public ITextViewItem TimeslotSelectorLabel
        {
            get;
            private set; 
        }

        public IOhSdhTxView TxView
        {
            get;
            private set;
        }

        public IOhSdhRxView RxView
        {
            get;
            private set;
        }

        public IOhStm0eTxView Stm0eTxView
        {
            get;
            private set;
        }

        public IOhStm0eRxView Stm0eRxView
        {
            get;
            private set;
        }

        private void LoadStrings()
        {
            m_lblStm1Channel.Text = LanguageResources.STS1Timeslot;
            m_btnDirection2.Text = LanguageResources.RX;
            m_btnDirection1.Text = LanguageResources.TX;
        }

        /// <summary>
        /// Single-direction modes hide button 2 and reuse button 1, labelled TX or RX, as that
        /// direction's only button, nulling the other property. The four two-direction modes show
        /// both buttons labelled TX and RX. For example, StandardRxOnly leaves one visible button
        /// reading RX, with RXDirectionButton wrapping m_btnDirection1 and TXDirectionButton null.
        /// A mode that is not listed only makes button 1 visible and keeps the previous labels and
        /// properties.
        /// </summary>
        private void AdjustLayoutMode()
        {
            // Button 1 is visible in every mode, so only button 2's visibility varies.
            m_btnDirection1.Visible = true;

            switch (m_mode)
            {
                case OhSdhPageConfiguration.StandardTxOnly:
                    m_btnDirection2.Visible = false;
                    m_btnDirection1.Text = LanguageResources.TX;
                    TXDirectionButton = m_direction1ButtonViewItem;
                    RXDirectionButton = null;
                    return;
                case OhSdhPageConfiguration.StandardRxOnly:
                    m_btnDirection2.Visible = false;
                    m_btnDirection1.Text = LanguageResources.RX;
                    RXDirectionButton = m_direction1ButtonViewItem;
                    TXDirectionButton = null;                    
                    return;

                case OhSdhPageConfiguration.Stm0eTxOnly:
                    m_btnDirection2.Visible = false;
                    m_btnDirection1.Text = LanguageResources.TX;
                    TXDirectionButton = m_direction1ButtonViewItem;
                    RXDirectionButton = null;
                    return;
                case OhSdhPageConfiguration.Stm0eRxOnly:
                    m_btnDirection2.Visible = false;
                    m_btnDirection1.Text = LanguageResources.RX;
                    RXDirectionButton = m_direction1ButtonViewItem;
                    TXDirectionButton = null;
                    return;

                case OhSdhPageConfiguration.StandardTxStm0eRx:
                    m_btnDirection2.Visible = true;
                    m_btnDirection1.Text = LanguageResources.TX;
                    m_btnDirection2.Text = LanguageResources.RX;
                    TXDirectionButton = m_direction1ButtonViewItem;
                    RXDirectionButton = m_direction2ButtonViewItem;
                    return;
                case OhSdhPageConfiguration.Stm0eTxStandardTx:
                    m_btnDirection2.Visible = true;
                    m_btnDirection1.Text = LanguageResources.TX;
                    m_btnDirection2.Text = LanguageResources.RX;
                    TXDirectionButton = m_direction1ButtonViewItem;
                    RXDirectionButton = m_direction2ButtonViewItem;
                    return;

                case OhSdhPageConfiguration.StandardTxRx:
                    m_btnDirection2.Visible = true;
                    m_btnDirection1.Text = LanguageResources.TX;
                    m_btnDirection2.Text = LanguageResources.RX;
                    TXDirectionButton = m_direction1ButtonViewItem;
                    RXDirectionButton = m_direction2ButtonViewItem;
                    return;

                case OhSdhPageConfiguration.Stmo0eTxRx:
                    m_btnDirection2.Visible = true;
                    m_btnDirection1.Text = LanguageResources.TX;
                    m_btnDirection2.Text = LanguageResources.RX;
                    TXDirectionButton = m_direction1ButtonViewItem;
                    RXDirectionButton = m_direction2ButtonViewItem;
                    return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then defers to the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Places all four overhead views at the same point (0, 53) and size, just under the header
        /// row, whose buttons start at y 5 and end at y 49 (5 + 44). Each view starts hidden, and
        /// no code in this class shows any of them. Button 2 starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnDirection1 = new PushdownButton();
            this.m_btnDirection2 = new PushdownButton();
            this.m_lblStm1Channel = new XLabel();
            this.m_tbTimeslot = new IncrementalTextBox();
            this.m_txStm0eControl = new OhControlStm0eTx();
            this.m_rxStm0eControl = new OhControlStm0eRx();
            this.m_txControl = new OhControlSdhTx();
            this.m_rxControl = new OhControlSdhRx();
            this.SuspendLayout();
            // 
            // m_btnDirection1
            // 
            this.m_btnDirection1.BackColor = Color.Transparent;
            this.m_btnDirection1.CheckedBackColor = Color.FromArgb(255, 181, 68);
            this.m_btnDirection1.CheckedBorderColor = Color.FromArgb(139, 179, 218);
            this.m_btnDirection1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnDirection1.Location = new Point(5, 5);
            this.m_btnDirection1.Name = "m_btnDirection1";
            this.m_btnDirection1.Size = new Size(44, 44);
            this.m_btnDirection1.TabIndex = 182;
            this.m_btnDirection1.TabStop = true;
            this.m_btnDirection1.Text = "TX";
            // 
            // m_btnDirection2
            // 
            this.m_btnDirection2.BackColor = Color.Transparent;
            this.m_btnDirection2.Checked = true;
            this.m_btnDirection2.CheckedBackColor = Color.FromArgb(255, 181, 68);
            this.m_btnDirection2.CheckedBorderColor = Color.FromArgb(139, 179, 218);
            this.m_btnDirection2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnDirection2.Location = new Point(55, 5);
            this.m_btnDirection2.Name = "m_btnDirection2";
            this.m_btnDirection2.Size = new Size(44, 44);
            this.m_btnDirection2.TabIndex = 183;
            this.m_btnDirection2.TabStop = true;
            this.m_btnDirection2.Text = "RX";
            // 
            // m_lblStm1Channel
            // 
            this.m_lblStm1Channel.AvsRegistrationName = "LblSts1Timeslot";
            this.m_lblStm1Channel.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblStm1Channel.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStm1Channel.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblStm1Channel.Location = new Point(119, 16);
            this.m_lblStm1Channel.Name = "m_lblStm1Channel";
            this.m_lblStm1Channel.Size = new Size(119, 23);
            this.m_lblStm1Channel.TabIndex = 184;
            this.m_lblStm1Channel.Text = "STM-1 Channel (RX)";
            this.m_lblStm1Channel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_tbTimeslot
            // 
            this.m_tbTimeslot.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_tbTimeslot.Location = new Point(250, 14);
            this.m_tbTimeslot.MaximumSize = new Size(2000, 28);
            this.m_tbTimeslot.MinimumSize = new Size(60, 20);
            this.m_tbTimeslot.Name = "m_tbTimeslot";
            this.m_tbTimeslot.Size = new Size(107, 26);
            this.m_tbTimeslot.TabIndex = 188;
            // 
            // m_txStm0eControl
            // 
            this.m_txStm0eControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_txStm0eControl.Location = new Point(0, 53);
            this.m_txStm0eControl.Name = "m_txStm0eControl";
            this.m_txStm0eControl.Size = new Size(666, 355);
            this.m_txStm0eControl.TabIndex = 187;
            this.m_txStm0eControl.Visible = false;
            // 
            // m_rxStm0eControl
            // 
            this.m_rxStm0eControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_rxStm0eControl.Location = new Point(0, 53);
            this.m_rxStm0eControl.Name = "m_rxStm0eControl";
            this.m_rxStm0eControl.Size = new Size(666, 355);
            this.m_rxStm0eControl.TabIndex = 186;
            this.m_rxStm0eControl.Visible = false;
            // 
            // m_txControl
            // 
            this.m_txControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_txControl.Location = new Point(0, 53);
            this.m_txControl.Name = "m_txControl";
            this.m_txControl.Size = new Size(666, 355);
            this.m_txControl.TabIndex = 187;
            this.m_txControl.Visible = false;
            // 
            // m_rxControl
            // 
            this.m_rxControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_rxControl.Location = new Point(0, 53);
            this.m_rxControl.Name = "m_rxControl";
            this.m_rxControl.Size = new Size(666, 355);
            this.m_rxControl.TabIndex = 186;
            this.m_rxControl.Visible = false;
            // 
            // OhSdhPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tbTimeslot);
            this.Controls.Add(this.m_txStm0eControl);
            this.Controls.Add(this.m_rxStm0eControl);
            this.Controls.Add(this.m_txControl);
            this.Controls.Add(this.m_rxControl);
            this.Controls.Add(this.m_btnDirection1);
            this.Controls.Add(this.m_btnDirection2);
            this.Controls.Add(this.m_lblStm1Channel);
            this.Name = "OhSdhPage";
            this.Size = new Size(666, 408);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
