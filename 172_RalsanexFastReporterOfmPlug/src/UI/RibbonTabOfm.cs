/*
 * Builds the OFM ribbon tab on top of the designer layout and keeps its buttons in step with the
 * OFM element table. GetRibbonTab refreshes button enablement and icons before handing the tab
 * item to the caller. Each time the Display Options popup opens, its check boxes are reloaded from
 * the persisted settings. Each check box handler flips one setting, saves it, updates the shared
 * OfmElementTable and sets the matching context-menu item to the same value, so the ribbon and the
 * grid menu agree. The five header toggles only act when AllowToCheckElementTableHeader allows it.
 */
using System;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.MeasUnit;
using Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.MeasurementManagement;

namespace Ralsanex.FastReporter.OfmPlug.UI
{
	internal sealed partial class RibbonTabOfm : UserControl
	{
		/// <summary>
		/// Static, so every instance of this tab works on the one table returned by GetInstance.
		/// </summary>
		private static readonly OfmElementTable OfmElementTable = OfmElementTable.GetInstance();

		internal RibbonTabOfm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Counts how many of the five header column check boxes are checked and returns true when
		/// at least one is. For example, if only Direction is checked the count is 1 and the result
		/// is true; if none are checked the count is 0 and the result is false.
		/// </summary>
		private bool AllowToCheckElementTableHeader
		{
			get
			{
				int items_numbers = 0;
				items_numbers = btnHeaderDirectionOfm.Checked ? items_numbers + 1 : items_numbers;
				items_numbers = btnHeaderIdentifiersOfm.Checked ? items_numbers + 1 : items_numbers;
				items_numbers = btnHeaderPFStatusOfm.Checked ? items_numbers + 1 : items_numbers;
				items_numbers = btnHeaderResultsOfm.Checked ? items_numbers + 1 : items_numbers;
				items_numbers = btnHeaderWavelengthOfm.Checked ? items_numbers + 1 : items_numbers;

				if (items_numbers > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// ShowHideOptions and SetIcons run on every call, so the returned tab reflects the current
		/// selection and platform.
		/// </summary>
		internal RibbonTabItem GetRibbonTab()
		{
			ShowHideOptions();
			SetIcons();
			return ofmRibbonTab;
		}

		private void SetIcons()
		{
			// Physical PCs get 32x32 icons. Any other platform reported by
			// PlatformDetectionService gets 24x24.
			IconManager.IconSize size = IconManager.IconSize.SIZE32x32;

			if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
			{
				size = IconManager.IconSize.SIZE24x24;
			}

			IconManager.UpdateImages(btnChangeElementForOFM, "Change Element Type.png", size);
			IconManager.UpdateImages(btnDisplayOptionsOfm, "Display Options.png", size);
		}

		private void BtnChangeElementForOFM_Click(object sender, EventArgs e)
		{
			ElementTableOperations.ChangeElementType();
		}

		/// <summary>
		/// Reloads every check box from the saved settings each time the popup opens, so the boxes
		/// show the persisted values rather than the state they had when the popup last closed.
		/// </summary>
		private void BtnDisplayOptionsOFM_PopupShowing(object sender, EventArgs e)
		{
			btnElementOfm.Checked = Properties.Settings.Default.DisplayElements;
			btnGroupDetailsOfm.Checked = Properties.Settings.Default.DisplayGroup;
			btnPositionOfm.Checked = Properties.Settings.Default.DisplayPosition;
			btnElementLossOfm.Checked = Properties.Settings.Default.DisplayElementLoss;
			btnReflectanceOfm.Checked = Properties.Settings.Default.DisplayRelfectance;
			btnHeaderIdentifiersOfm.Checked = Properties.Settings.Default.ShowIdentifiersColumn;
			btnHeaderDirectionOfm.Checked = Properties.Settings.Default.ShowDirectionColumn;
			btnHeaderPFStatusOfm.Checked = Properties.Settings.Default.ShowStatusColumn;
			btnHeaderWavelengthOfm.Checked = Properties.Settings.Default.ShowWavelengthColumn;
			btnHeaderResultsOfm.Checked = Properties.Settings.Default.ShowResultsColumn;
		}

		public void ShowHideOptions()
		{
			var selectedMeasurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;

			// Both buttons can be enabled only when exactly one measurement is selected and its
			// type is "OFM". In that case they share the result of DisplayElementsTable. An empty
			// or multiple selection disables both.
			if (selectedMeasurements.Count == 1 && selectedMeasurements[0].MeasurementType.Equals("OFM"))
			{
				btnChangeElementForOFM.Enabled = btnDisplayOptionsOfm.Enabled = PlugService.DisplayElementsTable(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
			}
			else
			{
				btnChangeElementForOFM.Enabled = false;

				btnDisplayOptionsOfm.Enabled = false;
			}
		}

		/// <summary>
		/// All five header handlers follow the same order: flip the setting, save it, show or hide
		/// one column by key, then mirror the value onto the grid context-menu item. This column is
		/// keyed by the button's display text.
		/// </summary>
		private void BtnHeaderIdentifiers_Click(object sender, EventArgs e)
		{
			if (AllowToCheckElementTableHeader)
			{
				Properties.Settings.Default.ShowIdentifiersColumn = !Properties.Settings.Default.ShowIdentifiersColumn;
				Properties.Settings.Default.Save();
				OfmElementTable.Cols[btnHeaderIdentifiersOfm.Text].Visible = Properties.Settings.Default.ShowIdentifiersColumn;
				OfmElementGridMenuItems.GetInstance().IdentifierColumnMenuItem.Checked = Properties.Settings.Default.ShowIdentifiersColumn;
			}
			else
			{
				// When the guard refuses, the click is undone by forcing the box back to checked,
				// and the context-menu message is shown instead of changing any setting.
				btnHeaderIdentifiersOfm.Checked = true;
				OfmElementGridMenuItems.GetInstance().DisplayMessageForContextMenu();
			}
		}

		private void BtnHeaderResults_Click(object sender, EventArgs e)
		{
			if (AllowToCheckElementTableHeader)
			{
				Properties.Settings.Default.ShowResultsColumn = !Properties.Settings.Default.ShowResultsColumn;
				Properties.Settings.Default.Save();
				// The Results toggle shows or hides the column keyed "Title", not a column named
				// after the button.
				OfmElementTable.Cols["Title"].Visible = Properties.Settings.Default.ShowResultsColumn;
				OfmElementGridMenuItems.GetInstance().ResultColumnMenuItem.Checked = Properties.Settings.Default.ShowResultsColumn;

			}
			else
			{
				btnHeaderResultsOfm.Checked = true;
				OfmElementGridMenuItems.GetInstance().DisplayMessageForContextMenu();
			}
		}

		private void BtnHeaderWavelength_Click(object sender, EventArgs e)
		{
			if (AllowToCheckElementTableHeader)
			{
				Properties.Settings.Default.ShowWavelengthColumn = !Properties.Settings.Default.ShowWavelengthColumn;
				Properties.Settings.Default.Save();
				OfmElementTable.Cols["Wavelength"].Visible = Properties.Settings.Default.ShowWavelengthColumn;
				OfmElementGridMenuItems.GetInstance().WavelengthColumnMenuItem.Checked = Properties.Settings.Default.ShowWavelengthColumn;
			}
			else
			{
				btnHeaderWavelengthOfm.Checked = true;
				OfmElementGridMenuItems.GetInstance().DisplayMessageForContextMenu();
			}
		}

		private void BtnHeaderPFStatus_Click(object sender, EventArgs e)
		{
			if (AllowToCheckElementTableHeader)
			{
				Properties.Settings.Default.ShowStatusColumn = !Properties.Settings.Default.ShowStatusColumn;
				Properties.Settings.Default.Save();
				// The Status column is looked up by the Resources.Status string, so the key
				// follows that resource's value.
				OfmElementTable.Cols[Resources.Status].Visible = Properties.Settings.Default.ShowStatusColumn;
				OfmElementGridMenuItems.GetInstance().StatusColumnMenuItem.Checked = Properties.Settings.Default.ShowStatusColumn;
			}
			else
			{
				btnHeaderPFStatusOfm.Checked = true;
				OfmElementGridMenuItems.GetInstance().DisplayMessageForContextMenu();
			}
		}

		private void BtnHeaderDirection_Click(object sender, EventArgs e)
		{
			if (AllowToCheckElementTableHeader)
			{
				Properties.Settings.Default.ShowDirectionColumn = !Properties.Settings.Default.ShowDirectionColumn;
				Properties.Settings.Default.Save();
				OfmElementTable.Cols[Resources.Direction_ShortName].Visible = Properties.Settings.Default.ShowDirectionColumn;
				OfmElementGridMenuItems.GetInstance().DirectionColumnMenuItem.Checked = Properties.Settings.Default.ShowDirectionColumn;

			}
			else
			{
				btnHeaderDirectionOfm.Checked = true;
				OfmElementGridMenuItems.GetInstance().DisplayMessageForContextMenu();
			}
		}

		private void BtnPosition_Click(object sender, EventArgs e)
		{
			// The chained assignment gives DisplayPosition and DisplayLength the same new value,
			// so one click toggles both settings.
			Properties.Settings.Default.DisplayPosition = Properties.Settings.Default.DisplayLength = !Properties.Settings.Default.DisplayPosition;
			Properties.Settings.Default.Save();
			// Unlike the header toggles, the element option handlers refresh the table through
			// UpdatesOnContextMenuChanges instead of setting one column's visibility.
			OfmElementTable.UpdatesOnContextMenuChanges();
			OfmElementGridMenuItems.GetInstance().PositionColumnMenuItem.Checked = Properties.Settings.Default.DisplayPosition;
		}

		private void BtnReflectance_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.DisplayRelfectance = !Properties.Settings.Default.DisplayRelfectance;

			Properties.Settings.Default.Save();

			OfmElementTable.UpdatesOnContextMenuChanges();

			OfmElementGridMenuItems.GetInstance().ReflectanceMenuItem.Checked = Properties.Settings.Default.DisplayRelfectance;

		}

		private void BtnElementLoss_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.DisplayElementLoss = !Properties.Settings.Default.DisplayElementLoss;
			Properties.Settings.Default.Save();

			OfmElementTable.UpdatesOnContextMenuChanges();

			OfmElementGridMenuItems.GetInstance().ElementLossMenuItem.Checked = Properties.Settings.Default.DisplayElementLoss;
		}

		private void BtnElement_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.DisplayElements = !Properties.Settings.Default.DisplayElements;
			Properties.Settings.Default.Save();
			// The new DisplayElements value is passed to HideElementAndGroupColumns first; the
			// menu item is mirrored and the table refreshed afterwards.
			OfmElementTable.HideElementAndGroupColumns(Properties.Settings.Default.DisplayElements);
			OfmElementGridMenuItems.GetInstance().ElementColumnMenuItem.Checked = Properties.Settings.Default.DisplayElements;
			OfmElementTable.UpdatesOnContextMenuChanges();
		}

		private void BtnGroupDetails_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.DisplayGroup = !Properties.Settings.Default.DisplayGroup;
			Properties.Settings.Default.Save();
			// Same order as BtnElement_Click, but only the group columns are affected through
			// HideGroupColumns.
			OfmElementTable.HideGroupColumns(Properties.Settings.Default.DisplayGroup);
			OfmElementGridMenuItems.GetInstance().GroupColumnMenuItem.Checked = Properties.Settings.Default.DisplayGroup;
			OfmElementTable.UpdatesOnContextMenuChanges();
		}
	}
}
