/*
 * Abstract base for connector layout organizers that seals the base lifecycle hooks and forwards
 * each to a virtual OnApplicationConnector* hook for subclasses. During initialization, if the Tx
 * direction is present, it builds an electrical and an optical global error/alarm injection page
 * builder and registers both as dynamic pages of ConnectorAdaptiveContent. When connector content
 * is updated it records the Tx and Rx connector types and swaps the global injection layer, so
 * only the page matching the Tx connector type, optical or electrical, is placed in the global
 * injection workspace. DirectionConfiguration and ConnectorAdaptiveContent have to be set before
 * initialization, because the builders are created then, and later updates depend on them.
 */
using System;
using System.Diagnostics.Contracts;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
  public abstract class ConnectorLayoutOrganizer :
    ApplicationCoreUILayoutOrganizer, IConnectorLayoutOrganizer
  {
    private PortPosition m_txPortPosition;
    private PortPosition m_rxPortPosition;
    private ConnectorType m_txConnectorType;
    private ConnectorType m_rxConnectorType;
    /// <summary>
    /// Stay null until OnApplicationInitialize runs with the Tx direction present.
    /// </summary>
    private IApplicationPageBuilder m_elecConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder;
    private IApplicationPageBuilder m_optConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder;

    private IGlobalInjectionViewAccessor GlobalInjectionViewAccessor { get; set; }
    private IGlobalInjectionSubViewIdProviderLayoutParam GlobalInjectionSubViewIdProviderLayoutParam { get; set; }
    /// <summary>
    /// Public setter, protected getter; it has to be assigned before initialization because the
    /// dynamic page builders are registered against it.
    /// </summary>
    public IAdaptiveContentLayoutController ConnectorAdaptiveContent { protected get; set; }

    protected ConnectorLayoutOrganizer(OrganizationID organizationID,
      IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider,
      IGlobalInjectionSubViewIdProviderLayoutParam globalInjectionSubViewIdProviderLayoutParam,
      IGlobalInjectionViewAccessor globalInjectionViewAccessor)
      : base(organizationID, servicesProvider)
    {
      m_txPortPosition = PortPosition.Unknown;
      m_rxPortPosition = PortPosition.Unknown;
      GlobalInjectionViewAccessor = globalInjectionViewAccessor;
      GlobalInjectionSubViewIdProviderLayoutParam = globalInjectionSubViewIdProviderLayoutParam;
    }

    protected sealed override void OnApplicationPreInitialize()
    {
      OnApplicationConnectorPreInitialize();
    }

    protected sealed override void OnApplicationUninitialize()
    {
      OnApplicationConnectorUnInitialize();
    }

    protected sealed override void OnApplicationInitialize()
    {
      // Both IDs use the same page type; the "Electrical" and "Optical" view contexts keep them
      // distinct so two instances can be registered side by side.
      ViewID connectorPageElecViewId =
        ViewBuildingServices.CreateViewID(typeof(GlobalErrorAlarmInjectionLayerConfigurationPage),
                                          new ViewContext("Electrical"));
      ViewID connectorPageOptViewId =
        ViewBuildingServices.CreateViewID(typeof(GlobalErrorAlarmInjectionLayerConfigurationPage),
                                          new ViewContext("Optical"));

      // With RxOnly the builders are never created, and AddGlobalInjectionViewsIfRequired returns
      // early in that case, so the null builders are not dereferenced.
      if (IsTxPresent())
      {
        m_elecConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder =
          ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage,
          ElecConnGlobalErrorAlarmInjectionLayerConfigurationPresenter,
          IElecConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(connectorPageElecViewId);

        m_optConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder =
          ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage,
          OptConnGlobalErrorAlarmInjectionLayerConfigurationPresenter,
          IOptConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(connectorPageOptViewId);

        RegisterDynamicPageBuilder(m_elecConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder,
          ConnectorAdaptiveContent);
        RegisterDynamicPageBuilder(m_optConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder,
          ConnectorAdaptiveContent);
      }

      // The subclass hook runs after the injection builders are registered, so overrides can rely
      // on them.
      OnApplicationConnectorInitialize();
    }

    protected sealed override void OnApplicationActivate()
    {
      OnApplicationConnectorActivate();
    }

    protected sealed override void OnApplicationDeactivate()
    {
      OnApplicationConnectorDeactivate();
      // After the subclass hook, the "PatternInjection" layer is removed from the global injection
      // sub-view layers.
      GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(new OrganizationID(null, "PatternInjection"));
    }

    public void SetTxPortPosition(PortPosition portPosition)
    {
      m_txPortPosition = portPosition;
    }

    public void SetRxPortPosition(PortPosition portPosition)
    {
      m_rxPortPosition = portPosition;
    }

    /// <summary>
    /// A null argument leaves the previously recorded connector type for that direction in place;
    /// only the Tx content drives the injection views, while the Rx type is just stored.
    /// </summary>
    public void UpdateConnectorAdaptiveContent(IConnectorAdaptiveContent contentTx, IConnectorAdaptiveContent contentRx)
    {
      if (contentTx != null)
      {
        m_txConnectorType = contentTx.ConnectorType;
      }
      if (contentRx != null)
      {
        m_rxConnectorType = contentRx.ConnectorType;
      }
      AddGlobalInjectionViewsIfRequired(contentTx);
    }

    public void InvalidateConnectorAdaptiveContent()
    {
      DeactivateDynamicApplicationPageBuilders(ConnectorAdaptiveContent);
    }

    /// <summary>
    /// Only RxOnly and TxOnly narrow the directions; any other value counts as having both Tx and
    /// Rx.
    /// </summary>
    public DirectionConfiguration DirectionConfiguration { private get; set; }

    private bool IsTxPresent()
    {
      return DirectionConfiguration != DirectionConfiguration.RxOnly;
    }

    private bool IsRxPresent()
    {
      return DirectionConfiguration != DirectionConfiguration.TxOnly;
    }

    /// <summary>
    /// Rebuilds the global injection workspace content for the current Tx connector type; also
    /// called from UpdateConnectorAdaptiveContent after the types are recorded.
    /// </summary>
    public void AddGlobalInjectionViewsIfRequired(IConnectorAdaptiveContent contentTx)
    {
      if (!IsTxPresent()) return;

      // If contentTx is null this stays empty and the workspace is updated with no injection view.
      Dictionary<ViewID, IViewInfo> contents = new Dictionary<ViewID, IViewInfo>();

      if (contentTx != null)
      {
        // Both connector layers are removed before one is added, so at most one of them is
        // registered even when the Tx type switches between optical and electrical.
        if(GlobalInjectionSubViewIdProviderLayoutParam.GetLayers().ContainsKey(DbGlobalOptConnInjectionProcessor.OptConnInjectionOrganizationId))
        {
          GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalOptConnInjectionProcessor.OptConnInjectionOrganizationId);
        }
        if (GlobalInjectionSubViewIdProviderLayoutParam.GetLayers().ContainsKey(DbGlobalElecConnInjectionProcessor.ElecConnInjectionOrganizationId))
        {
          GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalElecConnInjectionProcessor.ElecConnInjectionOrganizationId);
        }

        // Optical is tested first; for an optical Tx type, for example, the optical page's view ID
        // goes into the contents and the layer is keyed by OptConnInjectionOrganizationId.
        if (ConnectorUtil.IsOptical(m_txConnectorType))
        {
          contents.Add(m_optConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
          GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalOptConnInjectionProcessor.OptConnInjectionOrganizationId, m_optConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder.ViewID);
        }

        else if (ConnectorUtil.IsElectrical(m_txConnectorType))
        {
          contents.Add(m_elecConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
          GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalElecConnInjectionProcessor.ElecConnInjectionOrganizationId, m_elecConnGlobalErrorAlarmInjectionLayerConfigurationViewBuilder.ViewID);
        }

        else
        {
          // Neither optical nor electrical: both layers have already been removed when Guard.Throw
          // raises the ApplicationException.
          Guard.Throw(new ApplicationException("No connector type was selected for the current tx connector."));
        }
      }

      // The popup workspace root and the config deck view ID come from the injected accessor; the
      // contents are tied to ConnectorAdaptiveContent.
      UpdateDynamicContentWorkspace(GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot,
        GlobalInjectionViewAccessor.GlobalInjectionConfigDeckWorkspaceViewId,
        contents, ConnectorAdaptiveContent);
    }

    /// <summary>
    /// The five hooks are empty by default, so subclasses override only the stages they need.
    /// </summary>
    protected virtual void OnApplicationConnectorPreInitialize()
    {
    }

    protected virtual void OnApplicationConnectorInitialize()
    {
    }

    protected virtual void OnApplicationConnectorUnInitialize()
    {
    }

    protected virtual void OnApplicationConnectorActivate()
    {
    }

    protected virtual void OnApplicationConnectorDeactivate()
    {
    }

    /// <summary>
    /// Subclasses map a port position to the view ID of the shared optical or electrical UI item.
    /// </summary>
    protected abstract ViewID GetOpticalSharedUIItemId(PortPosition portPosition);

    protected abstract ViewID GetElectricalSharedUIItemId(PortPosition portPosition);
  }
}
