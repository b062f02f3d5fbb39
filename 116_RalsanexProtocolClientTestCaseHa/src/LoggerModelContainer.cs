/*
 * Sets up and tears down the logger part of a model container. On initialize it creates four
 * database object controllers, each under a fixed name. It then gives an injected polymorphic
 * formatter one binary and one text formatter for each of eight log event container types.
 * Uninitialize drops the controllers and unregisters those same eight types. The explicit
 * ILoggerModelBrowser members return the controllers and look up object IDs by the same names, so
 * they return null until initialize has run and again after uninitialize.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using LogTestStartedEventContainer = Ralsanex.Protocol.Application.ModelServices.LogTestStartedEventContainer;
using LogTestStartedEventContainerTextFormatter = Ralsanex.Protocol.Application.ModelServices.LogTestStartedEventContainerTextFormatter;
using LogTestStartedEventContainerBinaryFormatter = Ralsanex.Protocol.Application.ModelServices.LogTestStartedEventContainerBinaryFormatter;


namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public sealed class LoggerModelContainer : ApplicationCoreModelContainer, ILoggerModelContainer
    {
        //
        // constants
        //

        private const string m_dbLoggerSettingsName = "DbLoggerSettings";
        /// <summary>
        /// Each name is used twice: once to create its controller in OnModelContainerInitialize and
        /// once by the matching ID property through GetObjectID. Renaming a constant therefore
        /// changes both places together.
        /// </summary>
        private const string m_dbLoggerStatisticName = "DbLoggerStatistic";
        private const string m_dbLoggerRangeName = "DbLoggerRange";
        private const string m_dbLoggerName = "DbLogger";

        //
        // fields
        //

        private IDbLoggerCtrl m_dbLoggerCtrl;
        /// <summary>
        /// These stay null until OnModelContainerInitialize assigns them, and they are set back to
        /// null in OnModelContainerUninitialize. The browser getters return them unchanged.
        /// </summary>
        private IDbLoggerRangeCtrl m_dbLoggerRangeCtrl;
        private IDbLoggerSettingsCtrl m_dbLoggerSettingsCtrl;
        private IDbLoggerStatisticCtrl m_dbLoggerStatisticCtrl;

        /// <summary>
        /// Only the three-argument constructor assigns this. Both lifecycle hooks call into it, so
        /// they need an instance built that way. Registrations go to the instance that was passed
        /// in.
        /// </summary>
        private readonly IPolymorphicFormatter m_polymorphicFormatter;

        //
        // constructor(s) & destructor
        //

        public LoggerModelContainer()
        {
        }

        /// <summary>
        /// organizationID and processorFactory are handed straight to the base container. Only the
        /// formatter is kept here.
        /// </summary>
        public LoggerModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory processorFactory, IPolymorphicFormatter polymorphicFormatter)
            : base(organizationID, processorFactory)
        {
            m_polymorphicFormatter = polymorphicFormatter;
        }

        //
        // methods
        //

        protected override void OnModelContainerInitialize()
        {
            // Each call gives the controller interface, the entity interface and the concrete
            // type. Only the settings controller is created as Persistable; the other three use
            // None.
            m_dbLoggerCtrl = CreateDbObjectController<IDbLoggerCtrl, IDbLogger, DbLogger>(m_dbLoggerName, DbObjectPersistencyDescription.None);
            m_dbLoggerRangeCtrl = CreateDbObjectController<IDbLoggerRangeCtrl, IDbLoggerRange, DbLoggerRange>(m_dbLoggerRangeName, DbObjectPersistencyDescription.None);
            m_dbLoggerSettingsCtrl = CreateDbObjectController<IDbLoggerSettingsCtrl, IDbLoggerSettings, DbLoggerSettings>(m_dbLoggerSettingsName, DbObjectPersistencyDescription.Persistable);
            m_dbLoggerStatisticCtrl = CreateDbObjectController<IDbLoggerStatisticCtrl, IDbLoggerStatistic, DbLoggerStatistic>(m_dbLoggerStatisticName, DbObjectPersistencyDescription.None);

            //Register log event container formatters.
            var primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            // One binary factory and one text factory are shared by all eight formatter pairs
            // below.
            var primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            // Each call binds one container type to a binary formatter and a text formatter. Every
            // type registered here is unregistered in OnModelContainerUninitialize, so adding a
            // type means adding a line in both methods.
            m_polymorphicFormatter.RegisterFormatters(typeof(LogAlarmEventContainer), 
                                                        new LogAlarmEventContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                                        new LogAlarmEventContainerTextFormatter(primitiveTextFormatterFactory));

            m_polymorphicFormatter.RegisterFormatters(typeof(LogCounterEventContainer),
                                                        new LogCounterEventContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                                        new LogCounterEventContainerTextFormatter(primitiveTextFormatterFactory));

            m_polymorphicFormatter.RegisterFormatters(typeof(LogPowerFailureEventContainer),
                                                        new LogPowerFailureEventContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                                        new LogPowerFailureEventContainerTextFormatter(primitiveTextFormatterFactory));

            m_polymorphicFormatter.RegisterFormatters(typeof(LogTestStoppedEventContainer),
                                                        new LogTestStoppedEventContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                                        new LogTestStoppedEventContainerTextFormatter(primitiveTextFormatterFactory));

            m_polymorphicFormatter.RegisterFormatters(typeof(LogSdtEventContainer),
                                                        new LogSdtEventContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                                        new LogSdtEventContainerTextFormatter(primitiveTextFormatterFactory));

            m_polymorphicFormatter.RegisterFormatters(typeof(LogEventContainer),
                                                        new LogEventContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                                        new LogEventContainerTextFormatter(primitiveTextFormatterFactory));

            // LogTestStartedEventContainer and its two formatters resolve through the using
            // aliases at the top of the file to the ModelServices namespace.
            m_polymorphicFormatter.RegisterFormatters(typeof(LogTestStartedEventContainer),
                                                        new LogTestStartedEventContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                                        new LogTestStartedEventContainerTextFormatter(primitiveTextFormatterFactory));

            m_polymorphicFormatter.RegisterFormatters(typeof(LogRateThresholdCrossedEventContainer),
                                                        new LogRateThresholdCrossedEventContainerBinaryFormatter(primitiveBinaryFormatterFactory),
                                                        new LogRateThresholdCrossedEventContainerTextFormatter(primitiveTextFormatterFactory));
        }

        /// <summary>
        /// Undoes OnModelContainerInitialize, unregistering the same eight container types that
        /// were registered there.
        /// </summary>
        protected override void OnModelContainerUninitialize()
        {
            // After these assignments the controller getters on ILoggerModelBrowser return null
            // until the container is initialized again.
            m_dbLoggerCtrl = null;
            m_dbLoggerRangeCtrl = null;
            m_dbLoggerSettingsCtrl = null;
            m_dbLoggerStatisticCtrl = null;

            // The order matches the registration order, although each type is unregistered by
            // itself.
            m_polymorphicFormatter.UnregisterFormatters(typeof(LogAlarmEventContainer));
            m_polymorphicFormatter.UnregisterFormatters(typeof(LogCounterEventContainer));
            m_polymorphicFormatter.UnregisterFormatters(typeof(LogPowerFailureEventContainer));
            m_polymorphicFormatter.UnregisterFormatters(typeof(LogTestStoppedEventContainer));
            m_polymorphicFormatter.UnregisterFormatters(typeof(LogSdtEventContainer));
            m_polymorphicFormatter.UnregisterFormatters(typeof(LogEventContainer));
            m_polymorphicFormatter.UnregisterFormatters(typeof(LogTestStartedEventContainer));
            m_polymorphicFormatter.UnregisterFormatters(typeof(LogRateThresholdCrossedEventContainer));
        }

        //
        // explicit interface members
        //

        IDbLoggerCtrl ILoggerModelBrowser.DbLoggerCtrl
        {
            get { return m_dbLoggerCtrl; }
        }

        IDbLoggerRangeCtrl ILoggerModelBrowser.DbLoggerRangeCtrl
        {
            get { return m_dbLoggerRangeCtrl; }
        }

        IDbLoggerSettingsCtrl ILoggerModelBrowser.DbLoggerSettingsCtrl
        {
            get { return m_dbLoggerSettingsCtrl; }
        }

        IDbLoggerStatisticCtrl ILoggerModelBrowser.DbLoggerStatisticCtrl
        {
            get { return m_dbLoggerStatisticCtrl; }
        }

        IDbObjectID ILoggerModelBrowser.DbLoggerSettingsID
        {
            // The ID is looked up by name on every read and is not cached. It uses the same
            // constant that was used to create the settings controller.
            get { return GetObjectID(m_dbLoggerSettingsName); }
        }

        IDbObjectID ILoggerModelBrowser.DbLoggerStatisticID
        {
            // Looked up by name on each read, like the other ID properties.
            get { return GetObjectID(m_dbLoggerStatisticName); }
        }

        IDbObjectID ILoggerModelBrowser.DbLoggerRangeID
        {
            get { return GetObjectID(m_dbLoggerRangeName); }
        }

        IDbObjectID ILoggerModelBrowser.DbLoggerID
        {
            get { return GetObjectID(m_dbLoggerName); }
        }

        /// <summary>
        /// Exposes the logger controller through its dependencies-controller interface instead of
        /// as IDbLoggerCtrl.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbLoggerCtrlDependenciesProvider> ILoggerModelBrowser.DbLoggerCtrlDependenciesProvider
        {
            // An explicit reference cast: it yields null while m_dbLoggerCtrl is null and throws
            // InvalidCastException if the controller does not implement this interface.
            get { return (IDbModelProcessorDependenciesController<IDbLoggerCtrlDependenciesProvider>)m_dbLoggerCtrl; }
        }
    }
}
