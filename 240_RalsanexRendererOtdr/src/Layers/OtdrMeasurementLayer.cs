/*
 * Builds a horizontal strip of child layers from an OTDR trace's event table, one
 * FiberSectionLayer per fiber section and one EventLayer per physical event, and handles
 * selecting, scrolling and dragging that strip. Selection clears every child's Selected flag,
 * marks one layer, scrolls it into view and raises PhysicalEventHit or FiberSectionHit. Movement
 * is done by adding Transform2DAnimation objects that shift all layers at once: Scroll splits a
 * distance into a multi-frame animation plus a one-frame remainder, while pointer drags from
 * OnLayerHit go through Drag, which clamps the shift so the edge layer stops at the padded canvas
 * edge. Flatten runs deferred work once no animation is pending, either a two-frame countdown that
 * scrolls to the selected event or a pass that closes empty space on the right. The selected
 * layer, the running scroll animation, the locked list of pending drag animations and the
 * ensureScrolledToElement flag are shared by these paths.
 */
namespace Ralsanex.Renderer.Otdr.Layers
{
	using Ralsanex.Otdr;
	using Ralsanex.Otdr.Threshold;
	using Ralsanex.Renderer.Animation;
	using Ralsanex.Renderer.Canvas;
	using Ralsanex.Renderer.Layers;
	using Ralsanex.Renderer.Layouts;
	using Ralsanex.Renderer.Layouts.LayoutParameters;
	using Ralsanex.Renderer.Layouts.LinearLayout;
	using Ralsanex.Renderer.Otdr.EventArgs;
	using Ralsanex.Renderer.Otdr.Interfaces;
	using Ralsanex.Renderer.Otdr.Models;
	using Ralsanex.Renderer.Otdr.Properties;
	using Ralsanex.Renderer.Outlines;
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

	/// <summary>
	/// OtdrMeasurementLayer class.
	/// <para>Renders Otdr events.</para>
	/// </summary>
	public class OtdrMeasurementLayer : LinearLayout
	{
		#region Constants

		/// <summary>
		/// Default frame count for Scroll when the caller passes no positive override; the distance
		/// is divided over this many frames.
		/// </summary>
		private const int ScrollAnimationDuration = 10;

		#endregion

		#region Fields.

		/// <summary>
		/// Measurement whose SinglePulseTraces feed the macro-bending lookup done for each physical
		/// event in UpdateLayers.
		/// </summary>
		private readonly OtdrData measure;
		private readonly IOtdrRenderer otdrRenderer;
		/// <summary>
		/// The one multi-frame scroll in progress, or null. While set, non-priority Scroll requests
		/// are dropped; the completion handler sets it back to null.
		/// </summary>
		private Transform2DAnimation scrollAnimation;
		/// <summary>
		/// One-frame drag animations that have not completed yet. Drag sums their X shifts as
		/// pending movement so repeated drags do not overshoot the edge; entries are removed in
		/// dragAnimation_AnimationCompleted, and every access takes dragAnimationsLockObject.
		/// </summary>
		private readonly List<Transform2DAnimation> dragAnimations = new List<Transform2DAnimation>();
		private readonly object dragAnimationsLockObject = new object();
		private bool dragging;
		/// <summary>
		/// Point.Empty means no earlier pointer position, so the next hit only records a point and
		/// does not move anything.
		/// </summary>
		private Point lastDragPoint;
		/// <summary>
		/// True while the pointer has moved less than the drag start tolerance since the anchor
		/// point, before Dragged is set.
		/// </summary>
		private bool dragToleranceWait;
		private readonly ThresholdsValidator thresholdsValidator;
		/// <summary>
		/// Layer that SelectedEvent and the previous/next navigation start from. UpdateLayers sets
		/// it to the first event layer, and it becomes null when a fiber section is selected while
		/// sections are disabled.
		/// </summary>
		private Layer selectedLayer;
		private bool fiberSectionEnable;

		/// <summary>
		/// Countdown read by Flatten: 2 means wait one more idle frame, 1 means scroll to the
		/// selected event now, 0 means nothing is pending.
		/// </summary>
		private int ensureSelectedEventVisibleCounter;
		/// <summary>
		/// Set whenever Scroll starts an animation; if still set when the main scroll animation
		/// completes, the completion handler scrolls to the selected event again. ScrollOneElement
		/// and Flatten clear it so that no such follow-up happens.
		/// </summary>
		private bool ensureScrolledToElement;

		#endregion

		#region Events.

		public event EventHandler<ScrollEventArgs> Scrolling;
		public event EventHandler<Ralsanex.Renderer.EventArgs.EventArgs<PhysicalEvent>> PhysicalEventHit;
		public event EventHandler<Ralsanex.Renderer.EventArgs.EventArgs<FiberSection>> FiberSectionHit;

		#endregion

		#region Constructors.

		/// <summary>
		/// OtdrMeasurementLayer constructor.
		/// </summary>
		/// <param name="measure">An OtdrData object.</param>
		/// <param name="trace">A SinglePulseTrace object.</param>
		/// <param name="renderer">An IOtdrRenderer object.</param>
		/// <param name="thresholdsValidator">A ThresholdsValidator object.</param>
		/// <param name="fiberSectionEnable">true to enable the FiberSection, false to disable it.</param>
		public OtdrMeasurementLayer(OtdrData measure, SinglePulseTrace trace, IOtdrRenderer renderer, ThresholdsValidator thresholdsValidator, bool fiberSectionEnable)
			: base(renderer.MeasurementRenderer)
		{
			this.measure = measure;
			this.thresholdsValidator = thresholdsValidator;
			this.otdrRenderer = renderer;

			Alignment = LinearLayoutAlignment.Center;
			// Minimum size is given in unscaled units and converted through the renderer.
			MinimumSize = Renderer.Scale(new Size(400, 100));

			this.fiberSectionEnable = fiberSectionEnable;
			
			this.ensureSelectedEventVisibleCounter = 0;

			// With no measurement, no trace or no single-pulse traces, the strip stays empty and
			// selectedLayer stays null.
			if(this.measure != null && trace != null && this.measure.SinglePulseTraces.Count > 0)
			{
				this.UpdateLayers(trace);
			}
		}

