#region Using Directives

using System.Collections;
using System.Collections.Generic;

#endregion

namespace Ralsanex.Kernos.UI.Framework
{
  /// <summary>
  /// This interface should be implemented by user controls that are intended to be 
  /// loaded as the bodies of traditional workspaces (those managed by the ViewBuilder/WorkspaceController
  /// dichotomy). This mechanism allows the ViewBuilder to give user controls the chance to participate
  /// in the launching of a view. Prior to allowing this interface an implementing user control's ViewLoad,
  /// the ViewID of the requested view is checked against all values of the RegisteredViews property.
  /// If any matching ViewID instances are found, then the pointers to that matched ID's view worker objects
  /// are initialized. Please note that, at this point in CUIF's evolution, the ViewIDs are ViewType enum values,
  /// but this is likely to change in the future.
  /// 
  /// User controls could also verify that their own ViewID values match the value of the ViewID in this
  /// interface, but it's not necessarily optional.
  /// 
  /// This interface will become less necessary if CUIf evolves towards some sense of standard
  /// accesibility as discussed above (all workspaces implement a standard interface or class or hook).
  /// </summary>
  internal interface IUserControlWorkspaceAccessibilityProvider
  {
    /// <summary>
    /// Provides the view ID for this control to identify its specific workspace.
    /// </summary>
    ViewID ViewID{ get; }

    /// <summary>
    /// Provides all the views that this control is interested in working with.
    /// </summary>
    IList<ViewID> RegisteredViews{ get; }
  }

}
