/*
 * Holds the organization ID, unit name and unit type that the selection-unit-info controller
 * copies into its model when it initializes to defaults.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core {

	#region Class DbSelectionUnitInfoCtrlParams

	/// <summary>
	/// Strore the DbSelectionUnitInfo parameters
	/// </summary>
	public class DbSelectionUnitInfoCtrlParams : IDbSelectionUnitInfoCtrlParams {
		#region Constructors

		/// <summary>
		/// Values are stored exactly as given, and nothing here rejects null.
		/// </summary>
		public DbSelectionUnitInfoCtrlParams(OrganizationID organizationID, string unitName, UnitType unitType) {
			OrganizationID = organizationID;
			UnitName       = unitName;
			this.UnitType  = unitType;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Private setters keep all three values fixed after construction.
		/// </summary>
		public OrganizationID OrganizationID {get; private set;}
		public string         UnitName       {get; private set;}
		public UnitType       UnitType       {get; private set;}

		#endregion
	} //*** End of Class DbSelectionUnitInfoCtrlParams ***//

	#endregion

}
