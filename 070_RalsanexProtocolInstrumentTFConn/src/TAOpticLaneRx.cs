/*
 * Sets up a receive-direction test application, numbered by an instance value, that owns a single
 * statistics object. The constructor derives the object's ID from a fixed key string and registers
 * a binary and text formatter pair for it. It then marks the object as statistics that are
 * included in save and load but excluded from reporting. The ID is exposed through a read-only
 * property.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database.Intern;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TAOpticLaneRx : TestApplication, ITAOpticLaneRx
    {
        private readonly IDbObjectID m_laserStatisticID;

        public IDbObjectID LaserStatisticID
        {
            get { return m_laserStatisticID; }
        }

        private const string LaserStatisticIDString = "OpticLaneLaserStatisticRx";

        public static string Name = "TA_OpticLaneRx";

        /// <summary>
        /// The instance number goes to the base constructor together with the name and the receive
        /// direction. Unlike the transmit applications, this one builds no control object.
        /// </summary>
        public TAOpticLaneRx(IWorkContext workContext, IDbObjectID testAppContext, Int32 instance)
            : base(workContext, testAppContext, Name, instance, TransmissionDirection.Rx)
        {
            WorkContext.Services.GetService<IDbCommander>();
            m_laserStatisticID = CreateObjectIDFor(LaserStatisticIDString);
            IPrimitiveBinaryFormatterFactory binaryfactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();

            RegisterObjectAttributes(new DbObjectAttributes(m_laserStatisticID, new DbObjectFormatterPair(new DbOpticLaneLaserStatisticRxBinaryFormatter(binaryfactory, m_laserStatisticID), new DbOpticLaneLaserStatisticRxTextFormatter(textFormatterFactory))));

            SetObjectCategory(m_laserStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Exclude));
        }
    }
}
