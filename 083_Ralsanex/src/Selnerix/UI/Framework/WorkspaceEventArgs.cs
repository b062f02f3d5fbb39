namespace Ralsanex.Kernos.UI.Framework {
  using System;

  /// <summary>
  /// Describes an event raised about a workspace.
  /// </summary>
  public class WorkspaceEventArgs : EventArgs {
    private object m_view;

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkspaceEventArgs"/> class.
    /// </summary>
    /// <param name="view">The workspace of interest.</param>
    public WorkspaceEventArgs(object view) {
      // The view is stored as given; null is accepted and is returned unchanged by View.
      m_view = view;
    }

    /// <summary>
    /// Gets the workspace for which the event is relevant.
    /// </summary>
    public object View {
      get { return m_view; }
    }
  }

  /// <summary>
  /// Describes an event raised about a workspace which allows the the event to be
  /// cancelled or rejected.
  /// </summary>
  public class WorkspaceCancelEventArgs : WorkspaceEventArgs {
    /// <summary>
    /// Starts false, so the event proceeds unless a handler sets Cancel to true.
    /// </summary>
    private bool m_cancel;

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkspaceCancelEventArgs"/> class.
    /// </summary>
    /// <param name="view">The workspace of interest.</param>
    public WorkspaceCancelEventArgs(object view) : base(view) {
    }

    /// <summary>
    /// Gets or sets a value indicating whether the event will be cancelled.
    /// </summary>
    public bool Cancel {
      get { return m_cancel; }
      // Any handler can set or clear this, so with several handlers the last assignment wins.
      set { m_cancel = value; }
    }
  }
}
