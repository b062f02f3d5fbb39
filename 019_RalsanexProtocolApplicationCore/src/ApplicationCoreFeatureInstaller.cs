/*
 * Registers the binary and text database-object formatters found in the derived installer's
 * assembly, non-public ones included, under their interfaces, then calls the OnApplicationInstall
 * hook.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
	[CoverageExcludeAttribute]
	public abstract class ApplicationCoreFeatureInstaller : FeatureInstaller
	{
		protected sealed override void OnInstall(IWorkContext wc)
		{
			wc.Container().Register(
				Classes.FromAssemblyContaining(GetType())
					.IncludeNonPublicTypes()
					.BasedOn<IDbObjectBinaryFormatter>().WithService.FromInterface()
					.OrBasedOn(typeof(IDbObjectTextFormatter)).WithService.FromInterface()
				);

			// Runs after the formatter registration, so an override can resolve those formatters.
			OnApplicationInstall(wc);
		}

		[CoverageExcludeAttribute]
		protected virtual void OnApplicationInstall(IWorkContext wc)
		{
		}
	}
}
