/*
 * Watches three database models, selection unit info, running test monitor and director test
 * exclusivity, and lets subclasses react to their changes and set the scenario manager's
 * availability flag. OnApplicationConnectModels stores processors from the model provider and maps
 * each model ID to a handler at instant delivery rate, and disconnect clears those processors. The
 * selection unit info handler caches the info and derives two organization IDs. The other two
 * handlers ignore data until that info has arrived, then pass typed data to virtual hooks. A
 * second phase, ConnectSpecializationModels, lets subclasses add distributions for their own
 * TModelProvider.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;


namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// The base class is bound to IScenarioManagerAvailibilityProcessorModelProvider. TModelProvider
  /// is used only in the specialization connect phase.
  /// </summary>
  public class DbScenarioManagerAvailibilityProcessor<TModelProvider> : DbModelObjectProcessor<IScenarioManagerAvailibilityProcessorModelProvider>, IDbScenarioManagerAvailibilityProcessor, 
                                                                        IDbApplicationScenarioManagerAvailibilityProcessor<TModelProvider> where TModelProvider : IModelProvider
  {
    public DbScenarioManagerAvailibilityProcessor(IModelDistributionManagerFactory modelDistributionManager)
      : base(modelDistributionManager)
    {

    }

    /// <summary>
    /// Set on connect and cleared to null on disconnect.
    /// </summary>
    protected IDbRunningTestMonitorProcessor RunningTestMonitorProcessor { get; private set; }

    protected IDbDirectorTestExclusivityMonitorProcessor DirectorTestExclusivityMonitorProcessor { get; private set; }

    /// <summary>
    /// Stays null until the first selection unit info arrives. The other handlers use it as their
    /// readiness test.
    /// </summary>
    protected IDbSelectionUnitInfo SelectionUnitInfo { get; private set; }

    protected OrganizationID DirectorOrganizationID { get; private set; }

    protected OrganizationID ScenarioManagerOrganizationID { get; private set; }

    protected sealed override void OnApplicationConnectModels(IScenarioManagerAvailibilityProcessorModelProvider modelProvider)
    {
      RunningTestMonitorProcessor = modelProvider.RunningTestMonitorProcessor;
      // SetAvailibility writes through this processor. Calling it before connect or after
      // disconnect dereferences null.
      m_selectionUnitInfoProcessor = modelProvider.SelectionUnitInfoProcessor;
      DirectorTestExclusivityMonitorProcessor = modelProvider.DirectorTestExclusivityMonitorProcessor;

      // Each model ID is mapped to its handler at DeliveryRate.Instant.
      ModelDistributionOrder.Add(Distribution.Of(modelProvider.SelectionUnitInfoID).At(DeliveryRate.Instant).To(OnSelectionUnitInfoHandler));
      ModelDistributionOrder.Add(Distribution.Of(modelProvider.RunningTestMonitorID).At(DeliveryRate.Instant).To(OnTestRunningMonitorHandler));
      ModelDistributionOrder.Add(Distribution.Of(modelProvider.DirectorTestExclusivityID).At(DeliveryRate.Instant).To(OnDirectorTestExclusivityMonitorHandler));
    }

    /// <summary>
    /// Only the three processors are cleared. SelectionUnitInfo and both organization IDs keep
    /// their last values.
    /// </summary>
    protected sealed override void OnApplicationDisconnectModels()
    {
      RunningTestMonitorProcessor = null;
      DirectorTestExclusivityMonitorProcessor = null;
      m_selectionUnitInfoProcessor = null;
    }

    /// <summary>
    /// Called before ApplyOrderModifications in ConnectSpecializationModels. Distributions a
    /// subclass adds to ModelDistributionOrder here are applied in that same call.
    /// </summary>
    protected virtual void OnConnectSpecializationModels(TModelProvider modelProvider)
    {
    }

    protected virtual void OnDisconnectSpecializationModels()
    {
    }

    protected virtual void OnRunningTestMonitorChanged(IDbRunningTestMonitor runningTestMonitor)
    {
    }

    protected virtual void OnDirectorTestExclusivityMonitorChanged(IDbDirectorTestExclusivityMonitor directorTestExclusivityMonitor)
    {
    }

    /// <summary>
    /// Sets IsAvailable on the selection unit info processor captured at connect time.
    /// </summary>
    protected void SetAvailibility(bool available)
    {
      m_selectionUnitInfoProcessor.IsAvailable = available;
    }

    /// <summary>
    /// Returns early until OnSelectionUnitInfoHandler has stored the info, so the hook can rely on
    /// SelectionUnitInfo and the organization IDs being set. Data of another type is ignored.
    /// </summary>
    private void OnTestRunningMonitorHandler(IModelID id, IDbObject data)
    {
      if (SelectionUnitInfo == null)
      {
        return;
      }

      IDbRunningTestMonitor runningTestMonitor = data as IDbRunningTestMonitor;

      if (runningTestMonitor != null)
      {
        OnRunningTestMonitorChanged(runningTestMonitor);
      }
    }
    #region directorTestExclusivity

    /// <summary>
    /// Same gate as the running-test handler. Only IDbDirectorTestExclusivityMonitor data reaches
    /// the hook.
    /// </summary>
    private void OnDirectorTestExclusivityMonitorHandler(IModelID id, IDbObject data)
    {
      if (SelectionUnitInfo == null)
      {
        return;
      }

      IDbDirectorTestExclusivityMonitor directorTestExclusivityMonitor = data as IDbDirectorTestExclusivityMonitor;

      if (directorTestExclusivityMonitor != null)
      {
        OnDirectorTestExclusivityMonitorChanged (directorTestExclusivityMonitor);
      }
    }
    #endregion

    /// <summary>
    /// Data that is not IDbSelectionUnitInfo leaves the cached info and IDs unchanged.
    /// </summary>
    private void OnSelectionUnitInfoHandler(IModelID id, IDbObject data)
    {
      IDbSelectionUnitInfo selectionUnitInfo = data as IDbSelectionUnitInfo;

      if (selectionUnitInfo != null)
      {
        SelectionUnitInfo = selectionUnitInfo;
        // The scenario manager ID is the unit's own organization ID, and the director ID is its
        // parent. Both are refreshed on every delivery.
        DirectorOrganizationID = selectionUnitInfo.OrganizationID.Value.Parent;
        ScenarioManagerOrganizationID = selectionUnitInfo.OrganizationID.Value;
      }
    }
    #region IDbApplicationScenarioManagerAvailibilityProcessor<TModelProvider> Members

    /// <summary>
    /// The order is hook, then ApplyOrderModifications, then the flag, so the flag reads true only
    /// after the subclass's distributions are applied.
    /// </summary>
    void IDbApplicationScenarioManagerAvailibilityProcessor<TModelProvider>.ConnectSpecializationModels(TModelProvider dependencies)
    {
      OnConnectSpecializationModels(dependencies);
      ModelDistributionOrder.ApplyOrderModifications();
      m_specializationModelsConnected = true;
    }

    /// <summary>
    /// Mirrors connect. The hook can remove its distributions before the modifications are applied.
    /// </summary>
    void IDbApplicationScenarioManagerAvailibilityProcessor<TModelProvider>.DisconnectSpecializationModels()
    {
      OnDisconnectSpecializationModels();
      ModelDistributionOrder.ApplyOrderModifications();
      m_specializationModelsConnected = false;
    }

    bool IDbApplicationScenarioManagerAvailibilityProcessor<TModelProvider>.IsSpecializationModelsConnected
    {
      get
      {
        return m_specializationModelsConnected;
      }
    }
    #endregion

    IDbSelectionUnitInfoProcessor m_selectionUnitInfoProcessor;
    /// <summary>
    /// Reported through IsSpecializationModelsConnected and changed only by the two specialization
    /// methods.
    /// </summary>
    bool m_specializationModelsConnected;
  }
}
