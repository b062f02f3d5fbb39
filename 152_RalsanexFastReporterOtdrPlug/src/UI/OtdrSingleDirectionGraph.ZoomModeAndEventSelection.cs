/*
 * Handles zoom mode switching, mouse-zoom limits, panning state and event selection for a
 * single-direction OTDR graph built on a TeeChart control. SetZoomType records the requested mode,
 * lets IsValidAxesValues narrow it when an axis has hit its zoom limit, updates the shared status
 * label, and arms mouse zooming through ActivateZooming when the cursor is over the plot area;
 * SetZoomNone undoes this. SelectEvent hit-tests the last series' tick marks, looks the mark up in
 * the AXS element map first and then in the event map, and pushes the result into
 * measurementManagement while enabling or disabling matching context-menu items and ribbon
 * buttons. The context-menu opening handler rebuilds the menu and leaves any zoom mode active.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
	internal partial class OtdrSingleDirectionGraph : System.Windows.Forms.UserControl, Ralsanex.FastReporter.ContractLayer.Interfaces.IEditFeatures, Ralsanex.FastReporter.Common.UI.Controls.IGraphFeatureService, Ralsanex.FastReporter.OtdrPlug.Classes.IOtdrGraph, Ralsanex.FastReporter.OtdrOlm.UI.Interfaces.IGraph, System.IDisposable
	{
		/// <summary>
		/// Tests the current screen cursor position against the plot rectangle bounded by the axes,
		/// in screen coordinates. The graph origin is converted with PointToScreen so it can be
		/// compared with Cursor.Position. Y grows downward, so the left axis start is the top edge
		/// and the bottom axis position is the bottom edge; the horizontal range runs from the left
		/// axis position to the bottom axis start plus its length.
		/// </summary>
		private bool IsCursorWithinGraphAxis()
		{
			System.Drawing.Point cursorPosition = System.Windows.Forms.Cursor.Position;
			System.Drawing.Point graphOrigin = this.PointToScreen(this.graph.Location);
			return cursorPosition.X >= graphOrigin.X + this.graph.Axes.Left.Position
				&& cursorPosition.Y <= graphOrigin.Y + this.graph.Axes.Bottom.Position
				&& cursorPosition.X <= graphOrigin.X + this.graph.Axes.Bottom.IStartPos + this.graph.Axes.Bottom.IAxisSize
				&& cursorPosition.Y >= graphOrigin.Y + this.graph.Axes.Left.IStartPos;
		}
		/// <summary>
		/// Leaves any zoom mode: turns custom mouse zoom off, clears the status text, restores the
		/// arrow cursor and re-enables markers, which SetZoomType disables.
		/// </summary>
		internal void SetZoomNone()
		{
			// Repaints the chart, the graph control and the custom zoom layer so no zoom rectangle
			// or zoom cursor remains drawn.
			this.graph.Chart.Invalidate();
			this.graph.Invalidate();
			this.graph.ZoomCustom.Invalidate();
			this.graph.ZoomCustom.AllowCustomMouseZoom = false;
			// If the axes still match the snapshot taken before zooming, nothing was zoomed, so
			// undo-zoom is disabled and the snapshot is reset; any change to one of the four
			// limits keeps the snapshot so undo stays available.
			if (this.graphBeforeZoom.XMax == this.graph.Axes.Bottom.Maximum && this.graphBeforeZoom.XMin == this.graph.Axes.Bottom.Minimum && this.graphBeforeZoom.YMax == this.graph.Axes.Left.Maximum && this.graphBeforeZoom.YMin == this.graph.Axes.Left.Minimum)
			{
				this.EnableDisableUndoZoom(false);
				this.graphBeforeZoom = new Ralsanex.FastReporter.OtdrPlug.Classes.GraphCoordinates();
			}
			this.ZoomType = Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.None;
			this.SetCursorToArrow();
			ServiceRepository.HaViewControllerService.StatusLabel.Text = string.Empty;
			// A marker repositioning that was interrupted by the zoom mode is resumed here.
			if (this.markerRepositionInProgress)
			{
				this.ActivateMarkerModification();
			}
			this.graph.Markers.Enabled = true;
		}
		/// <summary>
		/// Decides whether the horizontal axis may be zoomed further, using the last series in
		/// SeriesCollection as the trace. With under two points there is no sample spacing, so the
		/// answer is no.
		/// </summary>
		private bool GraphicCanZoomInHorizontally()
		{
			Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom fastLineCustom = (Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom)this.SeriesCollection[this.SeriesCollection.Count - 1];
			if (fastLineCustom == null || fastLineCustom.Count < 2)
			{
				return false;
			}
			// Half the visible horizontal range must exceed both ten kilometres, converted into
			// the application unit, and the gap between the first two samples. Example in
			// kilometres: a 0 to 30 view gives 15, above 10, so zoom is allowed if the spacing is
			// below 15; a 0 to 16 view gives 8 and is refused. With metres as the application unit
			// the limit becomes 10000.
			double halfSpan = (this.graph.Axes.Bottom.Maximum - this.graph.Axes.Bottom.Minimum) / 2.0;
			double sampleSpacing = fastLineCustom[1].X - fastLineCustom[0].X;
			double tenKilometres = Ralsanex.Kernos.Convert.ToUnit(10.0, Ralsanex.Kernos.Unit.km, this.applicationUnit);
			return halfSpan > tenKilometres && halfSpan > sampleSpacing;
		}
		/// <summary>
		/// Returns false when the active zoom mode can no longer zoom, judged by the axes' tick
		/// increments and GraphicCanZoomInHorizontally. With no series it always returns true.
		/// </summary>
		private bool IsValidAxesValues()
		{
			bool result = true;
			if (this.graph.Series.Count > 0)
			{
				// In combined mode each axis is checked separately; if only one axis is exhausted
				// the mode is narrowed to the other axis through SetZoomType, so this check can
				// change ZoomType and the status text. Both exhausted gives false, neither
				// exhausted keeps combined mode and true.
				if (this.ZoomType == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.HorizontalAndVertical)
				{
					bool horizontalLimitReached = false;
					bool verticalLimitReached = false;
					if (this.GraphicCanZoomInHorizontally())
					{
						// An increment at or below this threshold counts as the horizontal zoom
						// limit even when the span test still allows zooming.
						if (this.graph.Axes.Bottom.Increment <= 0.0005)
						{
							horizontalLimitReached = true;
						}
					}
					else
					{
						horizontalLimitReached = true;
					}
					if (this.graph.Axes.Left.Increment <= 0.02)
					{
						verticalLimitReached = true;
					}
					if (horizontalLimitReached && verticalLimitReached)
					{
						result = false;
					}
					else if (!horizontalLimitReached && verticalLimitReached)
					{
						// Passing true sends SetZoomType down its mouse status-text path. That
						// call runs this check again in Horizontal mode, which does not call
						// SetZoomType, so the nesting stops there.
						this.SetZoomType(Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Horizontal, true);
						result = true;
					}
					else if (horizontalLimitReached && !verticalLimitReached)
					{
						this.SetZoomType(Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Vertical, true);
						result = true;
					}
				}
				else if (this.ZoomType == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Horizontal)
				{
					if (this.GraphicCanZoomInHorizontally())
					{
						if (this.graph.Axes.Bottom.Increment <= 0.0005)
						{
							result = false;
						}
					}
					else
					{
						result = false;
					}
				}
				else if (this.ZoomType == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Vertical && this.graph.Axes.Left.Increment <= 0.02)
				{
					result = false;
				}
			}
			return result;
		}
		/// <summary>
		/// Switches the zoom mode. updateStatusBar true selects the mouse status messages and
		/// clears isZoomActivatedByKeyBoard; false selects the keyboard messages and sets that
		/// flag.
		/// </summary>
		internal void SetZoomType(Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType zType, bool updateStatusBar)
		{
			// Markers stay disabled for as long as a zoom mode is active; SetZoomNone turns them
			// back on.
			this.graph.Markers.Enabled = false;
			this.ZoomType = zType;
			// Called for its side effect: when an axis is exhausted it narrows ZoomType before the
			// status text below is chosen. Its return value is not used here.
			this.IsValidAxesValues();
			if (updateStatusBar)
			{
				this.isZoomActivatedByKeyBoard = false;
				switch (this.ZoomType)
				{
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Horizontal:
					ServiceRepository.HaViewControllerService.StatusLabel.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Status_Horizontal;
					break;
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Vertical:
					ServiceRepository.HaViewControllerService.StatusLabel.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Status_Vertical;
					break;
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.HorizontalAndVertical:
					ServiceRepository.HaViewControllerService.StatusLabel.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Status_HorizontalVertical;
					break;
				default:
					ServiceRepository.HaViewControllerService.StatusLabel.Text = string.Empty;
					break;
				}
			}
			else
			{
				this.isZoomActivatedByKeyBoard = true;
				switch (this.ZoomType)
				{
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Horizontal:
					ServiceRepository.HaViewControllerService.StatusLabel.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Status_Horizontal_Key;
					break;
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Vertical:
					ServiceRepository.HaViewControllerService.StatusLabel.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Status_Vertical_Key;
					break;
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.HorizontalAndVertical:
					ServiceRepository.HaViewControllerService.StatusLabel.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Status_HorizontalVertical_Key;
					break;
				default:
					ServiceRepository.HaViewControllerService.StatusLabel.Text = string.Empty;
					break;
				}
			}
			// Mouse zoom is armed only while the cursor is over the plot; otherwise the mode is
			// just stored and the status text shown.
			if (this.IsCursorWithinGraphAxis())
			{
				switch (this.ZoomType)
				{
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Horizontal:
					this.ActivateZooming();
					break;
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Vertical:
					this.ActivateZooming();
					break;
				case Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.HorizontalAndVertical:
					this.ActivateZooming();
					break;
				}
			}
			// The graph takes focus so later keyboard input reaches the chart while a zoom mode is
			// active.
			if (this.ZoomType != Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.None)
			{
				this.setFocusOnGraphControl();
			}
		}
		private void setFocusOnGraphControl()
		{
			if (!this.graph.Focused)
			{
				this.graph.Focus();
			}
		}
		/// <summary>
		/// Applies the zoom cursor and mouse-zoom direction for the current ZoomType while the
		/// cursor is inside the plot. Panning is switched off first so a drag zooms instead of
		/// scrolling. Mouse zoom is allowed only when IsValidAxesValues passes; that check can
		/// narrow ZoomType through SetZoomType before this method sets the direction.
		/// </summary>
		private void ActivateZooming()
		{
			if (this.ZoomType == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Vertical)
			{
				if (this.IsCursorWithinGraphAxis())
				{
					this.graph.Cursor = this.verticalCursor;
					this.graph.Panning.Allow = Steema.TeeChart.ScrollModes.None;
					if (this.IsValidAxesValues())
					{
						this.graph.ZoomCustom.AllowCustomMouseZoom = true;
						this.graph.Zoom.Direction = Steema.TeeChart.ZoomDirections.Vertical;
						this.graph.Panning.Allow = Steema.TeeChart.ScrollModes.None;
					}
					else
					{
						this.graph.ZoomCustom.AllowCustomMouseZoom = false;
					}
				}
			}
			else if (this.ZoomType == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.Horizontal)
			{
				if (this.IsCursorWithinGraphAxis())
				{
					this.graph.Cursor = this.horizontalCursor;
					this.graph.Panning.Allow = Steema.TeeChart.ScrollModes.None;
					if (this.IsValidAxesValues())
					{
						this.graph.ZoomCustom.AllowCustomMouseZoom = true;
						this.graph.Zoom.Direction = Steema.TeeChart.ZoomDirections.Horizontal;
					}
					else
					{
						this.graph.ZoomCustom.AllowCustomMouseZoom = false;
					}
				}
			}
			else if (this.ZoomType == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.HorizontalAndVertical)
			{
				// Unlike the single-axis modes, combined mode turns panning off even when the
				// cursor is outside the plot.
				this.graph.Panning.Allow = Steema.TeeChart.ScrollModes.None;
				if (this.IsCursorWithinGraphAxis())
				{
					this.graph.Cursor = this.horizontalAndVerticalCursor;
					if (this.IsValidAxesValues())
					{
						this.graph.ZoomCustom.AllowCustomMouseZoom = true;
						this.graph.Zoom.Direction = Steema.TeeChart.ZoomDirections.Both;
					}
					else
					{
						this.graph.ZoomCustom.AllowCustomMouseZoom = false;
					}
				}
			}
			// The marker-modification tooltip is hidden while zooming so it does not cover the
			// zoom area.
			if (this.ZoomType != Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.None && this.markerRepositionInProgress)
			{
				this.toolTipForEventMarkerModification.Hide(this.graph);
			}
		}
		/// <summary>
		/// With allowPanning true and the cursor over the plot, shows the grab-hand cursor, sets
		/// isPanningInProgress and hides the marker tooltip. This branch does not change
		/// Panning.Allow.
		/// </summary>
		private void SetPanning(bool allowPanning)
		{
			if (allowPanning && this.IsCursorWithinGraphAxis())
			{
				this.graph.Cursor = this.grabHandCursor;
				this.isPanningInProgress = true;
				this.HideModifyMarkersToolTip();
				return;
			}
			// Otherwise panning is switched off if it was on. The arrow cursor and the cleared
			// flag are applied only when the cursor is not the standard Hand cursor.
			if (this.graph.Panning.Allow != Steema.TeeChart.ScrollModes.None)
			{
				this.graph.Panning.Allow = Steema.TeeChart.ScrollModes.None;
				if (this.graph.Cursor != System.Windows.Forms.Cursors.Hand)
				{
					this.SetCursorToArrow();
					this.isPanningInProgress = false;
				}
			}
		}
		/// <summary>
		/// Rebuilds the selected-event context menu on each opening, with AXS-specific items when
		/// any selected measurement is an AXS measurement. It then sets which entries are visible
		/// and enabled from the current selection and settings.
		/// </summary>
		private void SelectedEventContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool isAxsMeasurementSelected = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any((Ralsanex.FastReporter.ContractLayer.IMeasurement measurement) => measurement is Ralsanex.FastReporter.Otdr.AXS.AxsMeasurement);
			this.selectedEventContextMenuStrip.Items.Clear();
			OtdrGraphicViewContextMenu.GetInstance().BuildSelectedEventContextMenu(this.selectedEventContextMenuStrip, isAxsMeasurementSelected);
			if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ContractLayer.Enums.FeatureMode.Allinone)
			{
				// In Allinone mode the add-to-other-measurement entry is hidden when restricted
				// functions are hidden by the application setting.
				OtdrGraphicViewContextMenu.GetInstance().MenuAddToOtherMeasurement.Visible = !ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities;
			}
			if (OtdrFileProcessing.AllowAddToOtherMeasurements)
			{
				// The entry is enabled only when exactly one event is selected and it is a
				// physical event. A null SelectedEvents gives a null count, which the nullable
				// comparison treats as not one.
				int? selectedEventCount = (this.measurementManagement.SelectedEvents != null) ? new int?(this.measurementManagement.SelectedEvents.Count) : null;
				if (((selectedEventCount.GetValueOrDefault() == 1 & selectedEventCount != null) ? 1 : 0) != 0 && this.measurementManagement.SelectedEventType == Ralsanex.FastReporter.OtdrPlug.SelectedEventType.PhysicalEvent)
				{
					OtdrGraphicViewContextMenu.GetInstance().MenuAddToOtherMeasurement.Enabled = true;
				}
				else
				{
					OtdrGraphicViewContextMenu.GetInstance().MenuAddToOtherMeasurement.Enabled = false;
				}
			}
			else
			{
				OtdrGraphicViewContextMenu.GetInstance().MenuAddToOtherMeasurement.Enabled = false;
			}
			// Opening the menu ends any active zoom mode so the right-click does not leave the
			// zoom cursor armed.
			if (this.ZoomType != Ralsanex.FastReporter.OtdrPlug.OtdrEnums.ZoomType.None)
			{
				this.SetZoomNone();
			}
			// Marker modification needs a main measurement, marker display turned on and the graph
			// view setting on; otherwise the entry is disabled.
			if (this.measurementManagement.MainMeasurement != null && OtdrFileProcessing.DisplayMarker() && OtdrFileProcessing.OtdrPlugSettings.GraphView)
			{
				OtdrGraphicViewContextMenu.GetInstance().MenuModifyEventMarkers.Enabled = true;
				return;
			}
			OtdrGraphicViewContextMenu.GetInstance().MenuModifyEventMarkers.Enabled = false;
		}
		/// <summary>
		/// Selects the element behind an AXS tick mark and mirrors the selection into the AXS
		/// element tab. Returns false only when the details carry no element.
		/// </summary>
		private static bool SelectEventForAxsMeasurement(Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.ElementDetails selectedElement)
		{
			Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element = selectedElement.Element;
			if (element == null)
			{
				return false;
			}
			OtdrSingleDirectionGraph.SelectElement(element);
			Ralsanex.FastReporter.OtdrPlug.UI.ElementTable.OtdrAxsElementTabPage.GetInstance.SelectElementFromGraph();
			return true;
		}
		/// <summary>
		/// Builds an element-table selection holding the single element, not as a cable-view
		/// operation, and uses it to set the span start and end controls.
		/// </summary>
		private static void SelectElement(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element)
		{
			Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.ElementSectionManagementModel elementSectionManagementModel = Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.ElementSectionManagementModel.CreateInstance();
			elementSectionManagementModel.IsCableViewOperation = false;
			elementSectionManagementModel.SelectionDetails = new Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.SelectionDetails(Ralsanex.FastReporter.OtdrOlm.Enums.ElementTableSelectionType.Element, new System.Collections.Generic.List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement>
			{
				element
			}, null);
			OtdrSingleDirectionGraph.EnableDisableSpanStartEndForAxs(elementSectionManagementModel);
		}
		/// <summary>
		/// Asks SetSpanStartEndInformation which of span start and span end apply to the selected
		/// elements, then sets the context-menu entries and ribbon buttons from that answer.
		/// </summary>
		private static void EnableDisableSpanStartEndForAxs(Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.ElementSectionManagementModel elementSectionManagementModel)
		{
			bool isSpanStartEnabled;
			bool isSpanEndEnabled;
			SetSpanStartEndInformation.CanSetSpanStartEnd(elementSectionManagementModel.SelectionDetails.SelectedElementList, out isSpanStartEnabled, out isSpanEndEnabled);
			OtdrGraphicViewContextMenu.GetInstance().MenuSetAsSpanEnd.Enabled = isSpanEndEnabled;
			OtdrGraphicViewContextMenu.GetInstance().MenuSetAsSpanStart.Enabled = isSpanStartEnabled;
			PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = isSpanStartEnabled;
			PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = isSpanEndEnabled;
		}
		/// <summary>
		/// Selects the first non-group element of the main measurement's row in the AXS element
		/// grid and refreshes the AXS tab for the selected measurements. Does nothing if no such
		/// element is found.
		/// </summary>
		private void SelectFirstElement()
		{
			Ralsanex.FastReporter.LinkViewData.Interfaces.IElement elementByIndex = this.GetElementByIndex(0);
			if (elementByIndex == null)
			{
				return;
			}
			OtdrSingleDirectionGraph.SelectElement(elementByIndex);
			Ralsanex.FastReporter.OtdrPlug.UI.ElementTable.OtdrAxsElementTabPage.GetInstance.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
		}
		/// <summary>
		/// Returns null when the grid has no DataTable source, there is no main trace measurement,
		/// or the table has no row for that measurement.
		/// </summary>
		private Ralsanex.FastReporter.LinkViewData.Interfaces.IElement GetElementByIndex(int index)
		{
			System.Data.DataTable dataTable;
			if ((dataTable = (Ralsanex.FastReporter.OtdrPlug.UI.ElementTable.OtdrAxsElementGrid.GetInstance().DataSource as System.Data.DataTable)) == null)
			{
				return null;
			}
			Ralsanex.FastReporter.ContractLayer.IMeasurement measurement;
			if ((measurement = this.measurementManagement.MainMeasurement?.TraceMeasurement) == null)
			{
				return null;
			}
			System.Data.DataRow measurementRow = Ralsanex.FastReporter.OtdrOlm.UI.Classes.OtdrGraphUtilities.GetMeasurementRow(dataTable, measurement);
			if (measurementRow == null)
			{
				return null;
			}
			return OtdrSingleDirectionGraph.ProcessMeasurementRowForElementByIndex(index, dataTable, measurementRow);
		}
		/// <summary>
		/// Counts, in column order, the cells of the row whose column name contains "Element" and
		/// that hold a non-group ElementDetails, and returns the element at position index.
		/// Example: cells for a group, then element P, then element Q; index 0 gives P, index 1
		/// gives Q, index 2 gives null.
		/// </summary>
		private static Ralsanex.FastReporter.LinkViewData.Interfaces.IElement ProcessMeasurementRowForElementByIndex(int index, System.Data.DataTable elementTable, System.Data.DataRow row)
		{
			int elementIndex = 0;
			foreach (object column in elementTable.Columns)
			{
				System.Data.DataColumn dataColumn = (System.Data.DataColumn)column;
				if (dataColumn.ColumnName.Contains("Element"))
				{
					Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.ElementDetails elementDetails = row[dataColumn] as Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.ElementDetails;
					if (elementDetails != null && !elementDetails.IsGroupElement)
					{
						if (elementIndex == index)
						{
							return elementDetails.Element;
						}
						elementIndex++;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Handles a click on the graph. It hit-tests the tick marks of the last series at the
		/// mouse position and returns true only when a non-AXS event was found and selected. A miss
		/// leaves selection and menus unchanged and returns false.
		/// </summary>
		private bool SelectEvent(System.Windows.Forms.MouseEventArgs e)
		{
			bool result = false;
			Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom fastLineCustom = (Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom)this.SeriesCollection[this.SeriesCollection.Count - 1];
			Ralsanex.Otdr.Windows.Forms.Graph.TickMark tickMark = this.HitTestByTickMark(fastLineCustom, e.X, e.Y);
			// The blank-event flag is cleared before each hit test; CheckBlankEventIsSelected may
			// set it again for the hit mark.
			OtdrFileProcessing.IsBlankEventSelected = false;
			if (tickMark != null)
			{
				// Hitting a tick mark ends any panning so the click selects instead of dragging
				// the view.
				this.SetPanning(false);
				Ralsanex.Otdr.Event @event;
				this.eventsDictionary.TryGetValue(tickMark, out @event);
				Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.ElementDetails selectedElement;
				this.eventsDictionaryForAxs.TryGetValue(tickMark, out selectedElement);
				// An AXS element mapped to the tick mark takes precedence over any event mapped to
				// it and ends the method here, skipping event selection and the zoom at the end.
				if (selectedElement != null)
				{
					return OtdrSingleDirectionGraph.SelectEventForAxsMeasurement(selectedElement);
				}
				if (@event != null)
				{
					result = true;
					OtdrGraphicViewContextMenu.GetInstance().MenuDelete.Enabled = true;
					OtdrGraphicViewContextMenu.GetInstance().MenuSetAsSpanEnd.Enabled = true;
					OtdrGraphicViewContextMenu.GetInstance().MenuSetAsSpanStart.Enabled = true;
					OtdrGraphicViewContextMenu.GetInstance().MenuProperties.Enabled = true;
					OtdrGraphicViewContextMenu.GetInstance().MenuAddToOtherMeasurement.Enabled = true;
					PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;
					ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(Ralsanex.FastReporter.ContractLayer.Enums.HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
					PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = true;
					PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = true;
					PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;
					PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = true;
					if (this.measurementManagement.MainMeasurement != null && OtdrFileProcessing.DisplayMarker() && OtdrFileProcessing.OtdrPlugSettings.GraphView)
					{
						OtdrGraphicViewContextMenu.GetInstance().MenuModifyEventMarkers.Enabled = true;
						PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = true;
					}
					else
					{
						OtdrGraphicViewContextMenu.GetInstance().MenuModifyEventMarkers.Enabled = false;
						PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
					}
					Dictionary<Ralsanex.FastReporter.OtdrPlug.MeasurementTrace, System.Collections.Generic.List<Ralsanex.Otdr.Event>> dictionary = new Dictionary<Ralsanex.FastReporter.OtdrPlug.MeasurementTrace, System.Collections.Generic.List<Ralsanex.Otdr.Event>>();
					if (this.measurementManagement.MainMeasurement != null)
					{
						System.Collections.Generic.List<Ralsanex.Otdr.Event> value = new System.Collections.Generic.List<Ralsanex.Otdr.Event>
						{
							@event
						};
						// For a bidirectional measurement, a BA or Bidir trace direction is mapped
						// to AB, and an AB trace keeps AB. The main measurement is reset to that
						// direction before it keys the selection.
						Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection measurementDirection = this.measurementManagement.MainMeasurement.TraceMeasurement.Direction;
						if (measurementDirection == Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.Bidir)
						{
							Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection traceDirection = this.measurementManagement.MainMeasurement.TraceDirection;
							measurementDirection = ((traceDirection == Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.BA || traceDirection == Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.Bidir) ? Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB : this.measurementManagement.MainMeasurement.TraceDirection);
						}
						this.measurementManagement.SetMainMeasurement(this.measurementManagement.MainMeasurement.TraceMeasurement, measurementDirection, false, false);
						// The key is read after SetMainMeasurement so the selection is tied to the
						// main measurement as it stands after that call.
						dictionary.Add(this.measurementManagement.MainMeasurement, value);
					}
					else
					{
						System.Collections.Generic.List<Ralsanex.Otdr.Event> eventList = new System.Collections.Generic.List<Ralsanex.Otdr.Event>
						{
							@event
						};
						// Without a main measurement the key is a new AB trace built from the
						// first selected measurement.
						Ralsanex.FastReporter.OtdrPlug.MeasurementTrace key = OtdrSingleDirectionGraph.CreateMainMeasurement();
						dictionary.Add(key, eventList);
					}
					this.CheckBlankEventIsSelected(tickMark);
					this.measurementManagement.SelectedEventType = Ralsanex.FastReporter.OtdrPlug.SelectedEventType.PhysicalEvent;
					this.measurementManagement.SetSelectedEvents(dictionary, Ralsanex.FastReporter.OtdrPlug.EventTableSelectionType.Cell);
					// Whether add-to-other-measurement is allowed is recomputed after the
					// selection has been updated.
					OtdrFileProcessing.AllowAddToOtherMeasurements = OtdrFileProcessing.AllowAddToOtherMeasurement();
					// A blank event may be selected but not edited, so every editing command is
					// switched off again, including the Delete home-tab control.
					if (OtdrFileProcessing.IsBlankEventSelected)
					{
						OtdrGraphicViewContextMenu.GetInstance().MenuDelete.Enabled = false;
						OtdrGraphicViewContextMenu.GetInstance().MenuSetAsSpanEnd.Enabled = false;
						OtdrGraphicViewContextMenu.GetInstance().MenuSetAsSpanStart.Enabled = false;
						OtdrGraphicViewContextMenu.GetInstance().MenuProperties.Enabled = false;
						OtdrGraphicViewContextMenu.GetInstance().MenuAddToOtherMeasurement.Enabled = false;
						OtdrFileProcessing.AllowAddToOtherMeasurements = false;
						OtdrGraphicViewContextMenu.GetInstance().MenuModifyEventMarkers.Enabled = false;
						PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
						PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
						PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
						PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = false;
						PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
						PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
						ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(Ralsanex.FastReporter.ContractLayer.Enums.HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
					}
				}
				else
				{
					// The tick mark has no event: selection is cleared and editing commands are
					// disabled.
					OtdrGraphicViewContextMenu.GetInstance().MenuDelete.Enabled = false;
					OtdrGraphicViewContextMenu.GetInstance().MenuSetAsSpanEnd.Enabled = false;
					OtdrGraphicViewContextMenu.GetInstance().MenuSetAsSpanStart.Enabled = false;
					OtdrGraphicViewContextMenu.GetInstance().MenuProperties.Enabled = false;
					OtdrGraphicViewContextMenu.GetInstance().MenuAddToOtherMeasurement.Enabled = false;
					OtdrGraphicViewContextMenu.GetInstance().MenuModifyEventMarkers.Enabled = false;
					// This control's SelectedEventChanged handler is detached while the selection
					// is cleared, so clearing does not call back into this graph, and then
					// reattached.
					this.measurementManagement.SelectedEventChanged -= new Ralsanex.FastReporter.OtdrPlug.SelectedEventChangedEventHandler(this.OtdrSingleDirectionGraph_SelectedEventChanged);
					this.measurementManagement.SetSelectedEvents(new Dictionary<Ralsanex.FastReporter.OtdrPlug.MeasurementTrace, System.Collections.Generic.List<Ralsanex.Otdr.Event>>(), Ralsanex.FastReporter.OtdrPlug.EventTableSelectionType.Cell);
					this.measurementManagement.SelectedEventChanged += new Ralsanex.FastReporter.OtdrPlug.SelectedEventChangedEventHandler(this.OtdrSingleDirectionGraph_SelectedEventChanged);
					PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
					ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(Ralsanex.FastReporter.ContractLayer.Enums.HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
					PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
					PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
					PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = false;
					PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
					PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
				}
				// The event map is read again and, if the tick mark has an event, it is selected
				// once more, keyed to the main measurement or to a new AB trace when there is
				// none.
				this.eventsDictionary.TryGetValue(tickMark, out @event);
				if (@event != null)
				{
					Dictionary<Ralsanex.FastReporter.OtdrPlug.MeasurementTrace, System.Collections.Generic.List<Ralsanex.Otdr.Event>> reselection = new Dictionary<Ralsanex.FastReporter.OtdrPlug.MeasurementTrace, System.Collections.Generic.List<Ralsanex.Otdr.Event>>();
					System.Collections.Generic.List<Ralsanex.Otdr.Event> reselectedEvents = new System.Collections.Generic.List<Ralsanex.Otdr.Event>
					{
						@event
					};
					Ralsanex.FastReporter.OtdrPlug.MeasurementTrace reselectedTrace = this.measurementManagement.MainMeasurement ?? OtdrSingleDirectionGraph.CreateMainMeasurement();
					reselection.Add(reselectedTrace, reselectedEvents);
					this.measurementManagement.SelectedEventType = Ralsanex.FastReporter.OtdrPlug.SelectedEventType.PhysicalEvent;
					this.measurementManagement.SetSelectedEvents(reselection, Ralsanex.FastReporter.OtdrPlug.EventTableSelectionType.Cell);
				}
				// For these three zoom option values, a click on a tick mark also applies the
				// configured zoom around the selection.
				if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonA1" || OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonA2" || OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "Button4Markers")
				{
					this.ApplyZoom();
				}
			}
			return result;
		}
		/// <summary>
		/// Builds an AB trace for the first selected measurement with its wavelength. It requires
		/// at least one selected measurement.
		/// </summary>
		private static Ralsanex.FastReporter.OtdrPlug.MeasurementTrace CreateMainMeasurement()
		{
			Ralsanex.FastReporter.ContractLayer.IMeasurement measurement = ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0];
			string wavelengthForMeasurement = OtdrFileProcessing.GetWavelengthForMeasurement(measurement);
			return new Ralsanex.FastReporter.OtdrPlug.MeasurementTrace(measurement, Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB, wavelengthForMeasurement);
		}
	}
}
