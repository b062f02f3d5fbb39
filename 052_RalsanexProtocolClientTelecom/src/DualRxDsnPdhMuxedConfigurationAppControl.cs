/*
 * Switches a muxed DSn/PDH configuration panel between a primary-only view and one with secondary
 * framing/channel and fractional controls, then lays the visible controls out left to right. The
 * framework calls OnWrapControlsInViewItems to expose the designer controls as view items through
 * the public properties, and OnUnwrapControlsFromViewItems to release them. UpdateLayout takes a
 * mapping type and turns it into two flags. ResizeLayout reads those flags to set visibility,
 * place each column 5 pixels after the one before it, and size the group box and the control to
 * fit.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class DualRxDsnPdhMuxedConfigurationAppControl : ApplicationControl, IDualRxDSnPDHMuxedAppControlView
    {
        /// <summary>
        /// Shows or hides the secondary framing and channel controls. Written only by UpdateLayout
        /// and read by ResizeLayout.
        /// </summary>
        private bool m_secondaryMappingPresent = false;
        /// <summary>
        /// Shows or hides the fractional checkbox, the payload text box and the fractional config
        /// button. It is written and read the same way as the secondary flag.
        /// </summary>
        private bool m_ds0E0Present = false;

        public DualRxDsnPdhMuxedConfigurationAppControl()
            : base()
        {            
            InitializeComponent();
        } //constructor
        
        /// <summary>
        /// Each designer control is wrapped by the factory kind that matches its role: text items
        /// for labels, list items for combo boxes, text-entry items for text boxes. The group box
        /// becomes MappingLabel, a text item.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            MappingLabel = applicationUIFactory.CreateTextViewItem(m_gbxMuxedConfig);
            PrimaryLineCodingLabel = applicationUIFactory.CreateTextViewItem(m_lblPrimaryLineCoding);
            PrimaryLineCoding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxPrimaryLineCodingEntry);

            PrimaryFramingLabel = applicationUIFactory.CreateTextViewItem(m_lblPrimaryFraming);
            PrimaryFraming = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxPrimaryFraming);

            ChannelEntryRxLabel = applicationUIFactory.CreateTextViewItem(m_lblSecondaryChannel);
            ChannelEntryRx = applicationUIFactory.CreateXTextViewItem(m_txtSecondaryChannelEntry);

            SecondaryFramingLabel = applicationUIFactory.CreateTextViewItem(m_lblSecondaryFraming);
            SecondaryFraming = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxSecondaryFraming);
 
            // The fractional checkbox is wrapped twice: once as a text item for its caption and
            // once as a boolean item for its checked state.
            FractionalStatusLabel = applicationUIFactory.CreateTextViewItem(m_chkFractionalStatus);
            FractionalStatus = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkFractionalStatus);

            ChannelPayloadContent = applicationUIFactory.CreateXTextViewItem(m_txtChannelPayloadContent);
            FractionalConfig = applicationUIFactory.CreateXButtonButtonViewItem(m_btuFractionalConfig);
        }

        /// <summary>
        /// Sets all 13 view-item properties back to null, reversing the wrap step.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            MappingLabel = null;
            PrimaryLineCodingLabel = null;
            PrimaryLineCoding = null;
            PrimaryFramingLabel = null;
            PrimaryFraming = null;
            ChannelEntryRxLabel = null;
            ChannelEntryRx = null;
            SecondaryFramingLabel = null;
            SecondaryFraming = null;
            FractionalStatusLabel = null;
            FractionalStatus = null;
            ChannelPayloadContent = null;
            FractionalConfig = null;
        }

        /// <summary>
        /// Like every view-item property below, this has a private setter and is assigned only by
        /// the wrap and unwrap overrides.
        /// </summary>
        public ITextViewItem FractionalStatusLabel
        {
            get;
            private set;
        }

        public IBooleanViewItem FractionalStatus
        {
            get;
            private set;
        }

        public IButtonViewItem FractionalConfig
        {
            get;
            private set;
        }

        public ITextViewItem MappingLabel
        {
            get;
            private set;
        }

        public ITextViewItem PrimaryLineCodingLabel
        {
            get;
            private set;
        }

        public IListViewItem PrimaryLineCoding
        {
            get;
            private set;
        }

        public ITextViewItem PrimaryFramingLabel
        {
            get;
            private set;
        }

        public IListViewItem PrimaryFraming
        {
            get;
            private set;
        }

        public ITextViewItem ChannelPayloadContent
        {
            get;
            private set;
        }

        public ITextViewItem ChannelEntryRxLabel
        {
            get;
            private set;
        }

        public ITextViewItem SecondaryFramingLabel
        {
            get;
            private set;
        }

        public IListViewItem SecondaryFraming
        {
            get;
            private set;
        }

        public ITextViewItem ChannelEntryRx
        {
            get;
            private set;
        }   

        /// <summary>
        /// Resets the label positions, sets both flags from the mapping, then recomputes the
        /// layout. For example, Ds1 gives no secondary column but does show the fractional
        /// controls. A mapping value with no case leaves the flags as the previous call set them.
        /// </summary>
        public void UpdateLayout(DsnPdhMapping mappingType)
        {
            ResetComponentsToDefault();

            // Ds3Ds1 and Ds3E1 set the same flags, so both produce the same layout.
            switch(mappingType)
            {
                case DsnPdhMapping.Ds3Ds1:
                    m_secondaryMappingPresent = true;
                    m_ds0E0Present = true;
                    break;
                case DsnPdhMapping.Ds3E1:
                    m_secondaryMappingPresent = true;
                    m_ds0E0Present = true;
                    break;
                case DsnPdhMapping.Ds3:
                    m_secondaryMappingPresent = false;
                    m_ds0E0Present = false;
                    break;
                case DsnPdhMapping.Ds1:
                    m_secondaryMappingPresent = false;
                    m_ds0E0Present = true;
                    break;
            }

            ResizeLayout();           
        }

        /// <summary>
        /// Puts the two primary labels back at fixed points, so each later Left calculation starts
        /// from the same origin.
        /// </summary>
        private void ResetComponentsToDefault()
        {
            m_lblPrimaryLineCoding.Location = new Point(3, 19);
            m_lblPrimaryFraming.Location = new Point(3, 45);
        }

        /// <summary>
        /// Visibility is set first. Then every Left position is derived from the Right edge of the
        /// control before it, with a 5-pixel gap.
        /// </summary>
        private void ResizeLayout()
        {
            if (m_secondaryMappingPresent)
            {
                m_lblSecondaryFraming.Visible = true;
                m_lblSecondaryChannel.Visible = true;
                m_txtSecondaryChannelEntry.Visible = true;
                m_cbxSecondaryFraming.Visible = true;
            }
            else
            {
                m_lblSecondaryFraming.Visible = false;
                m_lblSecondaryChannel.Visible = false;
                m_txtSecondaryChannelEntry.Visible = false;
                m_cbxSecondaryFraming.Visible = false;
            }

            if (m_ds0E0Present)
            {
                m_chkFractionalStatus.Visible = true;
                m_txtChannelPayloadContent.Visible = true;
                m_btuFractionalConfig.Visible = true;
            }
            else
            {
                m_chkFractionalStatus.Visible = false;
                m_txtChannelPayloadContent.Visible = false;
                m_btuFractionalConfig.Visible = false;
            }

            // Both primary combo boxes are placed after the line-coding label, so the framing
            // combo box lines up under the line-coding one.
            m_cbxPrimaryLineCodingEntry.Left = m_lblPrimaryLineCoding.Right + 5;
            m_cbxPrimaryFraming.Left = m_lblPrimaryLineCoding.Right + 5;

            // The secondary column is positioned even when it is hidden, and it follows the
            // primary combo boxes.
            m_lblSecondaryChannel.Left = m_cbxPrimaryLineCodingEntry.Right + 5;
            m_lblSecondaryFraming.Left = m_cbxPrimaryLineCodingEntry.Right + 5;

            m_txtSecondaryChannelEntry.Left = m_lblSecondaryChannel.Right + 5;
            m_cbxSecondaryFraming.Left = m_lblSecondaryChannel.Right + 5;
            
            // With no secondary column, the fractional controls follow the primary combo box. For
            // example, if the line-coding label ends at 80, the combo box starts at 85, and if
            // that combo box ends at 205, the checkbox starts at 210.
            if (!m_secondaryMappingPresent && m_ds0E0Present)
            {
                m_chkFractionalStatus.Left = m_cbxPrimaryLineCodingEntry.Right + 5;
                m_txtChannelPayloadContent.Left = m_chkFractionalStatus.Right + 5;
                m_btuFractionalConfig.Left = m_txtChannelPayloadContent.Right + 5;

                // The group box ends 5 pixels after the last visible control.
                m_gbxMuxedConfig.Width = m_btuFractionalConfig.Right + 5;
            }
            else if (!m_secondaryMappingPresent && !m_ds0E0Present)
            {
                // With only the primary column visible, the group box ends after the primary
                // framing combo box.
                m_gbxMuxedConfig.Width = m_cbxPrimaryFraming.Right + 5;
            }
            else if (m_secondaryMappingPresent && m_ds0E0Present)
            {
                // When the secondary column is visible, the fractional controls are placed after
                // the secondary framing combo box instead.
                m_chkFractionalStatus.Left = m_cbxSecondaryFraming.Right + 5;
                m_txtChannelPayloadContent.Left = m_chkFractionalStatus.Right + 5;
                m_btuFractionalConfig.Left = m_txtChannelPayloadContent.Right + 5;

                m_gbxMuxedConfig.Width = m_btuFractionalConfig.Right + 5;
            }

            // The control is 10 pixels wider than the group box, which leaves a margin around it.
            this.Width = m_gbxMuxedConfig.Width + 10;
        }
    }
}