		#endregion

		#region PublicProperties.

		/// <summary>
		/// Returns the PhysicalEvent or FiberSection of the selected layer; null when nothing is
		/// selected or the selected layer is of any other type.
		/// </summary>
		public Event SelectedEvent
		{
			get
			{
				if(this.selectedLayer != null)
				{
					EventLayer eventLayer = this.selectedLayer as EventLayer;
					if(eventLayer != null)
					{
						return eventLayer.PhysicalEvent;
					}
					FiberSectionLayer fiberSectionLayer = this.selectedLayer as FiberSectionLayer;
					if(fiberSectionLayer != null)
					{
						return fiberSectionLayer.FiberSection;
					}
				}
				return null;
			}
		}

		#endregion

		#region PublicMethods.

		/// <summary>
		/// Public form never targets fiber section layers, so only event layers are scrolled into
		/// view.
		/// </summary>
		public void ScrollOneElement(ControlDirection direction)
		{
			this.ScrollOneElement(direction, false);
		}
		
		public void ScrollFirstEvent()
		{
			if(this.Layers == null || this.Layers.Count == 0)
			{
				return;
			}
			this.SelectLayer(this.Layers.First());
		}

		public void ScrollLastEvent()
		{
			if(this.Layers == null || this.Layers.Count == 0)
			{
				return;
			}
			this.SelectLayer(this.Layers.Last());
		}

		public void ScrollPreviousEvent()
		{
			if(this.Layers == null || this.Layers.Count == 0)
			{
				return;
			}
			
			// IndexOf returns -1 when selectedLayer is null or not in the list, which gives -2 and
			// selects the first layer. Example with layers [E0,F1,E2,F3,E4] and E4 selected: index
			// 3; with sections disabled it steps once more to 2, so E2 is chosen and the hidden
			// section is skipped.
			int selectedLayerIndex = Layers.IndexOf(this.selectedLayer) - 1;
			Layer layerToSelect;
			if(selectedLayerIndex <= 0)
			{
				layerToSelect = this.Layers.First();
			}
			else
			{
				if(this.selectedLayer.GetType() == typeof(EventLayer) && !this.fiberSectionEnable)
				{
					--selectedLayerIndex;
				}
				layerToSelect = this.Layers.ElementAt(selectedLayerIndex);
			}

			if(layerToSelect == null)
			{
				return;
			}
			
			this.SelectLayer(layerToSelect);
			// Keeps selectedLayer on the chosen layer even in the case where SelectFiberSection
			// has set it to null because sections are disabled.
			selectedLayer = layerToSelect;
		}

		public void ScrollNextEvent()
		{
			// Unlike ScrollPreviousEvent, nothing happens when no layer is selected.
			if(this.Layers == null || this.selectedLayer == null)
			{
				return;
			}

			// Example with [E0,F1,E2] and E0 selected: index 1, and with sections disabled it
			// becomes 2, so E2 is chosen. With E2 selected the index is 3, past the end, so the
			// last layer is reselected. The bound check below covers the case where the extra step
			// passes the end.
			int selectedLayerIndex = Layers.IndexOf(this.selectedLayer) + 1;
			Layer layerToSelect = null;
			if(selectedLayerIndex >= Layers.Count)
			{
				layerToSelect = this.Layers.Last();
			}
			else
			{
				if(this.selectedLayer.GetType() == typeof(EventLayer) && !this.fiberSectionEnable)
				{
					++selectedLayerIndex;
				}
				if(selectedLayerIndex < Layers.Count)
				{
					layerToSelect = this.Layers.ElementAt(selectedLayerIndex);
				}
			}

			if(layerToSelect == null)
			{
				return;
			}
			
			this.SelectLayer(layerToSelect);
			selectedLayer = layerToSelect;
		}

		public bool Dragging
		{
			get
			{
				return this.dragging;
			}
			set
			{
				// Any change of state starts a new gesture: Dragged, the anchor point and the
				// tolerance wait are all reset.
				if(value != this.dragging)
				{
					this.dragging = value;
					this.Dragged = false;
					this.lastDragPoint = Point.Empty;
					this.dragToleranceWait = false;
				}
			}
		}

