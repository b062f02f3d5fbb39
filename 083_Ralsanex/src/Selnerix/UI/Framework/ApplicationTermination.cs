/*
 * Gives IApplicationTermination an empty virtual body for each termination hook, so a derived
 * class overrides only the stages it needs and the rest do nothing.
 */
#pragma warning disable 1591

namespace Ralsanex.Kernos.UI.Framework {
  using System.Diagnostics.CodeAnalysis;

  [CoverageExclude]
  [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
  public abstract class ApplicationTermination : IApplicationTermination {
    /// <summary>
    /// Each hook here ignores its work context and returns at once, so an override loses nothing by
    /// not calling the base.
    /// </summary>
    public virtual void OnPreApplicationExtensionsUnloading(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) {
    }

    public virtual void OnPostApplicationExtensionUnloaded(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) {
    }

    public virtual void OnPreFrameworkTermination(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) {
    }

    public virtual void OnPostFrameworkTermination(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) {
    }
  }
}

#pragma warning restore 1591
