/*
 * A WinForms control that implements ILopErrorsView with two alarm list rows. It wraps those rows
 * into view items through the UI factory, and it relabels them whenever SetMode reports a new
 * mode. The view item properties are null until OnWrapControlsInViewItems runs and again after
 * unwrapping.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
   public partial class LopErrorsCondensedAppControl : ApplicationControl, ILopErrorsView
   {
      /// <summary>
      /// Kept so that AdjustDynamicStrings can read them. Until SetMode is called they hold the
      /// enum default and false.
      /// </summary>
      private SonetSdhMode m_sonetSdhMode;
      private bool         m_tu3Lop;

      public LopErrorsCondensedAppControl()
      {
         InitializeComponent();
      }

      protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
      {
         // These wrapped items are what a presenter reads through ILopErrorsView.
         LoBip2ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loBip2ErrorItem);
         LoReiErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loReiErrorItem);
      }

      protected override void OnUnwrapControlsFromViewItems()
      {
         LoBip2ErrorViewItem = null;
         LoReiErrorViewItem = null;
      }

      #region ILopErrorsView
      public IAlarmErrorAppendageViewItem LoBip2ErrorViewItem { get; private set; }

      public IAlarmErrorAppendageViewItem LoReiErrorViewItem { get; private set; }

      /// <summary>
      /// The row labels are updated at once on every call.
      /// </summary>
      public void SetMode(SonetSdhMode mode, bool tu3Lop)
      {
         m_sonetSdhMode = mode;
         m_tu3Lop = tu3Lop;
         AdjustDynamicStrings();
      }
      #endregion

      #region Private methods
      private void AdjustDynamicStrings()
      {
         // Any mode other than Sonet, including Other, takes the SDH labels. Under Sonet the TU-3
         // flag is ignored.
         if(m_sonetSdhMode == SonetSdhMode.Sonet)
         {
            m_loBip2ErrorItem.Text = LanguageResources.SonetLopErrorBip2;
            m_loReiErrorItem.Text = LanguageResources.SonetLopErrorRei;
         }
         else
         {
            // With TU-3 the first row shows the B3 label instead of the BIP-2 one, matching the B3
            // counter the presenter feeds to that row.
            m_loBip2ErrorItem.Text = m_tu3Lop ? LanguageResources.SdhHopErrorB3 : LanguageResources.SdhLopErrorBip2;
            m_loReiErrorItem.Text = LanguageResources.SdhLopErrorRei;
         }
      }
      #endregion
   }
}
