/*
 * Manages the UI-building side of an application layout organizer. Each base LayoutOrganizer
 * lifecycle callback becomes a sealed step that does some bookkeeping and then calls an
 * overridable OnApplication hook. Subclasses fill three builder registries. Static builders are
 * activated and deactivated along with the organizer. Dynamic page builders and shared-item
 * presenter builders are each tagged with an adaptive content controller, and the
 * UpdateDynamicContent methods switch them in and out later. One flag opens registration from
 * pre-initialize until pre-activate and again after post-deactivate, and closes it at
 * uninitialize; at deactivate every dynamic builder must already be inactive or an
 * ApplicationException is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Core
{ 
    public abstract class ApplicationCoreUILayoutOrganizer : LayoutOrganizer, IApplicationCoreUILayoutOrganizer
    {
        /// <summary>
        /// Builders that follow the organizer's own lifecycle, activated in OnActivate and
        /// deactivated in OnDeactivate in registration order; duplicates are not checked, so a
        /// builder added twice is activated twice.
        /// </summary>
        IList<IApplicationBuilder> m_staticAppBuilderList = new List<IApplicationBuilder>();
        /// <summary>
        /// Dynamic page builders keyed by the builder's own ViewID, each paired with the adaptive
        /// content controller that tags it; registering a second builder with the same ViewID
        /// throws from Dictionary.Add.
        /// </summary>
        IDictionary<ViewID, DynamicBuilderDescriptor<IViewBuilder>> m_dynamicAppPageBuilderList = new Dictionary<ViewID, DynamicBuilderDescriptor<IViewBuilder>>();
        /// <summary>
        /// Dynamic shared UI item presenter builders keyed by the ViewID passed at registration
        /// rather than one read from the builder, each paired with its tagging controller.
        /// </summary>
        IDictionary<ViewID, DynamicBuilderDescriptor<ISharedUIItemPresenterBuilder>> m_dynamicSharedUIItemPresenterBuilderList = new Dictionary<ViewID, DynamicBuilderDescriptor<ISharedUIItemPresenterBuilder>>(); 

        /// <summary>
        /// Gates every Register and UnRegister call: true from OnPreInitialize until OnPreActivate
        /// and again after OnPostDeactivate, false from OnUninitialize; it starts false, so
        /// registering from a subclass constructor throws.
        /// </summary>
        bool m_builderRegistrationAllowed;

        protected ApplicationCoreUILayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider)
            : base(organizationID)
        {
            // Checks the provider before any of its services is read below.
            Guard.ThrowIfParamNull(serviceProvider, "applicationLayoutOrganizerServices");

            // Each service is read once here; the properties have private setters, so these
            // references stay fixed for the organizer's lifetime.
            ViewBuildingServices = serviceProvider.ViewBuildingServices;
            ViewBuilderFactory = serviceProvider.ViewBuilderFactory;
            PrimaryApplicationWorkspaceService = serviceProvider.PrimaryApplicationWorkspaceService;
            SharedUIItemPresenterBuilderFactory = serviceProvider.SharedUIItemPresenterBuilderFactory;
            SharedUILayoutRegistration = serviceProvider.SharedUILayoutRegistration;
            HelpRegistrationService = serviceProvider.HelpRegistrationService;
            HelpActivationService = serviceProvider.HelpActivationService;
            ApplicationButtonsService = serviceProvider.ApplicationButtonsService;
            HelpPageFactory = serviceProvider.HelpPageFactory;
            MainFormTitleBarService = serviceProvider.MainFormTitleBarService;
            MainFormService = serviceProvider.MainFormService;
        }

        protected sealed override void OnPostActivate()
        {
            OnApplicationPostActivate();
        }

        protected sealed override void OnPostInitialize()
        {
            OnApplicationPostInitialize();
        }

        protected sealed override void OnPreInitialize()
        {
            // Opens registration before the subclass hook runs, so OnApplicationPreInitialize and
            // OnApplicationInitialize can register builders.
            m_builderRegistrationAllowed = true;
            OnApplicationPreInitialize();
        }

        protected sealed override void OnInitialize()
        {
            OnApplicationInitialize();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnPostDeactivate()
        {
            OnApplicationPostDeactivate();
            // Set only after the hook has run, so registration calls inside
            // OnApplicationPostDeactivate still see the flag as OnPreActivate left it.
            m_builderRegistrationAllowed = true;
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnPreDeactivate()
        {
            OnApplicationPreDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnPostUninitialize()
        {
            OnApplicationPostUninitialize();
        }

        protected sealed override void OnUninitialize()
        {
            // Closes registration before the subclass hook, then empties all three registries, so
            // a later initialize starts with no builders.
            m_builderRegistrationAllowed = false;
            OnApplicationUninitialize();
            // The shared-item presenter dictionary is cleared with the other lists, so no entries
            // outlive uninitialize.
            m_staticAppBuilderList.Clear();
            m_dynamicAppPageBuilderList.Clear();
            m_dynamicSharedUIItemPresenterBuilderList.Clear();
        }

        protected sealed override void OnPreActivate()
        {
            // Closing registration here keeps the static builder list that OnActivate and
            // OnDeactivate iterate unchanged while the organizer is active.
            m_builderRegistrationAllowed = false;
            OnApplicationPreActivate();
        }

        protected sealed override void OnActivate()
        {
            // Static builders are activated before the subclass hook, so OnApplicationActivate can
            // assume they are already active.
            foreach( IApplicationBuilder builder in m_staticAppBuilderList )
                builder.Activate();

            OnApplicationActivate();
        }

        protected sealed override void OnDeactivate()
        {
            // The subclass hook runs first so it can deactivate dynamic builders, for example
            // through DeactivateDynamicApplicationPageBuilders, before the checks below.
            OnApplicationDeactivate();

            foreach( IApplicationBuilder builder in m_staticAppBuilderList )
                builder.Deactivate();

            IApplicationPageBuilder pageBuilder;

            // Only entries whose builder is an IApplicationPageBuilder have an activation state to
            // check; other IViewBuilder entries are skipped.
            foreach (KeyValuePair<ViewID, DynamicBuilderDescriptor<IViewBuilder>> kvp in m_dynamicAppPageBuilderList)
            {
                pageBuilder = kvp.Value.Builder as IApplicationPageBuilder;
                if (pageBuilder != null)
                    Guard.ThrowIfTrue(pageBuilder.IsActivated, new ApplicationException("A Workspace with Dynamic contents has not cleaned up one of its views !!"));
            }

            ISharedUIItemPresenterBuilder presenterBuilder;

            // Same check for shared item presenter builders; the null test skips an entry
            // registered with a null builder.
            foreach (KeyValuePair<ViewID, DynamicBuilderDescriptor<ISharedUIItemPresenterBuilder>> kvp in m_dynamicSharedUIItemPresenterBuilderList)
            {
                presenterBuilder = kvp.Value.Builder;
                if (presenterBuilder != null)
                    Guard.ThrowIfTrue(presenterBuilder.IsActivated, new ApplicationException("A Workspace with Dynamic contents has not cleaned up one of its views !!"));
            }
        }


        protected IPrimaryApplicationWorkspaceService PrimaryApplicationWorkspaceService { get; private set; }
        protected IApplicationViewBuilderFactory ViewBuilderFactory { get; private set; }
        protected ISharedUIItemPresenterBuilderFactory SharedUIItemPresenterBuilderFactory { get; private set; }
        protected ISharedUILayoutRegistration SharedUILayoutRegistration { get; private set; }
        protected IApplicationViewBuildingServices ViewBuildingServices { get; private set; }
        protected IHelpRegistrationService HelpRegistrationService { get; private set; }
        protected IHelpActivationService HelpActivationService { get; private set; }
        protected IApplicationButtonsService ApplicationButtonsService { get; private set; }
        protected IHelpPageFactory HelpPageFactory { get; private set; }
        protected ITitleBarService MainFormTitleBarService { get; private set; }
        protected IMainFormService MainFormService { get; private set; }

        /// <summary>
        /// Creates a help page for the topic through HelpPageFactory and registers it under the
        /// view with HelpRegistrationService.
        /// </summary>
        protected void RegisterHelpPage(ViewID viewId, int topicId)
        {
            IHelpPage helpPage = HelpPageFactory.CreateHelpPage(topicId);
            HelpRegistrationService.Register(viewId, helpPage);
        }

        /// <summary>
        /// These empty hooks are where subclasses add behaviour, since the base lifecycle overrides
        /// above are sealed; a subclass overrides only the ones it needs.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationPreInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationUninitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationPreActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationPostActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationPostInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationPostDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationPreDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationPostUninitialize()
        {
        }

        /// <summary>
        /// Appends a builder that will be activated and deactivated with the organizer; allowed
        /// only while registration is open.
        /// </summary>
        protected void RegisterStaticBuilder(IApplicationBuilder builder)
        {
            Guard.ThrowIfFalse( m_builderRegistrationAllowed, new ApplicationException( "Builder registration must be performed ONCE initialization has begun, and BEFORE activation !!!" ) );
            m_staticAppBuilderList.Add(builder);
        }

        /// <summary>
        /// Rejects a null controller first, because the tag is compared later to decide which
        /// builders an update or deactivation touches.
        /// </summary>
        protected void RegisterDynamicPageBuilder(IViewBuilder pageBuilder, IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            Guard.ThrowIfTrue(associatedAdaptiveContent == null, new ApplicationException("AssociatedAdaptiveContent object should not be null."));
            Guard.ThrowIfFalse(m_builderRegistrationAllowed, new ApplicationException("Builder registration must be performed ONCE initialization has begun, and BEFORE activation !!!"));
            m_dynamicAppPageBuilderList.Add(pageBuilder.ViewID, new DynamicBuilderDescriptor<IViewBuilder>(pageBuilder, associatedAdaptiveContent));
        }

        /// <summary>
        /// Like RegisterDynamicPageBuilder, but keyed by the given viewID; the non-null controller
        /// is what lets later code call Equals on it without a null check.
        /// </summary>
        protected void RegisterDynamicSharedUIItemPresenterBuilder(ViewID viewID, ISharedUIItemPresenterBuilder presenterBuilder, IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            Guard.ThrowIfTrue(associatedAdaptiveContent == null, new ApplicationException("AssociatedAdaptiveContent object should not be null."));
            Guard.ThrowIfFalse(m_builderRegistrationAllowed, new ApplicationException("Dynamic Presenter Builder registration must be performed ONCE initialization has begun, and BEFORE activation !!!"));
            m_dynamicSharedUIItemPresenterBuilderList.Add(viewID, new DynamicBuilderDescriptor<ISharedUIItemPresenterBuilder>(presenterBuilder, associatedAdaptiveContent));
        }

        /// <summary>
        /// Removing an unknown ViewID leaves the dictionary unchanged because Dictionary.Remove
        /// returns false instead of throwing; the builder is not deactivated here.
        /// </summary>
        protected void UnRegisterDynamicPageBuilder(IViewBuilder pageBuilder)
        {
            Guard.ThrowIfFalse(m_builderRegistrationAllowed, new ApplicationException("Builder registration must be performed ONCE initialization has begun, and BEFORE activation !!!"));
            m_dynamicAppPageBuilderList.Remove(pageBuilder.ViewID);
        }

        /// <summary>
        /// Same rules as UnRegisterDynamicPageBuilder, keyed by the viewID given at registration.
        /// </summary>
        protected void UnRegisterDynamicSharedUIItemPresenterBuilder(ViewID viewID)
        {
            Guard.ThrowIfFalse(m_builderRegistrationAllowed, new ApplicationException("Dynamic Presenter Builder registration must be performed ONCE initialization has begun, and BEFORE activation !!!"));
            m_dynamicSharedUIItemPresenterBuilderList.Remove(viewID);
        }

        /// <summary>
        /// Update Dynamic Content Shared Item : this method is used to update the shared items in the available views
        /// </summary>
        /// <param name="includedSharedUIItems">List of IDs of shared UI Items that are allowed to be part of the view. The order of the items in the list is the order in which thay will appears on screen</param>
        /// <param name="associatedAdaptiveContent">Object that identifies the tag that identifies the global context of the included shared UI items in the view</param>
        protected void UpdateDynamicContentSharedUIItems(List<ViewID> includedSharedUIItems, IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            // This guard uses the layout registration, not m_builderRegistrationAllowed, so
            // updates run while active, outside the window in which builders can be registered.
            Guard.ThrowIfFalse(SharedUILayoutRegistration.CanApplyModifications, new Exception("LayoutOrganizer should be activated before calling UpdateDynamicContentSharedUIItems"));

            // Items already applied to the layout; a null list is treated as empty in both
            // branches below.
            IList<ViewID> currentSharedUIItemIDs = SharedUILayoutRegistration.AppliedSharedUIItemIDs;

            ViewID viewID;
            ISharedUIItemPresenterBuilder presenterBuilder;

            // Walks registered presenters rather than the requested list, so requested IDs without
            // a registered builder are ignored. Example: A and B tagged T, C tagged U,
            // includedSharedUIItems [A], applied [B, C], tag T: A is activated and added, B is
            // removed, C is left alone because its tag differs.
            foreach (KeyValuePair<ViewID, DynamicBuilderDescriptor<ISharedUIItemPresenterBuilder>> kvp in m_dynamicSharedUIItemPresenterBuilderList)
            {
                viewID = kvp.Key;
                presenterBuilder = kvp.Value.Builder;

                // A null includedSharedUIItems sends every builder to the removal branch.
                if (includedSharedUIItems != null && includedSharedUIItems.Contains(viewID))
                {
                    if (DynamicSharedUIItemViewIsAssociatedToTag(viewID, associatedAdaptiveContent))
                    {
                        // A presenter still active from an earlier update throws, so callers
                        // deactivate first, for example with
                        // DeactivateDynamicSharedUIItemPresenterBuilders.
                        Guard.ThrowIfTrue(presenterBuilder.IsActivated, new Exception("Presenters should be deactivated before updating."));
                        // The builder is activated even when its item is already applied, but it
                        // is added to the layout only when absent.
                        presenterBuilder.Activate();

                        //si pas déja présent, on l'ajoute
                        if (currentSharedUIItemIDs == null || !currentSharedUIItemIDs.Contains(viewID))
                        {
                            SharedUILayoutRegistration.AddItemPresenterBuilder(viewID, presenterBuilder);
                        }
                    }
                }
                else
                {
                    //si présent et qu'il n'est pas inclut dans la nouvelle liste on l'enléve
                    if (currentSharedUIItemIDs != null && currentSharedUIItemIDs.Contains(viewID) && DynamicSharedUIItemViewIsAssociatedToTag(viewID, associatedAdaptiveContent))
                    {
                        // Removal only drops the item from the layout; the builder's activation
                        // state is left as it is.
                        SharedUILayoutRegistration.RemoveItemPresenterBuilder(viewID);
                    }
                }
            }

            // Pending adds and removals take effect together in this single call.
            SharedUILayoutRegistration.ApplyModifications();
        }

        /// <summary>
        /// Reconciles one workspace's registered views with includedViews, touching only views
        /// whose dynamic builder carries the given tag: included views get fresh view info and
        /// activation, missing ones are added, and tagged views no longer included are removed.
        /// </summary>
        private void UpdateDynamicContentWorkspace(IRegisteredWorkspaceProviderService registeredWorkspaceProviderService, 
                                                   IViewInfoService viewInfoService,
                                                   IViewRegistrationService viewRegistrationService,
                                                   IWorkspaceRegistrationService workspaceRegistrationService,
                                                   ViewID workspaceID, 
                                                   IDictionary<ViewID, IViewInfo> includedViews, 
                                                   IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            // A workspace that is not registered is skipped without error, so the call then has no
            // effect.
            if (!registeredWorkspaceProviderService.GetRegisteredWorkspaces().Contains(workspaceID))
                return;

            // Views currently in the workspace; compared against includedViews in both directions
            // below.
            IList<ViewID> registeredViewIDs = registeredWorkspaceProviderService.GetController(workspaceID).GetRegisteredViews();

            IViewInfo viewInfo;
            IApplicationPageBuilder appPageBuilder;
            WorkspaceBuilder workspaceBuilder;

            foreach (ViewID viewID in registeredViewIDs)
            {
                //update le viewinfo
                if (TryGetViewInfoFromIncludedViews(viewID, includedViews, out viewInfo))
                {
                    if (DynamicViewBuilderViewIsAssociatedToTag(viewID, associatedAdaptiveContent))
                    {
                        viewInfoService.SetViewInfo(viewID, viewInfo);

                        // The tag check above already confirmed the key, so this indexer cannot
                        // throw KeyNotFoundException.
                        appPageBuilder = m_dynamicAppPageBuilderList[viewID].Builder as IApplicationPageBuilder;
                        // An already registered view keeps its registration; only its info is
                        // replaced and its page builder activated.
                        if (appPageBuilder != null)
                            appPageBuilder.Activate();
                    }
                }
                //for each view in registeredViewIDs and not in includedViews => remove the view
                else if (DynamicViewBuilderViewIsAssociatedToTag(viewID, associatedAdaptiveContent))
                {
                    // Nested workspaces are removed through the workspace registration service;
                    // other builders are removed as views, after checking that a page builder is
                    // no longer active.
                    workspaceBuilder = m_dynamicAppPageBuilderList[viewID].Builder as WorkspaceBuilder;
                    if (workspaceBuilder == null)
                    {
                        IApplicationPageBuilder dynamicAppPageBuilder = m_dynamicAppPageBuilderList[viewID].Builder as IApplicationPageBuilder;
                        if (dynamicAppPageBuilder != null)
                            Guard.ThrowIfTrue(dynamicAppPageBuilder.IsActivated, new Exception("Presenters should be deactivated before updating."));

                        viewRegistrationService.Remove(viewID);
                    }
                    else
                    {
                        workspaceRegistrationService.Remove(viewID);
                    }
                }
            }

            //add si pas present
            IApplicationPageBuilder pageBuilder;
            WorkspaceBuilder wsBuilder;

            // Second pass adds included views not yet registered; a view without a registered
            // dynamic builder fails the tag check and is skipped.
            foreach (KeyValuePair<ViewID, IViewInfo> kvp in includedViews)
            {
                if (!registeredViewIDs.Contains(kvp.Key))
                {
                    if (DynamicViewBuilderViewIsAssociatedToTag(kvp.Key, associatedAdaptiveContent))
                    {
                        pageBuilder = m_dynamicAppPageBuilderList[kvp.Key].Builder as IApplicationPageBuilder;
                        if (pageBuilder != null)
                        {
                            // The builder is checked inactive and activated before it is added to
                            // the workspace.
                            Guard.ThrowIfTrue(pageBuilder.IsActivated, new Exception("Presenters should be deactivated before updating."));
                            pageBuilder.Activate();
                            viewRegistrationService.Add(pageBuilder, kvp.Value, workspaceID);
                        }
                        else
                        {
                            // A builder that is neither a page builder nor a WorkspaceBuilder is
                            // not added.
                            wsBuilder = m_dynamicAppPageBuilderList[kvp.Key].Builder as WorkspaceBuilder;
                            if (wsBuilder != null)
                                workspaceRegistrationService.Add(wsBuilder, kvp.Value, workspaceID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update Dynamic Content Workspace : this method is used to update page workspace with nested views
        /// </summary>
        /// <param name="workspaceRoot">Workspace root providing the services associated to the workspace</param>
        /// <param name="workspaceID">ID of the workspace to update</param>
        /// <param name="includedViews">List of views allowed to be displayed in the workspace. If is possible to change the viewInfo of a alreaady existing view</param>
        /// <param name="associatedAdaptiveContent">Object that identifies the tag that identifies the global context of the included views</param>
        protected void UpdateDynamicContentWorkspace(IWorkspaceRoot workspaceRoot, ViewID workspaceID,
                                                     IDictionary<ViewID, IViewInfo> includedViews,
                                                     IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            // Calls the core overload with the four services taken from the given workspace root.
            UpdateDynamicContentWorkspace(workspaceRoot.RegisteredWorkspaceProvider,
                                          workspaceRoot.ViewInformation,
                                          workspaceRoot.ViewRegistration,
                                          workspaceRoot.WorkspaceRegistration,
                                          workspaceID,
                                          includedViews,
                                          associatedAdaptiveContent);
        }

        protected void UpdateDynamicContentWorkspace(ViewID workspaceID, IDictionary<ViewID, IViewInfo> includedViews, IAdaptiveContentLayoutController associatedAdaptiveContent)
        { 
            // Same update run against the primary application workspace service received at
            // construction.
            UpdateDynamicContentWorkspace(PrimaryApplicationWorkspaceService.RegisteredWorkspaceProvider,
                                          PrimaryApplicationWorkspaceService.ViewInformation,
                                          PrimaryApplicationWorkspaceService.ViewRegistration,
                                          PrimaryApplicationWorkspaceService.WorkspaceRegistration,                                          
                                          workspaceID, 
                                          includedViews, 
                                          associatedAdaptiveContent);
        }

        /// <summary>
        /// Deactivate the IApplicationPageBuilder with a specific ViewID in theirs tags
        /// </summary>
        /// <param name="associatedAdaptiveContent">Object that identifies the tag that identifies the global context of the included shared UI items in the view</param>
        protected void DeactivateDynamicApplicationPageBuilders(IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            // Matches tags by reference with ==, while the shared-item path uses Equals; each
            // matching page builder is passed to DeactivateDynamicApplicationPageBuilder.
            foreach (KeyValuePair<ViewID, DynamicBuilderDescriptor<IViewBuilder>> kvp in m_dynamicAppPageBuilderList)
            {
                if (kvp.Value.AdaptiveContent == associatedAdaptiveContent)
                    DeactivateDynamicApplicationPageBuilder(kvp.Key);
            }
        }

        protected void DeactivateDynamicSharedUIItemPresenterBuilders(IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            // Deactivates only active presenters with the given tag; registration rejects a null
            // controller, so calling Equals on it does not hit null.
            foreach (KeyValuePair<ViewID, DynamicBuilderDescriptor<ISharedUIItemPresenterBuilder>> kvp in m_dynamicSharedUIItemPresenterBuilderList)
                if (kvp.Value.AdaptiveContent.Equals(associatedAdaptiveContent) && kvp.Value.Builder.IsActivated)
                    kvp.Value.Builder.Deactivate();
        }

        private void DeactivateDynamicApplicationPageBuilder(ViewID viewID)
        {
            // Builders that are not IApplicationPageBuilder, and ones already inactive, are left
            // unchanged.
            IApplicationPageBuilder applicationBuilder = m_dynamicAppPageBuilderList[viewID].Builder as IApplicationPageBuilder;
            if (applicationBuilder != null && applicationBuilder.IsActivated)
                applicationBuilder.Deactivate();
        }

        /// <summary>
        /// Identify if the view builder with a deffinite ViewID is associeted to a tag
        /// </summary>
        /// <param name="viewID">ID the the builder to test</param>
        /// <param name="associatedAdaptiveContent">Object that identifies the tag that identifies the global context of the builder</param>
        private bool DynamicViewBuilderViewIsAssociatedToTag(ViewID viewID, IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            bool returnValue = false;

            // ContainsKey comes first, so an unregistered view returns false instead of the
            // indexer throwing; tags are compared by reference.
            if (m_dynamicAppPageBuilderList.ContainsKey(viewID) && m_dynamicAppPageBuilderList[viewID].AdaptiveContent == associatedAdaptiveContent)
                returnValue = true;

            return returnValue;
        }

        private bool DynamicSharedUIItemViewIsAssociatedToTag(ViewID viewID, IAdaptiveContentLayoutController associatedAdaptiveContent)
        {
            bool returnValue = false;

            // Same test for shared item presenters, but the tags are compared with Equals.
            if (m_dynamicSharedUIItemPresenterBuilderList.ContainsKey(viewID) && m_dynamicSharedUIItemPresenterBuilderList[viewID].AdaptiveContent.Equals(associatedAdaptiveContent))
                returnValue = true;            

            return returnValue;
        }

        private static bool TryGetViewInfoFromIncludedViews(
            ViewID targetView,
            IEnumerable<KeyValuePair<ViewID, IViewInfo>> includedViews,
            out IViewInfo viewInfo)
        {
            // Returns the first pair whose key equals targetView by ==; with no match viewInfo is
            // null and the result is false.
            foreach (var item in includedViews)
            {
                if (item.Key == targetView)
                {
                    viewInfo = item.Value;
                    return true;
                }
            }

            viewInfo = null;
            return false;
        }
    }
}
