/*
 * Builds, exposes and releases the database processors and object controllers used by the pattern
 * client, on top of the base model container. Initialization asks the base class for two
 * processors and three controllers, each controller registered under a name constant.
 * Uninitialization sets every one of them back to null, so the properties return null before
 * initialization and after teardown. The same name constants are later passed to GetObjectID to
 * resolve the ID of each stored object.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternModelContainer : ApplicationCoreModelContainer, IPatternModelContainer
    {
        /// <summary>
        /// These names are the keys for both controller creation and the ID lookups below, so a
        /// name must stay identical in both places or its ID property resolves a different object.
        /// </summary>
        private const string m_dbRtdUnitSettingsName = "RtdUnitSettingsName";
        private const string m_dbLanesBitErrorInjectionName = "LanesBitErrorInjectionName";
        private const string m_dbLanesErrorAlarmDisplaySelectorSettingsName = "LanesErrorAlarmDisplaySelectorSettingsName";

        private IDbPatternGlobalizationProcessor m_globalizationProcessor = null;
        private IDbGlobalPatternInjectionProcessor m_globalPatternInjectionProcessor = null;

        #region Constructors
        public PatternModelContainer()
        { }

        public PatternModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        { }
        #endregion

        protected override void OnModelContainerInitialize()
        {
            m_globalizationProcessor = CreateDbProcessor<IDbPatternGlobalizationProcessor>();
            m_globalPatternInjectionProcessor = CreateDbProcessor<IDbGlobalPatternInjectionProcessor>();
            
            // The RTD unit settings and the lane alarm display selector are registered as
            // PersistableAndPortable, while bit error injection below is only Persistable.
            RtdUnitSettingsOperation = CreateDbObjectController<IDbRtdUnitSettingsCtrl, IDbRtdUnitSettings, DbRtdUnitSettings>(
                m_dbRtdUnitSettingsName,
                DbObjectPersistencyDescription.PersistableAndPortable);

            BitErrorInjectionOperation = CreateDbObjectController<IDbBitErrorInjectionProcessor, IDbBitErrorInjection, DbBitErrorInjection>(
                m_dbLanesBitErrorInjectionName,
                DbObjectPersistencyDescription.Persistable);

            LanesErrorAlarmDisplaySelectorOperation = CreateDbObjectController<IDbLanesErrorAlarmDisplaySelectorSettingsCtrl, IDbLanesErrorAlarmDisplaySelectorSettings, DbLanesErrorAlarmDisplaySelectorSettings>(
                m_dbLanesErrorAlarmDisplaySelectorSettingsName,
                DbObjectPersistencyDescription.PersistableAndPortable);
        }

        /// <summary>
        /// Because this override is sealed, subclasses cannot extend teardown, and any object
        /// obtained from these properties beforehand stays referenced only by its callers.
        /// </summary>
        protected sealed override void OnModelContainerUninitialize()
        {
            m_globalizationProcessor = null;
            m_globalPatternInjectionProcessor = null;

            RtdUnitSettingsOperation = null;
            BitErrorInjectionOperation = null;
            LanesErrorAlarmDisplaySelectorOperation = null;
        }

        #region Public properties

        public IDbGlobalPatternInjectionProcessor IDbGlobalPatternInjectionProcessor
        {
            get { return m_globalPatternInjectionProcessor; }
        }

        /// <summary>
        /// This returns the same injection processor as the property above, converted implicitly to
        /// its dependencies-controller interface.
        /// </summary>
        public IDbModelProcessorDependenciesController<IDbGlobalPatternInjectionDependenciesModelProvider> GlobalPatternInjectionProcessorDependenciesProvider
        {
            get { return m_globalPatternInjectionProcessor; }
        }

        public IDbModelProcessorDependenciesController<IDbPatternGlobalizationDependenciesModelProvider> GlobalizationProcessorDependenciesProvider
        {
            // The explicit cast throws InvalidCastException on read if the globalization processor
            // does not implement this interface; a null processor casts to null.
            get { return (IDbModelProcessorDependenciesController<IDbPatternGlobalizationDependenciesModelProvider>)m_globalizationProcessor; }
        }

        public IDbModelProcessorDependenciesController<IDbBitErrorInjectionDependenciesProvider> DbBitErrorInjectionDependenciesProvider
        {
            // This exposes the BitErrorInjectionOperation controller itself through its
            // dependencies-controller interface, so it is null whenever that property is.
            get { return BitErrorInjectionOperation; }
        }

        public IDbObjectID RtdUnitSettingsID
        {
            // The ID is looked up by name on every read, not cached in this class.
            get { return GetObjectID(m_dbRtdUnitSettingsName); }
        }

        public IDbRtdUnitSettingsCtrl RtdUnitSettingsOperation { get; private set; }

        public IDbBitErrorInjectionProcessor BitErrorInjectionOperation { get; private set; }

        public IDbObjectID BitErrorInjectionID
        {
            get { return GetObjectID(m_dbLanesBitErrorInjectionName); }
        }

        public IDbLanesErrorAlarmDisplaySelectorSettingsCtrl LanesErrorAlarmDisplaySelectorOperation { get; private set; }

        public IDbObjectID LanesErrorAlarmDisplaySelectorSettingID
        {
            get { return GetObjectID(m_dbLanesErrorAlarmDisplaySelectorSettingsName); }
        }
        #endregion
    }
}
