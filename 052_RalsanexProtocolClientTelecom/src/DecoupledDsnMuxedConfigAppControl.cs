using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Application chip for configuring PDH muxed channels.
    /// </summary>
    public partial class DecoupledDsnMuxedConfigAppControl
        : ApplicationControl, IDecoupledDsnPdhMuxedAppControlView
    {
        /// <summary>
        /// Initializes a new instance of the DecoupledDsnMuxedConfigAppControl class.
        /// </summary>
        public DecoupledDsnMuxedConfigAppControl()
            : base()
        {
            InitializeComponent();
        }

        #region ApplicationView implementation

        /// <summary>
        /// Wrap application control type components into ViewItem instances.
        /// </summary>
        /// <param name="applicationUIFactory">Application UI factory reference.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The group box itself is wrapped as a text item, so its caption serves as the mapping
            // label.
            MappingLabel = applicationUIFactory.CreateTextViewItem(m_gbxMuxedConfig);
            ChannelLabelTx = applicationUIFactory.CreateTextViewItem(m_lblChannelTx);
            ChannelEntryTx = applicationUIFactory.CreateXTextViewItem(m_txtChannelEntryTx);
            ChannelLabelRx = applicationUIFactory.CreateTextViewItem(m_lblChannelRx);
            ChannelEntryRx = applicationUIFactory.CreateXTextViewItem(m_txtChannelEntryRx);
            FramingLabel = applicationUIFactory.CreateTextViewItem(m_lblFraming);
            Framing = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxFraming);
            ChannelPayloadContent = applicationUIFactory.CreateXTextViewItem(m_txtChannelPayloadContent);
            // The status label and the status value both wrap the same check box, one for its text
            // and one for its checked state.
            FractionalStatusLabel = applicationUIFactory.CreateTextViewItem(m_chkFractionalStatus);
            FractionalStatus = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkFractionalStatus);
            FractionalConfig = applicationUIFactory.CreateXButtonButtonViewItem(m_btuFractionalConfig);
        }

        /// <summary>
        /// Unwrap application control type components from ViewItem instances.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Every item created in OnWrapControlsInViewItems is cleared here, so no view item
            // keeps pointing at a control after unwrapping.
            MappingLabel = null;
            ChannelLabelTx = null;
            ChannelEntryTx = null;
            ChannelLabelRx = null;
            ChannelEntryRx = null;
            FramingLabel = null;
            Framing = null;
            ChannelPayloadContent = null;
            FractionalStatusLabel = null;
            FractionalStatus = null;
            FractionalConfig = null;
        }

        #endregion ApplicationView implementation

        #region IDsnPdhMuxedAppControlView implementation

        /// <summary>
        /// Gets the DS1 Tx side label view.
        /// </summary>
        public ITextViewItem ChannelLabelTx { get; private set; }

        /// <summary>
        /// Gets the DS1 Tx side entry view.
        /// </summary>
        public ITextViewItem ChannelEntryTx { get; private set; }

        /// <summary>
        /// Gets the DS1 Rx side label view.
        /// </summary>
        public ITextViewItem ChannelLabelRx { get; private set; }

        /// <summary>
        /// Gets the DS1 Rx side entry view.
        /// </summary>
        public ITextViewItem ChannelEntryRx { get; private set; }

        /// <summary>
        /// Gets the mapping entry view.
        /// </summary>
        public ITextViewItem MappingLabel { get; private set; }

        /// <summary>
        /// Gets the framing label view.
        /// </summary>
        public ITextViewItem FramingLabel { get; private set; }

        /// <summary>
        /// Gets the framing enumeration view.
        /// </summary>
        public IListViewItem Framing { get; private set; }

        /// <summary>
        /// Gets the channel payload content view.
        /// </summary>
        public ITextViewItem ChannelPayloadContent { get; private set; }

        /// <summary>
        /// Gets the fractional channel status label view.
        /// </summary>
        public ITextViewItem FractionalStatusLabel { get; private set; }

        /// <summary>
        /// Gets the fractional channel status view.
        /// </summary>
        public IBooleanViewItem FractionalStatus { get; private set; }

        /// <summary>
        /// Gets the fractional configuration command view.
        /// </summary>
        public IButtonViewItem FractionalConfig { get; private set; }

        /// <summary>
        /// Updates the layout so that it is displayed in a consistent manner
        /// across the different versions of firmware.
        /// </summary>
        /// <param name="mappingTx">The mapping for the Tx data.</param>
        /// <param name="mappingRx">The mapping for the Rx data.</param>
        public void UpdateLayout(DsnPdhMapping mappingTx, DsnPdhMapping mappingRx)
        {
            // Every call starts from the same default layout, so hiding or moving done for one
            // mapping pair never carries over to the next; any pair not matched below keeps the
            // full default layout.
            ResetComponentsToDefault();
            if ((mappingTx == DsnPdhMapping.Ds1) && (mappingRx == DsnPdhMapping.Ds1))
            {
                m_lblChannelRx.Visible = false;
                m_lblChannelTx.Visible = false;
                m_lblFraming.Visible = false;
                m_txtChannelEntryRx.Visible = false;
                m_txtChannelEntryTx.Visible = false;
                m_cbxFraming.Visible = false;
                // With Ds1 on both sides only the fractional controls remain, so they are packed
                // to the left edge of the group box on the same top row (y = 13).
                m_chkFractionalStatus.Location = new Point(6, 13);
                m_txtChannelPayloadContent.Location = new Point(60, 13);
                m_btuFractionalConfig.Location = new Point(166, 13);
            }
            else if ((mappingTx == DsnPdhMapping.Ds3Ds1) && (mappingRx == DsnPdhMapping.Ds3Ds1))
            {
                // Nothing to do. The intialization logic covers this case.
            }
            else if ((mappingTx == DsnPdhMapping.Ds3E1) && (mappingRx == DsnPdhMapping.Ds3E1))
            {
                // Nothing to do. The intialization logic covers this case.
            }
            else if ((mappingTx == DsnPdhMapping.Ds1) && (mappingRx == DsnPdhMapping.Ds3Ds1)
                 || ((mappingTx == DsnPdhMapping.E1) && (mappingRx == DsnPdhMapping.Ds3E1)))
            {
                m_lblChannelTx.Visible = false;
                m_txtChannelEntryTx.Visible = false;
                // The Rx label and entry take over the Tx slots so the lone Rx row sits on the top
                // line instead of leaving a gap; this must stay after ResetComponentsToDefault,
                // which puts the Tx controls back at (3, 15) and (76, 13) first.
                m_lblChannelRx.Location = m_lblChannelTx.Location;
                m_txtChannelEntryRx.Location = m_txtChannelEntryTx.Location;
            }
            else if ((mappingTx == DsnPdhMapping.Ds3Ds1) && (mappingRx == DsnPdhMapping.Ds1)
                 || ((mappingTx == DsnPdhMapping.Ds3E1) && (mappingRx == DsnPdhMapping.E1)))
            {
                // Only the Tx row is shown here, and it already sits on the top line, so nothing
                // has to move.
                m_lblChannelRx.Visible = false;
                m_txtChannelEntryRx.Visible = false;
            }
        }

        /// <summary>
        /// Restores the visibility and positions UpdateLayout relies on; every control UpdateLayout
        /// hides or moves must be reset here, or the change sticks across calls.
        /// </summary>
        private void ResetComponentsToDefault()
        {
            m_txtChannelEntryTx.Visible = true;
            m_txtChannelEntryRx.Visible = true;
            m_txtChannelPayloadContent.Visible = true;
            m_chkFractionalStatus.Visible = true;
            m_cbxFraming.Visible = true;
            m_btuFractionalConfig.Visible = true;
            m_lblChannelTx.Visible = true;
            m_lblChannelRx.Visible = true;
            m_lblFraming.Visible = true;
            // These points are the layout UpdateLayout starts from. Some differ from the designer
            // values (payload 447 against 443, check box 392 against 389, button 553 against 549,
            // framing label 209 against 213), so once UpdateLayout has run these win over the
            // designer.
            m_txtChannelEntryTx.Location = new Point(76, 13);
            m_txtChannelEntryRx.Location = new Point(76, 38);
            m_txtChannelPayloadContent.Location = new Point(447, 13);
            m_chkFractionalStatus.Location = new Point(392, 13);
            m_cbxFraming.Location = new Point(264, 13);
            m_btuFractionalConfig.Location = new Point(553, 13);
            m_lblChannelTx.Location = new Point(3, 15);
            m_lblChannelRx.Location = new Point(5, 40);
            m_lblFraming.Location = new Point(209, 15);
        }


        #endregion IDsnPdhMuxedAppControlView implementation
    }
}
