/*
 * Supplies an abstract base for IApplicationInitialization whose four hooks are empty virtual
 * methods, so a subclass overrides only the stages it needs; coverage tools exclude it.
 */
namespace Ralsanex.Kernos.UI.Framework
{
	[CoverageExcludeAttribute()]
	public abstract class ApplicationInitialization : IApplicationInitialization
	{
		public virtual void OnPreFrameworkInitalization(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) {}
		public virtual void OnPreApplicationExtensionsLoading(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) {}
		public virtual void OnPostApplicationExtensionsLoaded(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) {}
		public virtual void OnPostFrameworkInitialization(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) {}

	}
}
