/*
 * Builds the display and filter metadata for one local job file. It turns the file's status, type,
 * direction, job name, path, folder and modification time into Field objects and stores them as a
 * FilesWindowInfo on the file. It also records, under the all-types key, the captions of the
 * fields to be listed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public static class LocalJobFileFilesWindowInfo
    {
        public static void InitFileWindowInfo(BaseLocalJobFile localJobFile, IApplicationSetting setting, string status)
        {
            // A new dictionary is assigned on every call, so repeated calls start empty and the
            // Add at the end cannot hit a duplicate key.
            localJobFile.FilterInfo = new Dictionary<string, List<string>>();
            var fieldListOfTypeAll = new List<string>();
            var statusField = new Field("Status", Resources.Status, status);
            fieldListOfTypeAll.Add(Resources.Status);

            var typeField = new Field("Type", Resources.Type, localJobFile.FileType);
            fieldListOfTypeAll.Add(Resources.Type);

            var directionField = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(localJobFile.Direction));
            fieldListOfTypeAll.Add(Resources.Direction);

            var fi = new FileInfo(localJobFile.FileName);
            // The shown name comes from JobName, while the full path is kept in a separate field
            // whose caption is not listed.
            var fileNameField = new Field("FileName", Resources.FileName, localJobFile.JobName);
            fieldListOfTypeAll.Add(Resources.FileName);

            var fullFileNameField = new Field("FullFileName", "FullFileName", localJobFile.FileName);
            // Takes the grandparent directory's name, e.g. C:\Jobs\Run1\data\a.txt gives "[Run1]";
            // a path without that level gives "[]".
            var folderField = new Field("Folder", Resources.Folder, "[" + fi.Directory?.Parent?.Name + "]");
            fieldListOfTypeAll.Add(Resources.Folder);

            var dateModifiedField = new Field("Date Modified", Resources.DateModified, Utilities.GetTime(fi.LastWriteTime, setting.ShowTimeDifference, setting.TimeFormat));
            fieldListOfTypeAll.Add(Resources.DateModified);

            var filterFields = new FieldCollection();
            // Identifiers come only from the first measurement, and the value is empty when there
            // are none.
            var filterField = new Field("Identifiers", Resources.Identifiers, localJobFile.Measurements.Count > 0 ? Utilities.GetIdentifiers(localJobFile.Measurements[0]) : string.Empty);
            filterFields.Add(filterField);
            localJobFile.FileWindowInfo = new FilesWindowInfo(statusField, typeField, directionField, fullFileNameField, filterFields, fileNameField, dateModifiedField, folderField);
            localJobFile.FilterInfo.Add(Resources.AllTypes, fieldListOfTypeAll);
        }
    }
}
