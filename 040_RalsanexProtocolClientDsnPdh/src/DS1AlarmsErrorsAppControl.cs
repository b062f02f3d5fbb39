/*
 * Groups the detailed DS1 alarms and errors controls under one titled box. The box is wrapped as a
 * text view item for the title, while the two child controls are exposed directly as their own
 * views.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public partial class DS1AlarmsErrorsAppControl : ApplicationControl, IDS1AlarmsErrorsView, IApplicationViewContent
  {
    public DS1AlarmsErrorsAppControl()
    {
      InitializeComponent();

      // Registration uses the child controls built by InitializeComponent, so it must come after
      // that call.
      RegisterApplicationControl(m_ds1AlarmsDetailedAppControl);
      RegisterApplicationControl(m_ds1ErrorsDetailedAppControl);
    }

    protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
    {
      Ds1Title = applicationUIFactory.CreateTextViewItem(m_gbDs1);

      DS1AlarmsView = m_ds1AlarmsDetailedAppControl;
      DS1ErrorsView = m_ds1ErrorsDetailedAppControl;
    }

    protected override void OnUnwrapControlsFromViewItems()
    {
      Ds1Title = null;

      DS1AlarmsView = null;
      DS1ErrorsView = null;
    }

    public ITextViewItem Ds1Title
    {
      get;
      private set;
    }

    public IDS1AlarmsView DS1AlarmsView
    {
      get;
      private set;
    }

    public IDS1ErrorsView DS1ErrorsView
    {
      get;
      private set;
    }
  }
}
