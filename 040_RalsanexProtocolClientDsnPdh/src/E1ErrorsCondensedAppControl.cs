/*
 * Condensed E1 error list with three rows in one alarm list view. The constructor builds the
 * designer layout and then replaces the row captions with localized resource strings. Wrapping
 * turns each row into an alarm-error appendage view item from the UI factory, and unwrapping
 * clears all three to null.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class E1ErrorsCondensedAppControl : ApplicationControl, IE1ErrorsView
    {
        public E1ErrorsCondensedAppControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the three row items whose
            // designer-set Text this overwrites.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each list row is wrapped separately, one view item per row; the list control itself
            // is not exposed through the view.
            FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);
            Crc4ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_crc4ErrorItem);
            EBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_eBitErrorItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            FasErrorViewItem = null;
            Crc4ErrorViewItem = null;
            EBitErrorViewItem = null;
        }

        private void LoadStrings()
        {
            m_fasErrorItem.Text = LanguageResources.ErrorFas;
            m_crc4ErrorItem.Text = LanguageResources.E1ErrorCrc4;
            m_eBitErrorItem.Text = LanguageResources.E1ErrorEBit;
        }

        #region IE1ErrorsView implementation

        public IAlarmErrorAppendageViewItem FasErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem Crc4ErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem EBitErrorViewItem { get; private set; }

        #endregion
    }
}
