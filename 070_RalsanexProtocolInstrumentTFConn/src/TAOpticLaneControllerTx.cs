/*
 * Sets up a transmit-direction test application that owns two database objects, one for injection
 * and one for statistics, each with an ID derived from a fixed key string. The constructor first
 * creates both IDs, then registers a binary and text formatter pair for each, assigns each a
 * category, and finally wraps a control object for the injection ID in a proxy. The read-only
 * properties expose these IDs and the proxied control, which are fixed once construction ends.
 * Unlike the other lane applications, it takes no instance number.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TAOpticLaneControllerTx : TestApplication, ITAOpticLaneControllerTx
    {
        private readonly IDbObjectID m_laserInjectionID;
        private readonly IDbObjectID m_laserStatisticID;
        /// <summary>
        /// Holds the proxy returned by CreateProxy, not the bare control object, so callers of
        /// LaserInjectionOperation go through the proxy.
        /// </summary>
        private readonly IDbOpticLaneControllerLaserInjectionTxCtrl m_ctrlLaserInjection;

        public IDbObjectID LaserInjectionID
        {
            get { return m_laserInjectionID; }
        }

        public IDbObjectID LaserStatisticID
        {
            get { return m_laserStatisticID; }
        }

        public IDbOpticLaneControllerLaserInjectionTxCtrl LaserInjectionOperation
        {
            get { return m_ctrlLaserInjection; }
        }

        /// <summary>
        /// Key strings passed to CreateObjectIDFor, each yielding the ID of one object of this
        /// application.
        /// </summary>
        private const string LaserInjectionIDString = "OpticLaneControllerLaserInjectionTx";
        private const string LaserStatisticIDString = "OpticLaneControllerLaserStatisticTx";

        /// <summary>
        /// Passed to the base constructor as the application name. Because it is a public,
        /// non-readonly static, changing it before construction changes the name that later
        /// instances receive.
        /// </summary>
        public static string Name = "TA_OpticLaneControllerTx";

        public TAOpticLaneControllerTx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
        {
            // The commander is fetched here but used only by the injection control object built at
            // the end.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();
            m_laserInjectionID = CreateObjectIDFor(LaserInjectionIDString);
            m_laserStatisticID = CreateObjectIDFor(LaserStatisticIDString);
            IPrimitiveBinaryFormatterFactory binaryfactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();

            // In each formatter pair, the binary formatter receives the object's own ID and the
            // text formatter does not. Both registrations share the same two factories.
            RegisterObjectAttributes(new DbObjectAttributes(m_laserInjectionID, new DbObjectFormatterPair(new DbOpticLaneControllerLaserInjectionTxBinaryFormatter(binaryfactory, m_laserInjectionID), new DbOpticLaneControllerLaserInjectionTxTextFormatter(textFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_laserStatisticID, new DbObjectFormatterPair(new DbOpticLaneControllerLaserStatisticTxBinaryFormatter(binaryfactory, m_laserStatisticID), new DbOpticLaneControllerLaserStatisticTxTextFormatter(textFormatterFactory))));

            // Injection is excluded from save and load while statistics are included; both are
            // excluded from reporting.
            SetObjectCategory(m_laserInjectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            SetObjectCategory(m_laserStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Exclude));

            DbOpticLaneControllerLaserInjectionTxCtrl laserInjection = new DbOpticLaneControllerLaserInjectionTxCtrl(dbCommander, m_laserInjectionID);
            m_ctrlLaserInjection = CreateProxy<IDbOpticLaneControllerLaserInjectionTxCtrl>(laserInjection);
        }
    }
}
