/*
 * Turns the lifecycle callbacks of ApplicationCoreUILayoutOrganizer into a matching set of
 * OnBaseApp hooks, sealing every core override so subclasses can extend only through those empty
 * virtual hooks. Activation and deactivation also manage a module details form: on activate the
 * subclass creates it, and it is stored and handed to the injected accessor before the subclass
 * hook runs. On deactivate it is withdrawn from the accessor and disposed, and only then does the
 * subclass hook run.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.Application.Framework {
    public abstract class BaseApplicationDirectorUILayoutOrganizer : ApplicationCoreUILayoutOrganizer {
        /// <summary>
        /// Set to the current form on activation and back to null on deactivation.
        /// </summary>
        readonly IModuleDetailsViewAccessor m_moduleDetailsViewAccessor;
		/// <summary>
		/// Null before the first activation and after each deactivation.
		/// </summary>
		IApplicationForm m_moduleDetailsForm;

        protected BaseApplicationDirectorUILayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider, IModuleDetailsViewAccessor moduleDetailsViewAccessor)
			: base(organizationID, servicesProvider) {

            m_moduleDetailsViewAccessor = moduleDetailsViewAccessor;
        }

        /// <summary>
        /// Called once per activation; this class keeps the returned form and disposes it on
        /// deactivation.
        /// </summary>
        protected abstract IApplicationForm CreateModuleDetailsForm();

        /// <summary>
        /// Each sealed override below does no more than forward to its matching OnBaseApp hook,
        /// except activate and deactivate.
        /// </summary>
        protected sealed override void OnApplicationPostActivate() {
            OnBaseAppPostActivate();
        }

        protected sealed override void OnApplicationPostInitialize() {
            OnBaseAppPostInitialize();
        }

        protected sealed override void OnApplicationPreInitialize() {
            OnBaseAppPreInitialize();
        }
        
        protected sealed override void OnApplicationActivate() {
            m_moduleDetailsForm = CreateModuleDetailsForm();          
            // The form is published before OnBaseAppActivate, so the subclass hook can already
            // reach it through the accessor.
            m_moduleDetailsViewAccessor.ModuleDetailsForm = m_moduleDetailsForm;
            OnBaseAppActivate();
        }

        protected sealed override void OnApplicationDeactivate() {
            // The form is withdrawn from the accessor before it is disposed, so the accessor never
            // holds a disposed form. This step needs an earlier activation, because otherwise the
            // field is null when Dispose is called.
            m_moduleDetailsViewAccessor.ModuleDetailsForm = null;
            m_moduleDetailsForm.Dispose();
            m_moduleDetailsForm = null;
            OnBaseAppDeactivate();
        }
        
        protected sealed override void OnApplicationInitialize() {
            OnBaseAppInitialize();
        }
        
        protected sealed override void OnApplicationPreActivate() {
            OnBaseAppPreActivate();
        }
        
        protected sealed override void OnApplicationUninitialize() {
            OnBaseAppUninitialize();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPostDeactivate() { 
            OnBaseAppPostDeactivate();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPreDeactivate() {
            OnBaseAppPreDeactivate();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPostUninitialize() {
            OnBaseAppPostUninitialize();
        }

        [CoverageExclude]
        protected virtual void OnBaseAppInitialize() { }
        [CoverageExclude]
        protected virtual void OnBaseAppPreActivate() { }
        [CoverageExclude]
        protected virtual void OnBaseAppUninitialize() { }
        [CoverageExclude]
        protected virtual void OnBaseAppPreInitialize() { }
        [CoverageExclude]
        protected virtual void OnBaseAppActivate() { }
        [CoverageExclude]
        protected virtual void OnBaseAppDeactivate() { }
        [CoverageExclude]
        protected virtual void OnBaseAppPostInitialize() { }
        [CoverageExclude]
        protected virtual void OnBaseAppPostActivate() { }
        [CoverageExclude]
        protected virtual void OnBaseAppPostDeactivate() { }
        [CoverageExclude]
        protected virtual void OnBaseAppPreDeactivate() { }
        [CoverageExclude]
        protected virtual void OnBaseAppPostUninitialize() { }

    }
}
