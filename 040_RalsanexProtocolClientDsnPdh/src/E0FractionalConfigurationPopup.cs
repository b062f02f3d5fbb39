/*
 * Defines a popup that edits a 32-slot fractional configuration: one grid of 32 buttons for Tx and
 * one for Rx, plus combo boxes for size, payload content, zero-code suppression and tone, an idle
 * text box with a binary check box, and a Set All button. The constructor builds the controls and
 * then localizes their captions. The wrap override turns each control into a view item through the
 * supplied factory, and the read-only properties hand those items out. SetDirection reshapes the
 * form for the direction mode, and ShowChannelMismatchWarning toggles a warning. The help button
 * is forwarded as the HelpClicked event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The class only arranges and exposes controls and holds no configuration values of its own;
    /// whatever reads or writes the view items drives the content.
    /// </summary>
    public class E0FractionalConfigurationPopup : NavigableApplicationForm, IE0FractionalConfigurationForm
    {
        #region Events

        /// <summary>
        /// Raised with this form as sender and empty arguments whenever the help button is clicked;
        /// with no subscribers a click does nothing.
        /// </summary>
        public event EventHandler HelpClicked;
        /// <summary>
        /// Explicit interface event that stores no handlers of its own: adding or removing goes
        /// straight to the form's inherited FormClosing, so interface subscribers get the normal
        /// Windows Forms closing notification and can cancel it.
        /// </summary>
        event FormClosingEventHandler IE0FractionalConfigurationView.FormClosing
        {
            add { FormClosing += value; }

            remove { FormClosing -= value; }
        }

        #endregion

        #region Members

        /// <summary>
        /// The fields from here through the two arrays are null until the wrap override runs and
        /// become null again after unwrap; the public properties return them unchanged, so callers
        /// must not cache them across an unwrap.
        /// </summary>
        private IBooleanViewItem m_timeslotRxTxViewItem;
        private IListViewItem m_e0SizeViewItem;
        private IListViewItem m_payloadContentViewItem;
        private IButtonViewItem m_setAllViewItem;
        private IListViewItem m_zeroSuppressionCodeViewItem;
        private ITextViewItem m_idleViewItem;
        private IBooleanViewItem m_binaryViewItem;
        private IListViewItem m_toneHzViewItem;
        private ITextViewItem m_lblIdleViewItem;
        private ITextViewItem m_lblToneHzViewItem;
        private ITextViewItem m_lblZeroSuppressionCodeViewItem;
        private ITextViewItem m_lblE0SizeViewItem;
        private ITextViewItem m_lblPayloadContentViewItem;
        /// <summary>
        /// Index i wraps m_gvbRx{i}, so the array position equals the slot number shown as each
        /// button's BottomText, from 0 to 31.
        /// </summary>
        private IListViewItem[] m_contentButtonsRx;
        /// <summary>
        /// Same index-to-slot mapping as the Rx array, over the Tx grid buttons.
        /// </summary>
        private IListViewItem[] m_contentButtonsTx;

        /// <summary>
        /// Passed to Dispose; the designer setup below never assigns it, so it stays null unless
        /// other code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the 32 Rx buttons and the Rx = Tx check box. SetDirection resizes and moves it,
        /// and the bottom-anchored buttons move with its lower edge.
        /// </summary>
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbRx;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx0;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx1;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx2;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx3;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx4;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx5;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx6;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx7;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx8;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx9;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx10;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx11;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx12;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx13;
        /// <summary>
        /// Sits at the top of the Rx group (y 15) above the first Rx row (y 44); it starts hidden
        /// and is shown only in the BothCoupled layout, which is the only one that keeps the Rx
        /// group tall enough for it.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_checkBoxTimeslotRxTx;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx14;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx15;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx16;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx17;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx18;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx19;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx20;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx21;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx22;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx23;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx24;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx25;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx26;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx27;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx28;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx29;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx30;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbRx31;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbE0Size;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbPayloadContent;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnSetAll;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblE0Size;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbZeroSuppressionCode;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblZeroSuppressionCode;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblPayloadContent;
        /// <summary>
        /// Holds the 32 Tx buttons and, in its bottom strip (y about 161 to 167), the tone combo,
        /// the idle text box and the binary check box.
        /// </summary>
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbTx;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx0;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx1;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx2;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx3;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx4;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx5;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx6;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx7;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx8;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx9;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx10;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx11;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx12;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx13;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx14;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx15;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx16;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx17;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx18;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx19;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx20;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx21;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx22;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx23;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx24;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx25;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx26;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx27;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx28;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx29;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx30;
        private Ralsanex.Protocol.Application.UI.GridValueButton m_gvbTx31;
        /// <summary>
        /// Set as the form's AcceptButton with DialogResult OK, so clicking it or pressing Enter
        /// closes a modal showing with OK.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnClose;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbIdle;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_checkBoxBinary;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblIdle;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbToneHz;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblToneHz;
        /// <summary>
        /// Shown and hidden together with m_lblChannelMismatch by ShowChannelMismatchWarning; both
        /// start hidden.
        /// </summary>
        private System.Windows.Forms.PictureBox m_pbWarningSymbol;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblChannelMismatch;
        private Ralsanex.Protocol.Application.UI.GridValueButton gridValueButton1;
        /// <summary>
        /// Its Click handler is the only source of HelpClicked.
        /// </summary>
        private Ralsanex.Protocol.Application.UI.HelpButton m_helpButton;

        #endregion

        #region Implementation
        
        public E0FractionalConfigurationPopup()
        {
            // The designer controls must exist before LoadStrings and the wrap override touch
            // them. Calling LoadStrings first would dereference null fields.
            InitializeComponent();

            // Replaces the designer placeholder captions with localized text. SetDirection later
            // overwrites the two group box captions again.
            LoadStrings();
        }

        /// <summary>
        /// Every control is wrapped through the factory, so the view-item kind depends only on the
        /// control type: check boxes become boolean items, combos and grid buttons become list
        /// items, the text box and labels become text items, and Set All becomes a button item.
        /// </summary>
        protected override void OnNavigableWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // The Rx = Tx check box is wrapped even when SetDirection hides it, so its view item
            // is never null while wrapped.
            m_timeslotRxTxViewItem = factory.CreateXCheckBoxBooleanViewItem(m_checkBoxTimeslotRxTx);
            m_e0SizeViewItem = factory.CreateXComboBoxListViewItem(m_cbE0Size);
            m_payloadContentViewItem = factory.CreateXComboBoxListViewItem(m_cbPayloadContent);
            m_setAllViewItem = factory.CreateXButtonButtonViewItem(m_btnSetAll);
            m_zeroSuppressionCodeViewItem = factory.CreateXComboBoxListViewItem(m_cbZeroSuppressionCode);
            m_idleViewItem = factory.CreateXTextViewItem(m_tbIdle);
            m_binaryViewItem = factory.CreateXCheckBoxBooleanViewItem(m_checkBoxBinary);
            m_toneHzViewItem = factory.CreateXComboBoxListViewItem(m_cbToneHz);
            m_lblIdleViewItem = factory.CreateTextViewItem(m_lblIdle);
            m_lblToneHzViewItem = factory.CreateTextViewItem(m_lblToneHz);
            m_lblZeroSuppressionCodeViewItem = factory.CreateTextViewItem(m_lblZeroSuppressionCode);
            m_lblE0SizeViewItem = factory.CreateTextViewItem(m_lblE0Size);
            m_lblPayloadContentViewItem = factory.CreateTextViewItem(m_lblPayloadContent);
            // Tx array first and Rx array second; element order must match the slot numbers,
            // because consumers index the arrays by slot.
            m_contentButtonsTx = new IListViewItem[]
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
                factory.CreateGridValueButtonListViewItem(m_gvbTx23),
                factory.CreateGridValueButtonListViewItem(m_gvbTx24),
                factory.CreateGridValueButtonListViewItem(m_gvbTx25),
                factory.CreateGridValueButtonListViewItem(m_gvbTx26),
                factory.CreateGridValueButtonListViewItem(m_gvbTx27),
                factory.CreateGridValueButtonListViewItem(m_gvbTx28),
                factory.CreateGridValueButtonListViewItem(m_gvbTx29),
                factory.CreateGridValueButtonListViewItem(m_gvbTx30),
                factory.CreateGridValueButtonListViewItem(m_gvbTx31)
            };
            // 32 entries, from m_gvbRx0 to m_gvbRx31. The extra grid button inside the Rx group is
            // not included, so it has no view item.
            m_contentButtonsRx = new IListViewItem[]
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
                factory.CreateGridValueButtonListViewItem(m_gvbRx23),
                factory.CreateGridValueButtonListViewItem(m_gvbRx24),
                factory.CreateGridValueButtonListViewItem(m_gvbRx25),
                factory.CreateGridValueButtonListViewItem(m_gvbRx26),
                factory.CreateGridValueButtonListViewItem(m_gvbRx27),
                factory.CreateGridValueButtonListViewItem(m_gvbRx28),
                factory.CreateGridValueButtonListViewItem(m_gvbRx29),
                factory.CreateGridValueButtonListViewItem(m_gvbRx30),
                factory.CreateGridValueButtonListViewItem(m_gvbRx31)
            };
        }

        /// <summary>
        /// Drops every reference the wrap override created. After this call all view-item
        /// properties and both arrays return null until the next wrap.
        /// </summary>
        protected override void OnNavigableUnwrapControlsFromViewItems()
        {
            m_timeslotRxTxViewItem = null;
            m_e0SizeViewItem = null;
            m_payloadContentViewItem = null;
            m_setAllViewItem = null;
            m_zeroSuppressionCodeViewItem = null;
            m_idleViewItem = null;
            m_binaryViewItem = null;
            m_toneHzViewItem = null;
            m_lblIdleViewItem = null;
            m_lblToneHzViewItem = null;
            m_lblZeroSuppressionCodeViewItem = null;
            m_lblE0SizeViewItem = null;
            m_lblPayloadContentViewItem = null;
            m_contentButtonsTx = null;
            m_contentButtonsRx = null;
        }

        /// <summary>
        /// Checks for subscribers first, because raising an event with no handlers would throw a
        /// NullReferenceException.
        /// </summary>
        private void OnHelpClicked()
        {
            if (HelpClicked != null)
            {
                HelpClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the form title, label captions and check box and button texts from the localized
        /// resources. The Close text comes from the shared application resources, not from this
        /// assembly's resources.
        /// </summary>
        private void LoadStrings()
        {
            Text = LanguageResources.ModifyE0;
            m_lblE0Size.Text = LanguageResources.E0Size;
            m_lblIdle.Text = LanguageResources.Idle;
            m_lblPayloadContent.Text = LanguageResources.PayloadContent;
            m_lblToneHz.Text = LanguageResources.ToneHz;
            m_lblZeroSuppressionCode.Text = LanguageResources.ZeroCodeSuppression;
            // These Rx/Tx captions are provisional: SetDirection always rewrites both group box
            // captions, with Tx1 and Rx1Rx2 in dual Rx mode.
            m_gbRx.Text = LanguageResources.Rx;
            m_gbTx.Text = LanguageResources.Tx;
            m_checkBoxTimeslotRxTx.Text = LanguageResources.ApplyChannelTxToRx;
            m_checkBoxBinary.Text = LanguageResources.Binary;
            m_btnSetAll.Text = LanguageResources.SetAll;
            m_btnClose.Text = Ralsanex.Protocol.Application.Core.Properties.LanguageResources.Close;
            m_lblChannelMismatch.Text = LanguageResources.ChannelMismatch;
        }

        /// <summary>
        /// isDualRx takes precedence: when it is true, directionConfiguration is ignored entirely.
        /// Otherwise the switch picks one of three layouts. Any value with no case leaves the
        /// layout untouched apart from the reset captions.
        /// </summary>
        public void SetDirection(DirectionConfiguration directionConfiguration, bool isDualRx)
        {
            // Dual Rx uses the decoupled geometry with a 2 px shorter Rx group and form (164 and
            // 444 instead of 166 and 446), plus its own captions.
            if(isDualRx)
            {
                // Because the Rx buttons anchor only to the bottom, shrinking the group from the
                // designer height 187 to 164 moves every Rx row up by 23; row 0 goes from y 44 to
                // 21, into the space the hidden check box leaves.
                m_gbRx.Location = new Point(158, 204);
                m_gbRx.Size = new Size(466, 164);
                m_btnSetAll.Location = new Point(6, 166);
                m_checkBoxTimeslotRxTx.Visible = false;
                m_gbTx.Visible = true;
                m_gbRx.Visible = true;
                Size = new Size(636, 444);
                m_lblZeroSuppressionCode.Visible = true;
                m_cbZeroSuppressionCode.Visible = true;
                m_lblPayloadContent.Location = new Point(6, 116);
                m_cbPayloadContent.Location = new Point(6, 139);
                m_gbTx.Text = LanguageResources.Tx1;
                m_gbRx.Text = LanguageResources.Rx1Rx2;
                // Returning here keeps the Tx1 and Rx1Rx2 captions from being overwritten by the
                // plain Tx/Rx reset below.
                return;
            }
            // Reset on every non-dual call, so a popup switched back from dual Rx loses the Tx1
            // and Rx1Rx2 captions.
            m_gbTx.Text = LanguageResources.Tx;
            m_gbRx.Text = LanguageResources.Rx;
            switch (directionConfiguration)
            {
                // The Rx = Tx check box is hidden, so the Rx group is 21 px shorter than in
                // BothCoupled (166 vs 187). The form height drops by the same 21 (446 vs 467).
                case DirectionConfiguration.BothDecoupled:
                    m_gbRx.Location = new Point(158, 204);
                    m_gbRx.Size = new Size(466, 166);
                    m_btnSetAll.Location = new Point(6, 166);
                    m_checkBoxTimeslotRxTx.Visible = false;
                    m_gbTx.Visible = true;
                    m_gbRx.Visible = true;
                    Size = new Size(636, 446);
                    m_lblZeroSuppressionCode.Visible = true;
                    m_cbZeroSuppressionCode.Visible = true;
                    m_lblPayloadContent.Location = new Point(6, 116);
                    m_cbPayloadContent.Location = new Point(6, 139);
                    break;
                // The only case that shows the Rx = Tx check box. It restores the designer height
                // of 187, so the first Rx row stays at y 44, just below the check box at y 15.
                case DirectionConfiguration.BothCoupled:
                    m_gbRx.Location = new Point(158, 204);
                    // Each layout ties the Rx group height to the form height: 187 here pairs with
                    // 467, and 166 pairs with 446, so the bottom margin below the group stays the
                    // same.
                    m_gbRx.Size = new Size(466, 187);
                    m_btnSetAll.Location = new Point(6, 166);
                    m_checkBoxTimeslotRxTx.Visible = true;
                    m_gbTx.Visible = true;
                    m_gbRx.Visible = true;
                    Size = new Size(636, 467);
                    m_lblZeroSuppressionCode.Visible = true;
                    m_cbZeroSuppressionCode.Visible = true;
                    m_lblPayloadContent.Location = new Point(6, 116);
                    m_cbPayloadContent.Location = new Point(6, 139);
                    break;
                // With no Tx group, the Rx group moves up into the Tx group's spot (158, 9) and
                // the form shrinks to 248 px high.
                case DirectionConfiguration.RxOnly:
                    m_gbTx.Visible = false;
                    m_gbRx.Visible = true;
                    m_checkBoxTimeslotRxTx.Visible = false;
                    // Reads the Tx location set in the designer, (158, 9). This holds only while
                    // nothing else moves m_gbTx.
                    m_gbRx.Location = m_gbTx.Location;
                    m_gbRx.Size = new Size(466, 160);
                    // Set All moves up 54 px (from 166 to 112), the same shift as the payload
                    // controls, so it stays below them after the zero-suppression row is hidden.
                    m_btnSetAll.Location = new Point(6, 112);
                    Size = new Size(636, 248);
                    m_lblZeroSuppressionCode.Visible = false;
                    m_cbZeroSuppressionCode.Visible = false;
                    // Payload Content moves into the slots that zero-code suppression uses: label
                    // y 62 and combo y 85, both 54 px higher than their usual 116 and 139.
                    m_lblPayloadContent.Location = new Point(6, 62);
                    m_cbPayloadContent.Location = new Point(6, 85);
                    break;
                // Tx-only is rejected: the form has no layout in which only the Tx grid shows. An
                // exception is handed to Guard.Throw, and if that call returns, the layout is left
                // unchanged.
                case DirectionConfiguration.TxOnly:
                    Guard.Throw(new Exception("T1 Fractional popup doesn't support TX only configuration."));
                    break;
            }
        }

        /// <summary>
        /// Write-only; there is no getter, so callers must keep track of the state themselves.
        /// </summary>
        public bool ShowChannelMismatchWarning
        {
            set
            {
                // The label and the warning image always switch together, so they cannot drift
                // apart.
                m_lblChannelMismatch.Visible = value;
                m_pbWarningSymbol.Visible = value;
            }
        }
        
        /// <summary>
        /// Like the other view-item properties below, this one returns the field set by the wrap
        /// override, or null outside the wrapped period.
        /// </summary>
        public ITextViewItem LblIdleViewItem { get { return m_lblIdleViewItem; } }

        public ITextViewItem LblToneHzViewItem { get { return m_lblToneHzViewItem; } }

        public ITextViewItem LblZeroSuppressionCodeViewItem { get { return m_lblZeroSuppressionCodeViewItem; } }

        public ITextViewItem LblE0SizeViewItem { get { return m_lblE0SizeViewItem; } }

        public ITextViewItem LblPayloadContentViewItem { get { return m_lblPayloadContentViewItem; } }

        /// <summary>
        /// Wraps the Rx = Tx check box, which starts checked in the designer; its value is exposed
        /// even while the box is hidden.
        /// </summary>
        public IBooleanViewItem TimeslotRxTxViewItem { get { return m_timeslotRxTxViewItem; } }

        public IListViewItem E0SizeViewItem { get { return m_e0SizeViewItem; } }

        public IListViewItem PayloadContentViewItem { get { return m_payloadContentViewItem; } }

        public IButtonViewItem SetAllViewItem { get { return m_setAllViewItem; } }

        public IListViewItem ZeroSuppressionCodeViewItem { get { return m_zeroSuppressionCodeViewItem; } }

        public ITextViewItem IdleViewItem { get { return m_idleViewItem; } }

        public IBooleanViewItem BinaryViewItem { get { return m_binaryViewItem; } }

        public IListViewItem ToneHzViewItem { get { return m_toneHzViewItem; } }

        /// <summary>
        /// Returns the same array instance each time, so changes to its elements are visible to
        /// every holder until unwrap replaces the field with null.
        /// </summary>
        public IListViewItem[] ContentButtonsTx { get { return m_contentButtonsTx; } }

        public IListViewItem[] ContentButtonsRx { get { return m_contentButtonsRx; } }

        /// <summary>
        /// Wired to the help button's Click in InitializeComponent.
        /// </summary>
        private void m_helpButton_Click(object sender, EventArgs e)
        {
            OnHelpClicked();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Overrides <see cref="ContainerControl.Dispose(bool)" />
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, and only when the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Always called last, so the base form releases its own controls and handle on both
            // paths.
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Builds the controls with layout suspended and places them in three parents: the Rx
        /// buttons and the Rx = Tx check box in the Rx group, the Tx buttons and the tone/idle row
        /// in the Tx group, and everything else in NavigableControls. Each grid is 4 rows of 8
        /// buttons, 54x32, with a 57 px column pitch and a 35 px row pitch. Rx rows start at y 44
        /// and Tx rows at y 21. For example, slot 10 is row 1, column 2: x = 8 + 2·57 = 122 and y =
        /// 44 + 35 = 79 in Rx. Rx buttons are created disabled; Tx buttons stay enabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(E0FractionalConfigurationPopup));
            this.m_checkBoxTimeslotRxTx = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_gbRx = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_gvbRx0 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx7 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx8 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx9 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx10 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx11 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx12 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx13 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx14 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx15 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx16 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx17 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx18 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx19 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx20 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx21 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx22 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx23 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx24 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx25 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx26 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx27 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx28 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx29 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx30 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbRx31 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.gridValueButton1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx0 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx1 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx2 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx3 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_cbE0Size = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbPayloadContent = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_btnSetAll = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_gvbTx5 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_lblE0Size = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gvbTx4 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_cbZeroSuppressionCode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_gvbTx6 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_lblZeroSuppressionCode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gvbTx7 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_lblPayloadContent = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gvbTx8 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx9 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx10 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx11 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx12 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx13 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx14 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx15 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx16 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx26 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx17 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx18 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gbTx = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_tbIdle = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_checkBoxBinary = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblIdle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbToneHz = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblToneHz = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gvbTx19 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx20 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx21 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx22 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx23 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx24 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx25 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx27 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx28 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx29 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx30 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_gvbTx31 = new Ralsanex.Protocol.Application.UI.GridValueButton();
            this.m_btnClose = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblChannelMismatch = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_pbWarningSymbol = new System.Windows.Forms.PictureBox();
            this.m_helpButton = new Ralsanex.Protocol.Application.UI.HelpButton();
            this.NavigableControls.SuspendLayout();
            this.m_gbRx.SuspendLayout();
            this.m_gbTx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarningSymbol)).BeginInit();
            this.SuspendLayout();
            // 
            // NavigableControls
            // 
            this.NavigableControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.NavigableControls.Controls.Add(this.m_helpButton);
            this.NavigableControls.Controls.Add(this.m_pbWarningSymbol);
            this.NavigableControls.Controls.Add(this.m_lblChannelMismatch);
            this.NavigableControls.Controls.Add(this.m_gbRx);
            this.NavigableControls.Controls.Add(this.m_cbE0Size);
            this.NavigableControls.Controls.Add(this.m_cbPayloadContent);
            this.NavigableControls.Controls.Add(this.m_btnSetAll);
            this.NavigableControls.Controls.Add(this.m_lblE0Size);
            this.NavigableControls.Controls.Add(this.m_cbZeroSuppressionCode);
            this.NavigableControls.Controls.Add(this.m_lblZeroSuppressionCode);
            this.NavigableControls.Controls.Add(this.m_lblPayloadContent);
            this.NavigableControls.Controls.Add(this.m_gbTx);
            this.NavigableControls.Controls.Add(this.m_btnClose);
            this.NavigableControls.Size = new System.Drawing.Size(630, 435);
            // 
            // m_checkBoxTimeslotRxTx
            // 
            this.m_checkBoxTimeslotRxTx.AvsRegistrationName = null;
            this.m_checkBoxTimeslotRxTx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_checkBoxTimeslotRxTx.Checked = true;
            this.m_checkBoxTimeslotRxTx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxTimeslotRxTx.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_checkBoxTimeslotRxTx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_checkBoxTimeslotRxTx.Location = new System.Drawing.Point(8, 15);
            this.m_checkBoxTimeslotRxTx.Name = "m_checkBoxTimeslotRxTx";
            this.m_checkBoxTimeslotRxTx.PaintSelection = false;
            this.m_checkBoxTimeslotRxTx.Size = new System.Drawing.Size(452, 25);
            this.m_checkBoxTimeslotRxTx.TabIndex = 155;
            this.m_checkBoxTimeslotRxTx.Text = "tIm3sL0t rX = Tx";
            this.m_checkBoxTimeslotRxTx.UseVisualStyleBackColor = true;
            this.m_checkBoxTimeslotRxTx.Visible = false;
            // 
            // m_gbRx
            // 
            this.m_gbRx.AvsRegistrationName = null;
            this.m_gbRx.Controls.Add(this.m_gvbRx0);
            this.m_gbRx.Controls.Add(this.m_gvbRx1);
            this.m_gbRx.Controls.Add(this.m_gvbRx2);
            this.m_gbRx.Controls.Add(this.m_gvbRx3);
            this.m_gbRx.Controls.Add(this.m_gvbRx4);
            this.m_gbRx.Controls.Add(this.m_gvbRx5);
            this.m_gbRx.Controls.Add(this.m_gvbRx6);
            this.m_gbRx.Controls.Add(this.m_gvbRx7);
            this.m_gbRx.Controls.Add(this.m_gvbRx8);
            this.m_gbRx.Controls.Add(this.m_gvbRx9);
            this.m_gbRx.Controls.Add(this.m_gvbRx10);
            this.m_gbRx.Controls.Add(this.m_gvbRx11);
            this.m_gbRx.Controls.Add(this.m_gvbRx12);
            this.m_gbRx.Controls.Add(this.m_gvbRx13);
            this.m_gbRx.Controls.Add(this.m_checkBoxTimeslotRxTx);
            this.m_gbRx.Controls.Add(this.m_gvbRx14);
            this.m_gbRx.Controls.Add(this.m_gvbRx15);
            this.m_gbRx.Controls.Add(this.m_gvbRx16);
            this.m_gbRx.Controls.Add(this.m_gvbRx17);
            this.m_gbRx.Controls.Add(this.m_gvbRx18);
            this.m_gbRx.Controls.Add(this.m_gvbRx19);
            this.m_gbRx.Controls.Add(this.m_gvbRx20);
            this.m_gbRx.Controls.Add(this.m_gvbRx21);
            this.m_gbRx.Controls.Add(this.m_gvbRx22);
            this.m_gbRx.Controls.Add(this.m_gvbRx23);
            this.m_gbRx.Controls.Add(this.m_gvbRx24);
            this.m_gbRx.Controls.Add(this.m_gvbRx25);
            this.m_gbRx.Controls.Add(this.m_gvbRx26);
            this.m_gbRx.Controls.Add(this.m_gvbRx27);
            this.m_gbRx.Controls.Add(this.m_gvbRx28);
            this.m_gbRx.Controls.Add(this.m_gvbRx29);
            this.m_gbRx.Controls.Add(this.m_gvbRx30);
            this.m_gbRx.Controls.Add(this.m_gvbRx31);
            this.m_gbRx.Controls.Add(this.gridValueButton1);
            this.m_gbRx.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbRx.Location = new System.Drawing.Point(158, 204);
            this.m_gbRx.Name = "m_gbRx";
            this.m_gbRx.Size = new System.Drawing.Size(466, 187);
            this.m_gbRx.TabIndex = 208;
            this.m_gbRx.TabStop = false;
            this.m_gbRx.Text = "rX";
            // 
            // m_gvbRx0
            // 
            this.m_gvbRx0.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx0.AvsRegistrationName = null;
            this.m_gvbRx0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx0.BottomText = "0";
            this.m_gvbRx0.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx0.Enabled = false;
            this.m_gvbRx0.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx0.Location = new System.Drawing.Point(8, 44);
            this.m_gvbRx0.Name = "m_gvbRx0";
            this.m_gvbRx0.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx0.TabIndex = 22;
            this.m_gvbRx0.Text = "0";
            this.m_gvbRx0.TextInputManager = null;
            this.m_gvbRx0.TopText = "None";
            this.m_gvbRx0.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx0.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx1
            // 
            this.m_gvbRx1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx1.AvsRegistrationName = null;
            this.m_gvbRx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx1.BottomText = "1";
            this.m_gvbRx1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx1.Enabled = false;
            this.m_gvbRx1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx1.Location = new System.Drawing.Point(65, 44);
            this.m_gvbRx1.Name = "m_gvbRx1";
            this.m_gvbRx1.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx1.TabIndex = 23;
            this.m_gvbRx1.Text = "1";
            this.m_gvbRx1.TextInputManager = null;
            this.m_gvbRx1.TopText = "None";
            this.m_gvbRx1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx1.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx2
            // 
            this.m_gvbRx2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx2.AvsRegistrationName = null;
            this.m_gvbRx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx2.BottomText = "2";
            this.m_gvbRx2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx2.Enabled = false;
            this.m_gvbRx2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx2.Location = new System.Drawing.Point(122, 44);
            this.m_gvbRx2.Name = "m_gvbRx2";
            this.m_gvbRx2.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx2.TabIndex = 24;
            this.m_gvbRx2.Text = "2";
            this.m_gvbRx2.TextInputManager = null;
            this.m_gvbRx2.TopText = "None";
            this.m_gvbRx2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx2.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx3
            // 
            this.m_gvbRx3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx3.AvsRegistrationName = null;
            this.m_gvbRx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx3.BottomText = "3";
            this.m_gvbRx3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx3.Enabled = false;
            this.m_gvbRx3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx3.Location = new System.Drawing.Point(179, 44);
            this.m_gvbRx3.Name = "m_gvbRx3";
            this.m_gvbRx3.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx3.TabIndex = 25;
            this.m_gvbRx3.Text = "3";
            this.m_gvbRx3.TextInputManager = null;
            this.m_gvbRx3.TopText = "None";
            this.m_gvbRx3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx3.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx4
            // 
            this.m_gvbRx4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx4.AvsRegistrationName = null;
            this.m_gvbRx4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx4.BottomText = "4";
            this.m_gvbRx4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx4.Enabled = false;
            this.m_gvbRx4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx4.Location = new System.Drawing.Point(236, 44);
            this.m_gvbRx4.Name = "m_gvbRx4";
            this.m_gvbRx4.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx4.TabIndex = 26;
            this.m_gvbRx4.Text = "4";
            this.m_gvbRx4.TextInputManager = null;
            this.m_gvbRx4.TopText = "None";
            this.m_gvbRx4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx4.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx5
            // 
            this.m_gvbRx5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx5.AvsRegistrationName = null;
            this.m_gvbRx5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx5.BottomText = "5";
            this.m_gvbRx5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx5.Enabled = false;
            this.m_gvbRx5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx5.Location = new System.Drawing.Point(293, 44);
            this.m_gvbRx5.Name = "m_gvbRx5";
            this.m_gvbRx5.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx5.TabIndex = 27;
            this.m_gvbRx5.Text = "5";
            this.m_gvbRx5.TextInputManager = null;
            this.m_gvbRx5.TopText = "None";
            this.m_gvbRx5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx5.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx6
            // 
            this.m_gvbRx6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx6.AvsRegistrationName = null;
            this.m_gvbRx6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx6.BottomText = "6";
            this.m_gvbRx6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx6.Enabled = false;
            this.m_gvbRx6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx6.Location = new System.Drawing.Point(350, 44);
            this.m_gvbRx6.Name = "m_gvbRx6";
            this.m_gvbRx6.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx6.TabIndex = 28;
            this.m_gvbRx6.Text = "6";
            this.m_gvbRx6.TextInputManager = null;
            this.m_gvbRx6.TopText = "None";
            this.m_gvbRx6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx6.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx7
            // 
            this.m_gvbRx7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx7.AvsRegistrationName = null;
            this.m_gvbRx7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(188)))), ((int)(((byte)(239)))));
            this.m_gvbRx7.BottomText = "7";
            this.m_gvbRx7.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx7.Enabled = false;
            this.m_gvbRx7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx7.Location = new System.Drawing.Point(407, 44);
            this.m_gvbRx7.Name = "m_gvbRx7";
            this.m_gvbRx7.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx7.TabIndex = 29;
            this.m_gvbRx7.Text = "7";
            this.m_gvbRx7.TextInputManager = null;
            this.m_gvbRx7.TopText = "Pattern";
            this.m_gvbRx7.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx7.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx8
            // 
            this.m_gvbRx8.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx8.AvsRegistrationName = null;
            this.m_gvbRx8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx8.BottomText = "8";
            this.m_gvbRx8.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx8.Enabled = false;
            this.m_gvbRx8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx8.Location = new System.Drawing.Point(8, 79);
            this.m_gvbRx8.Name = "m_gvbRx8";
            this.m_gvbRx8.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx8.TabIndex = 30;
            this.m_gvbRx8.Text = "8";
            this.m_gvbRx8.TextInputManager = null;
            this.m_gvbRx8.TopText = "None";
            this.m_gvbRx8.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx8.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx9
            // 
            this.m_gvbRx9.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx9.AvsRegistrationName = null;
            this.m_gvbRx9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx9.BottomText = "9";
            this.m_gvbRx9.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx9.Enabled = false;
            this.m_gvbRx9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx9.Location = new System.Drawing.Point(65, 79);
            this.m_gvbRx9.Name = "m_gvbRx9";
            this.m_gvbRx9.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx9.TabIndex = 31;
            this.m_gvbRx9.Text = "9";
            this.m_gvbRx9.TextInputManager = null;
            this.m_gvbRx9.TopText = "None";
            this.m_gvbRx9.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx9.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx10
            // 
            this.m_gvbRx10.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx10.AvsRegistrationName = null;
            this.m_gvbRx10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(188)))), ((int)(((byte)(239)))));
            this.m_gvbRx10.BottomText = "10";
            this.m_gvbRx10.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx10.Enabled = false;
            this.m_gvbRx10.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx10.Location = new System.Drawing.Point(122, 79);
            this.m_gvbRx10.Name = "m_gvbRx10";
            this.m_gvbRx10.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx10.TabIndex = 32;
            this.m_gvbRx10.Text = "10";
            this.m_gvbRx10.TextInputManager = null;
            this.m_gvbRx10.TopText = "Pattern";
            this.m_gvbRx10.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx10.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx11
            // 
            this.m_gvbRx11.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx11.AvsRegistrationName = null;
            this.m_gvbRx11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx11.BottomText = "11";
            this.m_gvbRx11.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx11.Enabled = false;
            this.m_gvbRx11.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx11.Location = new System.Drawing.Point(179, 79);
            this.m_gvbRx11.Name = "m_gvbRx11";
            this.m_gvbRx11.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx11.TabIndex = 33;
            this.m_gvbRx11.Text = "11";
            this.m_gvbRx11.TextInputManager = null;
            this.m_gvbRx11.TopText = "None";
            this.m_gvbRx11.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx11.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx12
            // 
            this.m_gvbRx12.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx12.AvsRegistrationName = null;
            this.m_gvbRx12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx12.BottomText = "12";
            this.m_gvbRx12.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx12.Enabled = false;
            this.m_gvbRx12.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx12.Location = new System.Drawing.Point(236, 79);
            this.m_gvbRx12.Name = "m_gvbRx12";
            this.m_gvbRx12.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx12.TabIndex = 34;
            this.m_gvbRx12.Text = "12";
            this.m_gvbRx12.TextInputManager = null;
            this.m_gvbRx12.TopText = "None";
            this.m_gvbRx12.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx12.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx13
            // 
            this.m_gvbRx13.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx13.AvsRegistrationName = null;
            this.m_gvbRx13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx13.BottomText = "13";
            this.m_gvbRx13.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx13.Enabled = false;
            this.m_gvbRx13.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx13.Location = new System.Drawing.Point(293, 79);
            this.m_gvbRx13.Name = "m_gvbRx13";
            this.m_gvbRx13.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx13.TabIndex = 35;
            this.m_gvbRx13.Text = "13";
            this.m_gvbRx13.TextInputManager = null;
            this.m_gvbRx13.TopText = "None";
            this.m_gvbRx13.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx13.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx14
            // 
            this.m_gvbRx14.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx14.AvsRegistrationName = null;
            this.m_gvbRx14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx14.BottomText = "14";
            this.m_gvbRx14.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx14.Enabled = false;
            this.m_gvbRx14.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx14.Location = new System.Drawing.Point(350, 79);
            this.m_gvbRx14.Name = "m_gvbRx14";
            this.m_gvbRx14.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx14.TabIndex = 36;
            this.m_gvbRx14.Text = "14";
            this.m_gvbRx14.TextInputManager = null;
            this.m_gvbRx14.TopText = "None";
            this.m_gvbRx14.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx14.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx15
            // 
            this.m_gvbRx15.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx15.AvsRegistrationName = null;
            this.m_gvbRx15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx15.BottomText = "15";
            this.m_gvbRx15.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx15.Enabled = false;
            this.m_gvbRx15.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx15.Location = new System.Drawing.Point(407, 79);
            this.m_gvbRx15.Name = "m_gvbRx15";
            this.m_gvbRx15.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx15.TabIndex = 37;
            this.m_gvbRx15.Text = "15";
            this.m_gvbRx15.TextInputManager = null;
            this.m_gvbRx15.TopText = "None";
            this.m_gvbRx15.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx15.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx16
            // 
            this.m_gvbRx16.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx16.AvsRegistrationName = null;
            this.m_gvbRx16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx16.BottomText = "16";
            this.m_gvbRx16.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx16.Enabled = false;
            this.m_gvbRx16.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx16.Location = new System.Drawing.Point(8, 114);
            this.m_gvbRx16.Name = "m_gvbRx16";
            this.m_gvbRx16.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx16.TabIndex = 38;
            this.m_gvbRx16.Text = "16";
            this.m_gvbRx16.TextInputManager = null;
            this.m_gvbRx16.TopText = "None";
            this.m_gvbRx16.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx16.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx17
            // 
            this.m_gvbRx17.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx17.AvsRegistrationName = null;
            this.m_gvbRx17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(188)))), ((int)(((byte)(239)))));
            this.m_gvbRx17.BottomText = "17";
            this.m_gvbRx17.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx17.Enabled = false;
            this.m_gvbRx17.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx17.Location = new System.Drawing.Point(65, 114);
            this.m_gvbRx17.Name = "m_gvbRx17";
            this.m_gvbRx17.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx17.TabIndex = 39;
            this.m_gvbRx17.Text = "17";
            this.m_gvbRx17.TextInputManager = null;
            this.m_gvbRx17.TopText = "Pattern";
            this.m_gvbRx17.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx17.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx18
            // 
            this.m_gvbRx18.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx18.AvsRegistrationName = null;
            this.m_gvbRx18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx18.BottomText = "18";
            this.m_gvbRx18.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx18.Enabled = false;
            this.m_gvbRx18.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx18.Location = new System.Drawing.Point(122, 114);
            this.m_gvbRx18.Name = "m_gvbRx18";
            this.m_gvbRx18.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx18.TabIndex = 40;
            this.m_gvbRx18.Text = "18";
            this.m_gvbRx18.TextInputManager = null;
            this.m_gvbRx18.TopText = "None";
            this.m_gvbRx18.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx18.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx19
            // 
            this.m_gvbRx19.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx19.AvsRegistrationName = null;
            this.m_gvbRx19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx19.BottomText = "19";
            this.m_gvbRx19.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx19.Enabled = false;
            this.m_gvbRx19.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx19.Location = new System.Drawing.Point(179, 114);
            this.m_gvbRx19.Name = "m_gvbRx19";
            this.m_gvbRx19.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx19.TabIndex = 41;
            this.m_gvbRx19.Text = "19";
            this.m_gvbRx19.TextInputManager = null;
            this.m_gvbRx19.TopText = "None";
            this.m_gvbRx19.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx19.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx20
            // 
            this.m_gvbRx20.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx20.AvsRegistrationName = null;
            this.m_gvbRx20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx20.BottomText = "20";
            this.m_gvbRx20.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx20.Enabled = false;
            this.m_gvbRx20.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx20.Location = new System.Drawing.Point(236, 114);
            this.m_gvbRx20.Name = "m_gvbRx20";
            this.m_gvbRx20.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx20.TabIndex = 42;
            this.m_gvbRx20.Text = "20";
            this.m_gvbRx20.TextInputManager = null;
            this.m_gvbRx20.TopText = "None";
            this.m_gvbRx20.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx20.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx21
            // 
            this.m_gvbRx21.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx21.AvsRegistrationName = null;
            this.m_gvbRx21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx21.BottomText = "21";
            this.m_gvbRx21.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx21.Enabled = false;
            this.m_gvbRx21.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx21.Location = new System.Drawing.Point(293, 114);
            this.m_gvbRx21.Name = "m_gvbRx21";
            this.m_gvbRx21.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx21.TabIndex = 43;
            this.m_gvbRx21.Text = "21";
            this.m_gvbRx21.TextInputManager = null;
            this.m_gvbRx21.TopText = "None";
            this.m_gvbRx21.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx21.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx22
            // 
            this.m_gvbRx22.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx22.AvsRegistrationName = null;
            this.m_gvbRx22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx22.BottomText = "22";
            this.m_gvbRx22.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx22.Enabled = false;
            this.m_gvbRx22.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx22.Location = new System.Drawing.Point(350, 114);
            this.m_gvbRx22.Name = "m_gvbRx22";
            this.m_gvbRx22.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx22.TabIndex = 44;
            this.m_gvbRx22.Text = "22";
            this.m_gvbRx22.TextInputManager = null;
            this.m_gvbRx22.TopText = "None";
            this.m_gvbRx22.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx22.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx23
            // 
            this.m_gvbRx23.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx23.AvsRegistrationName = null;
            this.m_gvbRx23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx23.BottomText = "23";
            this.m_gvbRx23.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx23.Enabled = false;
            this.m_gvbRx23.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx23.Location = new System.Drawing.Point(407, 114);
            this.m_gvbRx23.Name = "m_gvbRx23";
            this.m_gvbRx23.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx23.TabIndex = 45;
            this.m_gvbRx23.Text = "23";
            this.m_gvbRx23.TextInputManager = null;
            this.m_gvbRx23.TopText = "None";
            this.m_gvbRx23.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx23.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx24
            // 
            this.m_gvbRx24.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx24.AvsRegistrationName = null;
            this.m_gvbRx24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx24.BottomText = "24";
            this.m_gvbRx24.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx24.Enabled = false;
            this.m_gvbRx24.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx24.Location = new System.Drawing.Point(8, 149);
            this.m_gvbRx24.Name = "m_gvbRx24";
            this.m_gvbRx24.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx24.TabIndex = 46;
            this.m_gvbRx24.Text = "24";
            this.m_gvbRx24.TextInputManager = null;
            this.m_gvbRx24.TopText = "None";
            this.m_gvbRx24.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx24.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx25
            // 
            this.m_gvbRx25.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx25.AvsRegistrationName = null;
            this.m_gvbRx25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx25.BottomText = "25";
            this.m_gvbRx25.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx25.Enabled = false;
            this.m_gvbRx25.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx25.Location = new System.Drawing.Point(65, 149);
            this.m_gvbRx25.Name = "m_gvbRx25";
            this.m_gvbRx25.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx25.TabIndex = 47;
            this.m_gvbRx25.Text = "25";
            this.m_gvbRx25.TextInputManager = null;
            this.m_gvbRx25.TopText = "None";
            this.m_gvbRx25.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx25.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx26
            // 
            this.m_gvbRx26.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx26.AvsRegistrationName = null;
            this.m_gvbRx26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx26.BottomText = "26";
            this.m_gvbRx26.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx26.Enabled = false;
            this.m_gvbRx26.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx26.Location = new System.Drawing.Point(122, 149);
            this.m_gvbRx26.Name = "m_gvbRx26";
            this.m_gvbRx26.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx26.TabIndex = 48;
            this.m_gvbRx26.Text = "26";
            this.m_gvbRx26.TextInputManager = null;
            this.m_gvbRx26.TopText = "None";
            this.m_gvbRx26.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx26.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx27
            // 
            this.m_gvbRx27.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx27.AvsRegistrationName = null;
            this.m_gvbRx27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx27.BottomText = "27";
            this.m_gvbRx27.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx27.Enabled = false;
            this.m_gvbRx27.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx27.Location = new System.Drawing.Point(179, 149);
            this.m_gvbRx27.Name = "m_gvbRx27";
            this.m_gvbRx27.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx27.TabIndex = 49;
            this.m_gvbRx27.Text = "27";
            this.m_gvbRx27.TextInputManager = null;
            this.m_gvbRx27.TopText = "None";
            this.m_gvbRx27.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx27.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx28
            // 
            this.m_gvbRx28.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx28.AvsRegistrationName = null;
            this.m_gvbRx28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx28.BottomText = "28";
            this.m_gvbRx28.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx28.Enabled = false;
            this.m_gvbRx28.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx28.Location = new System.Drawing.Point(236, 149);
            this.m_gvbRx28.Name = "m_gvbRx28";
            this.m_gvbRx28.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx28.TabIndex = 50;
            this.m_gvbRx28.Text = "28";
            this.m_gvbRx28.TextInputManager = null;
            this.m_gvbRx28.TopText = "None";
            this.m_gvbRx28.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx28.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx29
            // 
            this.m_gvbRx29.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx29.AvsRegistrationName = null;
            this.m_gvbRx29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx29.BottomText = "29";
            this.m_gvbRx29.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx29.Enabled = false;
            this.m_gvbRx29.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx29.Location = new System.Drawing.Point(293, 149);
            this.m_gvbRx29.Name = "m_gvbRx29";
            this.m_gvbRx29.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx29.TabIndex = 51;
            this.m_gvbRx29.Text = "29";
            this.m_gvbRx29.TextInputManager = null;
            this.m_gvbRx29.TopText = "None";
            this.m_gvbRx29.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx29.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx30
            // 
            this.m_gvbRx30.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx30.AvsRegistrationName = null;
            this.m_gvbRx30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx30.BottomText = "30";
            this.m_gvbRx30.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx30.Enabled = false;
            this.m_gvbRx30.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx30.Location = new System.Drawing.Point(350, 149);
            this.m_gvbRx30.Name = "m_gvbRx30";
            this.m_gvbRx30.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx30.TabIndex = 52;
            this.m_gvbRx30.Text = "30";
            this.m_gvbRx30.TextInputManager = null;
            this.m_gvbRx30.TopText = "None";
            this.m_gvbRx30.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx30.UseVisualStyleBackColor = false;
            // 
            // m_gvbRx31
            // 
            this.m_gvbRx31.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_gvbRx31.AvsRegistrationName = null;
            this.m_gvbRx31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbRx31.BottomText = "31";
            this.m_gvbRx31.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx31.Enabled = false;
            this.m_gvbRx31.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbRx31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbRx31.Location = new System.Drawing.Point(407, 149);
            this.m_gvbRx31.Name = "m_gvbRx31";
            this.m_gvbRx31.Size = new System.Drawing.Size(54, 32);
            this.m_gvbRx31.TabIndex = 53;
            this.m_gvbRx31.Text = "31";
            this.m_gvbRx31.TextInputManager = null;
            this.m_gvbRx31.TopText = "None";
            this.m_gvbRx31.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbRx31.UseVisualStyleBackColor = false;
            // 
            // gridValueButton1
            // 
            this.gridValueButton1.AvsRegistrationName = null;
            this.gridValueButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.gridValueButton1.BottomText = "1";
            this.gridValueButton1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.gridValueButton1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridValueButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.gridValueButton1.Location = new System.Drawing.Point(355, -74);
            this.gridValueButton1.Name = "gridValueButton1";
            this.gridValueButton1.Size = new System.Drawing.Size(54, 32);
            this.gridValueButton1.TabIndex = 52;
            this.gridValueButton1.Text = "1";
            this.gridValueButton1.TextInputManager = null;
            this.gridValueButton1.TopText = "Idle";
            this.gridValueButton1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridValueButton1.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx0
            // 
            this.m_gvbTx0.AvsRegistrationName = null;
            this.m_gvbTx0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx0.BottomText = "0";
            this.m_gvbTx0.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx0.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx0.Location = new System.Drawing.Point(8, 21);
            this.m_gvbTx0.Name = "m_gvbTx0";
            this.m_gvbTx0.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx0.TabIndex = 22;
            this.m_gvbTx0.Text = "0";
            this.m_gvbTx0.TextInputManager = null;
            this.m_gvbTx0.TopText = "Idle";
            this.m_gvbTx0.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx0.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx1
            // 
            this.m_gvbTx1.AvsRegistrationName = null;
            this.m_gvbTx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx1.BottomText = "1";
            this.m_gvbTx1.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx1.Location = new System.Drawing.Point(65, 21);
            this.m_gvbTx1.Name = "m_gvbTx1";
            this.m_gvbTx1.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx1.TabIndex = 23;
            this.m_gvbTx1.Text = "1";
            this.m_gvbTx1.TextInputManager = null;
            this.m_gvbTx1.TopText = "Idle";
            this.m_gvbTx1.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx1.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx2
            // 
            this.m_gvbTx2.AvsRegistrationName = null;
            this.m_gvbTx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx2.BottomText = "2";
            this.m_gvbTx2.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx2.Location = new System.Drawing.Point(122, 21);
            this.m_gvbTx2.Name = "m_gvbTx2";
            this.m_gvbTx2.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx2.TabIndex = 24;
            this.m_gvbTx2.Text = "2";
            this.m_gvbTx2.TextInputManager = null;
            this.m_gvbTx2.TopText = "Idle";
            this.m_gvbTx2.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx2.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx3
            // 
            this.m_gvbTx3.AvsRegistrationName = null;
            this.m_gvbTx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx3.BottomText = "3";
            this.m_gvbTx3.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx3.Location = new System.Drawing.Point(179, 21);
            this.m_gvbTx3.Name = "m_gvbTx3";
            this.m_gvbTx3.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx3.TabIndex = 25;
            this.m_gvbTx3.Text = "3";
            this.m_gvbTx3.TextInputManager = null;
            this.m_gvbTx3.TopText = "Idle";
            this.m_gvbTx3.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx3.UseVisualStyleBackColor = false;
            // 
            // m_cbE0Size
            // 
            this.m_cbE0Size.AvsRegistrationName = null;
            this.m_cbE0Size.DropDownHeight = 243;
            this.m_cbE0Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbE0Size.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbE0Size.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbE0Size.Location = new System.Drawing.Point(6, 31);
            this.m_cbE0Size.Name = "m_cbE0Size";
            this.m_cbE0Size.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbE0Size.ReadOnly = false;
            this.m_cbE0Size.Size = new System.Drawing.Size(142, 23);
            this.m_cbE0Size.TabIndex = 210;
            // 
            // m_cbPayloadContent
            // 
            this.m_cbPayloadContent.AvsRegistrationName = null;
            this.m_cbPayloadContent.DropDownHeight = 243;
            this.m_cbPayloadContent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPayloadContent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbPayloadContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbPayloadContent.Location = new System.Drawing.Point(6, 139);
            this.m_cbPayloadContent.Name = "m_cbPayloadContent";
            this.m_cbPayloadContent.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbPayloadContent.ReadOnly = false;
            this.m_cbPayloadContent.Size = new System.Drawing.Size(142, 23);
            this.m_cbPayloadContent.TabIndex = 214;
            // 
            // m_btnSetAll
            // 
            this.m_btnSetAll.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnSetAll.AnimationFrameDuration = 100;
            this.m_btnSetAll.AnimationOnClick = false;
            this.m_btnSetAll.AvsRegistrationName = null;
            this.m_btnSetAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSetAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSetAll.Location = new System.Drawing.Point(6, 168);
            this.m_btnSetAll.Name = "m_btnSetAll";
            this.m_btnSetAll.NumberOfAnimationFrames = 10;
            this.m_btnSetAll.RepeatKeyboardClick = false;
            this.m_btnSetAll.RepeatMouseClick = false;
            this.m_btnSetAll.Size = new System.Drawing.Size(142, 32);
            this.m_btnSetAll.TabIndex = 215;
            this.m_btnSetAll.Text = "set all";
            this.m_btnSetAll.UseVisualStyleBackColor = true;
            // 
            // m_gvbTx5
            // 
            this.m_gvbTx5.AvsRegistrationName = null;
            this.m_gvbTx5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.m_gvbTx5.BottomText = "5";
            this.m_gvbTx5.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx5.Location = new System.Drawing.Point(293, 21);
            this.m_gvbTx5.Name = "m_gvbTx5";
            this.m_gvbTx5.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx5.TabIndex = 27;
            this.m_gvbTx5.Text = "5";
            this.m_gvbTx5.TextInputManager = null;
            this.m_gvbTx5.TopText = "Tone";
            this.m_gvbTx5.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx5.UseVisualStyleBackColor = false;
            // 
            // m_lblE0Size
            // 
            this.m_lblE0Size.AvsRegistrationName = null;
            this.m_lblE0Size.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblE0Size.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblE0Size.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblE0Size.Location = new System.Drawing.Point(6, 8);
            this.m_lblE0Size.Name = "m_lblE0Size";
            this.m_lblE0Size.Size = new System.Drawing.Size(142, 23);
            this.m_lblE0Size.TabIndex = 209;
            this.m_lblE0Size.Text = "E0 Size";
            this.m_lblE0Size.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gvbTx4
            // 
            this.m_gvbTx4.AvsRegistrationName = null;
            this.m_gvbTx4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx4.BottomText = "4";
            this.m_gvbTx4.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx4.Location = new System.Drawing.Point(236, 21);
            this.m_gvbTx4.Name = "m_gvbTx4";
            this.m_gvbTx4.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx4.TabIndex = 26;
            this.m_gvbTx4.Text = "4";
            this.m_gvbTx4.TextInputManager = null;
            this.m_gvbTx4.TopText = "Idle";
            this.m_gvbTx4.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx4.UseVisualStyleBackColor = false;
            // 
            // m_cbZeroSuppressionCode
            // 
            this.m_cbZeroSuppressionCode.AvsRegistrationName = null;
            this.m_cbZeroSuppressionCode.DropDownHeight = 243;
            this.m_cbZeroSuppressionCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbZeroSuppressionCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbZeroSuppressionCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbZeroSuppressionCode.Location = new System.Drawing.Point(6, 85);
            this.m_cbZeroSuppressionCode.Name = "m_cbZeroSuppressionCode";
            this.m_cbZeroSuppressionCode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbZeroSuppressionCode.ReadOnly = false;
            this.m_cbZeroSuppressionCode.Size = new System.Drawing.Size(142, 23);
            this.m_cbZeroSuppressionCode.TabIndex = 212;
            // 
            // m_gvbTx6
            // 
            this.m_gvbTx6.AvsRegistrationName = null;
            this.m_gvbTx6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx6.BottomText = "6";
            this.m_gvbTx6.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx6.Location = new System.Drawing.Point(350, 21);
            this.m_gvbTx6.Name = "m_gvbTx6";
            this.m_gvbTx6.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx6.TabIndex = 28;
            this.m_gvbTx6.Text = "6";
            this.m_gvbTx6.TextInputManager = null;
            this.m_gvbTx6.TopText = "Idle";
            this.m_gvbTx6.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx6.UseVisualStyleBackColor = false;
            // 
            // m_lblZeroSuppressionCode
            // 
            this.m_lblZeroSuppressionCode.AvsRegistrationName = null;
            this.m_lblZeroSuppressionCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblZeroSuppressionCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblZeroSuppressionCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblZeroSuppressionCode.Location = new System.Drawing.Point(6, 62);
            this.m_lblZeroSuppressionCode.Name = "m_lblZeroSuppressionCode";
            this.m_lblZeroSuppressionCode.Size = new System.Drawing.Size(142, 23);
            this.m_lblZeroSuppressionCode.TabIndex = 211;
            this.m_lblZeroSuppressionCode.Text = "Zero Code Suppression";
            this.m_lblZeroSuppressionCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gvbTx7
            // 
            this.m_gvbTx7.AvsRegistrationName = null;
            this.m_gvbTx7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(188)))), ((int)(((byte)(239)))));
            this.m_gvbTx7.BottomText = "7";
            this.m_gvbTx7.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx7.Location = new System.Drawing.Point(407, 21);
            this.m_gvbTx7.Name = "m_gvbTx7";
            this.m_gvbTx7.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx7.TabIndex = 29;
            this.m_gvbTx7.Text = "7";
            this.m_gvbTx7.TextInputManager = null;
            this.m_gvbTx7.TopText = "Pattern";
            this.m_gvbTx7.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx7.UseVisualStyleBackColor = false;
            // 
            // m_lblPayloadContent
            // 
            this.m_lblPayloadContent.AvsRegistrationName = null;
            this.m_lblPayloadContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPayloadContent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPayloadContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPayloadContent.Location = new System.Drawing.Point(6, 116);
            this.m_lblPayloadContent.Name = "m_lblPayloadContent";
            this.m_lblPayloadContent.Size = new System.Drawing.Size(142, 23);
            this.m_lblPayloadContent.TabIndex = 213;
            this.m_lblPayloadContent.Text = "Payload Content";
            this.m_lblPayloadContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gvbTx8
            // 
            this.m_gvbTx8.AvsRegistrationName = null;
            this.m_gvbTx8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx8.BottomText = "8";
            this.m_gvbTx8.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx8.Location = new System.Drawing.Point(8, 56);
            this.m_gvbTx8.Name = "m_gvbTx8";
            this.m_gvbTx8.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx8.TabIndex = 30;
            this.m_gvbTx8.Text = "8";
            this.m_gvbTx8.TextInputManager = null;
            this.m_gvbTx8.TopText = "Idle";
            this.m_gvbTx8.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx8.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx9
            // 
            this.m_gvbTx9.AvsRegistrationName = null;
            this.m_gvbTx9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx9.BottomText = "9";
            this.m_gvbTx9.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx9.Location = new System.Drawing.Point(65, 56);
            this.m_gvbTx9.Name = "m_gvbTx9";
            this.m_gvbTx9.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx9.TabIndex = 31;
            this.m_gvbTx9.Text = "9";
            this.m_gvbTx9.TextInputManager = null;
            this.m_gvbTx9.TopText = "Idle";
            this.m_gvbTx9.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx9.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx10
            // 
            this.m_gvbTx10.AvsRegistrationName = null;
            this.m_gvbTx10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(188)))), ((int)(((byte)(239)))));
            this.m_gvbTx10.BottomText = "10";
            this.m_gvbTx10.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx10.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx10.Location = new System.Drawing.Point(122, 56);
            this.m_gvbTx10.Name = "m_gvbTx10";
            this.m_gvbTx10.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx10.TabIndex = 32;
            this.m_gvbTx10.Text = "10";
            this.m_gvbTx10.TextInputManager = null;
            this.m_gvbTx10.TopText = "Pattern";
            this.m_gvbTx10.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx10.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx11
            // 
            this.m_gvbTx11.AvsRegistrationName = null;
            this.m_gvbTx11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.m_gvbTx11.BottomText = "11";
            this.m_gvbTx11.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx11.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx11.Location = new System.Drawing.Point(179, 56);
            this.m_gvbTx11.Name = "m_gvbTx11";
            this.m_gvbTx11.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx11.TabIndex = 33;
            this.m_gvbTx11.Text = "11";
            this.m_gvbTx11.TextInputManager = null;
            this.m_gvbTx11.TopText = "Tone";
            this.m_gvbTx11.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx11.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx12
            // 
            this.m_gvbTx12.AvsRegistrationName = null;
            this.m_gvbTx12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx12.BottomText = "12";
            this.m_gvbTx12.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx12.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx12.Location = new System.Drawing.Point(236, 56);
            this.m_gvbTx12.Name = "m_gvbTx12";
            this.m_gvbTx12.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx12.TabIndex = 34;
            this.m_gvbTx12.Text = "12";
            this.m_gvbTx12.TextInputManager = null;
            this.m_gvbTx12.TopText = "Idle";
            this.m_gvbTx12.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx12.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx13
            // 
            this.m_gvbTx13.AvsRegistrationName = null;
            this.m_gvbTx13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx13.BottomText = "13";
            this.m_gvbTx13.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx13.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx13.Location = new System.Drawing.Point(293, 56);
            this.m_gvbTx13.Name = "m_gvbTx13";
            this.m_gvbTx13.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx13.TabIndex = 35;
            this.m_gvbTx13.Text = "13";
            this.m_gvbTx13.TextInputManager = null;
            this.m_gvbTx13.TopText = "Idle";
            this.m_gvbTx13.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx13.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx14
            // 
            this.m_gvbTx14.AvsRegistrationName = null;
            this.m_gvbTx14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx14.BottomText = "14";
            this.m_gvbTx14.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx14.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx14.Location = new System.Drawing.Point(350, 56);
            this.m_gvbTx14.Name = "m_gvbTx14";
            this.m_gvbTx14.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx14.TabIndex = 36;
            this.m_gvbTx14.Text = "14";
            this.m_gvbTx14.TextInputManager = null;
            this.m_gvbTx14.TopText = "Idle";
            this.m_gvbTx14.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx14.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx15
            // 
            this.m_gvbTx15.AvsRegistrationName = null;
            this.m_gvbTx15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx15.BottomText = "15";
            this.m_gvbTx15.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx15.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx15.Location = new System.Drawing.Point(407, 56);
            this.m_gvbTx15.Name = "m_gvbTx15";
            this.m_gvbTx15.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx15.TabIndex = 37;
            this.m_gvbTx15.Text = "15";
            this.m_gvbTx15.TextInputManager = null;
            this.m_gvbTx15.TopText = "Idle";
            this.m_gvbTx15.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx15.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx16
            // 
            this.m_gvbTx16.AvsRegistrationName = null;
            this.m_gvbTx16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx16.BottomText = "16";
            this.m_gvbTx16.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx16.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx16.Location = new System.Drawing.Point(8, 91);
            this.m_gvbTx16.Name = "m_gvbTx16";
            this.m_gvbTx16.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx16.TabIndex = 38;
            this.m_gvbTx16.Text = "16";
            this.m_gvbTx16.TextInputManager = null;
            this.m_gvbTx16.TopText = "Idle";
            this.m_gvbTx16.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx16.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx26
            // 
            this.m_gvbTx26.AvsRegistrationName = null;
            this.m_gvbTx26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx26.BottomText = "26";
            this.m_gvbTx26.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx26.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx26.Location = new System.Drawing.Point(122, 126);
            this.m_gvbTx26.Name = "m_gvbTx26";
            this.m_gvbTx26.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx26.TabIndex = 48;
            this.m_gvbTx26.Text = "26";
            this.m_gvbTx26.TextInputManager = null;
            this.m_gvbTx26.TopText = "Idle";
            this.m_gvbTx26.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx26.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx17
            // 
            this.m_gvbTx17.AvsRegistrationName = null;
            this.m_gvbTx17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(188)))), ((int)(((byte)(239)))));
            this.m_gvbTx17.BottomText = "17";
            this.m_gvbTx17.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx17.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx17.Location = new System.Drawing.Point(65, 91);
            this.m_gvbTx17.Name = "m_gvbTx17";
            this.m_gvbTx17.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx17.TabIndex = 39;
            this.m_gvbTx17.Text = "17";
            this.m_gvbTx17.TextInputManager = null;
            this.m_gvbTx17.TopText = "Pattern";
            this.m_gvbTx17.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx17.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx18
            // 
            this.m_gvbTx18.AvsRegistrationName = null;
            this.m_gvbTx18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx18.BottomText = "18";
            this.m_gvbTx18.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx18.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx18.Location = new System.Drawing.Point(122, 91);
            this.m_gvbTx18.Name = "m_gvbTx18";
            this.m_gvbTx18.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx18.TabIndex = 40;
            this.m_gvbTx18.Text = "18";
            this.m_gvbTx18.TextInputManager = null;
            this.m_gvbTx18.TopText = "Idle";
            this.m_gvbTx18.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx18.UseVisualStyleBackColor = false;
            // 
            // m_gbTx
            // 
            this.m_gbTx.AvsRegistrationName = null;
            this.m_gbTx.Controls.Add(this.m_tbIdle);
            this.m_gbTx.Controls.Add(this.m_checkBoxBinary);
            this.m_gbTx.Controls.Add(this.m_lblIdle);
            this.m_gbTx.Controls.Add(this.m_cbToneHz);
            this.m_gbTx.Controls.Add(this.m_lblToneHz);
            this.m_gbTx.Controls.Add(this.m_gvbTx0);
            this.m_gbTx.Controls.Add(this.m_gvbTx1);
            this.m_gbTx.Controls.Add(this.m_gvbTx2);
            this.m_gbTx.Controls.Add(this.m_gvbTx3);
            this.m_gbTx.Controls.Add(this.m_gvbTx4);
            this.m_gbTx.Controls.Add(this.m_gvbTx5);
            this.m_gbTx.Controls.Add(this.m_gvbTx6);
            this.m_gbTx.Controls.Add(this.m_gvbTx7);
            this.m_gbTx.Controls.Add(this.m_gvbTx8);
            this.m_gbTx.Controls.Add(this.m_gvbTx9);
            this.m_gbTx.Controls.Add(this.m_gvbTx10);
            this.m_gbTx.Controls.Add(this.m_gvbTx11);
            this.m_gbTx.Controls.Add(this.m_gvbTx12);
            this.m_gbTx.Controls.Add(this.m_gvbTx13);
            this.m_gbTx.Controls.Add(this.m_gvbTx14);
            this.m_gbTx.Controls.Add(this.m_gvbTx15);
            this.m_gbTx.Controls.Add(this.m_gvbTx16);
            this.m_gbTx.Controls.Add(this.m_gvbTx17);
            this.m_gbTx.Controls.Add(this.m_gvbTx18);
            this.m_gbTx.Controls.Add(this.m_gvbTx19);
            this.m_gbTx.Controls.Add(this.m_gvbTx20);
            this.m_gbTx.Controls.Add(this.m_gvbTx21);
            this.m_gbTx.Controls.Add(this.m_gvbTx22);
            this.m_gbTx.Controls.Add(this.m_gvbTx23);
            this.m_gbTx.Controls.Add(this.m_gvbTx24);
            this.m_gbTx.Controls.Add(this.m_gvbTx25);
            this.m_gbTx.Controls.Add(this.m_gvbTx26);
            this.m_gbTx.Controls.Add(this.m_gvbTx27);
            this.m_gbTx.Controls.Add(this.m_gvbTx28);
            this.m_gbTx.Controls.Add(this.m_gvbTx29);
            this.m_gbTx.Controls.Add(this.m_gvbTx30);
            this.m_gbTx.Controls.Add(this.m_gvbTx31);
            this.m_gbTx.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTx.Location = new System.Drawing.Point(158, 9);
            this.m_gbTx.Name = "m_gbTx";
            this.m_gbTx.Size = new System.Drawing.Size(466, 192);
            this.m_gbTx.TabIndex = 207;
            this.m_gbTx.TabStop = false;
            this.m_gbTx.Text = "tX";
            // 
            // m_tbIdle
            // 
            this.m_tbIdle.AvsRegistrationName = null;
            this.m_tbIdle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbIdle.Location = new System.Drawing.Point(265, 164);
            this.m_tbIdle.Name = "m_tbIdle";
            this.m_tbIdle.Size = new System.Drawing.Size(82, 22);
            this.m_tbIdle.TabIndex = 202;
            this.m_tbIdle.Text = "7F";
            this.m_tbIdle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbIdle.TextInputManager = null;
            // 
            // m_checkBoxBinary
            // 
            this.m_checkBoxBinary.AvsRegistrationName = null;
            this.m_checkBoxBinary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_checkBoxBinary.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_checkBoxBinary.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_checkBoxBinary.Location = new System.Drawing.Point(355, 161);
            this.m_checkBoxBinary.Name = "m_checkBoxBinary";
            this.m_checkBoxBinary.PaintSelection = false;
            this.m_checkBoxBinary.Size = new System.Drawing.Size(73, 29);
            this.m_checkBoxBinary.TabIndex = 203;
            this.m_checkBoxBinary.Text = "[Binary]";
            this.m_checkBoxBinary.UseVisualStyleBackColor = true;
            // 
            // m_lblIdle
            // 
            this.m_lblIdle.AvsRegistrationName = null;
            this.m_lblIdle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblIdle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblIdle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblIdle.Location = new System.Drawing.Point(204, 166);
            this.m_lblIdle.Name = "m_lblIdle";
            this.m_lblIdle.Size = new System.Drawing.Size(58, 14);
            this.m_lblIdle.TabIndex = 201;
            this.m_lblIdle.Text = "[Idle]";
            this.m_lblIdle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_cbToneHz
            // 
            this.m_cbToneHz.AvsRegistrationName = null;
            this.m_cbToneHz.DropDownHeight = 243;
            this.m_cbToneHz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbToneHz.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbToneHz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbToneHz.Location = new System.Drawing.Point(92, 163);
            this.m_cbToneHz.Name = "m_cbToneHz";
            this.m_cbToneHz.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbToneHz.ReadOnly = false;
            this.m_cbToneHz.Size = new System.Drawing.Size(111, 23);
            this.m_cbToneHz.TabIndex = 200;
            // 
            // m_lblToneHz
            // 
            this.m_lblToneHz.AvsRegistrationName = null;
            this.m_lblToneHz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblToneHz.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblToneHz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblToneHz.Location = new System.Drawing.Point(8, 167);
            this.m_lblToneHz.Name = "m_lblToneHz";
            this.m_lblToneHz.Size = new System.Drawing.Size(78, 14);
            this.m_lblToneHz.TabIndex = 199;
            this.m_lblToneHz.Text = "[Tone (Hz)]";
            this.m_lblToneHz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_gvbTx19
            // 
            this.m_gvbTx19.AvsRegistrationName = null;
            this.m_gvbTx19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx19.BottomText = "19";
            this.m_gvbTx19.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx19.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx19.Location = new System.Drawing.Point(179, 91);
            this.m_gvbTx19.Name = "m_gvbTx19";
            this.m_gvbTx19.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx19.TabIndex = 41;
            this.m_gvbTx19.Text = "19";
            this.m_gvbTx19.TextInputManager = null;
            this.m_gvbTx19.TopText = "Idle";
            this.m_gvbTx19.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx19.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx20
            // 
            this.m_gvbTx20.AvsRegistrationName = null;
            this.m_gvbTx20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx20.BottomText = "20";
            this.m_gvbTx20.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx20.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx20.Location = new System.Drawing.Point(236, 91);
            this.m_gvbTx20.Name = "m_gvbTx20";
            this.m_gvbTx20.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx20.TabIndex = 42;
            this.m_gvbTx20.Text = "20";
            this.m_gvbTx20.TextInputManager = null;
            this.m_gvbTx20.TopText = "Idle";
            this.m_gvbTx20.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx20.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx21
            // 
            this.m_gvbTx21.AvsRegistrationName = null;
            this.m_gvbTx21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.m_gvbTx21.BottomText = "21";
            this.m_gvbTx21.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx21.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx21.Location = new System.Drawing.Point(293, 91);
            this.m_gvbTx21.Name = "m_gvbTx21";
            this.m_gvbTx21.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx21.TabIndex = 43;
            this.m_gvbTx21.Text = "21";
            this.m_gvbTx21.TextInputManager = null;
            this.m_gvbTx21.TopText = "Tone";
            this.m_gvbTx21.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx21.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx22
            // 
            this.m_gvbTx22.AvsRegistrationName = null;
            this.m_gvbTx22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx22.BottomText = "22";
            this.m_gvbTx22.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx22.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx22.Location = new System.Drawing.Point(350, 91);
            this.m_gvbTx22.Name = "m_gvbTx22";
            this.m_gvbTx22.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx22.TabIndex = 44;
            this.m_gvbTx22.Text = "22";
            this.m_gvbTx22.TextInputManager = null;
            this.m_gvbTx22.TopText = "Idle";
            this.m_gvbTx22.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx22.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx23
            // 
            this.m_gvbTx23.AvsRegistrationName = null;
            this.m_gvbTx23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx23.BottomText = "23";
            this.m_gvbTx23.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx23.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx23.Location = new System.Drawing.Point(407, 91);
            this.m_gvbTx23.Name = "m_gvbTx23";
            this.m_gvbTx23.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx23.TabIndex = 45;
            this.m_gvbTx23.Text = "23";
            this.m_gvbTx23.TextInputManager = null;
            this.m_gvbTx23.TopText = "Idle";
            this.m_gvbTx23.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx23.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx24
            // 
            this.m_gvbTx24.AvsRegistrationName = null;
            this.m_gvbTx24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx24.BottomText = "24";
            this.m_gvbTx24.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx24.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx24.Location = new System.Drawing.Point(8, 126);
            this.m_gvbTx24.Name = "m_gvbTx24";
            this.m_gvbTx24.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx24.TabIndex = 46;
            this.m_gvbTx24.Text = "24";
            this.m_gvbTx24.TextInputManager = null;
            this.m_gvbTx24.TopText = "Idle";
            this.m_gvbTx24.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx24.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx25
            // 
            this.m_gvbTx25.AvsRegistrationName = null;
            this.m_gvbTx25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx25.BottomText = "25";
            this.m_gvbTx25.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx25.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx25.Location = new System.Drawing.Point(65, 126);
            this.m_gvbTx25.Name = "m_gvbTx25";
            this.m_gvbTx25.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx25.TabIndex = 47;
            this.m_gvbTx25.Text = "25";
            this.m_gvbTx25.TextInputManager = null;
            this.m_gvbTx25.TopText = "Idle";
            this.m_gvbTx25.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx25.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx27
            // 
            this.m_gvbTx27.AvsRegistrationName = null;
            this.m_gvbTx27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx27.BottomText = "27";
            this.m_gvbTx27.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx27.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx27.Location = new System.Drawing.Point(179, 126);
            this.m_gvbTx27.Name = "m_gvbTx27";
            this.m_gvbTx27.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx27.TabIndex = 49;
            this.m_gvbTx27.Text = "27";
            this.m_gvbTx27.TextInputManager = null;
            this.m_gvbTx27.TopText = "Idle";
            this.m_gvbTx27.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx27.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx28
            // 
            this.m_gvbTx28.AvsRegistrationName = null;
            this.m_gvbTx28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx28.BottomText = "28";
            this.m_gvbTx28.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx28.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx28.Location = new System.Drawing.Point(236, 126);
            this.m_gvbTx28.Name = "m_gvbTx28";
            this.m_gvbTx28.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx28.TabIndex = 50;
            this.m_gvbTx28.Text = "28";
            this.m_gvbTx28.TextInputManager = null;
            this.m_gvbTx28.TopText = "Idle";
            this.m_gvbTx28.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx28.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx29
            // 
            this.m_gvbTx29.AvsRegistrationName = null;
            this.m_gvbTx29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.m_gvbTx29.BottomText = "29";
            this.m_gvbTx29.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx29.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx29.Location = new System.Drawing.Point(293, 126);
            this.m_gvbTx29.Name = "m_gvbTx29";
            this.m_gvbTx29.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx29.TabIndex = 51;
            this.m_gvbTx29.Text = "29";
            this.m_gvbTx29.TextInputManager = null;
            this.m_gvbTx29.TopText = "Idle";
            this.m_gvbTx29.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx29.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx30
            // 
            this.m_gvbTx30.AvsRegistrationName = null;
            this.m_gvbTx30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbTx30.BottomText = "30";
            this.m_gvbTx30.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx30.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx30.Location = new System.Drawing.Point(350, 126);
            this.m_gvbTx30.Name = "m_gvbTx30";
            this.m_gvbTx30.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx30.TabIndex = 52;
            this.m_gvbTx30.Text = "30";
            this.m_gvbTx30.TextInputManager = null;
            this.m_gvbTx30.TopText = "Idle";
            this.m_gvbTx30.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx30.UseVisualStyleBackColor = false;
            // 
            // m_gvbTx31
            // 
            this.m_gvbTx31.AvsRegistrationName = null;
            this.m_gvbTx31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(241)))), ((int)(((byte)(249)))));
            this.m_gvbTx31.BottomText = "31";
            this.m_gvbTx31.BottomTextFont = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx31.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gvbTx31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_gvbTx31.Location = new System.Drawing.Point(407, 126);
            this.m_gvbTx31.Name = "m_gvbTx31";
            this.m_gvbTx31.Size = new System.Drawing.Size(54, 32);
            this.m_gvbTx31.TabIndex = 53;
            this.m_gvbTx31.Text = "31";
            this.m_gvbTx31.TextInputManager = null;
            this.m_gvbTx31.TopText = "Idle";
            this.m_gvbTx31.TopTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gvbTx31.UseVisualStyleBackColor = false;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClose.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnClose.AnimationFrameDuration = 100;
            this.m_btnClose.AnimationOnClick = false;
            this.m_btnClose.AvsRegistrationName = null;
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnClose.Location = new System.Drawing.Point(531, 397);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.NumberOfAnimationFrames = 10;
            this.m_btnClose.RepeatKeyboardClick = false;
            this.m_btnClose.RepeatMouseClick = false;
            this.m_btnClose.Size = new System.Drawing.Size(93, 32);
            this.m_btnClose.TabIndex = 216;
            this.m_btnClose.Text = "[Close]";
            this.m_btnClose.UseVisualStyleBackColor = true;
            // 
            // m_lblChannelMismatch
            // 
            this.m_lblChannelMismatch.AvsRegistrationName = null;
            this.m_lblChannelMismatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblChannelMismatch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblChannelMismatch.ForeColor = System.Drawing.Color.Red;
            this.m_lblChannelMismatch.Location = new System.Drawing.Point(6, 293);
            this.m_lblChannelMismatch.Name = "m_lblChannelMismatch";
            this.m_lblChannelMismatch.Size = new System.Drawing.Size(142, 23);
            this.m_lblChannelMismatch.TabIndex = 217;
            this.m_lblChannelMismatch.Text = "Channel Mismatch!";
            this.m_lblChannelMismatch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblChannelMismatch.Visible = false;
            // 
            // m_pbWarningSymbol
            // 
            this.m_pbWarningSymbol.Image = global::Ralsanex.Protocol.Client.DsnPdh.Properties.Resources.SymbolWarning32x32;
            this.m_pbWarningSymbol.Location = new System.Drawing.Point(61, 258);
            this.m_pbWarningSymbol.Name = "m_pbWarningSymbol";
            this.m_pbWarningSymbol.Size = new System.Drawing.Size(32, 32);
            this.m_pbWarningSymbol.TabIndex = 218;
            this.m_pbWarningSymbol.TabStop = false;
            this.m_pbWarningSymbol.Visible = false;
            // 
            // m_helpButton
            // 
            this.m_helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_helpButton.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_helpButton.AnimationFrameDuration = 100;
            this.m_helpButton.AnimationOnClick = false;
            this.m_helpButton.AvsRegistrationName = null;
            this.m_helpButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_helpButton.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(55)))), ((int)(((byte)(124)))));
            this.m_helpButton.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_helpButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_helpButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_helpButton.Image = ((System.Drawing.Image)(resources.GetObject("m_helpButton.Image")));
            this.m_helpButton.Location = new System.Drawing.Point(6, 397);
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpButton.NumberOfAnimationFrames = 10;
            this.m_helpButton.RepeatKeyboardClick = false;
            this.m_helpButton.RepeatMouseClick = false;
            this.m_helpButton.Size = new System.Drawing.Size(32, 32);
            this.m_helpButton.TabIndex = 219;
            this.m_helpButton.UseVisualStyleBackColor = true;
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // E0FractionalConfigurationPopup
            // 
            this.AcceptButton = this.m_btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.ClientSize = new System.Drawing.Size(630, 435);
            this.Name = "E0FractionalConfigurationPopup";
            this.Text = "E0FractionalConfigurationPopup";
            this.NavigableControls.ResumeLayout(false);
            this.m_gbRx.ResumeLayout(false);
            this.m_gbTx.ResumeLayout(false);
            this.m_gbTx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarningSymbol)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
