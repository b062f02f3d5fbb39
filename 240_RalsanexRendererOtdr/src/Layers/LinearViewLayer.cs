/*
 * Shows an OTDR trace as a horizontally scrolling event strip between two arrow buttons, with
 * optional details tables and a compact info table. The grid and the placement of these parts
 * change between the Full, Split and Condensed view modes. Setting Trace, or clearing Measurement,
 * runs UpdateLayers, which clears every child layer and rebuilds it. The rebuild creates the strip
 * and its buttons, builds the detail rows validated against the trace thresholds, creates the
 * tables, titles and info table, and then applies the current mode's layout. The host forwards
 * mouse input: a press over the strip or a table starts a drag on all of them, moves feed the
 * drag, and a release only counts as a click when nothing was dragged. The strip's scrolling is
 * mirrored to the tables, drags requested by the tables move the strip, and event hits update the
 * info table and are raised again as PhysicalEventSelected or FiberSectionSelected.
 */
#region Imports

using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Renderer.EventArgs;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Otdr.EventArgs;
using Ralsanex.Renderer.Otdr.Interfaces;
using Ralsanex.Renderer.Otdr.Layers.DetailTables;
using Ralsanex.Renderer.Otdr.Models;
using Ralsanex.Renderer.Properties;
// Both Properties namespaces above hold a Resources class; the texts here are the OTDR ones.
using Resources = Ralsanex.Otdr.Globalization.Properties.Resources;

#endregion

namespace Ralsanex.Renderer.Otdr.Layers
{
	/// <summary>
	/// Child layers live in the inherited Layers collection. The mode methods below decide which of
	/// them are attached, visible and placed in which grid cell.
	/// </summary>
	public sealed class LinearViewLayer : TableLayout
	{
		/// <summary>
		/// Raised after the info table, when it exists, has been updated with the event hit on the
		/// strip.
		/// </summary>
		public event EventHandler<EventArgs<PhysicalEvent>> PhysicalEventSelected;
		public event EventHandler<EventArgs<FiberSection>> FiberSectionSelected;

		#region Fields

		/// <summary>
		/// While this is null, Render draws nothing and no child layers are built.
		/// </summary>
		private OtdrData otdrData;
		private SinglePulseTrace selectedTrace;
		/// <summary>
		/// Starts as true. It decides the Full-mode row count, the Split-mode first column width,
		/// and whether the fiber sections table is laid out.
		/// </summary>
		private bool fiberSectionEnable;

		/// <summary>
		/// Created together with both control layers in CreateOtdrMeasurementLayer and cleared
		/// together with them in ClearLayers. Handlers that use it after a control-layer hit rely
		/// on this pairing.
		/// </summary>
		private OtdrMeasurementLayer otdrMeasurementLayer;
		private ControlLayer leftControlLayer;
		private ControlLayer rightControlLayer;
		private DetailsTableLayer eventsDetailsTableLayer;
		private DetailsTableLayer fiberSectionsDetailsTableLayer;
	    private SplitDetailsTableLayer splitDetailsTableLayer;
        private LabelLayer eventsDetailsTitleLayer;
		private LabelLayer fiberSectionsDetailsTitleLayer;
		private InfoTableLayer infoTableLayer;

		/// <summary>
		/// Rows follow positions in the trace event table. This array is also passed to the info
		/// table when it is built.
		/// </summary>
		private Models.DetailData[,] eventDetailsData;
		private Models.DetailData[,] fiberSectionDetailsData;

		/// <summary>
		/// True only while MouseUp runs its hit test, so a button hit raised during that test does
		/// not scroll the strip.
		/// </summary>
		private bool ignoreControlLayerHit;
		/// <summary>
		/// Replaced only when Trace is set to a trace of the current measurement. The detail
		/// builders call it for every row.
		/// </summary>
		private ThresholdsValidator thresholdsValidator;
		private ViewMode viewMode;

		private string detailsTablesHeaderFontFamily;
		private float detailsTablesHeaderFontSize;
		private FontStyle detailsTablesHeaderFontStyle;
		/// <summary>
		/// Keeps the last tab chosen in the split table, so it can be passed to a new split table
		/// and restored after Flatten.
		/// </summary>
		private SplitDetailsTableTabButtonLayer.ImageToDisplay splitTableSelectedTab;

		#endregion Fields

		#region Constructors

		public LinearViewLayer(IOtdrRenderer renderer, Size containerSize) : base(renderer)
		{
		    // Header font settings start from the renderer defaults, with a bold style.
		    this.detailsTablesHeaderFontFamily = RenderingSettings.Default.FontFamily;
		    this.detailsTablesHeaderFontSize = RenderingSettings.Default.FontSize;
		    this.detailsTablesHeaderFontStyle = FontStyle.Bold;
            
            ContainerSize = containerSize;

			fiberSectionEnable = true;
			// No child layer exists yet, so this only builds the Full-mode grid. The layout step
			// skips every null layer, and the column width update returns early.
			SetFullViewMode();
		}

		#endregion Constructors

		#region Public Properties

		public OtdrData Measurement
		{
			get { return otdrData; }
			set
			{
				// Only a null value rebuilds the layers here. A new measurement appears after
				// Trace is set, which rebuilds and renders.
				otdrData = value;
				if (otdrData == null)
					UpdateLayers();
			}
		}

		public SinglePulseTrace Trace
		{
			get { return selectedTrace; }
			set
			{
				selectedTrace = value;

				// When the trace does not belong to the current measurement, the previous
				// validator stays in place.
				if (selectedTrace != null && otdrData != null && otdrData.SinglePulseTraces.Contains(Trace))
					thresholdsValidator = new ThresholdsValidator(new BasicThresholdCollection {selectedTrace.Thresholds},
						selectedTrace.Wavelength, selectedTrace);

				// UpdateLayers runs on every assignment, including null, so the view is emptied
				// when the trace is cleared.
				UpdateLayers();
				Render(false);
			}
		}

		public bool FiberSectionEnable
		{
			get { return fiberSectionEnable; }
			set
			{
				// Skipping equal values avoids rebuilding the grid for no change.
				if (value == fiberSectionEnable)
					return;

				fiberSectionEnable = value;

				// With no strip built yet, only the flag is stored. It takes effect when layers
				// are created and laid out.
				if (otdrMeasurementLayer == null)
					return;

				if (value)
					otdrMeasurementLayer.ShowFiberSection();
				else
					otdrMeasurementLayer.HideFiberSection();

				// Re-applies the current mode, because the rows, the column widths and the
				// placement of the fiber table depend on the flag.
				SetViewMode(viewMode);
			}
		}

		public ViewMode ViewMode
		{
			get { return viewMode; }
			set
			{
				if (value == viewMode)
					return;

				// True only when moving between Condensed and either Full or Split. For example,
				// Full to Condensed gives true, and Full to Split gives false, since both of those
				// use large images.
				bool sizeChanged = (viewMode == ViewMode.Full || viewMode == ViewMode.Split) &&
				                   value == ViewMode.Condensed
				                   || viewMode == ViewMode.Condensed &&
				                   (value == ViewMode.Full || value == ViewMode.Split);
				// The mode must be applied before the strip resizes, so UseSmallImages already
				// matches the new mode.
				SetViewMode(value);

				if (otdrMeasurementLayer == null)
					return;

				if (sizeChanged)
					otdrMeasurementLayer.ResizeLayers();

				// Requests that the strip bring its selected event back into view after the layout
				// change.
				otdrMeasurementLayer.EnsureSelectedEventVisible = true;
			}
		}

