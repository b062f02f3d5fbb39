/*
 * Sets up a receive-only test application that owns one laser statistic database object. The
 * constructor derives the ID from a fixed string, registers a binary and text formatter pair for
 * it, and marks it as Stats with save/load and reporting included. No controller or proxy is
 * created, so apart from the name, the only public member is the getter for that ID.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// TestAppOpticLaneControllerRx is used to setup the OpticLaneController for current transfer
    /// </summary>
    public class TAOpticLaneControllerRx : TestApplication, ITAOpticLaneControllerRx
    {
        // The public name of the OpticLaneController
        public static String Name = "TA_OpticLaneControllerRx";

        // to identify the laser statistic of the testapplication within the db
        private const String LaserStatisticIDString = "OpticLaneControllerLaserStatisticRx";
        /// <summary>
        /// Set once in the constructor and used for both the formatter registration and the
        /// category.
        /// </summary>
        private readonly IDbObjectID m_laserStatisticID;

        #region constructor

        /// <summary>
        /// CTOR ta
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="testAppContext"></param>
        public TAOpticLaneControllerRx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Rx)
        {
            WorkContext.Services.GetService<IDbCommander>();

            // id's
            m_laserStatisticID = CreateObjectIDFor(LaserStatisticIDString);

            // The binary formatter receives the laser statistic ID, so the ID has to be created
            // before this registration.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatter = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatter = new PrimitiveTextFormatterFactory();

            // ta optic lane controller
            RegisterObjectAttributes(new DbObjectAttributes(
                m_laserStatisticID,
                new DbObjectFormatterPair(
                new DbOpticLaneControllerLaserStatisticRxBinaryFormatter(primitiveBinaryFormatter, m_laserStatisticID),
                new DbOpticLaneControllerLaserStatisticRxTextFormatter(primitiveTextFormatter))));

            SetObjectCategory(m_laserStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
        }
        #endregion

        /// <summary>
        /// Gives read-only access to the ID, and this class offers no operation interface for this
        /// statistic.
        /// </summary>
        public IDbObjectID LaserStatisticID
        {
            get { return m_laserStatisticID; }
        }
    }
}
