/*
 * Base class that runs a fixed initialization and activation lifecycle around overridable hooks.
 * Derived classes register child initializables, child activables and adaptive contents only
 * inside OnPreInitialize. Initialize then drives children and adaptive contents, Activate runs
 * them, and Deactivate and Uninitialize tear them down. Uninitialize empties every registration
 * list, so each new Initialize must register again. Activate and Deactivate are guarded by
 * IsActivated; Initialize and Uninitialize keep no such flag.
 */
using System;
using System.Collections.Generic;
using Action = System.Action;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    public abstract class ModelPublisher : IModelPublisher
    {
        #region --Data--
        protected OrganizationID OrganizationID { get; private set; }
        /// <summary>
        /// True only while Initialize runs OnPreInitialize; every Register method checks it and
        /// rejects calls made at any other time.
        /// </summary>
        private bool m_registrationAllowed;

        /// <summary>
        /// Registration order is the order used for activation and for deactivation alike;
        /// deactivation does not reverse it. Duplicates are allowed, so a child registered twice
        /// runs twice.
        /// </summary>
        private readonly IList<KeyValuePair<IActivable, PrePostSteps>> m_activableDependenciesList
            = new List<KeyValuePair<IActivable, PrePostSteps>>();
        private readonly IList<KeyValuePair<IInitializable, PrePostSteps>> m_initializableDependenciesList
            = new List<KeyValuePair<IInitializable, PrePostSteps>>();
        /// <summary>
        /// Adaptive contents are processed in registration order in each of the four phases.
        /// </summary>
        private readonly IList<AdaptiveContentInfo> m_adaptiveContentsList
            = new List<AdaptiveContentInfo>();

        /// <summary>
        /// Becomes true only after every activation step returns, so a throwing step leaves it
        /// false.
        /// </summary>
        public bool IsActivated { get; private set; }

        #endregion

        #region --Constructors--

        protected ModelPublisher(OrganizationID organizationID)
        {
            Guard.ThrowIfParamNull(organizationID, "organizationID");
            OrganizationID = organizationID;
        }

        #endregion
        #region --IInitializable implementation--

        /// <summary>
        /// Resources are acquired first, registration happens next, and only then are children, the
        /// subclass and adaptive contents initialized, in that order.
        /// </summary>
        public void Initialize()
        {
            OnAcquireAndBrowseResourcesForInitialization();
            
            // Opens the registration window only around OnPreInitialize; later hooks can no longer
            // register.
            m_registrationAllowed = true;
            OnPreInitialize();
            m_registrationAllowed = false;
            
            OnInitializeChildren();
            OnInitialize();
            // Adaptive contents are initialized after OnInitialize, each with the dependencies
            // stored at registration, which may be null.
            InitializeAdaptiveContents();
            OnPostInitialize();
        }

        /// <summary>
        /// Tears down in roughly reverse order: adaptive contents first, then the subclass, then
        /// children, with resource cleanup last.
        /// </summary>
        public void Uninitialize()
        {
            UninitializeAdaptiveContents();
            OnUninitialize();
            OnUninitializeChildren();
            
            // Clearing all three lists here means a later Initialize starts with no registrations
            // and relies on OnPreInitialize to add them again.
            m_initializableDependenciesList.Clear();
            m_activableDependenciesList.Clear();
            m_adaptiveContentsList.Clear();
            OnPostUninitialize();

            OnCleanupAndReleaseResourcesForInitialization();
        }

        #endregion

        #region --IActivable implementation--

        public void Activate()
        {
            // Calling Activate twice without Deactivate in between throws an ApplicationException.
            Guard.ThrowIfTrue(IsActivated, new ApplicationException("Cannot activate a ModelPublisher that's already activated."));
            
            OnAcquireAndBrowseResourcesForActivation();

            OnPreActivate();
            OnActivateChildren();
            OnActivate();
            ActivateAdaptiveContents();
            OnPostActivate();
            
            IsActivated = true;
        }

        /// <summary>
        /// Throws an ApplicationException unless activated. Adaptive contents are stopped before
        /// OnDeactivate, and children only after it; activation-resource cleanup comes before
        /// OnPostDeactivate.
        /// </summary>
        public void Deactivate()
        {
            Guard.ThrowIfFalse(IsActivated, new ApplicationException("Cannot deactivate a ModelPublisher that's not activated."));
            OnPreDeactivate();
            DeactivateAdaptiveContents();
            OnDeactivate();
            OnDeactivateChildren();
            OnCleanupAndReleaseResourcesForActivation();
            OnPostDeactivate();
            IsActivated = false;
        }
        #endregion

        #region --Methods--
        #region Init/Activation Virtual methodes

        [CoverageExcludeAttribute]
        protected virtual void OnPreInitialize() { }
        [CoverageExcludeAttribute]
        protected virtual void OnInitialize() { }
        [CoverageExcludeAttribute]
        protected virtual void OnPostInitialize() { }

        [CoverageExcludeAttribute]
        protected virtual void OnUninitialize() { }
        [CoverageExcludeAttribute]
        protected virtual void OnPostUninitialize() { }

        [CoverageExcludeAttribute]
        protected virtual void OnPreActivate() { }
        [CoverageExcludeAttribute]
        protected virtual void OnActivate() { }
        [CoverageExcludeAttribute]
        protected virtual void OnPostActivate() { }

        [CoverageExcludeAttribute]
        protected virtual void OnDeactivate() { }
        [CoverageExcludeAttribute]
        protected virtual void OnPreDeactivate() { }
        [CoverageExcludeAttribute]
        protected virtual void OnPostDeactivate() { }


        [CoverageExcludeAttribute]
        protected virtual void OnAcquireAndBrowseResourcesForInitialization() { }
        [CoverageExcludeAttribute]
        protected virtual void OnCleanupAndReleaseResourcesForInitialization() { }


        [CoverageExcludeAttribute]
        protected virtual void OnAcquireAndBrowseResourcesForActivation() { }
        [CoverageExcludeAttribute]
        protected virtual void OnCleanupAndReleaseResourcesForActivation() { }

        #endregion

        /// <summary>
        /// The pre handler runs just before the child's Initialize and the post handler just after
        /// its Uninitialize; either may be null.
        /// </summary>
        [Obsolete]
        protected void RegisterChildInitializable(
            IInitializable initializable,
            Action onPreInitializeHandler,
            Action onPostUnInitializeHandler)
        {
            Guard.ThrowIfFalse(
                m_registrationAllowed,
                new ApplicationException(
                "Registrations are allowed only during the PreInit phase."));

            PrePostSteps prePostSteps = new PrePostSteps(onPreInitializeHandler, onPostUnInitializeHandler);
            var pair = new KeyValuePair<IInitializable, PrePostSteps>(initializable, prePostSteps);
            m_initializableDependenciesList.Add(pair);
        }

        /// <summary>
        /// Stores null handlers, which the child loops skip, so only the child's own Initialize and
        /// Uninitialize are called.
        /// </summary>
        protected void RegisterChildInitializable(IInitializable initializable)
        {
            Guard.ThrowIfFalse(
                m_registrationAllowed,
                new ApplicationException(
                "Registrations are allowed only during the PreInit phase."));

            PrePostSteps prePostSteps = new PrePostSteps(null, null);
            var pair = new KeyValuePair<IInitializable, PrePostSteps>(initializable, prePostSteps);
            m_initializableDependenciesList.Add(pair);
        }

        /// <summary>
        /// The pre handler runs just before the child's Activate and the post handler right after
        /// its Deactivate.
        /// </summary>
        [Obsolete]
        protected void RegisterChildActivable(
            IActivable activable,
            Action onPreActivationHandler,
            Action onPostDeActivationHandler)
        {
            Guard.ThrowIfFalse(
                m_registrationAllowed,
                new ApplicationException(
                "Registrations are allowed only during the PreInit phase."));

            PrePostSteps prePostSteps = new PrePostSteps(onPreActivationHandler, onPostDeActivationHandler);
            var pair = new KeyValuePair<IActivable, PrePostSteps>(activable, prePostSteps);
            m_activableDependenciesList.Add(pair);
        }

        protected void RegisterChildActivable(IActivable activable)
        {
            Guard.ThrowIfFalse(
                m_registrationAllowed,
                new ApplicationException(
                "Registrations are allowed only during the PreInit phase."));

            PrePostSteps prePostSteps = new PrePostSteps(null, null);
            var pair = new KeyValuePair<IActivable, PrePostSteps>(activable, prePostSteps);
            m_activableDependenciesList.Add(pair);
        }

        /// <summary>
        /// Registers adaptive content that depends on no other content and has no listener.
        /// </summary>
        protected void RegisterAdaptiveContent(
            IAdaptiveContentModelController adaptiveContent,
            IModelProvider modelProvider)
        {
            RegisterAdaptiveContent(adaptiveContent, modelProvider, null, null);
        }

        /// <summary>
        /// Only records the registration; the controller is first touched in Initialize, then
        /// activated with the model provider and given the listener in Activate.
        /// </summary>
        protected void RegisterAdaptiveContent(
            IAdaptiveContentModelController adaptiveContent,
            IModelProvider modelProvider,
            IAdaptiveContentDependency[] dependencies,
            IAdaptiveContentModelListener listener)
        {
            Guard.ThrowIfFalse(
                m_registrationAllowed,
                new ApplicationException(
                "Registrations are allowed only during the PreInit phase."));

            m_adaptiveContentsList.Add(new AdaptiveContentInfo(adaptiveContent, modelProvider, dependencies, listener));
        }

        #region --Private methods--

        private void OnInitializeChildren()
        {
            foreach (var pair in m_initializableDependenciesList)
            {
                var onPreInitializeHandler = pair.Value;

                // A pair whose steps or pre handler are null just skips the handler and still
                // initializes the child.
                if (onPreInitializeHandler != null && onPreInitializeHandler.PreExecutionHandler != null)
                {
                    onPreInitializeHandler.PreExecutionHandler();
                }

                pair.Key.Initialize();
            }
        }

        private void OnUninitializeChildren()
        {
            foreach (var pair in m_initializableDependenciesList)
            {
                // The child is uninitialized before its post handler runs, the reverse of the
                // order in OnInitializeChildren.
                pair.Key.Uninitialize();

                var onPostUnInitializeHandler = pair.Value;

                if (onPostUnInitializeHandler != null && onPostUnInitializeHandler.PostExecutionHandler != null)
                {
                    onPostUnInitializeHandler.PostExecutionHandler();
                }
            }
        }

        private void OnActivateChildren()
        {
            foreach (var pair in m_activableDependenciesList)
            {
                var onPreActivateHandler = pair.Value;

                if (onPreActivateHandler != null && onPreActivateHandler.PreExecutionHandler != null)
                {
                    onPreActivateHandler.PreExecutionHandler();
                }

                pair.Key.Activate();
            }
        }

        private void OnDeactivateChildren()
        {
            foreach (var pair in m_activableDependenciesList)
            {
                // Deactivates each child before its post handler, walking the same registration
                // order as activation.
                pair.Key.Deactivate();

                var onPostDeActivateHandler = pair.Value;

                if (onPostDeActivateHandler != null && onPostDeActivateHandler.PostExecutionHandler != null)
                {
                    onPostDeActivateHandler.PostExecutionHandler();
                }
            }
        }

        private void InitializeAdaptiveContents()
        {
            foreach (var adaptiveContent in m_adaptiveContentsList)
            {
                adaptiveContent.Controller.Initialize(adaptiveContent.Dependencies);
            }
        }

        private void UninitializeAdaptiveContents()
        {
            foreach (var adaptiveContent in m_adaptiveContentsList)
            {
                adaptiveContent.Controller.Uninitialize();
            }
        }

        /// <summary>
        /// Every controller gets its model provider before any of them gets a listener.
        /// </summary>
        private void ActivateAdaptiveContents()
        {
            foreach (var adaptiveContent in m_adaptiveContentsList)
            {
                adaptiveContent.Controller.Activate(adaptiveContent.ModelProvider);
            }
            // Listener registration is separated to those contents are synchronized on their model
            // before listening begins. 
            foreach (var adaptiveContent in m_adaptiveContentsList)
            {
                adaptiveContent.Controller.SetListener(adaptiveContent.Listener);
            }
        }

        /// <summary>
        /// All listeners are detached, by setting null, before any controller is deactivated, the
        /// mirror of the activation order.
        /// </summary>
        private void DeactivateAdaptiveContents()
        {
            foreach (var adaptiveContent in m_adaptiveContentsList)
            {
                adaptiveContent.Controller.SetListener(null);
            }
            foreach (var adaptiveContent in m_adaptiveContentsList)
            {
                adaptiveContent.Controller.Deactivate();
            }
        }

        #endregion
        #endregion
    }
}
