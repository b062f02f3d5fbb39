/*
 * Collects the database objects behind a report and packages them for delivery. GetReportData
 * walks the portal's tree of report elements depth first and gathers every object ID they name. It
 * fetches the objects for those IDs in one call and copies each into a separate reporting database
 * manager, together with the formatters of the manager that owns the original. The filled manager
 * is wrapped in an object shipment manager and returned. The ID list is cleared at the start of
 * each call, so a later report does not reuse IDs from an earlier one.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    class ReportController
    {
        private readonly IWorkContext m_workContext;
        private readonly IFrameworkClassFactory m_fwClassFactory;
        private readonly IObjectProvider m_objectProvider;
        private readonly IPolymorphicFormatter m_polymorphicFormatter;
        private readonly CtrlTestPortalApplied m_portal;
        private readonly List<IDbObjectID> m_allReportElementIds;
        private IDictionary<IDbObjectID, IDbObject> m_objectCopies;

        /// <summary>
        /// The portal must be a CtrlTestPortalApplied, or the cast throws InvalidCastException. The
        /// three services are resolved once here and reused by every report.
        /// </summary>
        public ReportController(ICtrlTestPortal portal, IWorkContext workContext)
        {
            m_workContext = workContext;
            m_allReportElementIds = new List<IDbObjectID>();
            m_objectCopies = new Dictionary<IDbObjectID, IDbObject>();
            m_objectProvider = workContext.Services.GetService<IObjectProvider>();
            m_fwClassFactory = workContext.Services.GetService<IFrameworkClassFactory>();
            m_polymorphicFormatter = workContext.Services.GetService<IPolymorphicFormatter>();
            m_portal = (CtrlTestPortalApplied)portal;
        }

        internal IObjectShipmentManager GetReportData()
        {
            m_allReportElementIds.Clear();

            IReportElement reportableElement = m_portal;
            RecursiveSearch(reportableElement);

            m_objectCopies = m_objectProvider.GetObjects(m_allReportElementIds);
            var reportObjectProvider = m_fwClassFactory.CreateDatabaseFactory().CreateDbManagerForReporting(m_polymorphicFormatter);

            foreach (var objectCopy in m_objectCopies)
            {
                var originalObjectProvider = m_objectProvider.GetDbObjectManager(objectCopy.Key);
                IAttributedDbObject attributedDbObject = new AttributedDbObject(objectCopy.Value, new DbObjectAttributes(objectCopy.Key, originalObjectProvider.ObjectAttributes.DbObjectFormatters));

                ((DbManager)reportObjectProvider).AddObject(attributedDbObject);
            }

            return (IObjectShipmentManager)m_fwClassFactory.CreateObjectShipmentFactory().CreateObjectShipmentManager(reportObjectProvider, m_workContext);
            
        }

        /// <summary>
        /// Pre-order walk: an element's own IDs come before those of its sub elements, and a null
        /// element adds nothing.
        /// </summary>
        private void RecursiveSearch(IReportElement element)
        {
            if (element == null)
            {
                return;
            }

            m_allReportElementIds.AddRange(element.GetReportDbObjectIds());

            foreach (var subElement in element.GetReportSubElement())
            {
                RecursiveSearch(subElement);
            }
        }
    }
}
