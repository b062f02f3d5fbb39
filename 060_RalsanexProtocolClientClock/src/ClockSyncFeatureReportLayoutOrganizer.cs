/*
 * Report layout organizer for the clock sync feature. It hands its organization ID and services
 * provider to the base class and leaves every lifecycle hook empty, so all its behaviour comes
 * from the base class.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
    public class ClockSyncFeatureReportLayoutOrganizer : ApplicationCoreReportLayoutOrganizer, IClockSyncFeatureReportLayoutOrganizer
    {
        /// <summary>
        /// The report installer registers this type with its OrganizationID dependency bound to the
        /// installer's own Id.
        /// </summary>
        public ClockSyncFeatureReportLayoutOrganizer(OrganizationID organizationID,
           IApplicationCoreReportLayoutOrganizerServicesProvider servicesProvider)
           : base(organizationID, servicesProvider)
        {
        }

        #region i ApplicationCoreReportLayoutOrganizer Implementation.
        protected override void OnApplicationPreInitialize()
        {
        }

        protected override void OnApplicationInitialize()
        {
        }

        protected override void OnApplicationUninitialize()
        {
        }

        protected override void OnApplicationPostUninitialize()
        {
        }

        protected override void OnApplicationActivate()
        {
        }

        protected override void OnApplicationDeactivate()
        {

        }

        #endregion/i ApplicationCoreReportLayoutOrganizer

    }
}
