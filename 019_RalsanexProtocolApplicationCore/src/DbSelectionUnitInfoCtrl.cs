/*
 * Closes the generic selection-unit-info controller over the plain DbSelectionUnitInfo model and
 * passes every constructor argument straight to the base class, which does all the work.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core {
	/// <summary>
	/// Implements the IDbSelectionUnitInfo controller
	/// </summary>
	public sealed class DbSelectionUnitInfoCtrl : DbSelectionUnitInfoBaseCtrl<DbSelectionUnitInfo> {
		#region Constructors

		/// <summary>
		/// Adds no behaviour of its own, so default initialization comes wholly from the base
		/// class.
		/// </summary>
		public DbSelectionUnitInfoCtrl(IDbObjectID dbObjectID, IDbObjectBinaryFormatter<DbSelectionUnitInfo> binaryFormatter, IDbSelectionUnitInfoCtrlParams selectionUnitInfoCtrlParams, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager)
			: base(dbObjectID, binaryFormatter, selectionUnitInfoCtrlParams, persistencyDescription, clientDbManager) {
		}

		#endregion
	}
}
