/*
 * Shows two error rows in an alarm list view built by the designer. Each row has seconds, count
 * and rate sub-items under column labels whose text is set from resources at construction.
 * Wrapping passes each row item to the UI factory and exposes the resulting view items through the
 * two properties, and unwrapping clears them. SetMode stores the mode and flag, then relabels both
 * rows.
 */
#region Using directives

using Ralsanex.Protocol.Client.SonetSdh.Properties;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.FrameworkTypes;


#endregion


namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class LoErrorsDetailedAppControl : ApplicationControl, ILopErrorsView
    {
        #region Member Variables

        /// <summary>
        /// Read only by AdjustDynamicStrings, so until SetMode runs the row texts stay as set by
        /// the designer.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;
        /// <summary>
        /// Consulted only outside Sonet mode, where it chooses the first row's label.
        /// </summary>
        private bool m_tu3Lop;

        #endregion



        public LoErrorsDetailedAppControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the labels must already exist; it replaces
            // the designer's fixed captions.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Both properties are null before this runs and again after
            // OnUnwrapControlsFromViewItems.
            LoBip2ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loBip2ErrorItem);
            LoReiErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loReiErrorItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            LoBip2ErrorViewItem = null;
            LoReiErrorViewItem = null;
        }

        private void LoadStrings()
        {
            m_lblErrors.Text = LanguageResources.Errors;
            m_lblErrorsSeconds.Text = LanguageResources.Seconds;
            m_lblErrorCount.Text = LanguageResources.Count;
            m_lblErrorRate.Text = LanguageResources.Rate;
        }

        private void AdjustDynamicStrings()
        {
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {                    
                m_loBip2ErrorItem.Text = LanguageResources.SonetLopErrorBip2;
                m_loReiErrorItem.Text = LanguageResources.SonetLopErrorRei;
            }
            else
            {               
                // Any mode other than Sonet lands here; for example, mode Sdh with tu3Lop true
                // labels the first row with the B3 resource, and with false with the BIP-2
                // resource.
                m_loBip2ErrorItem.Text = m_tu3Lop ? LanguageResources.SdhHopErrorB3 : LanguageResources.SdhLopErrorBip2;
                m_loReiErrorItem.Text = LanguageResources.SdhLopErrorRei;
            }
        }

        public IAlarmErrorAppendageViewItem LoBip2ErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoReiErrorViewItem { get; private set; }

        public void SetMode(SonetSdhMode mode, bool tu3Lop)
        {
            m_sonetSdhMode = mode;
            m_tu3Lop = tu3Lop;
            AdjustDynamicStrings();
        }
    }
}
