/*
 * Builds the fractional DS0 configuration popup and exposes its controls as view items for
 * whatever drives the form through IDs0FractionalConfigurationForm. The constructor creates the
 * controls and replaces their placeholder captions with localized text.
 * OnNavigableWrapControlsInViewItems wraps each control through the supplied factory, and
 * OnNavigableUnwrapControlsFromViewItems resets those properties to null. The view-item properties
 * are therefore null before wrapping and after unwrapping. SetDirection rearranges the layout for
 * the chosen direction. Clicks on the help button are passed on as the HelpClicked event.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Kernos.Framework.Core;
using XButton=Ralsanex.Kernos.Windows.Controls.XButton;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class Ds0FractionalConfigurationPopup : NavigableApplicationForm, IDs0FractionalConfigurationForm
    {
        /// <summary>
        /// Backing delegate for HelpClicked; it stays null until the first handler is added and
        /// again after the last one is removed.
        /// </summary>
        private EventHandler m_helpClicked;

        public event EventHandler HelpClicked {
            add { m_helpClicked += value; }
            remove { m_helpClicked -= value; }
        }

		/// <summary>
		/// Control Constructor
		/// </summary>
        public Ds0FractionalConfigurationPopup()
		{
			// This call must come first, because LoadStrings writes the Text of controls created
			// here and would hit null fields otherwise.
			InitializeComponent();

            // Replaces the bracketed captions set in InitializeComponent, such as "[Set All]",
            // with localized resource text.
            LoadStrings();
        }

        #region IApplicationViewItemContainer Implementation

        /// <summary>
        /// This is the only place the view-item properties are assigned, so any property added here
        /// must also be cleared in OnNavigableUnwrapControlsFromViewItems.
        /// </summary>
        protected override void OnNavigableWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            Ds0SizeViewItem = factory.CreateXComboBoxListViewItem(m_cbDs0Size);
            Ds0SizeLabelViewItem = factory.CreateTextViewItem(m_lblDs0Size);

            ZeroCodeSuppressionViewItem = factory.CreateXComboBoxListViewItem(m_cbZeroSuppressionCode);
            ZeroCodeSuppressionLabelViewItem = factory.CreateTextViewItem(m_lblZeroSuppressionCode);

            PayloadContentViewItem = factory.CreateXComboBoxListViewItem(m_cbPayloadContent);
            PayloadContentLabelViewItem = factory.CreateTextViewItem(m_lblPayloadContent);

            ToneViewItem = factory.CreateXComboBoxListViewItem(m_cbToneHz);
            ToneLabelViewItem = factory.CreateTextViewItem(m_lblToneHz);

            IdleViewItem = factory.CreateXTextViewItem(m_tbIdle);
            IdleLabelViewItem = factory.CreateTextViewItem(m_lblIdle);
            IdleBinaryViewItem = factory.CreateXCheckBoxBooleanViewItem(m_checkBoxBinary);

            SetAllButton = factory.CreateXButtonButtonViewItem(m_btnSetAll);

            CloseButton = factory.CreateXButtonButtonViewItem(m_btnClose);

            SyncTimeslotRxTx = factory.CreateXCheckBoxBooleanViewItem(m_checkBoxTimeslotRxTx);
            // Array order is the timeslot order: index i wraps m_gvbTx{i}, whose label is i + 1.
            // For example, ContentButtonsTx[7] wraps m_gvbTx7, which shows "8". Reordering these
            // entries would point every index at the wrong button.
            ContentButtonsTx = new IListViewItem[]
            {
                factory.CreateGridValueButtonListViewItem(m_gvbTx0),
                factory.CreateGridValueButtonListViewItem(m_gvbTx1),
                factory.CreateGridValueButtonListViewItem(m_gvbTx2),
                factory.CreateGridValueButtonListViewItem(m_gvbTx3),
                factory.CreateGridValueButtonListViewItem(m_gvbTx4),
                factory.CreateGridValueButtonListViewItem(m_gvbTx5),
                factory.CreateGridValueButtonListViewItem(m_gvbTx6),
                factory.CreateGridValueButtonListViewItem(m_gvbTx7),
                factory.CreateGridValueButtonListViewItem(m_gvbTx8),
                factory.CreateGridValueButtonListViewItem(m_gvbTx9),
                factory.CreateGridValueButtonListViewItem(m_gvbTx10),
                factory.CreateGridValueButtonListViewItem(m_gvbTx11),
                factory.CreateGridValueButtonListViewItem(m_gvbTx12),
                factory.CreateGridValueButtonListViewItem(m_gvbTx13),
                factory.CreateGridValueButtonListViewItem(m_gvbTx14),
                factory.CreateGridValueButtonListViewItem(m_gvbTx15),
                factory.CreateGridValueButtonListViewItem(m_gvbTx16),
                factory.CreateGridValueButtonListViewItem(m_gvbTx17),
                factory.CreateGridValueButtonListViewItem(m_gvbTx18),
                factory.CreateGridValueButtonListViewItem(m_gvbTx19),
                factory.CreateGridValueButtonListViewItem(m_gvbTx20),
                factory.CreateGridValueButtonListViewItem(m_gvbTx21),
                factory.CreateGridValueButtonListViewItem(m_gvbTx22),
                factory.CreateGridValueButtonListViewItem(m_gvbTx23)
            };

            // Uses the same index-to-timeslot mapping as the TX array. All 24 RX buttons start
            // with Enabled = false in InitializeComponent.
            ContentButtonsRx = new IListViewItem[]
            {
                factory.CreateGridValueButtonListViewItem(m_gvbRx0),
                factory.CreateGridValueButtonListViewItem(m_gvbRx1),
                factory.CreateGridValueButtonListViewItem(m_gvbRx2),
                factory.CreateGridValueButtonListViewItem(m_gvbRx3),
                factory.CreateGridValueButtonListViewItem(m_gvbRx4),
                factory.CreateGridValueButtonListViewItem(m_gvbRx5),
                factory.CreateGridValueButtonListViewItem(m_gvbRx6),
                factory.CreateGridValueButtonListViewItem(m_gvbRx7),
                factory.CreateGridValueButtonListViewItem(m_gvbRx8),
                factory.CreateGridValueButtonListViewItem(m_gvbRx9),
                factory.CreateGridValueButtonListViewItem(m_gvbRx10),
                factory.CreateGridValueButtonListViewItem(m_gvbRx11),
                factory.CreateGridValueButtonListViewItem(m_gvbRx12),
                factory.CreateGridValueButtonListViewItem(m_gvbRx13),
                factory.CreateGridValueButtonListViewItem(m_gvbRx14),
                factory.CreateGridValueButtonListViewItem(m_gvbRx15),
                factory.CreateGridValueButtonListViewItem(m_gvbRx16),
                factory.CreateGridValueButtonListViewItem(m_gvbRx17),
                factory.CreateGridValueButtonListViewItem(m_gvbRx18),
                factory.CreateGridValueButtonListViewItem(m_gvbRx19),
                factory.CreateGridValueButtonListViewItem(m_gvbRx20),
                factory.CreateGridValueButtonListViewItem(m_gvbRx21),
                factory.CreateGridValueButtonListViewItem(m_gvbRx22),
                factory.CreateGridValueButtonListViewItem(m_gvbRx23)
            };
        }

        /// <summary>
        /// Clears the same sixteen properties that the wrap method sets, so none keeps a reference
        /// to a wrapped control.
        /// </summary>
        protected override void OnNavigableUnwrapControlsFromViewItems()
        {
            Ds0SizeViewItem = null;
            Ds0SizeLabelViewItem = null;
            ZeroCodeSuppressionViewItem = null;
            ZeroCodeSuppressionLabelViewItem = null;
            PayloadContentViewItem = null;
            PayloadContentLabelViewItem = null;
			ToneViewItem = null;
			ToneLabelViewItem = null;
            IdleViewItem = null;
            IdleLabelViewItem = null;
            IdleBinaryViewItem = null;
            SetAllButton = null;
            CloseButton = null;
            SyncTimeslotRxTx = null;
            ContentButtonsTx = null;
            ContentButtonsRx = null;
        }

        private void OnHelpClicked()
        {
            // Without subscribers the delegate is null, and invoking it would throw a
            // NullReferenceException.
            if (m_helpClicked != null) {
                m_helpClicked(this, EventArgs.Empty);
            }
        }

		/// <summary>
		/// Every caption comes from this assembly's LanguageResources except Close, which is read
		/// from the Application.Core resources.
		/// </summary>
		private void LoadStrings()
		{
            m_checkBoxTimeslotRxTx.Text = LanguageResources.ApplyChannelTxToRx;
            m_lblDs0Size.Text = LanguageResources.Ds0Size;
			m_lblPayloadContent.Text = LanguageResources.PayloadContent;
			m_lblZeroSuppressionCode.Text = LanguageResources.ZeroCodeSuppression;
			m_btnSetAll.Text = LanguageResources.SetAll;
			m_lblToneHz.Text = LanguageResources.ToneHz;
			m_lblIdle.Text = LanguageResources.Idle;
			m_checkBoxBinary.Text = LanguageResources.Binary;
			m_btnClose.Text = Application.Core.Properties.LanguageResources.Close;
            this.Text = LanguageResources.Ds0FractionalConfigCaption;
            m_lblChannelMismatch.Text = LanguageResources.ChannelMismatch;
		}

		/// <summary>
		/// When isDualRx is true, directionConfiguration is ignored. Each branch sets position,
		/// size and visibility explicitly, so the result does not depend on an earlier call.
		/// </summary>
		public void SetDirection(DirectionConfiguration directionConfiguration, Boolean isDualRx)
		{
                if (isDualRx)
                {
		            m_lblPayloadContent.Location = new System.Drawing.Point(6, 116);
		            m_cbPayloadContent.Location = new System.Drawing.Point(6, 139);

                    // Set up Rx groupbox for receive signal format button
                    m_gbRx.Location = new System.Drawing.Point(157, 171);
                    // The RX buttons are anchored only to the bottom, so shrinking the group from
                    // 156 to 129 moves them up by 27 pixels. For example, the first row moves from
                    // y = 44 to y = 17, into the space of the timeslot check box that is hidden
                    // below.
                    m_gbRx.Size = new System.Drawing.Size(466, 129);
                    m_btnSetAll.Location = new System.Drawing.Point(6, 166);

                    m_gbTx.Visible = true;
                    m_gbRx.Visible = true;
                    // This branch gives the same layout as BothDecoupled; only the group titles
                    // differ.
                    this.Size = new System.Drawing.Size(634, 376);

                    // Show Zero Code Suppression
		            m_lblZeroSuppressionCode.Visible = true;
		            m_cbZeroSuppressionCode.Visible = true;

                    // Hide Fractional TX/RX Timeslots
		            m_checkBoxTimeslotRxTx.Visible = false;

                    // Dual RX titles the groups Tx1 and Rx1Rx2 rather than the plain Tx and Rx
                    // used by the other branches.
                    m_gbTx.Text = LanguageResources.Tx1;
                    m_gbRx.Text = LanguageResources.Rx1Rx2;
                }
                else
                {
                    m_gbTx.Text = LanguageResources.Tx;
                    m_gbRx.Text = LanguageResources.Rx;
                    // A value not named in these cases leaves the layout unchanged and only
                    // retitles the groups.
                    switch (directionConfiguration)
                    {
                        case DirectionConfiguration.BothDecoupled:
		                    m_lblPayloadContent.Location = new System.Drawing.Point(6, 116);
		                    m_cbPayloadContent.Location = new System.Drawing.Point(6, 139);

                            // Set up Rx groupbox for receive signal format button
                            m_gbRx.Location = new System.Drawing.Point(157, 171);
                            m_gbRx.Size = new System.Drawing.Size(466, 129);
                            m_btnSetAll.Location = new System.Drawing.Point(6, 166);

                            m_gbTx.Visible = true;
                            m_gbRx.Visible = true;
                            this.Size = new System.Drawing.Size(634, 376);

                            // Show Zero Code Suppression
		                    m_lblZeroSuppressionCode.Visible = true;
		                    m_cbZeroSuppressionCode.Visible = true;

                            // Hide Fractional TX/RX Timeslots
		                    m_checkBoxTimeslotRxTx.Visible = false;

                            break;

                        case DirectionConfiguration.BothCoupled:      // DSN side
                            // This layout is the tallest, at 403, because it keeps the full-height
                            // RX group with the timeslot check box showing.
                            this.Size = new System.Drawing.Size(634, 403);
                            m_gbRx.Location = new System.Drawing.Point(157, 171);
		                    m_lblPayloadContent.Location = new System.Drawing.Point(6, 116);
		                    m_cbPayloadContent.Location = new System.Drawing.Point(6, 139);
                            m_btnSetAll.Location = new System.Drawing.Point(6, 166);

                            // Resize RX group box
                             m_gbRx.Size = new System.Drawing.Size(466, 156);
                    
                            m_gbTx.Visible = true;
                            m_gbRx.Visible = true;

                            // Show Zero Code Suppression
		                    m_lblZeroSuppressionCode.Visible = true;
		                    m_cbZeroSuppressionCode.Visible = true;

                            // Show Fractional TX/RX Timeslots
		                    m_checkBoxTimeslotRxTx.Visible = true;

                            break;

                        case DirectionConfiguration.RxOnly:  // DSP side
                            // Move Payload Content back to orignial spot in case it's been moved
                            this.Size = new System.Drawing.Size(634, 211);
		                    // These positions, 62 and 85, sit almost where the zero code
		                    // suppression label and combo (60 and 83) are placed, which fits
		                    // because those controls are hidden in this branch.
		                    m_lblPayloadContent.Location = new System.Drawing.Point(6, 62);
		                    m_cbPayloadContent.Location = new System.Drawing.Point(6, 85);
                            // Aligns the Set All button with the top edge of the Close button.
                            m_btnSetAll.Location = new System.Drawing.Point(6, m_btnClose.Top);

                            // Show just RX
                            m_gbRx.Location = new System.Drawing.Point(157, 7);
                            m_gbRx.Size = new System.Drawing.Size(466, 129);
                            m_gbTx.Visible = false;
                            m_gbRx.Visible = true;

                            // Hide Zero Code Suppression
		                    m_lblZeroSuppressionCode.Visible = false;
		                    m_cbZeroSuppressionCode.Visible = false;

                            // Hide Fractional TX/RX Timeslots (don't care about TX, not synched)
		                    m_checkBoxTimeslotRxTx.Visible = false;

                            break;

                        case DirectionConfiguration.TxOnly:
                            // TX-only is rejected by passing an exception to Guard.Throw; no
                            // layout is applied for this value.
                            Guard.Throw(new Exception("T1 Fractional popup doesn't support TX only configuration."));
                            break;
                    }    //:~(switch)
                }
        }
        #endregion

        #region IDs0FractionalConfigurationView Members

		/// <summary>
		/// Forwards the interface event to the form's own FormClosing, so handlers added through
		/// the interface run when this form closes.
		/// </summary>
		event System.Windows.Forms.FormClosingEventHandler IDs0FractionalConfigurationView.FormClosing
		{

			add { this.FormClosing += value; }
			remove { this.FormClosing -= value; }
		}

        public IListViewItem Ds0SizeViewItem { get; private set; }

        public ITextViewItem Ds0SizeLabelViewItem { get; private set; }

        public IListViewItem ZeroCodeSuppressionViewItem { get; private set; }

        public ITextViewItem ZeroCodeSuppressionLabelViewItem { get; private set; }
        
        public IListViewItem PayloadContentViewItem { get; private set; }

        public ITextViewItem PayloadContentLabelViewItem { get; private set; }

        public IListViewItem ToneViewItem { get; private set; }

        public ITextViewItem ToneLabelViewItem { get; private set; }

        public ITextViewItem IdleViewItem { get; private set; }

        public ITextViewItem IdleLabelViewItem { get; private set; }

        public IBooleanViewItem IdleBinaryViewItem { get; private set; }

        public IBooleanViewItem SyncTimeslotRxTx { get; private set; }

        public IButtonViewItem SetAllButton { get; private set; }

        public IButtonViewItem CloseButton { get; private set; }

        /// <summary>
        /// Holds 24 entries after wrapping and is null otherwise.
        /// </summary>
        public IListViewItem[] ContentButtonsTx { get; private set; }

        public IListViewItem[] ContentButtonsRx { get; private set; }

        /// <summary>
        /// Write-only property that shows or hides the red label and the warning icon together.
        /// Both controls start hidden.
        /// </summary>
        public bool ShowChannelMismatchWarning
        {
            set
            {
                m_lblChannelMismatch.Visible = value;
                m_pbWarningSymbol.Visible = value;
            }
        }

        #endregion
        
        /// <summary>
        /// Attached to the help button's Click event in InitializeComponent.
        /// </summary>
        private void m_helpButton_Click(object sender, EventArgs e)
        {
            OnHelpClicked();
        }
    }
}
