/*
 * Base class for model containers that form a tree. A container registers named children;
 * Initialize, Activate, Deactivate and Uninitialize then run its own hooks around the same call on
 * each child, so one call on the root walks the whole subtree. Setup runs the parent's pre-hook,
 * then the children, then the parent's main hook. Teardown mirrors this: the parent hook runs
 * before the children, and a post-hook runs last. Clone builds a copy of the tree whose state
 * flags are copied but whose lifecycle methods refuse to run.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    public abstract class ModelContainer : IModelContainer
    {
        /// <summary>
        /// Open from construction until Initialize starts. RegisterChild checks it, so children
        /// must be registered before the first Initialize call.
        /// </summary>
        private bool m_allowChildrenRegistration;
        /// <summary>
        /// Children keyed by the name given to RegisterChild. The lifecycle helpers walk this
        /// dictionary, and Uninitialize empties it.
        /// </summary>
        private readonly IDictionary<string, IModelContainer> m_childrenDependenciesList = new Dictionary<string, IModelContainer>();

        /// <summary>
        /// Set only on copies made by Clone. Initialize, Uninitialize, Activate, Deactivate and
        /// Clone all check it.
        /// </summary>
        private bool IsAClone { get; set; }
        protected bool IsInitialized { get; private set; }

        protected ModelContainer()
        {
            m_allowChildrenRegistration = true;
        }

        protected ModelContainer(OrganizationID organizationID)
            : this()
        {
            Guard.ThrowIfParamNull(organizationID, "organizationID");

            OrganizationID = organizationID;
        }

        #region Implementation of IInitializable

        public void Initialize()
        {
            Guard.ThrowIfTrue(IsAClone, new System.ApplicationException("ModelContainer clones CANNOT change their state !!!"));

            // Registration is closed before any hook runs, so even OnPreInitialize cannot add
            // children.
            m_allowChildrenRegistration = false;

            OnPreInitialize();

            InitializeChildren();

            OnInitialize();

            // Raised only after the children and OnInitialize have run; if any step throws, the
            // flag stays false.
            IsInitialized = true;
        }

        public void Uninitialize()
        {
            Guard.ThrowIfTrue(IsAClone, new System.ApplicationException("ModelContainer clones CANNOT change their state !!!"));

            // Lowered first, before any hook runs, which is the reverse of Initialize.
            IsInitialized = false;

            OnUninitialize();

            UninitializeChildren();

            // After this, a later Initialize on this container starts no children.
            m_childrenDependenciesList.Clear();

            OnPostUninitialize();
        }

        #endregion

        #region Implementation of IActivable

        public void Activate()
        {
            Guard.ThrowIfTrue(IsAClone, new System.ApplicationException("ModelContainer clones CANNOT change their state !!!"));
            // A second Activate without an intervening Deactivate is rejected, and Deactivate
            // below rejects a container that is not active.
            Guard.ThrowIfTrue(IsActivated, new System.ApplicationException("Cannot activate a ModelContainer that's already activated."));

            OnPreActivate();

            ActivateChildren();

            OnActivate();

            IsActivated = true;
        }

        public void Deactivate()
        {
            Guard.ThrowIfTrue(IsAClone, new System.ApplicationException("ModelContainer clones CANNOT change their state !!!"));
            Guard.ThrowIfFalse(IsActivated, new System.ApplicationException("Cannot deactivate a ModelContainer that's not activated."));

            IsActivated = false;

            OnDeactivate();

            DeactivateChildren();

            OnPostDeactivate();
        }

        public bool IsActivated { get; private set; }

        #endregion

        #region Implementation of IModelContainer

        public IModelContainer Clone()
        {
            Guard.ThrowIfTrue(IsAClone, new System.ApplicationException("ModelContainer clones CANNOT be cloned !!!"));

            // Activator.CreateInstance(Type) needs a public parameterless constructor, so each
            // concrete subclass must declare one for cloning to work. OrganizationID is copied
            // afterwards in DoClone.
            var clone = System.Activator.CreateInstance(GetType()) as ModelContainer;

            DoClone(clone);

            return clone;
        }

        #endregion

        protected OrganizationID OrganizationID { get; private set; }

        protected void RegisterChild(string modelContainerName, IModelContainer child)
        {
            // A duplicate name fails in Dictionary.Add with an ArgumentException, which comes
            // after the guards for closed registration, empty name and null child.
            Guard.ThrowIfFalse(m_allowChildrenRegistration, new System.ApplicationException("All children regstration must be performed during the PreInit phase"));
            Guard.ThrowIfTrue(string.IsNullOrEmpty(modelContainerName), new System.ApplicationException("ModelContainerName must not be null nor empty"));
            Guard.ThrowIfParamNull(child, "child");

            m_childrenDependenciesList.Add(modelContainerName, child);
        }

        protected TModelContainer GetChildModelContainer<TModelContainer>(string childModelContainerName)
            where TModelContainer: class, IModelContainer
        {
            IModelContainer childModelContainer;
            if (m_childrenDependenciesList.TryGetValue(childModelContainerName, out childModelContainer))
            {
                // The cast is explicit, so a child registered under this name but of another type
                // raises InvalidCastException rather than returning null.
                return (TModelContainer)childModelContainer;
            }

            Guard.Throw(new System.ApplicationException("The specified child Model Container name doesn't exist."));

            return null;
        }

        #region Template Methods

        [CoverageExclude]
        protected virtual void OnPreInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnPostUninitialize()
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
        protected virtual void OnDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnPostDeactivate()
        {
        }

        #endregion

        #region Hooks 

        [CoverageExclude]
        protected virtual void OnClone(IModelContainer clone)
        {
        }

        #endregion

        #region Helper Methods

        private void InitializeChildren()
        {
            foreach (var childrenDependency in m_childrenDependenciesList)
            {
                IModelContainer modelContainer = childrenDependency.Value;

                modelContainer.Initialize();
            }
        }

        private void UninitializeChildren()
        {
            foreach (var childrenDependency in m_childrenDependenciesList)
            {
                IModelContainer modelContainer = childrenDependency.Value;

                modelContainer.Uninitialize();
            }
        }

        private void ActivateChildren()
        {
            foreach (var childrenDependency in m_childrenDependenciesList)
            {
                IModelContainer modelContainer = childrenDependency.Value;

                modelContainer.Activate();
            }
        }

        private void DeactivateChildren()
        {
            foreach (var childrenDependency in m_childrenDependenciesList)
            {
                IModelContainer modelContainer = childrenDependency.Value;

                modelContainer.Deactivate();
            }
        }

        private void DoClone(ModelContainer clone)
        {
            // Copy state to clone
            clone.OrganizationID = OrganizationID;

            // Don't let the clone's state be modified
            clone.IsAClone = true;

            // The clone reports the same initialized and activated state as the source but can
            // never change it, because IsAClone blocks every lifecycle call.
            clone.IsInitialized = IsInitialized;
            clone.IsActivated = IsActivated;

            // OnClone runs before the children are copied, so the clone's child list is still
            // empty inside that hook.
            OnClone(clone);

            // Then clone dependencies list
            foreach (var childrenDependency in m_childrenDependenciesList)
            {
                var modelContainer = childrenDependency.Value;
                var unitName = childrenDependency.Key;

                // Each child is cloned recursively under the same name, so the copy holds its own
                // tree of clones rather than sharing children with the source.
                clone.m_childrenDependenciesList.Add(unitName, modelContainer.Clone());
            }
        }

        #endregion
    }
}
