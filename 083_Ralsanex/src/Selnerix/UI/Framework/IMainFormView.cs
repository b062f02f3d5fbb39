#region Using Directives

using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.Selnerix.Windows.Controls;

#endregion

namespace Ralsanex.Kernos.UI.Framework
{
  /// <summary>
  /// Contract for the application's main window. Callers read and change its chrome, size and state
  /// through this view, and reach the underlying form through GetForm.
  /// </summary>
  public interface IMainFormView
  {

    /// <summary>
    /// Gets/sets the style of the window's title bar.
    /// </summary>
    MainFormTitleBarStyle TitleBarStyle
    {
      // Reads the current title bar style.
      get;
      set;
    }

    /// <summary>
    /// Gets/sets the style of the window's status bar.
    /// </summary>
    MainFormStatusBarStyle StatusBarStyle
    {
      // Reads the current status bar style.
      get;
      set;
    }

    /// <summary>
    /// Gets/sets the size of the window.
    /// </summary>
    Size Size
    {
      // Size is the System.Drawing structure, given as width and height.
      get;
      set;
    }

    /// <summary>
    /// Gets/sets whether the window is maximized or not.
    /// </summary>
    FormWindowState WindowState
    {
      // Takes the Windows Forms window states: Normal, Minimized and Maximized.
      get;
      set;
    }

    /// <summary>
    /// Gets the form behind this view.
    /// </summary>
    /// <returns>Me.</returns>
    XForm GetForm();

    /// <summary>
    /// Initializes the primary application workspace and its children, as well as the configuration
    /// of the kernel "stuff" like controls positions and other formata goodness.
    /// </summary>
    /// <param name="primaryApplicationWorkspaceBuilder">That goodness that helps us build our primary
    /// application workspace.</param>
    /// <param name="workContext">Public context passed into us.</param>
    /// <param name="mainFormConfiguration">The name says it all.</param>
    void InitializeCuifServices( ViewBuilder primaryApplicationWorkspaceBuilder, IWorkContext workContext, IMainFormConfiguration mainFormConfiguration );
  }
}
