using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
	/// <summary>
	/// Writes the active director and scenario into the monitor model. Each changed field is marked
	/// Readonly, and a field's value is cleared whenever it is marked Pending.
	/// </summary>
	internal sealed class DbActiveUnitMonitorCtrl : DbObjectController<IDbActiveUnitMonitor, DbActiveUnitMonitor>, IDbActiveUnitMonitorProcessor
	{
        public DbActiveUnitMonitorCtrl(IDbObjectID modelObjectID, IDbObjectBinaryFormatter<DbActiveUnitMonitor> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager)
            : base(modelObjectID, binaryFormatter, persistencyDescription, clientDbManager)
		{
		}

		public void SetCurrentDirector(OrganizationID directorID)
		{
			// Setting the same ID again leaves the Readonly state untouched.
			if (Model.CurrentlyActivatedDirector.Value != directorID)
			{
				Model.CurrentlyActivatedDirector.Value = directorID;
                Model.CurrentlyActivatedDirector.State = DataState.Readonly;
			}
		}

        public void SetCurrentScenario(OrganizationID scenarioID)
        {
            if (Model.CurrentlyActivatedScenario.Value != scenarioID)
            {
                Model.CurrentlyActivatedScenario.Value = scenarioID;
                // The scenario manager is the scenario's parent ID and is null when the scenario
                // is null. Both fields are set and marked Readonly together.
                Model.CurrentlyActivatedScenarioManager.Value = scenarioID == null ? null : scenarioID.Parent;
                Model.CurrentlyActivatedScenario.State = DataState.Readonly;
                Model.CurrentlyActivatedScenarioManager.State = DataState.Readonly;
            }
        }
        /// <summary>
        /// Only the changing-state setters raise ObjectChanged. SetCurrentDirector and
        /// SetCurrentScenario only mark fields Readonly.
        /// </summary>
        public void SetIsScenarioChangingState(bool value)
        {
            if (Model.IsScenarioChanging.Value != value)
            {
                Model.IsScenarioChanging.Value = value;
                Model.IsScenarioChanging.State = DataState.Readonly;

                // Starting a scenario change clears the scenario and its manager. Ending it does
                // not restore them, so SetCurrentScenario has to be called afterwards.
                if (value)
                {
                    // Set Scenario and ScenarioManager tokens into a pending state
                    SetScenarioInPendingState();
                }

                RaiseObjectChanged();
            }
        }

        public void SetIsDirectorChangingState(bool value)
        {
            if (Model.IsDirectorChanging.Value != value)
            {
                Model.IsDirectorChanging.Value = value;
                Model.IsDirectorChanging.State = DataState.Readonly;

                // A director change also clears the scenario, because a scenario belongs to the
                // director being replaced.
                if (value)
                {
                    // Set Scenario, ScenarioManager and Director tokens into a pending state
                    SetScenarioInPendingState();
                    SetDirectorInPendingState();
                }

                RaiseObjectChanged();
            }
        }

        private void SetScenarioInPendingState()
        {
            Model.CurrentlyActivatedScenario.State = DataState.Pending;
            Model.CurrentlyActivatedScenario.Value = null;

            Model.CurrentlyActivatedScenarioManager.State = DataState.Pending;
            Model.CurrentlyActivatedScenarioManager.Value = null;
        }

        private void SetDirectorInPendingState()
        {
            Model.CurrentlyActivatedDirector.Value = null;
            Model.CurrentlyActivatedDirector.State = DataState.Pending;            
        }
        
        #region DbObjectController members

        /// <summary>
        /// All three IDs start Pending, since no director or scenario is known until one is set.
        /// </summary>
        protected override void InitializeModelToDefault()
		{
			Model.CurrentlyActivatedDirector.State = DataState.Pending;			
			Model.CurrentlyActivatedScenario.State = DataState.Pending;
			Model.CurrentlyActivatedScenarioManager.State = DataState.Pending;
		}

		#endregion
    }
}
