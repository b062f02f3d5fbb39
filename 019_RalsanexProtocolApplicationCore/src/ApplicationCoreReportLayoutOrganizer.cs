/*
 * Base for report layout organizers: it seals every LayoutOrganizer lifecycle override and
 * forwards each to a virtual OnApplication hook, while keeping two builder registries. Static
 * application builders sit in a list and are activated and deactivated with the organizer. Dynamic
 * report section builders are keyed by ViewID and paired with the adaptive content controller that
 * owns them; UpdateDynamicContentWorkspace uses them to reconcile a workspace's registered
 * children with a new set of included views. A flag opens registration at pre-initialize, closes
 * it at pre-activate and reopens it only around the derived uninitialize hook, after which both
 * registries are cleared. Report services are read through the provider passed at construction.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Every lifecycle override here is sealed, so derived organizers extend behaviour only through
  /// the OnApplication hooks and the protected registration, update and deactivation methods.
  /// </summary>
  public abstract class ApplicationCoreReportLayoutOrganizer : LayoutOrganizer, IApplicationCoreReportLayoutOrganizer
  {
    #region Constants
    #endregion

    #region Fields
    // ------------------------------------------------------------------------
    private readonly IApplicationCoreReportLayoutOrganizerServicesProvider m_serviceProvider;
    /// <summary>
    /// Builders registered through RegisterStaticBuilder; each is activated in OnActivate,
    /// deactivated in OnDeactivate, and the list is emptied in OnUninitialize.
    /// </summary>
    private readonly IList<IApplicationBuilder> m_staticAppBuilderList = new List<IApplicationBuilder>();
    /// <summary>
    /// Dynamic builders keyed by the ViewID given at registration; each descriptor keeps the
    /// builder and its adaptive content controller, which decides whether a reconcile or
    /// deactivation call touches that entry.
    /// </summary>
    private readonly IDictionary<ViewID,DynamicBuilderDescriptor<IReportSectionBuilder>> m_dynamicReportSectionBuilderList =
        new Dictionary<ViewID,DynamicBuilderDescriptor<IReportSectionBuilder>>();
    /// <summary>
    /// True only between pre-initialize and pre-activate, and during the derived uninit hook; every
    /// Register and UnRegister call checks it.
    /// </summary>
    private Boolean m_builderRegistrationAllowed;
    #endregion
    #region Constructors
    // ------------------------------------------------------------------------
    protected ApplicationCoreReportLayoutOrganizer(OrganizationID organizationID,
        IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider)
      : base(organizationID)
    {
      // The provider is required because every service property reads through it on each access.
      Guard.ThrowIfParamNull(serviceProvider, "serviceProvider");

      m_serviceProvider = serviceProvider;
    }
    #endregion

    #region Overrides / LayoutOrganizer
    // ------------------------------------------------------------------------
    protected sealed override void OnPostActivate()
    {
      OnApplicationPostActivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPostInitialize()
    {
      OnApplicationPostInitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPreInitialize()
    {
      // The flag is raised before the derived hook, so registration is already allowed inside
      // OnApplicationPreInitialize and stays allowed until OnPreActivate clears it.
      m_builderRegistrationAllowed = true;
      OnApplicationPreInitialize();
    }
    // ------------------------------------------------------------------------
    protected sealed override void OnInitialize()
    {
      OnApplicationInitialize();
    }
    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected sealed override void OnPostDeactivate()
    {
      OnApplicationPostDeactivate();
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected sealed override void OnPreDeactivate()
    {
      OnApplicationPreDeactivate();
    }
    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected sealed override void OnPostUninitialize()
    {
      OnApplicationPostUninitialize();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnUninitialize()
    {
      // Registration is reopened only for the duration of the derived uninitialize hook, so that
      // hook can call UnRegisterDynamicReportSectionBuilder; the flag is closed again before the
      // registries are cleared.
      m_builderRegistrationAllowed = true;
      OnApplicationUninitialize();
      m_builderRegistrationAllowed = false;

      // Both registries are emptied whatever the derived hook unregistered, so any builder still
      // registered is dropped here.
      m_staticAppBuilderList.Clear();
      m_dynamicReportSectionBuilderList.Clear();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnPreActivate()
    {
      // Closes the registration window before activation; Register or UnRegister calls then throw
      // until the uninit hook.
      m_builderRegistrationAllowed = false;
      OnApplicationPreActivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnActivate()
    {
      // Static builders are activated before the derived activation hook runs; the loop casts each
      // registered builder to IActivable.
      foreach (IActivable staticAppBuilder in m_staticAppBuilderList)
      {
        staticAppBuilder.Activate();
      }

      OnApplicationActivate();
    }

    // ------------------------------------------------------------------------
    protected sealed override void OnDeactivate()
    {
      // Reverse of activation: the derived hook runs first, then the static builders are
      // deactivated.
      OnApplicationDeactivate();

      foreach (IActivable staticAppBuilder in m_staticAppBuilderList)
      {
        staticAppBuilder.Deactivate();
      }

      // Dynamic builders are not deactivated here; any dynamic entry whose builder is an
      // IApplicationBuilder that is still activated leads to Guard.ThrowIfTrue with an
      // ApplicationException, so derived code must deactivate them first, for example through
      // DeactivateDynamicReportSectionBuilders in OnApplicationDeactivate.
      foreach (KeyValuePair<ViewID,DynamicBuilderDescriptor<IReportSectionBuilder>> reportSectionBuilderItem in m_dynamicReportSectionBuilderList)
      {
        IApplicationBuilder appBuilder = reportSectionBuilderItem.Value.Builder as IApplicationBuilder;
        if (appBuilder != null)
        {
          Guard.ThrowIfTrue(appBuilder.IsActivated, new ApplicationException("A Workspace with Dynamic contents has not cleaned up one of its views !!"));
        }
      }
    }
    #endregion

    #region Services
    // ------------------------------------------------------------------------
    protected IReportStructureService StructureService
    {
      // This and the following service properties hold no state; each access returns whatever the
      // provider currently exposes.
      get { return m_serviceProvider.StructureService; }
    }

    // ------------------------------------------------------------------------
    protected IReportWorkspaceRegistration WorkspaceRegistration
    {
      get { return m_serviceProvider.WorkspaceRegistration; }
    }
    
    // ------------------------------------------------------------------------
    protected IReportSectionRegistration SectionRegistration
    {
      get { return m_serviceProvider.SectionRegistration; }
    }

    // ------------------------------------------------------------------------
    protected IReportViewInfoService ViewInfoService
    {
      get { return m_serviceProvider.ViewInfoService; }
    }

    // ------------------------------------------------------------------------
    protected IReportRegisteredWorkspaceService RegisteredWorkspaceService
    {
      get { return m_serviceProvider.RegisteredWorkspaceService; }
    }

    // ------------------------------------------------------------------------
    protected IReportGenerationService ReportGenerationService
    {
      get { return m_serviceProvider.ReportGenerationService; }
    }

    // ------------------------------------------------------------------------
    protected IApplicationReportBuildingServices ReportBuildingServices
    {
      get { return m_serviceProvider.ReportBuildingServices; }
    }

    // ------------------------------------------------------------------------
    protected IApplicationReportBuilderFactory ReportBuilderFactory
    {
      get { return m_serviceProvider.ReportBuilderFactory; }
    }
    #endregion

    #region Methods
    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationPreInitialize()
    {
      // override to add pre-init action
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationInitialize()
    {
      // override to add init action (such as registering builders)
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationUninitialize()
    {
      // override to add uninit action (such as unregistering builders)
    }
    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationPreActivate()
    {
      // override to add pre-activate action
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationActivate()
    {
      // override to add activation action
    }

    // ------------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationDeactivate()
    {
      // override to add deactivation action
    }

    // -----------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationPostActivate()
    {
      // override to add post-activate action
    }

    // -----------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationPostInitialize()
    {
      // override to add post-init action
    }

    // -----------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationPostDeactivate()
    {
      // override to add post-deactivate action
    }

    // -----------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationPreDeactivate()
    {
      // override to add pre-deactivate action
    }

    // -----------------------------------------------------------------------
    [CoverageExclude()]
    protected virtual void OnApplicationPostUninitialize()
    {
      // override to add post-uninit action
    }

    // ------------------------------------------------------------------------
    protected void RegisterStaticBuilder(IApplicationBuilder builder)
    {
      // The window check comes before the null check, so a null builder passed outside the window
      // reports the timing error.
      Guard.ThrowIfFalse(m_builderRegistrationAllowed,
                         new ApplicationException(
                           "Builder registration must be performed ONCE initialization has begun, and BEFORE activation !!!"));
      Guard.ThrowIfParamNull(builder, "builder");

      // The list does not reject duplicates; a builder added twice is activated and deactivated
      // twice.
      m_staticAppBuilderList.Add(builder);
    }

    // ------------------------------------------------------------------------
    protected void RegisterDynamicReportSectionBuilder(ViewID viewID, IReportSectionBuilder builder,
                                                       IAdaptiveContentLayoutController associatedAdaptiveContent)
    {
      // The controller must be non-null and is checked before the window; the builder itself is
      // not null-checked here.
      Guard.ThrowIfTrue(associatedAdaptiveContent == null,
                        new ApplicationException("AssociatedAdaptiveContent object should not be null."));
      Guard.ThrowIfFalse(m_builderRegistrationAllowed,
                         new ApplicationException(
                           "Builder registration must be performed ONCE initialization has begun, and BEFORE activation !!!"));

			// Dictionary.Add throws ArgumentException if viewID is already registered, so each
			// ViewID can hold only one dynamic builder.
			m_dynamicReportSectionBuilderList.Add(viewID,
			                                      new DynamicBuilderDescriptor<IReportSectionBuilder>(builder,
			                                                                                          associatedAdaptiveContent));
    }

    // ------------------------------------------------------------------------
    protected void UnRegisterDynamicReportSectionBuilder(IReportSectionBuilder builder)
    {
      Guard.ThrowIfFalse(m_builderRegistrationAllowed,
                         new ApplicationException(
                           "Builder registration must be performed ONCE initialization has begun, and BEFORE activation !!!"));

      // The entry is found through the builder's own ViewID rather than the key given at
      // registration, so the two must match for the removal to take effect; Dictionary.Remove
      // ignores a key that is not present.
      m_dynamicReportSectionBuilderList.Remove(builder.ViewID);
    }

    // ------------------------------------------------------------------------
    private void UpdateDynamicContentWorkspace(IReportRegisteredWorkspaceService registeredWorkspaceService,
                                               IReportViewInfoService viewInfoService,
                                               IReportSectionRegistration sectionRegistrationService,
                                               IReportWorkspaceRegistration workspaceRegistrationService,
                                               ViewID workspaceID, IDictionary<ViewID, IReportSectionViewInfo> includedViews,
                                               IAdaptiveContentLayoutController associatedAdaptiveContent)
    {
      // A workspace that is not registered is left untouched and none of the included views are
      // added to it.
      if (!registeredWorkspaceService.GetRegisteredWorkspaces().Contains(workspaceID))
      {
        //nothing to do
        return;
      }

      // The children are read once; both passes below compare against this list.
      IList<ViewID> currentlyRegisteredViews =
        registeredWorkspaceService.GetWorkspaceRegisteredChildren(workspaceID);
      //update the info of the registered view (because if the view is already registered, and we don't clear, we keep old info !!)

      foreach (ViewID registeredView in currentlyRegisteredViews)
      {
        IReportSectionViewInfo viewInfo;
        // First pass, over the currently registered children: a child still present in
        // includedViews and owned by the given controller gets its view info replaced.
        if (TryGetViewInfoFromIncludedViews(registeredView, includedViews, out viewInfo))
        {
          if(DynamicViewBuilderViewIsAssociatedToTag(registeredView, associatedAdaptiveContent))
          {
            viewInfoService.SetViewInfo(registeredView, viewInfo);
          }
          
        }
        else
        {
          // A child no longer included is removed only if owned by this controller; the dictionary
          // lookups below cannot miss because ownership implies the ViewID is a key.
          if(DynamicViewBuilderViewIsAssociatedToTag(registeredView, associatedAdaptiveContent))
          {
            IReportWorkspaceBuilder workspaceBuilder =
							m_dynamicReportSectionBuilderList[registeredView].Builder as IReportWorkspaceBuilder;
          	// Anything that is not a workspace builder is removed as a section, after checking
          	// that, if it is an application builder, it is no longer activated.
          	if (workspaceBuilder == null)
            {
							IApplicationBuilder appBuilder =
								m_dynamicReportSectionBuilderList[registeredView].Builder as IApplicationBuilder;
							if (appBuilder != null)
							{
								Guard.ThrowIfTrue(appBuilder.IsActivated, new Exception("Presenters should be deactivated before updating."));
							}

          	  sectionRegistrationService.Remove(registeredView);
          	}
          	else
          	{
							// Workspace builders are removed through the workspace registration
							// service without an activation check.
							workspaceRegistrationService.Remove(registeredView);
          	}
          }
        }
      }

			//add new info
			foreach (KeyValuePair<ViewID, IReportSectionViewInfo> includedView in includedViews)
      {
        // Second pass: included views that are not yet registered and are owned by the controller
        // get added. For example, with registered children A and B and included views B and C, all
        // owned, B has its info updated, A is removed and C is added.
        if (!currentlyRegisteredViews.Contains(includedView.Key) &&
						DynamicViewBuilderViewIsAssociatedToTag(includedView.Key, associatedAdaptiveContent))
        {
          IApplicationReportSectionBuilder sectionBuilder =
            m_dynamicReportSectionBuilderList[includedView.Key].Builder as IApplicationReportSectionBuilder;
          
          if(sectionBuilder != null)
          { 
          	// A section builder must arrive inactive; it is activated here and then registered
          	// under workspaceID with its view info.
          	Guard.ThrowIfTrue(sectionBuilder.IsActivated, new Exception("Presenters should be deactivated before updating."));
						sectionBuilder.Activate();
						sectionRegistrationService.Add(sectionBuilder, includedView.Value, workspaceID);
          }
          else
          {
            IReportWorkspaceBuilder workspaceBuilder =
              m_dynamicReportSectionBuilderList[includedView.Key].Builder as IReportWorkspaceBuilder;

            if(workspaceBuilder != null)
            {
              // Workspace builders are added without being activated; builders that are neither
              // kind are skipped.
              workspaceRegistrationService.Add(workspaceBuilder, 
																							 includedView.Value, 
              		                             workspaceID);
            }
          } 
        }
      }
    }
    // ------------------------------------------------------------------------
    protected void UpdateDynamicContentWorkspace(ViewID workspaceID, IDictionary<ViewID, IReportSectionViewInfo> includedViews,
																								 IAdaptiveContentLayoutController associatedAdaptiveContent)
    {
			// Passes the provider's current services to the private overload.
			UpdateDynamicContentWorkspace(RegisteredWorkspaceService, ViewInfoService, SectionRegistration, WorkspaceRegistration, workspaceID, includedViews, associatedAdaptiveContent);
    }

    // ------------------------------------------------------------------------
    protected void DeactivateDynamicReportSectionBuilders(IAdaptiveContentLayoutController associatedAdaptiveContent)
		{
			// Deactivates every dynamic builder whose controller is the same reference as
			// associatedAdaptiveContent and leaves the others as they are.
			foreach (KeyValuePair<ViewID, DynamicBuilderDescriptor<IReportSectionBuilder>> viewBuilders in m_dynamicReportSectionBuilderList)
			{
				if(viewBuilders.Value.AdaptiveContent == associatedAdaptiveContent)
				{
          DeactivateDynamicReportSectionBuilder(viewBuilders.Key);
        }
      }
    }

    // ------------------------------------------------------------------------
    private void DeactivateDynamicReportSectionBuilder(ViewID viewID)
    {
      IApplicationBuilder applicationBuilder =
        m_dynamicReportSectionBuilderList[viewID].Builder as IApplicationBuilder;

      // Builders that are not IApplicationBuilder or are already inactive are skipped, so repeated
      // calls have no further effect.
      if(applicationBuilder != null && applicationBuilder.IsActivated)
      {
        applicationBuilder.Deactivate();
      }
    }


    // ------------------------------------------------------------------------
    private bool DynamicViewBuilderViewIsAssociatedToTag(ViewID viewID, IAdaptiveContentLayoutController associatedAdaptiveContent)
		{
			bool returnedValue = false;
			// A ViewID with no dynamic builder counts as not owned, so children registered by
			// other means are never updated or removed here.
			if (m_dynamicReportSectionBuilderList.ContainsKey(viewID))
			{
				// Ownership is decided by reference equality between the two controller
				// references.
				if(m_dynamicReportSectionBuilderList[viewID].AdaptiveContent == associatedAdaptiveContent)
				{
					returnedValue = true;
				}
			}
			return returnedValue;
		}
    
		// ------------------------------------------------------------------------
    private static Boolean TryGetViewInfoFromIncludedViews(ViewID targetView, 
            IEnumerable<KeyValuePair<ViewID, IReportSectionViewInfo>> includedViews, 
            out IReportSectionViewInfo viewInfo)
    {
      // Linear scan over the pairs using ViewID's == operator; the first match is returned.
      foreach (KeyValuePair<ViewID, IReportSectionViewInfo> includedView in includedViews)
      {
        if (includedView.Key == targetView)
        {
          viewInfo = includedView.Value;
          return true;
        }
      }
      // No match leaves viewInfo null and returns false, which sends the caller to the removal
      // branch.
      viewInfo = null;
      return false;
    }
    #endregion
  }
}
