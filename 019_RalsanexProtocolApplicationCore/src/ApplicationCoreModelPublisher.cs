/*
 * Layers the ModelPublisher lifecycle into a second set of OnAppCore hooks and ties resource
 * handling to it. Every base lifecycle override is sealed and forwards to one matching virtual
 * hook, so derived publishers customise behaviour only through those hooks. When built with a
 * resources control object, the initialization and activation resource steps also drive its
 * Initialize, Uninitialize, Activate and Deactivate calls. Activation acquires the product
 * manifest before the instrument hook runs, and deactivation runs the cleanup hook before
 * releasing it. The client model portal and publication factory are acquired and released from
 * event handlers on the resources object, apart from the lifecycle steps.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Abstract, so a concrete publisher derives from it and overrides only the OnAppCore hooks it
  /// needs; any hook left alone has an empty body and does nothing.
  /// </summary>
  public abstract class ApplicationCoreModelPublisher : ModelPublisher, IApplicationCoreModelPublisher
  {
    #region Constants
    #endregion

    #region Fields
    // ------------------------------------------------------------------------
    // ------------------------------------------------------------------------
    #endregion
    #region Constructors
    // ------------------------------------------------------------------------
    protected ApplicationCoreModelPublisher(OrganizationID organizationID, IApplicationCoreResourcesCtrl resourcesCtrl)
      : this(organizationID,(IApplicationCoreResources) resourcesCtrl)
    {
      // Runs after the chained constructor has stored the same object as Resources and attached
      // the event handlers; only this constructor sets ResourcesCtrl, which is what lets the
      // null-guarded control calls below take effect.
      ResourcesCtrl = resourcesCtrl;
    }

    // ------------------------------------------------------------------------
    protected ApplicationCoreModelPublisher(OrganizationID organizationID, IApplicationCoreResources resources)
      : base(organizationID)
    {
      Resources = resources;
      // Resources is dereferenced at once, so a null resources argument fails here during
      // construction; from now on the add and remove events can set and clear the client portal
      // and factory at any time.
      Resources.ClientPortalAndPublicationFactoryAdded += Resources_ClientPortalAndPublicationFactoryAdded;
      Resources.RemovingClientPortalAndPublicationFactory +=
        Resources_RemovingClientPortalAndPublicationFactory;
    }
    #endregion

    #region Properties
    // ------------------------------------------------------------------------
    private IApplicationCoreResourcesCtrl ResourcesCtrl
    {
      // Null for publishers built from plain resources, in which case every control step below is
      // skipped.
      get;
      set;
    }
    
		// ------------------------------------------------------------------------
    private IApplicationCoreResources Resources
    {
      // Set once in the constructor and then used without null checks in activation, deactivation
      // and both event handlers.
      get;
      set;
    }
	
		// ------------------------------------------------------------------------
    protected internal IClientModelPortal ClientModelPortal
    {
      // Assigned only by the added-event handler and reset to null by the removing-event handler,
      // so derived code sees null outside that window.
      get;
      private set;
    }

		// ------------------------------------------------------------------------
    protected internal IClientModelPublicationFactory ClientModelPublicationFactory
    {
      get;
      private set;
    }

		// ------------------------------------------------------------------------
		public IProtocolProductManifest ProtocolProductManifest
		{
			// Non-null only from activation resource acquisition until deactivation cleanup; the
			// public getter returns null at other times.
			get;
			private set;
		}
		#endregion

    #region Overrides / IModelPublisher
    // ------------------------------------------------------------------------
    protected sealed override void OnAcquireAndBrowseResourcesForInitialization()
    {
      // Skipped for resource-only publishers, which have no control object to initialize.
      if (ResourcesCtrl != null)
      {
        ResourcesCtrl.Initialize();
      }
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnCleanupAndReleaseResourcesForInitialization()
    {
      if (ResourcesCtrl != null)
      {
        ResourcesCtrl.Uninitialize();
      }
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAcquireAndBrowseResourcesForActivation()
    {
      if (ResourcesCtrl != null)
      {
        ResourcesCtrl.Activate();
      }
    
      // The manifest is stored before the instrument hook runs, so an override of
      // OnAppCoreAcquireAndBrowseInstrumentResources can already read ProtocolProductManifest.
      ProtocolProductManifest = Resources.AcquireProductManifest();
      OnAppCoreAcquireAndBrowseInstrumentResources();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnCleanupAndReleaseResourcesForActivation()
    {
      // Steps run in reverse of activation: the cleanup hook still sees the manifest, then the
      // manifest is released and cleared, and the control object is deactivated last.
      OnAppCoreCleanupAndReleaseInstrumentResources();
      Resources.ReleaseProductManifest();
      ProtocolProductManifest = null;

      if (ResourcesCtrl != null)
      {
        ResourcesCtrl.Deactivate();
      }

    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPreInitialize()
    {
      // This and the following sealed overrides each forward to the matching OnAppCore hook and
      // add no behaviour of their own.
      OnAppCorePreInitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnInitialize()
    {
      OnAppCoreInitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPostInitialize()
    {
      OnAppCorePostInitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnUninitialize()
    {
      OnAppCoreUninitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPostUninitialize()
    {
      OnAppCorePostUninitialize();
    }
    
		// ------------------------------------------------------------------------
    protected sealed override void OnPreActivate()
    {
      OnAppCorePreActivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnActivate()
    {
      OnAppCoreActivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPostActivate()
    {
      OnAppCorePostActivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnDeactivate()
    {
      OnAppCoreDeactivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPreDeactivate()
    {
      OnAppCorePreDeactivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPostDeactivate()
    {
      OnAppCorePostDeactivate();
    }
    #endregion

    #region Methods
    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePreInitialize()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCoreInitialize()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePostInitialize()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCoreUninitialize()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePostUninitialize()
    {
    }
    
		// ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePreActivate()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCoreActivate()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePostActivate()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCoreDeactivate()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePreDeactivate()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePostDeactivate()
    {
    }
    
		// ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCoreAcquireAndBrowseClientResources()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCoreCleanupAndReleaseClientResources()
    {	  
    }
    
	  // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCoreAcquireAndBrowseInstrumentResources()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCoreCleanupAndReleaseInstrumentResources()
    {	  
    }

		// ------------------------------------------------------------------------
    private void Resources_ClientPortalAndPublicationFactoryAdded(object sender, EventArgs e)
    {
      // Both properties are assigned before the derived hook runs, so an override of
      // OnAppCoreAcquireAndBrowseClientResources can use them.
      ClientModelPortal = Resources.AcquireClientModelPortal();
      ClientModelPublicationFactory = Resources.AcquireClientModelPublicationFactory();
      OnAppCoreAcquireAndBrowseClientResources();
    }

    // ------------------------------------------------------------------------
    private void Resources_RemovingClientPortalAndPublicationFactory(object sender, EventArgs e)
    {
      // The derived cleanup hook runs first while the portal and factory are still assigned; each
      // is then released through Resources and its property set back to null.
      OnAppCoreCleanupAndReleaseClientResources();
      Resources.ReleaseClientModelPortal();
      ClientModelPortal = null;
      Resources.ReleaseClientModelPublicationFactory();
      ClientModelPublicationFactory = null;
    }
    #endregion
  }
}