		/// <summary>
		/// Moves the strip by a one-frame animation. Example: edge distance -30 (30 pixels hidden),
		/// distance 20, pending same-direction drags 15; 20+15 exceeds 30, so distance becomes 15.
		/// If the pending drags alone exceed the room, the result is negative and nothing is added.
		/// </summary>
		public void Drag(ControlDirection direction, int distance)
		{
			int edgeLayerToEdgeDistance = this.GetEdgeLayerToEdgeDistance(direction);
			
			// No overlap with canvas.
			if(edgeLayerToEdgeDistance >= 0)
			{
				// A non-negative edge distance means the edge layer already sits at or inside the
				// padded edge, so there is no room to move this way.
				return;
			}

			int pendingDistance = 0;
			lock(dragAnimationsLockObject)
			{
				foreach(Transform2DAnimation item in this.dragAnimations)
				{
					if(direction == ControlDirection.Right && item.Direction.X > 0)
					{
						pendingDistance += (int)item.Direction.X;
					}
					else if(direction == ControlDirection.Left && item.Direction.X < 0)
					{
						pendingDistance += -(int)item.Direction.X;
					}
				}
			}

			distance = Math.Abs(distance);
			edgeLayerToEdgeDistance = Math.Abs(edgeLayerToEdgeDistance);
			if(distance + pendingDistance > edgeLayerToEdgeDistance)
			{
				distance = edgeLayerToEdgeDistance - pendingDistance;
			}

			if(distance < 0)
			{
				return;
			}

			if(direction == ControlDirection.Left)
			{
				distance = -distance;
			}

			Vector scrollDistance = new Vector(distance, 0);

			// Duration of 1 applies the whole shift in a single frame. The animation goes into
			// dragAnimations so later drags count it as pending, and into Animations so it runs.
			Transform2DAnimation dragAnimation = new Transform2DAnimation(this.Layers, scrollDistance, 1);
			dragAnimation.Completed += this.dragAnimation_AnimationCompleted;
			lock(dragAnimationsLockObject)
			{
				this.dragAnimations.Add(dragAnimation);
			}
			this.Animations.Add(dragAnimation);

			this.OnScrolling(new ScrollEventArgs(dragAnimation.Direction, 1));
		}

		public bool Dragged
		{
			get;
			private set;
		}

		/// <summary>
		/// Setting true loads the countdown with 2 and marks the canvas dirty so Flatten runs. The
		/// scroll to the selected event then happens on the second idle frame after animations
		/// stop. Setting false cancels any pending countdown.
		/// </summary>
		public bool EnsureSelectedEventVisible
		{
			get
			{
				return this.ensureSelectedEventVisibleCounter > 0;
			}
			set
			{
				int newCounter = value ? 2 : 0;
				if(newCounter != this.ensureSelectedEventVisibleCounter)
				{
					this.ensureSelectedEventVisibleCounter = newCounter;
					if(this.canvas != null && this.ensureSelectedEventVisibleCounter > 0)
					{
						this.canvas.Dirty = true;
					}
				}
			}
		}

		/// <summary>
		/// Flags combine: First when the first layer reaches the left padding, Last when the last
		/// layer's right edge is inside the right padding, and both when the whole strip fits.
		/// Middle stays when neither holds, including when there are no layers or no Canvas2D,
		/// because the edge distance is then -1.
		/// </summary>
		public Position RelativeScrollPosition
		{
			get
			{
				Position result = Position.Middle;
				if(this.IsScrolledToEdgeLayer(ControlDirection.Right))
				{
					result &= ~Position.Middle;
					result |= Position.First;
				}
				if(this.IsScrolledToEdgeLayer(ControlDirection.Left))
				{
					result &= ~Position.Middle;
					result |= Position.Last;
				}
				return result;
			}
		}

		public bool UseSmallImages
		{
			get
			{
				return this.otdrRenderer.MeasurementRenderer.UseSmallImages;
			}
			set
			{
				if(this.otdrRenderer == null || this.otdrRenderer.MeasurementRenderer == null)
				{
					return;
				}

				this.otdrRenderer.MeasurementRenderer.UseSmallImages = value;
			}
		}

		/// <summary>
		/// Enabling only changes flags on the existing layers; the layers are not rebuilt.
		/// </summary>
		public void ShowFiberSection()
		{
			this.FiberSectionEnable(true);
		}

		public void HideFiberSection()
		{
			this.FiberSectionEnable(false);
		}

		/// <summary>
		/// Only layers whose exact type is EventLayer or FiberSectionLayer are resized; other layer
		/// types are left alone.
		/// </summary>
		public void ResizeLayers()
		{
			foreach(Layer layer in this.Layers)
			{
				if(layer.GetType() == typeof(EventLayer))
				{
					EventLayer eventLayer = layer as EventLayer;
					if(eventLayer != null)
					{
						eventLayer.ResizeLayer();
					}
				}
				else if(layer.GetType() == typeof(FiberSectionLayer))
				{
					FiberSectionLayer fiberSectionLayer = layer as FiberSectionLayer;
					if(fiberSectionLayer != null)
					{
						fiberSectionLayer.ResizeLayer();
					}
				}
			}
		}

