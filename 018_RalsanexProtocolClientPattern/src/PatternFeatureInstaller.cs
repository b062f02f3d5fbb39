/*
 * Registers the pattern feature's model container and its database-side processors and controllers
 * in the Windsor container held by the work context. The RTD unit settings, bit error injection
 * and lanes display-selector components are transient, so each resolve yields a new instance. The
 * globalization and global pattern injection processors keep Windsor's default singleton
 * lifestyle. The feature name returned below matches the UI installer's Name constant.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Castle.MicroKernel.Registration;
using Castle.Windsor;

namespace Ralsanex.Protocol.Client.Pattern
{
    [CoverageExcludeAttribute]
    public sealed class PatternFeatureInstaller : ApplicationCoreFeatureInstaller
    {
        private const string Name = "Pattern";

        protected override void InstallModelContainer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<PatternModelContainer>());
        }

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            wc.Container().Register(Component.For<IDbPatternGlobalizationProcessor>().ImplementedBy<DbPatternGlobalizationProcessor>());

            wc.Container().Register(Component.For<IDbGlobalPatternInjectionProcessor>().ImplementedBy<DbGlobalPatternInjectionProcessor>());

            wc.Container().Register(Component.For<IDbRtdUnitSettingsCtrl>().ImplementedBy<DbRtdUnitSettingsCtrl>().LifeStyle.Transient);

            wc.Container().Register(Component.For<IDbBitErrorInjectionProcessor>().ImplementedBy<DbBitErrorInjectionCtrl>().LifeStyle.Transient);

            wc.Container().Register(Component.For<IDbLanesErrorAlarmDisplaySelectorSettingsCtrl>().ImplementedBy<DbLanesErrorAlarmDisplaySelectorSettingsCtrl>().LifeStyle.Transient);
        }

        protected override string GetFeatureName()
        {
            return "PatternTxRx";
        }
    }
}
