/*
 * Controls the persisted shell initialization settings: which director to activate by default,
 * whether factory defaults should be restored, and whether that restore needs confirmation first.
 * When the models connect, it pushes the stored director into the director activation and
 * resources manager operations and applies the stored restore flag unless confirmation is
 * required. It also subscribes to active-unit monitor updates, which copy the currently activated
 * director back into the model. Every setter refuses a disposed instance and raises ObjectChanged
 * only when the value really differs.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
  public sealed class DbShellInitializationSettingsCtrl : DbModelObjectController<IDbShellInitializationSettingsCtrlDependenciesProvider, IDbShellInitializationSettings, DbShellInitializationSettings>, IDbShellInitializationSettingsProcessor
  {
    #region Fields
    /// <summary>
    /// Becomes true in InitializeModelToDefault, and stays true until OnLoadModel runs or the first
    /// monitor update names a director.
    /// </summary>
    private bool m_usingFactoryDefaultSettings;
    /// <summary>
    /// Assigned in OnApplicationConnectModels. RestoreFactoryDefaultsOperation reads it, so the
    /// RestoreFactoryDefaults setter depends on the connection having happened first.
    /// </summary>
    private IDbShellInitializationSettingsCtrlDependenciesProvider m_modelProvider;
    private readonly OrganizationID m_defaultDirectorToActivate;
    #endregion
      
    #region Constructors
    
	public DbShellInitializationSettingsCtrl( IModelDistributionManagerFactory modelDistributionManagerFactory, IDbObjectID modelObjectID, IDbObjectBinaryFormatter<DbShellInitializationSettings> binaryFormatter, IDbObjectTextFormatter<DbShellInitializationSettings> textFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IDbPersistableModelManager persistableModelManager, OrganizationID defaultDirectorToActivate ) : base( modelDistributionManagerFactory, modelObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager )
	{
		// Used only by InitializeModelToDefault, which runs when there are no stored settings.
		m_defaultDirectorToActivate = defaultDirectorToActivate;
	}

    #endregion
      
    #region Protected Methods

    protected override void OnApplicationConnectModels(IDbShellInitializationSettingsCtrlDependenciesProvider modelProvider)
    {
      m_modelProvider = modelProvider;
      // Important - Activate the default director before loading the resource manager settings
      // so that loading result in an object modification and then a binary persistence (which 
      // would not be done unless OnObjectChanged is called only afterward).
      modelProvider.DirectorActivationOperation.SetDefaultDirectorToActivate(Model.DirectorToActivate.Value);

      //load the persistent settings of the resources manager operation...
      modelProvider.ResourcesManagerOperation.DefaultDirectorToActivate = Model.DirectorToActivate.Value;

      //... and erase them if Restore is required
      if (!Model.ConfirmationRequiredBeforeRestore.Value)
      {
        // Runs only when no confirmation is required. A false flag is still passed on, so
        // RestoreSettings is set to false on the resources manager.
        RestoreFactoryDefaultsOperation(base.Model.RestoreFactoryDefaults.Value);
      }
      // Instant delivery sends every change from the active-unit monitor to
      // OnDbActiveUnitMonitorHandler.
      base.ModelDistributionOrder.Add(Distribution.Of(modelProvider.DbActiveUnitMonitorID).To(OnDbActiveUnitMonitorHandler).At(DeliveryRate.Instant));
    }

    protected override void OnLoadModel()
    {
      m_usingFactoryDefaultSettings = false;
    }

    protected override void InitializeModelToDefault()
    {
      Model.State = ObjectState.Editable;
      Model.ConfirmationRequiredBeforeRestore.State = DataState.Editable;
      Model.RestoreFactoryDefaults.State = DataState.Editable;
      Model.DirectorToActivate.State = DataState.Editable;
      Model.DirectorToActivate.Value = m_defaultDirectorToActivate;
      m_usingFactoryDefaultSettings = true;
    }
    #endregion

    #region ModelReceivedHandler

    /// <summary>
    /// An update with no currently activated director leaves the model unchanged. Example: starting
    /// from factory defaults, the first update that names a director sets
    /// ConfirmationRequiredBeforeRestore to true, clears the defaults flag and stores that
    /// director, and later updates only store the director.
    /// </summary>
    private void OnDbActiveUnitMonitorHandler(IModelID modelID, IDbObject dbObject)
    {
      IDbActiveUnitMonitor dbActiveUnitMonitor = dbObject as IDbActiveUnitMonitor;
      var currentDirectorActivated = dbActiveUnitMonitor.CurrentlyActivatedDirector.Value;
      if (currentDirectorActivated != null)
      {
        if (m_usingFactoryDefaultSettings)
        {
          // As soon as the user modify the director activation we set the
          // confirmation required to true.
          ConfirmationRequiredBeforeRestore = true;
          m_usingFactoryDefaultSettings = false;
        }
        DirectorToActivate = currentDirectorActivated;
      }
    }

    #endregion
        
    #region Public Methods
    
    public bool RestoreFactoryDefaults
    {
      get { return Model.RestoreFactoryDefaults.Value; }
      set
      {
        Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !!!"));
        // The restore operation runs on every assignment, even when the value is unchanged. Only
        // the model update and ObjectChanged depend on a difference.
        RestoreFactoryDefaultsOperation(value);
        if (Model.RestoreFactoryDefaults.Value != value)
        {
          Model.RestoreFactoryDefaults.Value = value;
          RaiseObjectChanged();
        }
      }
    }

    #endregion

    #region private methods
    private void RestoreFactoryDefaultsOperation(bool restoreFlag)
    {
      m_modelProvider.ResourcesManagerOperation.RestoreSettings = restoreFlag;
      if (restoreFlag)
      {
        // After all settings are restored, the model's director is pushed to both operations
        // again, with the same two calls made on connection.
        m_modelProvider.RestoreDefaultOperation.RestoreAllSettings();
        m_modelProvider.DirectorActivationOperation.SetDefaultDirectorToActivate(Model.DirectorToActivate.Value);
        m_modelProvider.ResourcesManagerOperation.DefaultDirectorToActivate = Model.DirectorToActivate.Value;
      }
    }
        
    public bool ConfirmationRequiredBeforeRestore
    {
      set
      {
        Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !!!"));
        if (Model.ConfirmationRequiredBeforeRestore.Value != value)
        {
          Model.ConfirmationRequiredBeforeRestore.Value = value;
          RaiseObjectChanged();
        }
      }
    }

    public OrganizationID DirectorToActivate
    {
      get { return Model.DirectorToActivate.Value; }
      // The setter is private, so the director changes only through the monitor handler.
      private set
      {
        Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !!!"));
        if (value != Model.DirectorToActivate.Value)
        {
          Model.DirectorToActivate.Value = value;
          RaiseObjectChanged();
        }
      }
    }
    #endregion
  }
}
