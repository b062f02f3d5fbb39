/*
 * Builds the target file name for saving a measurement and asks the user before an existing file
 * is overwritten. GetFileNameBasedOnSaveOptions uses either the job's test identifier name or,
 * when documentation naming is on, the name GetFileName assembles from identifier tokens with help
 * from AddFieldToFileName and AddWavelengthToFileName. Unless that name was rejected, it then
 * passes the full path to ValidateFileExists. Dialog answers travel between calls through ref
 * strings and saveOptions.MessageConfirmationText, so a "to all" answer given once suppresses the
 * matching dialog for later files handled with the same values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    /// <summary>
    /// Holds no mutable state of its own; anything remembered across a batch lives in the ref
    /// strings and the SaveOptions object the caller passes in.
    /// </summary>
    public static class FileSaveOperation
    {
        // ? / < > ” : * | " are not valid as per windows naming conventions
        private const string INVALID_CHARS_FOR_CUSTOM_FIELD_STRING = "[?/<>”:*|\"]";

        /// <summary>
        /// Validates if the file exists and shows the message.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileExistMessage">The file exist message.</param>
        public static bool ValidateFileExists(Form mainForm, string fileName, ref string fileExistMessage)
        {
            // Starts true only when nothing exists at the path; an existing file can be
            // overwritten only if the answer ends up Yes or Yes to all.
            bool canSaveFile = !File.Exists(fileName);
            // The dialog is skipped once a Yes to all or No to all answer is carried in
            // fileExistMessage, so that answer is applied to every later existing file without
            // asking.
            if (File.Exists(fileName) && fileExistMessage != Resources.YesToAll && fileExistMessage != Resources.NoToAll)
            {
                MessageDialog messageDialogBox = new MessageDialog(SystemIcons.Question, Resources.ConfirmFileReplacement, 
                    string.Format(Resources.Message_SaveAsFileExist, Path.GetFileName(fileName)),
                                                                   Resources.CancelString, new[] { Resources.Yes, Resources.YesToAll, Resources.No, Resources.NoToAll, Resources.CancelString });
                messageDialogBox.ShowDialog(mainForm);
                // The chosen button text goes back through the ref parameter so the caller can
                // hand it to the next call.
                fileExistMessage = messageDialogBox.SelectedButtonText;
            }

            // A remembered No or No to all never clears canSaveFile, so a file that does not exist
            // yet is still saved.
            if (fileExistMessage.Equals(Resources.Yes) || fileExistMessage.Equals(Resources.YesToAll))
                canSaveFile = true;

            return canSaveFile;
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="saveOptions">The save options.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="fileExtension">The file extension.</param>
        public static string GetFileNameBasedOnSaveOptions(SaveOptions saveOptions, IMeasurement measurement,
            string fileExtension, List<IMeasurement> linkMeasurements, Form mainForm, out bool canSaveFile, ref string inValidFileNameDialogResult)
        {
            // Starts true; only GetFileName can clear it before the existence check runs.
            canSaveFile = true;
            string fileName;
            if (!saveOptions.UseDocumentation)
            {
                // Without documentation naming, the file is named after the job's test identifier,
                // placed in saveOptions.FilePath, with the given extension.
                fileName =  Path.Combine(saveOptions.FilePath, measurement.JobFileDetails.TestIdentifierName + fileExtension);
            }
            else
            {
                 // GetFileName returns a bare name with no folder or extension; it may clear
                 // canSaveFile and update the remembered answer of the invalid-name dialog.
                 fileName = GetFileName(measurement, saveOptions, linkMeasurements, mainForm, out canSaveFile, ref inValidFileNameDialogResult);
                 fileName =  Path.Combine(saveOptions.FilePath, fileName + fileExtension);
            }

            // GetFileName leaves its flag true when the user picks Cancel, so Cancel is caught
            // here through the answer string. In both cases the path is returned without any
            // overwrite prompt, and callers must rely on canSaveFile rather than on the returned
            // name.
            if (inValidFileNameDialogResult.Equals(Resources.Cancel) || !canSaveFile)
            {
                return fileName;
            }

            // The overwrite answer makes a round trip through saveOptions.MessageConfirmationText,
            // so a "to all" choice holds for every call that shares this SaveOptions instance.
            string fileExistMessage = saveOptions.MessageConfirmationText;
            canSaveFile = ValidateFileExists(mainForm, fileName, ref fileExistMessage);
            saveOptions.MessageConfirmationText = fileExistMessage;

            return fileName;
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="saveOptions">The save options.</param>
        /// <param name="linkMeasurements">The link measurements.</param>
        /// <param name="mainForm">The main form.</param>
        /// <param name="isValidFileName">if set to <c>true</c> [is valid file name].</param>
        /// <param name="inValidFileNameDialogResult">The IN valid file name dialog result.</param>
        public static string GetFileName(IMeasurement measurement, SaveOptions saveOptions, List<IMeasurement> linkMeasurements, Form mainForm, 
            out bool isValidFileName, ref string inValidFileNameDialogResult, bool isUploadToExchange = false)
        {
            isValidFileName = true;
            string fileName = string.Empty;
            // Every field value is read from this one measurement's Identification data, even when
            // linked measurements are passed.
            Groups firstMeasurementGroups = measurement.MeasurementData[Resources.Identification];

            // Each token has the form "group%field" and is handled in list order, and each handled
            // token appends a value plus the separator. For example, the tokens "%CustomField" and
            // "MeasurementType%", with custom text "Site", measurement type "OTDR" and separator
            // "_", build "Site_OTDR_" before the trailing separator is cut.
            foreach (string s in saveOptions.Identifiers)
            {
                string groupName = s.Split("%".ToCharArray())[0];
                string fieldName = s.Split("%".ToCharArray())[1];
                switch (groupName)
                {
                    // An empty group name marks the free-text custom field; any other field name
                    // with an empty group is looked up under the empty group name.
                    case "":
                        if (fieldName == "CustomField")
                        {
                            // continue moves on to the next token, so empty custom text adds
                            // neither text nor a separator.
                            if (string.IsNullOrEmpty(saveOptions.CustomText)) 
                                continue;
                            fileName = fileName + saveOptions.CustomText + saveOptions.Separator;
                        }
                        else
                        {
                            fileName = AddFieldToFileName(saveOptions, firstMeasurementGroups, groupName, fieldName, fileName);
                        }

                        break;
                    // This can append several values, one for each linked measurement that has a
                    // wavelength.
                    case "WaveLength":
                        fileName = AddWavelengthToFileName(saveOptions, linkMeasurements, fileName);
                        break;

                    case "MeasurementType":
                        if (string.IsNullOrEmpty(measurement.MeasurementType)) 
                            continue;
                        
                        fileName = fileName + measurement.MeasurementType + saveOptions.Separator;
                        break;
                    case "Direction":                      
                        // For job files the direction is read from the measurement and appended
                        // with no Unknown check.
                        if (measurement.TestFile.FileType == "JOB" || measurement.TestFile is ContractLayer.Classes.BaseLocalJobFile)
                        {
                            //For Job Files Direction associated with Measurement object.
                            fileName = fileName + measurement.Direction + saveOptions.Separator;
                        }
                        else
                        {
                            // Other files take the direction from the test file and leave it out
                            // when it is Unknown.
                            if (measurement.TestFile.Direction == MeasurementDirection.Unknown)
                                continue;

                            // Underscores in the enum name become the separator; with separator
                            // "-", a name such as X_Y is appended as "X-Y-".
                            fileName = fileName + (measurement.TestFile.Direction.ToString().Replace("_", saveOptions.Separator))
                                + saveOptions.Separator;
                        }

                        break;
                    default:
                        fileName = AddFieldToFileName(saveOptions, firstMeasurementGroups, groupName, fieldName, fileName);
                        break;
                }
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                // Only the last occurrence is cut, which removes the separator left after the
                // final value, so "Site_OTDR_" becomes "Site_OTDR". With an empty separator
                // nothing is trimmed.
                if (fileName.Contains(saveOptions.Separator) && saveOptions.Separator != string.Empty)
                    fileName = fileName.Substring(0, fileName.LastIndexOf(saveOptions.Separator, StringComparison.Ordinal));

                // Characters listed in INVALID_CHARS_FOR_CUSTOM_FIELD_STRING are stripped only
                // after the emptiness test and the trim.
                fileName = Regex.Replace(fileName, INVALID_CHARS_FOR_CUSTOM_FIELD_STRING, string.Empty);

                // The length limit is checked on the bare name, before the folder and extension
                // are added. A name this long is marked invalid, with a message box shown unless
                // isUploadToExchange is set.
                if (fileName.Length >= 260)
                {
                    if (!isUploadToExchange)
                        MessageBox.Show(Properties.Resources.Message_FilePathNameNotSaved, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    isValidFileName = false;
                }
            }
            else
            {
                // An empty name is always invalid when isUploadToExchange is set, and no dialog is
                // shown.
                if (!isUploadToExchange)
                {
                    // Once Ok to all has been chosen, later empty names are rejected without
                    // showing the dialog again.
                    if (inValidFileNameDialogResult.Equals(Resources.OkToAll))
                    {
                        isValidFileName = false;
                        return fileName;
                    }

                    MessageDialog messageDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                                                                     isUploadToExchange ? Resources.Message_InvalidIdentificationInformationForUploadToExchange : 
                                                                     Resources.Message_InvalidIdentificationInformation, Resources.Cancel, 
                                                                    new[] { Resources.Ok, Resources.OkToAll, Resources.Cancel });
                    messageDialog.ShowDialog(mainForm);
                    // The answer is stored through the ref parameter for later calls and for the
                    // Cancel check in GetFileNameBasedOnSaveOptions.
                    inValidFileNameDialogResult = messageDialog.SelectedButtonText;
                    // Any answer other than Ok or Ok to all, including Cancel, leaves
                    // isValidFileName true.
                    if (inValidFileNameDialogResult.Equals(Resources.Ok) || inValidFileNameDialogResult.Equals(Resources.OkToAll))
                    {
                        isValidFileName = false;
                    }
                }
                else
                {
                    isValidFileName = false;
                }
            }             

            return fileName;
        }

        /// <summary>
        /// Adds the field to file name.
        /// </summary>
        /// <param name="saveOptions">The save options.</param>
        /// <param name="firstMeasurementGroups">The first measurement groups.</param>
        /// <param name="groupName">Name of the group.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="fileName">Name of the file.</param>
        private static string AddFieldToFileName(SaveOptions saveOptions, Groups firstMeasurementGroups, string groupName, string fieldName, string fileName)
        {
            // The field is looked up by group name and then by field name inside the measurement's
            // Identification groups.
            Field field = firstMeasurementGroups.GroupsList[groupName].Fields[fieldName];

            if (field == null) return fileName;

            var value = field.DisplayValue;
            if (string.IsNullOrEmpty(value))
                return fileName;

            // A test date is rewritten as a short date in the current culture; if the text does
            // not parse, the original text is kept.
            if (fieldName == "Test date")
            {
                try
                {
                    value = Convert.ToDateTime(value).ToShortDateString();
                }
                catch
                {
                    // ignored
                }
            }

            fileName = fileName + value + saveOptions.Separator;
            return fileName;
        }

        /// <summary>
        /// Adds the wavelength to file name.
        /// </summary>
        /// <param name="saveOptions">The save options.</param>
        /// <param name="linkMeasurements">The link measurements.</param>
        /// <param name="fileName">Name of the file.</param>
        private static string AddWavelengthToFileName(SaveOptions saveOptions, List<IMeasurement> linkMeasurements,
                                               string fileName)
        {
            string value = string.Empty;
            // With no linked measurements the name is returned unchanged.
            if (linkMeasurements.Count <= 0) return fileName;
            // Only measurements with more than one data group and a Summary group are considered.
            foreach (Groups measurementDataGroups in linkMeasurements.Where(mes => mes.MeasurementData.Count > 1 && mes.MeasurementData[Resources.Summary] != null)
                .Select(mes => mes.MeasurementData[Resources.Summary]))
            {
                // Reset for each measurement so a wavelength read from the previous one is not
                // appended again.
                value = string.Empty;
                // A wavelength is read only when the Summary group holds more than one group and
                // the test parameter group has more than six fields, including a Wavelength field.
                if (measurementDataGroups != null && measurementDataGroups.GroupsList.Count > 1 
                    && (measurementDataGroups.GroupsList[Resources.TestParameter] != null
                    && measurementDataGroups.GroupsList[Resources.TestParameter].Fields.Count > 6 
                    && (measurementDataGroups.GroupsList[Resources.TestParameter].Fields["Wavelength"] != null)))
                {
                    value = measurementDataGroups.GroupsList[Resources.TestParameter].Fields["Wavelength"].DisplayValue;
                }

                // Wavelengths are appended in list order with no de-duplication, so two
                // measurements at the same wavelength add it twice.
                if (!string.IsNullOrEmpty(value))
                    fileName = fileName + value + saveOptions.Separator;
            }

            return fileName;
        }
    }
}
