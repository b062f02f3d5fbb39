/*
 * Shows six E1 alarm rows in one alarm list, replaces the designer captions with localized text at
 * construction, and exposes each row as an alarm view item built by a factory. The six properties
 * stay null until OnWrapControlsInViewItems runs and are set back to null by
 * OnUnwrapControlsFromViewItems, so callers should read them only between those two calls.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
   public partial class E1AlarmsCondensedAppControl : ApplicationControl, IE1AlarmsView, IApplicationViewContent
   {
      public E1AlarmsCondensedAppControl()
      {
         // LoadStrings must come after InitializeComponent, because the list items it writes to
         // are created there and are null before it.
         InitializeComponent();
         LoadStrings();
      }

      protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
      {
         // Each wrapper is made from its own row, so a row's alarm state can be changed through
         // the property without touching the list control.
         LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
         AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
         RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
         LomfAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lomfAlarmItem);
         Ts16AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_ts16AisAlarmItem);
         RaiMfAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiMfAlarmItem);         
      }

      protected override void OnUnwrapControlsFromViewItems()
      {
         LofAlarmViewItem = null;
         AisAlarmViewItem = null;
         RaiAlarmViewItem = null;
         LomfAlarmViewItem = null;
         Ts16AisAlarmViewItem = null;
         RaiMfAlarmViewItem = null;                  
      }

      protected override void Dispose(bool disposing)
      {
         // The null check lets Dispose run safely when no component container was ever created.
         if (disposing && (null != components))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      
      private void LoadStrings()
      {
         m_lofAlarmItem.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.AlarmLof;
         m_aisAlarmItem.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.AlarmAis;       
         m_raiAlarmItem.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.AlarmRai;
         m_lomfAlarmItem.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.E1AlarmLosMf;
         m_ts16AisAlarmItem.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.E1AlarmTs16Ais;
         m_raiMfAlarmItem.Text = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.E1AlarmRaiMf;         
      }

      /// <summary>
      /// The private setters mean only this class assigns these properties, here in the wrap and
      /// unwrap overrides.
      /// </summary>
      public IAlarmErrorAppendageViewItem LofAlarmViewItem { get; private set; }
      public IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }
      public IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; private set; }
      public IAlarmErrorAppendageViewItem LomfAlarmViewItem { get; private set; }
      public IAlarmErrorAppendageViewItem Ts16AisAlarmViewItem { get; private set; }
      public IAlarmErrorAppendageViewItem RaiMfAlarmViewItem { get; private set; }      
   }
}
