using System;
using System.Collections.Generic;
using Action = System.Action;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Class that helps to implement the ILayoutOrganizer interface.<br/>
    /// It perform the basic lifecycle management of the layout organizer (Init, Uninit).<br/>
    /// Needs to override at least OnInitialize and OnUninitialize.<br/>
    /// <br/>
    /// Provide base feature for node dependency registration.<br/>
    /// Can register initializable nodes (child that need to be lifecycle controlled) and
    /// adaptive content layout controller (children that need to handle the coutrolled content)
    /// using the OnPreInitialize method.<br/>
    /// <br/>
    /// It manage the dependencies between the initializables in the order of their registration
    /// during both initialization and Uninitialization.
    /// </summary>
    public abstract class LayoutOrganizer : ILayoutOrganizer
    {
        #region Constructor
        /// <summary>
        /// Constructor.<br/>
        /// </summary>
        /// <param name="organizationID">The organization ID of the child that
        /// is organizing this layout.</param>
        protected LayoutOrganizer(OrganizationID organizationID)
        {
            // A null ID throws at construction.
            Guard.ThrowIfParamNull(organizationID, "organizationID");
            m_organizationID = organizationID;
        }
        #endregion

        #region IInitializable

        /// <summary>
        /// Basic life-cycle method.
        /// </summary>
        public void Initialize()
        {
            // Registration is only accepted while OnPreInitialize runs; every Register method
            // throws outside this window.
            m_registrationAllowed = true;
            OnPreInitialize();
            m_registrationAllowed = false;

            // Children are initialized before the organizer's own OnInitialize, each after its
            // optional pre-handler, in registration order.
            OnInitializeChildren();
            OnInitialize();
            OnPostInitialize();
        }
        #endregion

        #region IUninitializable

        /// <summary>
        /// Basic life-cycle method.
        /// </summary>
        public void Uninitialize()
        {
            // The organizer tears itself down before its children, the reverse of initialization;
            // children still go in registration order, not reversed.
            OnUninitialize();

            OnUninitializeChildren();
            OnPostUninitialize();

            // Clearing the lists lets a later Initialize register children afresh without
            // duplicates.
            m_initializableDependenciesList.Clear();
            m_activableDependenciesList.Clear();
            m_adaptiveContentsList.Clear();
        }
        #endregion

        #region IActivable methods
        /// <summary>
        /// Basic life-cycle method.<br/>
        /// Will activate the children in the order they were registered.
        /// </summary>
        public void Activate()
        {
            // Activate does not check whether it is already active, so a second call activates the
            // children again.
            OnPreActivate();

            OnActivateChildren();
            OnActivate();

            // Listeners are attached only after the children and the organizer are active.
            foreach (AdaptiveContentInfo aci in m_adaptiveContentsList)
            {
                aci.Controller.SetListener(aci.Listener);
            }

            OnPostActivate();

            IsActivated = true;
        }

        /// <summary>
        /// Basic life-cycle method.<br/>
        /// Will deactivate the children in the order they were registered.
        /// </summary>
        public void Deactivate()
        {
            // Deactivating twice, or before activation, throws.
            Guard.ThrowIfFalse(IsActivated, new ApplicationException("Cannot deactivate a LayoutOrganizer that's not activated."));

            OnPreDeactivate();

            // Listeners are detached first so no content callbacks reach a deactivating layout.
            foreach (AdaptiveContentInfo aci in m_adaptiveContentsList)
            {
                aci.Controller.SetListener(null);
            }

            OnDeactivate();
            OnDeactivateChildren();

            // The flag is cleared before OnPostDeactivate, so that hook already sees the layout as
            // inactive.
            IsActivated = false;

            OnPostDeactivate();
        }

        /// <summary>
        /// Indicates if the layout is activated.
        /// </summary>
        public bool IsActivated { get; private set;}
        #endregion

        #region Registration methods

        /// <summary>
        /// Register child directly related to the layout.
        /// Childs need to be registered by calling RegisterChildInitializable() in the OnPreInitialize virutal method.<br/>
        /// If any child has its full life-cycle controlled, you need to register it using
        /// the RegisterChildInitializable() in the OnPreInitialize virutal method.
        /// </summary>
        /// <param name="activable">The activable to register.</param>
        /// <param name="onPreActivationHandler">The PreActivation() method to call, or null if not applicable.</param>
        /// <param name="onPostDeactivationHandler">The PostDeactivation() method to call, or null if not applicable.</param>
        [Obsolete]
        protected void RegisterChildActivable(IActivable activable, Action onPreActivationHandler, Action onPostDeactivationHandler)
        {
            // Pre-handlers run just before the child's Activate, post-handlers just after its
            // Deactivate.
            Guard.ThrowIfFalse(m_registrationAllowed, new ApplicationException("Registrations are allowed only during the PreInit phase."));
            PrePostSteps prePost = new PrePostSteps(onPreActivationHandler, onPostDeactivationHandler);
            KeyValuePair<IActivable, PrePostSteps> kvDepency = new KeyValuePair<IActivable, PrePostSteps>(activable, prePost);
            m_activableDependenciesList.Add(kvDepency);
        }

        /// <summary>
        /// Register child directly related to the layout.
        /// Childs need to be registered by calling RegisterChildInitializable() in the OnPreInitialize virutal method.<br/>
        /// If any child has its full life-cycle controlled, you need to register it using
        /// the RegisterChildInitializable() in the OnPreInitialize virutal method.
        /// </summary>
        /// <param name="activable">The activable to register.</param>
        protected void RegisterChildActivable(IActivable activable)
        {
            Guard.ThrowIfFalse(m_registrationAllowed, new ApplicationException("Registrations are allowed only during the PreInit phase."));
            PrePostSteps prePost = new PrePostSteps(null, null);
            KeyValuePair<IActivable, PrePostSteps> kvDepency = new KeyValuePair<IActivable, PrePostSteps>(activable, prePost);
            m_activableDependenciesList.Add(kvDepency);
        }


        /// <summary>
        /// Register child that needs life-cycle.
        /// Childs need to be registered by calling RegisterChildInitializable() in the OnPreInitialize virutal method.<br/>
        /// </summary>
        /// <param name="initializable">The initializable to register.</param>
        /// <param name="onPreInitializeHandler">The PreInitialize() method to call, or null if not applicable.</param>
        /// <param name="onPostUninitializeHandler">The PostUninitialize() method to call, or null if not applicable.</param>
        [Obsolete]
        protected void RegisterChildInitializable(IInitializable initializable, Action onPreInitializeHandler, Action onPostUninitializeHandler)
        {
            // Pre-handlers run just before the child's Initialize, post-handlers just after its
            // Uninitialize.
            Guard.ThrowIfFalse(m_registrationAllowed, new ApplicationException("Registrations are allowed only during the PreInit phase."));
            PrePostSteps prePost = new PrePostSteps(onPreInitializeHandler, onPostUninitializeHandler);
            KeyValuePair<IInitializable, PrePostSteps> kvDepency = new KeyValuePair<IInitializable, PrePostSteps>(initializable, prePost);
            m_initializableDependenciesList.Add(kvDepency);
        }

        /// <summary>
        /// Register child that needs life-cycle.
        /// Childs need to be registered by calling RegisterChildInitializable() in the OnPreInitialize virutal method.<br/>
        /// </summary>
        /// <param name="initializable">The initializable to register.</param>
        protected void RegisterChildInitializable(IInitializable initializable)
        {
            Guard.ThrowIfFalse(m_registrationAllowed, new ApplicationException("Registrations are allowed only during the PreInit phase."));
            PrePostSteps prePost = new PrePostSteps(null, null);
            KeyValuePair<IInitializable, PrePostSteps> kvDepency = new KeyValuePair<IInitializable, PrePostSteps>(initializable, prePost);
            m_initializableDependenciesList.Add(kvDepency);
        }

        /// <summary>
        /// Register an AdaptiveContent and its listener.
        /// Adaptive content need to be registered by calling RegisterAdaptiveContent() in the OnPreInitialize virutal method.<br/>
        /// It will be invoked in the same order they are inserted.
        /// </summary>
        /// <param name="adaptiveContent">The AdaptiveContent to register.</param>
        /// <param name="listener">The listener to register.</param>
        protected void RegisterAdaptiveContent(IAdaptiveContentLayoutController adaptiveContent, IAdaptiveContentLayoutListener listener)
        {
            // Controllers receive their listener on each Activate and null on each Deactivate, in
            // registration order.
            Guard.ThrowIfFalse(m_registrationAllowed, new ApplicationException("Registrations are allowed only during the PreInit phase."));
            m_adaptiveContentsList.Add(new AdaptiveContentInfo(adaptiveContent, listener));
        }
        #endregion

        #region Virtual methods to perform actual initialization
        /// <summary>
        /// Pre-initialize phase.
        /// It is invoked before any initialization was performed.
        /// Can be overriden to do custom child registration, its the only time were you can call
        /// any RegisterChildXXX methods.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnPreInitialize()
        {
        }

        /// <summary>
        /// Main initialization method.
        /// Cannot call any RegisterChildXXXX methods, they will throw.
        /// Primary init of childs will be done before calling this method.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnInitialize()
        {
        }

        /// <summary>
        /// Post-initialize phase.
        /// It is invoked after initialization was performed.
        /// Only once per life time.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnPostInitialize()
        {
        }

        /// <summary>
        /// Main uninitialization method.
        /// Cannot call any RegisterChildXXXX methods, they will throw.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnPreActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnPostActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnPostDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnPreDeactivate()
        {
        }

        /// <summary>
        /// Post-uninitialize phase.
        /// It is invoked after uninitialization was performed.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnPostUninitialize()
        {
        }
        #endregion

        #region Protected props

        /// <summary>
        /// The organization ID of the child that
        /// is organizing this layout.
        /// </summary>
        protected OrganizationID OrganizationID
        {
            get { return m_organizationID; }
        }
        #endregion

        #region Private Members
        #region Private Helper Classes
        private sealed class AdaptiveContentInfo
        {
            public IAdaptiveContentLayoutController Controller { get; private set; }
            public IAdaptiveContentLayoutListener Listener { get; private set; }

            public AdaptiveContentInfo(IAdaptiveContentLayoutController controller, IAdaptiveContentLayoutListener listener)
            {
                Controller = controller;
                Listener = listener;
            }
        }
        #endregion

        private readonly OrganizationID m_organizationID;
        private readonly IList<KeyValuePair<IInitializable, PrePostSteps>> m_initializableDependenciesList = new List<KeyValuePair<IInitializable, PrePostSteps>>();
        private readonly IList<KeyValuePair<IActivable, PrePostSteps>> m_activableDependenciesList = new List<KeyValuePair<IActivable, PrePostSteps>>();
        private readonly IList<AdaptiveContentInfo> m_adaptiveContentsList = new List<AdaptiveContentInfo>();
        private bool m_registrationAllowed;

        /// <summary>
        /// Null PrePostSteps or null handlers are skipped.
        /// </summary>
        private void OnInitializeChildren()
        {
            PrePostSteps prePostStep;
            foreach (KeyValuePair<IInitializable, PrePostSteps> dependency in m_initializableDependenciesList)
            {
                prePostStep = dependency.Value;
                if ((prePostStep != null) && (prePostStep.PreExecutionHandler != null))
                {
                    prePostStep.PreExecutionHandler();
                }
                dependency.Key.Initialize();
            }
        }

        private void OnUninitializeChildren()
        {
            PrePostSteps prePostStep;
            foreach (KeyValuePair<IInitializable, PrePostSteps> dependency in m_initializableDependenciesList)
            {
                dependency.Key.Uninitialize();
                prePostStep = dependency.Value;
                if ((prePostStep != null) && (prePostStep.PostExecutionHandler != null))
                {
                    prePostStep.PostExecutionHandler();
                }
            }
        }

        private void OnActivateChildren()
        {
            PrePostSteps prePostStep;
            foreach (var dependency in m_activableDependenciesList)
            {
                prePostStep = dependency.Value;
                if ((prePostStep != null) && (prePostStep.PreExecutionHandler != null))
                {
                    prePostStep.PreExecutionHandler();
                }
                dependency.Key.Activate();
            }
        }

        private void OnDeactivateChildren()
        {
            PrePostSteps prePostStep;
            foreach (var dependency in m_activableDependenciesList)
            {
                dependency.Key.Deactivate();
                prePostStep = dependency.Value;
                if ((prePostStep != null) && (prePostStep.PostExecutionHandler != null))
                {
                    prePostStep.PostExecutionHandler();
                }
            }
        }
        #endregion
    }
}
