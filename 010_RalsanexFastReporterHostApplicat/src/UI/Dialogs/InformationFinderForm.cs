/*
 * A find-and-replace dialog for the identification data, identifiers and comments of the selected
 * measurements, driven by one InformationFinder. Each input control's change handler writes its
 * value into the finder straight away, so the finder always holds the current search settings when
 * a button is pressed. Each action button builds a modal ActivityBar and does its work in the
 * bar's Shown handler, then shows the returned DataTable in the grid and refreshes the other
 * windows that depend on the data. A constructor flag switches to a reduced options mode, where
 * only the match options and OK/Cancel stay visible and the caller reads the public fields. Column
 * 0 of the grid holds check boxes, and the header cell mirrors whether every row is checked.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using FastReporter.BL;
using FastReporter.BL.FindAndReplace;
using Ralsanex.FastReporter.HostApplication.FindAndSelect;
using Ralsanex.FastReporter.HostApplication.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System.Text.RegularExpressions;

namespace Ralsanex.FastReporter.HostApplication.UI.Dialogs
{
	/// <summary>
	/// Owns one InformationFinder for the dialog's lifetime, so settings made in one action carry
	/// over to the next click.
	/// </summary>
	internal sealed class InformationFinderForm : BaseForm
	{
		/// <summary>
		/// Service locator used to reach telemetry, the main form and the result, files, identifier
		/// and measurement windows.
		/// </summary>
		private readonly FastReporterHaServices fastReporterHaServices;

		private readonly InformationFinder informationFinder;

		/// <summary>
		/// Stays false until OK is clicked, because BtnOk_Click is its only writer.
		/// </summary>
		public bool IsContainsRadioChecked;

		public bool IsMatchCaseCheckBoxChecked;

		private IContainer components;

		private Panel panel1;

		private TextBox txtBoxReplaceWith;

		private TextBox txtBoxFindWhat;

		private ComboBox cmbBoxFindIn;

		private Label lblReplaceWith;

		private Label lblFindWhat;

		private Label lbFindIn;

		private RadioButton radioBtnExactMatch;

		private RadioButton radioBtnContains;

		private CheckBox chkboxMatchCase;

		private Button btnReplaceAll;

		private Button btnReplace;

		private Button btnFindAll;

		private Button btnFindNext;

		private Button btnClose;

		private Button btnSelectMeasurement;

		private Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid grdReplace;

		private Label lblNoOfRecordsFound;

		private Button btnOk;

		internal InformationFinderForm(bool isSelectMeasurementByKeyword = false)
		{
			fastReporterHaServices = FastReporterHaServices.CreateInstance();
			// The finder takes the services object, so the services must be created first.
			informationFinder = new InformationFinder(fastReporterHaServices);
			// The combo box and radio buttons exist only after this call, so the items and default
			// selections below must come after it.
			InitializeComponent();
			cmbBoxFindIn.Items.Add(Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification);
			cmbBoxFindIn.Items.Add(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
			cmbBoxFindIn.Items.Add(Ralsanex.FastReporter.Common.Properties.Resources.IdentifiersName);
			cmbBoxFindIn.Items.Add(Ralsanex.FastReporter.Common.Properties.Resources.IdentifiersValue);
			cmbBoxFindIn.Items.Add(Ralsanex.FastReporter.Common.Properties.Resources.Comments);
			// This raises SelectedIndexChanged, which is wired in InitializeComponent, so
			// FindInGroup starts as GeneralIdentification without a separate assignment.
			cmbBoxFindIn.SelectedItem = Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification;
			// This raises RadioBtnContains_CheckedChanged, so the finder also starts with
			// IsContainsChecked set to true.
			radioBtnContains.Checked = true;
			if (isSelectMeasurementByKeyword)
			{
				SetFormForSelectMeasurementByKeyword();
			}
			else
			{
				// Normal mode hides OK, so Close is the only way to leave the dialog.
				btnOk.Hide();
				MinimumSize = new Size(440, 224);
				btnSelectMeasurement.Hide();
			}
		}

		/// <summary>
		/// Hides every search and replace input and button, leaving the Contains/Exact radio
		/// buttons, Match case, OK, and Close relabelled as Cancel.
		/// </summary>
		private void SetFormForSelectMeasurementByKeyword()
		{
			btnFindAll.Hide();
			btnFindNext.Hide();
			btnReplace.Hide();
			btnReplaceAll.Hide();
			txtBoxReplaceWith.Hide();
			lblReplaceWith.Hide();
			cmbBoxFindIn.Hide();
			txtBoxFindWhat.Hide();
			lblFindWhat.Hide();
			lbFindIn.Hide();
			btnSelectMeasurement.Hide();
			Text = Ralsanex.FastReporter.Common.Properties.Resources.Options;
			btnClose.Text = Ralsanex.FastReporter.Common.Properties.Resources.Cancel;

			// On a physical PC the layout uses fixed pixel sizes; on other platforms the size and
			// positions come from resources.
			if (PlatformDetectionService.GetInstance().OnPhysicalPc)
			{
				MinimumSize = new Size(220, 150);
				this.Size = new Size(220, 150);
				this.radioBtnExactMatch.Location = new System.Drawing.Point(10, 40);
				this.radioBtnContains.Location = new System.Drawing.Point(10, 15);
				this.chkboxMatchCase.Location = new System.Drawing.Point(100, 17);
				this.btnOk.Location = new System.Drawing.Point(30, 80);
				this.btnClose.Location = new System.Drawing.Point(107, 80);
			}
			else
			{
				MinimumSize = Ralsanex.FastReporter.HostApplication.Properties.Resources.InformationFinderPlatformSize;
				this.Size = Ralsanex.FastReporter.HostApplication.Properties.Resources.InformationFinderPlatformSize;
				this.radioBtnExactMatch.Location = new System.Drawing.Point(10, 40);
				this.radioBtnContains.Location = new System.Drawing.Point(10, 15);
				this.chkboxMatchCase.Location = Ralsanex.FastReporter.HostApplication.Properties.Resources.MatchCaseLocation;
				this.btnOk.Location = Ralsanex.FastReporter.HostApplication.Properties.Resources.ButtonOkLocation;
				this.btnClose.Location = Ralsanex.FastReporter.HostApplication.Properties.Resources.ButtonCloseLocation;
			}
		}

		/// <summary>
		/// Gives header cell (0,0) a boolean style so it draws as a centred check box that controls
		/// all rows.
		/// </summary>
		private void AddCheckboxInHeader()
		{
			CellStyle cellStyle = grdReplace.Styles.Add("Boolean");
			cellStyle.DataType = typeof(bool);
			cellStyle.ImageAlign = ImageAlignEnum.CenterCenter;
			grdReplace.SetCellStyle(0, 0, cellStyle);
		}

		/// <summary>
		/// Maps the displayed text back to a FindIn value by comparing it with the same resource
		/// strings added in the constructor.
		/// </summary>
		private void CmbBoxFindIn_SelectedIndexChanged(object sender, EventArgs e)
		{
			string selectedGroup = cmbBoxFindIn.SelectedItem.ToString();
			if (selectedGroup == Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification)
			{
				informationFinder.FindInGroup = FindIn.GeneralIdentification;
			}
			else
			{
				if (selectedGroup == Ralsanex.FastReporter.Common.Properties.Resources.Comments)
				{
					informationFinder.FindInGroup = FindIn.Comments;
					return;
				}
				if (selectedGroup == Ralsanex.FastReporter.Common.Properties.Resources.Identifiers)
				{
					// Before an identifier group is chosen, any replacement text that holds
					// forbidden characters is cleared. The general and comment groups skip this
					// check.
					IsValidReplaceWith();
					informationFinder.FindInGroup = FindIn.Identifiers;
					return;
				}
				if (selectedGroup == Ralsanex.FastReporter.Common.Properties.Resources.IdentifiersName)
				{
					IsValidReplaceWith();
					informationFinder.FindInGroup = FindIn.IdentifiersName;
					return;
				}
				if (selectedGroup == Ralsanex.FastReporter.Common.Properties.Resources.IdentifiersValue)
				{
					IsValidReplaceWith();
					informationFinder.FindInGroup = FindIn.IdentifiersValue;
					return;
				}
				if (selectedGroup == Ralsanex.FastReporter.Common.Properties.Resources.FindFileName)
				{
					IsValidReplaceWith();
					informationFinder.FindInGroup = FindIn.FileName;
				}
			}
		}

		private void TxtBoxFindWhat_TextChanged(object sender, EventArgs e)
		{
			// The text is trimmed, so "  abc " searches for "abc".
			informationFinder.FindWhatText = txtBoxFindWhat.Text.Trim();
		}

		private void TxtBoxReplaceWith_TextChanged(object sender, EventArgs e)
		{
			// Stores the text only if it is valid; otherwise IsValidReplaceWith has already
			// emptied both the box and the finder's value.
			if (IsValidReplaceWith())
			{
				informationFinder.ReplaceWithText = txtBoxReplaceWith.Text.Trim();
			}
		}

		private void BtnReplaceAll_Click(object sender, EventArgs e)
		{
			// The event is recorded before validation, so rejected attempts are counted too.
			fastReporterHaServices.GetService<ITelemetryClient>().TrackEvent("Replace All");
			if (InvalidReplaceWithString())
			{
				return;
			}
			// The progress range runs from 0 to the number of selected measurements, and
			// cancelling is switched off.
			ActivityBar activityBar = new ActivityBar(
				Ralsanex.FastReporter.HostApplication.Properties.Resources.ActivityBarMessage,
				0,
				fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count,
				fastReporterHaServices.GetService<MainForm>())
			{
				IsCancelSupported = false,
				ProgressBarStyle = Contracts.BaseProgressBarStyle.Blocks
			};

			// The work runs in Shown, so it executes while the modal bar is on screen; the
			// ShowDialog below blocks until CloseActivityBar closes the bar.
			activityBar.Shown += delegate(object _, EventArgs _)
			{
				try
				{
					System.Data.DataTable dataTable = informationFinder.ReplaceAll(activityBar);
					// Undo history is cleared after data is replaced.
					UndoHistory.Instance.Clear();
					RefreshOtherWindows();
					SetGridSizeAndRecordText(dataTable);
					if (dataTable.Rows.Count == 0)
					{
						MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.NoMoreMatchFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
						// Only the empty-result path resets the finder's counter.
						informationFinder.SetCounter();
					}
				}
				finally
				{
					// The finally block closes the bar even if the replace throws, so ShowDialog
					// always returns.
					CloseActivityBar(activityBar);
				}
			};

			activityBar.ShowDialog(fastReporterHaServices.GetService<MainForm>());
		}

		/// <summary>
		/// Redraws the result groups, the measurement and file window info and the identifier tree
		/// after the data has changed.
		/// </summary>
		private void RefreshOtherWindows()
		{
			fastReporterHaServices.GetService<ResultWindow>().FillIdentificationGroups(fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements, true, string.Empty);
			fastReporterHaServices.GetService<IMeasurementWindowServices>().UpdateMeasurementWindowInfo(fastReporterHaServices.GetService<IMeasurementWindowServices>().MeasurementsToRefresh, null);
			fastReporterHaServices.GetService<FilesWindow>().UpdateFileWindowInfo(fastReporterHaServices.GetService<FilesWindow>().SelectedFiles);
			fastReporterHaServices.GetService<IdentifierWindow>().RefreshTreeView();
		}

		private void BtnReplace_Click(object sender, EventArgs e)
		{
			fastReporterHaServices.GetService<ITelemetryClient>().TrackEvent("Replace");
			if (InvalidReplaceWithString())
			{
				return;
			}
			ActivityBar activityBar = new ActivityBar(
				Ralsanex.FastReporter.HostApplication.Properties.Resources.ActivityBarMessage,
				0,
				fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count,
				fastReporterHaServices.GetService<MainForm>())
			{
				IsCancelSupported = false,
				ProgressBarStyle = Contracts.BaseProgressBarStyle.Blocks
			};
			activityBar.Shown += delegate(object _, EventArgs _)
			{
				try
				{
					// Unlike ReplaceAll, an empty result here does not reset the counter.
					System.Data.DataTable dataTable = informationFinder.Replace(activityBar);
					UndoHistory.Instance.Clear();
					RefreshOtherWindows();
					SetGridSizeAndRecordText(dataTable);
					if (dataTable.Rows.Count == 0)
					{
						MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.NoMoreMatchFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					}
				}
				finally
				{
					CloseActivityBar(activityBar);
				}
			};

			activityBar.ShowDialog(fastReporterHaServices.GetService<MainForm>());
		}

		/// <summary>
		/// Returns true to block a replace. Example: replacement text of 257 characters is rejected
		/// and 256 is allowed. The equality check is case-sensitive, so "ABC" replacing "abc"
		/// passes.
		/// </summary>
		private bool InvalidReplaceWithString()
		{
			if (informationFinder.ReplaceWithText.Length > 256)
			{
				MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.MaxLengthExceeded, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return true;
			}
			if (informationFinder.FindWhatText.Equals(informationFinder.ReplaceWithText))
			{
				MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.ReplaceDataSame, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return true;
			}
			return false;
		}

		private bool IsValidReplaceWith()
		{
			bool isValid = true;
			// The character class matches any of \ / : * ? " < > |, with the double quote added as
			// char 34. The check applies only when the selected group's text contains the
			// Identifiers resource string.
			if (cmbBoxFindIn.SelectedItem.ToString().Contains(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers) && Regex.Match(txtBoxReplaceWith.Text, "[\\\\\\/\\:\\*\\?\\" + System.Convert.ToChar(34).ToString() + "\\<\\>\\|]").Success)
			{
				isValid = false;
			}
			if (!isValid)
			{
				// The handler is detached while the box is cleared, so setting Text does not
				// re-enter TxtBoxReplaceWith_TextChanged; it is re-attached afterwards.
				txtBoxReplaceWith.TextChanged -= TxtBoxReplaceWith_TextChanged;
				txtBoxReplaceWith.Text = (informationFinder.ReplaceWithText = string.Empty);
				txtBoxReplaceWith.TextChanged += TxtBoxReplaceWith_TextChanged;
				MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.SpecialCharactersNotAllowed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Searches all selected measurements, and refreshes only the result window and identifier
		/// tree, because nothing is modified.
		/// </summary>
		private void BtnFindAll_Click(object sender, EventArgs e)
		{
			fastReporterHaServices.GetService<ITelemetryClient>().TrackEvent("Find All");
			ActivityBar activityBar = new ActivityBar(
				Ralsanex.FastReporter.HostApplication.Properties.Resources.ActivityBarMessage,
				0,
				fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count,
				fastReporterHaServices.GetService<MainForm>())
			{
				IsCancelSupported = false,
				ProgressBarStyle = Contracts.BaseProgressBarStyle.Blocks
			};

			activityBar.Shown += delegate(object? _, EventArgs _)
			{
				try
				{
					System.Data.DataTable dataTable = informationFinder.FindAll(activityBar, false);
					fastReporterHaServices.GetService<ResultWindow>().FillIdentificationGroups(fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements, true, string.Empty);
					fastReporterHaServices.GetService<IdentifierWindow>().RefreshTreeView();

					SetGridSizeAndRecordText(dataTable);
					if (dataTable.Rows.Count == 0)
					{
						// On no match the finder's selective measurement list is emptied as well
						// as its counter reset.
						informationFinder.ListSelectiveMeasurements.Clear();
						MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.NoMoreMatchFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
						informationFinder.SetCounter();
					}
				}
				finally
				{
					CloseActivityBar(activityBar);
				}
			};

			activityBar.ShowDialog(fastReporterHaServices.GetService<MainForm>());
		}

		/// <summary>
		/// Grows the minimum height to 445 or 580 depending on the platform, and anchors the grid
		/// to the bottom so it stretches with the form.
		/// </summary>
		private void SetGridSizeAndRecordText(System.Data.DataTable records)
		{
			MinimumSize = (PlatformDetectionService.GetInstance().OnPhysicalPc ? new Size(this.MinimumSize.Width, 445) : new Size(this.MinimumSize.Width, 580));
			grdReplace.Anchor |= AnchorStyles.Bottom;
			lblNoOfRecordsFound.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			grdReplace.Visible = true;
			// Unbinding first makes the new table's columns rebuild instead of merging with the
			// old binding.
			grdReplace.DataSource = null;
			grdReplace.AfterDataRefresh += GrdReplace_AfterDataRefresh;
			grdReplace.DataSource = records;
			// Every result table must have a "Measurement Name" column, or this lookup fails.
			grdReplace.Cols["Measurement Name"].Visible = false;
			// Only exactly one row uses the singular text: 1 gives "1 RecordFound", while 0 or 3
			// use RecordsFound.
			lblNoOfRecordsFound.Text = ((records.Rows.Count == 1) ? string.Format("{0} {1}", records.Rows.Count, Ralsanex.FastReporter.Common.Properties.Resources.RecordFound) : string.Format("{0} {1}", records.Rows.Count, Ralsanex.FastReporter.Common.Properties.Resources.RecordsFound));
			// The header check box is added only when the table has a "Select" column.
			if (grdReplace.Cols.Contains("Select"))
			{
				AddCheckboxInHeader();
			}
		}

		/// <summary>
		/// Forces an immediate repaint once the bound data refreshes.
		/// </summary>
		private void GrdReplace_AfterDataRefresh(object sender, ListChangedEventArgs e)
		{
			grdReplace.Update();
		}

		private void BtnFindNext_Click(object sender, EventArgs e)
		{
			fastReporterHaServices.GetService<ITelemetryClient>().TrackEvent("Find Next");
			ActivityBar activityBar = new ActivityBar(
				Ralsanex.FastReporter.HostApplication.Properties.Resources.ActivityBarMessage,
				0,
				fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count,
				fastReporterHaServices.GetService<MainForm>())
			{
				IsCancelSupported = false,
				ProgressBarStyle = Contracts.BaseProgressBarStyle.Blocks
			};
			activityBar.Shown += delegate(object _, EventArgs _)
			{
				try
				{
					System.Data.DataTable dataTable = informationFinder.FindNext(activityBar);
					if (dataTable.Rows.Count > 0)
					{
						// The flag is set only on a hit; an empty result leaves its earlier value
						// in place.
						informationFinder.IsFindNextClicked = true;
					}
					SetGridSizeAndRecordText(dataTable);
					if (dataTable.Rows.Count == 0)
					{
						MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.NoMoreMatchFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					}
				}
				finally
				{
					CloseActivityBar(activityBar);
				}
			};

			activityBar.ShowDialog(fastReporterHaServices.GetService<MainForm>());
		}

		/// <summary>
		/// Every button handler's finally block calls this after the bar's work is done.
		/// </summary>
		private static void CloseActivityBar(ActivityBar activityBar)
		{
			activityBar.Close();
			// Called from the bar's own Shown: a bar still in ShowDialog is left to it (Mono reads its handle after Shown).
			if (!activityBar.Modal) activityBar.Dispose();
		}

		private void BtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void RadioBtnContains_CheckedChanged(object sender, EventArgs e)
		{
			// The Exact match handler is empty, so exact matching reaches the finder only as
			// Contains becoming false when the paired radio button unchecks.
			informationFinder.IsContainsChecked = radioBtnContains.Checked;
		}

		private void RadioBtnExactMatch_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void ChkBoxMatchCase_CheckedChanged(object sender, EventArgs e)
		{
			informationFinder.IsMatchCaseChecked = chkboxMatchCase.Checked;
		}

		/// <summary>
		/// Only column 0, the check-box column, can be edited; edits in any other column are
		/// cancelled.
		/// </summary>
		private void GrdReplace_StartEdit(object sender, RowColEventArgs e)
		{
			if (e.Col != 0)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Only Checked and Unchecked are forwarded; any other CheckEnum value does nothing. The
		/// row defaults to 0, the header.
		/// </summary>
		private void SetCheckBoxValues(CheckEnum checkEnum, int row = 0)
		{
			switch (checkEnum)
			{
			case CheckEnum.Checked:
				informationFinder.SetCheckBoxValues(true, row);
				break;
			case CheckEnum.Unchecked:
				informationFinder.SetCheckBoxValues(false, row);
				break;
			}
		}

		private void grdReplace_AfterEdit(object sender, RowColEventArgs e)
		{
			if (e.Col == 0)
			{
				// An edit in the header row reads its new check state and passes it to the finder
				// with row 0.
				if (e.Row == 0)
				{
					grdReplace.GetDataDisplay(e.Row, e.Col, out var _, out var checkEnum);
					SetCheckBoxValues(checkEnum);
					grdReplace.Refresh();
				}
				else
				{
					// An edit in a data row recomputes the header check box from all rows.
					grdReplace.SetData(0, 0, AreAllChecked());
					grdReplace.Refresh();
				}
			}
		}

		/// <summary>
		/// Scans data rows from 1; a cell whose text does not parse as a bool counts as unchecked.
		/// Example: rows True, False give false, and a grid with only a header gives true.
		/// </summary>
		private bool AreAllChecked()
		{
			bool result = true;
			for (int i = 1; i < grdReplace.Rows.Count; i++)
			{
				bool.TryParse(grdReplace.GetData(i, 0).ToString(), out var result2);
				if (!result2)
				{
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Selects measurements that match, reading the finder's settings for the chosen group.
		/// </summary>
		private void btnSelectMeasurement_Click(object sender, EventArgs e)
		{
			var activityBar = new ActivityBar(
				Ralsanex.FastReporter.HostApplication.Properties.Resources.ActivityBarMessage,
				0,
				fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count,
				fastReporterHaServices.GetService<MainForm>())
			{
				IsCancelSupported = false,
				ProgressBarStyle = Contracts.BaseProgressBarStyle.Blocks
			};

			activityBar.Shown += delegate(object? _, EventArgs _)
			{
				try
				{
					// The file-name group builds the measurement list directly; every other group
					// runs FindAll with the extra true argument before selecting.
					if (informationFinder.FindInGroup.Equals(FindIn.FileName))
					{
						informationFinder.SetListOfMeasurements(activityBar);
						CommonMethods.SelectMeasurements(fastReporterHaServices, informationFinder, true);
					}
					else
					{
						informationFinder.FindAll(activityBar, false, true);
						CommonMethods.SelectMeasurements(fastReporterHaServices, informationFinder);
					}
					// The event is recorded only if selection finished without throwing.
					fastReporterHaServices.GetService<ITelemetryClient>().TrackEvent("Find and select measurment");
				}
				finally
				{
					CloseActivityBar(activityBar);
				}
			};

			activityBar.ShowDialog(fastReporterHaServices.GetService<MainForm>());
		}

		private void BtnOk_Click(object sender, EventArgs e)
		{
			// In keyword mode the caller reads these public fields after the dialog closes. btnOk
			// carries DialogResult.OK, so the caller can tell Ok from Cancel by the result.
			this.IsContainsRadioChecked = radioBtnContains.Checked;
			this.IsMatchCaseCheckBoxChecked = chkboxMatchCase.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			// Frees the designer components before the base form is disposed.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out every control and wires each event handler; the constructor depends
		/// on all of these existing.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationFinderForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkboxMatchCase = new System.Windows.Forms.CheckBox();
			this.radioBtnExactMatch = new System.Windows.Forms.RadioButton();
			this.radioBtnContains = new System.Windows.Forms.RadioButton();
			this.txtBoxReplaceWith = new System.Windows.Forms.TextBox();
			this.txtBoxFindWhat = new System.Windows.Forms.TextBox();
			this.cmbBoxFindIn = new System.Windows.Forms.ComboBox();
			this.lblReplaceWith = new System.Windows.Forms.Label();
			this.lblFindWhat = new System.Windows.Forms.Label();
			this.lbFindIn = new System.Windows.Forms.Label();
			this.btnReplaceAll = new System.Windows.Forms.Button();
			this.btnReplace = new System.Windows.Forms.Button();
			this.btnFindAll = new System.Windows.Forms.Button();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnSelectMeasurement = new System.Windows.Forms.Button();
			this.grdReplace = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
			this.lblNoOfRecordsFound = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdReplace)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.chkboxMatchCase);
			this.panel1.Controls.Add(this.radioBtnExactMatch);
			this.panel1.Controls.Add(this.radioBtnContains);
			this.panel1.Controls.Add(this.txtBoxReplaceWith);
			this.panel1.Controls.Add(this.txtBoxFindWhat);
			this.panel1.Controls.Add(this.cmbBoxFindIn);
			this.panel1.Controls.Add(this.lblReplaceWith);
			this.panel1.Controls.Add(this.lblFindWhat);
			this.panel1.Controls.Add(this.lbFindIn);
			this.panel1.Name = "panel1";
			resources.ApplyResources(this.chkboxMatchCase, "chkboxMatchCase");
			this.chkboxMatchCase.Name = "chkboxMatchCase";
			this.chkboxMatchCase.UseVisualStyleBackColor = true;
			this.chkboxMatchCase.CheckedChanged += new System.EventHandler(this.ChkBoxMatchCase_CheckedChanged);
			resources.ApplyResources(this.radioBtnExactMatch, "radioBtnExactMatch");
			this.radioBtnExactMatch.Name = "radioBtnExactMatch";
			this.radioBtnExactMatch.TabStop = true;
			this.radioBtnExactMatch.UseVisualStyleBackColor = true;
			this.radioBtnExactMatch.CheckedChanged += new System.EventHandler(this.RadioBtnExactMatch_CheckedChanged);
			resources.ApplyResources(this.radioBtnContains, "radioBtnContains");
			this.radioBtnContains.Name = "radioBtnContains";
			this.radioBtnContains.TabStop = true;
			this.radioBtnContains.UseVisualStyleBackColor = true;
			this.radioBtnContains.CheckedChanged += new System.EventHandler(this.RadioBtnContains_CheckedChanged);
			resources.ApplyResources(this.txtBoxReplaceWith, "txtBoxReplaceWith");
			this.txtBoxReplaceWith.Name = "txtBoxReplaceWith";
			this.txtBoxReplaceWith.TextChanged += new System.EventHandler(this.TxtBoxReplaceWith_TextChanged);
			resources.ApplyResources(this.txtBoxFindWhat, "txtBoxFindWhat");
			this.txtBoxFindWhat.Name = "txtBoxFindWhat";
			this.txtBoxFindWhat.TextChanged += new System.EventHandler(this.TxtBoxFindWhat_TextChanged);
			resources.ApplyResources(this.cmbBoxFindIn, "cmbBoxFindIn");
			this.cmbBoxFindIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBoxFindIn.FormattingEnabled = true;
			this.cmbBoxFindIn.Name = "cmbBoxFindIn";
			this.cmbBoxFindIn.SelectedIndexChanged += new System.EventHandler(this.CmbBoxFindIn_SelectedIndexChanged);
			resources.ApplyResources(this.lblReplaceWith, "lblReplaceWith");
			this.lblReplaceWith.Name = "lblReplaceWith";
			resources.ApplyResources(this.lblFindWhat, "lblFindWhat");
			this.lblFindWhat.Name = "lblFindWhat";
			resources.ApplyResources(this.lbFindIn, "lbFindIn");
			this.lbFindIn.Name = "lbFindIn";
			resources.ApplyResources(this.btnReplaceAll, "btnReplaceAll");
			this.btnReplaceAll.Name = "btnReplaceAll";
			this.btnReplaceAll.UseVisualStyleBackColor = true;
			this.btnReplaceAll.Click += new System.EventHandler(this.BtnReplaceAll_Click);
			resources.ApplyResources(this.btnReplace, "btnReplace");
			this.btnReplace.Name = "btnReplace";
			this.btnReplace.UseVisualStyleBackColor = true;
			this.btnReplace.Click += new System.EventHandler(this.BtnReplace_Click);
			resources.ApplyResources(this.btnFindAll, "btnFindAll");
			this.btnFindAll.Name = "btnFindAll";
			this.btnFindAll.UseVisualStyleBackColor = true;
			this.btnFindAll.Click += new System.EventHandler(this.BtnFindAll_Click);
			resources.ApplyResources(this.btnFindNext, "btnFindNext");
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.UseVisualStyleBackColor = true;
			this.btnFindNext.Click += new System.EventHandler(this.BtnFindNext_Click);
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			this.btnOk.Text = Ralsanex.FastReporter.Common.Properties.Resources.Ok;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
			resources.ApplyResources(this.btnSelectMeasurement, "btnSelectMeasurement");
			this.btnSelectMeasurement.Name = "btnSelectMeasurement";
			this.btnSelectMeasurement.UseVisualStyleBackColor = true;
			this.btnSelectMeasurement.Click += new System.EventHandler(this.btnSelectMeasurement_Click);
			resources.ApplyResources(this.grdReplace, "grdReplace");
			this.grdReplace.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.grdReplace.ExtendLastCol = true;
			this.grdReplace.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
			this.grdReplace.Name = "grdReplace";
			this.grdReplace.Rows.Count = 1;
			this.grdReplace.Rows.DefaultSize = 24;
			this.grdReplace.Visible = false;
			this.grdReplace.StyleInfo = resources.GetString("grdReplace.StyleInfo");
			this.grdReplace.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.GrdReplace_StartEdit);
			this.grdReplace.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdReplace_AfterEdit);
			this.grdReplace.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			resources.ApplyResources(this.lblNoOfRecordsFound, "lblNoOfRecordsFound");
			this.lblNoOfRecordsFound.Name = "lblNoOfRecordsFound";
			this.AcceptButton = this.btnFindNext;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.lblNoOfRecordsFound);
			this.Controls.Add(this.grdReplace);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnFindNext);
			this.Controls.Add(this.btnFindAll);
			this.Controls.Add(this.btnReplace);
			this.Controls.Add(this.btnReplaceAll);
			this.Controls.Add(this.btnSelectMeasurement);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "InformationFinderForm";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdReplace)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
