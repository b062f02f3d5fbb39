/*
 * Tracks whether a piece of content is valid, and tells its listeners and dependents when that
 * changes. Content counts as usable only while it is activated and every dependency it was
 * initialized with reports valid content. Calls must come in this order: Initialize with
 * dependencies, Activate with a model provider, register listeners, clear them, Deactivate,
 * Uninitialize; guards throw when that order is broken. ManageModels connects models through
 * OnConnectModels once the usable condition holds, and disconnects and invalidates content once it
 * stops holding. Subclasses call RaiseContentChanged to republish; a nested lock count defers that
 * publication and passes the lock on to dependencies.
 */
using System;
using System.Collections.Generic;
using Action = System.Action;
using System.Globalization;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// TContent is the content interface the subclass itself must implement, since Content casts
    /// this to it; TModelProvider is the only provider type Activate accepts.
    /// </summary>
    public abstract class AdaptiveContent<TContent, TModelProvider> : IAdaptiveContent, IAdaptiveContentModelController<TContent>, IAdaptiveContentModelNotifier,
        IAdaptiveContentLayoutController<TContent>, IAdaptiveContentLayoutNotifier, IAdaptiveContentContainer<TContent> ,IAdaptiveContentDependentNotifier
        where TContent : class, IAdaptiveContent where TModelProvider : class, IModelProvider

    {
        /// <summary>
        /// Stays null unless SetListener received a listener of the TContent-specific type; it must
        /// be cleared through SetListener(null) before Deactivate, which throws otherwise.
        /// </summary>
        private IAdaptiveContentModelListener<TContent> m_modelListener;
        private IAdaptiveContentLayoutListener<TContent> m_layoutListener;

        /// <summary>
        /// Handlers of dependent content, invoked on validation; they can only change while this
        /// content is not activated.
        /// </summary>
        private EventHandler m_dependentsContentValidHandler;
        private EventHandler m_dependentsContentInvalidHandler;

        private bool m_isInitialized;
        private bool m_isActivated;
        /// <summary>
        /// Guards against connecting twice when ManageModels runs repeatedly, for example on every
        /// dependency event; true from a successful OnConnectModels until OnDisconnectModels.
        /// </summary>
        private bool m_areModelsConnected;

        /// <summary>
        /// Set by RaiseContentChanged and consumed by the loop in UpdateContent; it stays set while
        /// locked so the final UnlockUpdate publishes.
        /// </summary>
        private bool m_isDirty;

        /// <summary>
        /// Nesting depth of LockUpdate. Example: LockUpdate, LockUpdate, UnlockUpdate leaves 1, so
        /// no publication runs and dependencies stay locked.
        /// </summary>
        private int m_lockCount;

        private List<IAdaptiveContentDependency> m_dependencies = new List<IAdaptiveContentDependency>();

        private TModelProvider ModelProvider
        {
            get;
            set;
        }

        public bool IsContentValid
        {
            get;
            private set;
        }

        #region IAdaptiveContentModelController implementation
        /// <summary>
        /// Appends the dependencies (null means none) and subscribes to their validity events so
        /// ManageModels reruns whenever any of them changes. Throws if already initialized.
        /// </summary>
        void IAdaptiveContentModelController.Initialize(IEnumerable<IAdaptiveContentDependency> dependencies)
        {
            Guard.ThrowIfTrue(m_isInitialized, new ApplicationException("This method cannot be called if we are already initialized!"));

            if (dependencies != null)
            {
                m_dependencies.AddRange(dependencies);
            }

            foreach (IAdaptiveContentDependency dependency in m_dependencies)
            {
                dependency.ContentValidated += adaptiveContentDependency_ContentValidated;
                dependency.ContentInvalidated += adaptiveContentDependency_ContentInvalidated;
            }

            m_isInitialized = true;
        }

        /// <summary>
        /// Needs deactivation first, so models are already disconnected before the dependency
        /// subscriptions that could reconnect them are removed.
        /// </summary>
        void IAdaptiveContentModelController.Uninitialize()
        {
            Guard.ThrowIfTrue(m_isActivated, new ApplicationException("This method cannot be called if we are still activated!"));
            Guard.ThrowIfFalse(m_isInitialized, new ApplicationException("This method cannot be called if we were not initialized!"));

            foreach (IAdaptiveContentDependency dependency in m_dependencies)
            {
                dependency.ContentValidated -= adaptiveContentDependency_ContentValidated;
                dependency.ContentInvalidated -= adaptiveContentDependency_ContentInvalidated;
            }

            m_dependencies.Clear();

            m_isInitialized = false;
        }

        /// <summary>
        /// If the provider is not a TModelProvider the as-cast yields null and the guard throws
        /// before any state changes. Models connect right away only if every dependency is already
        /// valid; otherwise a later ContentValidated event from a dependency connects them.
        /// </summary>
        void IAdaptiveContentModelController.Activate(IModelProvider modelProvider)
        {
            Guard.ThrowIfFalse(m_isInitialized, new ApplicationException("This method cannot be called if we are not initialized!"));

            Guard.ThrowIfTrue(m_isActivated, new ApplicationException("This method cannot be called once we're activated!"));

            this.ModelProvider = modelProvider as TModelProvider;

            Guard.ThrowIfParamNull(this.ModelProvider, "Invalid model provider");

            // Set before ManageModels, which connects only when this flag is true.
            m_isActivated = true;

            ManageModels();
        }

        void IAdaptiveContentModelController.Deactivate()
        {
            Guard.ThrowIfFalse(m_isActivated, new ApplicationException("This method can only be called once we're activated!"));
            Guard.ThrowIfParamNotNull(m_modelListener, "ModelListener should have been unregistered before Deactivate!");
            Guard.ThrowIfParamNotNull(m_layoutListener, "LayoutListener should have been unregistered before Deactivate!");

            // Cleared first so ManageModels takes its disconnect branch, calling
            // OnDisconnectModels and invalidating valid content; ModelProvider is dropped only
            // after that.
            m_isActivated = false;

            ManageModels();

            this.ModelProvider = null;
        }
        #endregion
        
        #region IAdaptiveContentModelNotifier implementation
        /// <summary>
        /// Returns this cast to TContent; a subclass that does not implement TContent gets an
        /// InvalidCastException through Guard.Throw.
        /// </summary>
        public TContent Content
        {
            get
            {
                TContent content = this as TContent;
                if (content == null)
                {
                    string exceptionMsg = string.Format(CultureInfo.InvariantCulture, "This class does not implement {0}!", typeof(TContent));
                    Guard.Throw(new InvalidCastException(exceptionMsg));
                }

                return content;
            }
        }

        /// <summary>
        /// Allowed only while activated and valid, so a new listener is immediately given the
        /// published models. Null unpublishes through the current listener and then drops it; a
        /// listener not of the TContent-specific type is stored as null and receives nothing.
        /// </summary>
        void IAdaptiveContentModelNotifier.SetListener(IAdaptiveContentModelListener listener)
        {
            Guard.ThrowIfFalse(m_isActivated, new ApplicationException("Cannot register a ModelListener before activation"));
            Guard.ThrowIfFalse(this.IsContentValid, new ApplicationException("Cannot change ModelListener if Content is not valid"));

            if (listener == null)
            {
                //Notify compulsory because the list isn't null and nothing notified otherwise
                NotifyModelListener(m_modelListener, false);
                m_modelListener = null;
            }
            else
            {
                m_modelListener = listener as IAdaptiveContentModelListener<TContent>;

                //Notify compulsory because the list is either null or the cast failed
                NotifyModelListener(m_modelListener, this.IsContentValid);
            }            
        }
        #endregion

        #region IAdaptiveContentLayoutNotifier implementation
        /// <summary>
        /// Same rules as the model listener, but clearing passes lastUpdate as true, so the layout
        /// listener also gets its update actions called with null content before cleanup.
        /// </summary>
        void IAdaptiveContentLayoutNotifier.SetListener(IAdaptiveContentLayoutListener listener)
        {
            Guard.ThrowIfFalse(m_isActivated, new ApplicationException("Cannot register a LayoutListener before activation"));
            Guard.ThrowIfFalse(this.IsContentValid, new ApplicationException("Cannot change LayoutListener if Content is not valid"));

            if (listener == null)
            {
                //Notify compulsory because the list isn't null and nothing notified otherwise
                NotifyLayoutListener(m_layoutListener, false, true);
                m_layoutListener = null;
            }
            else
            {
                m_layoutListener = listener as IAdaptiveContentLayoutListener<TContent>;

                //Notify compulsory because the list is either null or the cast failed
                NotifyLayoutListener(m_layoutListener, this.IsContentValid, false);
            }
        }
        #endregion

        #region IAdaptiveContentDependentNotifier implementation
        /// <summary>
        /// Add and remove throw while activated, so the set of dependents stays fixed for the whole
        /// activated period.
        /// </summary>
        event EventHandler IAdaptiveContentDependentNotifier.ContentValidated
        {
            add
            {
                Guard.ThrowIfTrue(m_isActivated, new ApplicationException("Cannot register once AdaptiveContent is activated !"));
                m_dependentsContentValidHandler += value;
            }
            remove
            {
                Guard.ThrowIfTrue(m_isActivated, new ApplicationException("Cannot unregister once AdaptiveContent is activated !"));
                m_dependentsContentValidHandler -= value;
            }
        }

        event EventHandler IAdaptiveContentDependentNotifier.ContentInvalidated
        {
            add
            {
                Guard.ThrowIfTrue(m_isActivated, new ApplicationException("Cannot register once AdaptiveContent is activated !"));
                m_dependentsContentInvalidHandler += value;
            }
            remove
            {
                Guard.ThrowIfTrue(m_isActivated, new ApplicationException("Cannot unregister once AdaptiveContent is activated !"));
                m_dependentsContentInvalidHandler -= value;
            }
        }
        #endregion

        /// <summary>
        /// Only the first lock, from 0 to 1, is passed on to dependencies, so nested locks do not
        /// lock them repeatedly.
        /// </summary>
        public void LockUpdate()
        {
           m_lockCount++;
           if (m_lockCount == 1)
           {
               foreach (IAdaptiveContentDependency dependency in m_dependencies)
               {
                   dependency.LockUpdate();
               }
           }
        }

        /// <summary>
        /// When the count drops to zero, this content first publishes any pending change and then
        /// unlocks its dependencies in list order.
        /// </summary>
        public void UnlockUpdate()
        {
            m_lockCount--;
            if (!IsLocked)
            {
                UpdateContent();

                foreach (IAdaptiveContentDependency dependency in m_dependencies)
                {
                    dependency.UnlockUpdate();
                }
            }
        }
        
        /// <summary>
        /// Throws if this content is still locked when a dependency changes. UnlockUpdate updates
        /// this content before unlocking its dependencies, which keeps the lock released by the
        /// time they publish.
        /// </summary>
        private void adaptiveContentDependency_ContentValidated(object sender, EventArgs e)
        {
            Guard.ThrowIfTrue(IsLocked, new Exception("Dependant adaptive content should also be locked."));
            ManageModels();
        }

        /// <summary>
        /// ManageModels now sees a dependency that is not valid, so it disconnects models and
        /// invalidates this content.
        /// </summary>
        private void adaptiveContentDependency_ContentInvalidated(object sender, EventArgs e)
        {
            Guard.ThrowIfTrue(IsLocked, new Exception("Dependant adaptive content should also be locked."));
            ManageModels();
        }

        [CoverageExclude]
        protected virtual void OnConnectModels(TModelProvider modelProvider)
        {}

        [CoverageExclude]
        protected virtual void OnDisconnectModels()
        { }

        /// <summary>
        /// Subclasses call this after their models change. It must also end every OnConnectModels,
        /// since ManageModels throws if content is still invalid afterwards. While locked it only
        /// marks the content dirty.
        /// </summary>
        protected void RaiseContentChanged()
        {
            m_isDirty = true;
            UpdateContent();
        }

        /// <summary>
        /// Locks itself while publishing, so a RaiseContentChanged made by a listener only sets
        /// m_isDirty and returns. The loop then runs another round. Example: a listener raises a
        /// change during validation, so the loop invalidates and validates once more.
        /// </summary>
        private void UpdateContent()
        {
            if (m_isDirty && !IsLocked)
            {
                LockUpdate();

                // A listener that throws (a publisher reading a layer the instrument has already
                // left, ahead of the setup change that follows) leaves the content neither locked
                // nor valid, so the next change publishes it afresh instead of only marking it dirty.
                try
                {
                    //We have to use a while because "m_isDirty" might be changed outside of this method during
                    //the process!
                    while (m_isDirty)
                    {
                        // Cleared before notifying, so a change raised by a listener during this
                        // round sets it again and the loop repeats.
                        m_isDirty = false;

                        // First publication skips invalidation; later rounds tear down the old
                        // state before publishing the new one.
                        if (IsContentValid)
                        {
                            InvalidateAdaptiveContent();
                        }

                        ValidateAdaptiveContent();
                    }
                }
                catch
                {
                    IsContentValid = false;
                    throw;
                }
                finally
                {
                    // Brings the count back down; its nested call to UpdateContent finds m_isDirty
                    // already false and returns, and dependencies are then unlocked.
                    UnlockUpdate();
                }
            }
        }

        private bool IsLocked
        {
            get { return (m_lockCount > 0); }
        }

        /// <summary>
        /// Marks the content valid before notifying, so listeners reading IsContentValid see true.
        /// Notifies the model listener, then the layout listener, then dependents.
        /// </summary>
        private void ValidateAdaptiveContent()
        {
            IsContentValid = true;

            //NOTE : It's important to notify the model before inserting the layout
            //(because the layout could depend on the model)
            NotifyModelListener(m_modelListener, IsContentValid);
            NotifyLayoutListener(m_layoutListener, IsContentValid, false);

            if (m_dependentsContentValidHandler != null)
            {
                m_dependentsContentValidHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Mirrors validation in reverse: dependents first, then layout, then models, so a layout
        /// is withdrawn before the models it reads are unpublished.
        /// </summary>
        private void InvalidateAdaptiveContent()
        {
            IsContentValid = false;

            if (m_dependentsContentInvalidHandler != null)
            {
                m_dependentsContentInvalidHandler(this, EventArgs.Empty);
            }

            NotifyLayoutListener(m_layoutListener, IsContentValid, false);
            NotifyModelListener(m_modelListener, IsContentValid);
        }

        /// <summary>
        /// Returns true when the dependency list is empty, so content without dependencies connects
        /// as soon as it is activated.
        /// </summary>
        private bool AreDependenciesReady()
        {
            bool areDependenciesReady = true;

            foreach (IAdaptiveContentDependency dependency in m_dependencies)
            {
                if (!dependency.IsContentValid)
                {
                    areDependenciesReady = false;
                    break;
                }
            }

            return areDependenciesReady;
        }

        private void ManageModels()
        {
            //The previous version of this method could handle the connections/disconnections of the models,
            //but ModelListeners were considered part of the models, eventhough in fact they need to be refreshed
            //on activation/deactivation (thus they needed the models and at the time they were connected they
            //couldn't be connected). Thus the models should already be published/unpublished outside of the
            //OnConnect/OnDisconnect called here and ModelListeners should be connected at another time
            //(such as the beginning/end of each sustained period of validity => (In)ValidateAdaptiveContent
            if (m_isActivated && AreDependenciesReady())
            {
                if (!m_areModelsConnected)
                {
                    // The subclass must publish through RaiseContentChanged inside this call; if
                    // it does not, the guard throws and m_areModelsConnected stays false.
                    OnConnectModels(this.ModelProvider);
                    //No invalidate/validate here and OnConnect should be terminated by a call to RaiseContentChanged (which
                    //validate the current content and we lock during the whole process)
                    Guard.ThrowIfFalse(IsContentValid, new ApplicationException("Content MUST have been validated through a call to RaiseModelChanged BEFORE returning from the OnConnectModels call !!!"));
                    m_areModelsConnected = true;
                }
            }
            else
            {
                if (m_areModelsConnected)
                {
                    // Disconnects before invalidating, so listeners are notified after the
                    // subclass has released its models.
                    OnDisconnectModels();
                    if (IsContentValid)
                    {
                        InvalidateAdaptiveContent();
                    }
                    m_areModelsConnected = false;
                }
            }
        }
        
        /// <summary>
        /// Does nothing for a null listener. On valid content it runs SetupAction, then each
        /// publish action with the content; on invalid content it runs each unpublish action, then
        /// CleanupAction.
        /// </summary>
        private void NotifyModelListener(IAdaptiveContentModelListener<TContent> modelListener, bool contentValid)
        {
            if (modelListener != null)
            {
                if (contentValid)
                {
                    if (modelListener.SetupAction != null)
                    { 
                        modelListener.SetupAction(this.Content); 
                    }
                    foreach (Action<TContent> unpublishModels in modelListener.PublishModelsActionList)
                    {
                        unpublishModels(this.Content);
                    }
                }
                else
                {
                    foreach (Action unpublishModels in modelListener.UnpublishModelsActionList)
                    {
                        unpublishModels();
                    }
                    if (modelListener.CleanupAction != null)
                    {
                        modelListener.CleanupAction();
                    }
                }
            }
        }

        /// <summary>
        /// With lastUpdate true, meaning the listener is being removed, it runs invalidation, then
        /// update actions, then cleanup, whatever contentValid is. Otherwise valid content gets
        /// setup and update actions, and invalid content gets invalidation and cleanup.
        /// </summary>
        private void NotifyLayoutListener(IAdaptiveContentLayoutListener<TContent> layoutListener, bool contentValid, bool lastUpdate)
        {
            if (layoutListener != null)
            {
                if (lastUpdate)
                {
                    foreach (Action invalidateLayout in layoutListener.InvalidateLayoutActionList)
                    {
                        invalidateLayout();
                    }
                    foreach (Action<TContent> updateLayouts in layoutListener.UpdateLayoutsActionList)
                    {
                        // default(TContent) is null because TContent is a class, so each update
                        // action receives no content.
                        updateLayouts(default(TContent));
                    }
                    if (m_layoutListener.CleanupAction != null)
                    {
                        layoutListener.CleanupAction();
                    }
                }
                else
                {
                    if (contentValid)
                    {
                        if (layoutListener.SetupAction != null)
                        { 
                            layoutListener.SetupAction(this.Content);
                        }

                        foreach (Action<TContent> updateLayouts in layoutListener.UpdateLayoutsActionList)
                        {
                            updateLayouts(this.Content);
                        }
                    }
                    else
                    {
                        foreach (Action invalidateLayout in layoutListener.InvalidateLayoutActionList)
                        {
                            invalidateLayout();
                        }
                        if (layoutListener.CleanupAction != null)
                        {
                            layoutListener.CleanupAction();
                        }
                    }
                }
            }
        }
    }
}
