/*
 * Draws the default picture for a link element section and decides which element list a tooltip
 * shows when the mouse is near the section's edges. Design finds the section's child control named
 * picBoxSection and draws into a new bitmap of the same size: first the background or selection
 * highlight, then coloured edge strips, then gradient lines, then an optional fail overlay. The
 * strips are chosen by comparing the group indexes of the previous and current sub-elements and by
 * the section's direction. Design then swaps the bitmap in as the picture box image.
 * DisplayToolTip reads the picBoxSection reference that Design stores, so Design must have run
 * before any tooltip request that lands in an edge zone. Both methods read the section's element
 * lists and SectionDirection on every call, and the picture box reference is the only state kept
 * between calls.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Olm.UI.LinkView.HelperClasses;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Class to encapsulate the design and buisness logic for the default look and feel
    /// of a LinkElementSection.
    /// </summary>
    internal class DefaultLinkElementSection : ISectionTooltipDesign, ILinkElementSectionDesign
    {
        /// <summary>
        /// Pixels added to the picture box's Bottom to place most tooltips; a few Left and
        /// fiber-mode branches use 30 instead.
        /// </summary>
        private const int TOOLTIP_Y_OFFSET = 43;

        /// <summary>
        /// The LinkElementSection this class is designing.
        /// </summary>
        private readonly LinkElementSection section;

        /// <summary>
        /// Instance of picBoxSection from LinkElementSection section.
        /// </summary>
        private PictureBoxCustom picBoxSection;

        #region Public Methods

        /// <summary>
        /// Displays the appropriate tooltip.
        /// </summary>
        /// <param name="e">Event args for the mouse.</param>
        public void DisplayToolTip(MouseEventArgs e)
        {
            // These defaults mean no tooltip: when the mouse is outside every edge zone,
            // InitiateTooltipDisplay still gets false flags, a null list and position (0,0).
            var isCurrentElementsTooltip = false;
            var isToTheRightOfOtherTooltip = false;
            FastReporter.LinkViewData.LinkViewData.ElementList tooltipElementList = null;
            var tipX = 0;
            var tipY = 0;

            // The case is chosen from the MergedGroupIndex of the first element in each list,
            // where -1 means no merge group, so both lists must hold at least one element. If both
            // indexes are -1, or both share the same index, no branch runs and the defaults are
            // passed on.
            if ((section.PreviousElements[0].MergedGroupIndex != -1) &&
                (section.CurrentElements[0].MergedGroupIndex != -1) &&
                (section.PreviousElements[0].MergedGroupIndex != section.CurrentElements[0].MergedGroupIndex))
            {
                // both sides of the section dealing with either the incoming or outgoing merge groups
                if (section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Right)
                {
                    // For Right, the zones are pixels 2 to 8 from the left edge or the last two
                    // columns. With a width of 50 that is X 2..8 or X 48..49, and both zones show
                    // the previous list anchored at the left edge.
                    if ((e.X > 1 && e.X < 9) || (e.X >= (picBoxSection.Width - 2)))
                    {
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.PreviousElements;
                        tipX = picBoxSection.Left;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Left)
                {
                    // For Left, the zones are X 0..8 or the very last column (X >= Width-1). Both
                    // show the current list anchored at the picture box's right edge and placed 30
                    // pixels below it.
                    if (e.X < 9 || e.X >= (picBoxSection.Width - 1))
                    {
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.CurrentElements;
                        tipX = picBoxSection.Right;
                        tipY = picBoxSection.Bottom + 30;
                    }
                }
                else if(section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Fiber_Scrolling_Mode)
                {
                    // Fiber scrolling mode tells the two edges apart: the left strip shows the
                    // previous list at the left edge.
                    if (e.X < 9)
                    {
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.PreviousElements;
                        tipX = picBoxSection.Left;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                    else if (e.X >= (picBoxSection.Width - 4))
                    {
                        // The last four columns (X >= Width-4, for example 46..49 at width 50)
                        // show the current list anchored at the right edge, 30 pixels down.
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.CurrentElements;
                        tipX = picBoxSection.Right;
                        tipY = picBoxSection.Bottom + 30;
                    }
                }
            }
                // previous elements with a merge group but current elements without one
            else if ((section.PreviousElements[0].MergedGroupIndex != -1) &&
                (section.CurrentElements[0].MergedGroupIndex == -1))
            {
                // In this case only the previous side belongs to a merge group.
                if (section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Right)
                {
                    // Right reacts only to the left strip, X 2..8; the right edge gives no tooltip
                    // here.
                    if (e.X > 1 && e.X < 9)
                    {
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.PreviousElements;
                        tipX = picBoxSection.Left;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Left)
                {
                    // The Left zone covers X 0..8 and the last two columns. This branch leaves
                    // isToTheRightOfOtherTooltip false, unlike the other matches in this method,
                    // and uses the full TOOLTIP_Y_OFFSET.
                    if (e.X < 9 || e.X >= (picBoxSection.Width - 2))
                    {
                        isCurrentElementsTooltip = true;
                        tooltipElementList = section.CurrentElements;
                        tipX = picBoxSection.Right;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Fiber_Scrolling_Mode)
                {
                    // Fiber mode reacts only to the left strip here and shows the previous list.
                    if (e.X < 9)
                    {
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.PreviousElements;
                        tipX = picBoxSection.Left;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
            }
            else if ((section.PreviousElements[0].MergedGroupIndex == -1) &&
                (section.CurrentElements[0].MergedGroupIndex != -1))
            {
                // In this case only the current side belongs to a merge group.
                if (section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Right)
                {
                    // For Right, the first four columns (X 0..3) show the previous list without
                    // the to-the-right flag. The last five columns show the current list with the
                    // flag set.
                    if (e.X <= 3)
                    {
                        isCurrentElementsTooltip = true;
                        tooltipElementList = section.PreviousElements;
                        tipX = picBoxSection.Left;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                    else if (e.X >= (picBoxSection.Width - 5))
                    {
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.CurrentElements;
                        tipX = picBoxSection.Right;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Left)
                {
                    // Left reacts only to the right edge, X >= Width-5, which is 45..49 at width
                    // 50.
                    if (e.X >= (picBoxSection.Width - 5))
                    {
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.CurrentElements;
                        tipX = picBoxSection.Right;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
                else if (section.SectionDirection == FastReporter.LinkViewData.LinkViewData.Direction.Fiber_Scrolling_Mode)
                {
                    // This test is strict, so it covers the last four columns (46..49 at width 50)
                    // rather than the five covered by the >= tests above.
                    if (e.X > (picBoxSection.Width - 5))
                    {
                        isCurrentElementsTooltip = true;
                        isToTheRightOfOtherTooltip = true;
                        tooltipElementList = section.CurrentElements;
                        tipX = picBoxSection.Right;
                        tipY = picBoxSection.Bottom + TOOLTIP_Y_OFFSET;
                    }
                }
            }

            // Called on every mouse event, whether or not a zone matched. The caller receives the
            // chosen list, anchor point and flags, and null for the fourth argument.
            section.InitiateTooltipDisplay(
                e,
                tipX,
                tipY,
                null,
                isCurrentElementsTooltip,
                tooltipElementList,
                isToTheRightOfOtherTooltip);

        }

        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Only stores the section; picBoxSection stays null until Design finds the picture box.
        /// </summary>
        internal DefaultLinkElementSection(
            LinkElementSection elementSection)
        {
            // Both methods read this section on every call, so changes to its lists or direction
            // show up on the next call.
            section = elementSection;
        }

        #endregion

        #region Protected and Private Methods

        /// <summary>
        /// Rebuilds the whole image on each call rather than patching the old one.
        /// </summary>
        public void Design()
        {
            // Searches all nested controls by name. If none is found, nothing is drawn and
            // picBoxSection keeps whatever it held before.
            var rngPicBoxSection = section.Controls.Find("picBoxSection", true);
            if (rngPicBoxSection.Length != 0) // you know it should always be length of 1
            {
                // The section's status is read once here and compared with Status.Fail before the
                // overlay is drawn.
                var isInverseFiberSection = Utils.GetSectionPfStatus(section);
                // The control found must be a PictureBoxCustom; otherwise the cast yields null and
                // the Width read on the next line fails.
                picBoxSection = rngPicBoxSection[0] as PictureBoxCustom;
                // The bitmap matches the picture box size. Anything drawn outside it, such as
                // gradient lines sized to section.Width, is clipped.
                var generalBmp = new Bitmap(
                    picBoxSection.Width,
                    picBoxSection.Height);

                using (Graphics graphics = Graphics.FromImage(generalBmp))
                {
                    // Order matters: the selection or background step fills the area first, the
                    // strips and gradient lines go on top, and the overlay goes last so nothing
                    // covers it.
                    DesignSelection(graphics);
                    DesignCoreSection(graphics, section.SectionDirection);
                    // Generated resource properties hand out a new image on each access, so this
                    // copy is disposed once drawing is done.
                    var inverseFiberImage = Properties.Resources.Fail___Fiber;

                    if (inverseFiberImage != null && isInverseFiberSection == FastReporter.LinkViewData.LinkViewData.Status.Fail)
                    {
                        // Centred horizontally: a width of 60 and an image 20 wide give x =
                        // (60-20)/2 = 20. The y of -0.8 lifts the image slightly above the top
                        // row.
                        graphics.DrawImage(
                            inverseFiberImage,
                            (picBoxSection.Width - inverseFiberImage.Width) / 2,
                            -.8f);
                    }

                    // Disposed whether or not it was drawn, because the status may not be Fail.
                    inverseFiberImage?.Dispose();

                }

                // The old image is kept so it can be disposed after the new one is assigned, so
                // the control never shows a disposed bitmap.
                var previousImage = picBoxSection.Image;
                picBoxSection.Image = generalBmp;
                previousImage?.Dispose();
            }
        }

        /// <summary>
        /// Draws the selection borders if the section is selected.
        /// </summary>
        /// <param name="graphics">The graphics instance.</param>
        private void DesignSelection(Graphics graphics)
        {
            // The highlight needs both a SmoothScrollablePanel parent with FiberSectionEnabled and
            // a selected section; any other parent counts as not enabled.
            var isFiberSectionEnabled = false;

            var parentPanel = section.Parent as SmoothScrollablePanel;
            if (parentPanel != null)
            {
                isFiberSectionEnabled = parentPanel.FiberSectionEnabled;
            }

            if (isFiberSectionEnabled && section.Selected)
            {
                // The brush is disposed when the block ends; the pen for the outline is nested
                // inside it.
                using (Brush selectedBrush = new SolidBrush(Constant.SectionSelectedBackColor))
                {
                    // The fill starts at y=1 and is three pixels shorter than the client height,
                    // which leaves the top row and the bottom two rows unfilled.
                    graphics.FillRectangle(selectedBrush,
                        new Rectangle(0, 1,
                        picBoxSection.Width,
                        picBoxSection.ClientRectangle.Height - 3));

                    using (var selectedPen = new Pen(Constant.SelectedHighlightColor))
                    {
                        // The rectangle runs from x=-1 to x=Width, so both vertical sides fall
                        // outside the bitmap and only the top line (y=1) and bottom line
                        // (y=Height-2) show.
                        graphics.DrawRectangle(selectedPen,
                            new Rectangle(-1,
                                1,
                                picBoxSection.ClientRectangle.Width + 1,
                                picBoxSection.ClientRectangle.Height - 3));
                    }
                }

            }
            else
            {
                // not sure we need to do this, but let's make sure the backcolor 
                // is set to default PictureBoxCustom
                using (Brush backBrush = new SolidBrush(Constant.BackColor))
                {
                    // Without this the new bitmap stays transparent; this fills the whole client
                    // area with the default back colour.
                    graphics.FillRectangle(
                        backBrush,
                        picBoxSection.ClientRectangle);
                }
            }
        }

        /// <summary>
        /// Draws the edge strips first, then four one-pixel gradient rows across the section width.
        /// </summary>
        private void DesignCoreSection(Graphics graphics, FastReporter.LinkViewData.LinkViewData.Direction scrollDirection)
        {
            DesignSectionWithPartialSection(graphics, scrollDirection);

            int shift = 5;

            // The first row sits at y=5, and each pre-increment moves the next one down a row,
            // giving rows 5, 6, 7 and 8.
            graphics.FillRectangle(Constant.GradientBrushLayer1, 0, shift, section.Width, 1);
            graphics.FillRectangle(Constant.GradientBrushLayer2, 0, ++shift, section.Width, 1);
            graphics.FillRectangle(Constant.GradientBrushLayer3, 0, ++shift, section.Width, 1);
            graphics.FillRectangle(Constant.GradientBrushLayer4, 0, ++shift, section.Width, 1);
        } 

        /// <summary>
        /// Draws a section with a previous, next, and selected elements.
        /// </summary>
        /// <param name="graphics">The graphics handler.</param>
        /// <param name="scrollDirection">The direction to scroll.</param>
        private void DesignSectionWithPartialSection(Graphics graphics, FastReporter.LinkViewData.LinkViewData.Direction scrollDirection)
        {
            // done needs the previous list and both sub-elements to be non-null; the current list
            // is not checked. The first two branches need done, and the later branches handle
            // missing sub-elements.
            var done = (this.section.PreviousElements != null) && (this.section.SubElementInPreviousElements != null) && (this.section.SubElementInCurrentElements != null);
            // Equal cable group indexes. With the null-conditional chain, two missing cable
            // details compare as equal, so that case also counts as left.
            var isLeftCable = done && (this.section?.SubElementInPreviousElements?.CableElementDetails?.GroupIndex == this.section?.SubElementInCurrentElements?.CableElementDetails?.GroupIndex);
            // Equal fiber group indexes, except when both sides are -1, which does not count.
            var isLeftFiber = done && ((!(section?.SubElementInPreviousElements?.FiberElementDetails?.GroupIndex == -1 && section?.SubElementInCurrentElements?.FiberElementDetails?.GroupIndex == -1)) &&
                (section?.SubElementInPreviousElements?.FiberElementDetails?.GroupIndex == section?.SubElementInCurrentElements?.FiberElementDetails?.GroupIndex));
            // This is the exact negation of isLeftCable, so whenever done is true one of the first
            // two branches runs. If done is false only because the previous list is null while
            // both sub-elements exist, no strip is drawn at all.
            var isRightCable = done && (section?.SubElementInPreviousElements?.CableElementDetails?.GroupIndex != section?.SubElementInCurrentElements?.CableElementDetails?.GroupIndex);
            // Differing fiber group indexes where neither side is -1.
            var isRightFiber = done && ((!(section?.SubElementInPreviousElements?.FiberElementDetails?.GroupIndex == -1 || section?.SubElementInCurrentElements?.FiberElementDetails?.GroupIndex == -1)) &&
                (section?.SubElementInPreviousElements?.FiberElementDetails?.GroupIndex != section?.SubElementInCurrentElements?.FiberElementDetails?.GroupIndex));
            // Same group on both sides: the previous group's colour fills the left edge, and the
            // shape depends on direction and on whether the current side is expanded.
            if (done && (isLeftCable || isLeftFiber))
            {
                switch (scrollDirection)
                {
                    case FastReporter.LinkViewData.LinkViewData.Direction.Right:
                        // Collapsed Right: a one-pixel selected-colour column at x=0, a
                        // group-colour band seven pixels wide from x=2 (columns 2..8), and a
                        // highlight line at x=1 running from y=0 to y=27.
                        if (!section.CurrentExpanded)
                        {
                            var previousElementGroupColor = section.GetPreviousElementsGroupColor();
                            using (Brush selectionBrush = new SolidBrush(Constant.SelectedColor))
                            {
                                graphics.FillRectangle(
                                    selectionBrush,
                                    0,
                                    0,
                                    1,
                                    picBoxSection.Height);
                            }
                            using (Brush previousBrush = new SolidBrush(previousElementGroupColor))
                            {
                                graphics.FillRectangle(
                                    previousBrush,
                                    2,
                                    0,
                                    7,
                                    picBoxSection.Height);

                                using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                                {
                                    graphics.DrawLine(selectedHighlightPen, 1, 0, 1, 27);
                                }
                            }
                        }
                        else
                        {
                            // Expanded: an eight-pixel band (columns 0..7) in the group colour,
                            // then the section draws its expander border lines over it.
                            using (Brush selectionBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                            {
                                graphics.FillRectangle(
                                    selectionBrush,
                                    0,
                                    0,
                                    8,
                                    picBoxSection.Height);
                            }

                            section.DrawExpanderBorderLines(graphics);
                        }
                        break;
                    case FastReporter.LinkViewData.LinkViewData.Direction.Left:
                        // Collapsed Left: the group colour covers every column but the last. A
                        // selected-colour block nine pixels wide from x=8 (columns 8..16) goes on
                        // top, and a highlight line at Width-2 runs down to y=29.
                        if (!section.CurrentExpanded)
                        {
                            using (Brush previousBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                            {
                                graphics.FillRectangle(
                                    previousBrush,
                                    0,
                                    0,
                                    picBoxSection.Width - 1,
                                    picBoxSection.Height);
                            }
                            using (Brush selectionBrush = new SolidBrush(Constant.SelectedColor))
                            {
                                graphics.FillRectangle(
                                    selectionBrush,
                                    8,
                                    0,
                                    9,
                                    picBoxSection.Height);
                                using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                                {
                                    graphics.DrawLine(
                                        selectedHighlightPen,
                                        picBoxSection.Width - 2,
                                        0,
                                        picBoxSection.Width - 2,
                                        29);
                                }
                            }
                        }
                        else
                        {
                            // Expanded Left is drawn the same way as expanded Right.
                            using (Brush selectionBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                            {
                                graphics.FillRectangle(
                                    selectionBrush,
                                    0,
                                    0,
                                    8,
                                    picBoxSection.Height);
                            }

                            section.DrawExpanderBorderLines(graphics);
                        }
                        break;
                    case FastReporter.LinkViewData.LinkViewData.Direction.Fiber_Scrolling_Mode:
                        // Fiber mode draws the eight-pixel band in every case and adds the
                        // expander lines only when the current side is expanded.
                        using (Brush selectionBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                        {
                            graphics.FillRectangle(
                                selectionBrush,
                                0,
                                0,
                                8,
                                picBoxSection.Height);
                        }

                        if (section.CurrentExpanded)
                        {
                            section.DrawExpanderBorderLines(graphics);
                        }

                        break;

                }
            }
            else if (done && (isRightCable || isRightFiber))
            {
                // Different groups on each side: the previous group's colour goes on the left, the
                // next group's colour on the right, and border lines at x=7 and x=Width-4 divide
                // them from the middle.
                switch (scrollDirection)
                {
                    case FastReporter.LinkViewData.LinkViewData.Direction.Right:
                        // Right: previous colour in columns 2..7, a selected column at x=0, a
                        // highlight at x=1 down to y=29, and a border at x=7.
                        using (Brush curBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                        {
                            graphics.FillRectangle(curBrush, 2, 0, 6, picBoxSection.Height);

                            using (Brush selectedBrush = new SolidBrush(Constant.SelectedColor))
                            {
                                graphics.FillRectangle(selectedBrush, 0, 0, 1, picBoxSection.Height);
                                using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                                {
                                    graphics.DrawLine(selectedHighlightPen, 1, 0, 1, 29);
                                }
                            }
                            using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                            {
                                graphics.DrawLine(borderPen, 7, 0, 7, 27);
                            }
                        }
                        using (Brush nextBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                        {
                            // The fill starts four columns from the right, and its width runs past
                            // the bitmap and is clipped, so at width 50 it colours columns 46..49.
                            graphics.FillRectangle(nextBrush, picBoxSection.Width - 4, 0, picBoxSection.Width, picBoxSection.Height);
                        }

                        using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                        {
                            graphics.DrawLine(borderPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                        }
                        break;


                    case FastReporter.LinkViewData.LinkViewData.Direction.Left:
                        // Left: previous colour in columns 0..6 with a border at x=7. On the
                        // right, the next colour starts at Width-4 and the selected colour starts
                        // at Width-2, topped by a highlight at Width-2.
                        using (Brush nextBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                        {
                            graphics.FillRectangle(nextBrush, 0, 0, 7, picBoxSection.Height);
                        }

                        using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                        {
                            graphics.DrawLine(borderPen, 7, 0, 7, 27);
                        }


                        using (Brush curBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                        {
                            graphics.FillRectangle(curBrush, picBoxSection.Width - 4, 0, picBoxSection.Width - 2, picBoxSection.Height);

                            using (Brush selectedBrush = new SolidBrush(Constant.SelectedColor))
                            {
                                graphics.FillRectangle(selectedBrush, picBoxSection.Width - 2, 0, picBoxSection.Width, picBoxSection.Height);
                                using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                                {
                                    graphics.DrawLine(selectedHighlightPen, picBoxSection.Width - 2, 0, picBoxSection.Width - 2, 29);
                                }
                            }
                        }

                        using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                        {
                            graphics.DrawLine(borderPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                        }
                        break;

                    case FastReporter.LinkViewData.LinkViewData.Direction.Fiber_Scrolling_Mode:
                        // Fiber mode draws both colour strips and both borders but no selection
                        // marks.
                        using (Brush curBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                        {
                            graphics.FillRectangle(curBrush, 0, 0, 8, picBoxSection.Height);
                        }

                        using (Brush nextBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                        {
                            graphics.FillRectangle(nextBrush, picBoxSection.Width - 4, 0, picBoxSection.Width, picBoxSection.Height);
                        }

                        using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                        {
                            graphics.DrawLine(borderPen, 7, 0, 7, 27);
                            graphics.DrawLine(borderPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                        }
                        break;
                }
            }
            else if (section.SubElementInPreviousElements != null &&
                section.SubElementInCurrentElements == null)
            {
                // Only the previous sub-element exists, so only the left edge gets a group colour.
                if (scrollDirection == FastReporter.LinkViewData.LinkViewData.Direction.Right)
                {
                    // Right: a selected band in columns 0..1, group colour in 2..7, a shorter
                    // highlight at x=1 (down to y=20), and a border at x=7.
                    var curClr = section.GetPreviousElementsGroupColor();
                    using (Brush selectBrush = new SolidBrush(Constant.SelectedColor))
                    {
                        graphics.FillRectangle(selectBrush, 0, 0, 2, picBoxSection.Height);
                    }
                    using (Brush curBrush = new SolidBrush(curClr))
                    {
                        graphics.FillRectangle(curBrush, 2, 0, 6, picBoxSection.Height);
                        using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                        {
                            graphics.DrawLine(selectedHighlightPen, 1, 0, 1, 20);
                        }
                        using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                        {
                            graphics.DrawLine(borderPen, 7, 0, 7, 27);
                        }
                    }
                }
                else if (scrollDirection == FastReporter.LinkViewData.LinkViewData.Direction.Left)
                {
                    // Left: selected colour in the last three columns, group colour in columns
                    // 0..7, a highlight at Width-4 and a border at x=7.
                    var curClr = section.GetPreviousElementsGroupColor();
                    using (Brush selectBrush = new SolidBrush(Constant.SelectedColor))
                    {
                        graphics.FillRectangle(selectBrush, picBoxSection.Width - 3, 0, picBoxSection.Width, picBoxSection.Height);
                    }
                    using (Brush curBrush = new SolidBrush(curClr))
                    {
                        graphics.FillRectangle(curBrush, 0, 0, 8, picBoxSection.Height);
                        using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                        {
                            graphics.DrawLine(selectedHighlightPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 20);
                        }

                        using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                        {
                            graphics.DrawLine(borderPen, 7, 0, 7, 27);
                        }
                    }
                }
                else if (scrollDirection == FastReporter.LinkViewData.LinkViewData.Direction.Fiber_Scrolling_Mode)
                {
                    // Fiber mode: group colour in columns 0..6 and the border at x=7, with no
                    // selection marks.
                    using (Brush curBrush = new SolidBrush(section.GetPreviousElementsGroupColor()))
                    {
                        graphics.FillRectangle(curBrush, 0, 0, 7, picBoxSection.Height);
                    }
                    using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                    {
                        graphics.DrawLine(borderPen, 7, 0, 7, 27);
                    }
                }
            }
            else if (section.SubElementInPreviousElements == null &&
                section.SubElementInCurrentElements != null)
            {
                // Only the current sub-element exists, so the right edge takes the next group's
                // colour.
                if (scrollDirection == FastReporter.LinkViewData.LinkViewData.Direction.Right)
                {
                    // Right: a selected band in columns 0..3 with a highlight at x=3, and the next
                    // colour from Width-4 with a border at that column.
                    var curClr = section.GetNextElementsGroupColor();
                    using (Brush selectBrush = new SolidBrush(Constant.SelectedColor))
                    {
                        graphics.FillRectangle(selectBrush, 0, 0, 4, picBoxSection.Height);
                    }
                    using (Brush curBrush = new SolidBrush(curClr))
                    {
                        graphics.FillRectangle(curBrush, picBoxSection.Width - 4, 0, 10, picBoxSection.Height);
                        using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                        {
                            graphics.DrawLine(selectedHighlightPen, 3, 0, 3, 27);
                        }
                        using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                        {
                            graphics.DrawLine(borderPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                        }
                    }
                }
                else if (scrollDirection == FastReporter.LinkViewData.LinkViewData.Direction.Left)
                {
                    // Left: the next colour starts at Width-4, with a highlight at Width-2 and a
                    // border at Width-4; no selected fill is drawn in this branch.
                    using (Brush curBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                    {
                        graphics.FillRectangle(curBrush, picBoxSection.Width - 4, 0, 2, picBoxSection.Height);
                        using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                        {
                            graphics.DrawLine(selectedHighlightPen, picBoxSection.Width - 2, 0, picBoxSection.Width - 2, 27);
                        }
                        using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                        {
                            graphics.DrawLine(borderPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                        }
                    }
                }
                else if (scrollDirection == FastReporter.LinkViewData.LinkViewData.Direction.Fiber_Scrolling_Mode)
                {
                    // Fiber mode: the next colour from Width-4 plus the border line at that
                    // column, with no selection marks.
                    using (Brush curBrush = new SolidBrush(section.GetNextElementsGroupColor()))
                    {
                        graphics.FillRectangle(curBrush, picBoxSection.Width - 4, 0, 6, picBoxSection.Height);
                    }
                    using (var borderPen = new Pen(Constant.Groupbordercolor, 1))
                    {
                        graphics.DrawLine(borderPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                        graphics.DrawLine(borderPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                    }
                }
            }
            else if (section.SubElementInPreviousElements == null &&
                section.SubElementInCurrentElements == null)
            {
                // Neither sub-element exists, so only selection marks are drawn; in fiber
                // scrolling mode nothing is drawn here.
                if (scrollDirection == FastReporter.LinkViewData.LinkViewData.Direction.Right)
                {
                    // Right: selected colour in columns 0..3 and a highlight line at x=3 down to
                    // y=27.
                    using (Brush selectBrush = new SolidBrush(Constant.SelectedColor))
                    {
                        graphics.FillRectangle(selectBrush, 0, 0, 4, picBoxSection.Height);
                    }

                    using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                    {
                        graphics.DrawLine(selectedHighlightPen, 3, 0, 3, 27);
                    }
                }
                else if (scrollDirection == FastReporter.LinkViewData.LinkViewData.Direction.Left)
                {
                    // Left: selected colour from Width-4 to the right edge, clipped to the bitmap,
                    // and a highlight at Width-4.
                    using (Brush selectBrush = new SolidBrush(Constant.SelectedColor))
                    {
                        graphics.FillRectangle(selectBrush, picBoxSection.Width - 4, 0, picBoxSection.Width, picBoxSection.Height);
                    }

                    using (var selectedHighlightPen = new Pen(Constant.SelectedHighlightColor))
                    {
                        graphics.DrawLine(selectedHighlightPen, picBoxSection.Width - 4, 0, picBoxSection.Width - 4, 27);
                    }
                }
            }
        }

        #endregion
    }
}
