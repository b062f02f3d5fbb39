/*
 * Provides the director-level UI layout organizer. Each of its eight sealed base lifecycle
 * overrides forwards to a matching empty virtual OnApp* hook, so subclasses extend the lifecycle
 * only through those hooks. Initialization is the one step with work of its own: it builds the
 * module details form builder and registers it as a static builder before calling OnAppInitialize.
 * CreateModuleDetailsForm later draws forms from that builder, so it depends on initialization
 * having run first.
 */
using System.Windows.Forms;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public class CompatibilityAppDirectorLayoutOrganizer : BaseApplicationDirectorUILayoutOrganizer
    {
        /// <summary>
        /// Assigned only in OnBaseAppInitialize and read by CreateModuleDetailsForm; it stays null
        /// until initialization runs.
        /// </summary>
        private IApplicationFormBuilder<ModuleDetailsForm> m_moduleDetailsBuilder;

        public CompatibilityAppDirectorLayoutOrganizer(OrganizationID organizationID,
            IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider, 
            IModuleDetailsViewAccessor moduleDetailsViewAccessor) : base(organizationID, servicesProvider, moduleDetailsViewAccessor)
        {
        }

        /// <summary>
        /// Sealed so subclasses cannot change which application hook a base hook maps to; the same
        /// pattern holds for the other seven overrides below.
        /// </summary>
        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppPostActivate();
        }

        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppPostInitialize();
        }

        protected sealed override void OnBaseAppPreInitialize()
        {
            OnAppPreInitialize();
        }

        protected sealed override void OnBaseAppActivate()
        {
            OnAppActivate();
        }

        protected sealed override void OnBaseAppDeactivate()
        {
            OnAppDeactivate();
        }

        protected sealed override void OnBaseAppInitialize()
        {
            // The builder ties ModuleDetailsForm, CompatibilityModuleDetailsPresenter,
            // ICompatibilityModuleDetailsModelProvider and IModuleDetailsView together as one
            // form, presenter, model and view set.
            m_moduleDetailsBuilder = ViewBuilderFactory.CreateApplicationFormBuilder<ModuleDetailsForm, CompatibilityModuleDetailsPresenter, ICompatibilityModuleDetailsModelProvider, IModuleDetailsView>();
            // Registration happens before OnAppInitialize, so a subclass hook already finds the
            // builder registered.
            RegisterStaticBuilder(m_moduleDetailsBuilder);

            OnAppInitialize();
        }

        protected sealed override void OnBaseAppPreActivate()
        {
            OnAppPreActivate();
        }

        protected sealed override void OnBaseAppUninitialize()
        {
            OnAppUninitialize();
        }

        /// <summary>
        /// Each call asks the builder stored during initialization for a form.
        /// </summary>
        protected override IApplicationForm CreateModuleDetailsForm()
        {
            return m_moduleDetailsBuilder.CreateForm();
        }

        /// <summary>
        /// Empty defaults that subclasses override as needed; CoverageExclude keeps these no-op
        /// hooks out of coverage results.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostActivate()
        {
        }
    }
}
