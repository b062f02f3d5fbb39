/*
 * Keeps one selection unit's descriptive record (name, organization ID, unit type and
 * availability) filled from a parameter object and marked read-only, and lets callers change its
 * availability and selected flags. The sealed default initialization fills the model first and
 * then calls a hook that subclasses may override. The two write-only properties change the model
 * and raise a change notice only when the new value differs from the current one.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core {
	
	#region Class DbSelectionUnitInfoBaseCtrl<T>

	/// <summary>
	/// Base class for DbSelectionUnitInfoCtrl
	/// </summary>
	public abstract class DbSelectionUnitInfoBaseCtrl<T> : DbObjectController<IDbSelectionUnitInfo, T>, IDbSelectionUnitInfoProcessor where T : DbSelectionUnitInfo {
		#region Data Members

		/// <summary>
		/// Supplies the unit type, organization ID and name that are copied into the model during
		/// default initialization.
		/// </summary>
		private readonly IDbSelectionUnitInfoCtrlParams m_selectionUnitInfoCtrlParams;

		#endregion

		#region Constructors

		protected DbSelectionUnitInfoBaseCtrl(IDbObjectID dbObjectID, IDbObjectBinaryFormatter<T> binaryFormatter, IDbSelectionUnitInfoCtrlParams selectionUnitInfoCtrlParams, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager)
			: base(dbObjectID, binaryFormatter, persistencyDescription, clientDbManager) {
			m_selectionUnitInfoCtrlParams = selectionUnitInfoCtrlParams;
		}

		#endregion

		#region Housekeeping
		/// <summary>
		/// Initialize the model to a default state
		/// </summary>
		protected sealed override void InitializeModelToDefault() {
			Model.State = ObjectState.Readonly;
			Model.IsAvailable.State = DataState.Readonly;
			Model.Name.State = DataState.Readonly;
			Model.OrganizationID.State = DataState.Readonly;
			Model.UnitType.State = DataState.Readonly;

			Model.IsAvailable.Value = true;
			Model.UnitType.Value = m_selectionUnitInfoCtrlParams.UnitType;
			Model.OrganizationID.Value = m_selectionUnitInfoCtrlParams.OrganizationID;
			Model.Name.Value = m_selectionUnitInfoCtrlParams.UnitName;

			// Runs after the base values are set, so an override sees a fully populated model.
			OnInitializeModelToDefault();
		}

		/// <summary>
		/// Empty by default, so subclasses that add nothing need not override it.
		/// </summary>
		protected virtual void OnInitializeModelToDefault() {
		}

		#endregion

		#region IDbSelectionUnitInfoProcessor Method Implementation

		public bool IsAvailable {
			set {
				// Comparing first means repeated writes of the same value, such as
				// PublishSelectedState pushing an unchanged flag, raise no change notice.
				if (value != Model.IsAvailable.Value) {
					Model.IsAvailable.Value = value;
					RaiseObjectChanged();
				}
			}
		}

		public bool IsSelected {
			set {
				// Same rule as IsAvailable: the value is written and a change raised only on a
				// real transition.
				if (value != Model.IsSelected.Value) {
					Model.IsSelected.Value = value;
					RaiseObjectChanged();
				}
			}
		}

		#endregion
	} //*** End of Class DbSelectionUnitInfoBaseCtrl ***//

	#endregion
}
