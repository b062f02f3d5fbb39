/*
 * Builds the GDI+ bitmaps for a horizontal overview strip of a measured link and returns each
 * through the ref canvas argument: one canvas for each link element, each group of sub elements,
 * each fiber section between elements, and a scroll indicator bar. Fiber sections share whatever
 * container width is left after the fixed-width element icons. Setting ContainerWidth computes
 * that remainder from FilteredLinkElements and resets the running width. Each fiber section then
 * adds its width to the running total, and the last visible one absorbs any rounding gap. Element
 * canvases hold the unselected and selected images side by side, so selection is shown by moving
 * the LocalCoordinate window, which the animation methods also do. Position and loop markers are
 * added to a caller-supplied overlay list.
 */
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Models;
using Ralsanex.Renderer.Olm.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;


namespace Ralsanex.Renderer.Olm.Gdi
{
    /// <summary>
    /// Sizes and draws the overview pieces using constants, brushes and scaling helpers (ScaleX,
    /// ScaleY, PixelRatio, DpiX, DpiY) inherited from CommonRenderer.
    /// </summary>
    class MeasurementOverviewRenderer : CommonRenderer, IMeasurementOverviewRenderer
    {
        /// <summary>
        /// Pixels left for all fiber sections after visible element icons and group padding are
        /// subtracted. It has no lower clamp, so it can go negative when the icons alone exceed the
        /// container.
        /// </summary>
        private int availablePixelForFiberSections;
        /// <summary>
        /// Running sum of the fiber-section widths drawn since ContainerWidth was last set. It is
        /// reset only in the ContainerWidth setter, so a full pass over the sections should follow
        /// that assignment.
        /// </summary>
        private int currentWidth;
        /// <summary>
        /// Container width already reduced by the scaled 20-pixel margin and clamped at zero.
        /// </summary>
        private int containerWidth;

        #region Public members
        public Measure Measurement { get; set; }
        public LinkElementCollection FilteredLinkElements { get; set; }

        /// <summary>
        /// The getter returns the reduced value, not the value that was assigned. For example,
        /// assigning 620 with ScaleX(20) equal to 20 reads back as 600.
        /// </summary>
        public int ContainerWidth
        {
            get
            {
                return this.containerWidth;
            }

            // FilteredLinkElements must be set before this assignment, because the recount
            // iterates it and a null collection would throw.
            set
            {
                this.containerWidth = value - this.ScaleX(20);
                if (this.containerWidth < 0)
                {
                    this.containerWidth = 0;
                }
                // Starts a new layout pass, so the next fiber section rendered counts from zero
                // again.
                this.currentWidth = 0;
                this.CountAvailablePixelsForFiberSections();
            }
        }
        
        /// <summary>
        /// Only supplies an empty 0x0 Canvas2D when the caller has none. An existing canvas is left
        /// untouched whatever force is.
        /// </summary>
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, bool force)
        {
            if (null == canvasParam)
            {
                canvasParam = new Canvas2D(0, 0);
                return;
            }
        }

