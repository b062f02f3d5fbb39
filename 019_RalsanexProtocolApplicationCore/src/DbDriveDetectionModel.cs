/*
 * Holds a serializable list of drive detail entries. The list is created empty in the constructor
 * and exposed twice: as the concrete DbDriveDetailsModel list, and, through an explicit interface
 * member, as an IDbDriveDetailsModel list.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
	[System.Serializable]
	public class DbDriveDetectionModel :
		DbObject,
		IDbDriveDetectionModel
	{
		#region Fields
		private DbDataContainerValidList<DbDriveDetailsModel, IDbDriveDetailsModel> m_availableDrivesDetails;
		#endregion
		#region Constructors

		public DbDriveDetectionModel()
		{
			m_availableDrivesDetails = new DbDataContainerValidList<DbDriveDetailsModel, IDbDriveDetailsModel>();
		}

		public DbDataValidList<DbDriveDetailsModel> AvailableDrivesDetails
		{
			get { return m_availableDrivesDetails; }
		}

		/// <summary>
		/// Returns the same instance as the public property, so changes through either view are
		/// seen by both.
		/// </summary>
		IDbDataValidList<IDbDriveDetailsModel> IDbDriveDetectionModel.AvailableDrivesDetails
		{
			get { return m_availableDrivesDetails; }
		}
		#endregion
	}
}
