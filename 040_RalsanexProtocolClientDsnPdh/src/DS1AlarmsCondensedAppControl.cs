/*
 * Shows a DS1 signal's AIS, RAI and OOF alarm rows in a compact alarm list, and exposes each row
 * to the framework as an alarm/error appendage view item. These view items exist only between
 * OnWrapControlsInViewItems and OnUnwrapControlsFromViewItems, and the three properties are null
 * outside that span.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public partial class DS1AlarmsCondensedAppControl : ApplicationControl, IDS1AlarmsView, IApplicationViewContent
  {
    public DS1AlarmsCondensedAppControl()
    {
      InitializeComponent();

      // Runs after InitializeComponent because the three items are created there; it replaces the
      // designer's fixed labels with localized text.
      LoadStrings();
    }

    protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
    {
      AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
      RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
      OofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_oofAlarmItem);
    }

    protected override void OnUnwrapControlsFromViewItems()
    {
      AisAlarmViewItem = null;
      RaiAlarmViewItem = null;
      OofAlarmViewItem = null;
    }

    private void LoadStrings()
    {
      m_aisAlarmItem.Text = LanguageResources.AlarmAis;
      m_raiAlarmItem.Text = LanguageResources.AlarmRai;
      m_oofAlarmItem.Text = LanguageResources.AlarmOof;
    }

    public IAlarmErrorAppendageViewItem AisAlarmViewItem
    {
      get;
      private set;
    }

    public IAlarmErrorAppendageViewItem RaiAlarmViewItem
    {
      get;
      private set;
    }

    public IAlarmErrorAppendageViewItem OofAlarmViewItem
    {
      get;
      private set;
    }
  }
}