        /// <summary>
        /// Draws one fiber section as horizontal loss stripes, sized as its share (linkPercentage)
        /// of the available pixels. An existing canvas is kept unless force is set.
        /// </summary>
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, bool force, OlmFiberSection section, double linkPercentage, bool groupSection, bool selected)
        {
            if (null != canvasParam && false == force)
            {
                return;
            }

            // Rounds to the nearest pixel by adding 0.5 before truncating. With 500 available
            // pixels and 0.25, 125.5 truncates to 125. The minimum of one scaled pixel keeps tiny
            // sections visible.
            int width = (int)(this.availablePixelForFiberSections * linkPercentage + 0.5);
            if (width < this.ScaleX(1))
            {
                width = this.ScaleX(1);
            }
            
            // The total is updated before the last-section check below, so that check sees the
            // width including this section.
            this.currentWidth += width; // We are drawing link element N, add the element width

            // find the last LinkElement with a visible section
            LinkElement lastLinkElementWithVisibleFiberSection = null;
            foreach (LinkElement element in this.FilteredLinkElements)
            {
                if (false == element.Hidden)
                {
                    lastLinkElementWithVisibleFiberSection = element;
                }
            }

            // Only the section just before the last visible element is adjusted, so the sections
            // together fill exactly the available width. With 500 available and a running total of
            // 497, this section grows by 3. At 503 it shrinks by 3, but never below one scaled
            // pixel.
            if (null != lastLinkElementWithVisibleFiberSection && section == lastLinkElementWithVisibleFiberSection.PreviousFiberSectionVisible)
            {
                if (this.currentWidth < this.availablePixelForFiberSections)
                {
                    // The LinkElement is last in the list, add the rest of the width to close the area and look good
                    width += this.availablePixelForFiberSections - this.currentWidth;
                }
                else if (this.currentWidth > this.availablePixelForFiberSections)
                {
                    // The LinkElement is last in list, Remove the extra width from the area 
                    width -= (this.currentWidth - this.availablePixelForFiberSections);
                    if (width < this.ScaleX(1))
                    {
                        width = this.ScaleX(1);
                    }
                }
            }

            // The canvas is as tall as the selected state. The stripes are centered in it and the
            // outer rows are left for the selection border.
            GdiCanvas innerCanvasParam = new GdiCanvas(width, OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION, this.DpiX,  this.DpiY);
            innerCanvasParam.TransparencyColor = BACKGROUND_BRUSH.Color;
            innerCanvasParam.Clear(BACKGROUND_BRUSH.Color);

            Graphics g = innerCanvasParam.Graphics;
            Rectangle canvasWorldCoordinateFiberSectionLine = innerCanvasParam.LocalCoordinate;
            int xPos = 0;
            // Offset that vertically centers the unselected line height inside the taller
            // selection height.
            int yPos = (int)Math.Round((float)OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION / 2) - (int)Math.Round((float)OVERVIEW_DEFAULT_LINE_HEIGHT / 2);
            int lineWidth = canvasWorldCoordinateFiberSectionLine.Width;
            int lineHeight = this.ScaleY(1);
            int lineHeightRemainder = 0;

            // Draw the selection border
            if (false == groupSection)
            {
                // Width and height are reduced by one scaled pixel so the right and bottom edges
                // of the GDI+ outline stay inside the bitmap.
                g.DrawRectangle(SELECTION_BORDER_PEN, new Rectangle(0, 0, width - this.ScaleX(1), OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION - this.ScaleY(1)));
            }

            // At a pixel ratio of 1, three one-pixel stripes are drawn. The pre-increment means
            // the first stripe starts one row below the centered offset.
            if (1 == this.PixelRatio)
            {
                // Draw the loss
                g.FillRectangle(OVERVIEW_SECTION_BRUSH_1, xPos, ++yPos, lineWidth, lineHeight);
                g.FillRectangle(OVERVIEW_SECTION_BRUSH_2, xPos, ++yPos, lineWidth, lineHeight);
                g.FillRectangle(OVERVIEW_SECTION_BRUSH_3, xPos, ++yPos, lineWidth, lineHeight);
            }
            else
            {
                // Draw the loss for 125%
                g.FillRectangle(OVERVIEW_SECTION_BRUSH_LARGE_1, xPos, yPos, lineWidth, lineHeight);
                yPos += lineHeight;
                g.FillRectangle(OVERVIEW_SECTION_BRUSH_LARGE_2, xPos, yPos, lineWidth, lineHeight);
                yPos += lineHeight;
                g.FillRectangle(OVERVIEW_SECTION_BRUSH_LARGE_3, xPos, yPos, lineWidth, lineHeight);
                yPos += lineHeight;
                g.FillRectangle(OVERVIEW_SECTION_BRUSH_LARGE_4, xPos, yPos, lineWidth, lineHeight);
                lineHeightRemainder = this.ScaleY(1);
            }
            
            // On a forced redraw of an existing Canvas2D, the new bitmap takes over the old
            // canvas's position and window origin but keeps its own width. The old canvas is then
            // disposed. A null canvas never takes this path, so first renders always go through
            // the else branch.
            if (force && canvasParam is Canvas2D) // May be unnecessary
            {
                Canvas2D canvasParamCopy = (Canvas2D)canvasParam;
                if (null != canvasParamCopy)
                {
                    innerCanvasParam.TransformCoordinate = new Rectangle(
                        canvasParamCopy.TransformCoordinate.X, canvasParamCopy.TransformCoordinate.Y, innerCanvasParam.TransformCoordinate.Width, innerCanvasParam.TransformCoordinate.Height);
                    // LocalCoordinate keeps the old window height while taking the new width, so a
                    // selected or unselected window survives the redraw.
                    innerCanvasParam.LocalCoordinate = new Rectangle(
                        canvasParamCopy.LocalCoordinate.X, canvasParamCopy.LocalCoordinate.Y, innerCanvasParam.LocalCoordinate.Width, canvasParamCopy.LocalCoordinate.Height);

                    canvasParamCopy.Dispose(); // Remove old Control canvasParam object, others will take care of themselves
                }
            }
            else
            {
                // Fixed placement within the row: group sections sit at (1, 6) scaled. Other
                // sections sit at x 8, at y 6 when selected and y 11 when not.
                Rectangle canvasTransformCoordinate = innerCanvasParam.TransformCoordinate;
                // The control decides to set these values
                if (groupSection)
                {
                    canvasTransformCoordinate.X = this.ScaleX(1);
                    canvasTransformCoordinate.Y = this.ScaleY(6);
                }
                else
                {
                    canvasTransformCoordinate.X = this.ScaleX(8);
                    if (selected)
                    {
                        canvasTransformCoordinate.Y = this.ScaleY(6);
                    }
                    else
                    {
                        canvasTransformCoordinate.Y = this.ScaleY(11);
                    }
                }
                innerCanvasParam.TransformCoordinate = canvasTransformCoordinate;

                // Standalone sections start out showing only the stripe band or, when selected,
                // the full canvas including the border.
                if (false == groupSection)
                {
                    innerCanvasParam.LocalCoordinate = this.GetFiberSectionSelectionLocalCoordinates(innerCanvasParam.WorldCoordinate, lineHeightRemainder, selected);
                }
            }

            canvasParam = innerCanvasParam;
            return;
        }

        /// <summary>
        /// Builds the two animations for toggling a fiber section's selection: a texture frame that
        /// swaps the visible window, and a vertical move of the layer. Returns null when the
        /// layer's canvas is not a Canvas2D.
        /// </summary>
        public List<Animation.Animation> GetSelectFiberSectionAnimations(Layer layer, bool selected)
        {
            Canvas2D canvas = layer.Canvas as Canvas2D;
            if (null == canvas)
            {
                return null;
            }

            List<Animation.Animation> animations = new List<Animation.Animation>();

            // Matches the lineHeightRemainder used when rendering, so the unselected window lines
            // up with the four-stripe layout at larger pixel ratios.
            int offsetY = this.PixelRatio == 1 ? 0 : this.ScaleY(1);

            if (selected)
            {
                animations.Add(new TextureAnimation(
                    layer,
                    new List<TextureAnimationFrame>()
                                          {
                                              new TextureAnimationFrame(
                                                  this.GetFiberSectionSelectionLocalCoordinates(
                                                      canvas.WorldCoordinate, offsetY, selected),
                                                  1)
                                          }));
                // The move equals the unselected window's top offset (half the selection height
                // minus ScaleY(1) minus offsetY). Selecting moves up by it and deselecting moves
                // down by it. For example, with a selection height of 20 and ScaleY(1) equal to 1
                // at ratio 1, the move is 10 - 1 - 0 = 9.
                animations.Add(
                    new Transform2DAnimation(
                        layer, 
                        new Vector(
                            0,
                            -((int)Math.Round((float)OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION / 2) - this.ScaleY(1) - offsetY)), 1));
            }
            else
            {
                animations.Add(new TextureAnimation(
                    layer,
                    new List<TextureAnimationFrame>()
                                          {
                                              new TextureAnimationFrame(
                                                  this.GetFiberSectionSelectionLocalCoordinates(
                                                      canvas.WorldCoordinate, offsetY, selected),
                                                  1)
                                          }));
                animations.Add(
                    new Transform2DAnimation(
                        layer, new Vector(0, ((int)Math.Round((float)OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION / 2) - this.ScaleY(1) - offsetY)), 1));
            }

            return animations;
        }

        /// <summary>
        /// Single-frame animation that switches an element canvas to its left (unselected) or right
        /// (selected) half. Returns null for non-Canvas2D layers.
        /// </summary>
        public Animation.Animation GetSelectElementAnimation(Layer layer, bool selected)
        {
            Canvas2D canvas = layer.Canvas as Canvas2D;
            if (null == canvas)
            {
                return null;
            }

            return new TextureAnimation(
                layer,
                new List<TextureAnimationFrame>()
                                      {
                                          new TextureAnimationFrame(
                                              this.GetElementSelectionLocalCoordinates(canvas.WorldCoordinate, selected), 1)
                                      });
        }

        /// <summary>
        /// Draws a top-level link element once; an existing canvas is returned unchanged. The
        /// canvas is two element widths wide, with the unselected image on the left and the
        /// selected image on the right.
        /// </summary>
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, LinkElement element, MeasureState state,  LinkElementPosition position, List<Overlay> overlays, bool selected)
        {
            if (null != canvasParam)
            {
                return;
            }
            
            canvasParam = new GdiCanvas(DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH * 2, DEFAULT_OVERVIEW_LINK_ELEMENT_HEIGHT, this.DpiX, this.DpiY);
            GdiCanvas gdiCanvasParam = canvasParam as GdiCanvas;
            gdiCanvasParam.TransparencyColor = BACKGROUND_BRUSH.Color;
            gdiCanvasParam.Clear(Color.White);
            Graphics g = gdiCanvasParam.Graphics;

            Bitmap unSelectedLinkElement = ScaledImageResources.GetOverviewElementUnSelected(this);
            Bitmap selectedLinkElement = ScaledImageResources.GetOverviewElementSelected(this);
            // The bitmap variant depends on the position flags. First and Last together use the
            // no-fiber image. Otherwise, Last or MiddleLast uses the fiber-end image and First or
            // MiddleFirst uses the fiber-start image. The checks run in that order, so an element
            // flagged both Last and MiddleFirst gets the end variant.
            if (((position.RelativePosition & Position.First) == Position.First) && ((position.RelativePosition & Position.Last) == Position.Last))
            {
                unSelectedLinkElement = ScaledImageResources.GetOverviewElementUnSelectedNoFiber(this);
                selectedLinkElement = ScaledImageResources.GetOverviewElementSelectedNoFiber(this);
            }
            else if (((position.RelativePosition & Position.Last) == Position.Last) || ((position.RelativePosition & Position.MiddleLast) == Position.MiddleLast))
            {
                unSelectedLinkElement = ScaledImageResources.GetOverviewElementUnSelectedFiberEnd(this);
                selectedLinkElement = ScaledImageResources.GetOverviewElementSelectedFiberEnd(this);
            }
            else if (((position.RelativePosition & Position.First) == Position.First) || ((position.RelativePosition & Position.MiddleFirst) == Position.MiddleFirst))
            {
                unSelectedLinkElement = ScaledImageResources.GetOverviewElementUnSelectedFiberStart(this);
                selectedLinkElement = ScaledImageResources.GetOverviewElementSelectedFiberStart(this);
            }

            ImageAttributes workingTransparencyAttributes = new ImageAttributes();      // First, initialize new instance of ImageAttributes
            // Pixels exactly matching the background color are keyed out as transparent when the
            // images are drawn.
            workingTransparencyAttributes.SetColorKey(BACKGROUND_BRUSH.Color, BACKGROUND_BRUSH.Color);   // Second, set the image Attributes
            
            Rectangle destRect = new Rectangle();
            // Selects which element-width column of the source bitmap to copy. Failed state,
            // status bit 0x01 or a cable use column 1. Default state uses column 2. Anything else
            // uses column 0. Source y stays 0.
            if (MeasureState.Fail == state || 0x01 == ((uint)element.Status & 0x01) || LinkElementType.Cable == element.Type)
            {
                destRect.X = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            }
            else if (MeasureState.Default == state)
            {
                destRect.X = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH * 2;
            }
            destRect.Width = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            destRect.Height = unSelectedLinkElement.Height;

            Rectangle destRectUnselected = new Rectangle();
            destRectUnselected.X = 0;
            // Centers the image vertically. Math.Round uses banker's rounding, so with a height of
            // 41 and an image of 31, 21 minus 16 gives 5.
            destRectUnselected.Y = (int)Math.Round((float)DEFAULT_OVERVIEW_LINK_ELEMENT_HEIGHT / 2 + 0.5) - (int)Math.Round((float)unSelectedLinkElement.Height / 2 + 0.5);
            destRectUnselected.Height = unSelectedLinkElement.Height;
            destRectUnselected.Width = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            g.DrawImage(
                unSelectedLinkElement,
                destRectUnselected,
                destRect.X, destRect.Y, destRect.Width, destRect.Height,
                GraphicsUnit.Pixel, workingTransparencyAttributes);

            // The same source column is reused for the selected image; only its height changes.
            destRect.Height = selectedLinkElement.Height;
            destRectUnselected.X = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            destRectUnselected.Y = (int)Math.Round((float)DEFAULT_OVERVIEW_LINK_ELEMENT_HEIGHT / 2 + 0.5) - (int)Math.Round((float)selectedLinkElement.Height / 2 + 0.5);
            destRectUnselected.Height = selectedLinkElement.Height;
            g.DrawImage(
                selectedLinkElement,
                destRectUnselected,
                destRect.X, destRect.Y, destRect.Width, destRect.Height,
                GraphicsUnit.Pixel, workingTransparencyAttributes);

            Rectangle localCoordinate = gdiCanvasParam.TransformCoordinate;
            localCoordinate.X = this.ScaleX(8);                   // Offset relative to the value set in the Render method in CanvasControl
            gdiCanvasParam.TransformCoordinate = localCoordinate;
            // The window comes from the unmodified world rectangle, so it spans the full canvas
            // height.
            gdiCanvasParam.LocalCoordinate = this.GetElementSelectionLocalCoordinates(gdiCanvasParam.WorldCoordinate, selected);
            Rectangle worldCoordinate = gdiCanvasParam.WorldCoordinate;
            worldCoordinate.Width = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH; // Make sure the selection rectangle only captures the linkelement, not the full control
            gdiCanvasParam.WorldCoordinate = worldCoordinate;

            canvasParam = gdiCanvasParam;
            // Disposed only after both DrawImage calls have used it.
            workingTransparencyAttributes.Dispose();

            // Status bits 0x02 and 0x04 select the A, B or combined AB marker, placed below the
            // element relative to its TransformCoordinate.
            if (0x02 == ((uint)element.Status & 0x02) && 0x04 == ((uint)element.Status & 0x04))
            {
                this.AddOverlay(canvasParam, "OverviewLinkStartEnd", ScaledImageResources.GetPositionAB(this), overlays, this.ScaleX(-13), this.ScaleY(23));
            }
            else if (0x02 == ((uint)element.Status & 0x02))
            {
                this.AddOverlay(canvasParam, "OverviewLinkStartEnd", ScaledImageResources.GetPositionA(this), overlays, this.ScaleX(-13), this.ScaleY(23));
            }
            else if (0x04 == ((uint)element.Status & 0x04))
            {
                this.AddOverlay(canvasParam, "OverviewLinkStartEnd", ScaledImageResources.GetPositionB(this), overlays, this.ScaleX(-13), this.ScaleY(23));
            }

            // Loop markers are skipped for bidirectional measurements. Bits 0x100 and 0x200 choose
            // the middle, start or end icon, drawn above the element by the icon height.
            if (false == (this.Measurement is OlmBidirectionalMeasurement))
            {
                if (0x00000100 == ((uint)element.Status & 0x00000100) && 0x00000200 == ((uint)element.Status & 0x00000200))
                {
                    this.AddOverlay(canvasParam, "OverviewLoopStartEnd", ScaledImageResources.GetFiber_LoopMiddle(this), overlays, this.ScaleX(-13), -LOOP_ICON_SIZE.Height + this.ScaleY(3));
                }
                else if (0x00000100 == ((uint)element.Status & 0x00000100))
                {
                    this.AddOverlay(canvasParam, "OverviewLoopStartEnd", ScaledImageResources.GetFiber_LoopStart(this), overlays, this.ScaleX(-13), -LOOP_ICON_SIZE.Height + this.ScaleY(3));
                }
                else if (0x00000200 == ((uint)element.Status & 0x00000200))
                {
                    this.AddOverlay(canvasParam, "OverviewLoopStartEnd", ScaledImageResources.GetFiber_LoopEnd(this), overlays, this.ScaleX(-13), -LOOP_ICON_SIZE.Height + this.ScaleY(3));
                }
            }
        }

        /// <summary>
        /// Draws the border that encloses a group of sub elements. It reuses an existing GdiCanvas
        /// and only creates one when none is passed, so the border is drawn again on every call.
        /// </summary>
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, SubLinkElementCollection elements, MeasureState state, int totalGroupSectionsWidth)
        {
            GdiCanvas gdiCanvasParam = (canvasParam as GdiCanvas);

            // Only visible sub elements count toward the canvas width.
            int elementsCount = 0;
            foreach (SubLinkElement element in elements)
            {
                if (false == element.Hidden)
                {
                    ++elementsCount;
                }
            }
            

            if (null == gdiCanvasParam)
            {
                // Width is one element width per visible sub element, plus the sections inside the
                // group, plus one scaled pixel on each side. These match the padding subtracted in
                // CountAvailablePixelsForFiberSections.
                gdiCanvasParam = new GdiCanvas(DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH * elementsCount + this.ScaleX(2) + totalGroupSectionsWidth, DEFAULT_OVERVIEW_LINK_ELEMENT_HEIGHT, this.DpiX, this.DpiY);
                gdiCanvasParam.TransparencyColor = BACKGROUND_BRUSH.Color;
                gdiCanvasParam.Clear(BACKGROUND_BRUSH.Color);
            }

            Graphics g = gdiCanvasParam.Graphics;

            Rectangle groupBorderRectangle = new Rectangle();
            groupBorderRectangle.X = 0;
            groupBorderRectangle.Y = this.ScaleY(4);
            // The border is inset by four scaled pixels from the top and five from the bottom. One
            // scaled pixel is removed from the width so the outline's right edge stays inside the
            // bitmap.
            groupBorderRectangle.Width = gdiCanvasParam.WorldCoordinate.Width - this.ScaleX(1);
            groupBorderRectangle.Height = gdiCanvasParam.WorldCoordinate.Height - this.ScaleY(9);

            // The pen is chosen by the measure state's index into OVERVIEW_GROUP_BORDER_PENS.
            g.DrawRectangle(OVERVIEW_GROUP_BORDER_PENS[StatusIndex(state)], groupBorderRectangle);

            canvasParam = gdiCanvasParam;

            Rectangle localCoordinate = (canvasParam as GdiCanvas).TransformCoordinate;
            localCoordinate.X = this.ScaleX(8);                   // Offset relative to the value set in the Render method in CanvasControl
            gdiCanvasParam.TransformCoordinate = localCoordinate;
        }

        /// <summary>
        /// Draws one sub element inside a group. Unlike the link-element overload, it draws onto
        /// any GdiCanvas passed in rather than returning early. It also has no no-fiber variant and
        /// no check on status bit 0x01.
        /// </summary>
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, SubLinkElement subElement, MeasureState state, LinkElementPosition position, List<Overlay> overlays, bool selected)
        {
            Bitmap unSelectedLinkElement = ScaledImageResources.GetOverviewElementUnSelected(this);
            Bitmap selectedLinkElement = ScaledImageResources.GetOverviewElementSelected(this);
            // No color key is set on these attributes, unlike the link-element overload.
            ImageAttributes workingTransparencyAttributes = new ImageAttributes();      // First, initialize new instance of ImageAttributes

            if (((position.RelativePosition & Position.Last) == Position.Last) || ((position.RelativePosition & Position.MiddleLast) == Position.MiddleLast))
            {
                unSelectedLinkElement = ScaledImageResources.GetOverviewElementUnSelectedFiberEnd(this);
                selectedLinkElement = ScaledImageResources.GetOverviewElementSelectedFiberEnd(this);
            }
            else if (((position.RelativePosition & Position.First) == Position.First) || ((position.RelativePosition & Position.MiddleFirst) == Position.MiddleFirst))
            {
                unSelectedLinkElement = ScaledImageResources.GetOverviewElementUnSelectedFiberStart(this);
                selectedLinkElement = ScaledImageResources.GetOverviewElementSelectedFiberStart(this);
            }
            
            Rectangle destRect = new Rectangle();
            if (MeasureState.Fail == state || LinkElementType.Cable == subElement.Type)
            {
                destRect.X = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            }
            else if (MeasureState.Default == state)
            {
                destRect.X = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH * 2;
            }
            destRect.Width = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            destRect.Height = unSelectedLinkElement.Height;
            
            GdiCanvas gdiCanvasParam = canvasParam as GdiCanvas;
            // A new canvas is exactly as tall as the selected image, so the selected image below
            // is drawn at y 0 without centering.
            if (null == gdiCanvasParam)
            {
                gdiCanvasParam = new GdiCanvas(
                    DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH * 2, selectedLinkElement.Height, this.DpiX, this.DpiY);
                gdiCanvasParam.Clear(BACKGROUND_BRUSH.Color);
            }

            Graphics g = gdiCanvasParam.Graphics;

            Rectangle destRectUnselected = new Rectangle();
            // The unselected image is centered in the canvas height using the same
            // banker's-rounded halves as the link-element overload.
            destRectUnselected.Y = (int)Math.Round((float)gdiCanvasParam.WorldCoordinate.Height / 2 + 0.5) - (int)Math.Round((float)unSelectedLinkElement.Height / 2 + 0.5);
            destRectUnselected.Height = unSelectedLinkElement.Height;
            destRectUnselected.Width = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            g.DrawImage(
                unSelectedLinkElement,
                destRectUnselected,
                destRect.X, destRect.Y, destRect.Width, destRect.Height,
                GraphicsUnit.Pixel, workingTransparencyAttributes);

            destRect.Height = selectedLinkElement.Height;
            destRectUnselected.X = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            destRectUnselected.Y = 0;
            destRectUnselected.Height = selectedLinkElement.Height;
            g.DrawImage(
                selectedLinkElement,
                destRectUnselected,
                destRect.X, destRect.Y, destRect.Width, destRect.Height,
                GraphicsUnit.Pixel, workingTransparencyAttributes);


            Rectangle localCoordinate = gdiCanvasParam.TransformCoordinate;
            localCoordinate.X = this.ScaleX(1);                   // Offset 
            // Places the canvas so it is vertically centered within the overview element height,
            // and one scaled pixel in from the group's left edge.
            localCoordinate.Y = (int)Math.Round((float)DEFAULT_OVERVIEW_LINK_ELEMENT_HEIGHT / 2 + 0.5) - (int)Math.Round((float)gdiCanvasParam.WorldCoordinate.Height / 2 + 0.5);
            gdiCanvasParam.TransformCoordinate = localCoordinate;
            // The window height is taken from the canvas's current LocalCoordinate rather than its
            // world rectangle.
            gdiCanvasParam.LocalCoordinate = this.GetElementSelectionLocalCoordinates(gdiCanvasParam.LocalCoordinate, selected);
            Rectangle worldCoordinate = gdiCanvasParam.WorldCoordinate;
            worldCoordinate.Width = DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH; // Make sure the selection rectangle only captures the linkelement, not the full element
            gdiCanvasParam.WorldCoordinate = worldCoordinate;

            canvasParam = gdiCanvasParam;
            workingTransparencyAttributes.Dispose();

            // Same A/B and loop marker rules as the link-element overload, with offsets sized for
            // the smaller sub-element placement.
            if (0x02 == ((uint)subElement.Status & 0x02) && 0x04 == ((uint)subElement.Status & 0x04))
            {
                this.AddOverlay(canvasParam, "OverviewLinkStartEnd", ScaledImageResources.GetPositionAB(this), overlays, this.ScaleX(-6), this.ScaleY(9));
            }
            else if (0x02 == ((uint)subElement.Status & 0x02))
            {
                this.AddOverlay(canvasParam, "OverviewLinkStartEnd", ScaledImageResources.GetPositionA(this), overlays, this.ScaleX(-6), this.ScaleY(9));
            }
            else if (0x04 == ((uint)subElement.Status & 0x04))
            {
                this.AddOverlay(canvasParam, "OverviewLinkStartEnd", ScaledImageResources.GetPositionB(this), overlays, this.ScaleX(-6), this.ScaleY(9));
            }

            if (false == (this.Measurement is OlmBidirectionalMeasurement))
            {
                if (0x00000100 == ((uint)subElement.Status & 0x00000100) && 0x00000200 == ((uint)subElement.Status & 0x00000200))
                {
                    this.AddOverlay(canvasParam, "OverviewLoopStartEnd", ScaledImageResources.GetFiber_LoopMiddle(this), overlays, this.ScaleX(-6), -LOOP_ICON_SIZE.Height - this.ScaleY(9));
                }
                else if (0x00000100 == ((uint)subElement.Status & 0x00000100))
                {
                    this.AddOverlay(canvasParam, "OverviewLoopStartEnd", ScaledImageResources.GetFiber_LoopStart(this), overlays, this.ScaleX(-6), -LOOP_ICON_SIZE.Height - this.ScaleY(9));
                }
                else if (0x00000200 == ((uint)subElement.Status & 0x00000200))
                {
                    this.AddOverlay(canvasParam, "OverviewLoopStartEnd", ScaledImageResources.GetFiber_LoopEnd(this), overlays, this.ScaleX(-6), -LOOP_ICON_SIZE.Height - this.ScaleY(9));
                }
            }
        }

        /// <summary>
        /// Builds the scroll indicator bar as wide as the reduced container width. An existing
        /// canvas is kept unless force is set.
        /// </summary>
        public void RenderScrollIndicator(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, bool force)
        {
            if (null != canvasParam && false == force)
            {
                return;
            }

            // A zero container width still yields a one-scaled-pixel canvas, because GdiCanvas
            // needs a positive size.
            GdiCanvas innerCanvasParam = new GdiCanvas(containerWidth > 0 ? containerWidth : this.ScaleX(1), DEFAULT_SCROLL_INDICATOR_HEIGHT, this.DpiX, this.DpiY);
            innerCanvasParam.Clear(RenderingSettings.Default.OverviewScrollIndicatorColor);

            // On a forced redraw, the bar keeps the old canvas's position and its entire
            // LocalCoordinate window, then the old canvas is disposed.
            if (force && canvasParam is Canvas2D) // May be unnecessary
            {
                Canvas2D canvasParamCopy = (Canvas2D)canvasParam;
                if (null != canvasParamCopy)
                {
                    innerCanvasParam.TransformCoordinate = new Rectangle(
                        canvasParamCopy.TransformCoordinate.X, canvasParamCopy.TransformCoordinate.Y, innerCanvasParam.TransformCoordinate.Width, innerCanvasParam.TransformCoordinate.Height);
                    innerCanvasParam.LocalCoordinate = new Rectangle(
                        canvasParamCopy.LocalCoordinate.X, canvasParamCopy.LocalCoordinate.Y, canvasParamCopy.LocalCoordinate.Width, canvasParamCopy.LocalCoordinate.Height);

                    canvasParamCopy.Dispose(); // Remove old Control canvasParam object, others will take care of themselves
                }
            }
            else
            {
                Rectangle canvasTransformCoordinate = innerCanvasParam.TransformCoordinate;

                // Otherwise the bar is centered vertically on the element row height. X is left at
                // the canvas default.
                canvasTransformCoordinate.Y = (int)Math.Round((float)DEFAULT_OVERVIEW_LINK_ELEMENT_HEIGHT / 2) - (int)Math.Round((float)DEFAULT_SCROLL_INDICATOR_HEIGHT / 2);

                innerCanvasParam.TransformCoordinate = canvasTransformCoordinate;

            }

            canvasParam = innerCanvasParam;
            return;
        }
        #endregion

        #region Private members
        /// <summary>
        /// Copies the marker image onto an opaque bitmap filled with the background color and
        /// queues it as a named overlay. The canvas must be a GdiCanvas, because its
        /// TransformCoordinate is read through an as-cast.
        /// </summary>
        private void AddOverlay(
            Canvas.Canvas canvasParam, 
            string name, 
            Image image, 
            List<Overlay> overlayList, 
            int offsetX, 
            int offsetY)
        {
            Size imageSize = image.Size;
            // Format32bppRgb has no alpha channel, so transparent parts of the source end up as
            // the background color. That color matches the transparency color set on the canvases.
            Bitmap imageStart = new Bitmap(imageSize.Width, imageSize.Height, PixelFormat.Format32bppRgb);
            imageStart.SetResolution(this.DpiX, this.DpiY);
            using (Graphics g = Graphics.FromImage(imageStart))
            {
                g.Clear(BACKGROUND_BRUSH.Color);
                g.DrawImage(image, 0, 0);
            }

            // Offsets are relative to the canvas placement. Negative values put the marker left of
            // or above it.
            Point position = new Point((canvasParam as GdiCanvas).TransformCoordinate.X + offsetX, (canvasParam as GdiCanvas).TransformCoordinate.Y + offsetY);

            overlayList.Add(new Overlay(imageStart, position)
            {
                Name = name,
            });
        }

        /// <summary>
        /// Works out the width left for fiber sections. A visible element with sub elements is not
        /// counted itself; each of its visible sub elements is counted instead, plus the group
        /// padding.
        /// </summary>
        private void CountAvailablePixelsForFiberSections()
        {
            // First count all empty space taken by link elements
            // since we only calculated link heights and rendered widths with pixel space
            int linkElementsVisible = 0;
            int subElementGroupCount = 0;
            foreach (LinkElement element in this.FilteredLinkElements)
            {
                if (false == element.Hidden)
                {
                    ++linkElementsVisible;
                    if (element.SubLinkElements.Count > 0)
                    {
                        --linkElementsVisible;
                        ++subElementGroupCount;
                        
                        foreach (SubLinkElement subElement in element.SubLinkElements)
                        {
                            if (false == subElement.Hidden)
                            {
                                ++linkElementsVisible;
                            }
                        }
                    }
                }
            }

            // Example: a reduced width of 600, one plain element and one group with two visible
            // sub elements gives 3 icons. With an element width of 30 that leaves 510, and the
            // padding then brings it to 508 at ScaleX(2) equal to 2.
            this.availablePixelForFiberSections = this.ContainerWidth - linkElementsVisible * DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
            // This subtraction is in scaled pixels, matching the group canvas padding.
            this.availablePixelForFiberSections -= subElementGroupCount * this.ScaleX(2); // We need 1 pixel in front and one after empty space
            
        }

        /// <summary>
        /// Picks the left half of a two-image element canvas for unselected and the right half for
        /// selected, always the full height of the given rectangle.
        /// </summary>
        private Rectangle GetElementSelectionLocalCoordinates(Rectangle layerCanvasWorldCoordinate, bool selected)
        {
            if (false == selected)
            {
                return new Rectangle(
                    0, 0, DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH, layerCanvasWorldCoordinate.Height);
            }
            return new Rectangle(
                DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH, 0, DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH, layerCanvasWorldCoordinate.Height);
        }

        /// <summary>
        /// Unselected shows only the stripe band by starting below the border row, moved up by
        /// offsetY when the four-stripe layout is used. Selected shows the whole canvas, border
        /// included.
        /// </summary>
        private Rectangle GetFiberSectionSelectionLocalCoordinates(Rectangle layerCanvasWorldCoordinate, int offsetY, bool selected)
        {
            if (false == selected)
            {
                return new Rectangle(0, (int)Math.Round((float)OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION / 2) - this.ScaleY(1) - offsetY, layerCanvasWorldCoordinate.Width, OVERVIEW_DEFAULT_LINE_HEIGHT);
            }
            else
            {
                return new Rectangle(0, 0, layerCanvasWorldCoordinate.Width, OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION);
            }
        }
        #endregion
    }
}
