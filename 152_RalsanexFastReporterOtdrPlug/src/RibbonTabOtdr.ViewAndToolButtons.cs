/*
 * Handles the OTDR ribbon tab's controls. The lock buttons pass their checked state to the shared
 * graph context menu. The preconfigured-view checkboxes store marker choices in
 * OtdrFileProcessing.OtdrPlugSettings and refresh the single-direction graph. The spacing buttons
 * act on that graph when it exists. The show/hide checkboxes mirror each value into the settings
 * and the matching EventGridMenuItems entry. The tools, file and click-group handlers hand off to
 * shared services. Many handlers first call AxsFileValidation.IsAxsMeasurementSelected and stop
 * when it returns true, so AXS measurements bypass the OTDR-specific actions.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OtdrOlm.UI.Enums;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.FastReporter.OtdrPlug.Tags;
using Ralsanex.FastReporter.OtdrPlug.UI;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.FastReporter.Product;
using Ralsanex.FastReporter.OtdrPlug.Utils;
using Ralsanex.FastReporter.OtdrPlug.ServiceHandler;
using Ralsanex.FastReporter.Otdr.AXS;

namespace Ralsanex.FastReporter.OtdrPlug
{
	public partial class RibbonTabOtdr : UserControl 
	{
		#region Lock windows events

		// -- Lock graph windows
		private void ribBtnLockAll_Click(object sender, EventArgs e)
		{
			// With an AXS measurement selected, the click is dropped before it reaches the context
			// menu; nothing here changes the button's Checked state back.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				return;
			}
			// The button's current Checked value is passed on, so the context menu receives
			// whatever state the button holds when the handler runs.
			OtdrGraphicViewContextMenu.GetInstance().LockRibbonAllCheckedChanged(ribBtnLockAll.Checked);
		}

		private void ribBtnLock_aA_Click(object sender, EventArgs e)
		{
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				return;
			}
			OtdrGraphicViewContextMenu.GetInstance().LockRibbonAaCheckedChanged(ribBtnLock_aA.Checked);
		}

		private void ribBtnLockBA_Click(object sender, EventArgs e)
		{
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				return;
			}
			OtdrGraphicViewContextMenu.GetInstance().LockRibbonBbCheckedChanged(ribBtnLockBA.Checked);
		}
		#endregion

		#region PreConfigured View check events

		private void chb4PointEventLoss_Click(object sender, EventArgs e)
		{
			// For AXS measurements the box is inverted and the handler returns, so the box is left
			// opposite to the state it had on entry and no setting is written.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				chb4PointEventLoss.Checked = !chb4PointEventLoss.Checked;
				return;
			}
			// The setting is written and saved only while GraphView is on; otherwise only the
			// marker tab page call below runs. The direct cast after Save throws if
			// GetGraph(false) returns another graph type, whereas the spacing handlers use as and
			// skip on null.
			if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
			{
				// HandleAllMeasurementUnchecked gets the sender before the new value is stored and
				// saved.
				HandleAllMeasurementUnchecked(sender);
				OtdrFileProcessing.OtdrPlugSettings.Fourpt = chb4PointEventLoss.Checked;
				// Save runs on every change, before SetMarkersState, so the markers are refreshed
				// only after the new choice has been persisted.
				OtdrFileProcessing.OtdrPlugSettings.Save();
				((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).SetMarkersState();
			}
			// This call runs on every non-AXS path, whether or not GraphView is set.
			OtdrFileProcessing.ShowMarkerTabPage(false);
		}

		private void chbAbLsaLoss_Click(object sender, EventArgs e)
		{
			// Same sequence as chb4PointEventLoss_Click, storing the value in ABlsaloss.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				chbABLSALoss.Checked = !chbABLSALoss.Checked;
				return;
			}
			if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
			{
				HandleAllMeasurementUnchecked(sender);
				OtdrFileProcessing.OtdrPlugSettings.ABlsaloss = chbABLSALoss.Checked;
				OtdrFileProcessing.OtdrPlugSettings.Save();
				((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).SetMarkersState();
			}
			OtdrFileProcessing.ShowMarkerTabPage(false);
		}

		private void chb2PointSectionAttenuation_Click(object sender, EventArgs e)
		{
			// Same sequence as chb4PointEventLoss_Click, storing the value in TwoptSectAtt.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				chb2POintSectionAttenuation.Checked = !chb2POintSectionAttenuation.Checked;
				return;
			}
			if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
			{
				HandleAllMeasurementUnchecked(sender);
				OtdrFileProcessing.OtdrPlugSettings.TwoptSectAtt = chb2POintSectionAttenuation.Checked;
				OtdrFileProcessing.OtdrPlugSettings.Save();
				((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).SetMarkersState();
			}
			OtdrFileProcessing.ShowMarkerTabPage(false);
		}

		private void chbAbLsaAttenuation_Click(object sender, EventArgs e)
		{
			// Same sequence as chb4PointEventLoss_Click, storing the value in ABlsaAtt.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				chbABLSAAttenutation.Checked = !chbABLSAAttenutation.Checked;
				return;
			}
			if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
			{
				HandleAllMeasurementUnchecked(sender);
				OtdrFileProcessing.OtdrPlugSettings.ABlsaAtt = chbABLSAAttenutation.Checked;
				OtdrFileProcessing.OtdrPlugSettings.Save();
				((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).SetMarkersState();
			}
			OtdrFileProcessing.ShowMarkerTabPage(false);
		}

		private void chb3PointReflectance_Click(object sender, EventArgs e)
		{
			// Same sequence as chb4PointEventLoss_Click, storing the value in ThreePtRefl.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				chb3PointReflectance.Checked = !chb3PointReflectance.Checked;
				return;
			}
			if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
			{
				HandleAllMeasurementUnchecked(sender);
				OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl = chb3PointReflectance.Checked;
				OtdrFileProcessing.OtdrPlugSettings.Save();
				((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).SetMarkersState();
			}
			OtdrFileProcessing.ShowMarkerTabPage(false);
		}

		private void chb3PointMaxReflectance_Click(object sender, EventArgs e)
		{
			// Same sequence as chb4PointEventLoss_Click, storing the value in ThreePtMaxRefl.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				chb3PointmaxReflectance.Checked = !chb3PointmaxReflectance.Checked;
				return;
			}
			if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
			{
				HandleAllMeasurementUnchecked(sender);
				OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl = chb3PointmaxReflectance.Checked;
				OtdrFileProcessing.OtdrPlugSettings.Save();
				((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).SetMarkersState();
			}
			OtdrFileProcessing.ShowMarkerTabPage(false);
		}

		private void chbAbOrl_Click(object sender, EventArgs e)
		{
			// Same sequence as chb4PointEventLoss_Click, storing the value in ABOrl.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				chbABORL.Checked = !chbABORL.Checked;
				return;
			}
			if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
			{
				HandleAllMeasurementUnchecked(sender);
				OtdrFileProcessing.OtdrPlugSettings.ABOrl = chbABORL.Checked;
				OtdrFileProcessing.OtdrPlugSettings.Save();
				((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).SetMarkersState();
			}
			OtdrFileProcessing.ShowMarkerTabPage(false);
		}
		#endregion  

		#region Spacing Events

		private void ribBtnActivateYSpacing_Click(object sender, EventArgs e)
		{
			// as yields null when there is no graph or it is not an OtdrSingleDirectionGraph, so
			// the button then does nothing instead of throwing.
			var graph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
			if (graph != null)
			{
				graph.ActivateYSpacing();
			}
		}

		private void ribBtnIncreaseSpacing_Click(object sender, EventArgs e)
		{
			// Same null-guarded pattern as the Y-spacing activation above.
			var graph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
			if (graph != null)
			{
				graph.IncreaseYSpacing();
			}
		}

		private void ribBtnDecreaseSpacing_Click(object sender, EventArgs e)
		{
			var graph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
			if (graph != null)
			{
				graph.DecreaseYSpacing();
			}
		}

		private void ribBtnRemoveSpacing_Click(object sender, EventArgs e)
		{
			var graph = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph;
			if (graph != null)
			{
				graph.RemoveYSpacing();
			}
		}
		#endregion  

		#region ShowHideSettings Events

		private void ribBtnOTDRSettings_Click(object sender, EventArgs e)
		{
			// In basic mode, when the feature controller disallows the operation, no dialog is
			// shown.
			if(!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
			{
				return;
			}
			// RetainActiveTab is true only while the modal properties dialog is open. It is reset
			// only once ShowDialog returns, and the dialog is disposed only on that path.
			ServiceRepository.HaViewControllerService.RetainActiveTab = true;
			OtdrProjectProperties otdrProjectProperties = new OtdrProjectProperties();
			otdrProjectProperties.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
			otdrProjectProperties.Dispose();
			ServiceRepository.HaViewControllerService.RetainActiveTab = false;
		}

		#region Show/hide details group button events
		//-- Show/hide details group buttons events

		private void chbShowHideEvents_CheckedChanged(object sender, EventArgs e)
		{
			// The chained assignment writes the checkbox value to the menu item first and then the
			// same value to the setting, so ribbon, event grid menu and settings agree. Unlike the
			// marker handlers, these show/hide handlers do not call Save.
			OtdrFileProcessing.OtdrPlugSettings.Event = EventGridMenuItems.MenuEvent.Checked =
																				 chbShowHideEvents.Checked;
		}
		
		private void chbShowHideQuickEventChange_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.QuickEventChange = EventGridMenuItems.MenuQuickEventChange.Checked =
																						  chbQuickEventChange.Checked;
		}

		private void chbShowHideSections_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.Section =
				EventGridMenuItems.MenuSection.Checked = chbShowHideSections.Checked;
		}

		private void chbShowHideBidirDetails_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.BiDirectionalDetails =
				EventGridMenuItems.MenuBiDirDetails.Checked = chbShowHideBidirDetails.Checked;
		}

		private void chbShowHideFailedEvents_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.ViewFailEvents =
				EventGridMenuItems.MenuViewFailEvents.Checked = chbShowHideFailedEvents.Checked;
		}

        private void chbShowHideRelativeTOReference_CheckedChanged(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.ValuesRelativeToReferences =
                EventGridMenuItems.MenuValueRelativeToReference.Checked = chbShowHideRelativeTOReference.Checked;
        }

		#region ShowHide Column checking
		private void chbShowHideFiberId_CheckedChanged(object sender, EventArgs e)
		{
			// The setting and menu item take the unchecked value first; when the guard below
			// fires, only the checkbox itself is set back to true here.
			OtdrFileProcessing.OtdrPlugSettings.ShowFiberIDColumn  =
				EventGridMenuItems.MenuFiberId.Checked = chbShowHideFiberId.Checked;
		    // An uncheck is refused when CanUncheck finds no checked box left in
		    // grpShowHideHeaders. This keeps at least one of those header columns visible.
		    if (!chbShowHideFiberId.Checked && !CanUncheck())
		    {
		        CheckTheBox(sender);
		    }
		}

		private void chbShowHidePassFailStatus_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.ShowPassFailStatusColumn  =
				EventGridMenuItems.MenuPassFailStatus.Checked = chbShowHidePassFailStatus.Checked;
            // Same at-least-one-column guard as the Fiber ID handler.
            if (!chbShowHidePassFailStatus.Checked && !CanUncheck())
		    {
		        CheckTheBox(sender);
		    }
		}

		private void chbShowHideWavelength_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.ShowWavelengthColumn  =
				EventGridMenuItems.MenuWavelength.Checked = chbShowHideWavelength.Checked;
            // Same at-least-one-column guard as the Fiber ID handler.
            if (!chbShowHideWavelength.Checked && !CanUncheck())
		    {
		        CheckTheBox(sender);
		    }
		}

		private void chbShowHideDirection_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.ShowDirectionColumn =
				EventGridMenuItems.MenuDirection.Checked = chbShowHideDirection.Checked;
            // Same at-least-one-column guard as the Fiber ID handler.
            if (!chbShowHideDirection.Checked && !CanUncheck())
		    {
		        CheckTheBox(sender);
		    }
		}

	    /// <summary>
	    /// sender is cast to CheckBoxX, so this throws InvalidCastException if a handler wired to
	    /// another control type ever reaches it.
	    /// </summary>
	    private void CheckTheBox(object sender)
	    {
	        ((CheckBoxX) sender).Checked = true;
	    }

	    /// <summary>
	    /// Scans grpShowHideHeaders.Controls and returns true at the first checked CheckBoxX; it
	    /// returns false when none is checked or the group is empty. Example: Fiber ID just
	    /// unchecked while Wavelength is still checked gives true. All four unchecked gives false,
	    /// and the caller re-checks the box.
	    /// </summary>
	    private bool CanUncheck()
	    {
	        int count = 0;
	        foreach (var control in grpShowHideHeaders.Controls)
	        {
	            if (control is CheckBoxX && (control as CheckBoxX).Checked)
	            {
	                count++;
	            }
	            // This test sits inside the loop, so the method returns as soon as count reaches
	            // 1; count never goes higher.
	            if (count > 0)
	            {
	                return true;
	            }
	        }
	        return false;
	    }
		private void chbShowHideLossColumn_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.EventLossColumn =
				EventGridMenuItems.MenuEventLoss.Checked = chbShowHideLossColumn.Checked;
		}

		private void chbShowHideReflectanceColumn_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.ReflectanceColumn =
				EventGridMenuItems.MenuReflectance.Checked = chbShowHideReflectanceColumn.Checked;
		}

		private void chbShowHideEventStatistics_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.Statistics =
				EventGridMenuItems.MenuEventSectionStatistics.Checked = chbShowHideEventStatistics.Checked;
		}

		private void chbShowHideFiberStatistics_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.FiberStatistics =
				EventGridMenuItems.MenuFiberStatistics.Checked = chbShowHideFiberStatistics.Checked;
		}

        private void chbShowHidePositionColumn_CheckedChanged(object sender, EventArgs e)
        {
            OtdrFileProcessing.OtdrPlugSettings.EventPositionColumn =
                EventGridMenuItems.MenuEventPosition.Checked = chbShowHidePositionColumn.Checked;
        }

		private void chbShowHideMergeDetails_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.MergeDetails =
				EventGridMenuItems.MenuMergeDetails.Checked = chbShowHideMergeDetails.Checked;
		}

		private void chbShowHideMacrobend_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.Macrobends =
				EventGridMenuItems.MenuMacroBend.Checked = chbShowHideMacrobends.Checked;
		}

		private void chbShowHideSpanStartEndEvents_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.ShowSpanImages =
				EventGridMenuItems.MenuSpansStartEnd.Checked = chbShowHideSpanStartEndEvents.Checked;
		}

		private void chbShowHideBtoAPositionFromB_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.BToAPositionFromB =
				EventGridMenuItems.MenuBToAPosition.Checked = chbShowHideBtoAPositionfromB.Checked;
		}

		private void chbShowHideEventTypeAsText_CheckedChanged(object sender, EventArgs e)
		{
			// The text and image boxes are kept opposite. Setting X here sets the image box to !X,
			// and its handler writes !(!X) back, which leaves this box unchanged, so the exchange
			// settles after one round.
			chbShowHideEventTypeAsImage.Checked = !chbShowHideEventTypeAsText.Checked;
			OtdrFileProcessing.OtdrPlugSettings.DisplayEventTypeAsText =
				EventGridMenuItems.DisplayEventTypeAsText.Checked = chbShowHideEventTypeAsText.Checked;
		}

		private void chbShowHideEventTypeAsImage_CheckedChanged(object sender, EventArgs e)
		{
			// Only the menu item is updated here; the stored choice is DisplayEventTypeAsText,
			// which the text handler writes when this assignment sets the text box.
			chbShowHideEventTypeAsText.Checked = !chbShowHideEventTypeAsImage.Checked;
			EventGridMenuItems.DisplayEventTypeAsImage.Checked = chbShowHideEventTypeAsImage.Checked;
		}

		private void chbShowHideSectionLossColumn_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.SectionLossColumn =
				EventGridMenuItems.MenuSectionLoss.Checked = chbShowHideSectionLossColumn.Checked;
		}

		private void chbShowHideAttenuationColumn_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.AttenuationColumn =
				EventGridMenuItems.MenuAttenuation.Checked = chbShowHideAttenuationColumn.Checked;
		}

		private void chbShowHideSectionLengthColumn_CheckedChanged(object sender, EventArgs e)
		{
			OtdrFileProcessing.OtdrPlugSettings.SectionLenghColumn =
				EventGridMenuItems.MenuSectionLength.Checked = chbShwoHideSectionlengthCoulmn.Checked;
		}

		private void ribBtnShowHideDetails_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			// Cancelling PopupOpen keeps the details menu closed for AXS measurements; otherwise
			// the event-table options are enabled or disabled just before the popup shows.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				e.Cancel = true;
				return;
			}
			EnableDisableEventTableShowHideDetailsOption();
		}
		#endregion
		#endregion
		#endregion
		#region Tools Group

		private void ribBtnApplyReferenceAsTemplate_Click(object sender, EventArgs e)
		{
			// The click is forwarded with its original sender and arguments.
			OtdrFileProcessing.ApplyReferenceAsTemplateItem_Click(sender, e);
		}
		private void ribBtnCreateBidirectionalFiles_Click(object sender, EventArgs e)
		{
			OtdrFileProcessing.CreateBidirectionalFilesMenuItem_Click(sender, e);
		}

		private void ribBtnOTDRApplicationReport_Click(object sender, EventArgs e)
		{
			// Called statically on PlugServices, while the loopback handlers below fetch a
			// PlugServices instance from ServiceRepository.
			PlugServices.createOnLineReport_Click(sender, e);
		}

		private void ribBtnLoopbackUnidirectionalFile_Click(object sender, EventArgs e)
		{
			// Loopback file creation is skipped for AXS measurements.
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				return;
			}
			ServiceRepository.GetService<PlugServices>().createLoopBackUniDirFile_Click();
		}

		private void ribBtnLoopbackBidirectionalFile_Click(object sender, EventArgs e)
		{
			if(AxsFileValidation.IsAxsMeasurementSelected()) {
				return;
			}
			ServiceRepository.GetService<PlugServices>().createLoopBackBidirFile_Click();
		}

		#endregion

		#region File Group
		private void ribBtnExportUniDirFiles_Click(object sender, EventArgs e)
		{
			// Unidirectional export is gated by the basic-mode check like the settings dialog.
			if(!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
			{
				return;
			}
			ServiceRepository.HaViewControllerService.CreateOtdrUnidir();
		}

		private void ribBtnImportSOR200File_Click(object sender, EventArgs e)
		{
			// The import dialog opens only when basic mode allows it; the using block disposes the
			// dialog on every path out of it.
			if (BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
			{
                using (ImportSor200Dialog sorDialog = new ImportSor200Dialog())
				{
					// Files are imported only when the dialog closes with OK; any other result
					// leaves nothing imported.
					if(sorDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
					{
						ImportSor200 sor200 = new ImportSor200();
						// The file list and launch-cable choice are read from the dialog while it
						// is still undisposed inside the using block.
						sor200.ImportFiles(sorDialog.ImportFileList, sorDialog.LaunchCables);
					}
				}
			}
		}

		private void ribBtnExportSORFile_Click(object sender, EventArgs e)
		{
			// This export has neither the basic-mode nor the AXS guard used elsewhere.
			ServiceRepository.HaViewControllerService.ExportToOtdrsorFile();
		}

		#endregion

		#region Click Group Events

		private void ribbonPanel1_Click(object sender, EventArgs e)
		{
			// Validate on the main form raises validation for the control currently losing focus,
			// so a pending edit elsewhere is checked when the user clicks a ribbon panel or bar.
			// Every click-group handler below repeats this call.
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}

		private void ribBarMeasurement_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}

		private void ribBarEvent_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}

		private void ribbonBar1_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}

		private void ribBarZoom_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}

		private void ribBarMarker_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}

		private void ribBarSetting_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}

		private void ribBarShowHideDetails_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();

		}

		private void ribBarToolsGroup_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();

		}

		private void ribBarYSpacing_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}

		private void ribbonBar9_Click(object sender, EventArgs e)
		{
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components and is released only on an explicit
			// dispose; the base class is disposed in every case.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
