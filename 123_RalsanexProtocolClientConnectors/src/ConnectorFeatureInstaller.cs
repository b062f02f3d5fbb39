/*
 * Registers the connector feature's components in the work context's Castle Windsor container: the
 * connector model container, four frequency controllers under fixed names, the two global
 * injection processors, a transient size-setting controller and a globalization processor. The
 * named constants let ConnectorModelContainer choose between implementations that share one
 * service interface.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Castle.Windsor;
using Castle.MicroKernel.Registration;

namespace Ralsanex.Protocol.Client.Connectors
{
  [CoverageExclude]
  public sealed class ConnectorFeatureInstaller : ApplicationCoreFeatureInstaller
  {
    /// <summary>
    /// Names are needed because IDbFrequencyRxCtrl and IDbFrequencyTxCtrl each get an electrical
    /// and an optical implementation; ConnectorModelContainer passes these constants when creating
    /// its controllers to resolve the right one.
    /// </summary>
    public const string ElectFrequencyRxCtrl = "DbElectFrequencyRxCtrl";
    public const string ElectFrequencyTxCtrl = "DbElectFrequencyTxCtrl";
    public const string OptFrequencyTxCtrl = "DbOptFrequencyTxCtrl";
    public const string OptFrequencyRxCtrl = "DbOptFrequencyRxCtrl";

    protected override void InstallModelContainer(IWorkContext wc)
    {
      wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<ConnectorModelContainer>());
    }

    protected override void OnApplicationInstall(IWorkContext wc)
    {
      wc.Container().Register(Component.For<IDbFrequencyRxCtrl>().ImplementedBy<DbOptFrequencyRxCtrl>().Named(OptFrequencyRxCtrl));
      wc.Container().Register(Component.For<IDbFrequencyTxCtrl>().ImplementedBy<DbOptFrequencyTxCtrl>().Named(OptFrequencyTxCtrl));
      wc.Container().Register(Component.For<IDbFrequencyRxCtrl>().ImplementedBy<DbElectFrequencyRxCtrl>().Named(ElectFrequencyRxCtrl));
      wc.Container().Register(Component.For<IDbFrequencyTxCtrl>().ImplementedBy<DbElectFrequencyTxCtrl>().Named(ElectFrequencyTxCtrl));
      wc.Container().Register(Component.For<IDbGlobalElecConnInjectionProcessor>().ImplementedBy<DbGlobalElecConnInjectionProcessor>());
      wc.Container().Register(Component.For<IDbGlobalOptConnInjectionProcessor>().ImplementedBy<DbGlobalOptConnInjectionProcessor>());
      // Transient gives a new instance on every resolution; the other registrations keep Windsor's
      // default singleton lifestyle.
      wc.Container().Register(Component.For<IDbIncDecSizeSettingCtrl>().ImplementedBy<DbIncDecSizeSettingCtrl>().LifeStyle.Transient);
      wc.Container().Register(Component.For<IDbConnectorInterfaceAndAlarmAndErrorGlobalizationProcessor>().ImplementedBy<DbConnectorsGlobalizationProcessor>());
    }

    protected override string GetFeatureName()
    {
      return "ConnectorCoupled";
    }
  }
}
