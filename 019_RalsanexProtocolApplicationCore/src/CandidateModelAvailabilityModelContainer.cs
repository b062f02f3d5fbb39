/*
 * Keeps one controller for candidate model availability settings inside an organization-scoped
 * model container. Initialization creates that controller under a fixed object name with no
 * persistence description, and uninitialization drops the reference. The ID property looks the
 * object up by that same name. The controller property returns whatever the last initialization
 * produced, so it is null before initialization and after uninitialization.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class CandidateModelAvailabilityModelContainer : ApplicationCoreModelContainer, ICandidateModelAvailabilityModelContainer
    {
        #region Private Fields and Methods

        /// <summary>
        /// Shared key: the controller is created under this name and the ID property looks the
        /// object up by it, so both must stay identical.
        /// </summary>
        private const string m_dbCandidateModelAvailabilitySettingsName = "DbCandidateModelAvailability";

        private IDbCandidateModelAvailabilitySettingsCtrl m_dbCandidateModelAvailabilitySettingsCtrl;

        #endregion
       
        #region Constructors

        public  CandidateModelAvailabilityModelContainer()
        {
        }

        public CandidateModelAvailabilityModelContainer(OrganizationID organizationID, IDbObjectProcessorFactory factory)
            : base(organizationID, factory)
        {
        }

        #endregion 
        
        #region IModelContainer Implementation

        protected sealed override void OnModelContainerInitialize()
        {
            // Passes DbObjectPersistencyDescription.None; the controller replaces any earlier one
            // each time the container initializes.
            m_dbCandidateModelAvailabilitySettingsCtrl = CreateDbObjectController<IDbCandidateModelAvailabilitySettingsCtrl, IDbCandidateModelAvailabilitySettings, DbCandidateModelAvailabilitySettings>(
                                                                     m_dbCandidateModelAvailabilitySettingsName, DbObjectPersistencyDescription.None);
        }

        protected override void OnModelContainerUninitialize()
        {
            m_dbCandidateModelAvailabilitySettingsCtrl = null;
        }

        #endregion
        
        #region ICandidateModelAvailabilityModelContainer Implementation

        public IDbObjectID CandidateModelAvailabilitySettingsID
        {
            get
            {
                // Resolved on each read through the base class rather than cached here.
                return GetObjectID(m_dbCandidateModelAvailabilitySettingsName);
            }
        }

        public IDbCandidateModelAvailabilitySettingsCtrl CandidateModelAvailabilitySettingsCtrl
        {
            get
            {
                return m_dbCandidateModelAvailabilitySettingsCtrl;
            }
        }  

        #endregion 
    }
}
