/*
 * Builds the right-click menus of the OLM link graph's cable view and fiber view, and keeps them
 * up to date. One shared instance, reached through GetOlmGraphInstance, owns the menu items.
 * Selection handlers such as FiberSectionSelected and LinkElementSelected store the picked
 * elements or sections in an ElementSectionManagementModel and then recompute which items are
 * enabled. OpenCableViewContextMenu and OpenFiberViewContextMenu clear the host graph's context
 * menu and refill it before it opens. Click handlers mostly pass the work to OlmFileProcessing or
 * the unbalanced-splitter operations, and the view toggles save their state to settings and redraw
 * the graph.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Settings = Ralsanex.FastReporter.OlmPlug.Properties.Settings;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using IElement = Ralsanex.FastReporter.LinkViewData.Interfaces.IElement;
using SpanInfo = Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
	/// <summary>
	/// This class creates the context menu for Cable view and Fiber view
	/// </summary>
	public class OlmCommonViewContextMenu
	{
		/// <summary>
		/// MeasurementWindowService instance.
		/// </summary>
		private static IMeasurementWindowServices measurementWindowService;

		/// <summary>
		/// Created once with the singleton and added again each time a menu is rebuilt, so the same
		/// item objects and their handlers are reused for every opening.
		/// </summary>
		private readonly ToolStripMenuItem copyMenuItem = new ToolStripMenuItem(Resources.Copy);
		/// <summary>
		/// Starts hidden and is shown only when a single measurement is picked. Its Text doubles as
		/// the action selector in ReferenceFileMenuItem_Click, and its Tag carries the measure that
		/// ShowReferenceFileMenu stored.
		/// </summary>
		private readonly ToolStripMenuItem referenceFileMenuItem = new ToolStripMenuItem(Resources.Menu_Text_SetAsRefrence);
		internal readonly ToolStripMenuItem AddElementMenuItem = new ToolStripMenuItem(Resources.AddElement);
		internal readonly ToolStripMenuItem SetElementsAsAMenuItem = new ToolStripMenuItem(Resources.SetElementasLinkStart);
		internal readonly ToolStripMenuItem SetElementsAsBMenuItem = new ToolStripMenuItem(Resources.SetElementasLinkEnd);
		internal readonly ToolStripMenuItem DeleteElementMenuItem = new ToolStripMenuItem(Resources.DeleteElement);
		internal readonly ToolStripMenuItem DeleteElementsMenuItem = new ToolStripMenuItem(Resources.DeleteElements);
		private readonly ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
		/// <summary>
		/// Created without text. The constructor assigns the text and syncs the checked state from
		/// OlmProperties.
		/// </summary>
		internal readonly ToolStripMenuItem VirtualBdrMenuItem = new ToolStripMenuItem();
		internal readonly ToolStripMenuItem CableView = new ToolStripMenuItem(Resources.CableView);
		internal readonly ToolStripMenuItem FiberView = new ToolStripMenuItem(Resources.FiberView);
		/// <summary>
		/// Unlike the cable and fiber toggles, this one always starts unchecked and is not read
		/// back from saved settings at construction.
		/// </summary>
		internal readonly ToolStripMenuItem FttxView = new ToolStripMenuItem(Resources.FTTxView);
		internal readonly ToolStripMenuItem ChangeElementsTypeMenuItem = new ToolStripMenuItem(Resources.ChangeElementType);
		internal readonly ToolStripMenuItem AddToOtherMeasurements = new ToolStripMenuItem(Resources.AddToOtherMeasurements);

		/// <summary>
		/// Reached through the BidirElementDetails property, which refreshes its Enabled state on
		/// every read.
		/// </summary>
		private readonly ToolStripMenuItem bidirElementDetails = new ToolStripMenuItem(Resources.Bidir_Element_Details);
		private readonly ToolStripMenuItem globalPassFail = new ToolStripMenuItem(Resources.GlobalPassFailStatus);
		private readonly ToolStripMenuItem smartTemplateMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Smart_Template);
		private readonly ToolStripMenuItem unbalancedSplitterMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Unbalanced_Splitter);
		/// <summary>
		/// The group left, group right and ungroup items sit in the drop-down of
		/// unbalancedSplitterMenuItem; their Enabled state is refreshed just before a menu opens.
		/// </summary>
		private readonly ToolStripMenuItem groupLeftMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Group_Left);
		private readonly ToolStripMenuItem groupRightMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Group_Right);
		private readonly ToolStripMenuItem unGroupMenuItem = new ToolStripMenuItem(Resources.Menu_Text_Ungroup);
		/// <summary>
		/// Holds the current selection (element list or section list, selection type, current and
		/// previous element pairs, zone, and whether the operation is a cable view one). Every
		/// enable rule below reads it, so it must be updated before those rules run.
		/// </summary>
		private ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
		/// <summary>
		/// Starts as Finalize and is changed only in DeleteMenuEnabled, which pushes the result to
		/// both the fiber view and the cable view graphs.
		/// </summary>
		private EditableFeatureType editableType = EditableFeatureType.Finalize;

		internal readonly ToolStripMenuItem ShowElementsBeforeAMenuItem = new ToolStripMenuItem(Resources.showElementsBeforeAMenuItem);

		internal readonly ToolStripMenuItem ShowElementsAfterBMenuItem = new ToolStripMenuItem(Resources.showElementsAfterBMenuItem);

		internal readonly ToolStripMenuItem ElementProperties = new ToolStripMenuItem(Resources.Menu_Text_Properties);

		/// <summary>
		/// Returns the shared item after setting its Enabled state. It is enabled only when the
		/// selection holds exactly one element and that element is an OlmBdrLinkElement. A null
		/// list, an empty list or two or more elements all leave it disabled. Every read of this
		/// property refreshes the state.
		/// </summary>
		internal ToolStripMenuItem BidirElementDetails
		{
			get
			{
				bool isEnabled = false;
				if (ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList != null &&
					ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList.Count == 1 &&
					ElementSectionManagementModel.CreateInstance().SelectionDetails.SelectedElementList[0] is OlmBdrLinkElement)
				{
					isEnabled = true;
				}
				bidirElementDetails.Enabled = isEnabled;
				return bidirElementDetails;
			}
		}

		/// <summary>
		/// Private so that GetOlmGraphInstance is the only way to build the menu. It wires each
		/// item's handler once, sets the check-on-click toggles, and reads the initial checked
		/// state of the cable and fiber views from saved settings.
		/// </summary>
		private OlmCommonViewContextMenu()
		{
			copyMenuItem.Click += copyMenuItem_Click;
			referenceFileMenuItem.Visible = false;
			referenceFileMenuItem.Click += new EventHandler(ReferenceFileMenuItem_Click);
			VirtualBdrMenuItem.Text = Resources.Menu_DisplayVirtualBDr;
			// This runs before CheckOnClick and the Click handler are attached, so setting the
			// initial check mark does not count as a user toggle.
			SetVirtualBdrMenuCheckedState();
			VirtualBdrMenuItem.CheckOnClick = true;
			VirtualBdrMenuItem.Click += virtualBdrMenuItem_Click;
			CableView.Checked = Settings.Default.CableView;
			CableView.CheckOnClick = true;
			CableView.Click += cableViewAndFiberView_Click;
			FiberView.Checked = Settings.Default.FiberView;
			FiberView.CheckOnClick = true;
			FiberView.Click += cableViewAndFiberView_Click;
			FttxView.Checked = false;
			FttxView.CheckOnClick = true;
			FttxView.Click += fttxView_Click;
			DeleteElementsMenuItem.Click += deleteElementsMenuItem_Click;
			// The single and multiple delete items share one handler, so both end up in
			// OlmFileProcessing.DeleteElement.
			DeleteElementMenuItem.Click += deleteElementsMenuItem_Click;
			ChangeElementsTypeMenuItem.Click += new EventHandler(changeElementsTypeMenuItem_Click);
			SetElementsAsAMenuItem.Click += new EventHandler(setElementsAsAMenuItem_Click);
			SetElementsAsBMenuItem.Click += new EventHandler(setElementsAsBMenuItem_Click);
			AddElementMenuItem.Click += addElementMenuItem_Click;
			smartTemplateMenuItem.Click += new EventHandler(SmartTemplateMenuItem_Click);
			AddToOtherMeasurements.Click += new EventHandler(addToOtherMeasurements_Click);
			bidirElementDetails.Click += new EventHandler(bidirElementDetails_Click);
			globalPassFail.Click += new EventHandler(globalPassFail_Click);

			ShowElementsBeforeAMenuItem.CheckOnClick = true;
			// The two show-elements toggles react to CheckedChanged rather than Click. Any code
			// that sets Checked directly therefore saves the setting and redraws the graph unless
			// the handler is detached first, as OpenCableViewContextMenu does.
			ShowElementsBeforeAMenuItem.CheckedChanged += new EventHandler(ShowElementsBeforeAMenuItem_CheckedChanged);

			ShowElementsAfterBMenuItem.CheckOnClick = true;
			ShowElementsAfterBMenuItem.CheckedChanged += new EventHandler(ShowElementsAfterBMenuItem_CheckedChanged);

			ElementProperties.Click += new EventHandler(elementProperties_Click);
			unbalancedSplitterMenuItem.DropDownItems.AddRange(new ToolStripItem[] { groupLeftMenuItem, groupRightMenuItem, unGroupMenuItem });
			groupLeftMenuItem.Click += new EventHandler(GroupLeftMenuItem_Click);
			groupRightMenuItem.Click += new EventHandler(GroupRightMenuItem_Click);
			unGroupMenuItem.Click += new EventHandler(UnGroupMenuItem_Click);
		}

		/// <summary>
		/// Declaring the graph instance
		/// </summary>
		private  static OlmCommonViewContextMenu cableViewContextMenu;

		/// <summary>
		/// Creates the instance lazily on the first call and returns that same instance afterwards.
		/// Every caller therefore shares the menu items and the selection model.
		/// </summary>
		public static OlmCommonViewContextMenu GetOlmGraphInstance()
		{
			if (cableViewContextMenu == null)
			{
				cableViewContextMenu = new OlmCommonViewContextMenu();
			}
			return cableViewContextMenu;
		}

		/// <summary>
		/// click event for unGrpup unbalanced splitter
		/// </summary>
		private void UnGroupMenuItem_Click(object sender, EventArgs e)
		{
			OLMPlug.UnbalancedSplitterMergingOperations.UnGroupFromUnbalancedSplitter();
		}

		/// <summary>
		/// click event for group right unbalanced splitter
		/// </summary>
		private void GroupRightMenuItem_Click(object sender, EventArgs e)
		{
			OLMPlug.UnbalancedSplitterMergingOperations.GroupWithUnbalancedSplitterRight();
		}

		/// <summary>
		/// click event for group left unbalanced splitter
		/// </summary>
		private void GroupLeftMenuItem_Click(object sender, EventArgs e)
		{
			OLMPlug.UnbalancedSplitterMergingOperations.GroupWithUnbalancedSplitterLeft();
		}

		/// <summary>
		/// Click event for reference file
		/// </summary>
		private void ReferenceFileMenuItem_Click(object sender, EventArgs e)
		{
			// The item's current text decides the action. When it reads as set-as-reference, the
			// tagged measure becomes the reference. Any other text, which SetReferenceFileMenuText
			// sets to the clear text, clears the reference file.
			ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
			if (toolStripMenuItem != null && toolStripMenuItem.Text == Resources.Menu_Text_SetAsRefrence)
			{
				// In trial mode the activation dialog is shown and nothing is set as reference.
				if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.TrialState)
				{
					Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
					activateFeaturesMessageDialog.ShowMessage();
					return;
				}
                // The Tag is the measure stored by ShowReferenceFileMenu. If it is missing or of
                // another type, the cast gives null and SetMeasurementAsReference does nothing.
                SetMeasurementAsReference(toolStripMenuItem.Tag as Ralsanex.Umm.IMeasure);
			}
			else
			{
				OlmFileProcessing.ClearReferenceFile();
			}
		}

		/// <summary>
		/// To set selected measurement as reference file
		/// </summary>
		private static void SetMeasurementAsReference(Ralsanex.Umm.IMeasure measure)
		{
            if (measure != null)
			{
				// Finds the selected measurement whose reader object is this exact measure. If
				// none of the selected measurements matches, nothing happens.
				IMeasurement selectedMeasurement = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.FirstOrDefault(m => m.MeasurementReaderObject == measure);
				if (selectedMeasurement != null)
				{
					// Measurements coming from JOB files, matched without regard to case, cannot
					// become the reference; the user gets an information message instead.
					if (selectedMeasurement.TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
					{
						MessageBox.Show(ServiceRepository.MainformService, Resources.Message_OperationNotAllowed, Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					OlmFileProcessing.ChangeReferenceFile(selectedMeasurement);
				}
			}
		}

		/// <summary>
		/// click event for smart template
		/// </summary>
		private void SmartTemplateMenuItem_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ApplySmartTemplate();
		}

		/// <summary>
		/// click event for global pass fail
		/// </summary>
		private void globalPassFail_Click(object sender, EventArgs e)
		{
			// The global pass/fail window is placed 50 pixels right and 20 pixels below the graph
			// control's top-left corner on screen. For example, a graph at screen point (300, 200)
			// gives (350, 220). If the graph is not a Control, the window is placed at (0, 0).
			var graph = OlmGraphFactory.GetInstance().GetGraph();
			var framePosition = new Point();
			var control = graph as Control;
			if (control != null)
			{
				framePosition = control.PointToScreen(Point.Empty);
				framePosition = new Point(framePosition.X + 50, framePosition.Y + 20);
			}
			OlmFileProcessing.ShowGlobalPassFailStatus(framePosition);
		}

		/// <summary>
		/// click event for bidir element details
		/// </summary>
		private void bidirElementDetails_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ShowBidirDetails();
		}

		/// <summary>
		/// click event for ft_tx view
		/// </summary>
		private void fttxView_Click(object sender, EventArgs e)
		{
			UpdateFtTxSettings(sender);
		}

		/// <summary>
		/// update ft-tx settings based on ft-tx view menu item click.
		/// </summary>
		/// <param name="sender"> sender </param>
		internal void UpdateFtTxSettings(object sender)
		{
			// set FTTx view setting.
			Settings.Default.FTTxView = FttxView.Checked;
			// The new FTTx state is saved before the graph is rebuilt, so any code that reads the
			// setting while the graph updates sees the new value.
			Settings.Default.Save();

			// FTTx handling applies only when the view is checked and the settings allow FTTx
			// creation. Otherwise the else branch just rebuilds the normal graph.
			if (FttxView.Checked && OtdrOlm.TargetMeasurementUtility.CanCreateFtTx(ServiceRepository.OlmSettings, OlmProperties.CreateInstance()))
			{
				// The selection type picks the path. For FtTx the graph is simply rebuilt. For any
				// other type except None, the view enable state is also updated and the
				// element-and-section tab page is removed. For None nothing is redrawn here.
				SelectedMeasurementsType selectedMeasuremntType = OtdrOlm.TargetMeasurementUtility.IsFtTxCreationAllowed(OlmBaseFileProcessing.SelectedOlmMeasurements);
				if (selectedMeasuremntType != SelectedMeasurementsType.None)
				{
					if (selectedMeasuremntType == SelectedMeasurementsType.FtTx)
					{
						// create targetFtTx measurements.
						ServiceRepository.HaViewControllerService.UpdateGraph(false);
					}
					else
					{
						ServiceRepository.HaViewControllerService.UpdateGraph(false);
						OlmFileProcessing.ViewEnableState(sender);
						ServiceRepository.ResultWindowServices.RemoveTabPage("New OLM ElemetAndSectionTabPage");
					}
				}
			}
			else
			{
				// create normal targetMeasurements.
				ServiceRepository.HaViewControllerService.UpdateGraph(false);
			}

			// Turning FTTx on disables direction change on iOLM files and shows the FTTx column in
			// the measurement and identifier windows; turning it off reverses both.
			if (FttxView.Checked)
			{
				// For FTTx view, graph has to be displayed left to right, so set this flag for false
				SetDirectionChangeProperty(false);
				ServiceRepository.MeasurementWindowServices.ShowColumn("FTTx");
				ServiceRepository.IdentifierWindowServices.ShowColumn("FTTx");
			}
			else
			{
				SetDirectionChangeProperty(true);
				ServiceRepository.MeasurementWindowServices.HideColumn("FTTx");
				ServiceRepository.IdentifierWindowServices.HideColumn("FTTx");
			}
		}

		/// <summary>
		/// set direction change property.
		/// </summary>
		/// <param name="enable"> flag value to be set </param>
		private static void SetDirectionChangeProperty(bool enable)
		{
			// Only files whose type is exactly "iOLM" are changed; other opened files keep their
			// direction-change flag.
			IEnumerable<ITestFile> testFiles = ServiceRepository.FilesWindowServices.OpenedFileList;
			foreach (ITestFile testFile in testFiles)
			{
				if (testFile.FileType == "iOLM")
				{
					testFile.IsDirectionChangeSupported = enable;
				}
			}
			// RetainActiveTab stays true only during the refresh, so the refresh of the selected
			// measurements keeps the current tab. It is reset right after.
			ServiceRepository.HaViewControllerService.RetainActiveTab = true;
			ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
			ServiceRepository.HaViewControllerService.RetainActiveTab = false;
		}

		/// <summary>
		/// Click event for element properties
		/// </summary>
		private void elementProperties_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ChangeElementType();
		}

		/// <summary>
		/// click event for virtual Bidir menu item.
		/// </summary>
		private void virtualBdrMenuItem_Click(object sender, EventArgs e)
		{
			// The new checked state is stored first. A refresh happens only when the selection is
			// purely OLM or bidirectional OLM; otherwise the flag just waits for the next redraw.
			OlmProperties.CreateInstance().DisplayVirtualBdr = VirtualBdrMenuItem.Checked;
			if (OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				ServiceRepository.HaViewControllerService.RetainActiveTab = true;
				ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
				ServiceRepository.HaViewControllerService.RetainActiveTab = false;
			}
		}

		/// <summary>
		/// Click event for Copy
		/// </summary>
		private void copyMenuItem_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.Copy();
		}

		/// <summary>
		/// Click event for the addToOtherMeasurements
		/// </summary>
		private void addToOtherMeasurements_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.AddtoOtherMeasurement();
		}

		/// <summary>
		/// Click event for AddElement
		/// </summary>
		private void addElementMenuItem_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.AddElement();
		}

		/// <summary>
		/// Click event for SetElementAsLinkEnd
		/// </summary>
		private void setElementsAsBMenuItem_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.SetElementAsLinkEnd();
		}

		/// <summary>
		/// Click event for SetElementAsLinkStart
		/// </summary>
		private void setElementsAsAMenuItem_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.SetElementAsLinkStart();
		}

		/// <summary>
		/// Click event for ChangeElementType
		/// </summary>
		private void changeElementsTypeMenuItem_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.ChangeElementType();
		}

		/// <summary>
		/// Click event for DeleteElement
		/// </summary>
		private void deleteElementsMenuItem_Click(object sender, EventArgs e)
		{
			OlmFileProcessing.DeleteElement();
		}

		/// <summary>
		/// Click event for cable view and Fiber view
		/// </summary>
		private void cableViewAndFiberView_Click(object sender, EventArgs e)
		{
			// The current graph is cleared and its events unregistered before the view changes, so
			// the old view does not keep reacting while ViewEnableState and UpdateGraph switch
			// views.
			var cableAndFiberGraph = OlmGraphFactory.GetInstance().GetGraph();
			if (cableAndFiberGraph != null)
			{
				cableAndFiberGraph.Clear();
				(cableAndFiberGraph as IOlmGraph)?.UnregisterEvents();
			}
			OlmFileProcessing.ViewEnableState(sender);
			ServiceRepository.HaViewControllerService.UpdateGraph(false);
		}

		/// <summary>
		/// To update the Cable view and Fiber view graph
		/// </summary>
		internal void GetFiberViewOrCableView()
		{
			// Redraws the link view only for a purely OLM or bidirectional selection. With virtual
			// bidirectional display on, the selected measurements are reordered before drawing.
			var graph = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;
			measurementWindowService = ServiceRepository.MeasurementWindowServices;
			if (OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				try
				{
					if (OlmProperties.CreateInstance().DisplayVirtualBdr)
					{
						OlmBaseFileProcessing.GetOrderedMeasurements();
					}
					
					// On 64-bit builds any number of measurements is drawn. Otherwise up to 600
					// are drawn; for example, 601 measurements only produce the information
					// message. If the graph is not an IOlmGraph, nothing is drawn.
					if (ServiceRepository.FeatureController.IsFr64Bit)
					{
						graph?.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements, 0, 0);
					}
					else if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count <= 600)
					{
						graph?.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements, 0, 0);
					}
					else
					{
						MessageBox.Show(Resources.Message_Errorfor600orMorefiles, Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				catch (Exception ex)
				{
					// Any exception from ordering or drawing is shown to the user as an error
					// message instead of being rethrown.
					MessageBox.Show(ex.Message, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// enable or disable the Smart-template menu item based on the files present in selection service.
		/// </summary>
		internal void EnableSmartTemplateOption()
		{
			// The smart-template item simply mirrors what OlmFileProcessing decides for the
			// current selection.
			smartTemplateMenuItem.Enabled = OlmFileProcessing.EnableDisableSmartTemplateMenu();
		}

		/// <summary>
		/// This method is used to enable add element menu option
		/// </summary>
		internal void EnableAddElementOption()
		{
			//Enables AddElementMenuItem option
			if (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList != null && this.elementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.Section)
			{

				// Enables Add Element only for a section selection with a section list. In Zone1,
				// when the operation is not a cable view one and the current and previous pairs
				// have the same non-zero count, every current element must share the first one's
				// node and every previous element must share its node. A single mismatch disables
				// the item and returns at once.
				if (this.elementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Zone1)
				{
					bool unbalancedSplitterMeaurementSelected = IsUnbalancedSplitterMeasurementSelected();

					if (this.elementSectionManagementModel.IsCableViewOperation == false)
					{
						// When the pair counts differ or are zero, the item depends only on
						// whether any selected measurement has an unbalanced splitter.
						if (this.elementSectionManagementModel.ElementPair.CurrentElements.Count > 0 && this.elementSectionManagementModel.ElementPair.CurrentElements.Count == elementSectionManagementModel.ElementPair.PreviousElements.Count)
						{
							LinkViewData.LinkViewData.ElementNode currentNode = ((IBaseElement)this.elementSectionManagementModel.ElementPair.CurrentElements[0]).CableElementDetails.Node;
							LinkViewData.LinkViewData.ElementNode previousNode = ((IBaseElement)this.elementSectionManagementModel.ElementPair.PreviousElements[0]).CableElementDetails.Node;
							if (unbalancedSplitterMeaurementSelected)
							{
								AddElementMenuItem.Enabled = false;
							}
							else
							{
								// Starts at 1 because index 0 supplies the reference nodes. For
								// example, with three sections whose current nodes are N, N and M,
								// the loop stops at index 2 and disables the item.
								for (int elementCount = 1; elementCount < this.elementSectionManagementModel.ElementPair.CurrentElements.Count; elementCount++)
								{
									if (((IBaseElement)this.elementSectionManagementModel.ElementPair.CurrentElements[elementCount]).CableElementDetails.Node != currentNode || ((IBaseElement)this.elementSectionManagementModel.ElementPair.PreviousElements[elementCount]).CableElementDetails.Node != previousNode)
									{
										AddElementMenuItem.Enabled = false;
										return;
									}
								}
								AddElementMenuItem.Enabled = true;
							}
						}
						else
						{
							AddElementMenuItem.Enabled = !OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();
						}
					}
					else
					{
						AddElementMenuItem.Enabled = !unbalancedSplitterMeaurementSelected;
					}
				}
				else
				{
					AddElementMenuItem.Enabled = !OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();
				}

				// This second check runs only if the item is still enabled and the section,
				// current and previous counts all agree. Each section is then tested in order: a
				// virtual primary measurement disables the item, and otherwise AddElementStatus
				// decides. The first failure ends the method.
				if (AddElementMenuItem.Enabled)
				{
					if (elementSectionManagementModel.SelectionDetails.SelectedSectionList.Count == elementSectionManagementModel.ElementPair.CurrentElements.Count
						&& elementSectionManagementModel.ElementPair.CurrentElements.Count > 0 && elementSectionManagementModel.ElementPair.CurrentElements.Count == elementSectionManagementModel.ElementPair.PreviousElements.Count)
					{
						for (int elementIndex = 0; elementIndex < elementSectionManagementModel.SelectionDetails.SelectedSectionList.Count; elementIndex++)
						{
							var currentElement = elementSectionManagementModel.SelectionDetails.SelectedSectionList[elementIndex];
							// Sections and previous elements are paired by index, which is why the
							// counts must match before this loop runs.
							var previousElement = elementSectionManagementModel.ElementPair.PreviousElements[elementIndex];
							if (!currentElement.MeasurementPair.PrimaryMeasureDetails.Virtual)
							{
								AddElementStatus(currentElement, previousElement);
								if (!AddElementMenuItem.Enabled)
								{
									return;
								}
							}
							else
							{
								AddElementMenuItem.Enabled = false;
								return;
							}
						}
					}
				}
			}
			else
			{
				AddElementMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Method to check if currently selected element has an unbalanced splitter added.
		/// </summary>
		private bool IsUnbalancedSplitterMeasurementSelected()
		{
			// Returns true as soon as one selected section's primary measurement is an OLM
			// measurement whose topology has link elements. Bidirectional measurements never
			// count, because the cast gives null. The section list must not be null, which the
			// only caller checks first.
			bool unbalancedSplitterMeasurementSelected = false;
			foreach (var selectedSection in this.elementSectionManagementModel.SelectionDetails.SelectedSectionList)
			{
				if ((selectedSection.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement)?.Topology?.LinkElements?.Count > 0)
				{
					unbalancedSplitterMeasurementSelected = true;
					break;
				}
			}

			return unbalancedSplitterMeasurementSelected;
		}

		/// <summary>
		/// Method to add element status 
		/// </summary>
		private void AddElementStatus(IElement element, IElement previousElement)
		{
			// Works out where a new element would go and asks the link analysis whether an insert
			// is allowed there. A primary measurement that is neither OLM nor bidirectional OLM
			// leaves the menu item unchanged.
			int index, insertlocation;
			var olmMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
			if (olmMeasurement == null)
			{
				var bidirMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmBidirectionalMeasurement;
				if (bidirMeasurement == null)
				{
					return;
				}
			}

			if (olmMeasurement != null)
			{
				var analysis = new Olm.SignalProcessing.LinkAnalysis(olmMeasurement);

				if (previousElement != null)
				{
					// The anchor is the previous element when there is one, otherwise the element
					// itself. A sub-element is looked up by its group element, because only the
					// group appears in the measurement's link element list.
					index = olmMeasurement.LinkElements.IndexOf(previousElement.IsSubElement ? previousElement.GroupElement : previousElement.OriginalLinkElement);
				}
				else
				{
					index = olmMeasurement.LinkElements.IndexOf(element.IsSubElement ? element.GroupElement : element.OriginalLinkElement);
				}

				var currenPrimaryMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
				// In a reverted measurement the new element goes at the anchor's index, otherwise
				// right after it. For example, an anchor at index 3 gives insert location 3 when
				// reverted and 4 when not.
				if (AddElementDecider.IsBAReverted(currenPrimaryMeasurement, (TargetMeasurementUtility.TargetMeasurements)))
				{
					insertlocation = index;
				}
				else
				{
					insertlocation = index + 1;
				}

				// Cable view operations use the node-based rule in GetAddElementStatusForSection
				// instead of the link analysis check.
				if (elementSectionManagementModel.IsCableViewOperation)
				{
					GetAddElementStatusForSection(element, previousElement);
				}

				if (!elementSectionManagementModel.IsCableViewOperation)
				{
					if (analysis.CanInsertLinkElement(insertlocation))
					{
						AddOptionStatus();
					}
					else
					{
						AddElementMenuItem.Enabled = false;
					}
				}
			}
			else
			{
				var bidirMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmBidirectionalMeasurement;
				var bidirAnalysis = new Olm.SignalProcessing.BidirectionalLinkAnalysis(bidirMeasurement);

				if (previousElement != null)
				{
					index = bidirMeasurement.LinkElements.IndexOf(previousElement.IsSubElement ? previousElement.GroupElement : previousElement.OriginalLinkElement);
				}
				else
				{
					index = bidirMeasurement.LinkElements.IndexOf(element.IsSubElement ? element.GroupElement : element.OriginalLinkElement);
				}

				// For bidirectional measurements no reversion check is made; the insert location
				// is always one past the anchor.
				insertlocation = index + 1;

				if (elementSectionManagementModel.IsCableViewOperation)
				{
					GetAddElementStatusForSection(element, previousElement);
				}

				if (!elementSectionManagementModel.IsCableViewOperation)
				{
					if (bidirAnalysis.CanInsertLinkElement(insertlocation))
					{
						AddOptionStatus();
					}
					else
					{
						AddElementMenuItem.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// To get Add Element Status for section.
		/// </summary>
		/// <param name="currentElement">Current selected Element</param>
		/// <param name="previousElement">Previousy selected Element</param>
		private void GetAddElementStatusForSection(IElement currentElement, IElement previousElement)
		{
			// Any OLM measurement with an unbalanced-splitter topology blocks adding.
			if ((currentElement.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement)?.Topology?.LinkElements?.Count > 0)
			{
				AddElementMenuItem.Enabled = false;
				return;
			}

			// The previous element is checked first. An ElementNumber of -1 makes the rule fall
			// back to the current element, and if both are -1 the item is disabled. A previous
			// node that ends a cable span, or both starts and ends one, blocks adding, and so does
			// a current node that starts one or both starts and ends one.
			if (previousElement.CableElementDetails.Node.Value.ElementNumber != -1)
			{
				if (previousElement.CableElementDetails.Node.Value.HasCableSpanEnd || previousElement.CableElementDetails.Node.Value.HasCableSpanStartSpanEnd)
				{
					AddElementMenuItem.Enabled = false;
				}
				else
				{
					AddElementMenuItem.Enabled = true;
				}
			}
			else if (currentElement.CableElementDetails.Node.Value.ElementNumber != -1)
			{
				if (currentElement.CableElementDetails.Node.Value.HasCableSpanStart || currentElement.CableElementDetails.Node.Value.HasCableSpanStartSpanEnd)
				{
					AddElementMenuItem.Enabled = false;
				}
				else
				{
					AddElementMenuItem.Enabled = true;
				}
			}
			else
			{
				AddElementMenuItem.Enabled = false;
			}

		}

		/// <summary>
		/// add option status
		/// </summary>
		private void AddOptionStatus()
		{
			// Makes the item visible as well as enabled, in case it was hidden earlier.
			AddElementMenuItem.Visible = true;
			AddElementMenuItem.Enabled = true;
		}

		/// <summary>
		/// To update the delete menu item status
		/// </summary>
		internal bool DeleteMenuItemStatus(bool canDelete, IElement element)
		{

			// Returns true when the element can be deleted or hidden. Virtual primary measurements
			// always give false. For non-virtual elements the incoming value is only ever raised
			// to true, so a caller that passes true always gets true back; DeleteMenuEnabled
			// passes false.
			if (!element.MeasurementPair.PrimaryMeasureDetails.Virtual)
			{
				var orginalLinkElement = element.OriginalLinkElement;
				// A sub-element is resolved to its actual member inside the group, so the analysis
				// judges the real element and not the group.
				var linkElement = element.IsSubElement ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : orginalLinkElement;
				var measurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
				if (measurement != null)
				{
					var analysis = new Olm.SignalProcessing.LinkAnalysis(measurement);
					// An OLM measurement with an unbalanced-splitter topology allows deletion
					// without asking the analysis. Otherwise the element must be deletable or
					// hideable.
					if (measurement.Topology?.LinkElements?.Count > 0 || analysis.CanDeleteLinkElement(linkElement) || analysis.CanHideLinkElement(linkElement))
					{
						canDelete = true;
					}
				}
				else
				{
					// Every measurement that is not an OLM measurement is treated here as
					// bidirectional; a cast result of null goes straight into the analysis.
					var bdrMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmBidirectionalMeasurement;
					var analysis = new Olm.SignalProcessing.BidirectionalLinkAnalysis(bdrMeasurement);
					if (analysis.CanDeleteLinkElement(linkElement) || analysis.CanHideLinkElement(linkElement))
					{
						canDelete = true;
					}
				}
			}
			else
			{
				canDelete = false;
			}

			return canDelete;
		}

		/// <summary>
		/// To update the menu item text
		/// </summary>
		private void SetReferenceFileMenuText(Ralsanex.Umm.IMeasure measurement)
		{
			// The item reads as clear-reference only when the reference file is iOLM or iOLM BDR
			// and its first such measurement reads from this exact measure. Every other case,
			// including no reference file or a null measure, shows the set-as-reference text.
			ITestFile referencefile = ServiceRepository.FilesWindowServices.RefrenceFile;
			if (referencefile != null)
			{
				if (referencefile.FileType == "iOLM" || referencefile.FileType == "iOLM BDR")
				{
					var referenceMeasurement = referencefile.Measurements.FirstOrDefault(m => m.MeasurementType == "iOLM" || m.MeasurementType == "iOLM BDR");
					if (referenceMeasurement != null && measurement != null && referenceMeasurement.MeasurementReaderObject == measurement)
					{
						referenceFileMenuItem.Text = Resources.Clear_Reference_File;
					}
					else
					{
						referenceFileMenuItem.Text = Resources.Menu_Text_SetAsRefrence;
					}
				}
				else
				{
					referenceFileMenuItem.Text = Resources.Menu_Text_SetAsRefrence;
				}
			}
			else
			{
				referenceFileMenuItem.Text = Resources.Menu_Text_SetAsRefrence;
			}
		}

		/// <summary>
		/// To update the menu item on selection of fiber section
		/// </summary>
		internal void FiberSectionSelected(FiberSectionSelectedEventArgs e)
		{
			// The flag is reset first and raised again only for a multi-measurement section pick,
			// so a single-measurement pick is always handled as a fiber view operation.
			this.elementSectionManagementModel.IsCableViewOperation = false;
			if (e.CurrentElements != null)
			{
				List<IElement> helpElements = new List<IElement>();
				foreach (var element in e.CurrentElements)
				{
					helpElements.Add(element);
				};

				// With more than one measurement selected, the reference item is hidden and the
				// selection counts as a cable view operation. With one measurement, the item is
				// shown for the first section's measurement.
				if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
				{
					this.elementSectionManagementModel.IsCableViewOperation = true;
					referenceFileMenuItem.Visible = false;
				}
				else
				{
					if (e.CurrentElements.Count > 0)
					{
						ShowReferenceFileMenu(e.CurrentElements[0].MeasurementPair.PrimaryMeasurement);
					}
				}

				// helpElements was just created, so this reference comparison holds on every call
				// and the element pair and section selection are always rebuilt from the event's
				// current and previous lists.
				if (elementSectionManagementModel.SelectionDetails.SelectedSectionList != helpElements)
				{
					var currentSelectedElementList = new List<IElement>();
					foreach (var element in e.CurrentElements)
					{
						currentSelectedElementList.Add(element);
					}

					var prevSelectedElementList = new List<IElement>();
					foreach (var element in e.PreviousElements)
					{
						prevSelectedElementList.Add(element);
					}

					this.elementSectionManagementModel.ElementPair = new SelectedSectionDetails(currentSelectedElementList, prevSelectedElementList);
					this.elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Section, null, helpElements);
				}

			}
			else
			{
				// The single-section form of the event stores one current and one previous
				// element. With no element at all, the stored selection is left unchanged.
				if (e.CurrentElement != null)
				{
					ShowReferenceFileMenu(e.CurrentElement.MeasurementPair.PrimaryMeasurement);
					GetElementsForElementPair(e);
				}
			}
			// Delete is disabled first, and DeleteMenuEnabled then decides from the element list
			// in the model. Add and change-type are recomputed from the new selection.
			DeleteElementMenuItem.Enabled = false;
			EnableAddElementOption();
			DeleteMenuEnabled();
			ChangeTypeMenuEnabled();
			// Status of these items is checked based on link element type 
			// Hence disabling it on sub section selection
			SetElementsAsAMenuItem.Enabled = false;
			SetElementsAsBMenuItem.Enabled = false;
			// update selected tab in element section table based on selection
            ElementAndSectionTabManager.GetInstance().GetTabPage().SelectTypeFromOlmGraph();
			// The toolbar update comes last so that it sees the menu state computed above.
			this.EnableDisableToolbarButtonsiOlm();
		}

		/// <summary>
		/// To show Reference File Menu
		/// </summary>
		private void ShowReferenceFileMenu(Ralsanex.Umm.IMeasure measurement)
		{
			// The measurement is stored in the item's Tag so that ReferenceFileMenuItem_Click
			// knows what to set as reference. The text is updated so the click picks set or clear.
			referenceFileMenuItem.Visible = true;
            referenceFileMenuItem.Tag = measurement;
			SetReferenceFileMenuText(measurement);
		}

		/// <summary>
		/// To update elements in section
		/// </summary>
		private void GetElementsForElementPair(FiberSectionSelectedEventArgs e)
		{
			// Builds a one-section selection and a one-to-one current/previous pair; the pair may
			// hold a null previous element if the event has none.
			this.elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Section, null, new List<IElement>() { e.CurrentElement });
			List<IElement> currentSelectedElementList = new List<IElement>() { e.CurrentElement };
			List<IElement> prevSelectedElementList = new List<IElement>() { e.PreviousElement };
			this.elementSectionManagementModel.ElementPair = new SelectedSectionDetails(currentSelectedElementList, prevSelectedElementList);
		}

		/// <summary>
		/// To hide Reference File Menu
		/// </summary>
		internal void HideReferenceFileMenu()
		{
			referenceFileMenuItem.Visible = false;
		}

		/// <summary>
		/// to updateElement and section details tabpage
		/// </summary>
		internal void UpdateElementAndSectionDetailsTabPage()
		{
			// The tab page is created or fetched only for a purely OLM or bidirectional selection
			// that has a main measurement. It is refreshed only when it is the tab currently
			// selected in the result window.
			if (OlmFileProcessing.IsOnlyOlmOrBdrType() && elementSectionManagementModel.MainMeasurement != null)
			{
			    var tabPage = ElementAndSectionTabManager.GetInstance().CreateTabPage();
                if (ServiceRepository.ResultWindowServices.SelectedTabPage is OlmElementAndSectionTabPage)
                {
                    tabPage.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                    tabPage.SelectTypeFromOlmGraph();
                }
			}
		}

		/// <summary>
		/// Context menu for the common options.
		/// </summary>
		private void ViewCommonContextMenu()
		{
			// The element editing items are added only when the first selected element is not
			// null. This method does not change their Enabled state.
			if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0 && elementSectionManagementModel.SelectionDetails.SelectedElementList[0] != null)
			{
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(DeleteElementMenuItem);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ChangeElementsTypeMenuItem);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(SetElementsAsAMenuItem);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(SetElementsAsBMenuItem);
			}
		}

		/// <summary>
		/// Assign Text To ContextMenus
		/// </summary>
		internal void AssignTextToContextMenus()
		{
			// Reassigns each item's text from the resources, so that text changes, for example a
			// switch of interface language, show up in items created earlier.
			AddElementMenuItem.Text = Resources.AddElement;
			DeleteElementMenuItem.Text = Resources.DeleteElement;
			ChangeElementsTypeMenuItem.Text = Resources.ChangeElementType;
			SetElementsAsAMenuItem.Text = Resources.SetElementasLinkStart;
			SetElementsAsBMenuItem.Text = Resources.SetElementasLinkEnd;
			AddToOtherMeasurements.Text = Resources.AddToOtherMeasurements;
			ShowElementsBeforeAMenuItem.Text = Resources.showElementsBeforeAMenuItem;
			ShowElementsAfterBMenuItem.Text = Resources.showElementsAfterBMenuItem;
			ElementProperties.Text = Resources.Menu_Text_Properties;
		}

		/// <summary>
		/// To enable the change type menu 
		/// </summary>
		internal void ChangeTypeMenuEnabled()
		{
			// Both flags start false. For an element selection each element is checked in order.
			// An unbalanced-splitter topology, a virtual measurement, a cable end or a link end
			// ends the loop with both flags off. A trailing splitter stops the loop with change
			// type off but keeps whatever properties state earlier elements set. Otherwise both
			// flags go on.
			bool change = false;
			bool elementPropertyStatus = false;
			if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
			{
				if (elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
				{
					foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
					{
						var olmMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
						if (olmMeasurement != null)
						{
							if (olmMeasurement.Topology?.LinkElements?.Count > 0)
							{
								change = false;
								elementPropertyStatus = false;
								break;
							}
						}

						// Each element is checked for being virtual. Cable ends and link ends block
						// both change type and properties.
						if (element.MeasurementPair.PrimaryMeasureDetails.Virtual || element.Type == LinkViewData.LinkViewData.ElementType.CableEnd || element.Type == LinkViewData.LinkViewData.ElementType.LinkEnd)
						{
							change = false;
							elementPropertyStatus = false;
							break;
						}
						else
						{
							// For example, a normal element followed by a trailing splitter leaves
							// properties enabled and change type disabled.
							if (CheckIfLastElementIsSplitter(element, olmMeasurement))
							{
								change = false;
								break;
							}

							elementPropertyStatus = true;
							change = true;
						}
					}
				}
			}
			else
			{
				// With no element list, only a section selection can enable properties, and change
				// type stays disabled. The last section decides unless an unbalanced-splitter
				// topology stops the loop early with properties off.
				if (elementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
				{
					foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedSectionList)
					{
						var olmMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
						if (olmMeasurement?.Topology?.LinkElements?.Count > 0)
						{
							elementPropertyStatus = false;
							break;
						}
						else
						{
							elementPropertyStatus = true;
						}
					}
				}
			}
			ElementProperties.Enabled = elementPropertyStatus;
			ChangeElementsTypeMenuItem.Enabled = change;
		}

		/// <summary>
		/// To check last element is splitter
		/// </summary>
		private static bool CheckIfLastElementIsSplitter(IElement element, Olm.OlmMeasurement originalMeasurement)
		{
			// True only for an END_SPLITTER lying exactly at the measurement's link length when
			// that measurement has no link end. A null measurement makes the position comparison
			// false, so the method returns false.
			if (element.Type == LinkViewData.LinkViewData.ElementType.END_SPLITTER)
			{
				if (element.OriginalLinkElement.Position == originalMeasurement?.LinkLength)
				{
					if (OlmFileProcessing.IsLinkEndPresent(originalMeasurement) == false)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// To enable or disable delete menu
		/// </summary>
		internal void DeleteMenuEnabled()
		{
			// With a null or empty element list, the delete items end up disabled.
			var canDelete = false;
			if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
			{
				foreach (var element in elementSectionManagementModel.SelectionDetails.SelectedElementList)
				{
					// Each element is checked on its own. The loop stops at the first element that
					// cannot be deleted or hidden.
					canDelete = DeleteMenuItemStatus(false, element);
					if (!canDelete)
					{
						break;
					}
				}
			}

			if (canDelete)
			{
				// Deletion is allowed in the full edition, or in any edition when exactly one
				// measurement is selected. Save is then added to the editable type, so a field
				// that held Finalize becomes Finalize and Save. In other cases the delete items
				// keep their previous Enabled state and the editable type becomes None.
				if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full || ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
				{
					DeleteElementsMenuItem.Enabled = true;
					DeleteElementMenuItem.Enabled = true;
					// Both save and finalize are available in the full version. so we have to set the  editable type accordingly.
					editableType |= EditableFeatureType.Save;
				}
				else
				{
					editableType = EditableFeatureType.None;
				}
			}
			else
			{
				DeleteElementMenuItem.Enabled = false;
				DeleteElementsMenuItem.Enabled = false;
				// With nothing deletable, the full edition still allows finalizing and other
				// editions allow nothing.
				editableType = ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.Full ? EditableFeatureType.Finalize : EditableFeatureType.None;
			}

			// this is a variable used to  save the context menu value can be accessed outside the class.
			OlmFiberView.GetOlmGraphInstance().SetEditableTypeValue(editableType);
			OlmCableView.GetOlmGraphInstance().SetEditableTypeValue(editableType);
		}

		/// <summary>
		/// To update the reference menu item
		/// </summary>
		internal void FiberSelected(FiberSelectedEventArgs e)
		{
			// Selecting a whole fiber only retargets the reference item at that fiber's primary
			// measurement.
			ShowReferenceFileMenu(e.Fiber.PrimaryMeasurement);
		}

		/// <summary>
		/// To set the enable property of the add element menu item
		/// </summary>
		internal void LinkElementSelected(LinkElementEventArgs e)
		{
			// Reset first so that a call with no element list runs as a fiber view operation. The
			// list path then sets it to true.
			this.elementSectionManagementModel.IsCableViewOperation = false;
			if (e.Elements != null)
			{
				// Counts OLM measurements here, unlike FiberSectionSelected, which counts every
				// selected measurement. More than one hides the reference item.
				if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 1)
				{
					referenceFileMenuItem.Visible = false;
				}
				else
				{
					if (e.Elements.Count > 0)
					{
						ShowReferenceFileMenu(e.Elements[0].MeasurementPair.PrimaryMeasurement);
					}
				}

				var helpElements = new List<IElement>();
				foreach (var element in e.Elements)
				{
					helpElements.Add(element);
				};

				this.elementSectionManagementModel.IsCableViewOperation = true;

				// helpElements was just created, so this comparison holds and the selection is
				// always rebuilt as an element selection from the event's list.
				if(this.elementSectionManagementModel.SelectionDetails.SelectedElementList != helpElements)
				{
					this.elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, helpElements, null);
					if (this.elementSectionManagementModel.IsCableViewOperation == false)
					{
						bool unBalanceSplitterSelected = OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();
						bool status = true;
						foreach (var element in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
						{
							if (CheckIfLastElementIsSplitter(element, element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement))
							{
								status = false;
								break;
							}
						}

						AddElementMenuItem.Enabled = status && !unBalanceSplitterSelected && AddElementCondition(this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo);
						this.SetLinkStartEndEnabled();
					}
					else
					{
						// Elements at a node with ElementNumber -1 cannot take an added element.
						// Otherwise every element must be on a non-virtual measurement and must
						// not be a trailing splitter, and no selected measurement may have an
						// unbalanced splitter.
						if (e.Elements[0].CableElementDetails.Node.Value.ElementNumber != -1)
						{
							bool enableAddElement = true;
							foreach (var element in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
							{
								if (element.MeasurementPair.PrimaryMeasureDetails.Virtual || CheckIfLastElementIsSplitter(element, element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement))
								{
									enableAddElement = false;
									break;
								}
							}

							if (enableAddElement)
							{
								enableAddElement = !OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();											
							}

							AddElementMenuItem.Enabled = enableAddElement;
						}
						else
						{
							AddElementMenuItem.Enabled = false;
						}
						// Link start and end are recomputed for the multi-element pick, and they
						// are recomputed again after the branches below.
						this.GetEnableDisableForLinkStartLinkEnd();
					}
				}
			}
			else
			{
				if (e.Element != null)
				{
					ShowReferenceFileMenu(e.Element.MeasurementPair.PrimaryMeasurement);
					var olmMeasurement = e.Element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;

					// Both branches replace the selection with the single element and apply the
					// same rule. An unbalanced-splitter topology or a trailing splitter disables
					// adding; otherwise the span position must pass AddElementCondition and the
					// measurement must not be virtual.
					if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null && this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
					{
						this.elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, new List<IElement>() { e.Element }, null);
						if (olmMeasurement?.Topology?.LinkElements?.Count > 0 || CheckIfLastElementIsSplitter(e.Element, olmMeasurement))
						{
							AddElementMenuItem.Enabled = false;
						}
						else
						{
							if (AddElementCondition(this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo) && !this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].MeasurementPair.PrimaryMeasureDetails.Virtual)
							{
								AddElementMenuItem.Enabled = true;
							}
							else
							{
								AddElementMenuItem.Enabled = false;
							}
						}
					}
					else
					{
						this.elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, new List<IElement>() { e.Element }, null);
						if (olmMeasurement?.Topology?.LinkElements?.Count > 0 || CheckIfLastElementIsSplitter(e.Element, olmMeasurement))
						{
							AddElementMenuItem.Enabled = false;
						}
						else
						{
							if (AddElementCondition(this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo) && !this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].MeasurementPair.PrimaryMeasureDetails.Virtual)
							{
								AddElementMenuItem.Enabled = true;
							}
							else
							{
								AddElementMenuItem.Enabled = false;
							}
						}
					}
				}
			}

			// Change type, delete, and link start/end are recomputed from the selection stored
			// above, in that order, before the tab page and toolbar follow the selection.
			this.ChangeTypeMenuEnabled();
			this.DeleteMenuEnabled();
			this.GetEnableDisableForLinkStartLinkEnd();
			// update selected tab in element section table based on selection
            var tabPage = ElementAndSectionTabManager.GetInstance().GetTabPage();
            // The tab page may not exist yet, so the sync with the element table is skipped in
            // that case.
            if (tabPage != null)
            {
                tabPage.SelectTypeFromOlmGraph();
            }
			this.EnableDisableToolbarButtonsiOlm();
		}

		/// <summary>
		/// Enables and disable all toolbar buttons,related to OLM
		/// </summary>
		public void EnableDisableToolbarButtonsiOlm()
		{
			// The ribbon is updated only for a purely OLM or bidirectional selection and only when
			// the registered view controller is the OLM one.
			if (OlmFileProcessing.IsOnlyOlmOrBdrType())
			{
				(ServiceRepository.GetService<PlugServices>().ViewControllerServices as Ralsanex.FastReporter.OlmPlug.ViewControllerServices)?.OlmRibbonTab.ShowHideOptions();

			}
		}

		/// <summary>
		/// To set enable property of the SetElementsAsBMenuItem and SetElementsAsAMenuItem
		/// </summary>
		internal void SetLinkStartEndEnabled()
		{
			// Each item is enabled only if every selected element passes its own check, and the
			// loop stops at the first failure. A null selection, a null or empty element list, or
			// a None selection type disables both items.
			if (this.elementSectionManagementModel.SelectionDetails != null)
			{
				if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
				{
					if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0 && this.elementSectionManagementModel.SelectionDetails.SelectionType != ElementTableSelectionType.None)
					{
						bool isLinkStartEnable = true;
						foreach (var element in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
						{
							if (!this.GetEnableDisableForLinkStart(element))
							{
								isLinkStartEnable = false;
								break;
							}
						}

						SetElementsAsAMenuItem.Enabled = isLinkStartEnable;

						bool isLinkEndEnable = true;
						foreach (var element in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
						{
							if (!this.GetEnableDisableForLinkEnd(element))
							{
								isLinkEndEnable = false;
								break;
							}
						}

						SetElementsAsBMenuItem.Enabled = isLinkEndEnable;

						// In Zone0, when the number of selected elements differs from the number
						// of selected measurements, one range check may turn both items off. It
						// runs once, whichever item was still enabled.
						if (this.elementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Zone0)
						{
							if ((SetElementsAsBMenuItem.Enabled) && (this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count != ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count))
							{
								this.GetLinkStartLinkEndCableViewOptionStatus();
							}
							else if ((SetElementsAsAMenuItem.Enabled) && (this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count != ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count))
							{
								this.GetLinkStartLinkEndCableViewOptionStatus();
							}
						}
					}
					else
					{
						SetElementsAsBMenuItem.Enabled = false;
						SetElementsAsAMenuItem.Enabled = false;
					}
				}
				else
				{
					SetElementsAsBMenuItem.Enabled = false;
					SetElementsAsAMenuItem.Enabled = false;
				}
			}
			else
			{
				SetElementsAsBMenuItem.Enabled = false;
				SetElementsAsAMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// To set enable property of the SetElementsAsBMenuItem and SetElementsAsAMenuItem
		/// </summary>
		private void GetEnableDisableForLinkStartLinkEnd()
		{
			// Same per-element checks as SetLinkStartEndEnabled, but with a null or empty list the
			// items keep their previous Enabled state instead of being disabled.
			if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
			{
				if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0 && this.elementSectionManagementModel.SelectionDetails.SelectionType != ElementTableSelectionType.None)
				{
					bool isLinkStartEnable = true;
					foreach (var element in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
					{
						if (!this.GetEnableDisableForLinkStart(element))
						{
							isLinkStartEnable = false;
							break;
						}
					}

					SetElementsAsAMenuItem.Enabled = isLinkStartEnable;

					bool isLinkEndEnable = true;
					foreach (var element in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
					{
						if (!this.GetEnableDisableForLinkEnd(element))
						{
							isLinkEndEnable = false;
							break;
						}
					}

					SetElementsAsBMenuItem.Enabled = isLinkEndEnable;

				}
			}
			// Unlike SetLinkStartEndEnabled, this runs even with no selection. The range check
			// runs only when the list holds at least one element.
			if (SetElementsAsBMenuItem.Enabled && this.elementSectionManagementModel.SelectionDetails.SelectedElementList?.Count > 0)
			{
				if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList?.Count != ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
				{
					this.GetLinkStartLinkEndCableViewOptionStatus();
				}
			}
			if (SetElementsAsAMenuItem.Enabled && this.elementSectionManagementModel.SelectionDetails.SelectedElementList?.Count > 0)
			{
				if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList?.Count != ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
				{
					this.GetLinkStartLinkEndCableViewOptionStatus();
				}
			}
		}

		/// <summary>
		///  Get LinkStart and LinkEnd CableViewOptionStatus
		/// </summary>
		private void GetLinkStartLinkEndCableViewOptionStatus()
		{
			// The first selected element's position is compared with each element's measurement
			// link length. Both items are disabled as soon as the position lies beyond one of
			// them. For example, a position of 1200 against a link length of 1000 disables both,
			// and a NaN length is skipped. A measurement that is neither OLM nor bidirectional is
			// ignored.
			double pos = this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].Position.Value;
			foreach (IElement tempElement in this.elementSectionManagementModel.SelectionDetails.SelectedElementList)
			{
				var olmMeasurement = tempElement.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
				if (olmMeasurement != null)
				{
					if (double.IsNaN(olmMeasurement.LinkLength) == false && pos > olmMeasurement.LinkLength)
					{
						SetElementsAsBMenuItem.Enabled = false;
						SetElementsAsAMenuItem.Enabled = false;
						break;
					}
				}
				else
				{
					Olm.OlmBidirectionalMeasurement bdrMeasurement = tempElement.MeasurementPair.PrimaryMeasurement as Olm.OlmBidirectionalMeasurement;
					if (bdrMeasurement != null && double.IsNaN(bdrMeasurement.LinkLength) == false && pos > bdrMeasurement.LinkLength)
					{
						SetElementsAsBMenuItem.Enabled = false;
						SetElementsAsAMenuItem.Enabled = false;
						break;
					}

				}
			}
		}

		/// <summary>
		/// To check whether the element can be set as Liknk start
		/// </summary>
		internal bool GetEnableDisableForLinkStart(IElement element)
		{
			// Only OLM measurements without an unbalanced-splitter topology can qualify; all
			// others return false.
			var isLinkStartenable = false;
			var measurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
			// get olm measurement link elements
			if (measurement != null)
			{
			    var analysis = new Olm.SignalProcessing.LinkAnalysis(measurement);
				var linkElement = element.IsSubElement ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : element.OriginalLinkElement;

				// Not allowed for un-balanced splitter measurements
				if (!(measurement.Topology?.LinkElements?.Count > 0))
				{
					var currentPrimeryMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
					// In a reverted measurement the start and end roles are swapped, so a link
					// start request is checked as a link end. GetEnableDisableForLinkEnd does the
					// same the other way round.
					if (AddElementDecider.IsBAReverted(currentPrimeryMeasurement, (TargetMeasurementUtility.TargetMeasurements)))
					{
						isLinkStartenable = analysis.CanSetElementAsLinkEnd(linkElement);
					}
					else
					{
						isLinkStartenable = analysis.CanSetElementAsLinkStart(linkElement);
					}
				}
			}

			return isLinkStartenable;
		}

		/// <summary>
		/// To check whether the element can be set as Link End
		/// </summary>
		internal bool GetEnableDisableForLinkEnd(IElement element)
		{
			var isLinkEndenable = false;
			var measurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
            // get olm measurement link elements
            if (measurement != null)
			{
				var analysis = new Olm.SignalProcessing.LinkAnalysis(measurement);
				var linkElement = element.IsSubElement ? OtdrOlmElementsOperations.GetActualSubElementInGroup(element) : element.OriginalLinkElement;
				// Not allowed for un-balanced splitter measurements
				if (!(measurement.Topology?.LinkElements?.Count > 0))
				{
					var currentPrimeryMeasurement = element.MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
					if (AddElementDecider.IsBAReverted(currentPrimeryMeasurement, (TargetMeasurementUtility.TargetMeasurements)))
					{
						isLinkEndenable = analysis.CanSetElementAsLinkStart(linkElement);
					}
					else
					{
						isLinkEndenable = analysis.CanSetElementAsLinkEnd(linkElement);
					}

					if (isLinkEndenable)
					{
						// Even when the analysis allows it, link end is refused for measurements
						// marked as 2xN splitters.
						bool isBalancedSplitter = measurement.IsTwoByNSplitter;
						isLinkEndenable = !isBalancedSplitter;
					}
				}
			}

			return isLinkEndenable;
		}

		/// <summary>
		/// Clears the selected elemnt and selected sectiom list
		/// </summary>
		internal void ClearSelectedItems(bool isGraphAvailable)
		{
			// Clears both lists only when no graph is available. It rebuilds the model first if it
			// is missing, so later enable rules see an empty selection instead of stale elements.
			if (!isGraphAvailable)
			{
				if (elementSectionManagementModel == null)
				{
					elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
				}

				elementSectionManagementModel.SelectionDetails.SelectedElementList = null;
				elementSectionManagementModel.SelectionDetails.SelectedSectionList = null;
			}
		}

		/// <summary>
		/// This method is to enable or disable context menus when switching between tabs/files
		/// </summary>
		internal void TargetMeasurementUpdate(Olm.UI.LinkView.LinkViewData.ITargtetMultiMeasurement tm)
		{
			var elementList = new List<IElement>();
			// Takes the elements of the first node of the target's linked element list as the new
			// element selection. Items that are not IElement enter the list as null. With an empty
			// linked list the menu state is left unchanged.
			if (tm.LinkViewSpecific.ElementsLinkedList.Head != null)
			{
				foreach (var element in tm.LinkViewSpecific.ElementsLinkedList.Head.Value)
				{
					elementList.Add(element as IElement);
				}

				this.elementSectionManagementModel.SelectionDetails.SelectedElementList = elementList;
				this.elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, elementList, null);
				this.EnableDisableMenuItems();
				this.EnableDisableToolbarButtonsiOlm();
			}
		}

		/// <summary>
		/// Enable and disable menu items based on selection
		/// </summary>
		internal void EnableDisableMenuItems()
		{
			// Delete and link start/end are refreshed first. Add Element is then enabled only for
			// an element selection whose first element carries one of the span position flags, has
			// no unbalanced-splitter topology and is not a trailing splitter.
			this.DeleteMenuEnabled();
			this.SetLinkStartEndEnabled();
			if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
			{
				if (this.elementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.Element)
				{
					if ((this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB
						|| (this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA
						|| (this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].SpanInfo & SpanInfo.Both) == SpanInfo.Both)
					{
						var olmMeasurement = this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0].MeasurementPair.PrimaryMeasurement as Olm.OlmMeasurement;
						AddElementMenuItem.Enabled = !(olmMeasurement?.Topology?.LinkElements?.Count > 0) && !CheckIfLastElementIsSplitter(this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0], olmMeasurement);
					}
					else
					{
						AddElementMenuItem.Enabled = false;
					}
				}
				else
				{
					AddElementMenuItem.Enabled = false;
				}
			}
			else
			{
				AddElementMenuItem.Enabled = false;
			}

			this.ChangeTypeMenuEnabled();
		}

		/// <summary>
		/// To enable or disable Add to other measurement
		/// </summary>
		internal void EnableDisableAddToOtherMeasurement()
		{
			// Any unbalanced-splitter measurement in the selection disables the item before any
			// other test.
			if (OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected())
			{
				AddToOtherMeasurements.Enabled = false;
				return;
			}

			// Adding to other measurements needs every selected measurement to be an OLM one and
			// an element selection. With an empty element list the item keeps its previous state.
			if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count == ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count && this.elementSectionManagementModel.SelectionDetails != null
				&& this.elementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.Element)
			{
				if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null && this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
				{
					var element = this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0] ?? this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0];
					if (element != null)
					{
						// Disabled by default. Cable ends and link ends stay disabled. Other
						// elements are enabled only when CheckForSameLocation finds that the
						// element is not already present everywhere; in fiber view operations the
						// element must also carry a span position flag, and in cable view
						// operations its node must not be -1.
						AddToOtherMeasurements.Enabled = false;
						if (element.Type != LinkViewData.LinkViewData.ElementType.CableEnd && element.Type != LinkViewData.LinkViewData.ElementType.LinkEnd)
						{
							bool disablecondition =  CheckForSameLocation(element);
							if (this.elementSectionManagementModel.IsCableViewOperation == false)
							{
								if ((element.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB
									|| (element.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA
									|| (element.SpanInfo & SpanInfo.Both) == SpanInfo.Both)
								{
									AddToOtherMeasurements.Enabled = !disablecondition;
								}
							}
							else
							{
								if (element.CableElementDetails.Node.Value.ElementNumber != -1 && disablecondition == false)
								{
									AddToOtherMeasurements.Enabled = true;
								}
							}
						}

						// A custom unbalanced splitter is disabled whenever the license does not
						// support custom unbalanced splitters, whatever the rules above decided.
						if (element.CustomElement)
						{
							// If the element is unbalanced splitter and license doesnt not support unbalanced splitter disable the menu
							if (element.Type.Equals(LinkViewData.LinkViewData.ElementType.UnbalancedSplitter) && !AddCustomElementForm.SupportCustomUnbalancedSplitter())
							{
								AddToOtherMeasurements.Enabled = false;
								return;
							}
						}
					}
				}
			}
			else
			{
				AddToOtherMeasurements.Enabled = false;
			}
		}

		/// <summary>
		/// To check the element position in all measurements selected
		/// </summary>
		internal bool CheckForSameLocation(IElement element)
		{
			// Returns true when the element's node already covers the selected measurements. For
			// example, a node holding 3 elements with 3 measurements selected gives true. With no
			// target measurements it always returns false.
			bool disableCondition = false;
			if (TargetMeasurementUtility.TargetMeasurements != null)
			{
				int index = 0;
				var elementList = element.CableElementDetails.Node.Value;
				if (elementList.Count == ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
				{
					disableCondition = true;
				}
				else if (elementList.Count < ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count)
				{
					// When the node covers fewer measurements, index counts, for each multimode
					// OLM measurement, one step per element in the node. Non-multimode OLM and
					// bidirectional measurements stop the inner loop on a match and never add to
					// index.
					foreach (var measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
					{
						foreach (var iterativeElement in elementList)
						{

							if (measurement.MeasurementType == "iOLM BDR")
							{
								var bdrMeasurement = measurement.MeasurementReaderObject as Olm.OlmBidirectionalMeasurement;
								if (bdrMeasurement != null)
								{
									if (iterativeElement.MeasurementPair.PrimaryMeasurement.Equals(bdrMeasurement))
									{
										break;
									}
								}

								continue;
							}

							var olmMeasurement = measurement.MeasurementReaderObject as Olm.OlmMeasurement;
							if (olmMeasurement != null)
							{
								if (OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasurement))
								{
									index++;
								}
								else
								{
									if (iterativeElement.MeasurementPair.PrimaryMeasurement.Equals(olmMeasurement))
									{
										break;
									}
								}
							}
						}
					}
				}

				// An END_SPLITTER is also treated as already present when the uncovered
				// measurements equal index. For example, 4 OLM measurements, a node of 2 elements
				// and one multimode measurement give index 2 and 4 - 2 = 2, so the result is true.
				if (element.Type == LinkViewData.LinkViewData.ElementType.END_SPLITTER)
				{
					if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count - element.CableElementDetails.Node.Value.Count == index)
					{
						disableCondition = true;
					}
				}
			}
			return disableCondition;
		}

		/// <summary>
		/// To enable and disable MergingContextMenu of UnbalancedSplitter
		/// </summary>
		private void EnableDisableUnbalancedSplitterMergingMenuItems()
		{
			// The three flags come from the merging operations and become the Enabled state of
			// group left, group right and ungroup.
			bool isMergingPossibleInLeft, isMergingPossibleInRight,isUnGroupingPossible;
			OLMPlug.UnbalancedSplitterMergingOperations.CheckIfUnbalancedSplitterMergingPossible(out isMergingPossibleInLeft, out isMergingPossibleInRight,out isUnGroupingPossible);
			groupLeftMenuItem.Enabled = isMergingPossibleInLeft;
			groupRightMenuItem.Enabled = isMergingPossibleInRight;
			unGroupMenuItem.Enabled = isUnGroupingPossible;
		}

		/// <summary>
		/// Opens the Fiber view context menu
		/// </summary>
		internal void OpenFiberViewContextMenu(Object sender)
		{
			// Acts only when the menu was opened on the control named "OLMGraphCableFiberView";
			// the cable view uses its own opener.
			if (((ContextMenuStrip)sender).SourceControl.Name == "OLMGraphCableFiberView")
			{
				CommonContextMenuItem();
				var isBidr = false;
				var graph = OlmGraphFactory.GetInstance().GetGraph() as OlmFiberView;

				// The Zone1 selection zone of the fiber view is treated as the bidirectional case.
				// It decides whether element properties and bidirectional details are offered.
				if (graph != null && graph.FibersViewSelectionZone == LinkViewData.LinkViewData.SelectionZone.Zone1)
				{
					isBidr = true;
				}
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(toolStripSeparator);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(AddElementMenuItem);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(unbalancedSplitterMenuItem);
				EnableDisableUnbalancedSplitterMergingMenuItems();
				if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
				{
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(smartTemplateMenuItem);
				}
				// A section selection adds the properties item in the bidirectional case. With no
				// section selection, add-to-other-measurements and, in the bidirectional case,
				// bidirectional details are offered instead.
				if (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
				{
					if (isBidr)
					{
						ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ElementProperties);
					}
				}
				ViewCommonContextMenu();
				if (this.elementSectionManagementModel.SelectionDetails.SelectedSectionList == null)
				{
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(AddToOtherMeasurements);
					EnableDisableAddToOtherMeasurement();
					if (isBidr)
					{
						ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(BidirElementDetails);
					}
				}
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ShowElementsBeforeAMenuItem);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ShowElementsAfterBMenuItem);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(globalPassFail);
			
				// Enable states are refreshed after the items are added, and the
				// virtual-bidirectional rule runs last so it can override them.
				this.DeleteMenuEnabled();
				this.ChangeTypeMenuEnabled();
				OlmFileProcessing.DisableMenuItemsForVirtualBidir();
			}
		}

		/// <summary>
		/// Opens the Cable view context menu
		/// </summary>
		internal void OpenCableViewContextMenu(Object sender)
		{
			if (((ContextMenuStrip)sender).SourceControl.Name == "OlmCableView")
			{
				// The graph menu is emptied and rebuilt on each opening, so the items shown always
				// match the current selection and measurement count.
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Clear();
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(copyMenuItem);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(referenceFileMenuItem);
		
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(toolStripSeparator);
				// The cable, fiber and FTTx view toggles appear only when several measurements are
				// selected. A single measurement shows only the FTTx toggle, and only when FTTx
				// mode is enabled.
				if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
				{
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(CableView);
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(FiberView);
					if (OlmProperties.CreateInstance().EnableFtTxMode)
					{
						ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(FttxView);
					}
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(OlmFiberView.GetOlmGraphInstance().ToolStripSeparator);
				}
				else
				{
					if (OlmProperties.CreateInstance().EnableFtTxMode)
					{
						ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(FttxView);
						ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(OlmFiberView.GetOlmGraphInstance().ToolStripSeparator);
					}			
				}
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(AddElementMenuItem);
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(unbalancedSplitterMenuItem);
				EnableDisableUnbalancedSplitterMergingMenuItems();
				if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
				{
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(smartTemplateMenuItem);
				}
				// Properties are offered only for a single measurement with a section selection.
				// Add-to-other-measurements needs several OLM measurements and no section
				// selection, and bidirectional details need exactly one OLM measurement.
				if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1 && this.elementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
				{
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ElementProperties);
				}
				ViewCommonContextMenu();

				if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 1 && this.elementSectionManagementModel.SelectionDetails.SelectedSectionList == null)
				{
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(AddToOtherMeasurements);
					EnableDisableAddToOtherMeasurement();
				}

				if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count == 1)
				{
					ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(BidirElementDetails);
				}

				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ShowElementsBeforeAMenuItem);
				// The handler is detached while Checked is synced from saved settings, so opening
				// the menu does not save the setting again or redraw the graph. It is attached
				// again right after.
				ShowElementsBeforeAMenuItem.CheckedChanged -= new EventHandler(ShowElementsBeforeAMenuItem_CheckedChanged);
				ShowElementsBeforeAMenuItem.Checked = Settings.Default.ShowElementsBeforeA;
				ShowElementsBeforeAMenuItem.CheckedChanged += new EventHandler(ShowElementsBeforeAMenuItem_CheckedChanged);

				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(ShowElementsAfterBMenuItem);
				ShowElementsAfterBMenuItem.CheckedChanged -= new EventHandler(ShowElementsAfterBMenuItem_CheckedChanged);
				ShowElementsAfterBMenuItem.Checked = Settings.Default.ShowElementsAfterB;
				ShowElementsAfterBMenuItem.CheckedChanged += new EventHandler(ShowElementsAfterBMenuItem_CheckedChanged);

				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(new ToolStripSeparator());
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(globalPassFail);
				this.ChangeTypeMenuEnabled();
				OlmFileProcessing.DisableMenuItemsForVirtualBidir();
			}
		}

		/// <summary>
		/// Check event for ShowElementsAfterBMenuItem_CheckedChanged
		/// </summary>
		void ShowElementsAfterBMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			// The setting is saved before redrawing. The link view is redrawn only when OLM
			// measurements are selected and the graph is an IOlmGraph, and a drawing error is
			// shown as a message.
			Settings.Default.ShowElementsAfterB = this.ShowElementsAfterBMenuItem.Checked;
			Settings.Default.Save();

			var graph = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;		
			try
			{
				if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 0 && graph != null)
				{
					graph.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Check event for ShowElementsBeforeAMenuItem_CheckedChanged
		/// </summary>
		void ShowElementsBeforeAMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			// Mirrors the after-B handler: save first, then redraw if possible, and show any error
			// as a message.
			Settings.Default.ShowElementsBeforeA = this.ShowElementsBeforeAMenuItem.Checked;
			Settings.Default.Save();

			var graph = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;
			
			try
			{
				if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 0 && graph != null)
				{
					graph.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Context menu for the common options.
		/// </summary>
		private void CommonContextMenuItem()
		{
			// Empties the graph menu and adds copy, reference, the view toggles and a
			// section-length toggle. The section-length item is created again on every call.
			ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Clear();
			ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(copyMenuItem);
			ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(referenceFileMenuItem);
			ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(OlmCableView.GetOlmGraphInstance().ToolStripSeparator);
			ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(CableView);
			var viewSectionLength = new ToolStripMenuItem(Resources.ViewSectionLength)
			{
				Checked = Settings.Default.DisplayViewSectionLengthIcon,
				CheckOnClick = true
			};
			// The section-length item is created and added here, but it is added only after the
			// FTTx toggle, so it appears below the view toggles.
			ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(FiberView);
			if (OlmProperties.CreateInstance().EnableFtTxMode)
			{
				ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(FttxView);
			}
			ServiceRepository.HaViewControllerService.GraphContextMenu.Items.Add(viewSectionLength);
			// The handler is attached after Checked was set in the initializer, so creating the
			// item does not trigger a settings save.
			viewSectionLength.CheckedChanged += ViewSectionLength_CheckedChanged;
		}

		void ViewSectionLength_CheckedChanged(object sender, EventArgs e)
		{
			// The sender is always the section-length item created in CommonContextMenuItem, so
			// its Checked value is the new display choice.
			var item = sender as ToolStripMenuItem;
			UpdateSectionLengthDisplay(item.Checked);
		}

		/// <summary>
		/// update settings for display of section length in graph.
		/// </summary>
		/// <param name="viewSectionLength"> flag for display of section length </param>
		internal void UpdateSectionLengthDisplay(bool viewSectionLength)
		{
			// update setting  viewSectionLengthIcon and save
			Settings.Default.DisplayViewSectionLengthIcon = viewSectionLength;
			// The choice is saved before the fiber view graph redraws its section lengths, so the
			// redraw reads the new setting.
			Settings.Default.Save();

			// update view controller graph with new section length setting.
			OlmFiberView.GetOlmGraphInstance().UpdateShowSectionLength();
		}

		/// <summary>
		/// To update menu item after loading settings
		/// </summary>
		public void SetVirtualBdrMenuCheckedState()
		{
			// Public so the check mark can be synced again after settings are loaded, not only at
			// construction.
			VirtualBdrMenuItem.Checked = OlmProperties.CreateInstance().DisplayVirtualBdr;
		}

		/// <summary>
		/// To check the add element condition
		/// </summary>
		internal bool AddElementCondition(SpanInfo objSpanInfo)
		{
			// True when the span info fully contains PositionB, PositionA or Both, unless the
			// value is exactly Cablespan3 or Cablespan1_UnbalancedSplitterSpan. Those two values
			// return false even if they carry one of the flags.
			if ((objSpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB || (objSpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA || (objSpanInfo & SpanInfo.Both) == SpanInfo.Both)
			{

				if ((objSpanInfo != SpanInfo.Cablespan3) && (objSpanInfo != SpanInfo.Cablespan1_UnbalancedSplitterSpan))
				{
					return true;
				}
			}

			return false;
		}
	}
}
