/*
 * Prepares a job file for the files window: it builds status, type, direction, file name, folder
 * and modified-date fields, wraps them with an empty identifiers field in a FilesWindowInfo and
 * records which column captions can be filtered. The filter map is replaced on every call and
 * holds a single entry under Resources.AllTypes.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    public static class JobFileFilesWindowInfo
    {
        public static void InitFileWindowInfo(BaseJobFile jobFile,
            IApplicationSetting applicationSetting, string fileStatus)
        {
            jobFile.FilterInfo = new Dictionary<string, List<string>>();

            // Collects the localized captions of the filterable columns in display order; the full
            // path field is not among them.
            List<string> keyColumnInfo = new List<string>();
            Field status = new Field("Status", Resources.Status, fileStatus);
            keyColumnInfo.Add(Resources.Status);

            Field type = new Field("Type", Resources.Type, jobFile.FileType);
            keyColumnInfo.Add(Resources.Type);

            Field direction = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(jobFile.Direction));
            keyColumnInfo.Add(Resources.Direction);

            // FileInfo reads its metadata from disk; for a file that does not exist LastWriteTime
            // gives a placeholder time rather than throwing.
            FileInfo fileInfo = new FileInfo(jobFile.FileName);
            string fileFileName = fileInfo.Name;
            Field fileName = new Field("FileName", Resources.FileName, fileFileName);
            keyColumnInfo.Add(Resources.FileName);

            // The full path uses the literal caption "FullFileName", not a resource, and is not
            // offered as a filter column.
            Field fullFileName = new Field("FullFileName", "FullFileName", jobFile.FileName);

            // Job files show the fixed folder label "[TestFlow]" rather than their real directory.
            Field folder = new Field("Folder", Resources.Folder, "[TestFlow]");
            keyColumnInfo.Add(Resources.Folder);

            Field modifiedDate = new Field("Date Modified", Resources.DateModified, Utilities.GetTime(fileInfo.LastWriteTime, applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat));
            keyColumnInfo.Add(Resources.DateModified);

            FieldCollection measurementFilesFields = new FieldCollection();
            // The identifiers field of a job file is always empty.
            Field identifiers = new Field("Identifiers", Resources.Identifiers, string.Empty);
            measurementFilesFields.Add(identifiers);

            jobFile.FileWindowInfo = new FilesWindowInfo(status, type, direction, fullFileName, measurementFilesFields, fileName, modifiedDate, folder);

            jobFile.FilterInfo.Add(Resources.AllTypes, keyColumnInfo);
        }
    }
}
