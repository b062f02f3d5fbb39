using System.IO;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the used part class in charge to handle the file management like copy and delete.
    /// </summary>
    public interface IDbUserFileManagementModelCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Copy the file to the destination folder.
        /// </summary>
        /// <param name="listOfFileNameToCopy">
        /// List of File Name which should be copied(accompanied with associated full path name).
        /// </param>
        /// <param name="destinationFolder">The destination folder full path name.</param>
        /// <param name="msgWhenEngagingCopyProcess">Msg which should be showen for to confirm the copy procedure.</param>
        /// <param name="destinationDrive">The destination drive, if it is not null the data size would be validated.</param>
        void Copy(IList<string> listOfFileNameToCopy, string destinationFolder, string msgWhenEngagingCopyProcess, IDbDriveDetailsModel destinationDrive);

        /// <summary>
        /// Delete the file from the disk.
        /// </summary>
        /// <param name="listOfFileToDelete">List of File names which should be deleted(accompanied with the full path name).</param>
        /// <param name="msgWhenEngagingDeleteProcess">Msg which should be shown when confirming deleting.</param>
        void Delete(IList<string> listOfFileToDelete, string msgWhenEngagingDeleteProcess);
    }
}
