/*
 * Builds, once per call, the sprite sheets that draw OTDR events and fiber sections, and picks
 * which cell of a sheet a layer should show. Render creates a GdiCanvas and draws every visual
 * variant into it: a large-image column and a small-image column, each split into rows for the
 * selection states. DrawEvent and the Draw* helpers draw the parts of each cell. GetAnimation maps
 * a layer's selection flags to the matching cell as a one-frame TextureAnimation, so its row
 * choices must stay in step with the row order that DrawEvent and Render use. The Render methods
 * switch the shared image set between large and small while drawing, then reload the set named by
 * UseSmallImages.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Otdr.Interfaces;
using Ralsanex.Renderer.Otdr.Layers;
using Ralsanex.Renderer.Otdr.Models;

namespace Ralsanex.Renderer.Otdr.Gdi
{
    /// <summary>
    /// GDI renderer that pre-draws measurement events and fiber sections into texture sheets and
    /// selects the sheet cell to show for each layer's state.
    /// </summary>
    public class MeasurementRenderer : CommonRenderer, IMeasurementRenderer
    {
        /// <summary>
        /// Always true for this renderer.
        /// </summary>
        public bool FitScreen
        {
            get { return true; }
        }

        /// <summary>
        /// The four size properties return the large and small event and fiber-section constants
        /// unchanged.
        /// </summary>
        public Size EventLargeSize
        {
            get { return EVENT_LARGE_SIZE; }
        }

        public Size EventSmallSize
        {
            get { return EVENT_SMALL_SIZE; }
        }

        public Size FiberSectionLargeSize
        {
            get { return FIBER_SECTION_LARGE_SIZE; }
        }

        public Size FiberSectionSmallSize
        {
            get { return FIBER_SECTION_SMALL_SIZE; }
        }

        #region IMeasurementRenderer Members

        /// <summary>
        /// Builds the event sheet for one physical event: a large column at x 0 and a small column
        /// at the right edge, each with six rows of one EVENT_SIZE_WITH_SELECTION height.
        /// </summary>
        public void Render(ref Canvas.Canvas canvasParam, PhysicalEventInfo physicalEventInfo, bool fiberSectionEnable)
        {
            // A canvas that is already supplied is left as it is and nothing is drawn, so a caller
            // must pass null to get a new sheet.
            if (canvasParam != null) return;
            // The canvas is sized to EVENT_CANVAS_SIZE so that both the large and the small
            // columns fit side by side.
            var canvas = new GdiCanvas(EVENT_CANVAS_SIZE.Width, EVENT_CANVAS_SIZE.Height, DpiX, DpiY);

            var position = new Point(0, 0);
            // The large image set must be loaded before the first DrawEvent, because the Draw*
            // helpers read whichever images are loaded at that moment.
            LoadLargeImages(); // LargeSize
            DrawEvent(canvas.Graphics, position, physicalEventInfo);

            LoadSmallImages(); // SmallSize
            // The small column starts one cell width from the right edge, the same x that
            // GetEventTextureAnimationFrame uses when small images are on.
            position = new Point(EVENT_CANVAS_SIZE.Width - EVENT_SIZE_WITH_SELECTION.Width, 0);
            DrawEvent(canvas.Graphics, position, physicalEventInfo);

            // Drawing left the small set loaded, so the set named by UseSmallImages is reloaded
            // here to leave the renderer as the caller set it.
            if (UseSmallImages)
                LoadSmallImages(); // SmallSize
            else
                LoadLargeImages(); // LargeSize

            // Update local y coordinate
            var localCoordinate = canvas.LocalCoordinate;
            // The starting cell matches GetEventTextureAnimationFrame's choice for an unselected
            // event with no fiber section selected: the small column only when small images are in
            // use.
            localCoordinate.X = UseSmallImages ? position.X : 0;
            // Row 2 is the unselected view with fiber sections enabled and row 5 the unselected
            // view without them; for example, with a cell height of 40 these give y 80 and 200.
            localCoordinate.Y = fiberSectionEnable ? 2 * EVENT_SIZE_WITH_SELECTION.Height : 5 * EVENT_SIZE_WITH_SELECTION.Height;
            localCoordinate.Height = EVENT_SIZE_WITH_SELECTION.Height;
            canvas.LocalCoordinate = localCoordinate;

            // The world size is one cell, so exactly one sheet cell fills the layer.
            var worldCoordinate = canvas.WorldCoordinate;
            worldCoordinate.Width = EVENT_SIZE_WITH_SELECTION.Width;
            worldCoordinate.Height = EVENT_SIZE_WITH_SELECTION.Height;
            canvas.WorldCoordinate = worldCoordinate;

            // The new canvas is handed back through the ref parameter only after all drawing and
            // coordinate set-up are done.
            canvasParam = canvas;
        }

        /// <summary>
        /// Builds the fiber-section sheet: a large column at x 0 and a small column at x
        /// FiberSectionEnabledWidth, each holding the same segment image in two rows of
        /// FIBER_SECTION_HEIGHT_WITH_SELECTION height.
        /// </summary>
        public void Render(ref Canvas.Canvas canvasParam, FiberSectionState state, bool fiberSectionEnable, bool isLastElement, bool hasComment, bool hasChanged)
        {
            // As with the event overload, an already supplied canvas returns at once with nothing
            // drawn.
            if (canvasParam != null) return;
            var canvas = new GdiCanvas(FIBER_SECTION_CANVAS_SIZE.Width, FIBER_SECTION_CANVAS_SIZE.Height, DpiX, DpiY);

            var position = new Point(0, 0);
            LoadLargeImages(); // LargeSize
            var heightWithSelection = FIBER_SECTION_HEIGHT_WITH_SELECTION;

            // The selection band is drawn only behind row 0 of the column. Row 1 gets the segment
            // image with no band, which gives a selected and an unselected variant.
            DrawFiberSectionBackgroundSelected(canvas.Graphics, position);
            // The segment is drawn once into an offscreen bitmap of the large fiber-section size
            // and then copied to both rows, so both rows hold the same pixels.
            using (var image = new Bitmap(FIBER_SECTION_LARGE_SIZE.Width, FIBER_SECTION_LARGE_SIZE.Height))
            {
                image.SetResolution(DpiX, DpiY);
                using (var graf = Graphics.FromImage(image))
                {
                    DrawFiberSectionImage(graf, Point.Empty, state, true, hasComment, hasChanged);
                    canvas.Graphics.DrawImage(image, position);
                    // Moving down one selection height puts the second copy in row 1.
                    position.Y += heightWithSelection;
                    canvas.Graphics.DrawImage(image, position);
                }
            }

            // The small column starts at FiberSectionEnabledWidth, and y resets to the top row.
            position.X += FiberSectionEnabledWidth;
            position.Y = 0;
            LoadSmallImages(); // SmallSize
            heightWithSelection = FIBER_SECTION_HEIGHT_WITH_SELECTION;

            DrawFiberSectionBackgroundSelected(canvas.Graphics, position);
            using (var image = new Bitmap(FIBER_SECTION_SMALL_SIZE.Width, FIBER_SECTION_SMALL_SIZE.Height))
            {
                image.SetResolution(DpiX, DpiY);
                using (var graf = Graphics.FromImage(image))
                {
                    DrawFiberSectionImage(graf, Point.Empty, state, true, hasComment, hasChanged);
                    canvas.Graphics.DrawImage(image, position);
                    position.Y += heightWithSelection;
                    canvas.Graphics.DrawImage(image, position);
                }
            }

            position.Y += heightWithSelection;
            // Reloads the image set that UseSmallImages names, undoing the switch made for drawing
            // the small column.
            if (UseSmallImages)
                LoadSmallImages(); // SmallSize
            else
                LoadLargeImages(); // LargeSize

            // Update local y coordinate
            var localCoordinate = canvas.LocalCoordinate;
            // Selects the small column when small images are active, using the x where the small
            // column was drawn.
            localCoordinate.X = UseSmallImages ? position.X : 0;
            // Enabled sections start on row 1, the copy drawn without the selection band, and
            // disabled sections start on row 0.
            localCoordinate.Y = fiberSectionEnable ? 1 * FIBER_SECTION_HEIGHT_WITH_SELECTION : 0 * FIBER_SECTION_HEIGHT_WITH_SELECTION;
            localCoordinate.Height = FIBER_SECTION_HEIGHT_WITH_SELECTION;
            canvas.LocalCoordinate = localCoordinate;

            var worldCoordinate = canvas.WorldCoordinate;
            worldCoordinate.Height = FIBER_SECTION_HEIGHT_WITH_SELECTION;
            // A disabled section shows a narrower strip of the sheet, FiberSectionDisabledWidth
            // wide, than an enabled one.
            worldCoordinate.Width = fiberSectionEnable ? FiberSectionEnabledWidth : FiberSectionDisabledWidth;
            canvas.WorldCoordinate = worldCoordinate;

            canvasParam = canvas;
        }

        /// <summary>
        /// Returns null when there is no layer or its canvas is not a Canvas2D. Otherwise it wraps
        /// a single frame, chosen from the layer's state, in a TextureAnimation.
        /// </summary>
        public Animation.Animation GetAnimation(Layer layer)
        {
            // Both guards return null instead of an animation, so callers have to handle a null
            // result.
            if (layer == null) return null;
            if (!(layer.Canvas is Canvas2D)) return null;

            TextureAnimationFrame frame = null;
            // The test compares exact runtime types, so only an EventLayer or a FiberSectionLayer
            // itself gets a computed frame. Any other type leaves frame null.
            if (layer.GetType() == typeof(EventLayer))
                frame = GetEventTextureAnimationFrame(layer as EventLayer, UseSmallImages);
            else if (layer.GetType() == typeof(FiberSectionLayer))
                frame = GetFiberSectionTextureAnimationFrame(layer as FiberSectionLayer, UseSmallImages);

            // The animation always has exactly one frame, so it shows a still cell and does not
            // cycle.
            return new TextureAnimation(layer, new List<TextureAnimationFrame>() { frame });
        }

        #endregion

        #region Class Properties

        /// <summary>
        /// Backing field for UseSmallImages. The Render methods read it to restore the image set
        /// after drawing, so it should only change through the property, which reloads images to
        /// match.
        /// </summary>
        private bool useSmallImages;

        /// <summary>
        /// Setting this reloads the matching image set straight away, so the loaded images and the
        /// flag agree after every assignment.
        /// </summary>
        public bool UseSmallImages
        {
            get { return useSmallImages; }
            set
            {
                useSmallImages = value;  // Warning!!! - Must call directly LoadLargeImages, or LoadSmallImages method
                if (useSmallImages) LoadSmallImages();
                else LoadLargeImages();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Draws one column of the six-row event sheet starting at position.Y. Rows 0–1 get a
        /// selection background, every row gets the same event image, then a row-specific pair of
        /// fiber strips, and finally the span markers.
        /// </summary>
        private void DrawEvent(Graphics destGraphics, Point position, PhysicalEventInfo physicalEventInfo)
        {
            // Sub-Sizes (It's ok! I know that)
            var emptyState = new FiberSectionState() { State = MeasureState.None };
            var eventSizeWithSelection = EVENT_SIZE_WITH_SELECTION;
            var fiberSectionEnabledSize = FIBER_SECTION_ENABLED_SIZE;
            var eventBackgroundPosition = EVENT_BACKGROUND_POSITION;

            // The selection backgrounds are painted first so the event image and strips drawn
            // later sit on top of them.
            DrawEventSelection(destGraphics, position); // Selected
            position.Y += eventSizeWithSelection.Height;
            DrawEventSelection(destGraphics, position); // FiberSectionSelected

            position.Y -= eventSizeWithSelection.Height;
            var y = position.Y;
            // Draw in a bitmap to avoid flickering.
            position.Y = 0;
            // The event is composed once into a cell-sized bitmap. Because a new Bitmap starts
            // fully transparent, the selection fill shows through where the event leaves pixels
            // empty.
            using (var image = new Bitmap(eventSizeWithSelection.Width, eventSizeWithSelection.Height))
            {
                image.SetResolution(DpiX, DpiY);
                using (var graf = Graphics.FromImage(image))
                {
                    var pointZero = new Point(0, 0);
                    // Draw With Status Information
                    DrawEventBackground(graf, pointZero, physicalEventInfo.PhysicalEventState, eventBackgroundPosition);
                    DrawEventTypeImage(graf, pointZero, physicalEventInfo.PhysicalEvent, physicalEventInfo.PhysicalEventState, eventSizeWithSelection);
                    DrawEventStatusImage(graf, pointZero, physicalEventInfo.PhysicalEventState);
                    if (physicalEventInfo.HasMacrobending) DrawEventMacrobendImage(graf, pointZero);
                    DrawEventPositionNumber(graf, pointZero, physicalEventInfo.PhysicalEventPosition);
                    if (physicalEventInfo.HasComment) DrawEventComment(graf, pointZero);

                    // Copies the composed event into all six rows. The bitmap is drawn with
                    // position.Y reset to 0, so this layout is right only when the column starts
                    // at the top of the sheet, as both Render calls ensure.
                    for (var i = 0; i < 6; i++)
                    {
                        destGraphics.DrawImage(image, position); // Normal (5) and Selected (1)
                        position.Y += eventSizeWithSelection.Height;
                    }
                }
            }

            // Restores the column's starting y before the per-row fiber strips are added.
            position.Y = y;
            DrawEventSegments(destGraphics, position, physicalEventInfo.HasLeftFiberSection, physicalEventInfo.LeftFiberSectionState, physicalEventInfo.HasRightFiberSection, physicalEventInfo.RightFiberSectionState, eventSizeWithSelection, fiberSectionEnabledSize, eventBackgroundPosition);
            position.Y += eventSizeWithSelection.Height;
            // Row 1 draws neutral strips and leaves out the right strip when the right section is
            // the last element. Row 5 repeats this rule.
            DrawEventSegments(destGraphics, position, physicalEventInfo.HasLeftFiberSection, emptyState, physicalEventInfo.HasRightFiberSection && !physicalEventInfo.IsRightFiberSectionLastElement, emptyState, eventSizeWithSelection, fiberSectionEnabledSize, eventBackgroundPosition); // RFS = Hide on last element
            position.Y += eventSizeWithSelection.Height;

            DrawEventSegments(destGraphics, position, physicalEventInfo.HasLeftFiberSection, physicalEventInfo.LeftFiberSectionState, physicalEventInfo.HasRightFiberSection, physicalEventInfo.RightFiberSectionState, eventSizeWithSelection, fiberSectionEnabledSize, eventBackgroundPosition);
            position.Y += eventSizeWithSelection.Height;
            // Row 3 highlights the left fiber-section area before its strips are drawn, so the
            // strip sits over the highlight. Row 4 does the same on the right side.
            DrawLeftFiberSectionSelected(destGraphics, position);
            DrawEventSegments(destGraphics, position, physicalEventInfo.HasLeftFiberSection, physicalEventInfo.LeftFiberSectionState, physicalEventInfo.HasRightFiberSection, physicalEventInfo.RightFiberSectionState, eventSizeWithSelection, fiberSectionEnabledSize, eventBackgroundPosition);
            position.Y += eventSizeWithSelection.Height;
            DrawRightFiberSectionSelected(destGraphics, position);
            DrawEventSegments(destGraphics, position, physicalEventInfo.HasLeftFiberSection, physicalEventInfo.LeftFiberSectionState, physicalEventInfo.HasRightFiberSection, physicalEventInfo.RightFiberSectionState, eventSizeWithSelection, fiberSectionEnabledSize, eventBackgroundPosition);
            position.Y += eventSizeWithSelection.Height;
            DrawEventSegments(destGraphics, position, physicalEventInfo.HasLeftFiberSection, emptyState, physicalEventInfo.HasRightFiberSection && !physicalEventInfo.IsRightFiberSectionLastElement, emptyState, eventSizeWithSelection, fiberSectionEnabledSize, eventBackgroundPosition); // RFS = Hide on last element

            // The span markers are drawn last on every row so no strip or highlight covers them.
            position.Y = 0;
            for (var i = 0; i < 6; i++)
            {
                DrawEventSpanImages(destGraphics, position, physicalEventInfo); // Draw Left and Right SpanImages on all cases
                position.Y += eventSizeWithSelection.Height;
            }
        }

        /// <summary>
        /// Fills a whole event cell with the selection colour and outlines it. The outline is drawn
        /// one border width smaller so its right and bottom edges stay inside the cell.
        /// </summary>
        private void DrawEventSelection(Graphics destGraphics, Point position)
        {
            if (destGraphics == null) return;
            destGraphics.FillRectangle(SELECTION_INNER_COLOR_ELEMENT, position.X, position.Y, EVENT_SIZE_WITH_SELECTION.Width, EVENT_SIZE_WITH_SELECTION.Height);
            // A rectangle drawn as width by height covers width+1 by height+1 pixels, so
            // subtracting the border width keeps the outline inside the cell.
            destGraphics.DrawRectangle(BORDER_PEN, position.X, position.Y, EVENT_SIZE_WITH_SELECTION.Width - DEFAULT_SELECTION_BORDER_WIDTH, EVENT_SIZE_WITH_SELECTION.Height - DEFAULT_SELECTION_BORDER_WIDTH);
        }

        /// <summary>
        /// Draws the left and right fiber-section stubs beside the event. Each stub is cropped from
        /// the segment image chosen by that side's state and placed in the margin between the
        /// selection cell and the event body.
        /// </summary>
        private void DrawEventSegments(Graphics destGraphics, Point position, bool hasLeftFiberSection, FiberSectionState leftFiberSectionState, bool hasRightFiberSection, FiberSectionState rightFiberSectionState, Size eventSizeWithSelection, Size fiberSectionEnabledSize, Point eventBackgroundPosition)
        {
            if (destGraphics == null) return;
            Image image;
            // Each margin is half the difference between the cell width and the event width. For
            // example, with widths 80 and 40 each stub is 20 pixels wide.
            var lowerPartWidth = (eventSizeWithSelection.Width - EVENT_SIZE.Width) / 2;
            // Centres the strip vertically in the row; with a cell height of 60 and a strip height
            // of 10, the strip starts 25 pixels below the row top.
            var stripPositionY = (eventSizeWithSelection.Height - fiberSectionEnabledSize.Height) / 2 + position.Y;

            if (hasLeftFiberSection)
            {
                // The thresholds validator sets a section Good (within its thresholds), Out (past
                // them) or None; Good draws SegmentPass, Out SegmentFail and None SegmentNeutral.
                if (leftFiberSectionState.State == MeasureState.Good)
                    image = SegmentPass;
                else if (leftFiberSectionState.State == MeasureState.Out)
                    image = SegmentFail;
                else
                    image = SegmentNeutral;
                if (image != null)
                {
                    var rectangle = new Rectangle(0, 0, lowerPartWidth, fiberSectionEnabledSize.Height);
                    // Only the top-left lowerPartWidth columns of the segment image are copied, so
                    // the stub never runs under the event body.
                    destGraphics.DrawImage(image, position.X, stripPositionY, rectangle, GraphicsUnit.Pixel);
                }
            }

            if (hasRightFiberSection)
            {
                if (rightFiberSectionState.State == MeasureState.Good)
                    image = SegmentPass;
                else if (rightFiberSectionState.State == MeasureState.Out)
                    image = SegmentFail;
                else
                    image = SegmentNeutral;
                if (image != null)
                {
                    // The right stub starts where the event body ends: the background offset plus
                    // the event width.
                    var x = position.X + eventBackgroundPosition.X + EVENT_SIZE.Width;
                    var rectangle = new Rectangle(0, 0, lowerPartWidth, fiberSectionEnabledSize.Height);
                    destGraphics.DrawImage(image, x, stripPositionY, rectangle, GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// Draws the event's background plate at EVENT_BACKGROUND_POSITION within the cell. The
        /// image is chosen by the measure state.
        /// </summary>
        private void DrawEventBackground(Graphics destGraphics, Point position, PhysicalEventState physicalEventState, Point eventBackgroundPosition)
        {
            if (destGraphics == null || physicalEventState == null) return;
            var backgroundImage = BG_NoStatus;
            // Pass and Fail get their own plates. Every other state keeps BG_NoStatus.
            switch (physicalEventState.State)
            {
                case MeasureState.Pass:
                    backgroundImage = BG_Pass;
                    break;
                case MeasureState.Fail:
                    backgroundImage = BG_Fail;
                    break;
            }
            destGraphics.DrawImage(backgroundImage, eventBackgroundPosition.X + position.X, eventBackgroundPosition.Y + position.Y);
        }

        /// <summary>
        /// Chooses the event icon and centres it in the cell. The Wh_ variant is used when the
        /// state is Fail and the Bk_ variant otherwise, and an event type with no matching case
        /// draws nothing.
        /// </summary>
        private void DrawEventTypeImage(Graphics destGraphics, Point position, PhysicalEvent physicalEvent, PhysicalEventState physicalEventState, Size eventSizeWithSelection)
        {
            if (destGraphics == null || physicalEvent == null || physicalEventState == null) return;
            Image image = null;
            var state = physicalEventState.State;
            var type = physicalEvent.Type;
            // Clears the Manual and HasLaunchLevelProblem bits so that those flags never change
            // which icon is picked.
            var tempStatus = physicalEvent.Status & (~(EventStatus.Manual | EventStatus.HasLaunchLevelProblem));
            // Flag checks come before the type switch in a fixed order: merged sub-events, then
            // splitter, then coupler port, then launch level. An event with several of these flags
            // gets the first match.
            if (physicalEvent.SubEvents.Count > 0)
                image = state == MeasureState.Fail ? Wh_Merged : Bk_Merged;
            else if ((tempStatus & EventStatus.Splitter) == EventStatus.Splitter)
                image = state == MeasureState.Fail ? Wh_Splitter : Bk_Splitter;
            else if ((tempStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort)
                image = state == MeasureState.Fail ? Wh_CouplerPort : Bk_CouplerPort;
            else if ((tempStatus & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                image = state == MeasureState.Fail ? Wh_LaunchLevel : Bk_LaunchLevel;
            else
                switch (type)
                {
                    case EventType.Reflection:
                        if (physicalEvent.SubEvents.Count > 0)
                            image = state == MeasureState.Fail ? Wh_Merged : Bk_Merged;
                        else if ((tempStatus & EventStatus.Echo) == EventStatus.Echo)
                            image = state == MeasureState.Fail ? Wh_Echo : Bk_Echo;
                        else if ((tempStatus & EventStatus.Splitter) == EventStatus.Splitter)
                            image = state == MeasureState.Fail ? Wh_Splitter : Bk_Splitter;
                        else if ((tempStatus & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                            image = state == MeasureState.Fail ? Wh_ReflectiveEcho : Bk_ReflectiveEcho;
                        else
                            image = state == MeasureState.Fail ? Wh_Reflective : Bk_Reflective;
                        break;
                    case EventType.NegativeSplice:
                        if ((tempStatus & EventStatus.Splitter) == EventStatus.Splitter)
                            image = state == MeasureState.Fail ? Wh_Splitter : Bk_Splitter;
                        else
                            image = state == MeasureState.Fail ? Wh_NonReflective : Bk_NonReflective;
                        break;
                    case EventType.PositiveSplice:
                        if ((tempStatus & EventStatus.Splitter) == EventStatus.Splitter)
                            image = state == MeasureState.Fail ? Wh_Splitter : Bk_Splitter;
                        else
                            image = state == MeasureState.Fail ? Wh_Gainer : Bk_Gainer;
                        break;
                    case EventType.EndOfFiber:
                        image = state == MeasureState.Fail ? Wh_EndOfFiber : Bk_EndOfFiber;
                        break;
                    case EventType.ContinuousFiber:
                        image = state == MeasureState.Fail ? Wh_Continuous : Bk_Continuous;
                        break;
                }
            // A null image here means an unhandled event type, so the method returns without
            // drawing.
            if (image == null) return;
            // The offset is half the size difference in each direction. For example, a 40×40 icon
            // in an 80×60 cell is drawn at (20, 10).
            var delta = new Point((eventSizeWithSelection.Width - EVENT_SIZE.Width) / 2, (eventSizeWithSelection.Height - EVENT_SIZE.Height) / 2);
            destGraphics.DrawImage(image, delta.X + position.X, delta.Y + position.Y);
        }

        /// <summary>
        /// Places span-start and span-end markers on the left or right edge of the event, using the
        /// masked status flags and, when present, the single-pulse trace's span inclusion flags.
        /// </summary>
        private void DrawEventSpanImages(Graphics destGraphics, Point position, PhysicalEventInfo physicalEventInfo)
        {
            if (destGraphics == null || physicalEventInfo.PhysicalEvent == null || physicalEventInfo.PhysicalEventState == null) return;
            var statusMasked = physicalEventInfo.PhysicalEvent.Status & (~(EventStatus.Manual | EventStatus.HasLaunchLevelProblem));
            // When both span flags are set, each side's marker depends on the trace: the left
            // shows SpanStart if IncludeSpanStart, otherwise SpanEnd. The right shows SpanEnd if
            // IncludeSpanEnd, otherwise SpanStart. With no trace it is start on the left and end
            // on the right.
            if ((statusMasked & (EventStatus.SpanStart | EventStatus.SpanEnd)) == (EventStatus.SpanStart | EventStatus.SpanEnd))
            {
                if (physicalEventInfo.SinglePulseTrace != null)
                {
                    DrawEventLeftSpan(destGraphics, position, ((physicalEventInfo.SinglePulseTrace.IncludeSpanStart) ? EventStatus.SpanStart : EventStatus.SpanEnd));
                    DrawEventRightSpan(destGraphics, position, ((physicalEventInfo.SinglePulseTrace.IncludeSpanEnd) ? EventStatus.SpanEnd : EventStatus.SpanStart));
                }
                else
                {
                    DrawEventLeftSpan(destGraphics, position, EventStatus.SpanStart);
                    DrawEventRightSpan(destGraphics, position, EventStatus.SpanEnd);
                }
            }
            else if ((statusMasked & EventStatus.SpanStart) == EventStatus.SpanStart)
            {
                // A lone span start goes on the left only when a trace exists and includes the
                // span start. Otherwise it goes on the right.
                if (physicalEventInfo.SinglePulseTrace != null && physicalEventInfo.SinglePulseTrace.IncludeSpanStart)
                    DrawEventLeftSpan(destGraphics, position, EventStatus.SpanStart);
                else
                    DrawEventRightSpan(destGraphics, position, EventStatus.SpanStart);
            }
            else if ((statusMasked & EventStatus.SpanEnd) == EventStatus.SpanEnd)
            {
                // A lone span end goes on the right only when a trace exists and includes the span
                // end. Otherwise it goes on the left.
                if (physicalEventInfo.SinglePulseTrace != null && physicalEventInfo.SinglePulseTrace.IncludeSpanEnd)
                    DrawEventRightSpan(destGraphics, position, EventStatus.SpanEnd);
                else
                    DrawEventLeftSpan(destGraphics, position, EventStatus.SpanEnd);
            }
        }

        /// <summary>
        /// Centres the span marker on the left edge of the event background. Any status other than
        /// SpanStart or SpanEnd draws nothing.
        /// </summary>
        private void DrawEventLeftSpan(Graphics destGraphics, Point position, EventStatus eventStatus)
        {
            if (destGraphics == null) return;
            Image spanImage = null;
            switch (eventStatus)
            {
                case EventStatus.SpanStart:
                    spanImage = SpanStart;
                    break;
                case EventStatus.SpanEnd:
                    spanImage = SpanEnd;
                    break;
            }
            if (spanImage == null) return;
            // For example, with the background at (20, 10), a 40×40 event and an 8×16 marker, x =
            // 20 − 4 = 16 and y = 10 + 12 = 22.
            var delta = new Point(EVENT_BACKGROUND_POSITION.X - SPAN_SIZE.Width / 2, EVENT_BACKGROUND_POSITION.Y + (EVENT_SIZE.Height - SPAN_SIZE.Height) / 2);
            destGraphics.DrawImage(spanImage, delta.X + position.X, delta.Y + position.Y);
        }

        /// <summary>
        /// Same as DrawEventLeftSpan, but the marker is centred on the right edge of the event
        /// background.
        /// </summary>
        private void DrawEventRightSpan(Graphics destGraphics, Point position, EventStatus eventStatus)
        {
            if (destGraphics == null) return;
            Image spanImage = null;
            switch (eventStatus)
            {
                case EventStatus.SpanStart:
                    spanImage = SpanStart;
                    break;
                case EventStatus.SpanEnd:
                    spanImage = SpanEnd;
                    break;
            }
            if (spanImage == null) return;
            // Adding EVENT_SIZE.Width moves the centre line to the right edge; with the numbers
            // above, x becomes 56 and y stays 22.
            var delta = new Point(EVENT_BACKGROUND_POSITION.X - SPAN_SIZE.Width / 2 + EVENT_SIZE.Width, EVENT_BACKGROUND_POSITION.Y + (EVENT_SIZE.Height - SPAN_SIZE.Height) / 2);
            destGraphics.DrawImage(spanImage, delta.X + position.X, delta.Y + position.Y);
        }

        /// <summary>
        /// Puts the Pass or Fail badge over the lower-right corner of the event. Other states draw
        /// no badge.
        /// </summary>
        private void DrawEventStatusImage(Graphics destGraphics, Point position, PhysicalEventState physicalEventState)
        {
            if (destGraphics == null || physicalEventState == null) return;
            Image statusImage = null;
            switch (physicalEventState.State)
            {
                case MeasureState.Pass:
                    statusImage = Pass;
                    break;
                case MeasureState.Fail:
                    statusImage = Fail;
                    break;
            }
            if (statusImage == null) return;
            // About 40% of the badge width sticks out past the event's right edge, and its top is
            // at 75% of the event height. For example, a 10-wide badge on a 40×40 event at (20,
            // 10) is drawn at (54, 40).
            var delta = new Point(EVENT_BACKGROUND_POSITION.X + EVENT_SIZE.Width - (int)(0.6 * EVENT_STATUS_SIZE.Width), (int)(0.75 * EVENT_SIZE.Height) + EVENT_BACKGROUND_POSITION.Y);   // 0.6 and 0.75 is an adjust
            destGraphics.DrawImage(statusImage, delta.X + position.X, delta.Y + position.Y);
        }

        /// <summary>
        /// Puts the macrobend badge over the lower-left corner of the event, at the same height as
        /// the status badge.
        /// </summary>
        private void DrawEventMacrobendImage(Graphics destGraphics, Point position)
        {
            if (destGraphics == null) return;
            var macrobendImage = Macrobend;
            if (macrobendImage == null) return;
            // 40% of the badge width hangs to the left of the background edge; with the numbers
            // above, the badge is drawn at (16, 40).
            var delta = new Point(EVENT_BACKGROUND_POSITION.X - (int)(0.4 * EVENT_STATUS_SIZE.Width), (int)(0.75 * EVENT_SIZE.Height) + EVENT_BACKGROUND_POSITION.Y);   // 0.75 is an adjust
            destGraphics.DrawImage(macrobendImage, delta.X + position.X, delta.Y + position.Y);
        }

        /// <summary>
        /// Writes the position text centred across the top of the cell. Null or empty text draws
        /// nothing.
        /// </summary>
        private void DrawEventPositionNumber(Graphics destGraphics, Point position, string physicalPositionText)
        {
            if (destGraphics == null || string.IsNullOrEmpty(physicalPositionText)) return;
            // The font size follows IsSmallImages, so it is chosen from the image set in use at
            // drawing time.
            var drawFont = IsSmallImages ? SMALL_SIZE_FONT : NORMAL_SIZE_FONT;
            var realSize = destGraphics.MeasureString(physicalPositionText, drawFont);
            // Centring uses the measured text width. For example, 30-pixel-wide text in an 80-wide
            // cell starts 25 pixels in.
            var position2 = new Point((int)((EVENT_SIZE_WITH_SELECTION.Width - realSize.Width) / 2) + position.X, position.Y);

            // Draw in a bitmap to avoid flickering.
            using (var image = new Bitmap((int)realSize.Width, (int)realSize.Height))
            {
                image.SetResolution(DpiX, DpiY);
                using (var graf = Graphics.FromImage(image))
                {
                    var backgroundColorCompare = Color.White;
                    // The text is drawn on plain white so that every pixel still exactly white
                    // afterwards can be taken as background.
                    graf.Clear(backgroundColorCompare);
                    graf.DrawString(physicalPositionText, drawFont, TEXT_BRUSH, 0, 0);

                    // Each pixel that exactly matches the white background turns transparent.
                    // Anti-aliased edge pixels keep their blend with white. The cost grows with
                    // the text's pixel area.
                    for (var x = 0; x < image.Width; x++)
                        for (var y = 0; y < image.Height; y++)
                        {
                            var pixelColor = image.GetPixel(x, y);
                            // Takes a little time, but don't want to lose this.
                            if (pixelColor.A == backgroundColorCompare.A && pixelColor.R == backgroundColorCompare.R && pixelColor.G == backgroundColorCompare.G && pixelColor.B == backgroundColorCompare.B)
                                image.SetPixel(x, y, Color.Transparent);
                        }

                    // Only the keyed bitmap is drawn, so the cell's background shows around the
                    // glyphs.
                    destGraphics.DrawImage(image, position2.X, position2.Y);
                }
            }
        }

        /// <summary>
        /// Draws the comment icon in the top-right corner of the event cell, one border width in
        /// from the top and right edges. No icon is drawn when Comment is null.
        /// </summary>
        private void DrawEventComment(Graphics destGraphics, Point position)
        {
            if (destGraphics == null) return;
            var commentImage = Comment;
            var delta = new Point(EVENT_SIZE_WITH_SELECTION.Width - COMMENT_SIZE.Width - DEFAULT_SELECTION_BORDER_WIDTH + position.X, position.Y + DEFAULT_SELECTION_BORDER_WIDTH);
            if (commentImage != null)
                destGraphics.DrawImage(commentImage, delta.X, delta.Y);
        }

        /// <summary>
        /// Highlights the left margin of an event cell, where the left fiber stub lies. The band
        /// has the fiber-section selection height and is centred vertically.
        /// </summary>
        private void DrawLeftFiberSectionSelected(Graphics destGraphics, Point position)
        {
            // Constants
            if (destGraphics == null) return;
            var halfEventSelectionWidth = (EVENT_SIZE_WITH_SELECTION.Width - EVENT_SIZE.Width) / 2;  // lower part segment of the element
            var heightWithSelection = FIBER_SECTION_HEIGHT_WITH_SELECTION;
            var y = (EVENT_SIZE_WITH_SELECTION.Height - heightWithSelection) / 2;

            // The fill covers the whole band. The three lines then mark the top, bottom and right
            // edges, and the outer left side has no line.
            destGraphics.FillRectangle(SELECTION_INNER_BRUSH_FIBER_SECTION, position.X, position.Y + y, halfEventSelectionWidth, heightWithSelection);
            // Line ends are pulled in by one border width so the lines stay inside the filled
            // band.
            destGraphics.DrawLine(SELECTION_BORDER_PEN, position.X, position.Y + y, position.X + halfEventSelectionWidth - DEFAULT_SELECTION_BORDER_WIDTH, position.Y + y);
            destGraphics.DrawLine(SELECTION_BORDER_PEN, position.X, position.Y + y + heightWithSelection - DEFAULT_SELECTION_BORDER_WIDTH, position.X + halfEventSelectionWidth - DEFAULT_SELECTION_BORDER_WIDTH, position.Y + y + heightWithSelection - DEFAULT_SELECTION_BORDER_WIDTH);
            destGraphics.DrawLine(SELECTION_BORDER_PEN, position.X + halfEventSelectionWidth - DEFAULT_SELECTION_BORDER_WIDTH, position.Y + y, position.X + halfEventSelectionWidth - DEFAULT_SELECTION_BORDER_WIDTH, position.Y + y + heightWithSelection - DEFAULT_SELECTION_BORDER_WIDTH);
        }

        /// <summary>
        /// Mirror of DrawLeftFiberSectionSelected for the right margin, which starts after the
        /// event body. Here the left edge is drawn and the outer right side is left open.
        /// </summary>
        private void DrawRightFiberSectionSelected(Graphics destGraphics, Point position)
        {
            // Constants
            if (destGraphics == null) return;
            var halfEventSelectionWidth = (EVENT_SIZE_WITH_SELECTION.Width - EVENT_SIZE.Width) / 2;  // lower part segment of the element
            var heightWithSelection = FIBER_SECTION_HEIGHT_WITH_SELECTION;
            var y = (EVENT_SIZE_WITH_SELECTION.Height - heightWithSelection) / 2;

            // The band starts at EVENT_SIZE.Width plus one margin width, which is where the right
            // stub begins.
            destGraphics.FillRectangle(SELECTION_INNER_BRUSH_FIBER_SECTION, position.X + EVENT_SIZE.Width + halfEventSelectionWidth, position.Y + y, halfEventSelectionWidth, heightWithSelection);
            destGraphics.DrawLine(SELECTION_BORDER_PEN, position.X + EVENT_SIZE.Width + halfEventSelectionWidth, position.Y + y, position.X + EVENT_SIZE.Width + 2 * halfEventSelectionWidth - DEFAULT_SELECTION_BORDER_WIDTH, position.Y + y);
            destGraphics.DrawLine(SELECTION_BORDER_PEN, position.X + EVENT_SIZE.Width + halfEventSelectionWidth, position.Y + y + heightWithSelection - DEFAULT_SELECTION_BORDER_WIDTH, position.X + EVENT_SIZE.Width + 2 * halfEventSelectionWidth - DEFAULT_SELECTION_BORDER_WIDTH, position.Y + y + heightWithSelection - DEFAULT_SELECTION_BORDER_WIDTH);
            destGraphics.DrawLine(SELECTION_BORDER_PEN, position.X + EVENT_SIZE.Width + halfEventSelectionWidth, position.Y + y, position.X + EVENT_SIZE.Width + halfEventSelectionWidth, position.Y + y + heightWithSelection - DEFAULT_SELECTION_BORDER_WIDTH);
        }

        /// <summary>
        /// Draws a fiber-section selection band: top and bottom border lines with the selection
        /// fill between them and no vertical edges.
        /// </summary>
        private void DrawFiberSectionBackgroundSelected(Graphics destGraphics, Point position)
        {
            // Constants
            if (destGraphics == null) return;

            // The top line is drawn first, and the fill starts one border width lower so it does
            // not cover that line.
            destGraphics.DrawLine(SELECTION_BORDER_PEN, position.X, position.Y, position.X + FIBER_SECTION_ENABLED_SIZE.Width - DEFAULT_SELECTION_BORDER_WIDTH, position.Y);
            destGraphics.FillRectangle(SELECTION_INNER_BRUSH_FIBER_SECTION, position.X, position.Y + DEFAULT_SELECTION_BORDER_WIDTH, FiberSectionEnabledWidth, FIBER_SECTION_HEIGHT_WITH_SELECTION - 2 * DEFAULT_SELECTION_BORDER_WIDTH);
            destGraphics.DrawLine(SELECTION_BORDER_PEN, position.X, position.Y + FIBER_SECTION_HEIGHT_WITH_SELECTION - DEFAULT_SELECTION_BORDER_WIDTH, position.X + FiberSectionEnabledWidth - DEFAULT_SELECTION_BORDER_WIDTH, position.Y + FIBER_SECTION_HEIGHT_WITH_SELECTION - DEFAULT_SELECTION_BORDER_WIDTH);
        }

        /// <summary>
        /// Draws one fiber-section segment at the section's height, plus a comment icon and a
        /// changed marker when asked.
        /// </summary>
        private void DrawFiberSectionImage(Graphics destGraphics, Point position, FiberSectionState fiberSectionState, bool fiberSectionEnable, bool hasComment, bool hasChanged)
        {
            if (destGraphics == null || fiberSectionState == null) return;
            Image statusImage;
            if (fiberSectionState.State == MeasureState.Good)
                statusImage = SegmentPass;
            else if (fiberSectionState.State == MeasureState.Out)
                statusImage = SegmentFail;
            else
                statusImage = SegmentNeutral;

            // Centres the segment image vertically inside the section's selection height.
            var delateY = position.Y + (FIBER_SECTION_HEIGHT_WITH_SELECTION - FIBER_SECTION_ENABLED_SIZE.Height) / 2;
            // An enabled section draws the whole state image. A disabled one always draws
            // SegmentNeutral cropped to the enabled size, whatever the state is.
            if (fiberSectionEnable)
            {
                destGraphics.DrawImage(statusImage, position.X, delateY);
            }
            else
            {
                // The crop rectangle starts at the image's top-left, so only that part of
                // SegmentNeutral is copied.
                var rectangle = new Rectangle(0, 0, FIBER_SECTION_ENABLED_SIZE.Width, FIBER_SECTION_ENABLED_SIZE.Height);
                destGraphics.DrawImage(SegmentNeutral, position.X, delateY, rectangle, GraphicsUnit.Pixel);
            }

            // The comment icon is placed in the top-right corner of the section, one border width
            // in.
            if (hasComment)
            {
                var commentImage = Comment;
                var delta = new Point(FIBER_SECTION_ENABLED_SIZE.Width - COMMENT_SIZE.Width - DEFAULT_SELECTION_BORDER_WIDTH + position.X, position.Y + DEFAULT_SELECTION_BORDER_WIDTH);
                if (commentImage != null)
                    destGraphics.DrawImage(commentImage, delta.X, delta.Y);
            }

            if (hasChanged)
            {
                // A changed section gets an asterisk whose left edge is at the horizontal centre
                // of the section, at the top.
                var drawFont = IsSmallImages ? SMALL_SIZE_FONT : NORMAL_SIZE_FONT;
                var position2 = new Point(FIBER_SECTION_ENABLED_SIZE.Width / 2 + position.X, position.Y);
                // This text rendering hint stays set on destGraphics after the call. In Render,
                // destGraphics is a temporary bitmap's Graphics.
                destGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                destGraphics.DrawString(Resources.INVARIANT_SYMBOL_ASTERISK, drawFont, TEXT_BRUSH, position2.X, position2.Y);
            }
        }

        #endregion

        #region Animation helpers

        /// <summary>
        /// Chooses the event sheet cell for the layer's state. It returns the column from
        /// useSmallImages and one of the six rows DrawEvent produces, or null when there is no
        /// layer.
        /// </summary>
        private TextureAnimationFrame GetEventTextureAnimationFrame(EventLayer eventLayer, bool useSmallImages)
        {
            if (eventLayer == null) return null;

            var result = new Point();
            // The small column's x matches the offset Render used when drawing it.
            if (useSmallImages)
                result.X = EVENT_CANVAS_SIZE.Width - EVENT_SIZE_WITH_SELECTION.Width;

            // Row choice: selected rows are 0 (fiber sections enabled) or 1; left and right
            // fiber-section selection rows are 3 and 4; unselected rows are 2 (enabled) or 5. For
            // example, a selected layer with sections enabled gets y 0, and with a cell height of
            // 40 a layer with its right section selected gets y 160.
            if (eventLayer.Selected)
            {
                // Event
                if (eventLayer.FiberSectionEnable)
                    result.Y = 0 * EVENT_SIZE_WITH_SELECTION.Height;
                else
                    result.Y = 1 * EVENT_SIZE_WITH_SELECTION.Height;
            }
            else
            {
                // FiberSection
                if (eventLayer.IsLeftFiberSectionSelected)
                    result.Y = 3 * EVENT_SIZE_WITH_SELECTION.Height;
                else if (eventLayer.IsRightFiberSectionSelected)
                    result.Y = 4 * EVENT_SIZE_WITH_SELECTION.Height;
                else
                {
                    if (eventLayer.FiberSectionEnable)
                        result.Y = 2 * EVENT_SIZE_WITH_SELECTION.Height;
                    else
                        result.Y = 5 * EVENT_SIZE_WITH_SELECTION.Height;
                }
            }
            // The source rectangle and the frame size are both one cell, so the cell is shown
            // without scaling.
            return new TextureAnimationFrame(new Rectangle(result.X, result.Y, EVENT_SIZE_WITH_SELECTION.Width, EVENT_SIZE_WITH_SELECTION.Height), new Size(EVENT_SIZE_WITH_SELECTION.Width, EVENT_SIZE_WITH_SELECTION.Height), 1);
        }

        /// <summary>
        /// Chooses the fiber-section sheet cell. An enabled section uses row 0 when selected and
        /// row 1 otherwise, with the full enabled width. A disabled section uses row 0 with the
        /// disabled width.
        /// </summary>
        private TextureAnimationFrame GetFiberSectionTextureAnimationFrame(FiberSectionLayer fiberSectionLayer, bool useSmallImages)
        {
            if (fiberSectionLayer == null) return null;

            var result = new Point();
            var height = FIBER_SECTION_HEIGHT_WITH_SELECTION;
            var width = FIBER_SECTION_ENABLED_SIZE.Width;
            // The small column's x is the canvas width minus one enabled section width.
            if (useSmallImages)
                result.X = FIBER_SECTION_CANVAS_SIZE.Width - FiberSectionEnabledWidth;
            // A disabled section ignores Selected and always uses the top row, with the narrower
            // width.
            if (fiberSectionLayer.FiberSectionEnable)
                result.Y = fiberSectionLayer.Selected ? 0 * height : 1 * height;
            else
            {
                result.Y = 0 * height;
                width = FiberSectionDisabledWidth;
            }
            // The source rectangle and the frame size match, so the chosen region is shown
            // unscaled.
            return new TextureAnimationFrame(new Rectangle(result.X, result.Y, width, height), new Size(width, height), 1);
        }

        #endregion
    }
}
