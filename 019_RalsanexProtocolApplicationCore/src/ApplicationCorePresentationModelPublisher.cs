/*
 * Adds a third hook layer on top of ApplicationCoreModelPublisher: each OnAppCore hook is sealed
 * here and forwarded to an OnAppCorePresentation hook. The presentation family passed at
 * construction decides which hooks the initialize, uninitialize, activate and deactivate steps
 * call. For UI both the model-ID hook and the processor hook run, model IDs first on the way up
 * and processors first on the way down; for Report only the model-ID hooks run. Any other family
 * value is handed to Guard.Throw inside an ApplicationException. Pre and post steps and the client
 * and instrument resource hooks forward one to one whatever the family.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Abstract; a concrete publisher overrides only the OnAppCorePresentation hooks it needs, since
  /// all of them default to empty bodies.
  /// </summary>
  public abstract class ApplicationCorePresentationModelPublisher : ApplicationCoreModelPublisher, IApplicationCorePresentationModelPublisher
  {
    #region Constants
    #endregion

    #region Construction
    // ------------------------------------------------------------------------
    protected ApplicationCorePresentationModelPublisher(OrganizationID organizationID,
                                    ApplicationCoreUnitPresentationFamily presentationFamily,
                                    IApplicationCoreResourcesCtrl resourcesCtrl)
      : base(organizationID, resourcesCtrl)
    {
      // Chains to the base constructor that also keeps the resources control object, so the base
      // class runs its control steps for this publisher.
      PresentationFamily = presentationFamily;
    }

    // ------------------------------------------------------------------------
    protected ApplicationCorePresentationModelPublisher(OrganizationID organizationID,
                                    ApplicationCoreUnitPresentationFamily presentationFamily,
                                    IApplicationCoreResources resources)
      : base(organizationID, resources)
    {
      // Chains to the resource-only base constructor, so no control object is kept and the base
      // class skips its control steps.
      PresentationFamily = presentationFamily;
    }
    #endregion

    #region Properties
    // ------------------------------------------------------------------------
    protected ApplicationCoreUnitPresentationFamily PresentationFamily
    {
      // Fixed after construction by the private setter; every switch below reads it, so the family
      // cannot change between initialization and teardown.
      get;
      private set;
    }
    #endregion

    #region Implementation / ApplicationCoreModelPublisher
    #region Overrides
    // ------------------------------------------------------------------------
    protected sealed override void OnAppCoreAcquireAndBrowseClientResources()
    {
      // Called by the base class after ClientModelPortal and ClientModelPublicationFactory are
      // assigned, so the presentation hook can use them as well.
      OnAppCorePresentationAcquireAndBrowseClientResources();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCoreCleanupAndReleaseClientResources()
    {
      // Called by the base class before the portal and factory are released, so both are still
      // available to the presentation cleanup hook.
      OnAppCorePresentationCleanupAndReleaseClientResources();
    }
    
	  // ------------------------------------------------------------------------
    protected sealed override void OnAppCoreAcquireAndBrowseInstrumentResources()
    {
      // Runs after the base class has acquired ProtocolProductManifest during activation.
      OnAppCorePresentationAcquireAndBrowseInstrumentResources();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCoreCleanupAndReleaseInstrumentResources()
    {
      // Runs before the base class releases the product manifest and clears
      // ProtocolProductManifest.
      OnAppCorePresentationCleanupAndReleaseInstrumentResources();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCorePreInitialize()
    {
      // Pre and post steps do not depend on the presentation family and always forward to their
      // single hook.
      OnAppCorePresentationPreInitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCoreInitialize()
    {
      // For example, a UI publisher runs OnAppCorePresentationInitializeForModelIDs and then
      // OnAppCorePresentationInitializeForProcessors, while a Report publisher runs only the
      // model-ID hook and its processor hooks are never called.
      switch (PresentationFamily)
      {
        case ApplicationCoreUnitPresentationFamily.UI:
          OnAppCorePresentationInitializeForModelIDs();
          OnAppCorePresentationInitializeForProcessors();
          break;
        case ApplicationCoreUnitPresentationFamily.Report:
          OnAppCorePresentationInitializeForModelIDs();
          break;
        default:
          // Reached only for an enum value other than UI and Report, such as one cast from an
          // integer; no presentation initialize hook runs in that case.
          Guard.Throw(new ApplicationException("Unknown ApplicationCoreUnitPresentationFamily !!!"));
          break;
      }
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCorePostInitialize()
    {
      // Post-initialize runs whatever the family; family-specific work belongs in the model-ID and
      // processor hooks.
      OnAppCorePresentationPostInitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCoreUninitialize()
    {
      // Teardown follows the same family split as initialization, so a Report publisher never
      // uninitializes processors it never initialized.
      switch (PresentationFamily)
      {
        case ApplicationCoreUnitPresentationFamily.UI:
          // Processors are uninitialized before model IDs, the reverse of initialization.
          OnAppCorePresentationUninitializeForProcessors();
          OnAppCorePresentationUninitializeForModelIDs();
          break;
        case ApplicationCoreUnitPresentationFamily.Report:
          OnAppCorePresentationUninitializeForModelIDs();
          break;
        default:
          Guard.Throw(new ApplicationException("Unknown ApplicationCoreUnitPresentationFamily !!!"));
          break;
      }
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCorePostUninitialize()
    {
      OnAppCorePresentationPostUninitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCorePreActivate()
    {
      OnAppCorePresentationPreActivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCoreActivate()
    {
      // Activation follows the initialization order: model IDs before processors for UI, and model
      // IDs only for Report.
      switch (PresentationFamily)
      {
        case ApplicationCoreUnitPresentationFamily.UI:
          OnAppCorePresentationActivateForModelIDs();
          OnAppCorePresentationActivateForProcessors();
          break;
        case ApplicationCoreUnitPresentationFamily.Report:
          OnAppCorePresentationActivateForModelIDs();
          break;
        default:
          // Same unknown-family handling as initialization, with no activation hook called.
          Guard.Throw(new ApplicationException("Unknown ApplicationCoreUnitPresentationFamily !!!"));
          break;
      }
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCorePostActivate()
    {
      OnAppCorePresentationPostActivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCoreDeactivate()
    {
      // For UI, deactivation runs processors before model IDs, the reverse of the activation
      // order.
      switch (PresentationFamily)
      {
        case ApplicationCoreUnitPresentationFamily.UI:
          OnAppCorePresentationDeactivateForProcessors();
          OnAppCorePresentationDeactivateForModelIDs();
          break;
        case ApplicationCoreUnitPresentationFamily.Report:
          // Report publishers deactivate only their model IDs, matching what their activation
          // started.
          OnAppCorePresentationDeactivateForModelIDs();
          break;
        default:
          Guard.Throw(new ApplicationException("Unknown ApplicationCoreUnitPresentationFamily !!!"));
          break;
      }
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCorePreDeactivate()
    {
      // Like the other pre and post steps, forwards without looking at the family.
      OnAppCorePresentationPreDeactivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnAppCorePostDeactivate()
    {
      OnAppCorePresentationPostDeactivate();
    }
    #endregion
    #endregion

    #region Methods
    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationPreInitialize()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationInitializeForModelIDs()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationInitializeForProcessors()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationPostInitialize()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationUninitializeForModelIDs()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationUninitializeForProcessors()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationPostUninitialize()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationPreActivate()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationActivateForModelIDs()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationActivateForProcessors()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationPostActivate()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationDeactivateForModelIDs()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationDeactivateForProcessors()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationPreDeactivate()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationPostDeactivate()
    {
    }
	  
	  // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationAcquireAndBrowseClientResources()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationCleanupAndReleaseClientResources()
    {	  
    }
    
	  // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationAcquireAndBrowseInstrumentResources()
    {
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnAppCorePresentationCleanupAndReleaseInstrumentResources()
    {	  
    }
    #endregion
  }
}
