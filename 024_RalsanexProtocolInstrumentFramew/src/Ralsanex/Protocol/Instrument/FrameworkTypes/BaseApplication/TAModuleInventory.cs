/*
 * Test application holding one internal object whose ID is built from a fixed object name under
 * the TA_ModInv application name, using instance 0 and the internal direction. The constructor
 * registers it as an attribute-only object with dedicated binary and text formatters. It then
 * marks it as Stats, excluded from save/load and included in reporting.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public class TAModuleInventory : Framework.Database.TestApplication, ITAModuleInventory, IBrowser
    {
        public static String Name = "TA_ModInv";
        private const string ModuleInventoryIDString = "ModuleInventoryInternal";

        readonly IDbObjectID m_moduleInventoryID;

        public TAModuleInventory(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Internal)
        {
            // The ID must exist before RegisterObjectAttributes and SetObjectCategory below use
            // it. It reaches the external indexer only when AddObjectsToIndexer runs.
            m_moduleInventoryID = CreateObjectIDFor(ModuleInventoryIDString);
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_moduleInventoryID, new DbObjectFormatterPair(new Framework.Database.DbModInvBinaryFormatter(primitiveBinaryFormatterFactory, m_moduleInventoryID), new Framework.Database.DbModInvTextFormatter(primitiveTextFormatterFactory))));
            SetObjectCategory(m_moduleInventoryID, new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats, Framework.Database.SaveAndLoadCapability.Exclude, Framework.Database.ReportingCapability.Include));
        }

        public IDbObjectID ModuleInventoryID
        {
            get { return m_moduleInventoryID; }
        }
    }
}
