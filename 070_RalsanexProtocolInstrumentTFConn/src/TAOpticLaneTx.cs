/*
 * Sets up a numbered transmit-direction test application with an injection object and a statistics
 * object, each with an ID derived from a fixed key string. The constructor builds both IDs before
 * anything else, because the formatter registrations, the category settings and the injection
 * control object all take them. Each object gets a binary and text formatter pair, and the
 * injection control is built with the commander service and then wrapped in a proxy. The read-only
 * properties expose the two IDs and that proxy.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TAOpticLaneTx : TestApplication, ITAOpticLaneTx
    {
        private readonly IDbObjectID m_laserInjectionID;
        private readonly IDbObjectID m_laserStatisticID;
        private readonly IDbOpticLaneLaserInjectionTxCtrl m_ctrlLaserInjection;

        public IDbObjectID LaserInjectionID
        {
            get { return m_laserInjectionID; }
        }

        public IDbObjectID LaserStatisticID
        {
            get { return m_laserStatisticID; }
        }

        public IDbOpticLaneLaserInjectionTxCtrl LaserInjectionOperation
        {
            get { return m_ctrlLaserInjection; }
        }

        private const string LaserInjectionIDString = "OpticLaneLaserInjectionTx";
        private const string LaserStatisticIDString = "OpticLaneLaserStatisticTx";

        public static string Name = "TA_OpticLaneTx";

        /// <summary>
        /// The instance number and the transmit direction go to the base constructor along with the
        /// application name.
        /// </summary>
        public TAOpticLaneTx(IWorkContext workContext, IDbObjectID testAppContext, Int32 instance)
            : base(workContext, testAppContext, Name, instance, TransmissionDirection.Tx)
        {
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();
            m_laserInjectionID = CreateObjectIDFor(LaserInjectionIDString);
            m_laserStatisticID = CreateObjectIDFor(LaserStatisticIDString);
            IPrimitiveBinaryFormatterFactory binaryfactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();

            // The binary formatters take the object's ID and the shared binary factory; the text
            // formatters take only the text factory.
            RegisterObjectAttributes(new DbObjectAttributes(m_laserInjectionID, new DbObjectFormatterPair(new DbOpticLaneLaserInjectionTxBinaryFormatter(binaryfactory, m_laserInjectionID), new DbOpticLaneLaserInjectionTxTextFormatter(textFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_laserStatisticID, new DbObjectFormatterPair(new DbOpticLaneLaserStatisticTxBinaryFormatter(binaryfactory, m_laserStatisticID), new DbOpticLaneLaserStatisticTxTextFormatter(textFormatterFactory))));

            // Injection settings are excluded from save and load, while statistics are kept;
            // neither is reported.
            SetObjectCategory(m_laserInjectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            SetObjectCategory(m_laserStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Exclude));

            DbOpticLaneLaserInjectionTxCtrl laserInjection = new DbOpticLaneLaserInjectionTxCtrl(dbCommander, m_laserInjectionID);
            // Callers get this proxy through LaserInjectionOperation, never the bare control
            // object built on the line before.
            m_ctrlLaserInjection = CreateProxy<IDbOpticLaneLaserInjectionTxCtrl>(laserInjection);
        }
    }
}
