/*
 * Draws the GDI bitmaps and overlays for an OLM link view: fiber-section bars, link element boxes,
 * grouped sub-element boxes, position/number/length labels and selection animations. The Render
 * overload taking OlmData is the layout pass and has to run first, because it stores olmData, the
 * per-section pixel widths in olmFiberSectionCollection and the customFiberSectionsLength flag
 * that the section and element renderers read later. Element and section canvases are tall images
 * made of stacked rows, such as a selected row, a plain row and, for elements, rows that highlight
 * a neighbouring selected section. WorldCoordinate is cut to one row high, and selection works by
 * moving LocalCoordinate to the row to show.
 */
namespace Ralsanex.Renderer.Olm.Gdi
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Models;
    using Canvas;
    using Layers;
    using Interfaces;
    using Ralsanex.Olm;
    using Overlay = Ralsanex.Renderer.Layers.Overlay;
    using Ralsanex.Renderer.Olm.Layers;
    using Ralsanex.Renderer.Animation;
    using Ralsanex.Otdr.Globalization;
    using Ralsanex.Renderer.Layouts;

    /// <summary>
    /// Renders one link view. State set by the layout Render is shared with the element and section
    /// renderers, so one instance serves one view at a time.
    /// </summary>
    internal class MeasurementRenderer : CommonRenderer, IMeasurementRenderer
    {
        /// <summary>
        /// Read while drawing element boxes: loop icons are drawn unless this is an
        /// OlmBidirectionalMeasurement. A null value is not that type, so loop icons are drawn
        /// then.
        /// </summary>
        public Ralsanex.Kernos.Optical.Measure Measurement { get; set; }

        /// <summary>
        /// Set by the layout Render and read by RenderElementInsideBox, so element boxes can only
        /// be drawn after a layout pass.
        /// </summary>
        private Ralsanex.Olm.OlmData olmData;

        /// <summary>
        /// Visible elements counted in the layout pass. A group counts as its visible sub-elements:
        /// a group of three with one hidden adds 2, and a group whose sub-elements are all hidden
        /// adds 0.
        /// </summary>
        private int totalElementCount = 0;
        /// <summary>
        /// Length that section lengths are divided by to get their share of the width. It is
        /// rebuilt from the visible sections when the measured length is NaN or zero.
        /// </summary>
        private double totalLinkLength = 0.0;
        /// <summary>
        /// True when section widths come from olmFiberSectionCollection rather than from the link
        /// percentage passed to the section Render.
        /// </summary>
        private bool customFiberSectionsLength = false;
        /// <summary>
        /// Bold variant of the shared FONT, used only for element number labels.
        /// </summary>
        private Font fontBold;

        /// <summary>
        /// Vertical position that ApplyOffset gives every top-level canvas.
        /// </summary>
        internal int OffsetY
        {
            get { return ScaleY(10); }
        }

        /// <summary>
        /// Label tops are relative to the canvas the overlay belongs to. Negative values place
        /// number and position labels above it, and the length label sits below the section line.
        /// </summary>
        internal int NumberLabelTop
        {
            get { return ScaleY(-33); }
        }

        internal int PositionLabelTop
        {
            get { return ScaleY(-19); }
        }

        internal int LengthLabelTop
        {
            get { return ScaleY(43); }
        }

        /// <summary>
        /// One entry per visible element after the first that has a visible previous section, in
        /// element order. Pixel widths are filled in only when customFiberSectionsLength is true.
        /// </summary>
        private List<RendererOlmFiberSection> olmFiberSectionCollection = null;

        public MeasurementRenderer()
        {
            // Copies the shared FONT's name, size and style and adds Bold.
            fontBold = new Font(Ralsanex.Renderer.Gdi.CommonRenderer.FONT.Name, Ralsanex.Renderer.Gdi.CommonRenderer.FONT.Size, Ralsanex.Renderer.Gdi.CommonRenderer.FONT.Style | FontStyle.Bold);
        }

        /// <summary>
        /// Keeps the X and size of the canvas transform and replaces only its Y with OffsetY.
        /// </summary>
        internal void ApplyOffset(GdiCanvas canvas)
        {
            // Rectangle is a struct, so this is a copy: it must be assigned back to
            // TransformCoordinate or the change is lost.
            var rect = canvas.TransformCoordinate;
            rect.Location = new Point(rect.Location.X, OffsetY);
            canvas.TransformCoordinate = rect;
        }

        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, bool force, OlmData olmData, LinkElementCollection filteredLinkElements, Size size)
        {
            // A null canvas gets an empty 0x0 Canvas2D, and layout runs. An existing canvas is
            // recomputed only when force is set. The canvas is never drawn into here; it marks
            // that layout has been done.
            if (canvasParam == null)
            {
                canvasParam = new Canvas2D(0, 0);
            }
            else if (!force)
            {
                return;
            }

            this.olmData = olmData;

            // Only the first measure is used. Example: link 1000, launch 150, receive 150 and a
            // NaN loop length give 1300. The loop length is added only when it is a number.
            if (olmData.HasOlmResult)
            {
                totalLinkLength = olmData.OlmMeasures[0].LinkLength + olmData.OlmMeasures[0].LaunchFiberLength + olmData.OlmMeasures[0].ReceiveFiberLength;

                if (!double.IsNaN(olmData.OlmMeasures[0].LoopLength))
                {
                    totalLinkLength += olmData.OlmMeasures[0].LoopLength;
                }
            }
            else if (olmData.HasBidirResult)
            {
                totalLinkLength = olmData.OlmBidirectionalMeasures[0].LinkLength;
            }
            else
            {
                // Data with neither an OLM nor a bidirectional result cannot be laid out.
                throw new ArgumentException();
            }

            // Count and section list are rebuilt on every layout pass, so stale sections from an
            // earlier link never remain.
            totalElementCount = 0;

            olmFiberSectionCollection = new List<RendererOlmFiberSection>();

            bool isTotalLinkZero = false;

            // A NaN or zero length starts again from 0, and the loop below then adds up the
            // visible section lengths so proportions still work.
            if (double.IsNaN(totalLinkLength) || totalLinkLength == 0.0)
            {
                isTotalLinkZero = true;
                totalLinkLength = 0.0;
            }

            foreach (var element in filteredLinkElements)
            {
                if (!element.Hidden)
                {
                    // The first element gets no section before it. Hidden elements add no section
                    // and are not counted.
                    if (element != filteredLinkElements[0] && element.PreviousFiberSectionVisible != null)
                    {
                        olmFiberSectionCollection.Add(new RendererOlmFiberSection(element.PreviousFiberSectionVisible, 0));

                        if (isTotalLinkZero)
                        {
                            totalLinkLength += element.PreviousFiberSectionVisible.Length;
                        }
                    }

                    totalElementCount++;

                    // A group replaces its own count of 1 with the number of its visible
                    // sub-elements.
                    if (element.SubLinkElements.Count > 0)
                    {
                        totalElementCount--;

                        foreach (var subElement in element.SubLinkElements.Where(item => !item.Hidden))
                        {
                            totalElementCount++;
                        }
                    }
                }
            }

            // Width left for sections once a full slot is set aside for every counted element.
            // With a width of 1000, 8 elements and a slot 80 wide, 1000 - 640 = 360. A negative
            // result is clamped to 0.
            var relativeWidth = size.Width - (totalElementCount * DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION.Width);

            relativeWidth = Math.Max(0, relativeWidth);

            customFiberSectionsLength = false;

            // Up to six elements always use custom widths. Above that, custom widths are used only
            // if the sections' natural pixel widths, summed, fit in relativeWidth. Otherwise each
            // section is later sized by TransformInPixel of its link percentage.
            if (totalElementCount <= 6)
            {
                customFiberSectionsLength = true;
            }
            else
            {
                int sectionsWidth = 0;

                foreach (var item in olmFiberSectionCollection)
                {
                    sectionsWidth += TransformInPixel(item.OlmFiberSection.Length / totalLinkLength);
                }

                if (sectionsWidth < relativeWidth)
                {
                    customFiberSectionsLength = true;
                }
            }

            if (customFiberSectionsLength)
            {
                int totalLengthInPixels = 0;

                foreach (var item in olmFiberSectionCollection)
                {
                    // Each section gets its length share of the width left after setting aside
                    // MINIMUM_SECTION_WIDTH per section. Example: 360 px, 3 sections and a minimum
                    // of 20 leave a pool of 300; a 10% section gets 30, which is above 20, so it
                    // becomes 50. A 5% section gets 15, which is at or below 20, so it becomes
                    // exactly 20.
                    int widthWithoutMinimumWidth = (int)((item.OlmFiberSection.Length / totalLinkLength) * (relativeWidth - (olmFiberSectionCollection.Count * MINIMUM_SECTION_WIDTH)));

                    if (widthWithoutMinimumWidth <= MINIMUM_SECTION_WIDTH)
                    {
                        item.OlmFiberSectionLengthInPixels = MINIMUM_SECTION_WIDTH;
                        totalLengthInPixels += item.OlmFiberSectionLengthInPixels;
                    }
                    else
                    {
                        item.OlmFiberSectionLengthInPixels = widthWithoutMinimumWidth + MINIMUM_SECTION_WIDTH;

                        // A widened section is cut back so the running total does not pass
                        // relativeWidth. Sections set to the minimum are not cut.
                        if (totalLengthInPixels + item.OlmFiberSectionLengthInPixels > relativeWidth)
                        {
                            item.OlmFiberSectionLengthInPixels = relativeWidth - totalLengthInPixels;
                        }

                        totalLengthInPixels += item.OlmFiberSectionLengthInPixels;
                    }
                }

                if (olmFiberSectionCollection.Count > 0)
                {
                    // The loop below spreads the leftover gap (relativeWidth -
                    // totalLengthInPixels) over sections whose width is still positive.
                    // deltaLength counts how much of that gap is still to place.
                    var deltaLength = Math.Abs(relativeWidth - totalLengthInPixels);

                    while (deltaLength > 0)
                    {
                        var olmFiberSectionListNotNone = olmFiberSectionCollection.Where(fs => fs.OlmFiberSectionLengthInPixels > 0);

                        var deltaLengthPerFiberSection = 0;
                        int remainder = 0;

                        if (olmFiberSectionListNotNone.Count() > 0)
                        {
                            // Integer division and C# remainder keep the gap's sign. A gap of +5
                            // over two sections gives 2 each plus 1 to the first (+3, +2). A gap
                            // of -5 gives -2 each plus -1 to the first (-3, -2).
                            deltaLengthPerFiberSection = (relativeWidth - totalLengthInPixels) / olmFiberSectionListNotNone.Count();
                            remainder = (relativeWidth - totalLengthInPixels) % olmFiberSectionListNotNone.Count();
                        }

                        foreach (var item in olmFiberSectionListNotNone)
                        {
                            int delta = deltaLengthPerFiberSection + remainder;

                            item.OlmFiberSectionLengthInPixels += delta;
                            // Only the first section of each pass takes the remainder.
                            remainder = 0;

                            deltaLength -= Math.Abs(delta);
                            totalLengthInPixels -= Math.Abs(delta);

                            // A width pushed below zero gives its overshoot back to deltaLength,
                            // so another pass runs. Sections at zero or below are left out of the
                            // next pass's set.
                            if (item.OlmFiberSectionLengthInPixels < 0)
                            {
                                deltaLength += -item.OlmFiberSectionLengthInPixels;
                                totalLengthInPixels += -item.OlmFiberSectionLengthInPixels;
                                totalLengthInPixels++;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds a bar canvas two rows high: the top row is drawn selected and the bottom row
        /// plain. It returns early when a canvas exists and force is not set.
        /// </summary>
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, bool force, OlmFiberSection section, double linkPercentage, bool selected)
        {
            if (canvasParam != null && !force)
            {
                return;
            }
            
            GdiCanvas destCanvas;

            if (customFiberSectionsLength)
            {
                // 25 px is both the default width and the floor. The width is taken from the first
                // precomputed section with the same Length, so sections of equal length all get
                // that first section's width.
                int widthInPixels = 25;

                foreach (var item in olmFiberSectionCollection)
                {
                    if(item.OlmFiberSection.Length == section.Length)
                    {
                        widthInPixels = item.OlmFiberSectionLengthInPixels;
                        break;
                    }
                }
                
                if (widthInPixels < 25)
                {
                    widthInPixels = 25;
                }

                destCanvas = new GdiCanvas(widthInPixels, DEFAULT_LINE_HEIGHT_WITH_SELECTION * 2, DpiX, DpiY);
            }
            else
            { 
                // Without custom widths, the bar width comes straight from the link percentage.
                destCanvas = new GdiCanvas(TransformInPixel(linkPercentage), DEFAULT_LINE_HEIGHT_WITH_SELECTION * 2, DpiX, DpiY);
            }

            // Height of each inner band: a quarter of a row, less the selection pen width.
            int halfInnerBorder = (int)Math.Round(DEFAULT_LINE_HEIGHT_WITH_SELECTION / 4d) - (int)SELECTION_BORDER_PEN.Width;

            (destCanvas.Graphics).DrawLine(SELECTION_BORDER_PEN, 0, 0, destCanvas.LocalCoordinate.Width, 0);
            (destCanvas.Graphics).FillRectangle(SELECTION_INNER_BRUSH_FIBER_SECTION, 0, DEFAULT_SELECTION_BORDER_WIDTH, destCanvas.LocalCoordinate.Width, halfInnerBorder);
            DrawSection(destCanvas.Graphics, 0, (int)Math.Round((double)destCanvas.WorldCoordinate.Height / 4D), destCanvas.LocalCoordinate.Width);
            (destCanvas.Graphics).FillRectangle(SELECTION_INNER_BRUSH_FIBER_SECTION, 0, DEFAULT_LINE_HEIGHT_WITH_SELECTION - halfInnerBorder - DEFAULT_SELECTION_BORDER_WIDTH, destCanvas.LocalCoordinate.Width, halfInnerBorder);
            (destCanvas.Graphics).DrawLine(SELECTION_BORDER_PEN, 0, DEFAULT_LINE_HEIGHT_WITH_SELECTION - DEFAULT_SELECTION_BORDER_WIDTH, destCanvas.LocalCoordinate.Width, DEFAULT_LINE_HEIGHT_WITH_SELECTION - DEFAULT_SELECTION_BORDER_WIDTH);
            (destCanvas.Graphics).FillRectangle(BACKGROUND_BRUSH, 0, DEFAULT_LINE_HEIGHT_WITH_SELECTION, destCanvas.LocalCoordinate.Width, DEFAULT_SELECTION_BORDER_WIDTH + halfInnerBorder);
            DrawSection(destCanvas.Graphics, 0, (int)Math.Round((double)destCanvas.WorldCoordinate.Height / 4D) + DEFAULT_LINE_HEIGHT_WITH_SELECTION, destCanvas.LocalCoordinate.Width);
            (destCanvas.Graphics).FillRectangle(BACKGROUND_BRUSH, 0, DEFAULT_LINE_HEIGHT_WITH_SELECTION * 2 - halfInnerBorder - DEFAULT_SELECTION_BORDER_WIDTH, destCanvas.LocalCoordinate.Width, halfInnerBorder + DEFAULT_SELECTION_BORDER_WIDTH);

            // When an existing Canvas2D is forced to redraw, the new canvas takes over its
            // transform position and local X, Y and height, keeping only its own new width. The
            // old canvas is then disposed.
            if (force && canvasParam is Canvas2D)
            {
                Canvas2D canvas = canvasParam as Canvas2D;

                if (canvas != null)
                {
                    destCanvas.TransformCoordinate = new Rectangle(canvas.TransformCoordinate.X, canvas.TransformCoordinate.Y, destCanvas.TransformCoordinate.Width, destCanvas.TransformCoordinate.Height);
                    destCanvas.LocalCoordinate = new Rectangle(canvas.LocalCoordinate.X, canvas.LocalCoordinate.Y, destCanvas.LocalCoordinate.Width, canvas.LocalCoordinate.Height);
                    canvas.Dispose();
                }
            }
            else
            {
                // A new canvas picks its visible row from the selected flag.
                destCanvas.LocalCoordinate = GetFiberSectionSelectionLocalCoordinates(destCanvas.WorldCoordinate, selected);
            }

            Rectangle rect = destCanvas.WorldCoordinate;
            // The visible world area is one row, so only the row chosen by LocalCoordinate shows.
            rect.Height = DEFAULT_LINE_HEIGHT_WITH_SELECTION;
            destCanvas.WorldCoordinate = rect;

            ApplyOffset(destCanvas);

            canvasParam = destCanvas;
        }

        /// <summary>
        /// Top-level element box, drawn with a scaled (4,4) offset on BackgroundColor. The local
        /// row is set only when a new canvas was built.
        /// </summary>
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, LinkElement element, MeasureState state, LinkElementPosition position, bool selected, Position relativePositionToSelectedFiberSection, bool hasDiagnostics)
        {
            if (Render(ref canvasParam, element, state, position, Scale(new Point(4, 4)), BackgroundColor, hasDiagnostics))
            {
                Canvas2D canvas = canvasParam as Canvas2D;

                if (canvas != null)
                {
                    // A value numerically above Position.None selects a neighbour-highlight row.
                    // Otherwise row 0 is used when selected and row 1 when not.
                    canvas.LocalCoordinate =
                        relativePositionToSelectedFiberSection > Position.None
                            ? GetFiberSectionSelectionLocalCoordinates(canvas.WorldCoordinate, canvas.Image.Height, relativePositionToSelectedFiberSection)
                            : GetElementSelectionLocalCoordinates(canvas.WorldCoordinate, selected);
                }
            }
        }
        
        /// <summary>
        /// Builds a group box one slot wide per visible sub-element, with at least one slot. It
        /// returns false without drawing when a canvas already exists.
        /// </summary>
        public bool RenderGroup(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, LinkElement element, MeasureState state, LinkElementPosition position, List<Overlay> overlays)
        {
            if (canvasParam != null)
            {
                return false;
            }

            SubLinkElementCollection subLinkElements = element.SubLinkElements;
            int elementNumberToShow = 0;

            foreach (var subElement in subLinkElements)
            {
                if (!subElement.Hidden)
                {
                    elementNumberToShow++;
                }
            }

            if (elementNumberToShow == 0)
            {
                elementNumberToShow = 1;
            }

            var destCanvas = new GdiCanvas(
                DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION.Width * elementNumberToShow,
                DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION.Height, 
                DpiX, 
                DpiY);
                
            destCanvas.Clear(Color.White);

            var g = destCanvas.Graphics;

            // The whole box is filled with the group's status colour. Sub-element boxes are later
            // drawn on that colour as their background.
            g.FillRectangle(STATUS_BRUSHES[StatusIndex(state)], new Rectangle(destCanvas.LocalCoordinate.X, destCanvas.LocalCoordinate.Y, destCanvas.LocalCoordinate.Width, destCanvas.LocalCoordinate.Height));

            // The rectangle is one scaled pixel smaller on the right and bottom, so the outline,
            // which GDI+ draws one pixel past width and height, stays inside the bitmap.
            Rectangle rect = new Rectangle(
                destCanvas.LocalCoordinate.X, 
                destCanvas.LocalCoordinate.Y,
                destCanvas.LocalCoordinate.Width - ScaleX(1), 
                destCanvas.LocalCoordinate.Height - ScaleY(1));

            using (Pen borderPen = new Pen(Color.Black))
            {
                g.DrawRectangle(borderPen, rect);
            }

            Image overlayImage = null;

            // The status icon is not drawn into the bitmap. It is added to the caller's overlays
            // list near the bottom-right corner, and only Success and Fail add one.
            if (state == MeasureState.Success)
            {
                overlayImage = ScaledImageResources.GetSuccess(this);
            }
            
            if (state == MeasureState.Fail)
            {
                overlayImage = ScaledImageResources.GetFail(this);
            }

            if (overlayImage != null)
            {
                overlays.Add(new Overlay(overlayImage, new Point(rect.Width - ScaleX(5), rect.Height - ScaleY(11))));
            }

            int leftPadding = 0, rightPadding = 0;

            // 15 scaled pixels are left clear on the side where the group starts or ends the link,
            // so no section line runs past it.
            if ((position.RelativePosition & Position.First) == Position.First || (position.RelativePosition & Position.MiddleFirst) == Position.MiddleFirst)
            {
                leftPadding = ScaleX(15);
            }

            if ((position.RelativePosition & Position.Last) == Position.Last || (position.RelativePosition & Position.MiddleLast) == Position.MiddleLast)
            {
                rightPadding = ScaleX(15);
            }

            // The line through the middle is drawn when the group has more than one visible
            // sub-element, or when it sits at the Last or MiddleLast position.
            if (elementNumberToShow > 1 || (position.RelativePosition & Position.Last) == Position.Last || (position.RelativePosition & Position.MiddleLast) == Position.MiddleLast)
            {
                DrawSection(destCanvas.Graphics, leftPadding, destCanvas.LocalCoordinate.Height / 2, destCanvas.LocalCoordinate.Width - leftPadding - rightPadding);
            }

            ApplyOffset(destCanvas);

            canvasParam = destCanvas;
            
            return true;
        }

        /// <summary>
        /// Sub-element box inside a group, drawn with a (4,3) offset on the colour of the group's
        /// state, so it blends with the group fill.
        /// </summary>
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, SubLinkElement subElement, MeasureState state, MeasureState groupState, LinkElementPosition position, bool selected, bool hasDiagnostics)
        {
            bool isNewCanvas = canvasParam == null;

            Render(ref canvasParam, subElement, state, position, Scale(new Point(4, 3)), STATUS_COLORS[StatusIndex(groupState)], hasDiagnostics);

            Canvas2D canvas = canvasParam as Canvas2D;

            if (canvas != null)
            {
                canvas.LocalCoordinate = GetElementSelectionLocalCoordinates(canvas.WorldCoordinate, selected);

                // A newly built canvas is one scaled pixel narrower and shorter on each side than
                // a slot. Moving it one scaled pixel right and down centres it in the slot.
                if (isNewCanvas)
                {
                    canvas.TransformCoordinate = new Rectangle(canvas.TransformCoordinate.X + ScaleX(1), canvas.TransformCoordinate.Y + ScaleY(1), canvas.TransformCoordinate.Width, canvas.TransformCoordinate.Height);
                }
            }
        }


        /// <summary>
        /// Builds the stacked-row canvas for one element and returns true. It returns false and
        /// leaves canvasParam alone when a canvas already exists.
        /// </summary>
        private bool Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, BaseLinkElement element, MeasureState state, LinkElementPosition position, Point positionOffset, Color backgroundColor, bool hasDiagnostics)
        {
            if (canvasParam != null)
            {
                return false;
            }

            GdiCanvas destCanvas;
            int rowsHeight;
            Rectangle rect;

            if (element is SubLinkElement)
            {
                // Sub-elements get two rows: selected and plain.
                destCanvas = new GdiCanvas(DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION.Width - ScaleX(2), (int)Math.Round((DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION.Height - ScaleY(2) ) * 2D), DpiX, DpiY);
                rowsHeight = (int)Math.Round((double)destCanvas.WorldCoordinate.Height / 2D);
            }
            else
            {
                // These flags are true when the position lacks First/MiddleFirst (isFirst) or
                // Last/MiddleLast (isLast). Each one that is true adds a neighbour-highlight row
                // to the canvas.
                bool isFirst = (position.RelativePosition & Position.First) != Position.First && (position.RelativePosition & Position.MiddleFirst) != Position.MiddleFirst;
                bool isLast = (position.RelativePosition & Position.Last) != Position.Last && (position.RelativePosition & Position.MiddleLast) != Position.MiddleLast;

                int canvasSizeMultiplier = 2;

                if (isFirst)
                {
                    canvasSizeMultiplier++;
                }

                if (isLast)
                {
                    canvasSizeMultiplier++;
                }

                destCanvas = new GdiCanvas(DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION.Width, DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION.Height * canvasSizeMultiplier, DpiX, DpiY);
                rowsHeight = (int)Math.Round((double)destCanvas.WorldCoordinate.Height / (double)canvasSizeMultiplier);

                if (isFirst)
                {
                    using (Bitmap imageFirst = new Bitmap(destCanvas.WorldCoordinate.Width, rowsHeight))
                    {
                        imageFirst.SetResolution(DpiX, DpiY);

                        int outSelectionHeightMultiplier = 1;

                        // With both extra rows (4 rows): 0 selected, 1 plain, 2 drawn with
                        // Position.Last, 3 drawn with Position.First. With one extra row, that row
                        // is row 2.
                        if (canvasSizeMultiplier == 4)
                        {
                            outSelectionHeightMultiplier++;
                        }

                        Render(imageFirst, element, state, position, positionOffset, backgroundColor, false, Position.Last, hasDiagnostics);

                        destCanvas.Graphics.DrawImage(imageFirst, 0, rowsHeight * (canvasSizeMultiplier - outSelectionHeightMultiplier));
                    }
                }

                if (isLast)
                {
                    using (Bitmap imageLast = new Bitmap(destCanvas.WorldCoordinate.Width, rowsHeight))
                    {
                        imageLast.SetResolution(DpiX, DpiY);
                        Render(imageLast, element, state, position, positionOffset, backgroundColor, false, Position.First, hasDiagnostics);
                        destCanvas.Graphics.DrawImage(imageLast, 0, rowsHeight * (canvasSizeMultiplier - 1));
                    }
                }
            }

            // Row 0 is drawn selected.
            using (Bitmap imageInner = new Bitmap(destCanvas.WorldCoordinate.Width, rowsHeight))
            {
                imageInner.SetResolution(DpiX, DpiY);
                Render(imageInner, element, state, position, positionOffset, backgroundColor, true, Position.None, hasDiagnostics);
                destCanvas.Graphics.DrawImage(imageInner, 0, 0);
            }

            // Row 1 is drawn plain.
            using (Bitmap imageOuter = new Bitmap(destCanvas.WorldCoordinate.Width, rowsHeight))
            {
                imageOuter.SetResolution(DpiX, DpiY);
                Render(imageOuter, element, state, position, positionOffset, backgroundColor, false, Position.None, hasDiagnostics);
                destCanvas.Graphics.DrawImage(imageOuter, 0, rowsHeight);
            }

            rect = destCanvas.WorldCoordinate;
            // World height is cut to one row, so LocalCoordinate selects which stacked row shows.
            rect.Height = rowsHeight;
            destCanvas.WorldCoordinate = rect;
            
            // Sub-element canvases get no Y offset. Their position comes from the caller's
            // transform shift.
            if (!(element is SubLinkElement))
            {
                ApplyOffset(destCanvas);
            }

            canvasParam = destCanvas;
            
            return true;
        }

        /// <summary>
        /// Draws one row: the background, an optional selection frame, the section line, an
        /// optional neighbour-section highlight band and then the element box.
        /// </summary>
        private void Render(Image destImage, BaseLinkElement element, MeasureState state, LinkElementPosition position, Point positionOffset, Color backgroundColor, bool selected, Position relativePositionToSelectedFiber, bool hasDiagnostics)
        {
            Image image = destImage;
            using (Graphics srcGraphics = Graphics.FromImage(image))
            {
                srcGraphics.Clear(backgroundColor);

                if (selected)
                {
                    // A LinkElement frame fills the row. A SubLinkElement frame is inset by one
                    // scaled pixel.
                    if (element is LinkElement)
                    {
                        srcGraphics.DrawRectangle(SELECTION_BORDER_PEN, new Rectangle(0, 0, image.Width - (int)SELECTION_BORDER_PEN.Width, image.Height - (int)SELECTION_BORDER_PEN.Width));
                        srcGraphics.FillRectangle(SELECTION_INNER_BRUSH_ELEMENT, new Rectangle((int)SELECTION_BORDER_PEN.Width, (int)SELECTION_BORDER_PEN.Width, image.Width - (2 * (int)SELECTION_BORDER_PEN.Width), image.Height - (2 *(int)SELECTION_BORDER_PEN.Width)));
                    }
                    else if (element is SubLinkElement)
                    {
                        srcGraphics.DrawRectangle(SELECTION_BORDER_PEN, new Rectangle(ScaleX(1), ScaleY(1), image.Width - (2 * (int)SELECTION_BORDER_PEN.Width), image.Height - (2 * (int)SELECTION_BORDER_PEN.Width) - ScaleY(1)));
                        srcGraphics.FillRectangle(SELECTION_INNER_BRUSH_ELEMENT, new Rectangle((int)SELECTION_BORDER_PEN.Width + ScaleX(1), (int)SELECTION_BORDER_PEN.Width + ScaleX(1), image.Width - (2 * (int)SELECTION_BORDER_PEN.Width) - ScaleX(1), image.Height - (2 * (int)SELECTION_BORDER_PEN.Width) - ScaleY(2)));
                    }
                }

                int leftPadding = 0, rightPadding = 0;

                // Paddings follow the element's own position in the link: 10 scaled pixels on the
                // left for First/MiddleFirst and 15 on the right for Last/MiddleLast.
                if ((position.RelativePosition & Position.First) == Position.First || (position.RelativePosition & Position.MiddleFirst) == Position.MiddleFirst)
                {
                    leftPadding = ScaleX(10);
                }

                if ((position.RelativePosition & Position.Last) == Position.Last || (position.RelativePosition & Position.MiddleLast) == Position.MiddleLast)
                {
                    rightPadding = ScaleX(15);
                }

                DrawSection(srcGraphics, leftPadding, (int)Math.Round((double)image.Height / 2d), image.Width - rightPadding);

                // The highlight is drawn when the neighbour position holds any of the four flags.
                // The switch matches single values only, so a combined value keeps the element's
                // own paddings.
                if ((relativePositionToSelectedFiber & Position.First) == Position.First || (relativePositionToSelectedFiber & Position.MiddleFirst) == Position.MiddleFirst || (relativePositionToSelectedFiber & Position.Last) == Position.Last || (relativePositionToSelectedFiber & Position.MiddleLast) == Position.MiddleLast)
                {
                    switch (relativePositionToSelectedFiber)
                    {
                        case Position.First:
                        case Position.MiddleFirst:
                            leftPadding = ScaleX(10);
                            break;

                        case Position.Last:
                        case Position.MiddleLast:
                            rightPadding = ScaleX(15);
                            break;
                    }

                    int halfInnerBorder = (int)Math.Round(DEFAULT_LINE_HEIGHT_WITH_SELECTION / 4d);
                    // Top of a band DEFAULT_LINE_HEIGHT_WITH_SELECTION tall, centred vertically. A
                    // 60 px row and a 20 px band give 30 - 10 = 20. The matching bottom line is at
                    // round(80 / 2) minus the pen width, which is 39 for a 1 px pen.
                    int deltaHeight = (int)Math.Round((double)image.Height / 2d) - (int)Math.Round(DEFAULT_LINE_HEIGHT_WITH_SELECTION/2d);

                    srcGraphics.DrawLine(SELECTION_BORDER_PEN, leftPadding, deltaHeight, image.Width - rightPadding, deltaHeight);
                    srcGraphics.FillRectangle(SELECTION_INNER_BRUSH_FIBER_SECTION, leftPadding, deltaHeight + (int)SELECTION_BORDER_PEN.Width, image.Width - rightPadding, halfInnerBorder - (int)SELECTION_BORDER_PEN.Width);

                    deltaHeight = (int)Math.Round((double)(image.Height + DEFAULT_LINE_HEIGHT_WITH_SELECTION) / 2d) - (int)SELECTION_BORDER_PEN.Width;
                    srcGraphics.FillRectangle(SELECTION_INNER_BRUSH_FIBER_SECTION, leftPadding, deltaHeight - halfInnerBorder + (int)SELECTION_BORDER_PEN.Width, image.Width - rightPadding, halfInnerBorder - (int)SELECTION_BORDER_PEN.Width);
                    srcGraphics.DrawLine(SELECTION_BORDER_PEN, leftPadding, deltaHeight, image.Width - rightPadding, deltaHeight);
                }

                // The box background matches the selection fill when selected, so the box shows no
                // plain-coloured patch inside the frame.
                Render(srcGraphics, element, state, position, positionOffset, selected ? SELECTION_INNER_BRUSH_ELEMENT.Color : backgroundColor, hasDiagnostics);
            }
        }

        /// <summary>
        /// Draws the element box on its own DEFAULT_LINK_ELEMENT_SIZE bitmap, then copies it at
        /// native size into destGraphics at positionOffset. The bitmap is released in the finally
        /// block.
        /// </summary>
        private void Render(Graphics destGraphics, BaseLinkElement element, MeasureState state, LinkElementPosition position, Point positionOffset, Color backgroundColor, bool hasDiagnostics)
        {
            Bitmap image = new Bitmap(DEFAULT_LINK_ELEMENT_SIZE.Width, DEFAULT_LINK_ELEMENT_SIZE.Height, PixelFormat.Format32bppRgb);

            try
            {
                image.SetResolution(DpiX, DpiY);
                using (Graphics srcGraphics = Graphics.FromImage(image))
                {
                    srcGraphics.Clear(backgroundColor);

                    // Measurement elements, and elements flagged both LinkStart and NotOnLink,
                    // always get the Fail frame, whatever the state.
                    if (element.Type == LinkElementType.Measurement || (element.Status & (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink)) == (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink))
                    {
                        srcGraphics.DrawImage(ScaledImageResources.GetElementStateImage(this, MeasureState.Fail), 0, 0);
                    }
                    else
                    {
                        srcGraphics.DrawImage(ScaledImageResources.GetElementStateImage(this, state), 0, 0);
                    }

                    // A splitter with no custom name shows the 2xN image or its type icon, plus a
                    // ratio label of "2:" or "1:" followed by SplitterRatio, or by the
                    // question-mark resource when the ratio is 0.
                    if (element.Type == LinkElementType.Splitter && string.IsNullOrEmpty(element.CustomElementName))
                    {
                        if (element.TwoByNSplitter)
                        {
                            srcGraphics.DrawImage(ScaledImageResources.GetTYPE_2N_SPLITTER(this), 0, 0);
                        }
                        else
                        {
                            RenderElementInsideBox(image, element, position);
                        }

                        using (Font boldFont = new Font(Ralsanex.Renderer.Properties.RenderingSettings.Default.FontFamily, 7, FontStyle.Bold))
                        {
                            srcGraphics.DrawString(string.Format("{0}:{1}",
                                element.TwoByNSplitter ? "2" : "1",
                                element.SplitterRatio != 0 ? element.SplitterRatio.ToString() : Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_SYMBOL_QUESTION),
                                boldFont,
                                SPLITTER_TEXT_BRUSH,
                                ScaleX(4),
                                ScaleY(2));
                        }
                    }
                    else if (element.Type == LinkElementType.Custom)
                    {
                        RenderElementInsideBox(image, element, position);

                        if(!String.IsNullOrEmpty(element.CustomElementName))
                        {
                            using (Font boldFont = new Font(Ralsanex.Renderer.Properties.RenderingSettings.Default.FontFamily, 7, FontStyle.Bold))
                            {
                                var customElementName = element.CustomElementName;
                                // Names over six characters keep their first six and get "...", so
                                // "Coupler7" becomes "Couple...".
                                if (customElementName.Length > 6)
                                    customElementName = customElementName.Substring(0, 6) + "...";

                                srcGraphics.DrawString(customElementName,
                                    boldFont,
                                    SPLITTER_TEXT_BRUSH,
                                    ScaleX(4),
                                    ScaleY(2));
                            }
                        }
                        else
                        {
                            using (Font boldFont = new Font(Ralsanex.Renderer.Properties.RenderingSettings.Default.FontFamily, 7, FontStyle.Bold))
                            {
                                string text = string.Empty;

                                // Without a tag, Ratio is shown as a percentage split: 0.3 gives
                                // "30/70".
                                if(string.IsNullOrEmpty(element.Tag))
                                    text = string.Format("{0}/{1}", (int)Math.Round(element.Ratio * 100), (100 - (int)Math.Round(element.Ratio * 100)).ToString());
                                else
                                    text = element.Tag;

                                SizeF size = srcGraphics.MeasureString(text, boldFont);
                                Font renderFont = boldFont;

                                // Text measured wider than 45 px is drawn 1.5 pt smaller. That
                                // smaller font is disposed once the text is drawn.
                                if(size.Width > 45)
                                    renderFont = new Font(Ralsanex.Renderer.Properties.RenderingSettings.Default.FontFamily, boldFont.Size - 1.5F, FontStyle.Bold);

                                srcGraphics.DrawString(text,
                                    renderFont,
                                    SPLITTER_TEXT_BRUSH,
                                    ScaleX(4),
                                    ScaleY(2));

                                if (renderFont != boldFont)
                                    renderFont.Dispose();

                                // The splitter ratio goes on a second line, ten scaled pixels
                                // lower.
                                string splitterRatio = string.Format("{0}{1}", "1:", element.SplitterRatio);

                                srcGraphics.DrawString(splitterRatio,
                                    boldFont,
                                    SPLITTER_TEXT_BRUSH,
                                    ScaleX(4),
                                    ScaleY(12));
                            }
                        }
                    }
                    else
                    {
                        RenderElementInsideBox(image, element, position);
                    }

                    // Bottom-right status icon: Fail for Fail, NotTested and the forced-Fail cases
                    // above, Success for Success, and nothing for other states.
                    if (state == MeasureState.Fail || state == MeasureState.NotTested || element.Type == LinkElementType.Measurement || (element.Status & (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink)) == (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink))
                    {
                        srcGraphics.DrawImage(ScaledImageResources.GetFail(this), ScaleX(37), ScaleY(37));
                    }
                    else if (state == MeasureState.Success)
                    {
                        srcGraphics.DrawImage(ScaledImageResources.GetSuccess(this), ScaleX(37), ScaleY(37));
                    }

                    // Bottom-left marker: AB when both LinkStart and LinkEnd are set, otherwise B
                    // or A.
                    if ((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart && (element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                    {
                        srcGraphics.DrawImage(ScaledImageResources.GetPositionAB(this), ScaleX(1), ScaleY(37));
                    }
                    else if ((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                    {
                        srcGraphics.DrawImage(ScaledImageResources.GetPositionB(this), ScaleX(1), ScaleY(37));
                    }
                    else if ((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                    {
                        srcGraphics.DrawImage(ScaledImageResources.GetPositionA(this), ScaleX(1), ScaleY(37));
                    }

                    if(hasDiagnostics)
                    {
                        srcGraphics.DrawImage(ScaledImageResources.GetDiagnosed(this), ScaleX(37), ScaleY(1));
                    }

                    // Loop icons sit centred horizontally, chosen by the LoopStart/LoopEnd flags,
                    // with the middle icon when both are set.
                    if (!(Measurement is OlmBidirectionalMeasurement))
                    {
                        if ((element.Status & LinkElementStatus.LoopStart) == LinkElementStatus.LoopStart && (element.Status & LinkElementStatus.LoopEnd) == LinkElementStatus.LoopEnd)
                        {
                            srcGraphics.DrawImage(ScaledImageResources.GetFiber_LoopMiddle(this), (image.Width - LOOP_ICON_SIZE.Width) / 2, ScaleY(37));
                        }
                        else if ((element.Status & LinkElementStatus.LoopStart) == LinkElementStatus.LoopStart)
                        {
                            srcGraphics.DrawImage(ScaledImageResources.GetFiber_LoopStart(this), (image.Width - LOOP_ICON_SIZE.Width) / 2, ScaleY(37));
                        }
                        else if ((element.Status & LinkElementStatus.LoopEnd) == LinkElementStatus.LoopEnd)
                        {
                            srcGraphics.DrawImage(ScaledImageResources.GetFiber_LoopEnd(this), (image.Width - LOOP_ICON_SIZE.Width) / 2, ScaleY(37));
                        }
                    }

                    Rectangle srcRect = new Rectangle()
                    {
                        Width = image.Width,
                        Height = image.Height
                    };

                    Rectangle destRect = new Rectangle()
                    {
                        X = positionOffset.X,
                        Y = positionOffset.Y,
                        Height = image.Height,
                        Width = image.Width,
                    };

                    destGraphics.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
                }
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                }
            }
        }

        /// <summary>
        /// Decodes image bytes. It returns null for null data or for any exception during decoding.
        /// </summary>
        internal static Bitmap GetImageFromData(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            Bitmap image = null;

            try
            {
                using (MemoryStream stream = new MemoryStream(data))
                using (Bitmap decoded = new Bitmap(stream))
                {
                    // The decoded bitmap is copied so the result no longer depends on the stream,
                    // which GDI+ needs kept open for a bitmap loaded from it. The disposed stream
                    // and decoded bitmap would otherwise leave it unusable.
                    return new Bitmap(decoded);
                }
            }
            catch
            {
            }

            return image;
        }

        /// <summary>
        /// Paints the element's icon over the whole box bitmap. It prefers a custom "Icon" entry
        /// matching the element's custom name and type, and otherwise uses the standard type image.
        /// </summary>
        private void RenderElementInsideBox(Bitmap boxImage, BaseLinkElement element, LinkElementPosition position)
        {
            // Custom elements are read from the first measure as an OlmMeasurement when it is one,
            // and as an OlmBidirectionalMeasurement otherwise.
            CustomElementCollection customElements = (olmData.FirstMeasure is OlmMeasurement) ? (olmData.FirstMeasure as OlmMeasurement).CustomElements : (olmData.FirstMeasure as OlmBidirectionalMeasurement).CustomElements;

            CustomElement customElement = customElements == null ? null : customElements.Find(element.CustomElementName, element.Type);

            Bitmap image = null;
            Bitmap customImage = null;

            if (customElement != null)
            {
                CustomElementData data = customElement.Datas.Find("Icon");
                image = data == null ? null : GetImageFromData(data.Data);
                customImage = image;
            
                // A decoded icon gets the renderer DPI only when PixelRatio is not 1.
                if (image != null && PixelRatio != 1)
                {
                    image.SetResolution(DpiX, DpiY);
                }
            }

            if (image == null)
            {
                image = ScaledImageResources.GetElementTypeImage(this, element, position.RelativePosition);
            }

            // With no custom or standard image, the box keeps only what was drawn before.
            if (image == null)
            {
                return;
            }

            // Although named srcRect, this is the destination: the full box. The icon's own bounds
            // are the source, so the icon is stretched to the box size.
            Rectangle srcRect = new Rectangle()
            {
                X = 0,
                Y = 0,
                Width = boxImage.Width,
                Height = boxImage.Height
            };

            GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;

            using (Graphics boxGraphics = Graphics.FromImage(boxImage))
            {
                boxGraphics.DrawImage(image, srcRect, image.GetBounds(ref graphicsUnit), graphicsUnit);
            }

            // Only the image decoded here is disposed. The fallback from ScaledImageResources is
            // left alone.
            if (customImage != null)
            {
                customImage.Dispose();
            }
        }

        /// <summary>
        /// Length label centred on the section canvas's local width, placed LengthLabelTop below
        /// it. It returns null for a non-Canvas2D canvas or when the label renderer gives no image.
        /// </summary>
        public Overlay CreateFiberSectionOverlay(Ralsanex.Renderer.Canvas.Canvas canvasParam, string text, Ralsanex.Renderer.Interfaces.ILabelRenderer labelRenderer)
        {
            Canvas2D canvas = canvasParam as Canvas2D;

            if (canvas != null)
            {
                Bitmap textImage = labelRenderer.RenderLabel(text, FONT, BackgroundColor);

                if (textImage != null)
                {
                    Point labelPoint = new Point((canvas.LocalCoordinate.Width - textImage.Width) / 2, LengthLabelTop);
                    return new Overlay(textImage, labelPoint);
                }
            }

            return null;
        }

        public Overlay CreateFiberSectionFailOverlay(Ralsanex.Renderer.Canvas.Canvas canvasParam)
        {
            Canvas2D canvas = canvasParam as Canvas2D;

            if (canvas != null)
            {
                Size size;
                
                // The fail image is copied so the overlay holds its own bitmap. It is centred in
                // the canvas's local area.
                Bitmap actionOverlayImage = new Bitmap(ScaledImageResources.GetFail(this));
                size = actionOverlayImage.Size;
                
                if (actionOverlayImage != null)
                {
                    Point labelPoint = new Point((canvas.LocalCoordinate.Width - size.Width) / 2, (canvas.LocalCoordinate.Height - size.Height) / 2);
                    return new Overlay(actionOverlayImage, labelPoint);
                }
            }

            return null;
        }

        public Overlay CreateLinkElementPositionOverlay(Ralsanex.Renderer.Canvas.Canvas canvasParam, string text, Ralsanex.Renderer.Interfaces.ILabelRenderer labelRenderer)
        {
            Canvas2D canvas = canvasParam as Canvas2D;

            if (canvas != null)
            {
                Bitmap textImage = labelRenderer.RenderLabel(text, FONT, BackgroundColor);

                if (textImage != null)
                {
                    // Centred on the full image width of the element canvas, at PositionLabelTop
                    // above it.
                    int offset = (canvas.Image.Width - textImage.Width) / 2;
                    Point labelPoint = new Point(offset, PositionLabelTop);
                    return new Overlay(textImage, labelPoint) { Name = "LinkElementPosition" };
                }
            }

            return null;
        }

        public Overlay CreateSubLinkElementPositionOverlay(Ralsanex.Renderer.Canvas.Canvas canvasParam, string text, Ralsanex.Renderer.Interfaces.ILabelRenderer labelRenderer)
        {
            Canvas2D canvas = canvasParam as Canvas2D;

            if (canvas != null)
            {
                Bitmap textImage = labelRenderer.RenderLabel(text, FONT, BackgroundColor);

                if (textImage != null)
                {
                    int offset = (canvas.Image.Width - textImage.Width) / 2;
                    // Sub-element position labels sit one scaled pixel higher than element labels
                    // but share the "LinkElementPosition" name.
                    Point labelPoint = new Point(offset, PositionLabelTop - ScaleY(1));
                    return new Overlay(textImage, labelPoint) { Name = "LinkElementPosition" };
                }
            }

            return null;
        }

        public Overlay CreateLinkElementNumberOverlay(Ralsanex.Renderer.Canvas.Canvas canvasParam, int number, Ralsanex.Renderer.Interfaces.ILabelRenderer labelRenderer)
        {
            Canvas2D canvas = canvasParam as Canvas2D;

            if (canvas != null)
            {
                // Number 0 is shown as an empty label. Other numbers are formatted with the
                // invariant culture and drawn in fontBold.
                string text = number == 0 ? string.Empty : number.ToString(CultureInfo.InvariantCulture);

                Bitmap textImage = labelRenderer.RenderLabel(text, fontBold, BackgroundColor);

                if (textImage != null)
                {
                    int offset = (canvas.Image.Width - textImage.Width) / 2;
                    Point labelPoint = new Point(offset, NumberLabelTop);
                    return new Overlay(textImage, labelPoint) { Name = "LinkElementNumber" };
                }
            }

            return null;
        }

        /// <summary>
        /// Single-frame animation that moves a section canvas to its selected or plain row. It
        /// returns null when the layer canvas is not a Canvas2D.
        /// </summary>
        public Animation GetSelectFiberSectionAnimation(Ralsanex.Renderer.Layers.Layer layer, bool selected)
        {
            Canvas2D srcCanvas = layer.Canvas as Canvas2D;

            if (srcCanvas == null)
            {
                return null;
            }

            return new TextureAnimation(layer, new List<TextureAnimationFrame>()
                {
                    new TextureAnimationFrame(GetFiberSectionSelectionLocalCoordinates(srcCanvas.WorldCoordinate, selected), 1)
                });
        }

        /// <summary>
        /// Moves an element canvas to the row for the layer's current position relative to the
        /// selected section.
        /// </summary>
        public Animation GetSelectFiberSectionAnimation(LinkElementLayer layer)
        {
            Canvas2D srcCanvas = layer.Canvas as Canvas2D;

            if (srcCanvas == null)
            {
                return null;
            }

            return new TextureAnimation(layer, new List<TextureAnimationFrame>()
                {
                    new TextureAnimationFrame(GetFiberSectionSelectionLocalCoordinates(srcCanvas.WorldCoordinate, srcCanvas.Image.Height, layer.RelativePositionToSelectedFiberSection), 1)
                });
        }

        /// <summary>
        /// Moves an element or sub-element canvas between row 0 (selected) and row 1 (plain).
        /// </summary>
        public Animation GetSelectElementAnimation(Ralsanex.Renderer.Layers.Layer layer, bool selected)
        {
            Canvas2D srcCanvas = layer.Canvas as Canvas2D;

            if (srcCanvas == null)
            {
                return null;
            }

            return new TextureAnimation(layer, new List<TextureAnimationFrame>()
                {
                    new TextureAnimationFrame(GetElementSelectionLocalCoordinates(srcCanvas.WorldCoordinate, selected), 1)
                });
        }

        /// <summary>
        /// Row 0 when selected and row 1 when not. Rows are one world height tall.
        /// </summary>
        private Rectangle GetElementSelectionLocalCoordinates(Rectangle layerCanvasWorldCoordinate, bool selected)
        {
            return selected ?
                new Rectangle(0, 0, layerCanvasWorldCoordinate.Width, layerCanvasWorldCoordinate.Height) :
                new Rectangle(0, layerCanvasWorldCoordinate.Height, layerCanvasWorldCoordinate.Width, layerCanvasWorldCoordinate.Height);
        }

        /// <summary>
        /// Same two-row choice for section canvases, using the fixed section row height.
        /// </summary>
        private Rectangle GetFiberSectionSelectionLocalCoordinates(Rectangle layerCanvasWorldCoordinate, bool selected)
        {
            return selected ?
                new Rectangle(0, 0, layerCanvasWorldCoordinate.Width, DEFAULT_LINE_HEIGHT_WITH_SELECTION) :
                new Rectangle(0, DEFAULT_LINE_HEIGHT_WITH_SELECTION, layerCanvasWorldCoordinate.Width, DEFAULT_LINE_HEIGHT_WITH_SELECTION);
        }

        /// <summary>
        /// Picks the neighbour-highlight row. Last/MiddleLast maps to row 2. First/MiddleFirst maps
        /// to the bottom row, found as image height divided by row height, less one: row 3 of a
        /// 4-row canvas or row 2 of a 3-row one. Any other value maps to the plain row 1.
        /// </summary>
        private Rectangle GetFiberSectionSelectionLocalCoordinates(Rectangle layerCanvasWorldCoordinate, int layerCanvasImageHeight, Position position)
        {
            if ((position & Position.Last) == Position.Last || (position & Position.MiddleLast) == Position.MiddleLast)
            {
                return new Rectangle(0, layerCanvasWorldCoordinate.Height * 2, layerCanvasWorldCoordinate.Width, layerCanvasWorldCoordinate.Height);
            }
            else if ((position & Position.First) == Position.First || (position & Position.MiddleFirst) == Position.MiddleFirst)
            {
                //FIRST OR MIDDLE FIRST
                int rowToRender = (layerCanvasImageHeight / layerCanvasWorldCoordinate.Height) - 1;
                return new Rectangle(0, layerCanvasWorldCoordinate.Height * rowToRender, layerCanvasWorldCoordinate.Width, layerCanvasWorldCoordinate.Height);
            }
            else
            {
                //NONE
                return new Rectangle(0, layerCanvasWorldCoordinate.Height, layerCanvasWorldCoordinate.Width, layerCanvasWorldCoordinate.Height);
            }
        }

        /// <summary>
        /// Draws the horizontal section line centred on y: a background band, coloured bands, then
        /// a background band.
        /// </summary>
        private void DrawSection(Graphics graphics, int x, int y, int width)
        {
            // y arrives as the centre and is moved up by half DEFAULT_LINE_HEIGHT. With y 30 and a
            // height of 6, drawing starts at 27.
            y -= (DEFAULT_LINE_HEIGHT / 2);

            // At pixel ratio 1 there are six 1-pixel bands with four colours. At other ratios
            // there are seven bands, each ScaleY(1) tall, with five large-brush colours.
            if (PixelRatio == 1)
            {
                graphics.FillRectangle(BACKGROUND_BRUSH, x, y, width, 1);
                graphics.FillRectangle(SECTION_BRUSH_1, x, ++y, width, 1);
                graphics.FillRectangle(SECTION_BRUSH_2, x, ++y, width, 1);
                graphics.FillRectangle(SECTION_BRUSH_3, x, ++y, width, 1);
                graphics.FillRectangle(SECTION_BRUSH_4, x, ++y, width, 1);
                graphics.FillRectangle(BACKGROUND_BRUSH, x, ++y, width, 1);
            }
            else
            {
                int ydelta = ScaleY(1);

                graphics.FillRectangle(BACKGROUND_BRUSH, x, y, width, ydelta);
                y += ydelta;
                graphics.FillRectangle(SECTION_BRUSH_LARGE_1, x, y, width, ydelta);
                y += ydelta;
                graphics.FillRectangle(SECTION_BRUSH_LARGE_2, x, y, width, ydelta);
                y += ydelta;
                graphics.FillRectangle(SECTION_BRUSH_LARGE_3, x, y, width, ydelta);
                y += ydelta;
                graphics.FillRectangle(SECTION_BRUSH_LARGE_4, x, y, width, ydelta);
                y += ydelta;
                graphics.FillRectangle(SECTION_BRUSH_LARGE_5, x, y, width, ydelta);
                y += ydelta;
                graphics.FillRectangle(BACKGROUND_BRUSH, x, y, width, ydelta);
            }
        }
    }
}
