/*
 * Sets up and hands out the database processors for the DSN/PDH model. On initialization it does
 * several things. It creates one shared globalization processor under a fixed name and six global
 * injection processors. It creates a fractional T1/E1 settings object controller. It registers
 * binary and text formatters for the position container type with the polymorphic formatter.
 * Uninitialization drops the settings processor and unregisters those formatters. The public
 * properties return these processors, mostly typed as dependency controllers. ManageInterface must
 * be assigned before initialization, because initialization copies its value into the shared
 * globalization processor at that moment.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class DsnPdhModelContainer : ApplicationCoreModelContainer, IDsnPdhModelContainer
    {
        /// <summary>
        /// These names are the lookup keys for the shared processor and the settings object; the ID
        /// and processor getters below resolve them by the same strings.
        /// </summary>
        private const string m_dbFractionalT1E1SettingsName            = "DbFractionalT1E1Settings";
        private const string m_dbdsnPdhLayerAndMappingProcessorName    = "DbDsnPdhLayerAndMappingProcessor";

        /// <summary>
        /// Assigned only by the three-argument constructor; both initialize and uninitialize call
        /// into it.
        /// </summary>
        private readonly IPolymorphicFormatter m_polymorphicFormatter;

        /// <summary>
        /// Filled in by OnModelContainerInitialize; until then the matching dependency-provider
        /// getters return null.
        /// </summary>
        private IDbGlobalE4InjectionProcessor m_globalE4InjectionProcessor = null;
        private IDbGlobalE3InjectionProcessor m_globalE3InjectionProcessor = null;
        private IDbGlobalE2InjectionProcessor m_globalE2InjectionProcessor = null;
        private IDbGlobalE1InjectionProcessor m_globalE1InjectionProcessor = null;
        private IDbGlobalDs3InjectionProcessor m_globalDs3InjectionProcessor = null;
        private IDbGlobalDs1InjectionProcessor m_globalDs1InjectionProcessor = null;

        private IDbFractionalT1E1SettingsProcessor m_dbFractionalT1E1SettingsProcessor = null;

        /// <summary>
        /// Records whether the setter ran, so the getter can tell an explicit false apart from the
        /// default false.
        /// </summary>
        private bool m_manageInterfaceSet = false;
        private bool m_manageInterface    = false;

        public bool ManageInterface
        {
            get
            {
                // Reading the property before any assignment throws ApplicationException, which
                // forces the owning container to decide explicitly.
                Guard.ThrowIfFalse(m_manageInterfaceSet, new ApplicationException(
                    "SonetSdhModelContainer should be telled if it should manage the interface. This property should be set in the Model container of the scenario manager that use the current model container"));

                return m_manageInterface;
            }
            set
            {
                m_manageInterface = value;
                m_manageInterfaceSet = true;
            }
        }

        /// <summary>
        /// The parameterless constructor leaves the polymorphic formatter unset.
        /// </summary>
        public DsnPdhModelContainer()
        {
        }

        public DsnPdhModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory,
            IPolymorphicFormatter polymorphicFormatter) : base(organizationID, factory)
        {
            m_polymorphicFormatter = polymorphicFormatter;
        }

        protected override void OnModelContainerInitialize()
        {
            // The shared processor must be created under this name before the
            // GetSharedObjectProcessor call below and before the globalization getters can find
            // it.
            CreateSharedDbProcessor<IDbDsnPdhLayerMappingAlarmAndErrorGlobalizationProcessor>(m_dbdsnPdhLayerAndMappingProcessorName);

            m_globalE4InjectionProcessor = CreateDbProcessor<IDbGlobalE4InjectionProcessor>();
            m_globalE3InjectionProcessor = CreateDbProcessor<IDbGlobalE3InjectionProcessor>();
            m_globalE2InjectionProcessor = CreateDbProcessor<IDbGlobalE2InjectionProcessor>();
            m_globalE1InjectionProcessor = CreateDbProcessor<IDbGlobalE1InjectionProcessor>();
            m_globalDs3InjectionProcessor = CreateDbProcessor<IDbGlobalDs3InjectionProcessor>();
            m_globalDs1InjectionProcessor = CreateDbProcessor<IDbGlobalDs1InjectionProcessor>();

            // The value is read from the field rather than the property, so it skips the guard; if
            // the setter never ran, false is passed.
            IDbDsnPdhLayerMappingAlarmAndErrorGlobalizationProcessor globalizationProcessor = GetSharedObjectProcessor
                <IDbDsnPdhLayerMappingAlarmAndErrorGlobalizationProcessor>(m_dbdsnPdhLayerAndMappingProcessorName);
            ((IDbDsnPdhGlobalizationProcessor)globalizationProcessor).ManageInterface = m_manageInterface;

            //IDbFractionalT1E1Settings processor
            m_dbFractionalT1E1SettingsProcessor = CreateDbObjectController<IDbFractionalT1E1SettingsProcessor, IDbFractionalT1E1Settings, DbFractionalT1E1Settings>(
             m_dbFractionalT1E1SettingsName, DbObjectPersistencyDescription.PersistableAndPortable);


            //Registration of the serializer and deserializer to the polymorphic formatter
            var processorLine2BinaryFormatter = new PrimitiveBinaryFormatterFactory();
            var processorLine2TextFormatter = new PrimitiveTextFormatterFactory();
           
            // Formatters are keyed by the position container type; uninitialize removes them by
            // the same type.
            m_polymorphicFormatter.RegisterFormatters(typeof(TFDsnPdhPositionContainer),
                                                      new TFDsnPdhPositionContainerBinaryFormatter(
                                                          processorLine2BinaryFormatter),
                                                      new TFDsnPdhPositionContainerTextFormatter(
                                                          processorLine2TextFormatter));
        }

        protected sealed override void OnModelContainerUninitialize()
        {
            // The settings processor reference is released here, so
            // FractionalT1E1SettingsProcessor and FractionalT1E1SettingDependenciesProvider return
            // null after uninitialization.
            m_dbFractionalT1E1SettingsProcessor = null;

            // Undoes the registration made in OnModelContainerInitialize, using the same type key.
            m_polymorphicFormatter.UnregisterFormatters(typeof(TFDsnPdhPositionContainer));
        }

        public IDbObjectID FractionalT1E1SettingsID
        {
            // The ID is looked up by name on every read instead of being cached.
            get { return GetObjectID(m_dbFractionalT1E1SettingsName); }
        }

        public IDbFractionalT1E1SettingsProcessor FractionalT1E1SettingsProcessor
        {
            get { return m_dbFractionalT1E1SettingsProcessor; }
        }

        public IDbDsnPdhLayerAndMappingGlobalizationProcessor DbDsnPdhLayerAndMappingGlobalizationProcessor
        {
            // Returns the same shared instance as GlobalizationProcessorDependenciesProvider, seen
            // through a different interface.
            get { return GetSharedObjectProcessor<IDbDsnPdhLayerMappingAlarmAndErrorGlobalizationProcessor>(m_dbdsnPdhLayerAndMappingProcessorName); }
        }

        public IDbModelProcessorDependenciesController<IDbDsnPdhGlobalizationDependenciesModelProvider> GlobalizationProcessorDependenciesProvider
        {
            // The same shared globalization processor, exposed as its dependency controller.
            get { return GetSharedObjectProcessor<IDbDsnPdhLayerMappingAlarmAndErrorGlobalizationProcessor>(m_dbdsnPdhLayerAndMappingProcessorName); }
        }

        public IDbModelProcessorDependenciesController<IDbGlobalE4InjectionDependenciesModelProvider> GlobalE4InjectionProcessorDependenciesProvider
        {
            get { return m_globalE4InjectionProcessor; }
        }

        public IDbModelProcessorDependenciesController<IDbGlobalE3InjectionDependenciesModelProvider> GlobalE3InjectionProcessorDependenciesProvider
        {
            get { return m_globalE3InjectionProcessor; }
        }

        public IDbModelProcessorDependenciesController<IDbGlobalE2InjectionDependenciesModelProvider> GlobalE2InjectionProcessorDependenciesProvider 
        {
            get { return m_globalE2InjectionProcessor; }
        }

        public IDbModelProcessorDependenciesController<IDbGlobalE1InjectionDependenciesModelProvider> GlobalE1InjectionProcessorDependenciesProvider
        {
            get { return m_globalE1InjectionProcessor; }
        }

        public IDbModelProcessorDependenciesController<IDbGlobalDs3InjectionDependenciesModelProvider> GlobalDs3InjectionProcessorDependenciesProvider
        {
            get { return m_globalDs3InjectionProcessor; }
        }

        public IDbModelProcessorDependenciesController<IDbGlobalDs1InjectionDependenciesModelProvider> GlobalDs1InjectionProcessorDependenciesProvider
        {
            get { return m_globalDs1InjectionProcessor; }
        }

        /// <summary>
        /// Returns the same object as FractionalT1E1SettingsProcessor, typed as a dependency
        /// controller.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbFractionalT1E1SettingsDependenciesModelProvider> FractionalT1E1SettingDependenciesProvider
        {
            get { return m_dbFractionalT1E1SettingsProcessor; }
        }
    }
}
