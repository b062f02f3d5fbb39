/*
 * Shows the muxed PDH channel configuration controls inside one group box and exposes them to
 * presenters as view items. OnWrapControlsInViewItems creates the view items from the designer
 * controls and OnUnwrapControlsFromViewItems clears them, so the properties hold values only
 * between those two calls. UpdateLayout adapts the box to a mapping type: it restores the controls
 * to a default state, hides and moves controls for the chosen mapping, then resizes the group box
 * to the rows still visible.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class ThroughDsnPdhMuxedConfigurationAppControl : ApplicationControl, IThroughDSnPDHMuxedAppControlView, IDsnPdhMuxedAppControlView, IApplicationViewContent
    {
        public ThroughDsnPdhMuxedConfigurationAppControl()
        {
            InitializeComponent();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // MappingLabel wraps the group box itself, so its text is the box caption.
            MappingLabel = applicationUIFactory.CreateTextViewItem(m_gbxMuxedConfig);
            ChannelLabel = applicationUIFactory.CreateTextViewItem(m_lblChannel);
            ChannelEntry = applicationUIFactory.CreateXTextViewItem(m_txtChannelEntry);
            FramingLabel = applicationUIFactory.CreateTextViewItem(m_lblFraming);
            Framing = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxFraming);
            ChannelPayloadContent = applicationUIFactory.CreateXTextViewItem(m_txtChannelPayloadContent);
            // The DS0 check box is wrapped twice: as text for its caption and as a boolean for its
            // checked state.
            FractionalStatusLabel = applicationUIFactory.CreateTextViewItem(m_chkFractionalStatus);
            FractionalStatus = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkFractionalStatus);
            FractionalConfig = applicationUIFactory.CreateXButtonButtonViewItem(m_btuFractionalConfig);
        }

        /// <summary>
        /// Releases every view item; the properties read null until the next wrap.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            MappingLabel = null;
            ChannelLabel = null;
            ChannelEntry = null;
            FramingLabel = null;
            Framing = null;
            ChannelPayloadContent = null;
            FractionalStatusLabel = null;
            FractionalStatus = null;
            FractionalConfig = null;
        }

        public ITextViewItem ChannelLabel
        {
            get;
            private set;
        }

        public ITextViewItem ChannelEntry
        {
            get;
            private set;
        }
        
        public ITextViewItem MappingLabel
        {
            get;
            private set;
        }

        public ITextViewItem FramingLabel
        {
            get;
            private set;
        }

        public IListViewItem Framing
        {
            get;
            private set;
        }

        public ITextViewItem ChannelPayloadContent
        {
            get;
            private set;
        }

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

        public void UpdateLayout(DsnPdhMapping mappingType)
        {
            // Resetting first lets UpdateLayout run again with another mapping; without it,
            // controls hidden or moved for an earlier mapping would stay that way.
            ResetComponentsToDefault();

            switch (mappingType)
            {
                // E1 drops the channel and framing rows and shifts the DS0 check box, payload text
                // and modify button left to x = 9, 60 and 166.
                case DsnPdhMapping.E1:
                    {
                        m_lblChannel.Visible = false;
                        m_lblFraming.Visible = false;
                        m_txtChannelEntry.Visible = false;
                        m_cbxFraming.Visible = false;

                        m_chkFractionalStatus.Location = new System.Drawing.Point(9, 19);
                        m_txtChannelPayloadContent.Location = new System.Drawing.Point(60, 19);
                        m_btuFractionalConfig.Location = new System.Drawing.Point(166, 19);

                        break;
                    }
                // E3 keeps channel and framing but hides the fractional controls.
                case DsnPdhMapping.E3:
                    {
                        m_chkFractionalStatus.Visible = false;
                        m_btuFractionalConfig.Visible = false;
                        m_txtChannelPayloadContent.Visible = false;

                        break;
                    }
                // Ds1 gets the same layout as E1; a mapping without a case keeps the full default
                // layout from the reset.
                case DsnPdhMapping.Ds1:
                    {
                        m_lblChannel.Visible = false;
                        m_lblFraming.Visible = false;
                        m_txtChannelEntry.Visible = false;
                        m_cbxFraming.Visible = false;

                        m_chkFractionalStatus.Location = new System.Drawing.Point(9, 19);
                        m_txtChannelPayloadContent.Location = new System.Drawing.Point(60, 19);
                        m_btuFractionalConfig.Location = new System.Drawing.Point(166, 19);

                        break;
                    }
            }

            ResizeLayout();
        }

        /// <summary>
        /// Makes all seven controls visible and puts the three fractional controls back on row y =
        /// 14 at x = 224, 274 and 391.
        /// </summary>
        private void ResetComponentsToDefault()
        {
            m_txtChannelEntry.Visible = true;
            m_txtChannelPayloadContent.Visible = true;
            m_chkFractionalStatus.Visible = true;
            m_cbxFraming.Visible = true;
            m_btuFractionalConfig.Visible = true;
            m_lblChannel.Visible = true;
            m_lblFraming.Visible = true;

            m_txtChannelPayloadContent.Location = new System.Drawing.Point(274, 14);
            m_chkFractionalStatus.Location = new System.Drawing.Point(224, 14);
            m_btuFractionalConfig.Location = new System.Drawing.Point(391, 14);
        }

        private void ResizeLayout()
        {
            // True only when the framing row is the sole remaining content: the box shrinks to one
            // row and the framing label and combo move into the channel row's positions.
            if (!m_chkFractionalStatus.Visible && !m_txtChannelEntry.Visible && !m_btuFractionalConfig.Visible && !m_txtChannelPayloadContent.Visible && !m_lblChannel.Visible)
            {
                m_gbxMuxedConfig.Height = m_cbxFraming.Height + 20;
                m_lblFraming.Location = m_lblChannel.Location;
                m_cbxFraming.Location = m_txtChannelEntry.Location;
            }
            else
            {
                // Two rows remain, so the height covers both; with the designer heights of 20 and
                // 23 this gives 20 + 23 + 22 = 65.
                m_gbxMuxedConfig.Height = m_txtChannelEntry.Height + m_cbxFraming.Height + 22;
            }
        }
    }
}
