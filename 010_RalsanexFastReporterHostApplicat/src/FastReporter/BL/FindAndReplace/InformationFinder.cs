/*
 * Runs find, find-next, replace and replace-all over one sub-group of each selected measurement's
 * identification data, chosen by FindInGroup, and fills a DataTable with one row per hit. FindAll
 * and ReplaceAll scan every selected measurement in one pass. FindNext and Replace keep a static
 * measurement index, field index and caption flag so each call resumes after the previous hit. A
 * row's "Measurement Name" column holds a "file|id|field|isCaption" key; when a find table still
 * has its "Select" column, Replace uses the checked keys to rewrite only those entries. Changing
 * any search option calls SetCounter, which restarts the find-next walk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.Common.Properties;

namespace FastReporter.BL.FindAndReplace
{
	public sealed class InformationFinder
	{
		#region Fields and Properties

		private string findWhatText = string.Empty;
		private string replaceWithText = string.Empty;
		/// <summary>
		/// Starts in substring mode; when false, a field only matches if its whole value equals the
		/// search text.
		/// </summary>
		private bool isContainsChecked = true;
		private readonly List<IMeasurement> selectedMeasurements;
		/// <summary>
		/// Test files already rewritten by a file-level update in the current replace pass, so
		/// later measurements of the same file are not replaced again.
		/// </summary>
		private readonly List<string> listTestFilesName = new List<string>();
		/// <summary>
		/// Keys of the checked result rows, in "file|id|field|isCaption" form, filled just before a
		/// selective replace.
		/// </summary>
		public readonly List<string> ListSelectiveMeasurements = new List<string>();
		/// <summary>
		/// Measurements whose file name or field text matched the keyword in selection mode;
		/// nothing in this class clears it.
		/// </summary>
		public readonly List<IMeasurement> ListMeasurementsToSelect = new List<IMeasurement>();
		private readonly DataTable findResult;
		/// <summary>
		/// Index of the next editable field to examine within the current measurement during
		/// find-next. It is static, so every instance shares it, and a new instance resets it.
		/// </summary>
		private static int findNextCounter;
		/// <summary>
		/// Index into selectedMeasurements where find-next resumes; it returns to 0 once the last
		/// measurement has been checked.
		/// </summary>
		private static int measurementCounter;
		private FindIn findInGroup;
		private bool isMatchCaseChecked;
		public bool IsFindNextClicked = false;
		/// <summary>
		/// Set after a find-next hit on an identifier caption, so the next call skips that caption
		/// and tests the same field's value.
		/// </summary>
		private static bool isCaptionProcessed = false;
		/// <summary>
		/// True when the last replace wrote to the measurement itself, false when it went to the
		/// test file; FindAll and FindNext only record the file as done when it is false.
		/// </summary>
		private static bool isMeasurementUpdated = false;
		private readonly IHaViewControllerServices haViewControllerServices;
		private readonly IMatchedWindow matchedWindow;
		/// <summary>
		/// While true, each file-level update is recorded in ListNonRepetitiveMeasurement so later
		/// selected rows for the same file and field are skipped.
		/// </summary>
		private bool isSelectiveReplace;

		public FindIn FindInGroup 
		{
			get { return findInGroup; }
			set
			{
				findInGroup = value;
				SetCounter();
			}
		}

		public string FindWhatText
		{
			get { return findWhatText; }
			set
			{
				findWhatText = value;
				SetCounter();
			}
		}

		/// <summary>
		/// Restarts find-next from the first field of the first measurement and forgets which test
		/// files were already replaced.
		/// </summary>
		public void SetCounter()
		{
			findNextCounter = 0;
			measurementCounter = 0;
			IsFindNextClicked = false;
			listTestFilesName.Clear();
		}

		public string ReplaceWithText
		{
			get { return replaceWithText; }
			set
			{
				replaceWithText = value;
				SetCounter();
			}
		}


		public bool IsContainsChecked
		{
			get { return isContainsChecked; }
			set
			{
				isContainsChecked = value;
				SetCounter();
			}
		}

		/// <summary>
		/// Write-only; the value is read by the matching and replacing methods.
		/// </summary>
		public bool IsMatchCaseChecked { set
			{
				isMatchCaseChecked = value;
				SetCounter();
			} } 

		#endregion Fields and Properties

		#region Constructor
		/// <summary>
		/// Builds the six result columns and takes the ordered selected measurements and the view
		/// and matching services that are refreshed after replaces.
		/// </summary>
		public InformationFinder(IFastReporterServicesProvider fastReporterServicesProvider)
		{
			findResult = new DataTable();
			AddColumnsToResultTable();
			var measurementWindowServices = fastReporterServicesProvider.GetService<IMeasurementWindowServices>();
			selectedMeasurements = measurementWindowServices.OrderedSelectedMeasurements;
			haViewControllerServices = fastReporterServicesProvider.GetService<IHaViewControllerServices>();
			matchedWindow = fastReporterServicesProvider.GetService<IMatchedWindow>();
			findNextCounter = 0;
			measurementCounter = 0;
			isCaptionProcessed = false;
		}
		#endregion Constructor

		#region Functions
		/// <summary>
		/// The column names here are the ones every other method uses to read and write rows.
		/// </summary>
		private void AddColumnsToResultTable()
		{
			findResult.Columns.Add("File Name");
			findResult.Columns.Add("Identifier");
			findResult.Columns.Add("Field Name");
			findResult.Columns.Add("Field Value");
			findResult.Columns.Add("Value To Be Replace");
			findResult.Columns.Add("Measurement Name");
		}

		/// <summary>
		/// Return DataTable of Find Result(s)
		/// </summary>
		/// <returns></returns>
		public DataTable FindAll(BaseProgressBar activityBar = null, bool isReplace = false, bool isSelectMeasurementByKeyword = false)
		{
			// Rows and columns are both rebuilt, so "Select" is added as the first column only for
			// a plain find, giving the grid its checkbox column.
			findResult.Clear();
			findResult.Columns.Clear();
			if (!findResult.Columns.Contains("Select") && !isReplace)
				findResult.Columns.Add("Select", typeof(bool));

			AddColumnsToResultTable();
			var groupName = GetGroupName();

			var value = 0;
			if (activityBar != null)
				activityBar.Value = 0;

			foreach (var measurement in selectedMeasurements)
			{
				if (activityBar != null)
					activityBar.Value = value++;

				activityBar?.Update();
				// On a replace, a measurement whose test file was already rewritten is skipped,
				// because the file-level change reached it already.
				if (!(listTestFilesName.Contains(measurement.TestFile.FileName) & isReplace))
				{
					var group = measurement.MeasurementData[Resources.Identification];
					// Passing isFindNext as false makes the method record every hit rather than
					// stopping after the first.
					FillGroupDetailsInDataRow(group, groupName, measurement, isReplace, out bool _, false, isSelectMeasurementByKeyword);
					if (isReplace && !isMeasurementUpdated)
						listTestFilesName.Add(measurement.TestFile.FileName);
				}
			}
			// A plain find returns without refreshing; only a replace changes data and needs the
			// view and matching updated.
			if (!isReplace)
				return findResult;

			haViewControllerServices.Refresh(selectedMeasurements);
			matchedWindow.UpdateMatching();

			return findResult;
		}

		/// <summary>
		/// Matches the keyword against each selected measurement's file name and adds the hits to
		/// ListMeasurementsToSelect; activityBar must not be null.
		/// </summary>
		public void SetListOfMeasurements(ActivityBar activityBar)
		{
			findResult.Clear();
			findResult.Columns.Clear();
			AddColumnsToResultTable();
			listTestFilesName.Clear();
			
			var count = 0;
			activityBar.Value = 0;
			foreach (var measurement in selectedMeasurements)
			{
				activityBar.Value = count++;
				activityBar.Update();

				var mesureName = Path.GetFileName(measurement.TestFile.FileName);

				// File-name mode lets an exact search also match the name without its extension,
				// e.g. "run1" matches "Run1.dat" when case is ignored.
				if (ShouldAddField(mesureName, isMatchCaseChecked, true))
					ListMeasurementsToSelect.Add(measurement);
			}
		}

		/// <summary>
		/// Fill all the Groups details in the result dataTable
		/// </summary>
		/// <param name="group"></param>
		/// <param name="currentGroupName"></param>
		/// <param name="measurement"></param>
		/// <param name="isReplace"></param>
		/// <param name="isMatchFound"></param>
		/// <param name="isFindNext"></param>
		/// <param name="isSelectMeasurementByKeyword"></param>
		private void FillGroupDetailsInDataRow(Groups group, string currentGroupName, IMeasurement measurement, bool isReplace, out bool isMatchFound, bool isFindNext = false, bool isSelectMeasurementByKeyword = false)
		{
			isMatchFound = false;
			var count = 0;
			// Only editable, non-link fields are searched, and find-next field indexes count
			// positions in this filtered sequence.
			var fields = group.GroupsList[currentGroupName].Fields.Where(field => !field.IsReadOnly && !(field is LinkField));
			foreach (var field in fields)
			{
				// Job test files are never searched in any group whose name contains the
				// identifiers name; the method returns before adding a row.
				if (measurement.TestFile is BaseJobFile && currentGroupName.Contains(Resources.Identifiers))
					return;

				// Skips the fields already visited by earlier find-next calls in this measurement.
				if (isFindNext && count < findNextCounter)
				{
					count++;
					continue;
				}

				foreach (var valuePairs in GetFieldName(field))
				{
					// Identifiers group after a caption hit: go straight to this field's value.
					if (currentGroupName.Equals(Resources.Identifiers) && valuePairs.Key && isCaptionProcessed)
						continue;

					// A field whose caption equals the None resource has its value ignored in the
					// Identifiers group, though its caption can still match.
					if (currentGroupName.Equals(Resources.Identifiers) && field.Caption.Equals(Resources.None) && !valuePairs.Key)
						continue;

					// A caption miss does not advance the field index, because the same field's
					// value pair may still match.
					if (!ShouldAddField(valuePairs.Value, isMatchCaseChecked))
					{
						if (valuePairs.Key)
							continue;
						// A value miss moves find-next past this field and clears the caption flag
						// for the next one.
						count++;
						if (isFindNext)
						{
							findNextCounter++;
							isCaptionProcessed = false;
						}
						continue;
					}
					// In keyword-selection mode the first hit only adds the measurement and ends
					// the scan of that measurement; no row is written.
					if (isSelectMeasurementByKeyword && !ListMeasurementsToSelect.Contains(measurement))
					{
						ListMeasurementsToSelect.Add(measurement);
						return;
					}
					var errorMessage = string.Empty;
					var newValue = string.Empty;
					// The row shows the text before replacement: the caption for a caption pair,
					// the display value otherwise.
					var fieldValue = valuePairs.Key ? field.Caption : field.DisplayValue;
					if (isReplace)
						UpdateMeasurement(measurement, field, isMatchCaseChecked, currentGroupName, @group, valuePairs.Key, out errorMessage, out newValue);

					FillData(measurement, fieldValue, newValue, field, isReplace, errorMessage, valuePairs.Key);
					isMatchFound = true;
					// Find-next stops at the first hit so the caller can show a single result.
					if (!isFindNext)
						continue;

					// Example with FindIn.Identifiers, caption "Color", value "Red" and search
					// "r": the first call hits the caption, sets the flag and keeps the index at
					// 0. The next call skips the caption, hits "Red", clears the flag and moves
					// the index to 1.
					if (currentGroupName.Equals(Resources.Identifiers))
					{
						isCaptionProcessed = valuePairs.Key;
						if(!valuePairs.Key)
							findNextCounter++;
						return;
					}
					findNextCounter++;
					return;
				}
			}
		}

		/// <summary>
		/// Check/Uncheck all or particular(row-wise) the checkbox of select column
		/// </summary>
		/// <param name="isCheck">true or false</param>
		/// <param name="rowNumber">whether check or uncheck particular row or all the rows for selection column(1 or 0 respectively)</param>
		public void SetCheckBoxValues(bool isCheck, int rowNumber = 0)
		{
			// Row number 0 means all rows; any other number is 1-based, so 1 sets the first row.
			if (rowNumber == 0)
			{
				foreach (DataRow t in findResult.Rows)
				{
					t["Select"] = isCheck;
				}
			}
			else
				findResult.Rows[rowNumber - 1]["Select"] = isCheck;
		}

		/// <summary>
		/// Fill all the Groups details in the result dataRow list based on selection
		/// </summary>
		/// <param name="group"></param>
		/// <param name="currentGroupName"></param>
		/// <param name="measurement"></param>
		/// <param name="fieldName"></param>
		/// <param name="isCaption"></param>
		private void FillGroupDetailsInDataRowForSelectiveFindAndReplace(Groups group, string currentGroupName, IMeasurement measurement, string fieldName, bool isCaption)
		{
			// Any exception is swallowed, so one entry that fails does not stop the rest of the
			// selective replace.
			try
			{
				// Only the first editable field with the given name is replaced; the loop breaks
				// after one.
				foreach (var field in group.GroupsList[currentGroupName].Fields.Where(field => !field.IsReadOnly && !(field is LinkField) && field.Name.Equals(fieldName)))
				{
					var fieldValue = isCaption ? field.Caption : field.DisplayValue;
					UpdateMeasurement(measurement, field, isMatchCaseChecked, currentGroupName, group, isCaption, out string errorMessage, out string newValue);
					FillData(measurement, fieldValue, newValue, field, true, errorMessage, isCaption);
					break;
				}
			}
			catch (Exception)
			{
				// ignored
			}
		}

		/// <summary>
		/// Get field name based upon "Find In" option selected
		/// </summary>
		/// <param name="field">selected measurement's field</param>
		/// <returns>True if caption needs to be updated else False and valuestring</returns>
		private Dictionary<bool, string> GetFieldName(Field field)
		{
			// Other FindIn values leave the map empty, so no field of that group can match. For
			// FindIn.Identifiers the caption entry is inserted before the value entry.
			var selectedFields = new Dictionary<bool, string>();
			switch (findInGroup)
			{
				case FindIn.GeneralIdentification:
				case FindIn.Comments:
				case FindIn.IdentifiersValue:
					selectedFields.Add(false, field.DisplayValue);
					break;
				case FindIn.Identifiers:
					selectedFields.Add(true, field.Caption);
					selectedFields.Add(false, field.DisplayValue);
					break;
				case FindIn.IdentifiersName:
					selectedFields.Add(true, field.Caption);
					break;
			}
			return selectedFields;
		}

		/// <summary> 
		/// Update Measurements based on condition 
		/// </summary>
		/// <param name="measurement"></param>
		/// <param name="field"></param>
		/// <param name="isMatchCase"></param>
		/// <param name="currentGroupName"></param>
		/// <param name="groups"></param>
		/// <param name="isCaption"></param>
		/// <param name="errorMessage"></param>
		/// <param name="newValue"></param>
		private void UpdateMeasurement(IMeasurement measurement, Field field, bool isMatchCase, string currentGroupName, Groups groups, bool isCaption, out string errorMessage, out string newValue)
		{
			// The replacement is built from Value.ToString() for values, not from DisplayValue,
			// and newValue is passed back even when an error blocks the write so the row can show
			// it.
			var fieldValue = newValue = GetFieldValue(isCaption ? field.Caption : field.Value.ToString(), isMatchCase);
			errorMessage = string.Empty;
			// The duplicate-caption check runs first; the field rules are only checked if it found
			// no error.
			CheckErrorForCaptionRepeated(currentGroupName, groups, isCaption, ref errorMessage, fieldValue);
			if (errorMessage.Equals(string.Empty))
				CheckErrorForFieldValue(measurement, field, currentGroupName, ref errorMessage, fieldValue, isCaption);
			if (!errorMessage.Equals(string.Empty))
				return;

            // A new Field carries the replacement text; the original field object is not edited
            // here.
            var replaceField = new Field(field.Name, field.Caption, fieldValue);

			// Custom identifier fields are rebuilt with all their auto-increment settings and both
			// routing flags, so the update takes the same route the original field would.
			if (field is CustomIdentifierField)
            {
				var replaceCustomField = field as CustomIdentifierField;
				replaceField = new CustomIdentifierField(replaceCustomField.Name, isCaption ? "FieldCaption" : "Value", fieldValue, replaceCustomField.AutoIncrement,
					replaceCustomField.Start, replaceCustomField.Stop, replaceCustomField.Step, replaceCustomField.IsCaptionEditable, replaceCustomField.IsAutoIncrementStartStopStepEditable);
				replaceField.UpdateMeasurementForUndoRedo = field.UpdateMeasurementForUndoRedo;
				((CustomIdentifierField)replaceField).UpdateMeasurementForCaption = ((CustomIdentifierField)field).UpdateMeasurementForCaption;
				UpdateMeasurementOrTestFile(measurement, replaceField, isCaption, replaceCustomField);
            }
			else
				UpdateMeasurementOrTestFile(measurement, replaceField, isCaption);
		}

		/// <summary>
		/// The new caption is compared without case against every caption in the named group,
		/// including the edited field's own, so a replacement that only changes letter case is also
		/// rejected.
		/// </summary>
		private static void CheckErrorForCaptionRepeated(string currentGroupName, Groups groups, bool isCaption, ref string errorMessage, string fieldValue)
		{
			if (!isCaption)
				return;

			var group1Fields =
				from @group in groups.GroupsList.Where(groupName => groupName.Name.Equals(currentGroupName))
				from item in @group.Fields.Where(item => item.Caption.ToLower().Equals(fieldValue.ToLower()))
				select @group;

			if (@group1Fields.Any())
				errorMessage = Resources.ErrorIdentifierNameCannotBeRepeated;
		}

		/// <summary>
		/// Sends the change either to the measurement (measurement-level flag set) or to the whole
		/// test file, and records which was used in isMeasurementUpdated.
		/// </summary>
		private void UpdateMeasurementOrTestFile(IMeasurement measurement, Field field, bool isCaption, CustomIdentifierField customField = null)
		{
			if (isCaption)
			{
				if (customField != null && customField.UpdateMeasurementForCaption)
				{
					measurement.UpdateMeasurements(field);
					isMeasurementUpdated = true;
				}
				else
				{
					// A file-level update is recorded during selective replace because it already
					// covers every selected row for this file, field and caption flag.
					measurement.TestFile.UpdateTestFile(new List<Field> {field});
					if (isSelectiveReplace)
						ListNonRepetitiveMeasurement.Add((Path.GetFileNameWithoutExtension(measurement.TestFile.FileName), field.Name, true));
					isMeasurementUpdated = false;
				}
			}
			else
			{
				if (field.UpdateMeasurementForUndoRedo)
				{
					measurement.UpdateMeasurements(field);
					isMeasurementUpdated = true;
				}
				else
				{
					measurement.TestFile.UpdateTestFile(new List<Field> {field});
					if (isSelectiveReplace)
						ListNonRepetitiveMeasurement.Add((Path.GetFileNameWithoutExtension(measurement.TestFile.FileName), field.Name, false));
					isMeasurementUpdated = false;
				}
			}
		}

		/// <summary>
		/// Rules are checked in this order and the first error found wins: caption edits only on
		/// custom identifier fields, no blank Job ID on JOB files, then the length limit.
		/// </summary>
		private static void CheckErrorForFieldValue(IMeasurement measurement, Field field, string currentGroupName, ref string errorMessage, string fieldValue, bool isCaption)
		{
			if (!(field is CustomIdentifierField) & isCaption)
			{
				errorMessage = Resources.ErrorIdentifierNameNotEditable;
				return;
			}
			var length = GetFieldLength(field, currentGroupName, isCaption);

			// A blank or whitespace-only Job ID in General Identification of a JOB file is
			// rejected.
			if (measurement.TestFile.FileType.Equals("JOB") && currentGroupName.Equals(Resources.GeneralIdentification) &&
				field.Caption.Equals(Resources.JobID) && fieldValue.Trim().Equals(string.Empty))
			{
				errorMessage = Resources.ErrorJobFieldBlank;
				return;
			}

			if (fieldValue.Length > length)
				errorMessage = Resources.ErrorMaxCharExceeded;
		}

		private static int GetFieldLength(Field field, string currentGroupName, bool isCaption)
		{
			// Default limit is 256 characters. Identifier captions (or the IdentifiersName group)
			// get 25, and identifier values get the field's own maximum.
			var length = 256;
			if ((currentGroupName.Equals(Resources.Identifiers) & isCaption) || currentGroupName.Equals(Resources.IdentifiersName))
				length = 25;
			else if ((currentGroupName.Equals(Resources.Identifiers) && !isCaption) || currentGroupName.Equals(Resources.IdentifiersValue))
				length = field.MaximumSupportedCharacters;
			return length;
		}

		private string GetFieldValue(string fieldValue, bool isMatchCase)
		{
			// An empty search text replaces the whole value with the replacement text.
			if (findWhatText.Equals(string.Empty))
				return replaceWithText;

			string replaceResult;
			// Substring mode replaces each occurrence, with a case-sensitive string replace when
			// Match Case is set. Whole-value mode replaces the entire value.
			if (IsContainsChecked)
			{
				if (isMatchCase)
					replaceResult = fieldValue.Replace(findWhatText, replaceWithText);
				else
					replaceResult = RegexReplace(fieldValue);
			}
			else
				replaceResult = ReplaceWithText;

			return replaceResult;
		}

		private string RegexReplace(string fieldValue)
		{
			var regexObj = new Regex(Regex.Escape(FindWhatText), RegexOptions.Multiline | RegexOptions.IgnoreCase);
			// The search text is escaped and "$" in the replacement is doubled, so both are taken
			// literally. For example, "Line A" with search "a" and replacement "B$1" gives "Line
			// B$1".
			var newField = regexObj.Replace(fieldValue, replaceWithText.Replace("$", "$$"));
			return newField;
		}

		/// <summary>
		/// Check measurement field value contains(word)
		/// </summary>
		/// <param name="fieldValue"></param>
		/// <param name="isMatchCase"></param>
		/// <param name="isFindKeywordForFileName"></param>
		/// <returns>True if it should be added to result else False</returns>
		private bool ShouldAddField(string fieldValue, bool isMatchCase, bool isFindKeywordForFileName = false)
		{
			// Substring mode needs non-empty search text. Otherwise the whole value must equal it:
			// exactly when Match Case is set, or after trimming and lower-casing when it is not.
			// An empty search in substring mode therefore only matches empty values.
			if (IsContainsChecked && !findWhatText.Equals(string.Empty))
			{
				if (isMatchCase)
				{
					if (fieldValue.Contains(findWhatText))
						return true;
				}
				else
				{
					if (fieldValue.Trim().ToLower().Contains(findWhatText.ToLower()))
						return true;
				}
			}
			else if (isMatchCase)
			{
				// The case-sensitive whole-value comparison does not trim the field value.
				if (fieldValue.Equals(findWhatText))
					return true;

				if (isFindKeywordForFileName && Path.GetFileNameWithoutExtension(fieldValue).Trim().Equals(findWhatText))
					return true;
			}
			else
			{
				// The case-insensitive branch trims the field value and lower-cases both sides
				// before comparing.
				if (fieldValue.Trim().ToLower().Equals(findWhatText.ToLower()))
					return true;

				if (isFindKeywordForFileName && Path.GetFileNameWithoutExtension(fieldValue).Trim().ToLower().Equals(findWhatText.ToLower()))
						return true;
			}
			return false;
		}

		/// <summary>
		/// Fill Data based upon the find button clicked
		/// </summary>
		/// <param name="measurement"></param>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		/// <param name="field"></param>
		/// <param name="isReplace"></param>
		/// <param name="errorMessage"></param>
		/// <param name="isCaption"></param>
		private void FillData(IMeasurement measurement, string oldValue, string newValue, Field field, bool isReplace, string errorMessage, bool isCaption)
		{
			// Replace rows go through FillDataForReplace, which can add one row per linked
			// measurement; find rows add exactly one row.
			if (isReplace)
				FillDataForReplace(measurement, oldValue, newValue, field, isCaption, errorMessage);
			else
				FillDataRows(field, oldValue, newValue, measurement, isCaption, "");
		}

		/// <summary>
		/// Fill data for Replace or Replace All
		/// </summary>
		/// <param name="measurement"></param>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		/// <param name="field"></param>
		/// <param name="isCaption"></param>
		/// <param name="errorMessage"></param>
		private void FillDataForReplace(IMeasurement measurement, string oldValue, string newValue, Field field, bool isCaption, string errorMessage = "")
		{
			// The rows follow the same routing as UpdateMeasurementOrTestFile: one row for a
			// measurement-level update, otherwise one for every measurement linked to the test
			// file.
			var measurements = new List<IMeasurement>();
			if (isCaption)
			{
				if (field is CustomIdentifierField && (field as CustomIdentifierField).UpdateMeasurementForCaption)
					measurements.Add(measurement);
				else
				{
					foreach (var measurementsList in measurement.TestFile.LinkedMeasurements.Values)
						measurements.AddRange(measurementsList);
				}
			}
			else
			{
				if (field.UpdateMeasurementForUndoRedo)
					measurements.Add(measurement);
				else
				{
					foreach (var measurementsList in measurement.TestFile.LinkedMeasurements.Values)
						measurements.AddRange(measurementsList);
				}
			}

			foreach (var m in measurements)
			{
				FillDataRows(field, oldValue, newValue, m, isCaption, errorMessage);
			}
		}

		private void FillDataRows(Field field, string oldValue, string newValue, IMeasurement measurement, bool isCaption, string errorMessage = "")
		{
			var dr = findResult.NewRow();
			// Local job files show their job name; other files show the file name without
			// extension.
			dr["File Name"] = measurement.TestFile is BaseLocalJobFile ? (measurement.TestFile as BaseLocalJobFile).JobName : Path.GetFileNameWithoutExtension(measurement.TestFile.FileName);
			dr["Identifier"] = Utilities.GetIdentifiers(measurement);
			FillFieldNameAndValue(field, oldValue, isCaption, dr);
			// When an error blocked the replace, this column shows the error text instead of the
			// new value.
			dr["Value To Be Replace"] = errorMessage.Equals(string.Empty) ? newValue : errorMessage;
			if (findResult.Columns.Contains("Select"))
				dr["Select"] = false;
			// This key is split on '|' by PerformSelectiveReplace, so its four parts must stay in
			// this order.
			dr["Measurement Name"] = $@"{Path.GetFileNameWithoutExtension(measurement.TestFile.FileName)}|{measurement.MeasurementWindowInfo.MeasurementId.DisplayValue}|{field.Name}|{isCaption}";
			findResult.Rows.Add(dr);
		}

		private void FillFieldNameAndValue(Field field, string oldValue, bool readCaption, DataRow dr)
		{
		    // The number after "Identifiers" is shown 1-based, e.g. "Identifiers0" is labelled 1.
		    // If parsing fails, num stays 0 and the label shows 0.
		    if(double.TryParse(field.Name.Replace("Identifiers", string.Empty), out var num))
				num++;
			dr["Field Name"] = FindInGroup switch
			{
				FindIn.IdentifiersName => string.Format(Resources.Identifiers_No_Name, num.ToString(CultureInfo.InvariantCulture)),
				FindIn.IdentifiersValue => string.Format(Resources.Identifiers_No_Value, num.ToString(CultureInfo.InvariantCulture)),
				FindIn.Identifiers => readCaption ? string.Format(Resources.Identifiers_No_Name, num.ToString(CultureInfo.InvariantCulture)) : string.Format(Resources.Identifiers_No_Value, num.ToString(CultureInfo.InvariantCulture)),
				_ => field.Caption
			};

			// Every FindIn option shows the value before replacement.
			dr["Field Value"] = FindInGroup switch
			{
				FindIn.IdentifiersName => oldValue,
				FindIn.IdentifiersValue => oldValue,
				FindIn.Identifiers => oldValue,
				_ => oldValue
			};
		}

		/// <summary>
		/// Get Group name based upon "Find In" option selected
		/// </summary>
		/// <returns></returns>
		private string GetGroupName()
		{
			// All three identifier options search the same Identifiers group; they differ only in
			// which pairs GetFieldName returns.
			string groupName;
			switch (findInGroup)
			{
				case FindIn.GeneralIdentification:
					groupName = Resources.GeneralIdentification;
					break;
				case FindIn.Comments:
					groupName = Resources.AdditionalInformation;
					break;
				case FindIn.Identifiers:
					groupName = Resources.Identifiers;
					break;
				case FindIn.IdentifiersName:
					groupName = Resources.Identifiers;
					break;
				case FindIn.IdentifiersValue:
					groupName = Resources.Identifiers;
					break;
				default:
					groupName = string.Empty;
					break;
			}
			return groupName;
		}

		/// <summary>
		/// Checks for the measurement next occurance of the found word
		/// </summary>
		/// <returns></returns>
		public DataTable FindNext(BaseProgressBar activityBar, bool isReplace = false)
		{
			// The list of replaced files is cleared on every call, so it only prevents repeats
			// within this call.
			var groupName = GetGroupName();
			var value = 0;
			listTestFilesName.Clear();
			// If the table still has its "Select" column from a FindAll, Replace rewrites only the
			// checked rows and skips the step-by-step search.
			if (isReplace && findResult.Columns.Contains("Select"))
				return GetSelectiveReplaceMeasurements(activityBar);

			// Only rows are cleared, so the columns from the last FindAll or SetListOfMeasurements
			// stay.
			findResult.Clear();
			foreach (var measurement in selectedMeasurements)
			{
				// Skips the measurements before the saved index, e.g. with measurementCounter 2
				// the first two are passed over.
				if (value != measurementCounter && measurementCounter != 0)
				{
					value++;
					continue;
				}

				if (!(listTestFilesName.Contains(measurement.TestFile.FileName) & isReplace))
				{
					var group = measurement.MeasurementData[Resources.Identification];
					FillGroupDetailsInDataRow(group, groupName, measurement, isReplace, out var isMatchFound, true);

					// On a hit the counters are left as they are, so the next call resumes inside
					// this measurement.
					if (isMatchFound)
					{
						if (isReplace)
						{
							haViewControllerServices.Refresh(selectedMeasurements);
							matchedWindow.UpdateMatching();
						}
						return findResult;
					}

					// No hit here: restart at the first field and move on to the next measurement.
					findNextCounter = 0;
					measurementCounter++;

					if (isReplace && !isMeasurementUpdated)
						listTestFilesName.Add(measurement.TestFile.FileName);
					value++;
				}
			}

			// After the last measurement the walk starts over from the first.
			measurementCounter = 0;

			if (!isReplace)
				return findResult;

			haViewControllerServices.Refresh(selectedMeasurements);
			matchedWindow.UpdateMatching();

			return findResult;
		}

		/// <summary>
		/// Runs the selective replace on the checked rows, or shows a message when rows exist but
		/// none is checked; an empty table does neither.
		/// </summary>
		private DataTable GetSelectiveReplaceMeasurements(BaseProgressBar activityBar)
		{
			var isAnySelected = false;
			ListSelectiveMeasurements.Clear();
			foreach (DataRow row in findResult.Rows)
			{
				// Set for every row, so it means the table has rows, not that any row is checked.
				isAnySelected = true;
				bool.TryParse(row["Select"].ToString(), out var isSelected);
				if (isSelected)
					ListSelectiveMeasurements.Add(row["Measurement Name"].ToString());
			}

			// The "Select" column is removed after replacing, so the next Replace takes the normal
			// find-next path.
			if (ListSelectiveMeasurements.Count > 0)
			{
				ListNonRepetitiveMeasurement.Clear();
				PerformSelectiveReplace(activityBar);
				findResult.Columns.Remove("Select");
			}
			else if (isAnySelected)
				MessageBox.Show(haViewControllerServices.MainForm, Resources.SelectReplaceErrorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

			return findResult;
		}

		private void PerformSelectiveReplace(BaseProgressBar activityBar)
		{
			// The flag makes file-level updates record themselves for duplicate skipping; it is
			// cleared once all entries are processed.
			isSelectiveReplace = true;
			findResult.Clear();
			var groupName = GetGroupName();
			var value = 0;
			activityBar.Value = 0;
			foreach (var measurementString in ListSelectiveMeasurements)
			{
				activityBar.Value = value++;
				activityBar.Update();

				// Key parts: [0] file name without extension, [1] measurement ID display value,
				// [2] field name, [3] caption flag.
				var measurementValue = measurementString.Split('|')[0];
				var fieldName = measurementString.Split('|')[2];
				bool.TryParse(measurementString.Split('|')[3], out var isCaption);
				var measurement = selectedMeasurements.FirstOrDefault(s => Path.GetFileNameWithoutExtension(s.TestFile.FileName).Equals(measurementValue) && s.MeasurementWindowInfo.MeasurementId.DisplayValue.Equals(measurementString.Split('|')[1]));

				bool.TryParse(measurementString.Split('|')[3], out var isHeader);
				// Entries already covered by an earlier file-level update of the same file, field
				// and caption flag are skipped.
				if (ListNonRepetitiveMeasurement.Count > 0)
                {
					if (ListNonRepetitiveMeasurement.Contains((Path.GetFileNameWithoutExtension(measurement?.TestFile.FileName), measurementString.Split('|')[2], isHeader)))
                    {
						continue;
					}
                }
				if (measurement != null)
				{
					var group = measurement.MeasurementData[Resources.Identification];
					if (group.Name.Equals(Resources.Identification))
						FillGroupDetailsInDataRowForSelectiveFindAndReplace(group, groupName, measurement, fieldName, isCaption);
				}
			}
			haViewControllerServices.Refresh(selectedMeasurements);
			matchedWindow.UpdateMatching();
			isSelectiveReplace = false;
		}

		/// <summary>
		/// Replace measurements
		/// </summary>
		/// <returns></returns>
		public DataTable Replace(BaseProgressBar activityBar)
		{
			// A preceding FindNext already moved past the hit it showed, so the counters are
			// stepped back to revisit it. After a value hit the index drops by one and the caption
			// is skipped. After a caption hit the flag is cleared so the caption is tested again.
			if (IsFindNextClicked)
			{
				if (isCaptionProcessed)
					isCaptionProcessed = false;
				else if (findNextCounter != 0)
				{
					isCaptionProcessed = true;
					findNextCounter--;
				}
				IsFindNextClicked = false;
			}
			return FindNext(activityBar, true);
		}
		/// <summary>
		/// Static and shared: it is cleared before each selective replace and filled by file-level
		/// updates during it.
		/// </summary>
		private static readonly List<(string measurement, string fieldName, bool isCaption)> ListNonRepetitiveMeasurement = new List<(string measurement, string fieldName, bool isCaption)>();

		/// <summary>
		/// Replace all measurements
		/// </summary>
		/// <returns></returns>
		public DataTable ReplaceAll(BaseProgressBar activityBar)
		{
			return FindAll(activityBar, true);
		}
		#endregion Functions
	}
}
