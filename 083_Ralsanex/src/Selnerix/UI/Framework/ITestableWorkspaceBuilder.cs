#region Using Directives

using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Selnerix.Windows.Controls;

#endregion

namespace Ralsanex.Kernos.UI.Framework
{
  /// <summary>
  /// This interface is intended to simplify unit testing. It abstracts away the concept of the 
  /// workspace object, so that testing does not become overly complicated. This interface
  /// abstracts away the <see cref="ViewBuilder"/> object, which is constructed based on configuration,
  /// but has some logic of its own, because it constructs the workspace objects based on what
  /// it finds in the configuration. In unit testing, we don't want to let configuration skew 
  /// our test expectations, so as a whole, we absolutely need to keep this in mind.
  /// </summary>
  internal interface ITestableWorkspaceBuilder
  {
    /// <summary>
    /// Reveals the view loader we have obtained.
    /// </summary>
    IViewLoadable ViewLoader { get; }

    /// <summary>
    /// Reveals the Workspace Controller that we have obtained.
    /// </summary>
    IWorkspaceController Controller { get; }

    /// <summary>
    /// Reveals the special view informer that we have created for our Workspace Controller's consumption.
    /// </summary>
    IViewInformable ViewInformer { get; }

    /// <summary>
    /// Reveals the workspace for which this goofy builder is building stuff.
    /// </summary>
    IWorkspace Workspace{ get; }

    /// <summary>
    /// Creates our workspace controller and handles all associated hook-ups. This will profoundly
    /// change our ability to actively and fully test this class in the unit testing arena.
    /// </summary>
    void CreateTestWorkspaceController( IWorkContext workContext, IViewLoadable parentViewLoader );
  }
}