		#endregion Public Properties

		#region Public Methods

		public Image GetFullImage()
		{
			// Null until UpdateLayers has built the strip. TransparentBackground decides the
			// background of the returned image.
			return otdrMeasurementLayer == null ? null : otdrMeasurementLayer.GetFullOtdrMeasurementImage(TransparentBackground);
		}

		#endregion Public Methods

		#region Public Properties

		public Unit DistanceUnit
		{
			get { return ValueFormatter.DistanceUnit; }
			set
			{
				// Skips the forced render when the unit is unchanged.
				if (value == ValueFormatter.DistanceUnit)
					return;

				ValueFormatter.DistanceUnit = value;
				// A forced render redraws even layers that are not marked dirty.
				Render(true);
			}
		}
        
		/// <summary>
		/// Gets or sets the font family to use for the details tables headers and the information table.
		/// </summary>
		public String DetailsTableHeaderFontFamily
		{
			get { return this.detailsTablesHeaderFontFamily; }
			set
			{
				// A null family is ignored. New values reach only labels and
				// info tables created on the next UpdateLayers.
				if (value != null && value != this.detailsTablesHeaderFontFamily)
					this.detailsTablesHeaderFontFamily = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the font size to use for the details tables headers and the information table.
		/// </summary>
		public Single DetailsTableHeaderFontSize
		{
			get { return this.detailsTablesHeaderFontSize; }
			set
			{
				// Like the family, the new size reaches only the titles and info table created on
				// the next UpdateLayers.
				this.detailsTablesHeaderFontSize = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the font style to use for the details tables headers.
		/// </summary>
		public FontStyle DetailsTableHeaderFontStyle
		{
			get { return this.detailsTablesHeaderFontStyle; }
			set
			{
				// Used for the two title labels on the next rebuild, except under a Chinese UI
				// culture, where they fall back to Regular.
				this.detailsTablesHeaderFontStyle = value;
			}
		}

		public Color MeasureStateNoneForeColor
		{
			// Forwarded to the shared renderer, so the value is not stored in this layer.
			get { return Renderer.MeasureStateNoneForeColor; }
			set { Renderer.MeasureStateNoneForeColor = value; }
		}

		public Color MeasureStatePassForeColor
		{
			get { return Renderer.MeasureStatePassForeColor; }
			set { Renderer.MeasureStatePassForeColor = value; }
		}

		public Event SelectedEvent
		{
			// Null until the strip exists.
			get { return otdrMeasurementLayer == null ? null : otdrMeasurementLayer.SelectedEvent; }
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Occurs when the mouse is down over this layer
		/// </summary>
		public void MouseDown(Point point)
		{
			// Control layers get the press first, even before the other layers exist, so the arrow
			// buttons can show their pressed state.
			if (leftControlLayer != null)
				leftControlLayer.MouseDown(point);

			if (rightControlLayer != null)
				rightControlLayer.MouseDown(point);

			// All four draggable layers must exist, because the chained assignment below writes to
			// each of them.
			if (otdrMeasurementLayer == null || eventsDetailsTableLayer == null ||
			    fiberSectionsDetailsTableLayer == null || splitDetailsTableLayer == null)
				return;

			// A table is hit-tested only while it is attached to this layer. Split mode detaches
			// some tables, and Full mode detaches the split table.
			bool isDragginOtdrOrTables = otdrMeasurementLayer.HitTest(point, false) ||
			                             (Layers.Contains(eventsDetailsTableLayer) &&
			                              eventsDetailsTableLayer.HitTest(point, false)) ||
			                             (Layers.Contains(fiberSectionsDetailsTableLayer) &&
			                              fiberSectionsDetailsTableLayer.HitTest(point, false)) ||
			                             (Layers.Contains(splitDetailsTableLayer) && splitDetailsTableLayer.HitTest(point, false));

			// All four layers get the same flag, so a press over any one of them drags them
			// together. A press elsewhere clears the flag on all four.
			otdrMeasurementLayer.Dragging = eventsDetailsTableLayer.Dragging =
				fiberSectionsDetailsTableLayer.Dragging = splitDetailsTableLayer.Dragging = isDragginOtdrOrTables;
		}

		/// <summary>
		/// Occurs when the mouse move on this layer
		/// </summary>
		public void MouseMove(Point point)
		{
			// Drag movement reaches each dragging layer by calling HitTest on it with the new
			// point. Detached tables are skipped.
			if (otdrMeasurementLayer != null && otdrMeasurementLayer.Dragging)
				otdrMeasurementLayer.HitTest(point, false);

			if (eventsDetailsTableLayer != null && Layers.Contains(eventsDetailsTableLayer) &&
			    eventsDetailsTableLayer.Dragging)
				eventsDetailsTableLayer.HitTest(point, false);

			if (fiberSectionsDetailsTableLayer != null && Layers.Contains(fiberSectionsDetailsTableLayer) &&
			    fiberSectionsDetailsTableLayer.Dragging)
				fiberSectionsDetailsTableLayer.HitTest(point, false);

			if (splitDetailsTableLayer != null && Layers.Contains(splitDetailsTableLayer) &&
			    splitDetailsTableLayer.Dragging)
				splitDetailsTableLayer.HitTest(point, false);
		}

		/// <summary>
		/// Occurs when the mouse is up on this layer
		/// </summary>
		public void MouseUp(Point point)
		{
			// Stays true when the draggable layers do not exist, so a plain click is still
			// hit-tested.
			bool hittest = true;

			// disable buttons before stopping drag
			if (leftControlLayer != null)
				leftControlLayer.MouseUp(Point.Empty);

			// Point.Empty releases the button press without counting as a hit at the release
			// point.
			if (rightControlLayer != null)
				rightControlLayer.MouseUp(Point.Empty);

			if (otdrMeasurementLayer != null && eventsDetailsTableLayer != null &&
			    fiberSectionsDetailsTableLayer != null && splitDetailsTableLayer != null)
			{
				// Any layer that actually moved cancels the click, so releasing a drag does not
				// select whatever lies under the pointer.
				hittest = !otdrMeasurementLayer.Dragged && !eventsDetailsTableLayer.Dragged &&
				          !fiberSectionsDetailsTableLayer.Dragged && !splitDetailsTableLayer.Dragged;
				otdrMeasurementLayer.Dragging = eventsDetailsTableLayer.Dragging =
					fiberSectionsDetailsTableLayer.Dragging = splitDetailsTableLayer.Dragging = false;
			}

			// Both the flag and Hitable guard against the control buttons acting on this release.
			// The flag is checked in controlLayer_LayerHit.
			ignoreControlLayerHit = true;
			// ignore buttons click after dragging
			if (leftControlLayer != null)
				leftControlLayer.Hitable = false;

			if (rightControlLayer != null)
				rightControlLayer.Hitable = false;

			// The finally block restores Hitable on the buttons even if the hit test throws.
			try
			{
				if (hittest)
					base.HitTest(point);
			}
			finally
			{
				if (leftControlLayer != null)
					leftControlLayer.Hitable = true;

				if (rightControlLayer != null)
					rightControlLayer.Hitable = true;
			}
			// Cleared after the guarded hit test, so later button hits scroll the strip again.
			ignoreControlLayerHit = false;
		}

		public void MouseWheel(int delta)
		{
			if (otdrMeasurementLayer != null)
				otdrMeasurementLayer.Drag(delta < 0 ? ControlDirection.Right : ControlDirection.Left, delta);
		}

		public void SelectNextObject()
		{
			// Does nothing before the strip has been built. The same holds for the three selection
			// methods that follow.
			if (otdrMeasurementLayer != null)
				otdrMeasurementLayer.ScrollNextEvent();
		}

		public void SelectPreviousObject()
		{
			if (otdrMeasurementLayer != null)
				otdrMeasurementLayer.ScrollPreviousEvent();
		}

		public void SelectFirstElement()
		{
			if (otdrMeasurementLayer != null)
				otdrMeasurementLayer.ScrollFirstEvent();
		}

		public void SelectLastElement()
		{
			if (otdrMeasurementLayer != null)
				otdrMeasurementLayer.ScrollLastEvent();
		}

		public void SelectEvent(Event eventToSelect, bool animate)
		{
			// The animate flag is passed through to the strip.
			if (otdrMeasurementLayer != null)
				otdrMeasurementLayer.SelectEvent(eventToSelect, animate);
		}

		#endregion Public Methods

			#region Protected Methods

		protected override void ClearLayers()
		{
			// The base call runs before the handlers are detached. Each handler below is detached
			// so that discarded layers no longer call back into this object.
			base.ClearLayers();

			if (leftControlLayer != null)
			{
				// Detaching with a new delegate works, because delegates over the same target and
				// method compare equal.
				leftControlLayer.LayerHit -= new EventHandler<EventArgs<Point>>(controlLayer_LayerHit);
				leftControlLayer = null;
			}

			if (rightControlLayer != null)
			{
				rightControlLayer.LayerHit -= new EventHandler<EventArgs<Point>>(controlLayer_LayerHit);
				rightControlLayer = null;
			}

			if (otdrMeasurementLayer != null)
			{
				otdrMeasurementLayer.Scrolling -= otdrMeasurementLayer_Scrolling;
				otdrMeasurementLayer.PhysicalEventHit -= otdrMeasurementLayer_PhysicalEventHit;
				otdrMeasurementLayer.FiberSectionHit -= otdrMeasurementLayer_FiberSectionHit;
				otdrMeasurementLayer = null;
			}

			if (eventsDetailsTableLayer != null)
			{
				eventsDetailsTableLayer.RequestDrag -= detailsTableLayer_RequestDrag;
				eventsDetailsTableLayer = null;
			}

			if (fiberSectionsDetailsTableLayer != null)
			{
				fiberSectionsDetailsTableLayer.RequestDrag -= detailsTableLayer_RequestDrag;
				fiberSectionsDetailsTableLayer = null;
			}

			if (splitDetailsTableLayer != null)
			{
				splitDetailsTableLayer.RequestDrag -= detailsTableLayer_RequestDrag;
				splitDetailsTableLayer.TabSelected -= splitDetailsTableLayer_TabSelected;
				splitDetailsTableLayer = null;
			}

			// These layers subscribe to no events here, so nulling them is enough. This also lets
			// CreateInformationLayers build a fresh info table on the next rebuild.
			eventsDetailsTitleLayer = null;
			fiberSectionsDetailsTitleLayer = null;
			infoTableLayer = null;
		}

		public override void Render(bool force)
		{
			// Without a measurement nothing is drawn, and the previous canvas content is left as
			// it was.
			if (otdrData == null)
				return;

			// The canvas is passed by ref, so the OTDR renderer may replace it before the base
			// class draws the child layers.
			OtdrRenderer.Render(ref canvas, otdrData);

			base.Render(force);

			// Column widths are refreshed after every render, so they follow the renderer's event
			// sizes.
			UpdateDetailsTablesColumnsWidth();
		}

		protected override Image Flatten()
		{
			var result = base.Flatten();

			// Arrow visibility follows the scroll position reached during this flatten. It
			// therefore applies from the next composed frame.
			ShowControlLayers();

			// The handler is detached while the tab is restored, so the restore does not overwrite
			// splitTableSelectedTab or move the title.
			if (ViewMode == ViewMode.Split && splitDetailsTableLayer != null && splitDetailsTableLayer.Visible)
			{
				// flatten may have cause the last selected tab to be reset to the events
				splitDetailsTableLayer.TabSelected -= splitDetailsTableLayer_TabSelected;
				splitDetailsTableLayer.SelectTab(splitTableSelectedTab);
				splitDetailsTableLayer.TabSelected += splitDetailsTableLayer_TabSelected;
			}

			return result;
		}

		private void OnPhysicalEventSelected(EventArgs<PhysicalEvent> physicalEventArgs)
		{
			// Both the info table and the strip are needed, because the event number comes from
			// the strip.
			if (infoTableLayer != null && otdrMeasurementLayer != null)
				infoTableLayer.SetEvent(physicalEventArgs.Value,
					otdrMeasurementLayer.GetPhysicalEventNumber(physicalEventArgs.Value));

			// The info table is updated before outside handlers run, so they see it already
			// showing the new event.
			if (PhysicalEventSelected != null)
				PhysicalEventSelected(this, physicalEventArgs);
		}

		private void OnFiberSectionSelected(EventArgs<FiberSection> fiberSectionEventArgs)
		{
			// Fiber sections have no number, so an empty string is passed in its place.
			if (infoTableLayer != null)
				infoTableLayer.SetEvent(fiberSectionEventArgs.Value, string.Empty);

			if (FiberSectionSelected != null)
				FiberSectionSelected(this, fiberSectionEventArgs);
		}

		#endregion Protected Methods

		#region Properties

		private IOtdrRenderer OtdrRenderer
		{
			// Gives the OTDR-specific renderer, or null when the inherited renderer does not
			// implement IOtdrRenderer.
			get { return base.Renderer as IOtdrRenderer; }
		}

		/// <summary>
		/// Read only by GetFullImage.
		/// </summary>
		public bool TransparentBackground { get; set; }

		#endregion

		#region Private Methods

		private void UpdateLayers()
		{
			// Reset canvas
			ResetCanvas();

			// Clear layers
			ClearLayers();

			// Create layers
			if (otdrData != null && selectedTrace != null && selectedTrace.EventTable.Count > 0)
			{
				// Layers are added in creation order: left button, strip and right button first,
				// then the tables and titles. The split and info tables are attached later, by the
				// layout step.
				CreateOtdrMeasurementLayer();

				CreateDetailsTableLayers();

				// Must follow CreateDetailsTableLayers, because the info table receives the detail
				// arrays built there.
				CreateInformationLayers();

				// Only places the new layers. The grid was already set by the last SetViewMode, so
				// it is not rebuilt here.
				SetViewModeLayout(viewMode);
			}
		}

		/// <summary>
		/// Buttons and strip are created together. Each button subscribes to controlLayer_LayerHit,
		/// and the strip subscribes its scroll and hit handlers.
		/// </summary>
		private void CreateOtdrMeasurementLayer()
		{
			// Create control layers
			leftControlLayer = new ControlLayer(ControlDirection.Left, OtdrRenderer.ControlRenderer);
			leftControlLayer.ContentAlignment = ContentAlignment.MiddleRight;
			leftControlLayer.LayerHit += new EventHandler<EventArgs<Point>>(controlLayer_LayerHit);
			Layers.Add(leftControlLayer);

			// Create otdr measurement layer
			otdrMeasurementLayer = new OtdrMeasurementLayer(otdrData, selectedTrace, OtdrRenderer, thresholdsValidator,
				FiberSectionEnable);
			// Set from the current mode before the first layout, so the strip starts with the
			// right image size.
			otdrMeasurementLayer.UseSmallImages = viewMode == ViewMode.Condensed;
			otdrMeasurementLayer.Scrolling += otdrMeasurementLayer_Scrolling;
			otdrMeasurementLayer.PhysicalEventHit += otdrMeasurementLayer_PhysicalEventHit;
			otdrMeasurementLayer.FiberSectionHit += otdrMeasurementLayer_FiberSectionHit;
			Layers.Add(otdrMeasurementLayer);

			// Create control layers
			rightControlLayer = new ControlLayer(ControlDirection.Right, OtdrRenderer.ControlRenderer);
			// The right button is centred in its cell, while the left one is aligned to the right.
			rightControlLayer.ContentAlignment = ContentAlignment.MiddleCenter;
			rightControlLayer.LayerHit += new EventHandler<EventArgs<Point>>(controlLayer_LayerHit);
			Layers.Add(rightControlLayer);
		}

		private void CreateDetailsTableLayers()
		{
			// events
			eventDetailsData = BuildDetailEventData();
			// Headers are formatted as "label (unit)" with the distance unit current at build
			// time. Later unit changes reach these headers only on the next rebuild.
			eventsDetailsTableLayer = new DetailsTableLayer(OtdrRenderer, new[]
			{
				String.Format("{0} ({1})", Resources.POSITION_ABB_5,
					Kernos.Convert.UnitToString(
						(int) OtdrFormatter.CurrentFormatter.DistanceUnit)),
				String.Format("{0} ({1})", Resources.REFLECTANCE_ABB_5,
					Kernos.Convert.UnitToString((int) Unit.dB)),
				String.Format("{0} ({1})", Resources.LOSS_ABB_5, Kernos.Convert.UnitToString((int) Unit.dB))
			}, eventDetailsData);
			eventsDetailsTableLayer.RequestDrag += detailsTableLayer_RequestDrag;
			Layers.Add(eventsDetailsTableLayer);

			// fiber sections
			fiberSectionDetailsData = BuildDetailFiberSectionData();
			fiberSectionsDetailsTableLayer = new DetailsTableLayer(OtdrRenderer, new[]
			{
				String.Format("{0} ({1})", Resources.LENGTH_ABB_4,
					Kernos.Convert.UnitToString(
						(int) OtdrFormatter.CurrentFormatter.DistanceUnit)),
				String.Format("{0} ({1}/{2})", Resources.ATTENUATION_ABB_4,
					Kernos.Convert.UnitToString((int) Unit.dB),
					Kernos.Convert.UnitToString((int) Unit.DBPerKm)),
				String.Format("{0} ({1})", Resources.LOSS_ABB_5, Kernos.Convert.UnitToString((int) Unit.dB))
			}, fiberSectionDetailsData);
			fiberSectionsDetailsTableLayer.RequestDrag += detailsTableLayer_RequestDrag;
			Layers.Add(fiberSectionsDetailsTableLayer);

			// split table
			splitDetailsTableLayer = new SplitDetailsTableLayer(OtdrRenderer, eventsDetailsTableLayer,
				fiberSectionsDetailsTableLayer, splitTableSelectedTab);
			// The split table wraps the two tables just built and starts on the remembered tab. It
			// is attached to Layers only by the Split layout.
			splitDetailsTableLayer.RequestDrag += detailsTableLayer_RequestDrag;
			splitDetailsTableLayer.TabSelected += splitDetailsTableLayer_TabSelected;

			// For simplified Chinese and Taiwanese, we do not apply the bold style. This is due to the font not supporting this style
            String twoLetterIsoLanguageName = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
		    FontStyle fontStyle = detailsTablesHeaderFontStyle;
            // Matching on the two-letter name covers every Chinese UI culture. Only the two title
            // labels use this adjusted style.
            if (String.CompareOrdinal(twoLetterIsoLanguageName, "zh") == 0)
                fontStyle = FontStyle.Regular;

			// titles
			eventsDetailsTitleLayer = new LabelLayer(OtdrRenderer.LabelRenderer) {
				ContentAlignment = ContentAlignment.MiddleLeft,
				FontFamily = this.detailsTablesHeaderFontFamily,
				FontSize = this.detailsTablesHeaderFontSize,
				FontStyle = fontStyle,
				Text = Resources.EVENTS,
				Padding = new Padding { Left = Renderer.ScaleX(6) }
			};
			// The title label is attached here, but its row and visibility are set later by the
			// mode layout.
			Layers.Add(eventsDetailsTitleLayer);

			fiberSectionsDetailsTitleLayer = new LabelLayer(OtdrRenderer.LabelRenderer) {
				ContentAlignment = ContentAlignment.MiddleLeft,
				FontFamily = this.detailsTablesHeaderFontFamily,
				FontSize = this.detailsTablesHeaderFontSize,
				FontStyle = fontStyle,
				Text = Resources.FIBER_SECTIONS_SUBTITLE,
				Padding = new Padding { Left = Renderer.ScaleX(6) }
			};
			Layers.Add(fiberSectionsDetailsTitleLayer);
		}

		private void CreateInformationLayers()
		{
			// ClearLayers nulls this field, so after a rebuild the early return only applies to
			// repeated calls within the same build.
			if (infoTableLayer != null)
				return;

			infoTableLayer = new InfoTableLayer(OtdrRenderer, eventDetailsData, fiberSectionDetailsData,
				this.detailsTablesHeaderFontFamily, this.detailsTablesHeaderFontSize, this.detailsTablesHeaderFontStyle);
		}

		private Models.DetailData[,] BuildDetailEventData()
		{
			// Returns null for a missing or empty event table. UpdateLayers only builds layers
			// when the table has entries.
			if (selectedTrace == null || selectedTrace.EventTable == null || selectedTrace.EventTable.Count == 0)
				return null;

			// Rows equal the number of physical events plus fiber sections, and row y matches
			// event table position y. For a table of event, section, event, this array fills rows
			// 0 and 2 and leaves row 1 null. The fiber array fills only row 1.
			var dataArray = new Models.DetailData[
				selectedTrace.EventTable.OfType<PhysicalEvent>().Count() +
				selectedTrace.EventTable.OfType<FiberSection>().Count(), 3];

			// With no span end event, the end is 0, so only events at position 0 can fall inside
			// the span.
			double spanEndPosition = selectedTrace.EventTable.SpanEndEvent == null ? 0 : selectedTrace.EventTable.SpanEndEvent.Position;

			for (int y = 0; y < selectedTrace.EventTable.Count; y++)
			{
				var physicalEvent = selectedTrace.EventTable[y] as PhysicalEvent;
				if (physicalEvent == null)
					continue;

				var currentEvent = physicalEvent;
				// The validator's state feeds the State of the reflectance and loss cells. The
				// position cell gets no state.
				PhysicalEventState eventState = thresholdsValidator.ValidatePhysicalEvent(currentEvent);

				// The span is inclusive at both ends for physical events, so an event exactly at
				// the span end counts.
				bool spanIncluded = currentEvent.Position >= 0 && currentEvent.Position <= spanEndPosition;

				// Reduce span depending on cutstart/end flags
				if (spanIncluded && selectedTrace != null && 
					(currentEvent.Status.HasFlag(EventStatus.SpanStart) || currentEvent.Status.HasFlag(EventStatus.SpanEnd)))
				{
					// An event flagged as span start or span end stays included only if the trace
					// includes that end. For example, a span-start event at 0 with
					// IncludeSpanStart false is excluded.
					spanIncluded = 
						(currentEvent.Status.HasFlag(EventStatus.SpanStart) && selectedTrace.IncludeSpanStart) 
						|| 
						(currentEvent.Status.HasFlag(EventStatus.SpanEnd) && selectedTrace.IncludeSpanEnd);
				}

				// Position
				var detailData1 = new Models.DetailData
				{
					OtdrEvent = currentEvent,
					FormattedValue = OtdrFormatter.CurrentFormatter.FormatDistance(currentEvent.Position),
					FormattedValueWithUnit = OtdrFormatter.CurrentFormatter.FormatDistance(currentEvent.Position, true),
					SpanIncluded = spanIncluded,
				};

				// Column 0 holds the position, column 1 the reflectance and column 2 the loss,
				// matching the header order above.
				dataArray[y, 0] = detailData1;

				// Reflectance
				string formattedValue1 = string.Empty;
				string formattedValueWithUnit1 = string.Empty;
				MeasureState state1 = MeasureState.None;

				// Reflective events show their own reflectance and flag it when the status marks
				// it as under-estimated. Event types other than reflections and splices keep empty
				// text and MeasureState.None.
				if (currentEvent.Type == EventType.Reflection)
				{
					formattedValue1 = OtdrFormatter.CurrentFormatter.FormatReflectance(currentEvent.Reflectance,
						(currentEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance);
					formattedValueWithUnit1 = OtdrFormatter.CurrentFormatter.FormatReflectance(currentEvent.Reflectance,
						(currentEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance, true);
					state1 = eventState.Reflectance;
				}
				else if (currentEvent.Type == EventType.NegativeSplice || currentEvent.Type == EventType.PositiveSplice)
				{
					// A splice with no sub-events keeps an empty reflectance cell and
					// MeasureState.None.
					if (currentEvent.SubEvents.Count > 0)
					{
						// Starting at double.MinValue means any real reflectance replaces it. The
						// check below uses this to tell whether any sub-event had a value.
						double maxReflectance = double.MinValue;
						SubEvent maxReflectanceSubEvent = null;

						// double.Equals treats NaN as equal to NaN, so this filter drops
						// sub-events that have no reflectance.
						foreach (var subEvent in currentEvent.SubEvents.Where(subEvent => !subEvent.Reflectance.Equals(double.NaN)))
						{
							maxReflectance = Math.Max(maxReflectance, subEvent.Reflectance);
							// On ties the later sub-event wins. For reflectances of -40, -35 and
							// -35, the maximum is -35 and the third sub-event is chosen.
							if (maxReflectance.Equals(subEvent.Reflectance))
								maxReflectanceSubEvent = subEvent;
						}

						if (maxReflectanceSubEvent != null && maxReflectance.CompareTo(double.MinValue) > 0)
						{
							formattedValue1 = OtdrFormatter.CurrentFormatter.FormatReflectance(maxReflectance,
								(maxReflectanceSubEvent.Status & EventStatus.UnderEstimatedReflectance) ==
								EventStatus.UnderEstimatedReflectance);
							formattedValueWithUnit1 = OtdrFormatter.CurrentFormatter.FormatReflectance(maxReflectance,
								(maxReflectanceSubEvent.Status & EventStatus.UnderEstimatedReflectance) ==
								EventStatus.UnderEstimatedReflectance, true);
						}

						// The state comes from validating the chosen sub-event against the parent
						// event.
						state1 = thresholdsValidator.ValidateSubEvent(currentEvent, maxReflectanceSubEvent).Reflectance;
					}
				}

				var detailData2 = new Models.DetailData
				{
					OtdrEvent = currentEvent,
					FormattedValue = formattedValue1,
					FormattedValueWithUnit = formattedValueWithUnit1,
					State = state1,
					SpanIncluded = spanIncluded
				};

				dataArray[y, 1] = detailData2;

				// Loss
				var detailData3 = new Models.DetailData
				{
					OtdrEvent = currentEvent,
					FormattedValue = OtdrFormatter.CurrentFormatter.FormatLoss(currentEvent.Loss),
					FormattedValueWithUnit = OtdrFormatter.CurrentFormatter.FormatLoss(currentEvent.Loss, true),
					State = eventState.Loss,
					SpanIncluded = spanIncluded
				};

				// Every physical-event row gets all three columns, so a row in this array is
				// either all set or all null.
				dataArray[y, 2] = detailData3;
			}
			return dataArray;
		}

		private Models.DetailData[,] BuildDetailFiberSectionData()
		{
			if (selectedTrace == null || selectedTrace.EventTable == null || selectedTrace.EventTable.Count == 0)
				return null;

			var dataArray = new Models.DetailData[
				selectedTrace.EventTable.OfType<PhysicalEvent>().Count() +
				selectedTrace.EventTable.OfType<FiberSection>().Count(), 3];

			double spanEndPosition = selectedTrace.EventTable.SpanEndEvent == null ? 0 : selectedTrace.EventTable.SpanEndEvent.Position;

			for (int y = 0; y < selectedTrace.EventTable.Count; y++)
			{
				var fiberSection = selectedTrace.EventTable[y] as FiberSection;
				if (fiberSection == null)
					continue;

				var currentEvent = fiberSection;
				FiberSectionState eventState = thresholdsValidator.ValidateFiberSection(currentEvent);

				// Fiber sections use a strict upper bound, so a section starting exactly at the
				// span end is excluded.
				bool spanIncluded = currentEvent.Position >= 0 && currentEvent.Position < spanEndPosition;

				var detailData1 = new Models.DetailData
				{
					OtdrEvent = currentEvent,
					FormattedValue = OtdrFormatter.CurrentFormatter.FormatDistance(currentEvent.Length),
					FormattedValueWithUnit =
						OtdrFormatter.CurrentFormatter.FormatDistance(currentEvent.Length, true),
					SpanIncluded = spanIncluded
				};

				// Column 0 holds the section length, not its position.
				dataArray[y, 0] = detailData1;

				var detailData2 = new Models.DetailData
				{
					OtdrEvent = currentEvent,
					FormattedValue = OtdrFormatter.CurrentFormatter.FormatAttenuation(currentEvent.Attenuation),
					FormattedValueWithUnit =
						OtdrFormatter.CurrentFormatter.FormatAttenuation(currentEvent.Attenuation, true),
					State = eventState.Attenuation,
					SpanIncluded = spanIncluded
				};

				// Only the attenuation cell gets a threshold state. The length and loss cells keep
				// the default.
				dataArray[y, 1] = detailData2;

				var detailData3 = new Models.DetailData
				{
					OtdrEvent = currentEvent,
					FormattedValue = OtdrFormatter.CurrentFormatter.FormatLoss(currentEvent.Loss),
					FormattedValueWithUnit = OtdrFormatter.CurrentFormatter.FormatLoss(currentEvent.Loss, true),
					SpanIncluded = spanIncluded
				};

				dataArray[y, 2] = detailData3;
			}
			return dataArray;
		}

		private void controlLayer_LayerHit(object sender, EventArgs<Point> e)
		{
			// Set by MouseUp around its own hit test, so the release after a drag never scrolls
			// the strip.
			if (ignoreControlLayerHit)
				return;

			// The exact type check rejects subclasses of ControlLayer as well as null senders.
			if (sender == null || sender.GetType() != typeof(ControlLayer))
				return;

			var controlLayer = sender as ControlLayer;
			// Control layers exist only together with the strip, so the strip is not null here.
			// Each hit moves it by one element in the button's direction.
			if (controlLayer != null) otdrMeasurementLayer.ScrollOneElement(controlLayer.ControlDirection);
		}

		private void otdrMeasurementLayer_Scrolling(object sender, ScrollEventArgs e)
		{
			// The tables scroll with the same direction and duration as the strip, so their
			// columns stay aligned under it.
			if (eventsDetailsTableLayer != null)
				eventsDetailsTableLayer.Scroll(e.Direction, e.Duration);

			if (fiberSectionsDetailsTableLayer != null)
				fiberSectionsDetailsTableLayer.Scroll(e.Direction, e.Duration);
		}

		private void detailsTableLayer_RequestDrag(object sender, DragEventArgs e)
		{
			// A drag started in any table moves the strip by the same direction and distance.
			if (otdrMeasurementLayer != null)
				otdrMeasurementLayer.Drag(e.Direction, e.Distance);
		}

		private void ShowControlLayers()
		{
			if (otdrMeasurementLayer == null || leftControlLayer == null || rightControlLayer == null)
				return;

			// Position is a flag set, and the checks below run from the most specific case to the
			// least.
			Position position = otdrMeasurementLayer.RelativeScrollPosition;

			// Middle shows both arrows and takes precedence over First and Last.
			if ((position & Position.Middle) == Position.Middle)
			{
				leftControlLayer.Visible = true;
				rightControlLayer.Visible = true;
				return;
			}

			// When the strip is both at its first and last position, everything fits, so both
			// arrows are hidden.
			if ((position & Position.First) == Position.First && (position & Position.Last) == Position.Last)
			{
				leftControlLayer.Visible = false;
				rightControlLayer.Visible = false;
				return;
			}

			// At the start only the right arrow is shown, and at the end only the left one. With
			// no flag set, visibility is left unchanged.
			if ((position & Position.First) == Position.First)
			{
				leftControlLayer.Visible = false;
				rightControlLayer.Visible = true;
				return;
			}

			if ((position & Position.Last) == Position.Last)
			{
				leftControlLayer.Visible = true;
				rightControlLayer.Visible = false;
				return;
			}
		}

		private void SetViewMode(ViewMode view)
		{
			// Each mode method rebuilds the grid and then calls its layout method. An unknown
			// value changes nothing except the dirty mark.
			switch (view)
			{
				case ViewMode.Full:
					SetFullViewMode();
					break;
				case ViewMode.Split:
					SetSplitViewMode();
					break;
				case ViewMode.Condensed:
					SetCondensedViewMode();
					break;
			}

			// Marking the canvas dirty makes the next render redraw it with the new grid.
			if (canvas != null)
				canvas.Dirty = true;
		}

		private void SetViewModeLayout(ViewMode view)
		{
			// Places the existing layers without touching the grid. UpdateLayers uses this after a
			// rebuild.
			switch (view)
			{
				case ViewMode.Full:
					SetFullViewModeLayout();
					break;
				case ViewMode.Split:
					SetSplitViewModeLayout();
					break;
				case ViewMode.Condensed:
					SetCondensedViewModeLayout();
					break;
			}
		}

		private void SetFullViewMode()
		{
			// Columns are a fixed label column of 124, a percent column for the strip, and a fixed
			// column of 30, all scaled. The first column width is repeated in the tables below so
			// their data lines up with the strip.
			ColumnCount = 3;
			ColumnStyles.Clear();
			ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(124)));
			ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Percent, 0));
			ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(30)));
			// With fiber sections there are seven rows: filler, events title, events table, strip,
			// fiber title, fiber table, filler. Without them the last three collapse into one
			// filler row.
			RowCount = FiberSectionEnable ? 7 : 5;
			RowStyles.Clear();
			RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Percent, 0));
			RowStyles.Add(1, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(24)));
			RowStyles.Add(2, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(60)));
			RowStyles.Add(3, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(100)));
			if (FiberSectionEnable)
			{
				RowStyles.Add(4, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(24)));
				RowStyles.Add(5, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(60)));
				RowStyles.Add(6, new TableLayoutRowStyle(LayoutSizeMode.Percent, 0));
			}
			else
				RowStyles.Add(4, new TableLayoutRowStyle(LayoutSizeMode.Percent, 0));

			// Recorded before the layout runs, because UpdateDetailsTablesColumnsWidth reads
			// viewMode.
			viewMode = ViewMode.Full;

			SetFullViewModeLayout();
		}

		private void SetFullViewModeLayout()
		{
			if (eventsDetailsTableLayer != null)
			{
				if (eventsDetailsTitleLayer != null)
				{
					eventsDetailsTitleLayer.LayoutParameters.Clear();
					// The first two arguments are row and column, as the strip's row 3 cells 0 to
					// 2 show. The events title goes in row 1 and its table in row 2.
					eventsDetailsTitleLayer.LayoutParameters.Add(new TableLayoutParameters(1, 0, 1, 3));
					eventsDetailsTitleLayer.Visible = true;
				}

				eventsDetailsTableLayer.LayoutParameters.Clear();
				eventsDetailsTableLayer.LayoutParameters.Add(new TableLayoutParameters(2, 0, 0, ColumnCount)
				{ Alignment = ContentAlignment.BottomLeft, AdoptCellWidth = true });
				// Matches grid column 0, so the table's data columns start where the strip starts.
				eventsDetailsTableLayer.ColumnStyles[0].Width = Renderer.ScaleX(124);
				eventsDetailsTableLayer.Visible = true;
				if (!Layers.Contains(eventsDetailsTableLayer))
					Layers.Add(eventsDetailsTableLayer);
			}

			if (leftControlLayer != null)
			{
				leftControlLayer.LayoutParameters.Clear();
				// Buttons flank the strip in row 3, with the left one in the label column and the
				// right one in the 30-wide column.
				leftControlLayer.LayoutParameters.Add(new TableLayoutParameters(3, 0));
			}

			if (otdrMeasurementLayer != null)
			{
				otdrMeasurementLayer.LayoutParameters.Clear();
				otdrMeasurementLayer.LayoutParameters.Add(new TableLayoutParameters(3, 1));
				otdrMeasurementLayer.UseSmallImages = false;
			}

			if (rightControlLayer != null)
			{
				rightControlLayer.LayoutParameters.Clear();
				rightControlLayer.LayoutParameters.Add(new TableLayoutParameters(3, 2));
			}

			if (fiberSectionsDetailsTableLayer != null)
			{
				if (FiberSectionEnable)
				{
					if (fiberSectionsDetailsTitleLayer != null)
					{
						fiberSectionsDetailsTitleLayer.LayoutParameters.Clear();
						fiberSectionsDetailsTitleLayer.LayoutParameters.Add(new TableLayoutParameters(4, 0, 1, 3));
						fiberSectionsDetailsTitleLayer.Visible = true;
						if (!Layers.Contains(fiberSectionsDetailsTitleLayer))
							Layers.Add(fiberSectionsDetailsTitleLayer);
					}

					fiberSectionsDetailsTableLayer.LayoutParameters.Clear();
					fiberSectionsDetailsTableLayer.LayoutParameters.Add(new TableLayoutParameters(5, 0, 0, ColumnCount)
					{ AdoptCellWidth = true });
					fiberSectionsDetailsTableLayer.ColumnStyles[0].Width = Renderer.ScaleX(124);
					// Always true in this branch.
					fiberSectionsDetailsTableLayer.Visible = fiberSectionEnable;
					if (!Layers.Contains(fiberSectionsDetailsTableLayer))
						Layers.Add(fiberSectionsDetailsTableLayer);
				}
				else
				{
					// With fiber sections off, the fiber table stays attached but hidden and
					// without a cell.
					if (fiberSectionsDetailsTitleLayer != null)
						fiberSectionsDetailsTitleLayer.Visible = false;

					if (fiberSectionsDetailsTableLayer != null)
					{
						fiberSectionsDetailsTableLayer.LayoutParameters.Clear();
						fiberSectionsDetailsTableLayer.Visible = false;
					}
				}
			}

			// Full mode detaches the split and info tables, so neither is drawn or hit-tested.
			if (splitDetailsTableLayer != null)
				Layers.Remove(splitDetailsTableLayer);

			if (infoTableLayer != null)
				Layers.Remove(infoTableLayer);

			UpdateDetailsTablesColumnsWidth();
		}

		private void SetSplitViewMode()
		{
			ColumnCount = 3;
			ColumnStyles.Clear();
			// Without fiber sections there are no tab buttons, so the label column is 140 minus
			// the tab button width. For example, a 16-wide button gives ScaleX(124).
			ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed,
				FiberSectionEnable
					? Renderer.ScaleX(124)
					: Renderer.ScaleX(140 - SplitDetailsTableTabButtonLayer.SPLIT_DETAILS_TABLE_TAB_BUTTON_SIZE.Width)));
			ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Percent, 0));
			ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(30)));
			RowCount = 3;
			RowStyles.Clear();
			// Rows are the strip (80), a title (18) and a table (60), all scaled.
			RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(80)));
			RowStyles.Add(1, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(18)));
			RowStyles.Add(2, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(60)));

			viewMode = ViewMode.Split;

			SetSplitViewModeLayout();
		}

		private void SetSplitViewModeLayout()
		{
			if (leftControlLayer != null)
			{
				leftControlLayer.LayoutParameters.Clear();
				leftControlLayer.LayoutParameters.Add(new TableLayoutParameters(0, 0));
			}

			if (otdrMeasurementLayer != null)
			{
				otdrMeasurementLayer.LayoutParameters.Clear();
				otdrMeasurementLayer.LayoutParameters.Add(new TableLayoutParameters(0, 1));
				otdrMeasurementLayer.UseSmallImages = false;
			}

			if (rightControlLayer != null)
			{
				rightControlLayer.LayoutParameters.Clear();
				rightControlLayer.LayoutParameters.Add(new TableLayoutParameters(0, 2));
			}

			// The fiber table is never a direct child in Split mode. With fiber sections on it is
			// reached only through the split table.
			if (fiberSectionsDetailsTableLayer != null && Layers.Contains(fiberSectionsDetailsTableLayer))
				Layers.Remove(fiberSectionsDetailsTableLayer);

			// With fiber sections on, the events table moves into the split table, and the split
			// table takes row 2.
			if (FiberSectionEnable)
			{
				if (eventsDetailsTableLayer != null && Layers.Contains(eventsDetailsTableLayer))
					Layers.Remove(eventsDetailsTableLayer);

				if (splitDetailsTableLayer != null)
				{
					if (eventsDetailsTableLayer != null &&
					    !splitDetailsTableLayer.Layers.Contains(eventsDetailsTableLayer))
						splitDetailsTableLayer.Layers.Add(eventsDetailsTableLayer);
					splitDetailsTableLayer.LayoutParameters.Clear();
					splitDetailsTableLayer.LayoutParameters.Add(new TableLayoutParameters(2, 0, 0, ColumnCount)
					{ AdoptCellWidth = true });
					// Lets the split table arrange the tables it now holds before it is shown.
					splitDetailsTableLayer.LayoutDetailsTables();
					splitDetailsTableLayer.Visible = true;
					if (!Layers.Contains(splitDetailsTableLayer))
						Layers.Add(splitDetailsTableLayer);
				}
			}
			else
			{
				if (eventsDetailsTableLayer != null)
				{
					// Without fiber sections the events table is taken back from the split table
					// and placed directly in row 2.
					if (splitDetailsTableLayer != null && splitDetailsTableLayer.Layers.Contains(eventsDetailsTableLayer))
						splitDetailsTableLayer.Layers.Remove(eventsDetailsTableLayer);

					eventsDetailsTableLayer.LayoutParameters.Clear();
					eventsDetailsTableLayer.LayoutParameters.Add(new TableLayoutParameters(2, 0, 0, ColumnCount)
					{ AdoptCellWidth = true });
					// Uses the same reduced width as grid column 0, so the table stays aligned
					// with the strip.
					eventsDetailsTableLayer.ColumnStyles[0].Width =
						Renderer.ScaleX(140 - SplitDetailsTableTabButtonLayer.SPLIT_DETAILS_TABLE_TAB_BUTTON_SIZE.Width);
					eventsDetailsTableLayer.Visible = true;
					if (!Layers.Contains(eventsDetailsTableLayer))
						Layers.Add(eventsDetailsTableLayer);
				}

				// The split table is hidden only if it is already attached, and it stays attached.
				if (splitDetailsTableLayer != null && Layers.Contains(splitDetailsTableLayer))
				{
					splitDetailsTableLayer.LayoutParameters.Clear();
					splitDetailsTableLayer.Visible = false;
				}
			}

			// Runs after the table visibility above is settled, because the title choice reads it.
			SetSplitViewModeDetailsTitle();

			if (infoTableLayer != null)
				Layers.Remove(infoTableLayer);

			UpdateDetailsTablesColumnsWidth();
		}

		private void SetSplitViewModeDetailsTitle()
		{
			// Both tables must exist, even though only the visible one gets a title.
			if (eventsDetailsTableLayer == null || fiberSectionsDetailsTableLayer == null)
				return;

			// The events title wins when the events table is visible, and the fiber title is
			// hidden and removed from its cell.
			if (eventsDetailsTableLayer.Visible && eventsDetailsTitleLayer != null)
			{
				eventsDetailsTitleLayer.LayoutParameters.Clear();
				eventsDetailsTitleLayer.LayoutParameters.Add(new TableLayoutParameters(1, 0, 1, 3));
				eventsDetailsTitleLayer.Visible = true;
				if (fiberSectionsDetailsTitleLayer != null)
				{
					fiberSectionsDetailsTitleLayer.LayoutParameters.Clear();
					fiberSectionsDetailsTitleLayer.Visible = false;
				}
			}
			else if (fiberSectionsDetailsTableLayer.Visible && fiberSectionsDetailsTitleLayer != null)
			{
				fiberSectionsDetailsTitleLayer.LayoutParameters.Clear();
				fiberSectionsDetailsTitleLayer.LayoutParameters.Add(new TableLayoutParameters(1, 0, 1, 3));
				fiberSectionsDetailsTitleLayer.Visible = true;
				if (eventsDetailsTitleLayer != null)
				{
					eventsDetailsTitleLayer.LayoutParameters.Clear();
					eventsDetailsTitleLayer.Visible = false;
				}
			}
		}

		private void SetCondensedViewMode()
		{
			// Columns are the info table (239), a button (30), the strip and a button (30), in one
			// row of height 55, all scaled.
			ColumnCount = 4;
			ColumnStyles.Clear();
			ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(239)));
			ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(30)));
			ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Percent, 0));
			ColumnStyles.Add(3, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(30)));
			RowCount = 1;
			RowStyles.Clear();
			RowStyles.Add(0, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(55)));

			viewMode = ViewMode.Condensed;

			SetCondensedViewModeLayout();
		}

		private void SetCondensedViewModeLayout()
		{
			// Condensed is the only mode that attaches the info table, in the first cell.
			if (infoTableLayer != null)
			{
				infoTableLayer.LayoutParameters.Clear();
				infoTableLayer.LayoutParameters.Add(new TableLayoutParameters(0, 0));

				if (!Layers.Contains(infoTableLayer))
					Layers.Add(infoTableLayer);
			}

			if (leftControlLayer != null)
			{
				leftControlLayer.LayoutParameters.Clear();
				leftControlLayer.LayoutParameters.Add(new TableLayoutParameters(0, 1));
			}

			if (otdrMeasurementLayer != null)
			{
				otdrMeasurementLayer.LayoutParameters.Clear();
				otdrMeasurementLayer.LayoutParameters.Add(new TableLayoutParameters(0, 2));
				// Condensed uses small event images, which is why a change to or from it resizes
				// the strip.
				otdrMeasurementLayer.UseSmallImages = true;
			}

			if (rightControlLayer != null)
			{
				rightControlLayer.LayoutParameters.Clear();
				rightControlLayer.LayoutParameters.Add(new TableLayoutParameters(0, 3));
			}

			// The tables stay attached but are hidden and given no cell.
			if (eventsDetailsTableLayer != null)
			{
				eventsDetailsTableLayer.LayoutParameters.Clear();
				eventsDetailsTableLayer.Visible = false;
				if (!Layers.Contains(eventsDetailsTableLayer))
					Layers.Add(eventsDetailsTableLayer);
			}

			if (fiberSectionsDetailsTableLayer != null)
			{
				fiberSectionsDetailsTableLayer.LayoutParameters.Clear();
				fiberSectionsDetailsTableLayer.Visible = false;
				if (!Layers.Contains(fiberSectionsDetailsTableLayer))
					Layers.Add(fiberSectionsDetailsTableLayer);
			}

			// The split table is hidden but not removed, so it stays attached if Split mode had
			// added it.
			if (splitDetailsTableLayer != null)
			{
				splitDetailsTableLayer.LayoutParameters.Clear();
				splitDetailsTableLayer.Visible = false;
			}

			if (eventsDetailsTitleLayer != null)
			{
				eventsDetailsTitleLayer.LayoutParameters.Clear();
				eventsDetailsTitleLayer.Visible = false;
			}

			if (fiberSectionsDetailsTitleLayer != null)
			{
				fiberSectionsDetailsTitleLayer.LayoutParameters.Clear();
				fiberSectionsDetailsTitleLayer.Visible = false;
			}
		}

		private void UpdateDetailsTablesColumnsWidth()
		{
			if (otdrMeasurementLayer == null)
				return;

			// Event columns take the width of one event image, small in Condensed mode and large
			// otherwise.
			int pointColumnWidth = viewMode == ViewMode.Condensed
				? OtdrRenderer.MeasurementRenderer.EventSmallSize.Width
				: OtdrRenderer.MeasurementRenderer.EventLargeSize.Width;
			// The second column also takes a fiber section image width when sections are shown,
			// and 0 otherwise.
			int secondColumnWithExtra = FiberSectionEnable ? viewMode == ViewMode.Condensed
				                                                 ? OtdrRenderer.MeasurementRenderer.
					                                                   FiberSectionSmallSize.Width
				                                                 : OtdrRenderer.MeasurementRenderer.
					                                                   FiberSectionLargeSize.Width : 0;

			if (eventsDetailsTableLayer != null)
				eventsDetailsTableLayer.SetDataColumnsWidth(pointColumnWidth, secondColumnWithExtra, 0);

			// The fiber table shifts 20 scaled units from its first column to its second. For
			// example, event width 40 and section width 60 give (40, 60) for events and (20, 80)
			// for fiber sections, with the same total.
			if (fiberSectionsDetailsTableLayer != null)
				fiberSectionsDetailsTableLayer.SetDataColumnsWidth(pointColumnWidth - Renderer.ScaleX(20),
					secondColumnWithExtra + Renderer.ScaleX(20), Renderer.ScaleX(10));
		}

		private void otdrMeasurementLayer_PhysicalEventHit(object sender, EventArgs<PhysicalEvent> e)
		{
			// Ignores empty args and hits that arrive after ClearLayers has dropped the strip.
			if (e == null || otdrMeasurementLayer == null)
				return;

			OnPhysicalEventSelected(e);
		}

		private void otdrMeasurementLayer_FiberSectionHit(object sender, EventArgs<FiberSection> e)
		{
			if (e == null || otdrMeasurementLayer == null)
				return;

			OnFiberSectionSelected(e);
		}

		private void splitDetailsTableLayer_TabSelected(object sender, EventArgs<SplitDetailsTableTabButtonLayer.ImageToDisplay> e)
		{
			// Remembered so that Flatten and the next split table can restore it, then the title
			// is switched to match the visible table.
			splitTableSelectedTab = e.Value;
			SetSplitViewModeDetailsTitle();
		}

		#endregion Private Methods
	}
}
