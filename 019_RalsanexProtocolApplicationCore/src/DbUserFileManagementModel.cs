/*
 * Serializable database model holding the details of a changed drive in one container. The
 * container is created in the constructor and exposed both as DbData of the concrete drive model
 * and, through the interface, as IDbData of its interface type.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    [Serializable]
    public class DbUserFileManagementModel : DbObject, IDbUserFileManagementModel
    {
        private DbDataContainer<DbDriveDetailsModel, IDbDriveDetailsModel> m_detailsOfChangedDrive;

        public DbUserFileManagementModel()
        {
            m_detailsOfChangedDrive = new DbDataContainer<DbDriveDetailsModel, IDbDriveDetailsModel>();
        }
        public DbData<DbDriveDetailsModel> DetailsOfChangedDrive
        {
            get { return m_detailsOfChangedDrive; }
        }

        IDbData<IDbDriveDetailsModel> IDbUserFileManagementModel.DetailsOfChangedDrive
        {
            get { return m_detailsOfChangedDrive; }
        }
    }
}
