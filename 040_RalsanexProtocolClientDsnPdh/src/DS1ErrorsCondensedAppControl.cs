/*
 * Condensed DS1 errors list with two rows, framing-bit and CRC-6. After designer setup, the
 * constructor replaces the row texts with localized strings. Wrapping turns each row into an
 * appendage view item through the UI factory, and unwrapping sets both items back to null.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DS1ErrorsCondensedAppControl : ApplicationControl, IDS1ErrorsView
    {
        public DS1ErrorsCondensedAppControl()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates both items. It overwrites the
            // literal texts set by the designer.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each list row is wrapped separately, so each error row gets its own view item.
            FramingBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_framingBitErrorItem);
            Crc6ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_crc6ErrorItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            FramingBitErrorViewItem = null;
            Crc6ErrorViewItem = null;
        }

        private void LoadStrings()
        {
            // Both texts come from LanguageResources, so they follow the loaded resource culture
            // instead of the designer literals.
            m_framingBitErrorItem.Text = LanguageResources.Ds1ErrorFBit;
            m_crc6ErrorItem.Text = LanguageResources.Ds1ErrorCrc6;
        }

        #region Implementation of IDS1ErrorsView

        public IAlarmErrorAppendageViewItem FramingBitErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem Crc6ErrorViewItem { get; private set; }

        #endregion
    }
}
