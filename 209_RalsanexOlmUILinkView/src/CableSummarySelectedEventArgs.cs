using System;

namespace Ralsanex.Olm.UI.LinkView
{
  /// <summary>
  /// Cable summary selected event handler
  /// </summary>
  public delegate void CableSummarySelectedHandler(EventArgs eventArgs);
}
