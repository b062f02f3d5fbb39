/*
 * A dialog, kept as one shared instance, that saves or exports several selected test files at
 * once. The user picks a folder and a format supported by every selected file, then either keeps
 * the original names or builds new names from checked documentation fields joined by a separator,
 * with optional custom text. CreateInstance builds or refreshes the instance. Unless the call is
 * an exchange upload, SetContent fills the format list and restores the saved naming options or
 * resets them to defaults. On Save the options are stored and an ActivityBar is shown modally; its
 * Shown handler does the actual save. SetDefaultFileName updates the sample file name after each
 * option change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.HostApplication.FileSaveAsOperation
{
	internal sealed class MultipleFilesSaveAsDialog : BaseForm
	{
		#region Private members

		/// <summary>
		/// True when at least one save-as extension is shared by the selection. When false, the
		/// format panel is hidden and btnSave_Click does not store the naming settings.
		/// </summary>
		private bool sameType = true;
		private List<ITestFile> selectedFiles;
		/// <summary>
		/// Filter strings in "description|pattern" form. AddItemsToFileFormatCombobox rebuilds this
		/// list on each call, and GetTotalFilterString looks descriptions up in it.
		/// </summary>
		private List<string> saveAsExtensions = new List<string>(0);
		private readonly List<string> saveAsFiles = new List<string>(0);
		/// <summary>
		/// Characters rejected in the custom text, both while typing (KeyPress) and when the box
		/// loses focus (Leave).
		/// </summary>
		private readonly char[] invalidCharsForCustomField = new[] { '?', '/', '<', '>', '”', ':', '*', '|', '\\', '"' };
		/// <summary>
		/// Name of the list view item that stands for the custom text. Items are found and compared
		/// by this Name, not by their display Text.
		/// </summary>
		private readonly string customField = "%CustomField";
		/// <summary>
		/// Whether the original-name option was chosen on the last save. HideExtensionPanel uses it
		/// to restore that choice when the format panel is shown again.
		/// </summary>
		private bool isOriginalFileName = true;

		#endregion

		#region Singleton

		/// <summary>
		/// The single instance returned by CreateInstance. Later calls reuse this form with new
		/// files instead of building another one.
		/// </summary>
		private static MultipleFilesSaveAsDialog selfObject;
		private readonly FastReporterHaServices fastReporterHaServices;
		private readonly MainForm mainForm;
		private ActivityBar activityBar;

		/// <summary>
		/// Write-only. An index outside the combo's range is ignored, so a stale index cannot
		/// throw.
		/// </summary>
		public int FilterIndex
		{
			set
			{
				if (value < cmbFileFormat.Items.Count && value >= 0)
					cmbFileFormat.SelectedIndex = value;
			}
		}


		/// <summary>
		/// Separators are listed in display order. The None and Space entries are resource strings,
		/// which GetSeparator maps back to "" and " ". The panel's designer position is stored so
		/// HideExtensionPanel can move the panel back after moving it up.
		/// </summary>
		private MultipleFilesSaveAsDialog(List<ITestFile> selectedTestFiles)
		{
			InitializeComponent();
			SetIsUseMeasurement(selectedTestFiles);
			selectedFiles = selectedTestFiles;
			pnlFilenameOptionsLoc = new Point(pnlFilenameOptions.Location.X, pnlFilenameOptions.Location.Y);
			separators = new object[] { CommonResources.None, "-", CommonResources.Space, ";", ",", "_" };
			cmbBoxSeparator.Items.AddRange(separators);
			txtPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			fastReporterHaServices = FastReporterHaServices.CreateInstance();
			mainForm = fastReporterHaServices.GetService<MainForm>();
			var dipSetting = new DpiSettings();
			dipSetting.GetControlSettings(this);
			dipSetting.SetControlSettings(this);
		}

		/// <summary>
		/// Sets isUseMeasurement when any selected file's first measurement has the custom property
		/// "Use Measurement" set to true, and stops at the first match. Each file must have at
		/// least one measurement.
		/// </summary>
		private void SetIsUseMeasurement(List<ITestFile> selectedTestFiles)
		{
			isUseMeasurement = false;
			foreach (var testFile in selectedTestFiles)
			{
				bool isUseMeasurementValue;
				testFile.Measurements[0].CustomProperties.TryGet<bool>("Use Measurement", out isUseMeasurementValue);
				if (isUseMeasurementValue)
				{
					isUseMeasurement = true;
					return;
				}
			}
		}

		/// <summary>
		/// Scales the form and the listed controls to the horizontal DPI read from a Graphics
		/// created for this form.
		/// </summary>
		private void SetDip()
		{
			DpiSetter.CurrentDpi = (int)CreateGraphics().DpiX;
			DpiSetter.SetSize(this);
			DpiSetter.SetSizeAndLocation(lblSaveIn);
			DpiSetter.SetSizeAndLocation(txtPath);
			DpiSetter.SetSizeAndLocation(btnOpenFolder);
			DpiSetter.SetSizeAndLocation(pnlExtensions);
			DpiSetter.SetSizeAndLocation(lblSaveAsType);
			DpiSetter.SetSizeAndLocation(cmbFileFormat);
			DpiSetter.SetSizeAndLocation(pnlButtons);
			DpiSetter.SetSizeAndLocation(btnSave);
			DpiSetter.SetSizeAndLocation(btnCancel);
		}

		/// <summary>
		/// Fills the format combo with the extensions every selected item supports. For a job
		/// selection it starts from the first file's first measurement and intersects with each
		/// selected measurement; otherwise it starts from the first file and intersects with each
		/// file. For example, if A supports {X,Y,Z}, B supports {Y,Z} and C supports {Z}, only Z
		/// remains. JSON-only mode offers the JSON filter alone. An empty selection gives no
		/// extensions, so sameType becomes false.
		/// </summary>
		private void AddItemsToFileFormatCombobox(bool isOnlyJsonFormatSupported = false)
		{
			listViewDocumentation.Items.Clear();
			isSor = false;
			cmbFileFormat.Items.Clear();
			saveAsExtensions.Clear();
			if (selectedFiles == null)
				return;
			if (selectedFiles.Count > 0)
			{
				// Whether this is a job selection is read from the file window's selection
				// service, not from selectedFiles.
				if (((IFilesSelectionService)fastReporterHaServices.GetService<IFileWindowServices>()).SelectedFiles.Any(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) || x is BaseLocalJobFile))
				{
					var jobFile = selectedFiles[0].Measurements[0].JobFileDetails;
					var saveAsSupportedExtensions = new string[jobFile.SaveAsSupportedExtensions.Count];
					jobFile.SaveAsSupportedExtensions.CopyTo(saveAsSupportedExtensions);
					saveAsExtensions = saveAsSupportedExtensions.ToList();
					foreach (var measurement in ((IMeasurementSelectionService)fastReporterHaServices.GetService<IMeasurementWindowServices>()).SelectedMeasurements)
					{
						jobFile = measurement.JobFileDetails;

						if (saveAsExtensions.Count == 0)
							break;

						// Except is copied to a list first, so saveAsExtensions is not changed
						// while it is being enumerated.
						foreach (var item in saveAsExtensions.Except(jobFile.SaveAsSupportedExtensions).ToList())
						{
							saveAsExtensions.Remove(item);
						}
					}
				}
				else
				{
					// In the normal case the array is only allocated here; it is filled by CopyTo
					// below, and the list is then rebuilt from it.
					var saveAsSupportedExtensions = isOnlyJsonFormatSupported ? new[] { Resources.JsonFilter } : new string[selectedFiles[0].SaveAsSupportedExtensions.Count];
					saveAsExtensions = saveAsSupportedExtensions.ToList();
					// btnDefault_Click later reads this button text back to tell whether JSON-only
					// mode is active.
					btnSave.Text = isOnlyJsonFormatSupported ? Resources.Export : Resources.SaveFile;
					if (!isOnlyJsonFormatSupported)
					{
						selectedFiles[0].SaveAsSupportedExtensions.CopyTo(saveAsSupportedExtensions);
						saveAsExtensions = saveAsSupportedExtensions.ToList();
						foreach (var file in selectedFiles)
						{
							if (saveAsExtensions.Count == 0)
								break;

							foreach (var item in saveAsExtensions.Except(file.SaveAsSupportedExtensions).ToList())
							{
								saveAsExtensions.Remove(item);
							}
						}
					}
				}
			}
			sameType = saveAsExtensions.Count > 0;
			if (sameType)
			{
				HideExtensionPanel(false);
				foreach (var item in saveAsExtensions)
				{
					var filterString = GetFilterString(item);
					// Only the description part goes into the combo, and duplicates are skipped.
					// GetTotalFilterString maps the chosen description back to a full filter.
					if (!cmbFileFormat.Items.Contains(filterString))
						cmbFileFormat.Items.Add(filterString);
				}
				// Setting the index raises SelectedIndexChanged unless the caller has detached
				// that handler beforehand.
				cmbFileFormat.SelectedIndex = 0;
			}
			else
				HideExtensionPanel(true);
			CommonMethods.FillFilenamingListbox(selectedFiles, listViewDocumentation);
		}

		/// <summary>
		/// Returns the text before the first '|', or the whole string if it has none. For "Text
		/// (*.txt)|*.txt" it returns "Text (*.txt)".
		/// </summary>
		private string GetFilterString(string strFilterString)
		{
			var filterString = string.Empty;
			var values = strFilterString.Split("|".ToCharArray());
			if (values.Length != 0)
				filterString = values[0];
			return filterString;
		}

		/// <summary>
		/// Returns the first saveAsExtensions entry that contains the given description, and an
		/// empty string for null or empty input or when nothing matches.
		/// </summary>
		private string GetTotalFilterString(string strFilterString)
		{
			var filterString = string.Empty;
			if (string.IsNullOrEmpty(strFilterString))
				return filterString;
			foreach (var str in saveAsExtensions.Where(str => str.Contains(strFilterString)))
			{
				filterString = str;
				break;
			}
			return filterString;
		}

		/// <summary>
		/// Input without '|' comes back unchanged, so an empty filter gives an empty extension.
		/// Otherwise the second part is returned with '*' removed, so "Text|*.txt" gives ".txt".
		/// </summary>
		private string GetExtensionFromFilter(string strFilterString)
		{
			var extension = strFilterString;
			if (!strFilterString.Contains("|"))
				return extension;
			var values = strFilterString.Split("|".ToCharArray());
			if (values.Length >= 2)
				extension = values[1].Replace("*", "");
			return extension;
		}

		/// <summary>
		/// Hiding the format panel moves the naming options up into its place. Then an all-job
		/// selection is forced to documentation naming, and any other selection is forced to
		/// original names with the rename group disabled. Showing the panel restores the stored
		/// position and the last naming choice, except that all-job selections always use
		/// documentation naming.
		/// </summary>
		private void HideExtensionPanel(bool hideExtensionPanel)
		{
			pnlExtensions.Visible = !hideExtensionPanel;
			var isAllJobFiles = ((IFilesSelectionService)fastReporterHaServices.GetService<IFileWindowServices>()).SelectedFiles.All(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) || x is BaseLocalJobFile);
			if (hideExtensionPanel)
			{
				pnlFilenameOptions.Location = new Point(pnlFilenameOptions.Location.X, pnlExtensions.Location.Y);
				rdbUseFileDocumentation.Checked = isAllJobFiles;
				rdbUseFileDocumentation.Enabled = isAllJobFiles;
				rbdUseOriginalFileName.Checked = !isAllJobFiles;
				rbdUseOriginalFileName.Enabled = !isAllJobFiles;
				grpBoxRenameFiles.Enabled = isAllJobFiles;
			}
			else
			{
				pnlFilenameOptions.Location = pnlFilenameOptionsLoc;
				rdbUseFileDocumentation.Checked = isAllJobFiles || !isOriginalFileName;
				rdbUseFileDocumentation.Enabled = true;
				rbdUseOriginalFileName.Checked = !isAllJobFiles && isOriginalFileName;
				grpBoxRenameFiles.Enabled = true;
				EnableDisableRenameGroup();
			}
		}

		#endregion

		#region Implementation

		/// <summary>
		/// The first call builds the form; later calls only refresh the use-measurement flag and
		/// the file list. With isUploadToExchange set, SetContent is skipped and the form keeps its
		/// previous content.
		/// </summary>
		internal static MultipleFilesSaveAsDialog CreateInstance(List<ITestFile> selectedTestFiles,bool isOnlyJsonFormatSupported = false, bool isUploadToExchange = false)
		{
			if (selfObject == null)
				selfObject = new MultipleFilesSaveAsDialog(selectedTestFiles);
			else
			{
				selfObject.SetIsUseMeasurement(selectedTestFiles);
				selfObject.selectedFiles = selectedTestFiles;
			}
			if(!isUploadToExchange)
				selfObject.SetContent(isOnlyJsonFormatSupported);
			return selfObject;
		}

		/// <summary>
		/// Detaches the four change handlers before rebuilding the format list, so the rebuild does
		/// not update the sample name from a half-built state.
		/// </summary>
		private void SetContent(bool isOnlyJsonFormatSupported = false)
		{
			txtCustomField.Leave -= txtCustomField_Leave;
			cmbBoxSeparator.SelectedIndexChanged -= cmbBoxSeparator_SelectedIndexChanged;
			listViewDocumentation.ItemChecked -= listViewDocumentation_ItemChecked;
			cmbFileFormat.SelectedIndexChanged -= cmbFileFormat_SelectedIndexChanged;
			selfObject.AddItemsToFileFormatCombobox(isOnlyJsonFormatSupported);
			Text = isOnlyJsonFormatSupported ? CommonResources.ExportToJson : CommonResources.SaveAs;

			// ContentSet means an earlier save stored naming settings. Those are restored;
			// otherwise defaults are applied.
			if (SaveAsDialogSettings.GetInstance().ContentSet)
				RestoreSettings();
			else
				selfObject.DefaultSettingsForFileRename();
			// Any job file in the selection forces documentation naming and disables the
			// original-name option.
			var isAllJobFiles = selectedFiles.Any(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) || x is BaseLocalJobFile);
			if (isAllJobFiles)
			{
				rdbUseFileDocumentation.Checked = true;
				rbdUseOriginalFileName.Checked = false;
				EnableDisableRenameGroup();
			}
			rbdUseOriginalFileName.Enabled = !isAllJobFiles;
			// A JSON export where a measurement has "Use Measurement" set also forces
			// documentation naming.
			if(isOnlyJsonFormatSupported && isUseMeasurement)
			{
				rbdUseOriginalFileName.Enabled = false;
				rdbUseFileDocumentation.Checked = true;
				grpBoxRenameFiles.Enabled = true;
			}
			txtCustomField.Leave += txtCustomField_Leave;
			cmbBoxSeparator.SelectedIndexChanged += cmbBoxSeparator_SelectedIndexChanged;
			listViewDocumentation.ItemChecked += listViewDocumentation_ItemChecked;
			cmbFileFormat.SelectedIndexChanged += cmbFileFormat_SelectedIndexChanged;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnOpenFolder_Click(object sender, EventArgs e)
		{
			folderBrowserDialog.SelectedPath = txtPath.Text;
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
				txtPath.Text = folderBrowserDialog.SelectedPath;
		}

		private void MultipleFilesSaveAsDialog_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		/// <summary>
		/// Checks run in this order: the folder must exist; documentation naming needs at least one
		/// checked field; and a lone custom field needs text. Naming settings are stored only when
		/// a shared format exists. ShowDialog blocks until the activity bar closes, and the save
		/// itself runs in activityBar_Shown.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(txtPath.Text))
			{
				MessageBox.Show(mainForm, string.Format(CommonResources.Message_NoFoundDirectoryOrRemovableDisk, txtPath.Text), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (rdbUseFileDocumentation.Checked)
			{
				if (listViewDocumentation.CheckedItems.Count == 0)
				{
					MessageBox.Show(mainForm, Resources.Message_NoDocumentationSelectedForSaveas, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				if (listViewDocumentation.CheckedItems.Count == 1 && listViewDocumentation.CheckedItems[0].Name == customField && string.IsNullOrEmpty(txtCustomField.Text))
				{
					MessageBox.Show(mainForm, Resources.Message_CustomFieldEmpty, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}

			if (sameType)
			{
				var listViewItems = new ListViewItem[listViewDocumentation.Items.Count];
				listViewDocumentation.Items.CopyTo(listViewItems, 0);
				// This assumes a separator is selected; the defaults select None.
				SaveAsDialogSettings.GetInstance().SetContent(listViewItems, cmbBoxSeparator.SelectedItem.ToString(), txtCustomField.Text.Trim());
			}

			Settings.Default.ExportToTextPath = txtPath.Text;
			Settings.Default.Save();
			
			if (((ISelectionService)fastReporterHaServices.GetService<IFileWindowServices>()).SelectedType != "JOB" && !((IFilesSelectionService)fastReporterHaServices.GetService<IFileWindowServices>()).SelectedFiles.Any(x => x is BaseLocalJobFile))
			{
				// For non-job saves the bar gets a range from 0 to the file count minus one; job
				// exports use the bar's simplest constructor.
				activityBar = new ActivityBar(Resources.ActivityBarMessage, 0, selectedFiles.Count - 1, (Form)this);
				((BaseProgressBar)activityBar).Owner = this;
				activityBar.Shown += activityBar_Shown;
				activityBar.TopMost = false;
				activityBar.ShowDialog(mainForm);
				isOriginalFileName = rbdUseOriginalFileName.Checked;
			}
			else
			{
				activityBar = new ActivityBar(Resources.ActivityBarMessage);
				((BaseProgressBar)activityBar).Owner = this;
				activityBar.Shown += activityBar_Shown;
				activityBar.TopMost = false;
				activityBar.ShowDialog(mainForm);
				isOriginalFileName = rbdUseOriginalFileName.Checked;
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Runs once the modal bar is visible, so the work happens while it is on screen. If the
		/// free-space check fails, only the bar closes and the dialog stays open. Job selections
		/// export the selected measurements and close the bar here. Other selections go to
		/// SaveFile.PerformSaveAs, which is given the bar.
		/// </summary>
		private void activityBar_Shown(object sender, EventArgs e)
		{
			if (IoHelper.ValidateSpaceBeforeSaveAsOperation(mainForm, txtPath.Text))
			{
				var saveOptions = GetSaveOptions();
				Settings.Default.TestFlow_ExportJobFilePath = saveOptions.FilePath;
				if (((ISelectionService)fastReporterHaServices.GetService<IFileWindowServices>()).SelectedType == "JOB" || ((IFilesSelectionService)fastReporterHaServices.GetService<IFileWindowServices>()).SelectedFiles.Any(x => x is BaseLocalJobFile))
				{
					FileSaveOperations.ExportJobMeasurements(((IMeasurementSelectionService)fastReporterHaServices.GetService<IMeasurementWindowServices>()).SelectedMeasurements, saveOptions);
					activityBar.Close();
				}
				else
				{
					var saveAs = new SaveFile();
					saveAs.PerformSaveAs(saveOptions, selectedFiles, (ActivityBar)sender);
				}
				Close();
			}
			else
				activityBar.Close();
		}

		/// <summary>
		/// Identifiers follow the list view order of the checked items, so moving items up or down
		/// changes the order of name parts. The null-conditional call covers an empty format combo;
		/// an empty filter then gives an empty extension.
		/// </summary>
		private SaveOptions GetSaveOptions()
		{
			var saveOptions = new SaveOptions();
			var listOfIdentifier = new List<string>();

			if (listViewDocumentation.CheckedItems.Count > 0)
				foreach (ListViewItem item in listViewDocumentation.CheckedItems)
				{
					listOfIdentifier.Add(item.Name);
				}
			saveOptions.FilePath = txtPath.Text;
			saveOptions.CustomText = txtCustomField.Text;
			var filterString = GetTotalFilterString(cmbFileFormat.SelectedItem?.ToString());
			saveOptions.FileExtension = GetExtensionFromFilter(filterString);
			saveOptions.Identifiers = listOfIdentifier;
			saveOptions.Separator = GetSeparator(cmbBoxSeparator.SelectedItem.ToString());
			saveOptions.UseDocumentation = rdbUseFileDocumentation.Checked;
			return saveOptions;
		}

		/// <summary>
		/// Builds fixed options that ignore the list view: documentation naming with two
		/// identifiers made from the Identifiers resource and index suffixes, "_" as separator, no
		/// custom text, the caller's extension and the folder in txtPath.
		/// </summary>
		public SaveOptions GetSaveOptionsForExchangeUploadFile(string fileExtension)
		{
			var saveOptions = new SaveOptions();
			var listOfIdentifier = new List<string>() {CommonResources.Identifiers+"%Identifiers0",CommonResources.Identifiers + "%Identifiers1"};

			saveOptions.FilePath = txtPath.Text;
			saveOptions.CustomText = string.Empty;
			saveOptions.FileExtension = fileExtension;
			saveOptions.Identifiers = listOfIdentifier;
			saveOptions.Separator = "_";
			saveOptions.UseDocumentation = true ;
			return saveOptions;
		}
		/// <summary>
		/// Maps the None and Space display entries back to "" and " ". Every other entry is already
		/// the literal separator.
		/// </summary>
		private string GetSeparator(string separator)
		{
			if (separator == CommonResources.None)
				separator = string.Empty;
			else if (separator == CommonResources.Space)
				separator = " ";
			return separator;
		}

		private void rbd_Click(object sender, EventArgs e)
		{
			EnableDisableRenameGroup();
		}

		/// <summary>
		/// The rename group is enabled only while the original-name option is unchecked.
		/// </summary>
		private void EnableDisableRenameGroup()
		{
			grpBoxRenameFiles.Enabled = !rbdUseOriginalFileName.Checked;
		}

		/// <summary>
		/// Checking or unchecking the custom field item enables or disables its text box.
		/// </summary>
		private void listViewDocumentation_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (e.Item.Name == customField)
				txtCustomField.Enabled = e.Item.Checked;
			SetDefaultFileName();
		}

		/// <summary>
		/// Builds the sample name from the checked items in list order. For example, items "A",
		/// custom text "X" and "B" with "-" and ".txt" give "A-X-B-", which is trimmed to
		/// "A-X-B.txt". Empty custom text adds no part. With no formats in the combo, the label is
		/// cleared.
		/// </summary>
		private void SetDefaultFileName()
		{
			if (cmbFileFormat.Items.Count > 0)
			{
				var filterString = GetTotalFilterString(cmbFileFormat.SelectedItem.ToString());
				var extension = GetExtensionFromFilter(filterString);
				var separator = GetSeparator(cmbBoxSeparator.SelectedItem.ToString());
				string customNameOrder = string.Empty;
				foreach (ListViewItem item in listViewDocumentation.CheckedItems)
				{
					if (item.Name == customField)
					{
						if (!string.IsNullOrEmpty(txtCustomField.Text.Trim()))
							customNameOrder = customNameOrder + txtCustomField.Text.Trim() + separator;
					}
					else
						customNameOrder = customNameOrder + item.Text + separator;
				}
				// Each part adds one separator, so the last one found is the trailing one. With
				// the None separator there is nothing to trim.
				if (!string.IsNullOrEmpty(customNameOrder) && customNameOrder.Contains(separator) && separator != string.Empty)
					customNameOrder = customNameOrder.Substring(0, customNameOrder.LastIndexOf(separator, StringComparison.Ordinal));
				customNameOrder += extension;
				lblSampleFileName.Text = customNameOrder;
			}
			else
				lblSampleFileName.Text = string.Empty;
		}

		/// <summary>
		/// Also catches invalid characters that got past KeyPress, for example by pasting. It
		/// restores the last accepted value kept in Tag, or an empty string if none was accepted
		/// yet.
		/// </summary>
		private void txtCustomField_Leave(object sender, EventArgs e)
		{
			txtCustomField.Text = txtCustomField.Text.Trim();
			if (txtCustomField.Text.Any(item => invalidCharsForCustomField.Contains(item)))
			{
				MessageBox.Show(Resources.Message_InvalidCustomField, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtCustomField.Text = txtCustomField.Tag == null ? string.Empty : txtCustomField.Tag.ToString();
			}
			else
				txtCustomField.Tag = txtCustomField.Text;
			SetDefaultFileName();
		}

		private void cmbBoxSeparator_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetDefaultFileName();
		}

		private void txtCustomField_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (invalidCharsForCustomField.Contains(e.KeyChar))
				e.Handled = true;
		}

		/// <summary>
		/// Rebuilds the format list in the same JSON mode, inferred from the Save button text, then
		/// resets the naming options.
		/// </summary>
		private void btnDefault_Click(object sender, EventArgs e)
		{
			AddItemsToFileFormatCombobox(btnSave.Text.Equals(Resources.Export));
			DefaultSettingsForFileRename();
		}

		private void cmbFileFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetDefaultFileName();
		}

		/// <summary>
		/// Saved items are applied only when their count matches the current list and every saved
		/// name exists in it; otherwise the defaults are used. Replacing the items brings back the
		/// saved order and check marks. The list must contain an item named customField.
		/// </summary>
		private void RestoreSettings()
		{
			var saveAsModify = SaveAsDialogSettings.GetInstance();
			var modified = false;
			if (listViewDocumentation.Items.Count == saveAsModify.Items.Length && saveAsModify.Items.All(item => listViewDocumentation.Items[item.Name] != null))
				modified = true;
			
			if (modified)
			{
				txtCustomField.Leave -= txtCustomField_Leave;
				cmbBoxSeparator.SelectedIndexChanged -= cmbBoxSeparator_SelectedIndexChanged;
				listViewDocumentation.ItemChecked -= listViewDocumentation_ItemChecked;
				cmbFileFormat.SelectedIndexChanged -= cmbFileFormat_SelectedIndexChanged;

				listViewDocumentation.Items.Clear();
				var listviewItem = new ListViewItem[saveAsModify.Items.Length];
				saveAsModify.Items.CopyTo(listviewItem, 0);
				listViewDocumentation.Items.AddRange(listviewItem);
				cmbBoxSeparator.SelectedItem = saveAsModify.Separator;
				if (listViewDocumentation.Items[customField].Checked)
				{
					txtCustomField.Enabled = true;
					txtCustomField.Text = saveAsModify.CustomFieldText;
				}
				txtPath.Text = string.IsNullOrEmpty(Settings.Default.ExportToTextPath) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : Settings.Default.ExportToTextPath;

				txtCustomField.Leave += txtCustomField_Leave;
				cmbBoxSeparator.SelectedIndexChanged += cmbBoxSeparator_SelectedIndexChanged;
				listViewDocumentation.ItemChecked += listViewDocumentation_ItemChecked;
				cmbFileFormat.SelectedIndexChanged += cmbFileFormat_SelectedIndexChanged;
				SetDefaultFileName();
			}
			else
				DefaultSettingsForFileRename();
		}

		/// <summary>
		/// Unchecks every item and, when there are at least two, checks the first two and selects
		/// the first. It clears and disables the custom text, selects None as separator, and takes
		/// the folder from settings if one is stored. ItemChecked is detached, so unchecking the
		/// custom item does not toggle its text box; the box is set directly instead.
		/// </summary>
		private void DefaultSettingsForFileRename()
		{
			txtCustomField.Leave -= txtCustomField_Leave;
			cmbBoxSeparator.SelectedIndexChanged -= cmbBoxSeparator_SelectedIndexChanged;
			listViewDocumentation.ItemChecked -= listViewDocumentation_ItemChecked;
			cmbFileFormat.SelectedIndexChanged -= cmbFileFormat_SelectedIndexChanged;
   		   
			if (listViewDocumentation.Items.Count > 0)
			{
				foreach (ListViewItem item in listViewDocumentation.Items)
				{
					item.Checked = false;
				}
				if (listViewDocumentation.Items.Count >= 2)
				{
					listViewDocumentation.Items[0].Checked = listViewDocumentation.Items[1].Checked = true;
					listViewDocumentation.Items[0].Selected = true;
				}
			}
			txtCustomField.Text = string.Empty;
			txtCustomField.Enabled = false;
			cmbBoxSeparator.SelectedItem = CommonResources.None;
			if (!string.IsNullOrEmpty(Settings.Default.ExportToTextPath))
				txtPath.Text = Settings.Default.ExportToTextPath;

			txtCustomField.Leave += txtCustomField_Leave;
			cmbBoxSeparator.SelectedIndexChanged += cmbBoxSeparator_SelectedIndexChanged;
			listViewDocumentation.ItemChecked += listViewDocumentation_ItemChecked;
			cmbFileFormat.SelectedIndexChanged += cmbFileFormat_SelectedIndexChanged;
			SetDefaultFileName();
		}

		/// <summary>
		/// Moving items changes the order in which GetSaveOptions and SetDefaultFileName join the
		/// name parts.
		/// </summary>
		private void btnUp_Click(object sender, EventArgs e)
		{
			CommonMethods.MoveListViewItems(listViewDocumentation, CommonMethods.MoveDirection.Up);
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			CommonMethods.MoveListViewItems(listViewDocumentation, CommonMethods.MoveDirection.Down);
		}

		#endregion


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components = null;
		private Button btnOpenFolder;
		private Label lblSaveIn;
		private TextBox txtPath;
		private Button btnCancel;
		private Label lblSaveAsType;
		private ComboBox cmbFileFormat;
		private Button btnSave;
		private FolderBrowserDialog folderBrowserDialog;
		private Panel pnlExtensions;
		private Panel pnlButtons;
		private ListView listViewDocumentation;
		private Panel panel1;
		private TextBox txtCustomField;
		private Label lblCustomField;
		private Panel pnlUseSeparator;
		private Label lblSeparatorCharator;
		private ComboBox cmbBoxSeparator;
		private RadioButton rbdUseOriginalFileName;
		private RadioButton rdbUseFileDocumentation;
		private GroupBox grpBoxRenameFiles;
		private Label lblSampleFileName;
		private Button btnDefault;
		private Button btnDown;
		private Button btnUp;
		/// <summary>
		/// Designer position of the naming panel, stored in the constructor so HideExtensionPanel
		/// can move the panel back after moving it up.
		/// </summary>
		private readonly Point pnlFilenameOptionsLoc;
		private Panel pnlFilenameOptions;
		private bool isSor;
		private readonly object[] separators;
		private bool isUseMeasurement;

		/// <summary>
		/// Wires the change handlers that SetContent, RestoreSettings and
		/// DefaultSettingsForFileRename detach and reattach. The path box is read-only, so the user
		/// can change the folder only through the folder browser.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleFilesSaveAsDialog));
			this.btnOpenFolder = new System.Windows.Forms.Button();
			this.lblSaveIn = new System.Windows.Forms.Label();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblSaveAsType = new System.Windows.Forms.Label();
			this.cmbFileFormat = new System.Windows.Forms.ComboBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.pnlExtensions = new System.Windows.Forms.Panel();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.listViewDocumentation = new System.Windows.Forms.ListView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtCustomField = new System.Windows.Forms.TextBox();
			this.lblCustomField = new System.Windows.Forms.Label();
			this.pnlUseSeparator = new System.Windows.Forms.Panel();
			this.lblSeparatorCharator = new System.Windows.Forms.Label();
			this.cmbBoxSeparator = new System.Windows.Forms.ComboBox();
			this.rbdUseOriginalFileName = new System.Windows.Forms.RadioButton();
			this.rdbUseFileDocumentation = new System.Windows.Forms.RadioButton();
			this.grpBoxRenameFiles = new System.Windows.Forms.GroupBox();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.lblSampleFileName = new System.Windows.Forms.Label();
			this.btnDefault = new System.Windows.Forms.Button();
			this.pnlFilenameOptions = new System.Windows.Forms.Panel();
			this.pnlExtensions.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlUseSeparator.SuspendLayout();
			this.grpBoxRenameFiles.SuspendLayout();
			this.pnlFilenameOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOpenFolder
			// 
			resources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
			this.btnOpenFolder.Name = "btnOpenFolder";
			this.btnOpenFolder.UseVisualStyleBackColor = true;
			this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
			// 
			// lblSaveIn
			// 
			resources.ApplyResources(this.lblSaveIn, "lblSaveIn");
			this.lblSaveIn.Name = "lblSaveIn";
			// 
			// txtPath
			// 
			resources.ApplyResources(this.txtPath, "txtPath");
			this.txtPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.txtPath.Name = "txtPath";
			this.txtPath.ReadOnly = true;
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblSaveAsType
			// 
			resources.ApplyResources(this.lblSaveAsType, "lblSaveAsType");
			this.lblSaveAsType.Name = "lblSaveAsType";
			// 
			// cmbFileFormat
			// 
			resources.ApplyResources(this.cmbFileFormat, "cmbFileFormat");
			this.cmbFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFileFormat.FormattingEnabled = true;
			this.cmbFileFormat.Name = "cmbFileFormat";
			this.cmbFileFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFileFormat_SelectedIndexChanged);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// folderBrowserDialog
			// 
			resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
			// 
			// pnlExtensions
			// 
			resources.ApplyResources(this.pnlExtensions, "pnlExtensions");
			this.pnlExtensions.Controls.Add(this.cmbFileFormat);
			this.pnlExtensions.Controls.Add(this.lblSaveAsType);
			this.pnlExtensions.Name = "pnlExtensions";
			// 
			// pnlButtons
			// 
			resources.ApplyResources(this.pnlButtons, "pnlButtons");
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnSave);
			this.pnlButtons.Name = "pnlButtons";
			// 
			// listViewDocumentation
			// 
			resources.ApplyResources(this.listViewDocumentation, "listViewDocumentation");
			this.listViewDocumentation.AutoArrange = false;
			this.listViewDocumentation.CheckBoxes = true;
			this.listViewDocumentation.FullRowSelect = true;
			this.listViewDocumentation.HideSelection = false;
			this.listViewDocumentation.Name = "listViewDocumentation";
			this.listViewDocumentation.ShowItemToolTips = true;
			this.listViewDocumentation.UseCompatibleStateImageBehavior = false;
			this.listViewDocumentation.View = System.Windows.Forms.View.SmallIcon;
			this.listViewDocumentation.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewDocumentation_ItemChecked);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.txtCustomField);
			this.panel1.Controls.Add(this.lblCustomField);
			this.panel1.Name = "panel1";
			// 
			// txtCustomField
			// 
			resources.ApplyResources(this.txtCustomField, "txtCustomField");
			this.txtCustomField.Name = "txtCustomField";
			this.txtCustomField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCustomField_KeyPress);
			this.txtCustomField.Leave += new System.EventHandler(this.txtCustomField_Leave);
			// 
			// lblCustomField
			// 
			resources.ApplyResources(this.lblCustomField, "lblCustomField");
			this.lblCustomField.Name = "lblCustomField";
			// 
			// pnlUseSeparator
			// 
			resources.ApplyResources(this.pnlUseSeparator, "pnlUseSeparator");
			this.pnlUseSeparator.Controls.Add(this.lblSeparatorCharator);
			this.pnlUseSeparator.Controls.Add(this.cmbBoxSeparator);
			this.pnlUseSeparator.Name = "pnlUseSeparator";
			// 
			// lblSeparatorCharator
			// 
			resources.ApplyResources(this.lblSeparatorCharator, "lblSeparatorCharator");
			this.lblSeparatorCharator.Name = "lblSeparatorCharator";
			// 
			// cmbBoxSeparator
			// 
			resources.ApplyResources(this.cmbBoxSeparator, "cmbBoxSeparator");
			this.cmbBoxSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBoxSeparator.FormattingEnabled = true;
			this.cmbBoxSeparator.Name = "cmbBoxSeparator";
			this.cmbBoxSeparator.SelectedIndexChanged += new System.EventHandler(this.cmbBoxSeparator_SelectedIndexChanged);
			// 
			// rbdUseOriginalFileName
			// 
			resources.ApplyResources(this.rbdUseOriginalFileName, "rbdUseOriginalFileName");
			this.rbdUseOriginalFileName.Checked = true;
			this.rbdUseOriginalFileName.Name = "rbdUseOriginalFileName";
			this.rbdUseOriginalFileName.TabStop = true;
			this.rbdUseOriginalFileName.UseVisualStyleBackColor = true;
			this.rbdUseOriginalFileName.Click += new System.EventHandler(this.rbd_Click);
			// 
			// rdbUseFileDocumentation
			// 
			resources.ApplyResources(this.rdbUseFileDocumentation, "rdbUseFileDocumentation");
			this.rdbUseFileDocumentation.Name = "rdbUseFileDocumentation";
			this.rdbUseFileDocumentation.UseVisualStyleBackColor = true;
			this.rdbUseFileDocumentation.Click += new System.EventHandler(this.rbd_Click);
			// 
			// grpBoxRenameFiles
			// 
			resources.ApplyResources(this.grpBoxRenameFiles, "grpBoxRenameFiles");
			this.grpBoxRenameFiles.Controls.Add(this.btnUp);
			this.grpBoxRenameFiles.Controls.Add(this.btnDown);
			this.grpBoxRenameFiles.Controls.Add(this.lblSampleFileName);
			this.grpBoxRenameFiles.Controls.Add(this.btnDefault);
			this.grpBoxRenameFiles.Controls.Add(this.listViewDocumentation);
			this.grpBoxRenameFiles.Controls.Add(this.pnlUseSeparator);
			this.grpBoxRenameFiles.Controls.Add(this.panel1);
			this.grpBoxRenameFiles.Name = "grpBoxRenameFiles";
			this.grpBoxRenameFiles.TabStop = false;
			// 
			// btnUp
			// 
			resources.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.Name = "btnUp";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.Name = "btnDown";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// lblSampleFileName
			// 
			resources.ApplyResources(this.lblSampleFileName, "lblSampleFileName");
			this.lblSampleFileName.AutoEllipsis = true;
			this.lblSampleFileName.Name = "lblSampleFileName";
			// 
			// btnDefault
			// 
			resources.ApplyResources(this.btnDefault, "btnDefault");
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.UseVisualStyleBackColor = true;
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// pnlFilenameOptions
			// 
			resources.ApplyResources(this.pnlFilenameOptions, "pnlFilenameOptions");
			this.pnlFilenameOptions.Controls.Add(this.rbdUseOriginalFileName);
			this.pnlFilenameOptions.Controls.Add(this.grpBoxRenameFiles);
			this.pnlFilenameOptions.Controls.Add(this.pnlButtons);
			this.pnlFilenameOptions.Controls.Add(this.rdbUseFileDocumentation);
			this.pnlFilenameOptions.Name = "pnlFilenameOptions";
			// 
			// MultipleFilesSaveAsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.pnlFilenameOptions);
			this.Controls.Add(this.pnlExtensions);
			this.Controls.Add(this.btnOpenFolder);
			this.Controls.Add(this.lblSaveIn);
			this.Controls.Add(this.txtPath);
			this.Name = "MultipleFilesSaveAsDialog";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MultipleFilesSaveAsDialog_KeyDown);
			this.pnlExtensions.ResumeLayout(false);
			this.pnlExtensions.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnlUseSeparator.ResumeLayout(false);
			this.pnlUseSeparator.PerformLayout();
			this.grpBoxRenameFiles.ResumeLayout(false);
			this.grpBoxRenameFiles.PerformLayout();
			this.pnlFilenameOptions.ResumeLayout(false);
			this.pnlFilenameOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
