/*
 * Sets up and runs one test application that owns the database objects for test operation, test
 * activation, error injection, alarm statistics and logging. The constructor turns fixed name
 * strings into object IDs and registers binary and text formatters for each. Some IDs also get a
 * C# object, while the others get formatters only. It then sets each ID's category, builds the
 * controllers that act on those objects, and registers shared serializers, alarm translations and
 * two services. After that, PostUpdateValue, the ITATestCaseHandlerFwk start/stop calls and the
 * whiteboard store/retrieve pair copy values from the C# objects into the objects reached through
 * IObjectProvider. Dispose removes the serializer and translation registrations.
 */
using System;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Implements ITATestCaseHandler and ITATestCaseHandlerFwk mostly through explicit members, so
    /// those IDs and controllers can be reached only through the interface types. The exception is
    /// GlobalAlarmErrorStatisticID, which is public. The IBrowser side is served by the
    /// DoStoreCommonData/DoRetrieveCommonData overrides and the nested whiteboard key.
    /// </summary>
    public class TATestCaseHandler : TestApplication, ITATestCaseHandlerFwk, ITATestCaseHandler, IBrowser
    {
        #region Factory naming convention ID
        /// <summary>
        /// Each string is passed once to CreateObjectIDFor in the constructor, so changing a string
        /// changes which object ID that member refers to. TestChronometerIDString maps to
        /// "Statistic", not to a chronometer-named string.
        /// </summary>
        private const String TestOperationIDString = "Operation";
        private const String TestActivationIDString = "Activation";
        private const String TestChronometerIDString = "Statistic";
        private const String CentralizedErrorInjectionIDString = "CentralizedErrorInjection";
        /// <summary>
        /// The C# global alarm statistic uses a name distinct from
        /// GlobalAlarmErrorStatisticCppIDString, so the C# object and the Cpp object get two
        /// separate IDs with separate formatters.
        /// </summary>
        private const String GlobalAlarmErrorStatisticIDString = "GlobalAlarmErrorStatisticCsharp";
        private const String ExpertModeInjectionIDString = "ExpertModeInjection";
        private const String ExpertModeStatisticIDString = "ExpertModeStatistic";

        /// <summary>
        /// The "Local" names are kept apart from the "Logger"/"LoggerDelta" names below, so the C#
        /// logger objects and the Cpp logger objects never share an ID.
        /// </summary>
        private const String DbTestLoggerIDString = "LocalLogger";
        private const String DbTestLoggerDeltaIDString = "LocalLoggerDelta";
        private const String DbPowerUpRestoreConfigurationIDString = "PowerUpRestoreConfiguration";

        // Cpp variable
        private const String DbTestTimerInjectionIDString = "TestTimerInjection";
        /// <summary>
        /// Names in this group only ever get formatter attributes in the constructor; no C# object
        /// instance is constructed for them in this class.
        /// </summary>
        private const String DbTestInjectIDString = "Injection";
        private const String DbTestConfigurationIDString = "Configuration";
        private const String GlobalAlarmErrorStatisticCppIDString = "GlobalAlarmErrorStatistic";
        private const String DbTestLoggerCppIDString = "Logger";
        private const String DbTestLoggerDeltaCppIDString = "LoggerDelta";
        private const String DbPowerUpAndRestoreStatisticsCppIDString = "PowerUpAndRestoreStatistics";
        #endregion

        #region Normal variable
        /// <summary>
        /// Every ID field is readonly and set exactly once in the constructor, before any
        /// formatter, object or controller that takes it is created.
        /// </summary>
        private readonly IDbObjectID m_testOperationID;
        private readonly IDbObjectID m_testActivationID;
        private readonly IDbObjectID m_testChronometerID;
        private readonly IDbObjectID m_centralizedErrorInjectionID;
        private readonly IDbObjectID m_dbTestTimerInjectionID;
        private readonly IDbObjectID m_dbTestInjectID;
        private readonly IDbObjectID m_dbTestConfigurationID;
        private readonly IDbObjectID m_expertModeInjectionID;
        private readonly IDbObjectID m_expertModeStatisticID;
        private readonly IDbObjectID m_globalAlarmErrorStatisticID;

        // Cpp variable
        private readonly IDbObjectID m_globalAlarmErrorStatisticCppID;
        private readonly IDbObjectID m_dbTestLoggerCppID;
        private readonly IDbObjectID m_dbTestLoggerDeltaCppID;

        /// <summary>
        /// m_dbTestLoggerID and m_dbTestLoggerDeltaID belong to the C# TestLogger and
        /// TestLoggerDelta objects, while the two Cpp logger IDs above have attributes only.
        /// </summary>
        private readonly IDbObjectID m_dbTestLoggerID;
        private readonly IDbObjectID m_dbTestLoggerDeltaID;
        /// <summary>
        /// The PowerUpAndRestoreStatistics ID gets attributes and a category but no controller
        /// here; it is exposed through ITATestCaseHandler.PowerUpAndRestoreStatisticsID.
        /// </summary>
        private readonly IDbObjectID m_dbPowerUpAndRestoreStatisticsCppID;
        private readonly IDbObjectID m_dbPowerUpRestoreConfigurationID;

        // C# instance to manipulate object
        // -> Control
        private readonly TestOperationCtrl m_testOperationCtrl;
        /// <summary>
        /// The proxied interface is what ITATestCaseHandler hands out. Calls inside this class,
        /// such as the start/stop sync calls, go to the concrete instance in the field above.
        /// </summary>
        private readonly ITestOperationCtrl m_testOperationCtrlProxied;

        private readonly TestActivationCtrl m_testActivationCtrl;
        /// <summary>
        /// The concrete TestActivationCtrl is also registered as the
        /// IStartStopNotificationRegistrer service without its proxy, and PostUpdateValue calls
        /// UpdateStatesAndValues on it directly.
        /// </summary>
        private readonly ITestActivationCtrl m_testActivationCtrlProxied;

        private readonly CentralizedErrorInjectionCtrl m_centralizedErrorInjectionCtrl;
        private readonly ICentralizedErrorInjectionCtrl m_centralizedErrorInjectionCtrlProxied;

        /// <summary>
        /// Not proxied and not returned by any property; in this class it is used only by the start
        /// and stop sync methods.
        /// </summary>
        private readonly GlobalAlarmErrorStatisticCtrl m_globalAlarmErrorStatisticCtrl;
        /// <summary>
        /// These two controllers are kept only as proxies; their concrete instances live as locals
        /// in the constructor.
        /// </summary>
        private readonly IDbExpertModeInjectionCtrl m_expertModeInjectionCtrl;
        private readonly IDbPowerUpRestoreConfigurationCtrl m_powerUpRestoreConfigurationCtrl;
        // Specify
        private readonly ProcessorTestLogger m_testLoggerProcessor;

        // Support with Cpp
        private readonly IDbTestTimerInjectionCtrl m_dbTestTimerInjectionCtrl;
        /// <summary>
        /// These controllers for Cpp-only objects are built on the shared IDbCommander and passed
        /// into TestOperationCtrl and TestActivationCtrl rather than exposed directly.
        /// </summary>
        private readonly IDbTestInjectCtrl m_dbTestInjectCtrl;
        private readonly IDbTestConfigCtrl m_dbTestConfigCtrl;

        // -> Object
        private readonly TestOperation m_testOperationObject;
        /// <summary>
        /// Each object here is created with new in the constructor and wrapped in an
        /// AttributedDbObject. PostUpdateValue and RunningStatus read m_testActivationObject and
        /// m_testOperationObject directly.
        /// </summary>
        private readonly TestActivation m_testActivationObject;
        private readonly CentralizedErrorInjection m_centralizedErrorInjectionObject;
        private readonly GlobalAlarmErrorStatistic m_globalAlarmErrorStatisticObject;
        
        private readonly TestLogger m_testLoggerObject;
        private readonly TestLoggerDelta m_testLoggerDeltaObject;

        /// <summary>
        /// Passed to the base constructor as the application name.
        /// </summary>
        public static String Name = "TA_TestCaseHandler";
        #endregion

        /// <summary>
        /// Construction order matters: IDs first, then formatter registration, then C# objects,
        /// serializers, translations, categories and controllers, and services last. Each later
        /// step takes the IDs, wrappers or controllers made by an earlier one. The work context's
        /// services must supply IDbCommander, IPolymorphicFormatter and
        /// IAlarmErrorEnumTranslationService. testPortal is used only to build TestOperationCtrl.
        /// </summary>
        public TATestCaseHandler(ICtrlTestPortal testPortal, IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Input)
        {
            // A single commander is shared by every Db*Ctrl created further down.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            // CreateObjectIDFor comes from the base class; each call takes one naming constant
            // from the region above.
            m_testOperationID = CreateObjectIDFor(TestOperationIDString);
            m_testActivationID = CreateObjectIDFor(TestActivationIDString);
            m_testChronometerID = CreateObjectIDFor(TestChronometerIDString);
            m_centralizedErrorInjectionID = CreateObjectIDFor(CentralizedErrorInjectionIDString);
            m_dbTestInjectID = CreateObjectIDFor(DbTestInjectIDString); // Cpp variable
            m_dbTestTimerInjectionID = CreateObjectIDFor(DbTestTimerInjectionIDString);
            m_dbTestConfigurationID = CreateObjectIDFor(DbTestConfigurationIDString);
            m_globalAlarmErrorStatisticID = CreateObjectIDFor(GlobalAlarmErrorStatisticIDString);
            m_globalAlarmErrorStatisticCppID = CreateObjectIDFor(GlobalAlarmErrorStatisticCppIDString);
            m_dbTestLoggerCppID = CreateObjectIDFor(DbTestLoggerCppIDString);
            m_expertModeInjectionID = CreateObjectIDFor(ExpertModeInjectionIDString);
            m_expertModeStatisticID = CreateObjectIDFor(ExpertModeStatisticIDString);
            m_dbPowerUpRestoreConfigurationID = CreateObjectIDFor(DbPowerUpRestoreConfigurationIDString);
            m_dbTestLoggerDeltaCppID = CreateObjectIDFor(DbTestLoggerDeltaCppIDString);

            m_dbTestLoggerID = CreateObjectIDFor(DbTestLoggerIDString);
            m_dbTestLoggerDeltaID = CreateObjectIDFor(DbTestLoggerDeltaIDString);
            m_dbPowerUpAndRestoreStatisticsCppID = CreateObjectIDFor(DbPowerUpAndRestoreStatisticsCppIDString);

            // One pair of primitive factories serves every formatter built in the constructor;
            // RegisterPolymorphicSerializers creates its own pair.
            IPrimitiveBinaryFormatterFactory binaryPrimitiveFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textPrimitiveFormatterFactory = new PrimitiveTextFormatterFactory();

            #region Only for object CPP
            // Register basic attributes so we can compare states afterwards
            RegisterObjectAttributes(new DbObjectAttributes(m_testChronometerID, new DbObjectFormatterPair(
                new DbTestChronometerBinaryFormatter(binaryPrimitiveFormatterFactory, m_testChronometerID),
                new DbTestChronometerTextFormatter(textPrimitiveFormatterFactory))));

            // Each block pairs a binary formatter, which is given the object's ID, with a text
            // formatter, which is not. RegisterObjectAttributes receives no object instance,
            // unlike the RegisterObject calls further down.
            RegisterObjectAttributes(new DbObjectAttributes(m_dbTestInjectID, new DbObjectFormatterPair(
                new DbTestInjectBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbTestInjectID),
                new DbTestInjectTextFormatter(textPrimitiveFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_dbTestTimerInjectionID, new DbObjectFormatterPair(
                new DbTestTimerInjectionBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbTestTimerInjectionID),
                new DbTestTimerInjectionTextFormatter(textPrimitiveFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_dbTestConfigurationID, new DbObjectFormatterPair(
                new DbTestConfigBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbTestConfigurationID),
                new DbTestConfigTextFormatter(textPrimitiveFormatterFactory))));

            // Uses Cpp-specific formatter classes, separate from the GlobalAlarmErrorStatistic
            // formatters registered for the C# object.
            RegisterObjectAttributes(new DbObjectAttributes(m_globalAlarmErrorStatisticCppID, new DbObjectFormatterPair(
                new DbGlobalAlarmErrorStatisticCppBinaryFormatter(binaryPrimitiveFormatterFactory, m_globalAlarmErrorStatisticCppID),
                new DbGlobalAlarmErrorStatisticCppTextFormatter(textPrimitiveFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_dbTestLoggerCppID, new DbObjectFormatterPair(
                new DbTestLoggerCppBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbTestLoggerCppID),
                new DbTestLoggerCppTextFormatter(textPrimitiveFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_dbTestLoggerDeltaCppID, new DbObjectFormatterPair(
                new DbTestLoggerDeltaCppBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbTestLoggerDeltaCppID),
                new DbTestLoggerDeltaCppTextFormatter(textPrimitiveFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_expertModeInjectionID, new DbObjectFormatterPair(
                new DbExpertModeInjectionBinaryFormatter(binaryPrimitiveFormatterFactory, m_expertModeInjectionID),
                new DbExpertModeInjectionTextFormatter(textPrimitiveFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_expertModeStatisticID, new DbObjectFormatterPair(
                new DbExpertModeStatisticBinaryFormatter(binaryPrimitiveFormatterFactory, m_expertModeStatisticID),
                new DbExpertModeStatisticTextFormatter(textPrimitiveFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_dbPowerUpAndRestoreStatisticsCppID, new DbObjectFormatterPair(
                new DbPowerUpAndRestoreStatisticsCppBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbPowerUpAndRestoreStatisticsCppID),
                new DbPowerUpAndRestoreStatisticsCppTextFormatter(textPrimitiveFormatterFactory))));

            // The matching controller is created near the end of the constructor and exposed
            // through ITATestCaseHandler.PowerUpRestoreConfigurationCtrl.
            RegisterObjectAttributes(new DbObjectAttributes(m_dbPowerUpRestoreConfigurationID, new DbObjectFormatterPair(
                new DbPowerUpRestoreConfigurationBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbPowerUpRestoreConfigurationID),
                new DbPowerUpRestoreConfigurationTextFormatter(textPrimitiveFormatterFactory))));
            #endregion

            // object available in C# and C++ (link by shared memory)

            #region Object C++ and C#
            TestOperationBinaryFormatter testOperationBinaryFormatter = new TestOperationBinaryFormatter(binaryPrimitiveFormatterFactory, m_testOperationID);
            TestOperationTextFormatter testOperationTextFormater = new TestOperationTextFormatter(textPrimitiveFormatterFactory);
            // The field and the AttributedDbObject are built from the same TestOperation instance.
            // The wrapper local is kept so it can be passed to TestOperationCtrl later.
            m_testOperationObject = new TestOperation();
            AttributedDbObject attributedDbObjectTestOperation = new AttributedDbObject(m_testOperationObject,
                new DbObjectAttributes(m_testOperationID,
                new DbObjectFormatterPair(
                testOperationBinaryFormatter,
                testOperationTextFormater)));
            // RegisterObject registers the wrapper, which holds both the instance and its
            // formatter attributes.
            RegisterObject(attributedDbObjectTestOperation);

            TestActivationBinaryFormatter testActivationBinaryFormatter = new TestActivationBinaryFormatter(binaryPrimitiveFormatterFactory, m_testActivationID);
            TestActivationTextFormatter testActivationTextFormater = new TestActivationTextFormatter(textPrimitiveFormatterFactory);
            // The same pattern as for TestOperation. The wrapper is later given to
            // TestActivationCtrl.
            m_testActivationObject = new TestActivation();
            AttributedDbObject attributedDbObjectTestActivation = new AttributedDbObject(m_testActivationObject,
                new DbObjectAttributes(m_testActivationID,
                new DbObjectFormatterPair(
                testActivationBinaryFormatter,
                testActivationTextFormater)));
            RegisterObject(attributedDbObjectTestActivation);

            CentralizedErrorInjectionBinaryFormatter centralizedErrorInjectionBinaryFormatter = new CentralizedErrorInjectionBinaryFormatter(binaryPrimitiveFormatterFactory, m_centralizedErrorInjectionID);
            CentralizedErrorInjectionTextFormatter centralizedErrorInjectionTextFormatter = new CentralizedErrorInjectionTextFormatter(textPrimitiveFormatterFactory);
            // The same pattern again. Its wrapper is later passed to
            // CentralizedErrorInjectionCtrl.
            m_centralizedErrorInjectionObject = new CentralizedErrorInjection();
            AttributedDbObject attributedDbObjectCentralizedErrorInjection = new AttributedDbObject(m_centralizedErrorInjectionObject,
                new DbObjectAttributes(m_centralizedErrorInjectionID,
                new DbObjectFormatterPair(
                centralizedErrorInjectionBinaryFormatter,
                centralizedErrorInjectionTextFormatter)));
            RegisterObject(attributedDbObjectCentralizedErrorInjection);

            // Uses m_dbTestLoggerID, the "LocalLogger" ID, not the Cpp logger ID.
            TestLoggerBinaryFormatter testLoggerBinaryFormatter = new TestLoggerBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbTestLoggerID);
            TestLoggerTextFormatter testLoggerTextFormatter = new TestLoggerTextFormatter(textPrimitiveFormatterFactory);
            m_testLoggerObject = new TestLogger();
            AttributedDbObject attributedDbObjectTestLogger = new AttributedDbObject(m_testLoggerObject,
                new DbObjectAttributes(m_dbTestLoggerID,
                new DbObjectFormatterPair(
                testLoggerBinaryFormatter,
                testLoggerTextFormatter)));
            RegisterObject(attributedDbObjectTestLogger);

            // The binary formatter gets the C# statistic ID; the Cpp statistic ID is paired with
            // this object only later, in GlobalAlarmErrorStatisticCtrl.
            GlobalAlarmErrorStatisticBinaryFormatter globalAlarmEorrStatisticBinaryFormatter = new GlobalAlarmErrorStatisticBinaryFormatter(binaryPrimitiveFormatterFactory, m_globalAlarmErrorStatisticID);
            GlobalAlarmErrorStatisticTextFormatter globalAlarmErrorStatisticTextFormatter = new GlobalAlarmErrorStatisticTextFormatter(textPrimitiveFormatterFactory);
            m_globalAlarmErrorStatisticObject = new GlobalAlarmErrorStatistic();
            AttributedDbObject attributedDbObjectGlobalAlarmErrorStatistic = new AttributedDbObject(m_globalAlarmErrorStatisticObject,
                new DbObjectAttributes(m_globalAlarmErrorStatisticID,
                new DbObjectFormatterPair(
                globalAlarmEorrStatisticBinaryFormatter,
                globalAlarmErrorStatisticTextFormatter)));
            RegisterObject(attributedDbObjectGlobalAlarmErrorStatistic);

            TestLoggerDeltaBinaryFormatter testLoggerDeltaBinaryFormatter = new TestLoggerDeltaBinaryFormatter(binaryPrimitiveFormatterFactory, m_dbTestLoggerDeltaID);
            TestLoggerDeltaTextFormatter testLoggerDeltaTextFormatter = new TestLoggerDeltaTextFormatter(textPrimitiveFormatterFactory);
            // This delta object is also passed to m_testLoggerProcessor together with both delta
            // IDs.
            m_testLoggerDeltaObject = new TestLoggerDelta();
            AttributedDbObject attributedDbObjectTestLoggerDelta = new AttributedDbObject(m_testLoggerDeltaObject,
                new DbObjectAttributes(m_dbTestLoggerDeltaID,
                new DbObjectFormatterPair(
                testLoggerDeltaBinaryFormatter,
                testLoggerDeltaTextFormatter)));
            RegisterObject(attributedDbObjectTestLoggerDelta);

            // Register polymorphic serializer
            RegisterPolymorphicSerializers();
            #endregion

            // Create the translation of error and alarm for log
            CreateErrorsAndAlarmsTranslations();

            // Add object into specific category (for example for Reporting, save and load option)
            SetObjectCategory(m_testOperationID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            // Each container sets object type, save/load capability and reporting capability. In
            // this group every Inject object is saved and reported, and every Stats object is
            // reported but not saved. For example, m_testChronometerID gets Stats, Exclude,
            // Include.
            SetObjectCategory(m_testActivationID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_testChronometerID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_centralizedErrorInjectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_globalAlarmErrorStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_expertModeInjectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_expertModeStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            // Only for object CPP, do not save & load on file
            SetObjectCategory(m_dbTestInjectID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            SetObjectCategory(m_dbTestTimerInjectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            SetObjectCategory(m_dbTestConfigurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            SetObjectCategory(m_globalAlarmErrorStatisticCppID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            // The only Cpp-only ID in this group that is included in reporting; it is still
            // excluded from save/load.
            SetObjectCategory(m_dbPowerUpAndRestoreStatisticsCppID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_dbPowerUpRestoreConfigurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            SetObjectCategory(m_dbTestLoggerCppID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            SetObjectCategory(m_dbTestLoggerDeltaCppID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            // Both C# logger objects are excluded from save/load and from reporting.
            SetObjectCategory(m_dbTestLoggerID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            SetObjectCategory(m_dbTestLoggerDeltaID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));

            // Control creation
            // Only C++ classe
            m_dbTestInjectCtrl = new DbTestInjectCtrl(dbCommander, m_dbTestInjectID);
            // These Cpp-side controllers must exist before the two lines below, which take them as
            // arguments.
            m_dbTestTimerInjectionCtrl = new DbTestTimerInjectionCtrl(dbCommander, m_dbTestTimerInjectionID);
            m_dbTestConfigCtrl = new DbTestConfigCtrl(dbCommander, m_dbTestConfigurationID);

            // The operation controller gets the Cpp configuration ID and controller, which pairs
            // operation state with the Cpp configuration object.
            m_testOperationCtrl = new TestOperationCtrl(attributedDbObjectTestOperation, m_dbTestConfigurationID, m_dbTestConfigCtrl, testPortal, workContext);
            m_testOperationCtrlProxied = CreateProxy<ITestOperationCtrl>(m_testOperationCtrl);

            // The activation controller gets both the inject object and the timer injection object
            // with their controllers.
            m_testActivationCtrl = new TestActivationCtrl(attributedDbObjectTestActivation, m_dbTestInjectID, m_dbTestInjectCtrl, m_dbTestTimerInjectionID, m_dbTestTimerInjectionCtrl, workContext);
            m_testActivationCtrlProxied = CreateProxy<ITestActivationCtrl>(m_testActivationCtrl);


            m_testLoggerProcessor = new ProcessorTestLogger(m_dbTestLoggerID, m_testLoggerObject, m_dbTestLoggerDeltaCppID, m_testLoggerDeltaObject, m_dbTestLoggerDeltaID, workContext);

            DbExpertModeInjectionCtrl expertModeInjectionCtrl = new DbExpertModeInjectionCtrl(dbCommander, m_expertModeInjectionID);
            // Only the proxy is stored; the concrete instance above is not kept.
            m_expertModeInjectionCtrl = CreateProxy<IDbExpertModeInjectionCtrl>(expertModeInjectionCtrl);

            DbPowerUpRestoreConfigurationCtrl powerUpRestoreConfigurationCtrl = new DbPowerUpRestoreConfigurationCtrl(dbCommander, m_dbPowerUpRestoreConfigurationID);
            m_powerUpRestoreConfigurationCtrl = CreateProxy<IDbPowerUpRestoreConfigurationCtrl>(powerUpRestoreConfigurationCtrl);

            // Takes only its wrapper and the work context, with no Cpp controller.
            m_centralizedErrorInjectionCtrl = new CentralizedErrorInjectionCtrl(attributedDbObjectCentralizedErrorInjection, workContext);
            m_centralizedErrorInjectionCtrlProxied = CreateProxy<ICentralizedErrorInjectionCtrl>(m_centralizedErrorInjectionCtrl);

            // Gets both the C# statistic ID and object and the Cpp statistic ID. Its start/stop
            // sync calls pair these two statistic objects.
            m_globalAlarmErrorStatisticCtrl = new GlobalAlarmErrorStatisticCtrl(m_globalAlarmErrorStatisticID, m_globalAlarmErrorStatisticObject, m_globalAlarmErrorStatisticCppID, workContext);

            // Both services are registered as concrete instances, not as the proxies returned
            // through ITATestCaseHandler, so callers going through the services skip the proxy.
            workContext.Services.RegisterService(m_centralizedErrorInjectionCtrl, typeof(ICentralizedErrorInjectionCtrlFwk));
            workContext.Services.RegisterService(m_testActivationCtrl, typeof(IStartStopNotificationRegistrer));
        }

        /// <summary>
        /// Undoes the serializer and alarm-translation registrations the constructor made on shared
        /// services, and does so before base.Dispose runs.
        /// </summary>
        public override void Dispose()
        {
            UnregisterPolymorphicSerializers();
            RemoveErrorsAndAlarmsTranslations();

            base.Dispose();
        }

        #region Function to manage create and destroy alarm and error events
        /// <summary>
        /// Registers a binary and text formatter pair with the shared IPolymorphicFormatter for
        /// seven log event container types: plain, alarm, counter, rate threshold crossed, power
        /// failure, Sdt and test stopped.
        /// </summary>
        private void RegisterPolymorphicSerializers()
        {
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            LogEventContainerBinaryFormatter logEventContainerBinaryFormatter = new LogEventContainerBinaryFormatter(primitiveBinaryFormatterFactory);
            LogEventContainerTextFormatter logEventContainerTextFormatter = new LogEventContainerTextFormatter(primitiveTextFormatterFactory);

            IPolymorphicFormatter polymorphicFormatter = WorkContext.Services.GetService<IPolymorphicFormatter>();
            polymorphicFormatter.RegisterFormatters(typeof(LogEventContainer), logEventContainerBinaryFormatter, logEventContainerTextFormatter);

            LogAlarmEventContainerBinaryFormatter logAlarmEventContainerBinaryFormatter = new LogAlarmEventContainerBinaryFormatter(primitiveBinaryFormatterFactory);
            LogAlarmEventContainerTextFormatter logAlarmEventContainerTextFormatter = new LogAlarmEventContainerTextFormatter(primitiveTextFormatterFactory);

            polymorphicFormatter.RegisterFormatters(typeof(LogAlarmEventContainer), logAlarmEventContainerBinaryFormatter, logAlarmEventContainerTextFormatter);

            LogCounterEventContainerBinaryFormatter logCounterEventContainerBinaryFormatter = new LogCounterEventContainerBinaryFormatter(primitiveBinaryFormatterFactory);
            LogCounterEventContainerTextFormatter logCounterEventContainerTextFormatter = new LogCounterEventContainerTextFormatter(primitiveTextFormatterFactory);

            polymorphicFormatter.RegisterFormatters(typeof(LogCounterEventContainer), logCounterEventContainerBinaryFormatter, logCounterEventContainerTextFormatter);

            LogRateThresholdCrossedEventContainerBinaryFormatter logRateThresholdCrossedEventContainerBinaryFormatter = new LogRateThresholdCrossedEventContainerBinaryFormatter(primitiveBinaryFormatterFactory);
            LogRateThresholdCrossedEventContainerTextFormatter logRateThresholdCrossedEventContainerTextFormatter = new LogRateThresholdCrossedEventContainerTextFormatter(primitiveTextFormatterFactory);

            polymorphicFormatter.RegisterFormatters(typeof(LogRateThresholdCrossedEventContainer), logRateThresholdCrossedEventContainerBinaryFormatter, logRateThresholdCrossedEventContainerTextFormatter);

            LogPowerFailureEventContainerBinaryFormatter logPowerFailureEventContainerBinaryFormatter = new LogPowerFailureEventContainerBinaryFormatter(primitiveBinaryFormatterFactory);
            LogPowerFailureEventContainerTextFormatter logPowerFailureEventContainerTextFormatter = new LogPowerFailureEventContainerTextFormatter(primitiveTextFormatterFactory);

            polymorphicFormatter.RegisterFormatters(typeof(LogPowerFailureEventContainer), logPowerFailureEventContainerBinaryFormatter, logPowerFailureEventContainerTextFormatter);

            LogSdtEventContainerBinaryFormatter logSdtEventContainerBinaryFormatter = new LogSdtEventContainerBinaryFormatter(primitiveBinaryFormatterFactory);
            LogSdtEventContainerTextFormatter logSdtEventContainerTextFormatter = new LogSdtEventContainerTextFormatter(primitiveTextFormatterFactory);

            polymorphicFormatter.RegisterFormatters(typeof(LogSdtEventContainer), logSdtEventContainerBinaryFormatter, logSdtEventContainerTextFormatter);

            LogTestStoppedEventContainerBinaryFormatter logTestStoppedEventContainerBinaryFormatter = new LogTestStoppedEventContainerBinaryFormatter(primitiveBinaryFormatterFactory);
            LogTestStoppedEventContainerTextFormatter logTestStoppedEventContainerTextFormatter = new LogTestStoppedEventContainerTextFormatter(primitiveTextFormatterFactory);

            polymorphicFormatter.RegisterFormatters(typeof(LogTestStoppedEventContainer), logTestStoppedEventContainerBinaryFormatter, logTestStoppedEventContainerTextFormatter);
        }
        /// <summary>
        /// Unregisters the same seven types; this list has to stay in step with
        /// RegisterPolymorphicSerializers, or a type is left registered after Dispose.
        /// </summary>
        private void UnregisterPolymorphicSerializers()
        {
            IPolymorphicFormatter polymorphicFormatter = WorkContext.Services.GetService<IPolymorphicFormatter>();
            polymorphicFormatter.UnregisterFormatters(typeof(LogEventContainer));
            polymorphicFormatter.UnregisterFormatters(typeof(LogAlarmEventContainer));
            polymorphicFormatter.UnregisterFormatters(typeof(LogCounterEventContainer));
            polymorphicFormatter.UnregisterFormatters(typeof(LogRateThresholdCrossedEventContainer));
            polymorphicFormatter.UnregisterFormatters(typeof(LogPowerFailureEventContainer));
            polymorphicFormatter.UnregisterFormatters(typeof(LogSdtEventContainer));
            polymorphicFormatter.UnregisterFormatters(typeof(LogTestStoppedEventContainer));
        }
        /// <summary>
        /// Registers the GlobalAlarmType enum with the alarm/error translation service.
        /// </summary>
        private void CreateErrorsAndAlarmsTranslations()
        {
            IAlarmErrorEnumTranslationService alarmTranslationService = WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();
            alarmTranslationService.RegisterAlarm<GlobalAlarmType>();
        }
        /// <summary>
        /// The counterpart of CreateErrorsAndAlarmsTranslations, called from Dispose.
        /// </summary>
        private void RemoveErrorsAndAlarmsTranslations()
        {
            IAlarmErrorEnumTranslationService alarmTranslationService = WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();
            alarmTranslationService.UnRegisterAlarm<GlobalAlarmType>();
        }
        #endregion

        /// <summary>
        /// Called by the base class as an override. It copies the C# activation and operation
        /// values outward and then resets the test status, in the order shown below.
        /// </summary>
        protected override void PostUpdateValue()
        {
            // Run start / stop / inject / test time
            WorkContext.Services.GetService<IPeriodicSaveService>().RestoreRunningStatus = m_testActivationObject.RunningStatus.Value;

            // Set the clock mode Time common
            SyncClockModeToCpp(m_testOperationObject.ClockMode.Value);

            // Propagate (write) into shared memory for test
            DbTestTimerInjection dbTestTimerInjection = (DbTestTimerInjection)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_dbTestTimerInjectionID);
            // The five delayed start/stop values are copied one to one. The Enable flags become
            // DurationStatus and StopTimeStatus, and the duration is cast to uint.
            dbTestTimerInjection.UserDefinedDurationInSeconds.Value = (uint)m_testActivationObject.DelayedStopDurationInSeconds.Value;
            dbTestTimerInjection.StopTimeInUTCSeconds.Value = m_testActivationObject.DelayedStopTimeInUTCSeconds.Value;
            dbTestTimerInjection.DurationStatus.Value = m_testActivationObject.DelayedStopDurationEnable.Value;
            dbTestTimerInjection.StopTimeStatus.Value = m_testActivationObject.DelayedStopTimeEnable.Value;
            dbTestTimerInjection.StartTimeInUTCSeconds.Value = m_testActivationObject.DelayedStartTimeInUTCSeconds.Value;
            // The edited object is handed back by ID with
            // DbSerializationConfiguration.WithoutStates, which is the step that carries the
            // assignments above to the stored object.
            WorkContext.Services.GetService<IObjectProvider>().UpdateCopy(m_dbTestTimerInjectionID, dbTestTimerInjection, DbSerializationConfiguration.WithoutStates);

            // Restore IDLE state
            m_testActivationObject.TestStatus.Value = TestStatus.Idle;
            // After TestStatus is forced to Idle, the concrete activation controller refreshes its
            // states and values from the object.
            m_testActivationCtrl.UpdateStatesAndValues();
        }

        /// <summary>
        /// Fetches the Cpp configuration object, sets only ClockMode and writes it back by ID. It
        /// is shared by PostUpdateValue and DoRetrieveCommonData.
        /// </summary>
        private void SyncClockModeToCpp(TestClockMode clockModeToApply)
        {
            // Propagate (write) into shared memory for test
            DbTestConfig dbTestConfig = (DbTestConfig)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_dbTestConfigurationID);
            dbTestConfig.ClockMode.Value = clockModeToApply;
            WorkContext.Services.GetService<IObjectProvider>().UpdateCopy(m_dbTestConfigurationID, dbTestConfig, DbSerializationConfiguration.WithoutStates);

        }

        #region ITATestCaseHandler implementation
        /// <summary>
        /// Each property returns the ID field created in the constructor, so repeated calls give
        /// the same ID instance.
        /// </summary>
        IDbObjectID ITATestCaseHandler.TestOperationID { get { return m_testOperationID; } }
        IDbObjectID ITATestCaseHandler.TestActivationID { get { return m_testActivationID; } }
        IDbObjectID ITATestCaseHandler.TestChronometerID { get { return m_testChronometerID; } }
        IDbObjectID ITATestCaseHandler.CentralizedErrorInjectionID { get { return m_centralizedErrorInjectionID; } }
        /// <summary>
        /// Returns the C# statistic ID; ITATestCaseHandlerFwk.GlobalAlarmErrorStatisticCppID
        /// returns the separate Cpp one.
        /// </summary>
        public IDbObjectID GlobalAlarmErrorStatisticID { get { return m_globalAlarmErrorStatisticID; } }
        IDbObjectID ITATestCaseHandler.ExpertModeInjectionID { get { return m_expertModeInjectionID; } }
        IDbObjectID ITATestCaseHandler.PowerUpRestoreConfigurationID { get { return m_dbPowerUpRestoreConfigurationID; } }
        IDbObjectID ITATestCaseHandler.ExpertModeStatisticID { get { return m_expertModeStatisticID; } }
        IDbObjectID ITATestCaseHandler.TestLoggerID { get { return m_dbTestLoggerID; } }
        IDbObjectID ITATestCaseHandler.TestLoggerDeltaID { get { return m_dbTestLoggerDeltaID; } }
        IDbObjectID ITATestCaseHandler.PowerUpAndRestoreStatisticsID { get { return m_dbPowerUpAndRestoreStatisticsCppID; } }

        /// <summary>
        /// The first three return the proxies built in the constructor. The fields behind the last
        /// two already hold proxies.
        /// </summary>
        ITestOperationCtrl ITATestCaseHandler.TestOperationCtrl { get { return m_testOperationCtrlProxied; } }
        ITestActivationCtrl ITATestCaseHandler.TestActivationCtrl { get { return m_testActivationCtrlProxied; } }
        ICentralizedErrorInjectionCtrl ITATestCaseHandler.CentralizedErrorInjectionCtrl { get { return m_centralizedErrorInjectionCtrlProxied; } }
        IDbExpertModeInjectionCtrl ITATestCaseHandler.ExpertModeInjectionCtrl { get { return m_expertModeInjectionCtrl; } }
        IDbPowerUpRestoreConfigurationCtrl ITATestCaseHandler.PowerUpRestoreConfigurationCtrl { get { return m_powerUpRestoreConfigurationCtrl; } }
        #endregion

        #region ITATestCaseHandlerFwk
        /// <summary>
        /// Returns the Cpp configuration ID, which has no C# object and no ITATestCaseHandler
        /// property.
        /// </summary>
        IDbObjectID ITATestCaseHandlerFwk.TestConfigurationID { get { return m_dbTestConfigurationID; } }
        IDbObjectID ITATestCaseHandlerFwk.GlobalAlarmErrorStatisticCppID { get { return m_globalAlarmErrorStatisticCppID; } }

        /// <summary>
        /// Starts syncing on the operation, activation and alarm-statistic controllers in that
        /// order, then attaches the logger processor to the Cpp logger delta objects.
        /// </summary>
        void ITATestCaseHandlerFwk.StartSyncTestOperationToCppObjects()
        {
            m_testOperationCtrl.StartSyncTestOperationToCppObjects();
            m_testActivationCtrl.StartSyncTestOperationToCppObjects();
            m_globalAlarmErrorStatisticCtrl.StartSyncTestOperationToCppObjects();
            m_testLoggerProcessor.RegisterToLoggerDeltaCppObjects();
        }
        /// <summary>
        /// Mirrors StartSyncTestOperationToCppObjects in the same order, detaching the logger
        /// processor last.
        /// </summary>
        void ITATestCaseHandlerFwk.StopSyncTestOperationToCppObjects()
        {
            m_testOperationCtrl.StopSyncTestOperationToCppObjects();
            m_testActivationCtrl.StopSyncTestOperationToCppObjects();
            m_globalAlarmErrorStatisticCtrl.StopSyncTestOperationToCppObjects();
            m_testLoggerProcessor.UnregisterFromLoggerDeltaCppObjects();
        }

        /// <summary>
        /// Reads the activation object's RunningStatus directly, the same value PostUpdateValue
        /// gives the periodic save service.
        /// </summary>
        bool ITATestCaseHandlerFwk.RunningStatus { get { return m_testActivationObject.RunningStatus.Value; } }
        #endregion

        #region Interface IBrowser implementation
        /// <summary>
        /// Any two instances of this key are equal, and its hash comes from the type, so each new
        /// TestCaseHandlerWhiteboardKey() finds the same whiteboard entry.
        /// </summary>
        public class TestCaseHandlerWhiteboardKey : IWhiteboardKey
        {
            #region IEquatable<IWhiteboardKey> Members
            public bool Equals(IWhiteboardKey other)
            {
                return other is TestCaseHandlerWhiteboardKey;
            }
            #endregion

            #region Object Overrides
            public override bool Equals(Object obj)
            {
                // The cast throws InvalidCastException for a non-key object; for null, the cast
                // gives null and Equals returns false.
                IWhiteboardKey key = (IWhiteboardKey)obj;
                return Equals(key);
            }

            public override int GetHashCode()
            {
                return typeof(TestCaseHandlerWhiteboardKey).GetHashCode();
            }
            #endregion
        }

        /// <summary>
        /// Reuses the container already stored under the key if one exists, otherwise creates one.
        /// It puts the current Cpp configuration object in slot 1 and stores the container back
        /// under the key.
        /// </summary>
        protected override void DoStoreCommonData(IWhiteboardService storageService)
        {
            IWhiteboardContainer<IDbTestConfig> container;
            if (storageService.ContainsKey(new TestCaseHandlerWhiteboardKey()))
            {
                container = (IWhiteboardContainer<IDbTestConfig>)storageService.RetrieveContainer(new TestCaseHandlerWhiteboardKey());
            }
            else
            {
                container = new WhiteboardContainer<IDbTestConfig>();
            }
            IDbTestConfig p_TestConfig = (IDbTestConfig)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_dbTestConfigurationID);
            // Instance index 1 is the same slot DoRetrieveCommonData reads.
            container.SetContainedDataForInstance(1, p_TestConfig);
            storageService.StoreContainer(new TestCaseHandlerWhiteboardKey(), container);
        }
        /// <summary>
        /// Does nothing when no container is stored. Otherwise it takes the stored clock mode from
        /// slot 1 and applies it only if the current configuration's AvailableList contains it. For
        /// example, a stored mode that the current list lacks is skipped, and the configuration is
        /// left unchanged.
        /// </summary>
        protected override void DoRetrieveCommonData(IWhiteboardService retrievalService)
        {
            if (retrievalService.ContainsKey(new TestCaseHandlerWhiteboardKey()))
            {
                IWhiteboardContainer<IDbTestConfig> container = (IWhiteboardContainer<IDbTestConfig>)retrievalService.RetrieveContainer(new TestCaseHandlerWhiteboardKey());
                IDbTestConfig p_TestConfig = container.RetrieveContainedDataForInstance(1);

                IDbTestConfig objTestConfiguration = (IDbTestConfig)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_dbTestConfigurationID);
                if (objTestConfiguration.ClockMode.AvailableList.Contains(p_TestConfig.ClockMode.Value))
                {
                    SyncClockModeToCpp(p_TestConfig.ClockMode.Value);
                }
            }
        }
        #endregion
    }
}
