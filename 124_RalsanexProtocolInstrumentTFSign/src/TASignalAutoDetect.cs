/*
 * Sets up the receive-direction signal auto-detect test application, which owns two database
 * objects: a statistic and an injection. The constructor creates both object IDs, registers a
 * binary and a text formatter for each, and files them under categories that control saving,
 * loading and reporting. It then builds an injection controller on the shared database commander
 * and hands callers a proxy of it, alongside the two IDs. Two interfaces describe building
 * serialized start and abort detection commands and creating this application from a
 * test-application context.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect
{
    public class TASignalAutoDetect : TestApplication, ITASignalAutoDetect, IBrowser
    {
        public static string Name = "TA_AutoDetect";

        private const string StatisticIDString = "SignalAutoDetectStatistic";
        private const string InjectionIDString = "SignalAutoDetectInjection";

        private readonly IDbObjectID m_statisticID;
        private readonly IDbObjectID m_injectionID;

        private readonly IDbSignalAutoDetectInjectionCtrl m_ctrlInjection;

        public TASignalAutoDetect(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name,
            TransmissionDirection.Rx)
        {
            // The commander is only used to build the injection controller below.
            IDbCommander commander = base.WorkContext.Services.GetService<IDbCommander>();

            // Both IDs are derived from fixed strings, and every later registration, category and
            // the controller are keyed by them, so they must exist before anything else here.
            m_statisticID = base.CreateObjectIDFor(StatisticIDString);
            m_injectionID = base.CreateObjectIDFor(InjectionIDString);

            // One factory of each kind is shared by both formatter registrations.
            IPrimitiveBinaryFormatterFactory binaryFormatters = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatters = new PrimitiveTextFormatterFactory();

            // Only the binary formatters receive the object ID; the text formatters get just the
            // factory.
            base.RegisterObjectAttributes(new DbObjectAttributes(
                m_statisticID,
                new DbObjectFormatterPair(
                    new DbSignalAutoDetectStatisticRxBinaryFormatter(
                        binaryFormatters,
                        m_statisticID),
                    new DbSignalAutoDetectStatisticRxTextFormatter(
                        textFormatters))));
            base.RegisterObjectAttributes(new DbObjectAttributes(
                m_injectionID,
                new DbObjectFormatterPair(
                    new DbSignalAutoDetectInjectionBinaryFormatter(
                        binaryFormatters,
                        m_injectionID),
                    new DbSignalAutoDetectInjectionTextFormatter(
                        textFormatters))));

            // The statistic counts as configuration, so it takes part in save and load but never
            // appears in reports.
            base.SetObjectCategory(this.m_statisticID, new ObjectCategoryContainer(
                DbObjectType.Config,
                SaveAndLoadCapability.Include,
                ReportingCapability.Exclude));
            // The injection object is left out of both save/load and reporting.
            base.SetObjectCategory(this.m_injectionID, new ObjectCategoryContainer(
                DbObjectType.Inject,
                SaveAndLoadCapability.Exclude,
                ReportingCapability.Exclude));

            DbSignalAutoDetectInjectionCtrl ctrlInjection =
                new DbSignalAutoDetectInjectionCtrl(
                commander,
                m_injectionID);

            // Callers get the proxy built around the controller, not the controller itself.
            m_ctrlInjection =
                base.CreateProxy<IDbSignalAutoDetectInjectionCtrl>(ctrlInjection);
        }

        #region ITASignalAutoDetect Members

        public IDbObjectID StatisticID
        {
            get { return m_statisticID; }
        }

        public IDbObjectID InjectionID
        {
            get { return m_injectionID; }
        }

        public IDbSignalAutoDetectInjectionCtrl InjectionOperation
        {
            get { return m_ctrlInjection; }
        }

        #endregion
    }

    #region IDbSignalAutoDetectInjectionCommand Interface

    public interface IDbSignalAutoDetectInjectionCommand
    {
        ISerializedCommand CreateStartDetectionCommand();
        ISerializedCommand CreateAbortDetectionCommand();
    }

    #endregion

    #region ISignalAutoDetectFactory Interface

    public interface ISignalAutoDetectFactory
    {
        ITASignalAutoDetect CreateTASignalAutoDetect(IDbObjectID testAppContext);
    }

    #endregion
}
