using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.ModuleInventory.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Ethernet.Framework {
  /// <summary>
  /// Sealed base overrides fix the order of shared steps around each OnApp hook; derived classes
  /// add behaviour only through the virtual OnApp methods.
  /// </summary>
  public class CompatibilityAppDirectorPresentationModelPublisher : BaseApplicationDirectorPresentationModelPublisher, ICompatibilityAppDirectorPresentationModelPublisher {

    //Properties
    public ProtocolInstrument Instrument { get; private set; }
    protected ICompatibilityAppDirectorResources Resources { get; set; }

    //Constructors
    public CompatibilityAppDirectorPresentationModelPublisher(OrganizationID organizationID,
                                                          ApplicationCoreUnitPresentationFamily presentationFamily,
                                                          ICompatibilityAppDirectorResourcesCtrl directorPresentationResources)
      : base(organizationID, presentationFamily, directorPresentationResources) {
      // Stored as the narrower resources interface; only AcquireInstrument and ReleaseInstrument
      // are used here.
      Resources = directorPresentationResources;
     }


    //Base methods - Must call the derivated objects
    protected sealed override void OnBaseAppInitializeForProcessors() {
      ///////////////////////////////////////////////////////////////////////////////////////
      // Unit Selection Browser listeners
      // This must be done for Client, as well as in Instrument specific code, when selection is done in Iris
      IUnitSelectionModelBrowser modelBrowser = DirectorModelContainer as IUnitSelectionModelBrowser;
      // Both casts use "as", so a container not implementing these browsers gives null and the
      // next line throws NullReferenceException.
      IDirectorActivationProcessorBrowser shellModelBrowser = ShellModelContainer as IDirectorActivationProcessorBrowser;
      // Registered before OnAppInitialize so derived code already sees selection changes forwarded
      // to the activation processor.
      modelBrowser.SelectionModelListenerRegistration.RegisterSelectionModelListener(shellModelBrowser.DirectorActivationProcessor);
      ///////////////////////////////////////////////////////////////////////////////////////

      //Application specific code
      OnAppInitialize();
    }
    protected sealed override void OnBaseAppUninitializeForProcessors() {
      ///////////////////////////////////////////////////////////////////////////////////////
      // Unit Selection Browser listeners
      // This must be done for Client, as well as in Instrument specific code, when selection is done in Iris
      IUnitSelectionModelBrowser modelBrowser = DirectorModelContainer as IUnitSelectionModelBrowser;
      IDirectorActivationProcessorBrowser shellModelBrowser = ShellModelContainer as IDirectorActivationProcessorBrowser;
      // Must unregister the same processor registered at initialize, before OnAppUninitialize
      // runs.
      modelBrowser.SelectionModelListenerRegistration.UnregisterSelectionModelListener(shellModelBrowser.DirectorActivationProcessor);
      ///////////////////////////////////////////////////////////////////////////////////////

      //Application specific code
      OnAppUninitialize();
    }
    protected sealed override void OnBaseAppPostActivate() {
     //Application specific code
     OnAppPostActivate();
    }
    /// <summary>
    /// Relies on Instrument acquired earlier in AcquireAndBrowseInstrumentResources; if it is still
    /// null here the inventory is requested for a null instrument.
    /// </summary>
    protected sealed override void OnBaseAppActivateForProcessors() {
      //Element inventory
      ModuleInventoryClone = ModuleInventory.Instrument.ModuleInventory.GetInstance(Instrument);

      
      //Application specific code
      OnAppActivate();
    }
    /// <summary>
    /// Derived deactivate runs first, while ModuleInventoryClone is still valid, then the clone is
    /// released.
    /// </summary>
    protected sealed override void OnBaseAppDeactivateForProcessors() {
      //Application specific code
      OnAppDeactivate();

      //Release
      if (ModuleInventoryClone != null) {
        // Released through BaseObject, so the inventory instance must derive from BaseObject or
        // the cast throws.
        BaseObject.ReleaseInstance((BaseObject)ModuleInventoryClone);
        ModuleInventoryClone = null;
      }
    }
    protected sealed override void OnBaseAppPostInitialize() {
     //Application specific code
     OnAppPostInitialize();
    }
    protected sealed override void OnBaseAppPreDeactivate() {
     //Application specific code
     OnAppPreDeactivate();
    }
    protected sealed override void OnBaseAppPostDeactivate() {
     //Application specific code
     OnAppPostDeactivate();
    }
    protected sealed override void OnBaseAppPostUninitialize() {
     //Application specific code
     OnAppPostUninitialize();
    }
    protected sealed override void OnBaseAppPreActivate() {
     //Application specific code
     OnAppPreActivate();
    }
    protected sealed override void OnBaseAppPreInitialize() {
     //Application specific code
     OnAppPreInitialize();
    }
    protected sealed override void OnBaseAppAcquireAndBrowseInstrumentResources() {
      // Instrument is set before the derived hook so overrides can use it.
      Instrument = Resources.AcquireInstrument();
      //Application specific code
      OnAppAcquireAndBrowseInstrumentResources();
    }
    protected sealed override void OnBaseAppAcquireAndBrowseClientResources() { 
      //Application specific code
      OnAppAcquireAndBrowseClientResources();
    }
    /// <summary>
    /// Derived cleanup runs before the instrument is released, mirroring acquisition order in
    /// reverse.
    /// </summary>
    protected sealed override void OnBaseAppCleanupAndReleaseInstrumentResources() {
      //Application specific code
      OnAppCleanupAndReleaseInstrumentResources();

      //Release connections
      Resources.ReleaseInstrument();
      // Cleared so no later stage holds a released instrument.
      Instrument = null;
    }
    protected sealed override void OnBaseAppCleanupAndReleaseClientResources() {
      //Application specific code
      OnAppCleanupAndReleaseClientResources();
    }

    //On Director Application methods - Must be implemented by the derivated objects
    protected virtual void OnAppInitialize() { }
    protected virtual void OnAppUninitialize() { }
    protected virtual void OnAppPostActivate() { }
    protected virtual void OnAppActivate() { }
    protected virtual void OnAppDeactivate() { }
    protected virtual void OnAppPostInitialize() { }
    protected virtual void OnAppPreDeactivate() { }
    protected virtual void OnAppPostDeactivate() { }
    protected virtual void OnAppPostUninitialize() { }
    protected virtual void OnAppPreActivate() { }
    protected virtual void OnAppPreInitialize() { }
    protected virtual void OnAppAcquireAndBrowseInstrumentResources() { }
    protected virtual void OnAppAcquireAndBrowseClientResources() { }
    protected virtual void OnAppCleanupAndReleaseInstrumentResources() { }
    protected virtual void OnAppCleanupAndReleaseClientResources() { }

    //ICompatibilityAppDirectorModelPublisher Members
    public IModuleInventory ModuleInventoryClone { get; private set; }
  }
}
