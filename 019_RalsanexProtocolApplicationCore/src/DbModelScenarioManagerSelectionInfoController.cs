using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides a base implementation for the controller of the scenario manager selection unit information model.
    /// </summary>
    public abstract class DbModelScenarioManagerSelectionInfoController<TModelProvider> : DbModelObjectController<TModelProvider, IDbScenarioManagerSelectionUnitInfo, DbScenarioManagerSelectionUnitInfo>, IDbScenarioManagerSelectionUnitInfoProcessor
        where TModelProvider : IModelProvider
    {
        /// <summary>
        /// This is the organization id written into the model each time it is reset to its default
        /// values.
        /// </summary>
        private readonly OrganizationID m_organizationID;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="modelDistributionManagerFactory">The factory which will create instances of IModelDistributionManager. There must only be one instance created for some specific ShipmentManagerID instance.</param>
        /// <param name="modelID">The id of the model, which is to be controlled by processor framework.</param>
        /// <param name="binaryFormatter">Object handling formatting of the controlled model across interfaces requiring binary formats.</param>
        /// <param name="persistencyDescription">Object describing how the processed data model will be persistency managed.</param>
        /// <param name="clientDbManager">Provides services for accessing a client database file through OAL calls.</param>
        /// <param name="organizationID">The organization id of the scenario manager unit described by the model.</param>
        protected DbModelScenarioManagerSelectionInfoController(IModelDistributionManagerFactory modelDistributionManagerFactory, IDbObjectID modelID, IDbObjectBinaryFormatter<DbScenarioManagerSelectionUnitInfo> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, OrganizationID organizationID)
            : base(modelDistributionManagerFactory, modelID, binaryFormatter, persistencyDescription, clientDbManager)
        {
            Guard.ThrowIfParamNull(organizationID, "organizationID");

            m_organizationID = organizationID;
        }

        protected sealed override void InitializeModelToDefault()
        {
            // The object is marked Readonly and its data Readonly before the values are set. The derived class then adds its
            // own defaults in OnInitializeModelToDefault, which runs last and so can override
            // these values.
            Model.State = ObjectState.Readonly;

            ((Instrument.DatabaseTypes.DbDataState)Model.IsAvailable).State = Instrument.DatabaseTypes.DataState.Readonly;
            ((Instrument.DatabaseTypes.DbDataState)Model.OrganizationID).State = Instrument.DatabaseTypes.DataState.Readonly;
            ((Instrument.DatabaseTypes.DbDataState)Model.UnitType).State = Instrument.DatabaseTypes.DataState.Readonly;

            Model.IsAvailable.Value = true;
            Model.UnitType.Value = UnitType.ScenarioManager;
            Model.OrganizationID.Value = m_organizationID;
            OnInitializeModelToDefault();
        }

        /// <summary>
        /// This is called at the end of InitializeModelToDefault, after the base fields are set.
        /// </summary>
        protected abstract void OnInitializeModelToDefault();

        /// <summary>
        /// Set whether the related unit is available or not.
        /// </summary>
        public bool IsAvailable
        {
            set
            {
                // A change is raised only when the value really differs, so setting the same value
                // again sends no update.
                if (value != Model.IsAvailable.Value)
                {
                    Model.IsAvailable.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        /// <summary>
        /// Set whether the related unit is selected or not.
        /// </summary>
        public bool IsSelected
        {
            set
            {
                // Like IsAvailable, this only writes the value and raises a change when the value
                // differs.
                if (value != Model.IsSelected.Value)
                {
                    Model.IsSelected.Value = value;
                    RaiseObjectChanged();
                }
            }
        }
    }
}
