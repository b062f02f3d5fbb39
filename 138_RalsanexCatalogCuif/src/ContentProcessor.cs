/*
 * Keeps the view registrations of one workspace root and turns content objects into registered
 * GenericViewBuilder instances, then builds specialised workspaces for content that a
 * GenericControl does not host directly. Each instance adds itself to a static weak list on
 * construction, so GetContentProcessor can later find the processor whose root registers a given
 * view ID. The GetOrCreate overloads look a view up through the root's registered-view provider
 * and create and register a builder only when none exists. GenericControl later calls ProcessView,
 * which sends the content to a workspace builder chosen from the static Processors table and then
 * loads the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.UI.Framework;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
    public class ContentProcessor
    {
        /// <summary>
        /// Holds every constructed processor through a WeakList, which GetContentProcessor scans in
        /// list order; the constructor adds each instance and no code here removes one.
        /// </summary>
        private static readonly WeakList<ContentProcessor> ContentProcessorsCache;

        static ContentProcessor()
        {
            ContentProcessorsCache = new WeakList<ContentProcessor>();

            // Maps a content type to the routine that builds a workspace for it, so content
            // implementing ITopicsControl goes to BuildTopicsWorkspace and IGridControl content to
            // BuildGridWorkspace.
            Processors = new Dictionary<Type, WorkspaceProcessorDelegate>
				{
					{typeof (ITopicsControl), BuildTopicsWorkspace},
					{typeof (IGridControl), BuildGridWorkspace},
				};
        }

        private readonly IWorkspaceRoot root;
        private readonly ViewID parentId;
        private object owner;
        private readonly CuifMainForm cuifMainForm;
        private readonly object sync = new object();
        private bool processing;
        private bool unregistering;
        private EventHandler topicsWorkspaceCreated;

        /// <summary>
        /// Returns the first cached processor whose root lists viewID among its registered views,
        /// or null when none does; if two roots register the same ID, the earlier entry in the
        /// cache wins.
        /// </summary>
        public static ContentProcessor GetContentProcessor(ViewID viewID)
        {
            foreach (var contentProcessor in ContentProcessorsCache)
            {
                if (contentProcessor.Contains(viewID))
                {
                    return contentProcessor;
                }
            }

            return null;
        }

        public ContentProcessor(IWorkspaceRoot root, ViewID parentId, object owner,
                                CuifMainForm cuifMainForm)
        {
            this.root = root;
            this.parentId = parentId;
            this.owner = owner;
            this.cuifMainForm = cuifMainForm;
            IsTopicsProcessor = false;

            // Makes this instance findable by GetContentProcessor as soon as it exists.
            ContentProcessorsCache.Add(this);
        }

        public event EventHandler TopicsWorkspaceCreated
        {
            add { topicsWorkspaceCreated += value; }
            remove { topicsWorkspaceCreated -= value; }
        }

        public bool IsProcessing
        {
            get { return processing; }
        }

        public bool IsUnregistering
        {
            get { return unregistering; }
        }

        public bool IsTopicsProcessor { get; private set; }

        public IWorkspaceRoot Root
        {
            get { return root; }
        }

        public ViewID ParentWorkspaceId
        {
            get { return parentId; }
        }

        /// <summary>
        /// Returns the builder already registered under viewID, or creates one whose content comes
        /// from view.ContentFactory, places it in this processor's parent workspace and registers
        /// it; an existing builder is returned unchanged.
        /// </summary>
        public IViewBuilder GetOrCreate(ViewID viewID, View view, MvpManager mvp)
        {
            if (null == view)
            {
                throw new ArgumentNullException("view");
            }

            IViewBuilder viewBuilder = FindViewBuilder(viewID);
            if (null == viewBuilder)
            {
                var res =
						new GenericViewBuilder(cuifMainForm)
						{
							ViewInfo = new ViewInfo(),
							ViewID = viewID,
							WorkspaceID = parentId,
							ContentProcessor = this,
							Mvp = mvp,
							ContentFactory = view.ContentFactory
						};

                viewBuilder = res;
                Register(res);
            }
            return viewBuilder;
        }

        /// <summary>
        /// Returns or creates the builder for a topic tab hosted in hostID, with a TabViewInfo
        /// carrying the topic's text, description, enabled state and priorityOrder. For an existing
        /// builder, update refreshes only the enabled state; title, description and priority stay
        /// as first registered.
        /// </summary>
        public IViewBuilder GetOrCreate(ViewID topicViewID, Topic topic, ViewID hostID, MvpManager mvp, int priorityOrder, bool update)
        {
            if (topicViewID == null)
            {
                throw new ArgumentNullException("topicViewID");
            }

            if (topic == null)
            {
                throw new ArgumentNullException("topic");
            }

            IViewBuilder viewBuilder = FindViewBuilder(topicViewID);
            if (null == viewBuilder)
            {
                var res =
						new GenericViewBuilder(cuifMainForm)
						{
							ViewInfo = new TabViewInfo(topic.Text, topic.Description, TopicsControl.CanEnableTopic(topic), priorityOrder),
							ViewID = topicViewID,
							WorkspaceID = hostID,
							Mvp = mvp,
							ContentProcessor = this,
							ContentFactory = topic.ContentFactory
						};

                viewBuilder = res;
                Register(res);
            }
            else if (update)
            {
                // If the stored info is not a TabViewInfo the lookup yields null and nothing
                // changes; otherwise a new TabViewInfo replaces it, copying the old values except
                // the enabled flag, which TopicsControl.CanEnableTopic recomputes.
                IViewInfoService viewInfoSvc = Root.ViewInformation;
                var existingViewInfo = viewInfoSvc.GetViewInfo<TabViewInfo>(topicViewID);
                if (existingViewInfo != null)
                {
                    viewInfoSvc.SetViewInfo(topicViewID, new TabViewInfo(existingViewInfo.Title, existingViewInfo.Description, TopicsControl.CanEnableTopic(topic), existingViewInfo.PriorityOrder));
                }
            }

            return viewBuilder;
        }

        /// <summary>
        /// Creates a builder for an arbitrary content object in the parent workspace when viewID is
        /// not yet registered.
        /// </summary>
        public IViewBuilder GetOrCreate(ViewID viewID, object content, MvpManager mvp)
        {
            if (viewID == null)
            {
                throw new ArgumentNullException("viewID");
            }

            if (null == content)
            {
                throw new ArgumentNullException("content");
            }

            IViewBuilder viewBuilder = FindViewBuilder(viewID);
            if (null == viewBuilder)
            {
                GenericViewBuilder viewBuilder_ = new GenericViewBuilder(cuifMainForm)
                                                  {
                                                      ViewInfo = new ViewInfo(),
                                                      ViewID = viewID,
                                                      WorkspaceID = parentId,
                                                      Mvp = mvp,
                                                      ContentFactory = content as IContentFactory,
                                                      ContentProcessor = this,
                                                  };

                // Content is resolved in order: the object itself as an IContentFactory, else the
                // factory of an IContentElement, else the object is stored as ready content
                // through SetContent, keyed by the view ID text in the builder's Mvp manager.
                if (viewBuilder_.ContentFactory == null)
                {
                    IContentElement ice = content as IContentElement;
                    if (ice != null)
                    {
                        viewBuilder_.ContentFactory = ice.ContentFactory;
                    }
                    else
                    {
                        viewBuilder_.SetContent(content);
                    }
                }

                viewBuilder = viewBuilder_;
                Register(viewBuilder_);
            }

            return viewBuilder;
        }

        /// <summary>
        /// Resolves content like the three-argument overload, but a null viewInfo becomes a plain
        /// ViewInfo and a null hostID falls back to this processor's parent workspace.
        /// </summary>
        public IViewBuilder GetOrCreate(ViewID viewID, object content, ViewID hostID, ViewInfo viewInfo, MvpManager mvp)
        {
            if (viewID == null)
            {
                throw new ArgumentNullException("viewID");
            }

            if (null == content)
            {
                throw new ArgumentNullException("content");
            }

            IViewBuilder viewBuilder = FindViewBuilder(viewID);
            if (null == viewBuilder)
            {
                GenericViewBuilder viewBuilder_ = new GenericViewBuilder(cuifMainForm)
                {
                    ViewInfo = viewInfo ?? new ViewInfo(),
                    ViewID = viewID,
                    WorkspaceID = hostID ?? parentId,
                    Mvp = mvp,
                    ContentFactory = content as IContentFactory,
                    ContentProcessor = this,
                };

                if (viewBuilder_.ContentFactory == null)
                {
                    IContentElement ice = content as IContentElement;
                    if (ice != null)
                    {
                        viewBuilder_.ContentFactory = ice.ContentFactory;
                    }
                    else
                    {
                        viewBuilder_.SetContent(content);
                    }
                }

                viewBuilder = viewBuilder_;
                Register(viewBuilder_);
            }

            return viewBuilder;
        }

        /// <summary>
        /// Loads the view only when the root's activation service reports it not loaded, so
        /// repeated calls do not reload it.
        /// </summary>
        internal void Activate(ViewID viewID)
        {
            if (!root.ViewActivation.IsViewLoaded(viewID))
            {
                root.ViewActivation.LoadView(viewID);
            }
        }

        internal static Dictionary<Type, WorkspaceProcessorDelegate> Processors { get; private set; }

        /// <summary>
        /// Called from GenericControl once it has loaded without a UserControl to host. The builder
        /// must be a GenericViewBuilder found through the view's associated workspace, and its
        /// content must be non-null; either failure throws InvalidOperationException.
        /// </summary>
        internal void ProcessView(GenericControl genericControl)
        {
            ViewID viewId = genericControl.ViewID;
            GenericViewBuilder viewBuilder = root.RegisteredViewProvider.GetAssociatedWorkspace(viewId).GetViewBuilder(viewId) as GenericViewBuilder;
            if (null == viewBuilder)
            {
                throw new InvalidOperationException("Generic Control can only be instantiated by GenericViewBuilder");
            }

            object content = viewBuilder.GetContent();
            if (content == null)
            {
                throw new InvalidOperationException("Content Factory return a null Content, ContentProcessor must not be invoked if there's nothing to process");
            }

            // Content whose immediate base class is UserControl is displayed by GenericControl
            // itself, so nothing is processed or loaded; a type deriving from UserControl through
            // another class does not take this exit.
            Type contentType = content.GetType();
            if (contentType.BaseType == typeof(UserControl))
            {
              return;
            }
            
            // The lock serialises ProcessView calls on this instance, and IsProcessing reads true
            // while a workspace is built; the finally block clears it even when a builder throws.
            lock (sync)
            {
                try
                {
                    processing = true;
                    WorkspaceProcessorDelegate specProcess;
                    // The runtime type is looked up first; before a matching builder runs, the
                    // view's entry is removed from the Mvp manager without updating the model.
                    if (Processors.TryGetValue(contentType, out specProcess))
                    {
                        viewBuilder.Mvp.Remove(viewId.ID, false);
                        specProcess(this, viewBuilder, content);
                    }
                    else
                    {
                        // Interfaces are tried in the order GetInterfaces returns them and only
                        // the first match runs, so content implementing both ITopicsControl and
                        // IGridControl gets a single workspace.
                        foreach (Type interf in contentType.GetInterfaces())
                        {
                            if (Processors.TryGetValue(interf, out specProcess))
                            {
                                viewBuilder.Mvp.Remove(viewId.ID, false);
                                specProcess(this, viewBuilder, content);
                                break;
                            }
                        }
                    }

                    // Loading happens on every path past the UserControl check, whether or not a
                    // builder ran.
                    root.ViewActivation.LoadView(viewBuilder.ViewID);
                }
                finally
                {
                    processing = false;
                }
            }
        }

        /// <summary>
        /// Marks the processor as a topics processor, builds the topics workspace with false as the
        /// last argument, then raises TopicsWorkspaceCreated; if the build throws, the event is not
        /// raised.
        /// </summary>
        private static void BuildTopicsWorkspace(ContentProcessor proc, GenericViewBuilder builder, object content)
        {
            proc.IsTopicsProcessor = true;
            TopicsWorkspaceProcessor.BuildWorkspace(builder, proc, (ITopicsControl)content, false);
            if (proc.topicsWorkspaceCreated != null)
            {
                proc.topicsWorkspaceCreated(proc, EventArgs.Empty);
            }
        }

        private static void BuildGridWorkspace(ContentProcessor proc, GenericViewBuilder builder, object content)
        {
            GridWorkspaceProcessor.BuildWorkspace(builder, proc, (IGridControl)content);
        }

        internal delegate void WorkspaceProcessorDelegate(ContentProcessor proc, GenericViewBuilder builder,
                                                          object content);

        /// <summary>
        /// Adds the builder with its view info and workspace ID only when its ID is not yet
        /// registered, so a second call for the same ID keeps the first registration.
        /// </summary>
        internal void Register(GenericViewBuilder viewBuilder)
        {
            if (!root.RegisteredViewProvider.GetRegisteredViews().Contains(viewBuilder.ViewID))
            {
                root.ViewRegistration.Add(viewBuilder, viewBuilder.ViewInfo, viewBuilder.WorkspaceID);
            }
        }

        /// <summary>
        /// IsUnregistering reads true while the removal runs, including for any code it triggers,
        /// and is reset in the finally block; an unregistered ID is ignored.
        /// </summary>
        internal void Unregister(ViewID viewID)
        {
            try
            {
                unregistering = true;

                if (root.RegisteredViewProvider.GetRegisteredViews().Contains(viewID))
                {
                    root.ViewRegistration.Remove(viewID);
                }
            }
            finally
            {
                unregistering = false;
            }
        }

        /// <summary>
        /// Returns the WorkspaceID of the workspace controller associated with the given ID, that
        /// is, the workspace hosting it.
        /// </summary>
        public ViewID GetHostID(ViewID workspaceID)
        {
            return Root.RegisteredViewProvider.GetAssociatedWorkspace(workspaceID).WorkspaceID;
        }

        /// <summary>
        /// Returns null for an unregistered ID instead of asking for its workspace; the GetOrCreate
        /// overloads rely on this to decide whether to create a builder.
        /// </summary>
        internal IViewBuilder FindViewBuilder(ViewID viewID)
        {
            if (!root.RegisteredViewProvider.GetRegisteredViews().Contains(viewID))
            {
                return null;
            }

            return root.RegisteredViewProvider.GetAssociatedWorkspace(viewID).GetViewBuilder(viewID);
        }

        private bool Contains(ViewID viewID)
        {
            return root.RegisteredViewProvider.GetRegisteredViews().Contains(viewID);
        }
    }
}
