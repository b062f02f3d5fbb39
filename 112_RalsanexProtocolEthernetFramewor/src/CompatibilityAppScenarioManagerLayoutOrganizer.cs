/*
 * Provides the scenario manager UI layout organizer, whose eight sealed base lifecycle overrides
 * each forward to an empty virtual OnApp* hook with the matching name. Unlike the director
 * organizer, it builds no forms of its own.
 */
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public class CompatibilityAppScenarioManagerLayoutOrganizer : BaseApplicationScenarioManagerUILayoutOrganizer
    {
        /// <summary>
        /// Both constructor arguments pass unchanged to the base class.
        /// </summary>
        public CompatibilityAppScenarioManagerLayoutOrganizer(OrganizationID scenarioManagerId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider) : base(scenarioManagerId, serviceProvider)
        {
        }

        /// <summary>
        /// Sealing fixes which application hook each base hook maps to, so subclasses change
        /// lifecycle behavior only by overriding the OnApp* methods below.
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
        /// Empty default hooks, so subclasses override only the stages they need; CoverageExclude
        /// leaves them out of coverage results.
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
