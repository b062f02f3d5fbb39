/*
 * Paints the lite look of a link element section into its picture box and picks which elements a
 * hover tooltip describes. Design must run first: it finds the nested picBoxSection control, keeps
 * it in a field, draws a new bitmap in layers (background and selection, group-colour edge bands,
 * four gradient rows across the middle, a centred fail image when the status is Fail) and swaps it
 * in. DisplayToolTip then reads that field to map the cursor X to an edge hit zone, chosen by how
 * the previous and current merged group indices compare and by scroll direction. Elements, colours
 * and the tooltip itself come from the wrapped section.
 */
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Olm.UI.LinkView.HelperClasses;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Olm.UI.LinkView.Properties;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Implements both interfaces over one wrapped section; the only state is that section and the
    /// picture box cached by Design.
    /// </summary>
    internal class LiteLinkElementSection : ISectionTooltipDesign, ILinkElementSectionDesign
    {
        /// <summary>
        /// Pixels added below the picture box bottom for the tooltip Y in most hit zones; the
        /// right-edge zones of the first grouping case use 30 instead.
        /// </summary>
        private const int TOOLTIP_Y_OFFSET = 43;
        /// <summary>
        /// Source of every element list, group index, colour and direction read here, and the
        /// receiver of the tooltip request.
        /// </summary>
        private readonly LinkElementSection section;
        /// <summary>
        /// Assigned only by Design, and set to null there if the found control is not a
        /// PictureBoxCustom. DisplayToolTip reads its Width, Left, Right and Bottom, so Design has
        /// to have succeeded before a tooltip is requested.
        /// </summary>
        private PictureBoxCustom picBoxSection;

        /// <summary>
        /// Only stores the section; nothing is drawn until Design is called.
        /// </summary>
        internal LiteLinkElementSection(LinkElementSection elementSection)
        {
            this.section = elementSection;
        }

        /// <summary>
        /// Chooses which side's elements the tooltip describes from the cursor X, in picture-box
        /// coordinates, and forwards the choice to the section. Three mutually exclusive grouping
        /// cases are tested in order, and each is split by SectionDirection into narrow zones at
        /// the left edge (previous elements, anchored at the box's Left) or the right edge (current
        /// elements, anchored at Right). When no zone matches, the call still goes out with false
        /// flags, null elements and position 0,0.
        /// </summary>
        public void DisplayToolTip(MouseEventArgs e)
        {
            // Defaults used when the cursor is in no hit zone; every matching branch overwrites
            // all of them except, in some branches, movingRightPayload.
            bool displayRightContent = false;
            bool movingRightPayload = false;
            ElementList elementList = null;
            IBaseElement elementObject = null;
            int locationXForTooltip = 0;
            int locationYForTooltip = 0;

            // First case: previous and current sides both carry a merged group index other than
            // -1, and the two indices differ. This reads CurrentElements[0] whenever
            // PreviousElements is non-null, so it relies on both lists having a first entry in
            // that situation.
            bool previousElementsGrouped = section.PreviousElements != null && section.PreviousElements[0].MergedGroupIndex != -1 && (section.CurrentElements[0].MergedGroupIndex != -1 && (section.PreviousElements[0].MergedGroupIndex != section.CurrentElements[0].MergedGroupIndex));
            // Same test on the single-element properties; either form is enough to select the
            // first case.
            bool previousElementGrouped = section.PreviousElement != null && section.PreviousElement.MergedGroupIndex != -1 && (section.CurrentElement != null && section.CurrentElement.MergedGroupIndex != -1 && (section.PreviousElement.MergedGroupIndex != section.CurrentElement.MergedGroupIndex));

            if (previousElementsGrouped || previousElementGrouped)
            {
                if (section.SectionDirection == Direction.Left)
                {
                    // Left scroll: the zones are X 2 to 7 on the left and the last two columns on
                    // the right, and both report the previous elements at the left edge. With a
                    // Width of 20 that means X 2..7 or X 18 and up.
                    if ((e.X > 1 && e.X < 8) || e.X >= this.picBoxSection.Width - 2)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.PreviousElements;
                        elementObject = section.PreviousElement;
                        locationXForTooltip = this.picBoxSection.Left;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == Direction.Right)
                {
                    // Right scroll: X below 8 or the last column reports the current elements
                    // anchored at the right edge, 30 pixels below the box. With Width 20 the zones
                    // are X 0..7 and X 19 and up.
                    if (e.X < 8 || e.X >= this.picBoxSection.Width - 1)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.CurrentElements;
                        elementObject = section.CurrentElement;
                        locationXForTooltip = this.picBoxSection.Right;
                        locationYForTooltip = this.picBoxSection.Bottom + 30;
                    }
                }
                else if (section.SectionDirection == Direction.None)
                {
                    // No scroll: the left zone gives the previous elements and the right zone the
                    // current ones. With Width 20, X 0..7 is left, X 16 and above is right, and X
                    // 8..15 matches nothing.
                    if (e.X < 8)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.PreviousElements;
                        elementObject = section.PreviousElement;
                        locationXForTooltip = this.picBoxSection.Left;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                    else if (e.X >= this.picBoxSection.Width - 4)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.CurrentElements;
                        elementObject = section.CurrentElement;
                        locationXForTooltip = this.picBoxSection.Right;
                        locationYForTooltip = this.picBoxSection.Bottom + 30;
                    }
                }
            }
            else if ((section.PreviousElements != null && section.PreviousElements[0].MergedGroupIndex != -1 && section.CurrentElements[0].MergedGroupIndex == -1) || (section.PreviousElement != null && section.PreviousElement.MergedGroupIndex != -1 && section.CurrentElement != null && section.CurrentElement.MergedGroupIndex == -1))
            {
                if (section.SectionDirection == Direction.Left)
                {
                    // Left scroll reacts only to X 2..6, one column narrower than the matching
                    // zone of the first case, and there is no right-edge zone.
                    if (e.X > 1 && e.X < 7)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.PreviousElements;
                        elementObject = section.PreviousElement;
                        locationXForTooltip = this.picBoxSection.Left;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == Direction.Right)
                {
                    // Right scroll: X below 7 or the last two columns report the current elements,
                    // but movingRightPayload stays false here, unlike the other right-edge zones.
                    if (e.X < 7 || e.X >= this.picBoxSection.Width - 2)
                    {
                        displayRightContent = true;
                        elementList = section.CurrentElements;
                        elementObject = section.CurrentElement;
                        locationXForTooltip = this.picBoxSection.Right;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == Direction.None)
                {
                    // No scroll: only the left zone exists in this case, so the right edge yields
                    // no tooltip content.
                    if (e.X < 7)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.PreviousElements;
                        elementObject = section.PreviousElement;
                        locationXForTooltip = this.picBoxSection.Left;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }

                }
            }
            else if ((section.PreviousElements != null && section.PreviousElements[0].MergedGroupIndex == -1 && section.CurrentElements[0].MergedGroupIndex != -1) || (section.PreviousElement != null && section.PreviousElement.MergedGroupIndex == -1 && section.CurrentElement != null && section.CurrentElement.MergedGroupIndex != -1))
            {
                if (section.SectionDirection == Direction.Left)
                {
                    // Left scroll: X 0..3 gives the previous elements with movingRightPayload left
                    // false, and Width-5 onward gives the current elements; with Width 20 the
                    // right zone starts at X 15.
                    if (e.X <= 3)
                    {
                        displayRightContent = true;
                        elementList = section.PreviousElements;
                        elementObject = section.PreviousElement;
                        locationXForTooltip = this.picBoxSection.Left;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                    else if (e.X >= this.picBoxSection.Width - 5)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.CurrentElements;
                        elementObject = section.CurrentElement;
                        locationXForTooltip = this.picBoxSection.Right;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == Direction.Right)
                {
                    // Right scroll has only the right zone, from Width-5 onward.
                    if (e.X >= this.picBoxSection.Width - 5)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.CurrentElements;
                        elementObject = section.CurrentElement;
                        locationXForTooltip = this.picBoxSection.Right;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == Direction.None)
                {
                    // The strict comparison makes this zone start one column later than the first
                    // case's >= Width-4 test: with Width 20 it begins at X 17.
                    if (e.X > this.picBoxSection.Width - 4)
                    {
                        displayRightContent = true;
                        movingRightPayload = true;
                        elementList = section.CurrentElements;
                        elementObject = section.CurrentElement;
                        locationXForTooltip = this.picBoxSection.Right;
                        locationYForTooltip = this.picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
            }

            // Reached on every path, including when no zone matched and all values are still the
            // defaults.
            section.InitiateTooltipDisplay(e, locationXForTooltip, locationYForTooltip, elementObject, displayRightContent, elementList, movingRightPayload);
        }

        /// <summary>
        /// Builds a new bitmap for the section's picture box and replaces its image. Returns
        /// without drawing when no control named picBoxSection exists under the section or when the
        /// found control is not a PictureBoxCustom.
        /// </summary>
        public void Design()
        {
            // Passing true makes Find search nested child controls as well; only the first match
            // is used.
            Control[] pictureControl = section.Controls.Find("picBoxSection", true);
            if (pictureControl.Length <= 0)
                return;

            // Only Status.Fail changes the drawing below, by adding the fail image on top.
            Status pfStatus = Utils.GetSectionPfStatus(section);

            // The field takes the cast result even when it is null, so a control of another type
            // leaves it null.
            picBoxSection = pictureControl[0] as PictureBoxCustom;
            if (picBoxSection == null)
                return;

            // All drawing below uses picture-box coordinates on a bitmap of the box's size;
            // anything outside it is clipped, which several over-wide fills rely on.
            Bitmap bitmapGraphics = new Bitmap(picBoxSection.Width, picBoxSection.Height);
            using (Graphics graphics = Graphics.FromImage(bitmapGraphics))
            {
                // Layer order matters: background first, then edge bands and gradient rows, then
                // the fail image; reordering would let the background cover the later layers.
                this.DesignSelection(graphics);
                this.DesignCoreSection(graphics, section.SectionDirection);
                Image pfFailImage = Resources.Fail___Fiber;
                if ((pfFailImage != null) && pfStatus == Status.Fail)
                {
                    // Centres the image horizontally with integer division and lifts it 0.8 pixel
                    // above the top; with Width 20 and an image 12 wide, X is 4.
                    graphics.DrawImage(pfFailImage, (picBoxSection.Width - pfFailImage.Width) / 2, -1 * 0.8f);
                }
            }

            // The new image is assigned before the old one is disposed, so the picture box never
            // refers to a disposed image; the old one may be null on the first call.
            Image previousImage = this.picBoxSection.Image;
            this.picBoxSection.Image = bitmapGraphics;
            previousImage?.Dispose();
        }

        #region PrivateMethods

        /// <summary>
        /// Paints the background. The selected look applies only when the parent is a
        /// SmoothScrollablePanel with FiberSectionEnabled true and the section is selected; any
        /// other parent falls back to the plain section back colour.
        /// </summary>
        private void DesignSelection(Graphics graphics)
        {
            bool fiberSectionEnabled = false;
            if (section.Parent is SmoothScrollablePanel sPanel)
            {
                fiberSectionEnabled = sPanel.FiberSectionEnabled;
            }
            if (fiberSectionEnabled && section.Selected)
            {
                using (Brush selectedBackBrush = new SolidBrush(Constant.SectionSelectedBackColor))
                {
                    // The fill starts at Y 1 with height Height-3, so with Height 30 it covers
                    // rows 1..27 and leaves row 0 and the last two rows unfilled.
                    graphics.FillRectangle(selectedBackBrush, new Rectangle(0, 1, this.picBoxSection.Width, this.picBoxSection.ClientRectangle.Height - 3));
                    // Disposed in the finally block below, so the pen is released even if drawing
                    // throws.
                    Pen borderPen = new Pen(Constant.SelectedHighlightColor);
                    try
                    {
                        // The rectangle runs from X -1 to X Width, one column beyond each side of
                        // the bitmap, so both vertical edges are clipped and only the top and
                        // bottom lines show. With Width 20 and Height 30 the edges fall at X -1
                        // and X 20 and the lines at Y 1 and Y 28.
                        graphics.DrawRectangle(borderPen, new Rectangle(-1, 1, this.picBoxSection.ClientRectangle.Width + 1, this.picBoxSection.ClientRectangle.Height - 3));
                    }
                    finally
                    {
                        if (borderPen != null)
                        {
                            borderPen.Dispose();
                        }
                    }
                } //end of using
            }
            else
            {
                using (Brush normalBackBrush = new SolidBrush(section.BackColor))
                {
                    // Fills the client area with the section's own back colour.
                    graphics.FillRectangle(normalBackBrush, this.picBoxSection.ClientRectangle);
                }
            }
        }

        /// <summary>
        /// Draws the edge bands first and then four one-pixel rows straight across, each with its
        /// own gradient brush from Constant; these brushes are shared and are neither created nor
        /// disposed here.
        /// </summary>
        private void DesignCoreSection(Graphics graphics, Direction scrollDirection)
        {
            DesignSectionWithPartialSection(graphics, scrollDirection);
            // Rows are centred on the section's height, not the picture box's: with a section
            // Height of 30, pcY starts at 13 and the pre-increments draw rows 13, 14, 15 and 16.
            // The row width also comes from the section, and anything beyond the bitmap is
            // clipped.
            int pcY = section.Height / 2 - 2;
            graphics.FillRectangle(Constant.GradientBrushLayer1Lite, 0, pcY, section.Width, 1);
            graphics.FillRectangle(Constant.GradientBrushLayer2Lite, 0, ++pcY, section.Width, 1);
            graphics.FillRectangle(Constant.GradientBrushLayer3Lite, 0, ++pcY, section.Width, 1);
            graphics.FillRectangle(Constant.GradientBrushLayer4Lite, 0, ++pcY, section.Width, 1);

        }

        /// <summary>
        /// Picks one of three layouts for the left and right edge bands from the sub-elements'
        /// cable and fiber group indices, then varies the marks by scroll direction. Previous-side
        /// colour comes from GetPreviousElementsGroupColor and next-side colour from
        /// GetNextElementsGroupColor; SelectedColor fills and SelectedHighlightColor lines mark the
        /// edge on the scroll side.
        /// </summary>
        private void DesignSectionWithPartialSection(Graphics graphics, Direction scrollDirection)
        {
            // True when the previous list exists, both sub-elements exist and their cable group
            // indices differ; the next line is the same test with equal indices, so at most one of
            // the two holds.
            bool previousElementsGrouped = section?.PreviousElements != null && section.SubElementInPreviousElements != null && section.SubElementInCurrentElements != null && section?.SubElementInPreviousElements?.CableElementDetails.GroupIndex != section?.SubElementInCurrentElements?.CableElementDetails.GroupIndex;
            bool nextElementsGrouped = section?.PreviousElements != null && section.SubElementInPreviousElements != null && section.SubElementInCurrentElements != null && section?.SubElementInPreviousElements?.CableElementDetails.GroupIndex == section?.SubElementInCurrentElements?.CableElementDetails.GroupIndex;
            // Requires only PreviousElement and both sub-elements; it makes no group comparison of
            // its own.
            bool previousElementGrouped = section?.PreviousElement != null && section.SubElementInPreviousElements != null && section.SubElementInCurrentElements != null;
            // False as soon as either fiber group index equals -1. A missing sub-element or fiber
            // detail makes that side's lifted comparison false, so with both missing this flag is
            // true.
            bool fiberSectionsExist = !(section?.SubElementInPreviousElements?.FiberElementDetails?.GroupIndex == -1 || section?.SubElementInCurrentElements?.FiberElementDetails?.GroupIndex == -1);
            // This and the next flag split fiberSectionsExist by whether the two fiber group
            // indices differ or match; when that flag is false, both are false.
            bool fiberElementsSeparated = fiberSectionsExist && section?.SubElementInPreviousElements?.FiberElementDetails?.GroupIndex != section?.SubElementInCurrentElements?.FiberElementDetails?.GroupIndex;
            bool fiberElementsGrouped = fiberSectionsExist && section?.SubElementInPreviousElements?.FiberElementDetails?.GroupIndex == section?.SubElementInCurrentElements?.FiberElementDetails?.GroupIndex;
            // First layout: same cable group and same fiber group. Only the previous-side colour
            // is used, as a band on the left.
            if (previousElementGrouped && nextElementsGrouped && fiberElementsGrouped)
            {
                switch (scrollDirection)
                {
                    case Direction.Left:
                        // Collapsed, left scroll: a one-column SelectedColor strip at X 0, the
                        // group colour for 7 columns from X 2, and a highlight line at X 1 down to
                        // Y 27.
                        if (!section.CurrentExpanded)
                        {
                            Color previousElementsGroupColor = section.GetPreviousElementsGroupColor();
                            using (Brush selectedStatusBrush = new SolidBrush(Constant.SelectedColor))
                            {
                                graphics.FillRectangle(selectedStatusBrush, 0, 0, 1, this.picBoxSection.Height);
                            }
                            using (Brush previousDataBrush = new SolidBrush(previousElementsGroupColor))
                            {
                                graphics.FillRectangle(previousDataBrush, 2, 0, 7, this.picBoxSection.Height);
                                using (Pen selectedPen = new Pen(Constant.SelectedHighlightColor))
                                {
                                    graphics.DrawLine(selectedPen, 1, 0, 1, 27);
                                }
                            }
                        }
                        else
                        {
                            // Expanded: an 8-column band from X 0 with the section's expander
                            // border lines drawn over it; the right-scroll branch below does the
                            // same.
                            using (Brush previousDataBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                            {
                                graphics.FillRectangle(previousDataBrush, 0, 0, 8, this.picBoxSection.Height);
                            }
                            section.DrawExpanderBorderLines(graphics);
                        }

                        break;

                    case Direction.Right:
                        if (!section.CurrentExpanded)
                        {
                            using (Brush previousDataBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                            {
                                // Collapsed, right scroll: the group colour covers all but the
                                // last column, then a SelectedColor block covers X 8..16 and a
                                // slanted highlight line runs from (Width-2, 0) to (Width-3, 29).
                                graphics.FillRectangle(previousDataBrush, 0, 0, this.picBoxSection.Width - 1, this.picBoxSection.Height);
                            }
                            using (Brush selectedStatusBrush = new SolidBrush(Constant.SelectedColor))
                            {
                                graphics.FillRectangle(selectedStatusBrush, 8, 0, 9, this.picBoxSection.Height);
                                using (Pen selectedPen = new Pen(Constant.SelectedHighlightColor))
                                {
                                    graphics.DrawLine(selectedPen, this.picBoxSection.Width - 2, 0, this.picBoxSection.Width - 3, 29);
                                }
                            }
                        }
                        else
                        {
                            using (Brush previousDataBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                            {
                                graphics.FillRectangle(previousDataBrush, 0, 0, 8, this.picBoxSection.Height);
                            }
                            section.DrawExpanderBorderLines(graphics);
                        }
                        break;

                    case Direction.None:
                        // No scroll: the band is always drawn, the border lines only when
                        // expanded.
                        using (Brush previousDataBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                        {
                            graphics.FillRectangle(previousDataBrush, 0, 0, 8, this.picBoxSection.Height);
                        }
                        if (section.CurrentExpanded)
                        {
                            section.DrawExpanderBorderLines(graphics);
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (previousElementsGrouped || (previousElementGrouped && fiberElementsSeparated))
            {
                if (scrollDirection == Direction.Left)
                {
                    using (Brush previousDataBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                    {
                        graphics.FillRectangle(previousDataBrush, 0, 0, 6, this.picBoxSection.Height);
                    }
                    using (Brush selectedBrush = new SolidBrush(Constant.SelectedColor))
                    {
                        // The SelectedColor column at X 0 is painted over the first column of the
                        // previous band, marking the left side for left scroll.
                        graphics.FillRectangle(selectedBrush, 0, 0, 1, this.picBoxSection.Height);
                        using (Pen selectedPen = new Pen(Constant.SelectedHighlightColor))
                        {
                            graphics.DrawLine(selectedPen, 1, 0, 1, 29);
                        }
                    }

                    using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                    {
                        graphics.DrawLine(blackPen, 6, 0, 6, 27);
                    }

                    using (Brush nextDataBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                    {
                        // The width argument is the full box width, but the fill starts at Width-4
                        // and the rest is clipped, so only the last four columns change; with
                        // Width 20 that is X 16..19.
                        graphics.FillRectangle(nextDataBrush, picBoxSection.Width - 4, 0, picBoxSection.Width, picBoxSection.Height);
                    }
                    using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                    {
                        graphics.DrawLine(blackPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                    }
                }
                else if (scrollDirection == Direction.Right)
                {
                    using (Brush previousDataBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                    {
                        graphics.FillRectangle(previousDataBrush, 0, 0, 6, this.picBoxSection.Height);
                    }
                    using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                    {
                        graphics.DrawLine(blackPen, 6, 0, 6, 27);
                    }

                    using (Brush nextDataBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                    {
                        // The next-colour fill covers Width-4 onward, then the SelectedColor fill
                        // repaints the last two columns; with Width 20, X 16..17 keep the next
                        // colour and X 18..19 show the selection mark.
                        graphics.FillRectangle(nextDataBrush, picBoxSection.Width - 4, 0, picBoxSection.Width - 2, picBoxSection.Height);
                    }
                    using (Brush selectedBrush = new SolidBrush(Constant.SelectedColor))
                    {
                        graphics.FillRectangle(selectedBrush, picBoxSection.Width - 2, 0, picBoxSection.Width, picBoxSection.Height);
                        using (Pen selectedPen = new Pen(Constant.SelectedHighlightColor))
                        {
                            graphics.DrawLine(selectedPen, picBoxSection.Width - 2, 0, picBoxSection.Width - 2, 29);
                        }
                    }

                    using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                    {
                        graphics.DrawLine(blackPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                    }
                }
                else if (scrollDirection == Direction.None)
                {
                    // No scroll: both bands and both dividers, with no selection mark.
                    using (Brush previousDataBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                    {
                        graphics.FillRectangle(previousDataBrush, 0, 0, 6, this.picBoxSection.Height);
                    }
                    using (Brush nextDataBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                    {
                        graphics.FillRectangle(nextDataBrush, picBoxSection.Width - 4, 0, picBoxSection.Width, picBoxSection.Height);
                    }
                    using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                    {
                        graphics.DrawLine(blackPen, 6, 0, 6, 27);
                        graphics.DrawLine(blackPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                    }

                }

            }
            else
            {
                // Third layout, when neither grouping test holds, depends only on which
                // sub-elements exist. With only a previous sub-element: the previous band with its
                // divider at X 6, plus a SelectedColor mark on the scroll side.
                if (section.SubElementInPreviousElements != null && section.SubElementInCurrentElements == null)
                {
                    switch (scrollDirection)
                    {
                        case Direction.Left:
                            {
                                Color previousElementsGroupColor = section.GetPreviousElementsGroupColor();
                                using (Brush selectedBrush = new SolidBrush(Constant.SelectedColor))
                                {
                                    // The selection strip covers X 0..1 and the band starts at X
                                    // 2, so the two do not overlap here; the highlight line at X 1
                                    // stops at Y 20.
                                    graphics.FillRectangle(selectedBrush, 0, 0, 2, this.picBoxSection.Height);
                                }
                                using (Brush previousDataBrush = new SolidBrush(previousElementsGroupColor))
                                {
                                    graphics.FillRectangle(previousDataBrush, 2, 0, 5, this.picBoxSection.Height);
                                    using (Pen selectedPen = new Pen(Constant.SelectedHighlightColor))
                                    {
                                        graphics.DrawLine(selectedPen, 1, 0, 1, 20);
                                    }
                                    using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                                    {
                                        graphics.DrawLine(blackPen, 6, 0, 6, 27);
                                    }
                                }
                            }
                            break;

                        case Direction.Right:
                            {
                                Color previousElementsGroupColor = section.GetPreviousElementsGroupColor();
                                using (Brush selectedBrush = new SolidBrush(Constant.SelectedColor))
                                {
                                    // Right scroll puts the selection fill at Width-3 onward,
                                    // clipped to the last three columns, while the previous band
                                    // stays at the left.
                                    graphics.FillRectangle(selectedBrush, this.picBoxSection.Width - 3, 0, picBoxSection.Width, picBoxSection.Height);
                                }
                                using (Brush previousDataBrush = new SolidBrush(previousElementsGroupColor))
                                {
                                    graphics.FillRectangle(previousDataBrush, 0, 0, 6, this.picBoxSection.Height);
                                    using (Pen selectedPen = new Pen(Constant.SelectedHighlightColor))
                                    {
                                        graphics.DrawLine(selectedPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 20);
                                    }
                                    using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                                    {
                                        graphics.DrawLine(blackPen, 6, 0, 6, 27);
                                    }
                                }
                            }
                            break;

                        case Direction.None:
                            using (Brush previousDataBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                            {
                                graphics.FillRectangle(previousDataBrush, 0, 0, 6, this.picBoxSection.Height);
                            }
                            using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                            {
                                graphics.DrawLine(blackPen, 6, 0, 6, 27);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (section.SubElementInPreviousElements == null && section.SubElementInCurrentElements != null)
                {
                    // Only a next sub-element: the next band sits at Width-4 with its divider
                    // there; left scroll adds a selection strip at X 0..3, right scroll a
                    // highlight line at Width-2.
                    if (scrollDirection == Direction.Left)
                    {
                        Color nextElementsGroupColor = section.GetNextElementsGroupColor();

                        using (Brush selectedStatusBrush = new SolidBrush(Constant.SelectedColor))
                        {
                            graphics.FillRectangle(selectedStatusBrush, 0, 0, 4, this.picBoxSection.Height);
                        }

                        using (Brush nextDataBrush = new SolidBrush(nextElementsGroupColor))
                        {
                            // A width of 10 is clipped to the last four columns, the same result
                            // as the other four-column next-band fills.
                            graphics.FillRectangle(nextDataBrush, picBoxSection.Width - 4, 0, 10, this.picBoxSection.Height);
                            using (Pen selectedPen = new Pen(Constant.SelectedHighlightColor))
                            {
                                graphics.DrawLine(selectedPen, 3, 0, 3, 27);
                            }
                            using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                            {
                                graphics.DrawLine(blackPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                            }
                        }
                    }
                    else if (scrollDirection == Direction.Right)
                    {
                        using (Brush nextDataBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                        {
                            // A width of 2 covers only columns Width-4 and Width-3 here, narrower
                            // than the next-band fills of the other directions.
                            graphics.FillRectangle(nextDataBrush, picBoxSection.Width - 4, 0, 2, this.picBoxSection.Height);
                            using (Pen selectedPen = new Pen(Constant.SelectedHighlightColor))
                            {
                                graphics.DrawLine(selectedPen, picBoxSection.Width - 2, 0, picBoxSection.Width - 2, 27);
                            }
                            using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                            {
                                graphics.DrawLine(blackPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                            }
                        }
                    }
                    else if (scrollDirection == Direction.None)
                    {
                        using (Brush nextDataBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                        {
                            // A width of 6 is clipped to the last four columns.
                            graphics.FillRectangle(nextDataBrush, picBoxSection.Width - 4, 0, 6, this.picBoxSection.Height);
                        }
                        using (Pen blackPen = new Pen(Constant.Groupbordercolor, 1f))
                        {
                            graphics.DrawLine(blackPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                        }
                    }
                }
                else if (section.SubElementInPreviousElements == null && section.SubElementInCurrentElements == null)
                {
                    // Neither sub-element: only the scroll-side selection strip and highlight line
                    // are drawn. There is no case for Direction.None, so then nothing is added
                    // beyond the background and gradient rows.
                    switch (scrollDirection)
                    {
                        case Direction.Left:
                            using (Brush selectedStatusBrush = new SolidBrush(Constant.SelectedColor))
                            {
                                graphics.FillRectangle(selectedStatusBrush, 0, 0, 4, this.picBoxSection.Height);
                            }
                            using (Pen blackPen = new Pen(Constant.SelectedHighlightColor))
                            {
                                graphics.DrawLine(blackPen, 3, 0, 3, 27);
                            }
                            break;

                        case Direction.Right:
                            using (Brush selectedBrush = new SolidBrush(Constant.SelectedColor))
                            {
                                graphics.FillRectangle(selectedBrush, picBoxSection.Width - 4, 0, picBoxSection.Width, picBoxSection.Height);
                            }
                            using (Pen blackPen = new Pen(Constant.SelectedHighlightColor))
                            {
                                graphics.DrawLine(blackPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                            }
                            break;
                    }

                }
            }

        }
        #endregion
    }
}
