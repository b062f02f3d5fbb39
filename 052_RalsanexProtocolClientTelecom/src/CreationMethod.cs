namespace Ralsanex.Kernos.Framework.Core.CastleWindsorIntegration
{
    /// <summary>
    /// How the container creates a component.
    /// </summary>
    // Declared nowhere; named only by two using aliases of this part (ClockSyncAppControlPresenter,
    // ThroughPdhPhysicalInterfaceConfigurationReportPresenter), which take none of its values.
    public enum CreationMethod
    {
    }
}
