/*
 * Builds and tears down the SONET/SDH database model for one organization. On initialization it
 * creates eight globalization and injection processors, registers binary and text formatters for
 * the high-order and low-order position container types on a shared polymorphic formatter, and
 * creates ten trace-label padding controllers plus one overhead settings controller, each under a
 * fixed name. Uninitialization drops those references and unregisters the two formatter types.
 * Public properties expose the processors as dependency controllers and look up object IDs by the
 * same fixed names. ManageInterface has to be assigned before initialization, because
 * initialization copies it into the globalization processor.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Class that will creates all the DBProcessors available for the Sonet/Sdh transports.
    /// </summary>
    public sealed class SonetSdhModelContainer : ApplicationCoreModelContainer,
        ISonetSdhModelContainer
    {
        #region Construction definitions

        /// <summary>
        /// The ten padding names serve twice: each is passed to CreateDbObjectController in
        /// OnModelContainerInitialize and to GetObjectID in the matching ID property, so renaming
        /// one changes both the created object and the ID lookup together.
        /// </summary>
        private const string m_dbHopTraceLabelPaddingSettingsTxName = "HopTraceLabelPaddingSettingsTx";
        private const string m_dbLopTraceLabelPaddingSettingsTxName = "LopTraceLabelPaddingSettingsTx";
        private const string m_dbHopTraceLabelPaddingSettingsRxName = "HopTraceLabelPaddingSettingsRx";
        private const string m_dbLopTraceLabelPaddingSettingsRxName = "LopTraceLabelPaddingSettingsRx";
        private const string m_dbRsTraceLabelPaddingSettingsTxName = "RsTraceLabelPaddingSettingsTx";
        private const string m_dbRsTraceLabelPaddingSettingsRxName = "RsTraceLabelPaddingSettingsRx";
        private const string m_dbHopTcmTraceLabelPaddingSettingsTxName = "HopTcmTraceLabelPaddingSettingsTx";
        private const string m_dbLopTcmTraceLabelPaddingSettingsTxName = "LopTcmTraceLabelPaddingSettingsTx";
        private const string m_dbHopTcmTraceLabelPaddingSettingsRxName = "HopTcmTraceLabelPaddingSettingsRx";
        private const string m_dbLopTcmTraceLabelPaddingSettingsRxName = "LopTcmTraceLabelPaddingSettingsRx";

        /// <summary>
        /// Name of the overhead settings object; unlike the padding controllers it is created with
        /// DbObjectPersistencyDescription.None.
        /// </summary>
        private const string m_dbOhSettingsName = "DbOhSettings";

        #endregion


        #region Sonet/Sdh globalization Db processors

        private IDbSonetSdhGlobalizationProcessor m_globalizationProcessor;

        private IDbGlobalRsInjectionProcessor m_globalRsInjectionProcessor;

        private IDbGlobalMsInjectionProcessor m_globalMsInjectionProcessor;

        private IDbGlobalHopInjectionProcessor m_globalHopInjectionProcessor;

        private IDbGlobalLopInjectionProcessor m_globalLopInjectionProcessor;

        private IDbGlobalLopTu3InjectionProcessor m_globalLopTu3InjectionProcessor;

        private IDbGlobalHopTcmInjectionProcessor m_globalHopTcmInjectionProcessor;

        private IDbGlobalLopTcmInjectionProcessor m_globalLopTcmInjectionProcessor;

        /// <summary>
        /// Assigned only by the three-argument constructor; initialization and uninitialization
        /// both call into it, so a container that will be initialized has to be built through that
        /// constructor.
        /// </summary>
        private readonly IPolymorphicFormatter m_polymorphicFormatter;

        private IDbOhSettingsProcessor m_dbOhOhSettingsProcessor;

        /// <summary>
        /// Records whether ManageInterface was ever assigned, so an explicit false can be told
        /// apart from the default false of m_manageInterface.
        /// </summary>
        private bool m_manageInterfaceSet;

        private bool m_manageInterface;

        public bool ManageInterface
        {
            get
            {
                // A read before any assignment goes to the guard with a false flag and the
                // ApplicationException given here, instead of quietly returning the default false.
                Guard.ThrowIfFalse(m_manageInterfaceSet, new ApplicationException("SonetSdhModelContainer should be telled if it should manage the interface. This property should be set in the Model container of the scenario manager that use the current model container"));
                return m_manageInterface;
            }
            set
            {
                m_manageInterface = value;
                // Any assignment, true or false, marks the value as set. The setter does not
                // forward the value to the globalization processor; only
                // OnModelContainerInitialize copies it, so an assignment made after initialization
                // does not reach an already created processor in this code.
                m_manageInterfaceSet = true;
            }
        }

        #endregion Sonet/Sdh globalization Db processors


        #region Construction

        /// <summary>
        /// Leaves m_polymorphicFormatter null and calls the base class without an organization or a
        /// factory.
        /// </summary>
        public SonetSdhModelContainer()
        {
        }

        /// <summary>
        /// The organization and processor factory go to the base container; the formatter is kept
        /// so formatters can be registered and unregistered during the life cycle.
        /// </summary>
        public SonetSdhModelContainer(OrganizationID organizationID,
                                   IDbObjectProcessorFactory factory, IPolymorphicFormatter polymorphicFormatter)
            : base(organizationID, factory)
        {
            m_polymorphicFormatter = polymorphicFormatter;
        }
        #endregion


        #region ModelContainer life cycle

        /// <summary>
        /// The processors are created first so the globalization processor exists before
        /// ManageInterface is pushed into it; formatter registration and controller creation follow
        /// and do not depend on the processors.
        /// </summary>
        protected override void OnModelContainerInitialize()
        {
            // Each call asks the base container to build a processor of the requested interface
            // type; the results stay null until this method runs and return to null in
            // OnModelContainerUninitialize.
            m_globalizationProcessor = CreateDbProcessor<IDbSonetSdhGlobalizationProcessor>();
            m_globalRsInjectionProcessor = CreateDbProcessor<IDbGlobalRsInjectionProcessor>();
            m_globalMsInjectionProcessor = CreateDbProcessor<IDbGlobalMsInjectionProcessor>();
            m_globalHopInjectionProcessor = CreateDbProcessor<IDbGlobalHopInjectionProcessor>();
            m_globalLopInjectionProcessor = CreateDbProcessor<IDbGlobalLopInjectionProcessor>();
            m_globalLopTu3InjectionProcessor = CreateDbProcessor<IDbGlobalLopTu3InjectionProcessor>();
            m_globalHopTcmInjectionProcessor = CreateDbProcessor<IDbGlobalHopTcmInjectionProcessor>();
            m_globalLopTcmInjectionProcessor = CreateDbProcessor<IDbGlobalLopTcmInjectionProcessor>();

            // Reads the field directly, not the guarded property, so if ManageInterface was never
            // assigned the processor receives false and no exception is raised.
            m_globalizationProcessor.ManageInterface = m_manageInterface;

            // One binary factory and one text factory are shared by the formatters of both
            // position container types.
            PrimitiveBinaryFormatterFactory binaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            PrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();

            // Formatters are registered under the container type; OnModelContainerUninitialize
            // unregisters by the same type, so the two lists must stay paired.
            m_polymorphicFormatter.RegisterFormatters(typeof(TFSonetSdhHoPositionContainer), 
                new TFSonetSdhHoPositionContainerBinaryFormatter(binaryFormatterFactory), 
                new TFSonetSdhHoPositionContainerTextFormatter(textFormatterFactory));
            m_polymorphicFormatter.RegisterFormatters(typeof(TFSonetSdhLoPositionContainer), 
                new TFSonetSdhLoPositionContainerBinaryFormatter(binaryFormatterFactory), 
                new TFSonetSdhLoPositionContainerTextFormatter(textFormatterFactory));

            // All ten padding controllers use the same three type arguments and
            // PersistableAndPortable and differ only by name; each is stored in an auto-property
            // whose setter is private, so only the life cycle methods assign it.
            RsTraceLabelPaddingSettingsTxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbRsTraceLabelPaddingSettingsTxName, DbObjectPersistencyDescription.PersistableAndPortable);

            HopTraceLabelPaddingSettingsTxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbHopTraceLabelPaddingSettingsTxName, DbObjectPersistencyDescription.PersistableAndPortable);

            LopTraceLabelPaddingSettingsTxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbLopTraceLabelPaddingSettingsTxName, DbObjectPersistencyDescription.PersistableAndPortable);

            RsTraceLabelPaddingSettingsRxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbRsTraceLabelPaddingSettingsRxName, DbObjectPersistencyDescription.PersistableAndPortable);

            HopTraceLabelPaddingSettingsRxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbHopTraceLabelPaddingSettingsRxName, DbObjectPersistencyDescription.PersistableAndPortable);

            LopTraceLabelPaddingSettingsRxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbLopTraceLabelPaddingSettingsRxName, DbObjectPersistencyDescription.PersistableAndPortable);

            HopTcmTraceLabelPaddingSettingsTxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbHopTcmTraceLabelPaddingSettingsTxName, DbObjectPersistencyDescription.PersistableAndPortable);

            LopTcmTraceLabelPaddingSettingsTxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbLopTcmTraceLabelPaddingSettingsTxName, DbObjectPersistencyDescription.PersistableAndPortable);

            HopTcmTraceLabelPaddingSettingsRxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbHopTcmTraceLabelPaddingSettingsRxName, DbObjectPersistencyDescription.PersistableAndPortable);

            LopTcmTraceLabelPaddingSettingsRxOperation =
                CreateDbObjectController
                    <IDbTracesLabelsPaddingSettingsCtrl, IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>
                    (m_dbLopTcmTraceLabelPaddingSettingsRxName, DbObjectPersistencyDescription.PersistableAndPortable);

            // The overhead settings controller is created with persistency None and kept in a
            // field typed as the processor interface, which OhSettingsProcessor returns.
            m_dbOhOhSettingsProcessor = CreateDbObjectController<IDbOhSettingsProcessor, IDbOhSettings, DbOhSettings>(
                m_dbOhSettingsName, DbObjectPersistencyDescription.None);
        }

        /// <summary>
        /// Mirrors OnModelContainerInitialize: processor and controller references are cleared and
        /// both formatter types are unregistered. The ManageInterface value and its set flag are
        /// left alone, so they carry over to a later initialization.
        /// </summary>
        protected override void OnModelContainerUninitialize()
        {
            m_globalizationProcessor = null;
            m_globalRsInjectionProcessor = null;
            m_globalMsInjectionProcessor = null;
            m_globalHopInjectionProcessor = null;
            m_globalLopInjectionProcessor = null;
            m_globalLopTu3InjectionProcessor = null;
            m_globalHopTcmInjectionProcessor = null;
            m_globalLopTcmInjectionProcessor = null;

            // Without these calls the two container types would stay registered on the shared
            // formatter after this container is uninitialized.
            m_polymorphicFormatter.UnregisterFormatters(typeof(TFSonetSdhHoPositionContainer));
            m_polymorphicFormatter.UnregisterFormatters(typeof(TFSonetSdhLoPositionContainer));

            // After this block every padding Operation property returns null until the next
            // initialization.
            RsTraceLabelPaddingSettingsTxOperation = null;
            HopTraceLabelPaddingSettingsTxOperation = null;
            LopTraceLabelPaddingSettingsTxOperation = null;

            RsTraceLabelPaddingSettingsRxOperation = null;
            HopTraceLabelPaddingSettingsRxOperation = null;
            LopTraceLabelPaddingSettingsRxOperation = null;

            HopTcmTraceLabelPaddingSettingsTxOperation = null;
            LopTcmTraceLabelPaddingSettingsTxOperation = null;

            HopTcmTraceLabelPaddingSettingsRxOperation = null;
            LopTcmTraceLabelPaddingSettingsRxOperation = null;

            m_dbOhOhSettingsProcessor = null;
        }

        #endregion ModelContainer life cycle


        #region Sonet/Sdh globalization Db processors

        /// <summary>
        /// The only provider that needs an explicit cast, because the field's declared type is the
        /// globalization processor interface; the cast raises InvalidCastException if the created
        /// object does not implement the controller interface, and yields null when the container
        /// is not initialized.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbSonetSdhGlobalizationDependenciesModelProvider> GlobalizationProcessorDependenciesProvider
        {
            get
            {
                return (IDbModelProcessorDependenciesController<IDbSonetSdhGlobalizationDependenciesModelProvider>)m_globalizationProcessor;
            }
        }

        /// <summary>
        /// Returns the stored processor through its controller interface without a cast; like the
        /// other providers it is null before initialization and after uninitialization.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalRsInjectionDependenciesModelProvider> GlobalRsInjectionProcessorDependenciesProvider
        {
            get
            {
                return m_globalRsInjectionProcessor;
            }
        }

        /// <summary>
        /// Same pattern as the RS provider, for the MS injection processor.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalMsInjectionDependenciesModelProvider> GlobalMsInjectionProcessorDependenciesProvider
        {
            get
            {
                return m_globalMsInjectionProcessor;
            }
        }

        /// <summary>
        /// Same pattern, for the high-order path injection processor.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalHopInjectionDependenciesModelProvider> GlobalHopInjectionProcessorDependenciesProvider
        {
            get
            {
                return m_globalHopInjectionProcessor;
            }
        }

        /// <summary>
        /// Same pattern, for the low-order path injection processor.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalLopInjectionDependenciesModelProvider> GlobalLopInjectionProcessorDependenciesProvider
        {
            get
            {
                return m_globalLopInjectionProcessor;
            }
        }

        /// <summary>
        /// Same pattern, for the low-order TCM injection processor.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalLopTcmInjectionDependenciesModelProvider> GlobalLopTcmInjectionProcessorDependenciesProvider
        {
            get
            {
                return m_globalLopTcmInjectionProcessor;
            }
        }
        #endregion Sonet/Sdh globalization Db processors

        #region Sonet/Sdh traces labels settings processors

        /// <summary>
        /// Looks the ID up on every read with the same name used to create
        /// RsTraceLabelPaddingSettingsTxOperation; nothing is cached here.
        /// </summary>
        public IDbObjectID RsTraceLabelPaddingSettingsTxID
        {
            get
            {
                return GetObjectID(m_dbRsTraceLabelPaddingSettingsTxName);
            }
        }

        /// <summary>
        /// Null outside the initialized state; set in OnModelContainerInitialize and cleared in
        /// OnModelContainerUninitialize.
        /// </summary>
        public IDbTracesLabelsPaddingSettingsCtrl RsTraceLabelPaddingSettingsTxOperation 
                                                                { get; private set; }

        /// <summary>
        /// Resolved by name on each read, matching HopTraceLabelPaddingSettingsTxOperation.
        /// </summary>
        public IDbObjectID HopTraceLabelPaddingSettingsTxID
        {
            get
            {
                return GetObjectID(m_dbHopTraceLabelPaddingSettingsTxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl HopTraceLabelPaddingSettingsTxOperation 
                                                                { get; private set; }

        /// <summary>
        /// Resolved by name on each read, matching LopTraceLabelPaddingSettingsTxOperation.
        /// </summary>
        public IDbObjectID LopTraceLabelPaddingSettingsTxID
        {
            get
            {
                return GetObjectID(m_dbLopTraceLabelPaddingSettingsTxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl LopTraceLabelPaddingSettingsTxOperation 
                                                                { get; private set; }

        /// <summary>
        /// Receive-side counterpart of RsTraceLabelPaddingSettingsTxID, built from its own name
        /// constant.
        /// </summary>
        public IDbObjectID RsTraceLabelPaddingSettingsRxID
        {
            get
            {
                return GetObjectID(m_dbRsTraceLabelPaddingSettingsRxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl RsTraceLabelPaddingSettingsRxOperation 
                                                                { get; private set; }

        /// <summary>
        /// Receive-side counterpart of HopTraceLabelPaddingSettingsTxID.
        /// </summary>
        public IDbObjectID HopTraceLabelPaddingSettingsRxID
        {
            get
            {
                return GetObjectID(m_dbHopTraceLabelPaddingSettingsRxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl HopTraceLabelPaddingSettingsRxOperation 
                                                                { get; private set; }

        /// <summary>
        /// Receive-side counterpart of LopTraceLabelPaddingSettingsTxID.
        /// </summary>
        public IDbObjectID LopTraceLabelPaddingSettingsRxID
        {
            get
            {
                return GetObjectID(m_dbLopTraceLabelPaddingSettingsRxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl LopTraceLabelPaddingSettingsRxOperation 
                                                                { get; private set; }

        /// <summary>
        /// TCM variant of the high-order transmit ID, resolved from its own name constant.
        /// </summary>
        public IDbObjectID HopTcmTraceLabelPaddingSettingsTxID
        {
            get
            {
                return GetObjectID(m_dbHopTcmTraceLabelPaddingSettingsTxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl HopTcmTraceLabelPaddingSettingsTxOperation 
                                                                { get; private set; }

        /// <summary>
        /// TCM variant of the low-order transmit ID.
        /// </summary>
        public IDbObjectID LopTcmTraceLabelPaddingSettingsTxID
        {
            get
            {
                return GetObjectID(m_dbLopTcmTraceLabelPaddingSettingsTxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl LopTcmTraceLabelPaddingSettingsTxOperation 
                                                                { get; private set; }

        /// <summary>
        /// TCM variant of the high-order receive ID.
        /// </summary>
        public IDbObjectID HopTcmTraceLabelPaddingSettingsRxID
        {
            get
            {
                return GetObjectID(m_dbHopTcmTraceLabelPaddingSettingsRxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl HopTcmTraceLabelPaddingSettingsRxOperation 
                                                                { get; private set; }

        /// <summary>
        /// TCM variant of the low-order receive ID.
        /// </summary>
        public IDbObjectID LopTcmTraceLabelPaddingSettingsRxID
        {
            get
            {
                return GetObjectID(m_dbLopTcmTraceLabelPaddingSettingsRxName);
            }
        }

        public IDbTracesLabelsPaddingSettingsCtrl LopTcmTraceLabelPaddingSettingsRxOperation 
                                                                { get; private set; }

        /// <summary>
        /// Uses the same name under which the overhead settings controller is created, even though
        /// that object is created with persistency None.
        /// </summary>
        public IDbObjectID OhSettingsID
        {
            get 
            {
                return GetObjectID(m_dbOhSettingsName); 
            }
        }

        /// <summary>
        /// Returns null outside the initialized state.
        /// </summary>
        public IDbOhSettingsProcessor OhSettingsProcessor
        {
            get 
            {
                return m_dbOhOhSettingsProcessor;
            }
        }
        #endregion Sonet/Sdh traces labels settings processors


        /// <summary>
        /// Same dependency-provider pattern as the others, for the TU-3 low-order injection
        /// processor; it is declared outside the region holding the other providers.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalLopTu3InjectionDependenciesModelProvider> GlobalLopTu3InjectionProcessorDependenciesProvider
        {
            get
            {
                return m_globalLopTu3InjectionProcessor;
            }
        }

        /// <summary>
        /// Same dependency-provider pattern, for the high-order TCM injection processor.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalHopTcmInjectionDependenciesModelProvider> GlobalHopTcmInjectionProcessorDependenciesProvider
        {
            get
            {
                return m_globalHopTcmInjectionProcessor;
            }
        }
    }
}
