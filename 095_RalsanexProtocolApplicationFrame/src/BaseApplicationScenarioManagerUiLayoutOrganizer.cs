/*
 * Relays each lifecycle callback of the core UI layout organizer to an empty OnBaseApp virtual
 * with the same phase name, which gives the next layer of organizers its own set of hooks. Nine of
 * the eleven relays are sealed. The post-activate and post-initialize relays are only overridden,
 * so a deriving class may override them again.
 */
using Castle.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Framework
{
    public abstract class BaseApplicationScenarioManagerUILayoutOrganizer : ApplicationCoreUILayoutOrganizer
    {
        /// <summary>
        /// Passes both arguments straight to the core organizer.
        /// </summary>
        protected BaseApplicationScenarioManagerUILayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider) : base(organizationID, servicesProvider) { }

        /// <summary>
        /// Not sealed, unlike most relays: a subclass that overrides this skips
        /// OnBaseAppPostActivate unless it calls base.
        /// </summary>
        protected override void OnApplicationPostActivate()
        {
            OnBaseAppPostActivate();
        }

        /// <summary>
        /// Also not sealed; overriding it without calling base means OnBaseAppPostInitialize never
        /// runs.
        /// </summary>
        protected override void OnApplicationPostInitialize()
        {
            OnBaseAppPostInitialize();
        }

        /// <summary>
        /// Sealed, so the pre-initialize phase reaches derived code only through
        /// OnBaseAppPreInitialize; the same applies to each sealed relay below.
        /// </summary>
        protected sealed override void OnApplicationPreInitialize()
        {
            OnBaseAppPreInitialize();
        }

        protected sealed override void OnApplicationActivate()
        {
            OnBaseAppActivate();
        }

        protected sealed override void OnApplicationDeactivate()
        {
            OnBaseAppDeactivate();
        }

        protected sealed override void OnApplicationInitialize()
        {
            OnBaseAppInitialize();
        }

        protected sealed override void OnApplicationPreActivate()
        {
            OnBaseAppPreActivate();
        }

        protected sealed override void OnApplicationUninitialize()
        {
            OnBaseAppUninitialize();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnApplicationPostDeactivate()
        {
            OnBaseAppPostDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnApplicationPreDeactivate()
        {
            OnBaseAppPreDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnApplicationPostUninitialize()
        {
            OnBaseAppPostUninitialize();
        }

        /// <summary>
        /// Empty defaults, each called once from its relay above, so a subclass overrides only the
        /// phases it cares about.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppInitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreActivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppUninitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreInitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppActivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppDeactivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostInitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostActivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostDeactivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreDeactivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostUninitialize()
        { }
    }
}
