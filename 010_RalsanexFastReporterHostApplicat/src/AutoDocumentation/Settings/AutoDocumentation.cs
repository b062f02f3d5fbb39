/*
 * Copies identification data from a reference test file to the files selected in the files window,
 * generates sequential fiber IDs, and fills identifiers from auto-increment sequences. Each change
 * is recorded as a FieldDetails entry in a list the caller supplies. Copying runs in two steps
 * that share the instance field fieldsToCopy: BuildCheckedItemsFieldCollection fills it from the
 * reference file, then UpdateMeasurements writes it to every selected file. AssignFiberId and
 * BuildIdentifiersSequence are static and work on the file list they are given. Both advance their
 * counters per measurement or per file, as decided by AllowMeasurementIncrement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.AutoDocumentation.UI;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.FastReporter.Common.Classes;
using ContractLayerResources = Ralsanex.FastReporter.ContractLayer.Properties.Resources;
using Ralsanex.FastReporter.HostApplication.DockContent;
using System.IO;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.AutoDocumentation.Settings
{
    /// <summary>
    /// Services are resolved once in the constructor. Only the copy path uses instance state; the
    /// fiber ID and sequence methods are static.
    /// </summary>
    internal sealed class AutoDocumentation
    {
        #region

        /// <summary>
        /// Holds the fields that BuildCheckedItemsFieldCollection picks from the reference file;
        /// UpdateMeasurements later reads them.
        /// </summary>
        private readonly FieldCollection fieldsToCopy = new FieldCollection();
        private readonly FastReporterHaServices fastReporterHaServices;
        private readonly IMeasurementWindowServices iMeasurementWindowServices;
        private readonly Form mainForm;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoDocumentation"/> class.
        /// </summary>
        public AutoDocumentation()
        {
            // The service instance supplies both the measurement window services and the main form
            // used as owner of the dialogs.
            fastReporterHaServices = FastReporterHaServices.CreateInstance();
            iMeasurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
            mainForm = fastReporterHaServices.GetService<IHaViewControllerServices>().MainForm;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Show Auto Documentation form.
        /// </summary>
        public void ShowAutoDocForm()
        {
            // The error box is owned by the main form, so it stays in front of it.
            if (iMeasurementWindowServices.FieldOfApplication == ContractLayer.Enums.FieldOfApplication.None)
            {
                MessageBox.Show(mainForm, Resources.MultipleFieldOfAppSelectErrorMessage, Application.ProductName,
                              MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            // ShowDialog is modal, so the call blocks until the user closes the form.
            var autoDocForm = new AutoDocumentationForm();
            autoDocForm.ShowDialog(mainForm);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the Field Collection based on checked items.
        /// </summary>
        /// <param name="refFile">The reference file.</param>
        /// <param name="checkedItems">List of checked items.</param>
        /// <param name="assignFiberId">if set to <c>true</c> [assign fiber identifier].</param>
        private void BuildCheckedItemsFieldCollection(ITestFile refFile, List<string> checkedItems, bool assignFiberId)
        {
            // For a round-trip file the round-trip measurement is the source; otherwise the first
            // measurement is used.
            var measurement = refFile.Direction == ContractLayer.Enums.MeasurementDirection.Round_Trip ?
                refFile.Measurements.Find(measurement1 => measurement1.Direction == ContractLayer.Enums.MeasurementDirection.Round_Trip) : refFile.Measurements[0];
            // With no measurement data there is nothing to copy, and fieldsToCopy is left
            // unchanged.
            if (measurement.MeasurementData.Count < 1)
            {
                return;
            }

            // General fields and comments are looked up by fixed keys in their groups, while the
            // custom identifiers group is scanned.
            var identification = measurement.MeasurementData[CommonResources.Identification];
            var additionalInformation = identification.GroupsList[CommonResources.AdditionalInformation];
            var generalIdentification = identification.GroupsList[CommonResources.GeneralIdentification];
            var customIdentifiers = identification.GroupsList[CommonResources.Identifiers];

            // Checked items hold display captions, so each fixed field is matched through its
            // trimmed caption but added as the field object itself.
            if (checkedItems.Contains(generalIdentification.Fields["Job ID"].Caption.Trim()))
            {
                fieldsToCopy.Add(generalIdentification.Fields["Job ID"]);
            }
            if (checkedItems.Contains(generalIdentification.Fields["Customer"].Caption.Trim()))
            {
                fieldsToCopy.Add(generalIdentification.Fields["Customer"]);
            }

            if (checkedItems.Contains(generalIdentification.Fields["Company"].Caption.Trim()))
            {
                fieldsToCopy.Add(generalIdentification.Fields["Company"]);
            }

            if (checkedItems.Contains(generalIdentification.Fields["Operator A"].Caption.Trim()))
            {
                fieldsToCopy.Add(generalIdentification.Fields["Operator A"]);
            }

            if (checkedItems.Contains(generalIdentification.Fields["Operator B"].Caption.Trim()))
            {
                fieldsToCopy.Add(generalIdentification.Fields["Operator B"]);
            }

            if (checkedItems.Contains(additionalInformation.Fields["Comments"].Caption.Trim()))
            {
                fieldsToCopy.Add(additionalInformation.Fields["Comments"]);
            }

            // Custom identifiers are matched by their caption without trimming.
            foreach (var field in customIdentifiers.Fields.Where(customIdentifier => checkedItems.Contains(customIdentifier.Caption)))
            {
                // The fiber ID identifier is compared case-insensitively. When assignFiberId is
                // true it is left out of the copy; every other checked identifier is added.
                if (field.Caption.ToLower().Equals(CommonResources.FiberId.ToLower()))
                {
                    if (!assignFiberId)
                        fieldsToCopy.Add(field);
                }
                else
                    fieldsToCopy.Add(field);
            }
        }

        /// <summary>
        /// Copies the checked data of the reference file to the selected files.
        /// </summary>
        /// <param name="referenceFile">The reference file.</param>
        /// <param name="checkedItems">List of checked items.</param>
        /// <param name="assignFiberId">if set to <c>true</c> [assign fiber identifier].</param>
        /// <param name="details">The details.</param>
        public void CopyReferenceFileDataToSelectedFiles(ITestFile referenceFile, List<string> checkedItems, bool assignFiberId, List<FieldDetails> details)
        {
            // UpdateMeasurements writes whatever BuildCheckedItemsFieldCollection has placed in
            // fieldsToCopy, so the build step must run first.
            BuildCheckedItemsFieldCollection(referenceFile, checkedItems, assignFiberId);
            UpdateMeasurements(details);
        }

        /// <summary>
        /// Updates the selected files with the fields to copy.
        /// </summary>
        /// <param name="details">The details.</param>
        private void UpdateMeasurements(List<FieldDetails> details)
        {
            var finalFieldCollection = new List<Field>();

            foreach (var field in fieldsToCopy)
            {
                // Fields whose value is blank after trimming are dropped, so an empty reference
                // value never overwrites a target.
                if (field.Value.ToString().Trim() != string.Empty)
                {
                    // Custom identifier fields are replaced by a plain Field built from name,
                    // caption and DisplayValue; other fields are passed on as they are.
                    finalFieldCollection.Add(field is CustomIdentifierField
                        ? new Field(field.Name, field.Caption, field.DisplayValue)
                        : field);
                }
            }

            // The targets are the files currently selected in the FilesWindow service, not a list
            // passed in. Details for each file are added before that file is updated.
            foreach (var testFile in fastReporterHaServices.GetService<FilesWindow>().SelectedFiles)
            {
                UpdateFieldDetailsForCopyReferenceData(testFile, details, finalFieldCollection);
                testFile.UpdateTestFile(finalFieldCollection);
            }
        }

        /// <summary>
        /// Updates the field details for copy reference data.
        /// </summary>
        /// <param name="testFile">The test file.</param>
        /// <param name="details">The details.</param>
        /// <param name="fields">The final field collection.</param>
        private static void UpdateFieldDetailsForCopyReferenceData(ITestFile testFile, List<FieldDetails> details, List<Field> fields)
        {
            // One detail is added per measurement and per copied field, so a file with 2
            // measurements and 3 fields adds 6 entries.
            foreach (var measurement in testFile.Measurements)
            {
                var identification = measurement.MeasurementData[CommonResources.Identification];
                foreach (var field in fields)
                {
                    // Comments lives in the AdditionalInformation group; every other name is
                    // looked up in GeneralIdentification.
                    if (field.Name.Equals("Comments"))
                    {
                        var comment = identification.GroupsList[CommonResources.AdditionalInformation].Fields["Comments"];
                        details.Add(new FieldDetails(comment, field.Value));
                    }
                    else
                    {
                        var identificationField = identification.GroupsList[CommonResources.GeneralIdentification].Fields[field.Name];
                        details.Add(new FieldDetails(identificationField, field.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the fiber identifier.
        /// </summary>
        /// <param name="selectedFiles">The selected files.</param>
        /// <param name="prefix">The prefix.</param>
        /// <param name="suffix">The suffix.</param>
        /// <param name="noOfDigits">The no of digits.</param>
        /// <param name="increment">The increment.</param>
        /// <param name="details">The details.</param>
        internal static void AssignFiberId(List<ITestFile> selectedFiles, string prefix, int suffix, int noOfDigits,
                                           int increment, List<FieldDetails> details)
        {
            // current counts the fiber IDs handed out so far and reaches GetFiberId as the
            // multiplier of increment.
            int current = 0;
            foreach (var testFile in selectedFiles)
            {
                // Some files get a new ID for each measurement; others share one ID across all
                // their measurements, and the counter advances once per file. Example with suffix
                // 1, increment 1, 4 digits and prefix "F": an OLTS file with two measurements gets
                // F0001 and F0002, and a following file that does not qualify gets F0003 on all
                // its measurements.
                var allowMeasurementIncrement = AllowMeasurementIncrement(testFile);
                foreach (var measurement in testFile.Measurements)
                {
                    var field = GetFiberIdField(measurement);
                    // Measurements without a fiber ID identifier are skipped and do not advance
                    // the counter.
                    if (field == null) continue;
                    var fiberId = GetFiberId(prefix, suffix, noOfDigits, increment, ref current);
                    field.Value = fiberId;
                    CreateFieldDetailsForFiberId(measurement, field, details, selectedFiles);
                    // The new value reaches the measurement through a Field that carries the
                    // identifier's name and the caption "Value".
                    measurement.UpdateMeasurements(field);
                    if (allowMeasurementIncrement) current++;
                }
                if (!allowMeasurementIncrement) current++;
            }
        }

        /// <summary>
        /// Gets the fiber identifier field from Measurement.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <returns></returns>
        private static Field GetFiberIdField(IMeasurement measurement)
        {
            Field field;
            // Missing or empty measurement data yields null, which the caller treats as having no
            // fiber ID field.
            if (measurement.MeasurementData == null || measurement.MeasurementData.Count <= 0) return null;
            {
                field = null;
                foreach (var customIdentifier in measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers].Fields)
                {
                    // The caption is compared case-insensitively against both the literal "Fiber
                    // ID" and the FiberId resource text. The first match wins.
                    if (!((customIdentifier.Caption.ToLower().Equals("Fiber ID".ToLower()) ||
                           customIdentifier.Caption.ToLower().Equals(CommonResources.FiberId.ToLower())) ||
                          CommonResources.FiberId.ToLower().Equals(customIdentifier.Caption.ToLower()) ||
                          (customIdentifier.Caption.ToLower() == "fiber id"))) continue;
                    // The returned Field is new and carries only the identifier's name and the
                    // caption "Value"; the caller sets its value.
                    field = new Field(customIdentifier.Name, "Value");
                    break;
                }
            }
            return field;
        }

        /// <summary>
        /// Creates the field details for fiber identifier.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="field">The field.</param>
        /// <param name="details">The details.</param>
        /// <param name="testFiles">List of test files.</param>
        private static void CreateFieldDetailsForFiberId(IMeasurement measurement, Field field, List<FieldDetails> details, List<ITestFile> testFiles)
        {
            // A detail is recorded only when the measurement's test file is not yet in testFiles.
            // The file is then added, so each file yields at most one entry.
            if (testFiles.Contains(measurement.TestFile)) return;
            testFiles.Add(measurement.TestFile);
            // The entry is keyed as file name plus measurement id in angle brackets, e.g.
            // "trace.dat<2>".
            var measurementId = string.Format("{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);
            //// Existing Custom Identifiers
            var fiberIdField = measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers].Fields.FirstOrDefault(customIdentifierField => customIdentifierField.Caption.ToLower().Equals("Fiber ID".ToLower()) || customIdentifierField.Caption.ToLower().Equals(CommonResources.FiberId.ToLower()));
            // Only an identifier captioned "Fiber ID" or the FiberId resource text supplies the
            // old value. Without one, nothing is recorded.
            if (fiberIdField == null) return;
            var existingValue = fiberIdField.Value;
            // The entry pairs the field's previous value with the generated one, with the
            // auto-increment flag set to false.
            details.Add(new FieldDetails(measurementId, field.Name, field.Caption, false, existingValue, field.Value));
        }

        /// <summary>
        /// Gets the fiber identifier.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <param name="suffix">The suffix.</param>
        /// <param name="numberOfDigits">The number of digits.</param>
        /// <param name="increment">The increment.</param>
        /// <param name="current">The current.</param>
        /// <returns></returns>
        private static string GetFiberId(string prefix, int suffix, int numberOfDigits, int increment, ref int current)
        {
            // The raw number is suffix + current*increment. It is wrapped into the range allowed
            // by numberOfDigits, where maxValue = 10^digits - 1; with 4 digits, maxValue is 9999.
            int fiberTempId = suffix + (current * increment);
            int maxValue = (int)(Math.Pow(10, numberOfDigits) - 1);
            // Negative raw values wrap from the top. With 4 digits, -1 becomes 9999 + 1 - 1 =
            // 9999, and -9999 becomes 1 + 0 = 1.
            if (fiberTempId < 0)
            {
                if (Math.Abs(fiberTempId) == maxValue)
                {
                    fiberTempId = 1 + (Math.Abs(fiberTempId) % (maxValue));
                }
                else
                {
                    fiberTempId = maxValue + 1 - (Math.Abs(fiberTempId) % (maxValue));
                }
            }
            else if (fiberTempId != maxValue)
            {
                fiberTempId %= maxValue;
            }
            string fiderTemp = fiberTempId.ToString();
            // Left-pads with zeros up to numberOfDigits, so 7 with 4 digits gives "0007". A longer
            // number is kept whole.
            while (numberOfDigits - fiderTemp.Length > 0)
            {
                fiderTemp = "0" + fiderTemp;
            }

            // The prefix is joined directly, e.g. "F" + "0007" = "F0007".
            var fiberId = prefix + fiderTemp;
            return fiberId;
        }

        /// <summary>
        /// Builds the identifiers sequence.
        /// </summary>
        /// <param name="selectedFiles">The selected files.</param>
        /// <param name="autoIdentifiersSeq">The automatic identifiers seq.</param>
        /// <param name="details">The details.</param>
        /// <param name="updateOnlyValues">if set to <c>true</c> [update only values].</param>
        internal static void BuildIdentifiersSequence(List<ITestFile> selectedFiles, Dictionary<Field, string> autoIdentifiersSeq, List<FieldDetails> details, bool updateOnlyValues)
        {
            // One generator is created per dictionary entry, in enumeration order. The i-th
            // generator is later paired with the i-th custom identifier field of each measurement.
            var customIdentifiers = new List<AutoIdentifierSequenceGenerator>();
            int level = 0;
            foreach (var customIdentifier in autoIdentifiersSeq)
            {
                // A CustomIdentifierField key brings its own AutoIncrementLevel; any other key
                // takes one more than the previous level. Keys given as level 2, plain, plain end
                // up with levels 2, 3 and 4.
                level = (customIdentifier.Key as CustomIdentifierField) != null
                            ? ((CustomIdentifierField)customIdentifier.Key).AutoIncrementLevel
                            : ++level;
                customIdentifiers.Add(new AutoIdentifierSequenceGenerator(customIdentifier.Key.Caption, customIdentifier.Value, 0, level));
            }

            // Records whether the sequence contains Location A, matched case-insensitively on the
            // resource text or the literal "location a".
            var locationExists =
                customIdentifiers.Any(
                    customIdentifier =>
                    customIdentifier.Caption.ToLower().Equals(CommonResources.LocationA.ToLower()) ||
                    customIdentifier.Caption.ToLower() == "location a");

            foreach (var testFile in selectedFiles)
            {
                // Decides whether the generators advance after every measurement or once after the
                // whole file.
                var isIncrement = AllowMeasurementIncrement(testFile);
                foreach (var measurement in testFile.Measurements)
                {
                    // Measurements without data are skipped and do not advance the generators,
                    // even in per-measurement mode.
                    if (measurement.MeasurementData == null || measurement.MeasurementData.Count <= 0)
                        continue;
                    // Location A fields take their value from the Location generator only when the
                    // measurement has no Location field and the sequence has no Location A entry.
                    var copyLocationFromLocA =
                        !measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers].Fields.Any(
                            field =>
                            CommonResources.Location.ToLower().Equals(field.Caption.ToLower()) ||
                            field.Caption.ToLower() == "location") && !locationExists;

                    // i indexes the generator for the current custom identifier field. Plain
                    // fields do not move it.
                    int i = 0;
                    foreach (var customIdentifier in measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers].Fields)
                    {
                        var isLocation = CommonResources.LocationA.ToLower().Equals(customIdentifier.Caption.ToLower()) || customIdentifier.Caption.ToLower() == "location a";
                        if (customIdentifier is CustomIdentifierField)
                        {
                            // The i-th custom identifier field gets the i-th generator's caption
                            // and next value.
                            if (customIdentifiers.Count > i)
                            {
                                var newCustomIdentifier = customIdentifiers[i];
                                if (newCustomIdentifier == null) continue;
                                var newCaption = newCustomIdentifier.Caption;
                                var newValue = newCustomIdentifier.GetIdentifierValue();
                                // In values-only mode, a generator with no caption or with the
                                // None caption leaves its field untouched but still consumes its
                                // position.
                                if (updateOnlyValues)
                                {
                                    if (string.IsNullOrEmpty(newCaption) ||
                                        !string.IsNullOrEmpty(newCaption) &&
                                        newCaption.Equals(CommonResources.None))
                                    {
                                        i++;
                                        continue;
                                    }
                                }
                                // Details are recorded before the field is changed, so they see
                                // its old caption and value.
                                CreateFieldDetailsForCustomIdentifier(details, customIdentifier, newCaption, newValue, !updateOnlyValues);
                                if (!updateOnlyValues)
                                {
                                    // The caption "FieldCaption" or "Value" is set before each
                                    // UpdateMeasurements call, matching the property names used in
                                    // the detail entries. The field object is left with the
                                    // caption "Value".
                                    customIdentifier.Caption = "FieldCaption";
                                    customIdentifier.Value = newCaption;
                                    measurement.UpdateMeasurements(customIdentifier);
                                }
                                customIdentifier.Caption = "Value";
                                customIdentifier.Value = newValue;
                                measurement.UpdateMeasurements(customIdentifier);
                                measurement.TestFile.IsModified = true;
                                //// Setting IsModified As True, since the file has changed
                                i++;
                            }
                            else
                            {
                                // Custom identifier fields beyond the number of generators get an
                                // empty caption. In values-only mode they are left alone.
                                if (updateOnlyValues) continue;
                                CreateFieldDetailsForCustomIdentifier(details, customIdentifier, string.Empty, string.Empty, true);
                                customIdentifier.Caption = "FieldCaption";
                                customIdentifier.Value = string.Empty;
                                measurement.UpdateMeasurements(customIdentifier);
                                measurement.TestFile.IsModified = true;
                                //// Setting IsModified As True, since the file has changed
                                i++;
                            }
                        }
                        else
                        {
                            // Plain identification fields are filled when a generator has the same
                            // caption. Location A fields are also filled, possibly from the
                            // Location generator.
                            if (customIdentifiers.Any(c => c.Caption.ToLower().Equals(customIdentifier.Caption.ToLower())) ||
                                isLocation)
                            {
                                AutoIdentifierSequenceGenerator customIdentifierObj;
                                if (copyLocationFromLocA && isLocation)
                                {
                                    customIdentifierObj = customIdentifiers.FirstOrDefault(c => c.Caption.ToLower().Equals(CommonResources.Location.ToLower()));
                                }
                                else
                                {
                                    customIdentifierObj =
                                        customIdentifiers.FirstOrDefault(
                                            c => c.Caption.ToLower().Equals(customIdentifier.Caption.ToLower()));
                                }

                                if (customIdentifierObj != null)
                                {
                                    // Plain fields are written through the test file with a
                                    // one-element list rather than through the measurement.
                                    var value = customIdentifierObj.GetIdentifierValue();
                                    CreateFieldDetailsForCustomIdentifier(details, customIdentifier, string.Empty, value, false);
                                    customIdentifier.Value = value;
                                    var customIdentifiersList = new List<Field> { customIdentifier };
                                    testFile.UpdateTestFile(customIdentifiersList);
                                }
                            }
                        }
                    }

                    // In per-measurement mode all generators step after each measurement with
                    // data; otherwise they step once after each file.
                    if (isIncrement)
                        AutoIdentifierSequenceGenerator.IncrementIdentifierList(customIdentifiers);
                }
                if (!isIncrement)
                    AutoIdentifierSequenceGenerator.IncrementIdentifierList(customIdentifiers);
            }
        }

        /// <summary>
        /// Creates the field details for custom identifier.
        /// </summary>
        /// <param name="details">The details.</param>
        /// <param name="customIdentifierField">The custom identifier field.</param>
        /// <param name="newCaption">The new caption.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="isCaptionModified">if set to <c>true</c> [is caption modified].</param>
        private static void CreateFieldDetailsForCustomIdentifier(List<FieldDetails> details, Field customIdentifierField, string newCaption, string newValue, bool isCaptionModified = false)
        {
            // A value entry is added only when the old value's text differs from newValue. A null
            // old value therefore counts as a change even when newValue is empty.
            if (customIdentifierField.Value?.ToString() != newValue)
            {
                // Custom identifiers report the property as "Value", and other fields report their
                // caption. The auto-increment flag is false for fields that are not
                // CustomIdentifierField.
                details.Add(new FieldDetails(customIdentifierField.MeasurementId, customIdentifierField.Name,
                    customIdentifierField is CustomIdentifierField ? "Value" : customIdentifierField.Caption, (customIdentifierField as CustomIdentifierField)?.AutoIncrement ?? false, customIdentifierField.Value, newValue));
            }

            // A caption entry, under the property name "FieldCaption", is added only when
            // requested and when the caption actually changes.
            if (isCaptionModified && customIdentifierField.Caption != newCaption)
            {
                details.Add(new FieldDetails(customIdentifierField.MeasurementId, customIdentifierField.Name,
                    "FieldCaption", (customIdentifierField as CustomIdentifierField)?.AutoIncrement ?? false, customIdentifierField.Caption, newCaption));
            }
        }

        /// <summary>
        /// Allow the measurement inrement.
        /// </summary>
        /// <param name="selectedFile">selected file.</param>
        /// <returns>allow measurement increment.</returns>
        private static bool AllowMeasurementIncrement(ITestFile selectedFile)
        {
            var allowIncrement = false;
            // Path.GetExtension returns the extension with its leading dot, lowercased here; the
            // FileType check is case-sensitive.
            var fileExtension = Path.GetExtension(selectedFile.FileName).ToLower();
            var isOpmFile = selectedFile.FileType.Contains("OPM") || selectedFile.FileType.Contains("OLTS");
            // Because Contains is used, ".olts" alone already matches ".oltsx" and ".olts2".
            var isOltsFile = fileExtension.Contains(".oltsx") || fileExtension.Contains(".olts2") ||
                             fileExtension.Contains(".olts") || fileExtension.Contains(".dat");

            // Per-measurement stepping applies to any BaseLocalJobFile. It also applies to files
            // whose type contains OPM or OLTS and whose extension is one of these; an "OLTS" file
            // named "x.OLTSX" qualifies, but the same type with ".txt" does not.
            if ((isOpmFile && isOltsFile) || selectedFile is ContractLayer.Classes.BaseLocalJobFile)
            {
                allowIncrement = true;
            }

            return allowIncrement;
        }

        #endregion
    }
}
