/*
 * Serializable model of one drive's details: name, System.IO.DriveType, root directory path and
 * free space. Each value is held in a DbData wrapper that the constructor creates, so no property
 * returns null. Each value is exposed twice, as the concrete DbData on the class and as IDbData
 * through explicit interface members, and both return the same field.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.IO;

namespace Ralsanex.Protocol.Application.Core
{
    [Serializable]
    public class DbDriveDetailsModel: IDbDriveDetailsModel
    {
        private DbData<String> m_driveName;
        private DbData<DriveType> m_driveType;
        private DbData<String> m_rootDirectoryFullName;
        private DbData<long> m_availableFreeSpace;

        public DbDriveDetailsModel()
        {
            m_driveName = new DbData<String>();
            m_driveType= new DbData<DriveType>();
            m_rootDirectoryFullName = new DbData<String>();
            m_availableFreeSpace = new DbData<long>();
        }

        #region IDbDriveDetailsModel interface
        public DbData<String> DriveName
        {
            get { return m_driveName; }
        }

        public DbData<DriveType> DriveType
        {
            get { return m_driveType; }
        }

        public DbData<String> RootDirectoryFullName
        {
            get { return m_rootDirectoryFullName; }
        }

        public DbData<long> AvailableFreeSpace
        {
            get { return m_availableFreeSpace; }
        }
        #endregion

        #region IDbDriveDetailsModel Members

        /// <summary>
        /// Interface callers reach the same wrapper objects as class callers, so values set through
        /// one view appear in the other.
        /// </summary>
        IDbData<String> IDbDriveDetailsModel.DriveName
        {
            get { return m_driveName; }
        }

        IDbData<DriveType> IDbDriveDetailsModel.DriveType
        {
            get { return m_driveType; }
        }

        IDbData<String> IDbDriveDetailsModel.RootDirectoryFullName
        {
            get { return m_rootDirectoryFullName; }
        }

        IDbData<long> IDbDriveDetailsModel.AvailableFreeSpace
        {
            get { return m_availableFreeSpace; }
        }

        #endregion
    }
}