		/// <summary>
		/// Returns the label given in UpdateLayers, for example a number or "×", or an empty string
		/// when no event layer holds this event.
		/// </summary>
		public string GetPhysicalEventNumber(PhysicalEvent physicalEvent)
		{
			foreach(EventLayer eventLayer in this.Layers.OfType<EventLayer>())
			{
				if(eventLayer.PhysicalEvent == physicalEvent)
				{
					return eventLayer.PositionText;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Bitmap width is the sum of all current layer image widths and height is fixed at 80.
		/// Each event or enabled fiber section crop is centred vertically, and xSpan advances by
		/// every layer's image width even when a disabled section is not drawn, so crops line up
		/// with the strip layout. The caller owns and must dispose the returned bitmap.
		/// </summary>
		public Image GetFullOtdrMeasurementImage(bool isTransparent)
		{
			Bitmap measurementImage = new Bitmap(this.Layers.Sum(layer => { return layer.Image != null ? layer.Image.Width : 0;}), 80);
			measurementImage.SetResolution(this.Renderer.DpiX, this.Renderer.DpiY);
			int xSpan = 0;
			using(Graphics graphics = Graphics.FromImage(measurementImage))
			{
				if(!isTransparent)
				{
					graphics.Clear(RenderingSettings.Default.BackgroundColor);
				}
				foreach(Layer layer in this.Layers)
				{
					if(layer.GetType() == typeof(EventLayer))
					{
						using(Image eventImage = this.GetLargeEventImage(layer as EventLayer, this.fiberSectionEnable))
						{
							graphics.DrawImage(eventImage, xSpan, (80 - this.otdrRenderer.MeasurementRenderer.EventLargeSize.Height) / 2);
						}
					}
					else if(layer.GetType() == typeof(FiberSectionLayer) && this.fiberSectionEnable)
					{
						using(Image fiberSectionImage = this.GetLargeFiberSectionImage(layer as FiberSectionLayer))
						{
							graphics.DrawImage(fiberSectionImage, xSpan, (80 - this.otdrRenderer.MeasurementRenderer.FiberSectionLargeSize.Height) / 2);
						}
					}
					if(layer.Image != null)
					{
						xSpan += layer.Image.Width;
					}
				}
			}
			return measurementImage;
		}

		/// <summary>
		/// animate true passes an override of 0, which makes Scroll use the default 10-frame
		/// duration; false passes 1, so the move happens in one frame. Matching is by reference.
		/// </summary>
		public void SelectEvent(Event eventToSelect, bool animate)
		{
			if(eventToSelect is PhysicalEvent)
			{
				foreach(EventLayer eventLayer in this.Layers.OfType<EventLayer>())
				{
					if((object)eventLayer.PhysicalEvent == eventToSelect)
					{
						this.SelectPhysicalEvent(eventLayer, animate ? 0 : 1);
						return;
					}
				}
			}
			else if(eventToSelect is FiberSection)
			{
				foreach(FiberSectionLayer fiberSectionLayer in this.Layers.OfType<FiberSectionLayer>())
				{
					if(fiberSectionLayer.FiberSection == eventToSelect)
					{
						this.SelectFiberSection(fiberSectionLayer, animate ? 0 : 1);
						return;
					}
				}
			}
		}

		public void ScrollToEvent(Event eventToScrollTo, int overrideDuration)
		{
			if(eventToScrollTo is PhysicalEvent)
			{
				this.ScrollToEvent((PhysicalEvent)eventToScrollTo, overrideDuration);
			}
			else if(eventToScrollTo is FiberSection)
			{
				this.ScrollToFiberSection((FiberSection)eventToScrollTo, overrideDuration);
			}
		}

		#endregion

		#region ProtectedMethods.

		/// <summary>
		/// Drag tracking. Example with a tolerance of 10: hit at x=100 is recorded; 105 is under
		/// tolerance, so the anchor moves to 105 and waiting starts; 112 is 7 from the anchor, so
		/// it is ignored; 118 is 13 away, so the anchor becomes 118 and Dragged is set with no
		/// movement; 125 then drags right by 7.
		/// </summary>
		protected override void OnLayerHit(Ralsanex.Renderer.EventArgs.EventArgs<Point> e)
		{
			base.OnLayerHit(e);

			if(this.Dragging && e.Value != this.lastDragPoint)
			{
				if(this.lastDragPoint != Point.Empty)
				{
					int distance = e.Value.X - this.lastDragPoint.X;
					// Before a drag is confirmed, moves smaller than the DPI-scaled tolerance are
					// absorbed. Only the first of them moves the anchor, so later small moves add
					// up against a fixed point.
					if(!this.Dragged && Math.Abs(distance) < this.Renderer.ScaleX(RenderingSettings.Default.DragStartTolerance))
					{
						if(!this.dragToleranceWait)
						{
							this.lastDragPoint = e.Value;
						}
						this.dragToleranceWait = true;
						return;
					}
					
					// The move that crosses the tolerance only confirms the drag and resets the
					// anchor, so the strip does not jump by the whole built-up distance.
					if(this.dragToleranceWait)
					{
						this.lastDragPoint = e.Value;
						Dragged = true;
						this.dragToleranceWait = false;
						return;
					}

					this.Drag(distance < 0 ? ControlDirection.Left : ControlDirection.Right, distance);
					Dragged = true;
				}
				this.lastDragPoint = e.Value;
			}
		}

		/// <summary>
		/// Deferred work runs only when no animation is queued. The first idle frame after
		/// EnsureSelectedEventVisible uses up one step and marks the canvas dirty to get another
		/// frame. The second frame scrolls to the selected event in one frame and clears
		/// ensureScrolledToElement. Otherwise, any empty space on the right is closed.
		/// </summary>
		protected override Image Flatten()
		{
			Image measurementOtdrImage = base.Flatten();

			if(this.Animations.Count == 0)
			{
				if(this.ensureSelectedEventVisibleCounter == 2)
				{
					--this.ensureSelectedEventVisibleCounter;
					if(this.canvas != null)
					{
						this.canvas.Dirty = true;
						return measurementOtdrImage;
					}
				}
				else if(this.ensureSelectedEventVisibleCounter == 1)
				{
					--this.ensureSelectedEventVisibleCounter;
					this.ScrollToEvent(this.SelectedEvent, 1);
					this.ensureScrolledToElement = false;
					return measurementOtdrImage;
				}
				else
				{
					this.EnsureNoWhiteSpace();
				}
			}

			return measurementOtdrImage;
		}
		
		#endregion
		
		#region PrivateMethods.

		/// <summary>
		/// Example with distance 125 and the default 10 frames: 12 pixels per frame over 10 frames
		/// gives 120, and the remaining 5 goes into a separate one-frame animation. When distance
		/// is below the duration, only the remainder animation is added and scrollAnimation stays
		/// null. The remainder animation is not stored in dragAnimations and has no completion
		/// handler.
		/// </summary>
		private void Scroll(ControlDirection direction, int distance, bool priority, int overrideDuration)
		{
			if(this.scrollAnimation != null)
			{
				if(priority)
				{
					this.scrollAnimation.Stop();
				}
				else
				{
					return;
				}
			}

			int animationDuration = overrideDuration > 0 ? overrideDuration : ScrollAnimationDuration;

			int moveBy = Math.Abs(distance / animationDuration);
			int remainingMove = Math.Abs(distance % animationDuration);

			if(direction == ControlDirection.Left)
			{
				moveBy = -moveBy;
				remainingMove = -remainingMove;
			}

			if(moveBy != 0)
			{
				Vector scrollDistance = new Vector(moveBy, 0);
				this.scrollAnimation = new Transform2DAnimation(this.Layers, scrollDistance, animationDuration);
				Vector dir = this.scrollAnimation.Direction;

				this.scrollAnimation.Completed += this.scrollAnimation_AnimationCompleted;
				this.ensureScrolledToElement = true;
				this.Animations.Add(this.scrollAnimation);

				this.OnScrolling(new ScrollEventArgs(dir, animationDuration));
			}

			if(remainingMove != 0)
			{
				Vector additionalScrollDistance = new Vector(remainingMove, 0);
				Transform2DAnimation dragAnimation = new Transform2DAnimation(this.Layers, additionalScrollDistance, 1);
				this.ensureScrolledToElement = true;
				this.Animations.Add(dragAnimation);

				this.OnScrolling(new ScrollEventArgs(dragAnimation.Direction, 1));
			}
		}

		/// <summary>
		/// Scrolls only when the event's canvas crosses a padded edge. Example with left padding 10
		/// and X -40: scroll right by 50. With width 400, right padding 10, X 380 and event width
		/// 60: the right edge 440 passes 390, so scroll left by 50. A fully visible event causes no
		/// scroll.
		/// </summary>
		private void ScrollToEvent(PhysicalEvent physicalEvent, int overrideDuration)
		{
			if(physicalEvent == null)
			{
				return;
			}

			Canvas2D measurementCanvas = this.Canvas as Canvas2D;
			if(measurementCanvas == null)
			{
				return;
			}

			Layer selectedEventLayer = this.Layers.OfType<EventLayer>().FirstOrDefault(e => e.PhysicalEvent == physicalEvent);
			if(selectedEventLayer == null)
			{
				return;
			}

			Canvas2D selectedEventCanvas = selectedEventLayer.Canvas as Canvas2D;
			if(selectedEventCanvas == null)
			{
				return;
			}

			int leftOffset = selectedEventCanvas.WorldCoordinate.X;
			LayoutParameter<Padding> layoutParameter = Layer.GetLayoutParameter<LayoutParameter<Padding>>(this);
			Padding padding = layoutParameter != null ? layoutParameter.Value : new Padding();

			if(leftOffset < padding.Left)
			{
				this.Scroll(ControlDirection.Right, - leftOffset + padding.Left, false, overrideDuration);
				return;
			}

			if(leftOffset + selectedEventCanvas.WorldCoordinate.Width > measurementCanvas.WorldCoordinate.Width - padding.Right)
			{
				this.Scroll(ControlDirection.Left, leftOffset - measurementCanvas.WorldCoordinate.Width + selectedEventCanvas.WorldCoordinate.Width + padding.Right, false, overrideDuration);
			}
		}

		/// <summary>
		/// Same logic as for a physical event, but measured against the bare canvas edges with no
		/// padding.
		/// </summary>
		private void ScrollToFiberSection(FiberSection fiberSection, int overrideDuration)
		{
			if(fiberSection == null)
			{
				return;
			}

			FiberSectionLayer fiberSectionLayer = this.Layers.OfType<FiberSectionLayer>().FirstOrDefault(fiberSectionLayerTemp => fiberSectionLayerTemp.FiberSection == fiberSection);
			Canvas2D measurementCanvas = this.Canvas as Canvas2D;
			if(fiberSectionLayer == null)
			{
				return;
			}

			Canvas2D fiberSectionCanvas = fiberSectionLayer.Canvas as Canvas2D;
			if(measurementCanvas == null || fiberSectionCanvas == null)
			{
				return;
			}

			if(fiberSectionCanvas.WorldCoordinate.X < 0)
			{
				this.Scroll(ControlDirection.Right, -fiberSectionCanvas.WorldCoordinate.X, false, overrideDuration);
				return;
			}
			if(fiberSectionCanvas.WorldCoordinate.X + fiberSectionCanvas.WorldCoordinate.Width > measurementCanvas.WorldCoordinate.Width)
			{
				this.Scroll(ControlDirection.Left, fiberSectionCanvas.WorldCoordinate.X - measurementCanvas.WorldCoordinate.Width + fiberSectionCanvas.WorldCoordinate.Width, false, overrideDuration);
				return;
			}
		}

		/// <summary>
		/// For Right the copied list is reversed, so the search starts from the last layer and
		/// finds the right-most layer that begins left of the padded left edge. For Left it finds
		/// the first layer whose right edge passes the padded right edge. The first match is
		/// aligned to that edge and the loop stops. Because &amp; binds tighter than ||, fiber
		/// sections qualify only when canSelectFiberSection is true.
		/// </summary>
		private void ScrollOneElement(ControlDirection direction, bool canSelectFiberSection)
		{
			if(this.Canvas == null || this.Canvas.GetType() != typeof(Canvas2D))
			{
				return;
			}

			Canvas2D measurementCanvas = this.Canvas as Canvas2D;
			List<Layer> layers = new List<Layer>(this.Layers);
			if(direction == ControlDirection.Right)
			{
				layers.Reverse();
			}

			LayoutParameter<Padding> layoutParameter = Layer.GetLayoutParameter<LayoutParameter<Padding>>(this);
			Padding padding = layoutParameter != null ? layoutParameter.Value : new Padding();


			bool canScroll = false;
			foreach(Canvas2D selectedLayerCanvas in layers.Where(layer => layer.GetType() == typeof(EventLayer) || layer.GetType() == typeof(FiberSectionLayer) & canSelectFiberSection).Select(layer => layer.Canvas).OfType<Canvas2D>())
			{
				switch(direction)
				{
				case ControlDirection.Right:
						if(selectedLayerCanvas.WorldCoordinate.X < padding.Left)
						{
							this.Scroll(direction, -selectedLayerCanvas.WorldCoordinate.X + padding.Left, false, 0);
							// Clearing the flag Scroll just set stops the completion handler from
							// snapping back to the selected event; it then closes empty space
							// instead.
							this.ensureScrolledToElement = false;
							canScroll = true;
						}
					break;
				case ControlDirection.Left:
					if(measurementCanvas != null)
					{
						if(selectedLayerCanvas.WorldCoordinate.X + selectedLayerCanvas.WorldCoordinate.Width > measurementCanvas.WorldCoordinate.Width - padding.Right)
						{
							this.Scroll(direction, selectedLayerCanvas.WorldCoordinate.X - measurementCanvas.WorldCoordinate.Width + selectedLayerCanvas.WorldCoordinate.Width + padding.Right, false, 0);
							this.ensureScrolledToElement = false;
							canScroll = true;
						}
					}
					break;
				}
				if(canScroll)
				{
					return;
				}
			}
		}
		
		/// <summary>
		/// Dispatches on exact type with override 0, so the resulting scroll uses the default
		/// duration.
		/// </summary>
		private void SelectLayer(Layer layer)
		{
			if(layer == null)
			{
				return;
			}

			if(layer.GetType() == typeof(EventLayer))
			{
				this.SelectPhysicalEvent(layer as EventLayer, 0);
			}
			else if(layer.GetType() == typeof(FiberSectionLayer))
			{
				this.SelectFiberSection(layer as FiberSectionLayer, 0);
			}
		}

		/// <summary>
		/// For Right: first layer's X minus left padding. For Left: space between the last layer's
		/// right edge and the padded right edge. Negative means content extends past that edge.
		/// Example with width 400, right padding 10, last layer at X 300 and width 50: 390 - 350 =
		/// 40 pixels of empty space. Returns -1 when there are no layers or no Canvas2D, which
		/// callers read as overflow.
		/// </summary>
		private int GetEdgeLayerToEdgeDistance(ControlDirection direction)
		{
			if(this.Layers.Count == 0)
			{
				return -1;
			}

			// Edge layers.
			Layer layer1 = direction == ControlDirection.Right ? this.Layers[0] : this.Layers[this.Layers.Count - 1];
			Canvas2D measurementCanvas = this.canvas as Canvas2D;
			Canvas2D eventLayerCanvas = layer1.Canvas as Canvas2D;
			if(measurementCanvas == null || eventLayerCanvas == null)
			{
				return -1;
			}

			LayoutParameter<Padding> layoutParameter = Layer.GetLayoutParameter<LayoutParameter<Padding>>(this);
			Padding padding = layoutParameter != null ? layoutParameter.Value : new Padding();

			if(direction == ControlDirection.Right)
			{
				return eventLayerCanvas.WorldCoordinate.X - padding.Left;
			}

			return measurementCanvas.WorldCoordinate.Width - padding.Right - (eventLayerCanvas.WorldCoordinate.X + eventLayerCanvas.WorldCoordinate.Width);
		}

		private bool IsScrolledToEdgeLayer(ControlDirection direction)
		{
			return this.GetEdgeLayerToEdgeDistance(direction) >= 0;
		}

		/// <summary>
		/// Unsubscribing and clearing the field lets the next Scroll start. SelectedEvent is typed
		/// as Event, so the follow-up uses the public overload and handles fiber sections too; a
		/// null selection does nothing.
		/// </summary>
		private void scrollAnimation_AnimationCompleted(object sender, System.EventArgs e)
		{
			if(this.scrollAnimation != null)
			{
				this.scrollAnimation.Completed -= this.scrollAnimation_AnimationCompleted;
				this.scrollAnimation = null;
			}

			if(this.ensureScrolledToElement)
			{
				this.ensureScrolledToElement = false;
				this.ScrollToEvent(this.SelectedEvent, 0);
			}
			else
			{
				this.EnsureNoWhiteSpace();
			}
		}

		/// <summary>
		/// Once removed, this animation's shift no longer counts as pending in Drag.
		/// </summary>
		void dragAnimation_AnimationCompleted(object sender, System.EventArgs e)
		{
			Transform2DAnimation animation = sender as Transform2DAnimation;
			if(animation != null)
			{
				animation.Completed -= this.dragAnimation_AnimationCompleted;
				lock(dragAnimationsLockObject)
				{
					this.dragAnimations.Remove(animation);
				}
			}
		}

		/// <summary>
		/// Adds one layer per table entry in table order, checking exact types. Connectors are
		/// labelled "×"; other physical events are numbered 1, 2, ... only when their position lies
		/// between 0 and the span end, and get an empty label otherwise. With no span end event the
		/// limit is 0. An asterisk is appended for a launch level problem or a changed event.
		/// </summary>
		private void UpdateLayers(SinglePulseTrace trace)
		{
			if(trace == null)
			{
				return;
			}
			
			int eventNumber = 1;
			PhysicalEvent firstPhysicalEvent = null;
			double spanEnd = trace.EventTable.SpanEndEvent == null ? 0.0 : trace.EventTable.SpanEndEvent.Position;

			foreach(Event eventItem in trace.EventTable)
			{
				if(eventItem.GetType() == typeof(FiberSection))
				{
					FiberSection fiberSection = eventItem as FiberSection;
					// Tells the section layer whether it is the table's final entry.
					bool isLast = eventItem == trace.EventTable.Last();
					FiberSectionLayer fiberSectionLayer = new FiberSectionLayer(fiberSection, this.thresholdsValidator, this.otdrRenderer, this.fiberSectionEnable, isLast)
					{
						Layoutable = true, 
						ClearColor = this.ClearColor
					};
					fiberSectionLayer.LayerHit += this.childLayer_LayerHit;
					this.Layers.Add(fiberSectionLayer);
				}

				if(eventItem.GetType() == typeof(PhysicalEvent))
				{
					PhysicalEvent physicalEvent = eventItem as PhysicalEvent;
					if(physicalEvent != null)
					{
						string eventLabel = string.Empty;
						if(physicalEvent.Type == EventType.Connector)
						{
							eventLabel = "×";
						}
						else if(physicalEvent.Position >= 0 && physicalEvent.Position <= spanEnd)
						{
							eventLabel = eventNumber++.ToString(CultureInfo.InvariantCulture);
						}
						if((physicalEvent.Status & EventStatus.HasLaunchLevelProblem) != 0 || physicalEvent.Changed)
						{
							eventLabel += Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_SYMBOL_ASTERISK;
						}

						MacroBendingEventCollection macroBendingList;
						try
						{
							// Macro-bend data is computed from all single-pulse traces of the
							// measurement; when the pulses are incompatible or the trace is
							// multimode, the layer gets null instead.
							macroBendingList = Ralsanex.Otdr.SignalProcessing.MacroBending.GetMacroBendList(this.measure.SinglePulseTraces);
						}
						catch(Ralsanex.Otdr.SignalProcessing.IncompatiblePulsesException)
						{
							macroBendingList = null;
						}
						catch(Ralsanex.Otdr.SignalProcessing.MultimodeTraceNotAllowedException)
						{
							macroBendingList = null;
						}

						EventLayer eventLayer = new EventLayer(trace, physicalEvent, this.thresholdsValidator, eventLabel, this.otdrRenderer, this.fiberSectionEnable, macroBendingList)
						{
							Layoutable = true, 
							ClearColor = this.ClearColor
						};
						eventLayer.LayerHit += this.childLayer_LayerHit;
						this.Layers.Add(eventLayer);
						// The first physical event becomes selectedLayer, but its Selected flag is
						// not set here.
						if(firstPhysicalEvent == null)
						{
							this.selectedLayer = eventLayer;
							firstPhysicalEvent = physicalEvent;
						}
					}
				}
			}
		}

		/// <summary>
		/// A click on an event layer always selects it; a click on a fiber section layer is ignored
		/// while sections are disabled.
		/// </summary>
		void childLayer_LayerHit(object sender, Ralsanex.Renderer.EventArgs.EventArgs<Point> e)
		{
			if(sender == null)
			{
				return;
			}
			
			if(sender.GetType() == typeof(EventLayer))
			{
				this.selectedLayer = sender as Layer;
				this.SelectPhysicalEvent(sender as EventLayer, 0);
			}
			else if(sender.GetType() == typeof(FiberSectionLayer) && this.fiberSectionEnable)
			{
				this.selectedLayer = sender as Layer;
				this.SelectFiberSection(sender as FiberSectionLayer, 0);
			}
		}

		private void OnScrolling(ScrollEventArgs e)
		{
			if(this.Scrolling != null)
			{
				this.Scrolling(this, e);
			}
		}

		private void OnFiberSectionHit(Ralsanex.Renderer.EventArgs.EventArgs<FiberSection> e)
		{
			if(this.FiberSectionHit != null)
			{
				this.FiberSectionHit(this, e);
			}
		}

		private void OnPhysicalEventHit(Ralsanex.Renderer.EventArgs.EventArgs<PhysicalEvent> e)
		{
			if(this.PhysicalEventHit != null)
			{
				this.PhysicalEventHit(this, e);
			}
		}
		
		/// <summary>
		/// Clears Selected on every event and section layer so only one stays marked, then scrolls
		/// the event into view and raises PhysicalEventHit.
		/// </summary>
		private void SelectPhysicalEvent(EventLayer selectedEventLayer, int overrideDuration = 0)
		{
			if(selectedEventLayer == null)
			{
				return;
			}

			foreach(Layer layer in this.Layers)
			{
				if(layer.GetType() == typeof(EventLayer))
				{
					EventLayer eventLayer = layer as EventLayer;
					if(eventLayer != null)
					{
						eventLayer.Selected = false;
					}
				}
				else if(layer.GetType() == typeof(FiberSectionLayer))
				{
					FiberSectionLayer fiberSectionLayer = layer as FiberSectionLayer;
					if(fiberSectionLayer != null)
					{
						fiberSectionLayer.Selected = false;
					}
				}
			}
			selectedEventLayer.Selected = true;
			this.selectedLayer = selectedEventLayer;

			this.ScrollToEvent(selectedEventLayer.PhysicalEvent, overrideDuration);
			this.OnPhysicalEventHit(new Ralsanex.Renderer.EventArgs.EventArgs<PhysicalEvent>(selectedEventLayer.PhysicalEvent));
		}

		private void SelectFiberSection(FiberSectionLayer selectedFiberSectionLayer, int overrideDuration = 0)
		{
			if(selectedFiberSectionLayer == null)
			{
				return;
			}

			foreach(Layer layer in this.Layers)
			{
				if(layer.GetType() == typeof(EventLayer))
				{
					EventLayer eventLayer = layer as EventLayer;
					if(eventLayer != null)
					{
						eventLayer.Selected = false;
					}
				}
				else if(layer.GetType() == typeof(FiberSectionLayer))
				{
					FiberSectionLayer fiberSectionLayer = layer as FiberSectionLayer;
					if(fiberSectionLayer != null)
					{
						fiberSectionLayer.Selected = false;
					}
				}
			}

			// With sections disabled, selecting one leaves nothing selected and neither scrolls
			// nor raises an event.
			if(!this.fiberSectionEnable)
			{
				this.selectedLayer = null;
				return;
			}

			selectedFiberSectionLayer.Selected = true;
			this.selectedLayer = selectedFiberSectionLayer;

			// Marks the neighbouring event layers: the one before has IsRightFiberSectionSelected
			// set and the one after has IsLeftFiberSectionSelected set. At either end the fallback
			// is the section itself, which fails the EventLayer check and is skipped.
			int eventLayerIndex = this.Layers.IndexOf(selectedFiberSectionLayer) - 1;
			Layer eventLayer1 = eventLayerIndex < 0 ? this.Layers.First() : this.Layers.ElementAt(eventLayerIndex);
			if(eventLayer1 != null && eventLayer1.GetType() == typeof(EventLayer))
			{
				EventLayer eventLayerTyped1 = eventLayer1 as EventLayer;
				if(eventLayerTyped1 != null)
				{
					eventLayerTyped1.IsRightFiberSectionSelected = true;
				}
			}

			eventLayerIndex = this.Layers.IndexOf(selectedFiberSectionLayer) + 1;
			Layer eventLayer2 = eventLayerIndex >= this.Layers.Count ? this.Layers.Last() : this.Layers.ElementAt(eventLayerIndex);
			if(eventLayer2 != null && eventLayer2.GetType() == typeof(EventLayer))
			{
				EventLayer eventLayerTyped2 = eventLayer2 as EventLayer;
				if(eventLayerTyped2 != null)
				{
					eventLayerTyped2.IsLeftFiberSectionSelected = true;
				}
			}

			this.ScrollToFiberSection(selectedFiberSectionLayer.FiberSection, overrideDuration);
			this.OnFiberSectionHit(new Ralsanex.Renderer.EventArgs.EventArgs<FiberSection>(selectedFiberSectionLayer.FiberSection));
		}
		
		/// <summary>
		/// Pushes the flag to every event and section layer; the current selection is not changed.
		/// </summary>
		private void FiberSectionEnable(bool enable)
		{
			if(this.Layers == null)
			{
				return;
			}

			this.fiberSectionEnable = enable;
			foreach(Layer layer in this.Layers)
			{
				if(layer.GetType() == typeof(EventLayer))
				{
					((EventLayer)layer).FiberSectionEnable = enable;
				}
				else if(layer.GetType() == typeof(FiberSectionLayer))
				{
					((FiberSectionLayer)layer).FiberSectionEnable = enable;
				}
			}
		}

		/// <summary>
		/// Crops one band of the layer's canvas image; the caller disposes the result.
		/// </summary>
		private Image GetLargeEventImage(Layer eventLayer, bool isFiberSectionEnable)
		{
			if(eventLayer == null)
			{
				return null;
			}

			int eventLargeWidth = this.otdrRenderer.MeasurementRenderer.EventLargeSize.Width;
			int eventLargeHeight = this.otdrRenderer.MeasurementRenderer.EventLargeSize.Height;
			Bitmap eventImage = new Bitmap(eventLargeWidth, eventLargeHeight);
			eventImage.SetResolution(this.Renderer.DpiX, this.Renderer.DpiY);

			// Band row depends on the flag. Example with height 60: the crop starts at y 120 when
			// sections are enabled and at y 300 when they are disabled.
			int yImageOffset = (isFiberSectionEnable ? 2 : 5) * eventLargeHeight;
			using(Graphics graphics = Graphics.FromImage(eventImage))
			{
				graphics.DrawImage(eventLayer.Canvas.Image, 0, 0, new Rectangle(0, yImageOffset, eventLargeWidth, eventLargeHeight), GraphicsUnit.Pixel);
			}

			return eventImage;
		}

		private Image GetLargeFiberSectionImage(FiberSectionLayer fiberSectionLayer)
		{
			if(fiberSectionLayer == null)
			{
				return null;
			}

			int fiberSectionLargeWidth = this.otdrRenderer.MeasurementRenderer.FiberSectionLargeSize.Width;
			int fiberSectionLargeHeight = this.otdrRenderer.MeasurementRenderer.FiberSectionLargeSize.Height;
			Bitmap fiberSectionImage = new Bitmap(fiberSectionLargeWidth, fiberSectionLargeHeight);
			fiberSectionImage.SetResolution(this.Renderer.DpiX, this.Renderer.DpiY);

			using(Graphics graphics = Graphics.FromImage(fiberSectionImage))
			{
				// Takes the second band, starting one band height down.
				graphics.DrawImage(fiberSectionLayer.Canvas.Image, 0, 0, new Rectangle(0, fiberSectionLargeHeight, fiberSectionLargeWidth, fiberSectionLargeHeight), GraphicsUnit.Pixel);
			}

			return fiberSectionImage;
		}

		/// <summary>
		/// Right-side space is closed by moving the strip right, but Drag limits the shift to what
		/// is hidden past the left padding. Example: space 40 with the first layer 25 pixels past
		/// the left padding moves the strip by 25.
		/// </summary>
		private void EnsureNoWhiteSpace()
		{
			int right = this.GetEdgeLayerToEdgeDistance(ControlDirection.Left);
			// A white space is visible on right.
			if(right > 0)
			{
				this.Drag(ControlDirection.Right, right);
			}
		}
		#endregion
	}
}
