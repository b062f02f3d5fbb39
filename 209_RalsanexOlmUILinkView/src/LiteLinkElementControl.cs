/*
 * Builds and paints a compact picture of one link element inside the LinkElementControl given to
 * the base class. The constructor copies display flags from that control. UpdateUI then adds
 * optional number and position labels, the main picture box, an optional expander strip and, for
 * the right end of a merged group, a group status strip, and it sizes the host to fit. Design
 * repaints into fresh bitmaps: grouped elements (SubElement set) get a group background, border
 * lines and expander marks, while single elements get a plain background and the shared painters.
 * Dispose releases the bitmaps and label fonts made here.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Kernos;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Debug = System.Diagnostics.Debug;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Every child control this class creates is added to the Controls collection of the wrapped
    /// LinkElementControl, and its size is set on that control.
    /// </summary>
    internal class LiteLinkElementControl : LinkElementControlBase
    {
        /// <summary>
        /// Label for the element length, filled by SetLinkElementLength in Design; null when
        /// position display is off.
        /// </summary>
        private Label position;
        
        /// <summary>
        /// Status strip shown to the right of the last element in a merged group; created only when
        /// SubElement is set and the merged position is Right.
        /// </summary>
        private PictureBoxGroup picGroupStatus;
        /// <summary>
        /// Main 44 by 43 picture box whose Image is replaced on each Design call that gets past the
        /// size checks.
        /// </summary>
        private PictureBoxCustom picBoxBase;
        /// <summary>
        /// Element number label; null unless ShowElementNumber was set on the source control.
        /// </summary>
        private Label elementNumber;
        
        private readonly bool showElementNumber;
        /// <summary>
        /// Where this element sits in a merged group; it decides whether the group status strip
        /// exists and which border lines DrawBorderLines draws.
        /// </summary>
        private readonly Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction elementMergedPosition;
        private readonly bool expandable;
        /// <summary>
        /// Width in pixels of the expander strip, also added to the host width when expandable is
        /// true.
        /// </summary>
        private readonly int expandableWidth;
        private PictureBoxCustom pictureBoxExpander;
        /// <summary>
        /// When true, Design draws a short gradient mark on the left edge of the main picture,
        /// matching the expander mark of the element before it.
        /// </summary>
        private readonly bool previousExpanded;
        private readonly bool showPosition = true;
        /// <summary>
        /// Host size without the expander strip; stays Size.Empty until UpdateUI picks one of its
        /// fixed sizes.
        /// </summary>
        private Size linkElementControlSize = Size.Empty;
        
        /// <summary>
        /// All flags are copied before UpdateUI runs, because the layout it builds depends on every
        /// one of them.
        /// </summary>
        internal LiteLinkElementControl(LinkElementControl control) : base(control)
        {
            showPosition = control.ShowPosition;
            showElementNumber = control.ShowElementNumber;
            // SubElement is resolved before UpdateUI because UpdateUI uses it to decide whether to
            // add the group status strip.
            SubElement = FindSubELement();
            expandable = control.Expandable;
            expandableWidth = control.ExpandableWidth;
            previousExpanded = control.PreviousExpandable;
            elementMergedPosition = control.DisplayMergedPosition;
            UpdateUI();
        }

        /// <summary>
        /// Lays out child controls on 14 pixel rows: each visible label takes one row at the top
        /// and the picture box starts below them. The host height follows as label rows plus 43;
        /// with both labels the picture sits at y 28 and the host is 28 + 43 = 71 high.
        /// </summary>
        private void UpdateUI()
        {
            picBoxBase = new PictureBoxCustom();
            if (showElementNumber)
            {
                // Add Element Number
                elementNumber = new Label
                {
                    Dock = DockStyle.Top
                    , Font = new Font("Tahoma", 7f, FontStyle.Regular)
                    , Location = new Point(0, 0)
                    , Name = "lblElementNUmber"
                    , Size = new Size(45, 14)
                    , TabIndex = 1
                    , TextAlign = ContentAlignment.TopCenter
                };
                // Docked to the top so it spans the host width; Design undocks and resizes it when
                // an expander or group strip makes the host wider.
                LinkElementControl.Controls.Add(elementNumber);
                if (showPosition)
                {
                    // Add position
                    position = new Label
                    {
                        Location = new Point(0, 14)
                        , MinimumSize = new Size(45, 14)
                        , Name = "lblPosition"
                        , Size = new Size(45, 14)
                        , TabIndex = 0
                        , Font = new Font("Tahoma", 7f, FontStyle.Regular)
                        , TextAlign = ContentAlignment.TopCenter
                    };
                    LinkElementControl.Controls.Add(position);
                    // Two 14 pixel label rows sit above, so the picture starts at y 28.
                    picBoxBase.Location = new Point(1, 28);
                }
                else
                {
                    // Only the number label sits above the picture.
                    picBoxBase.Location = new Point(1, 14);
                }
            }
            else
            {
                if (showPosition)
                {
                    // Add position
                    position = new Label
                    {
                        Location = new Point(0, 0)
                        , MinimumSize = new Size(45, 14)
                        , Name = "lblPosition"
                        , Size = new Size(45, 14)
                        , TabIndex = 0
                        , Font = new Font("Tahoma", 7f, FontStyle.Regular)
                        , TextAlign = ContentAlignment.TopCenter
                    };
                    // The position label takes the first row here because no number label is
                    // shown.
                    picBoxBase.Location = new Point(1, 14);
                    LinkElementControl.Controls.Add(position);
                }
                else
                {
                    // With no labels the picture starts 1 pixel inside the top edge.
                    picBoxBase.Location = new Point(1, 1);
                }
            }

            // Add PictureBox

            picBoxBase.Name = "picBoxBase";
            picBoxBase.Size = new Size(44, 43);
            picBoxBase.TabIndex = 0;
            LinkElementControl.Controls.Add(picBoxBase);

            // The expander is placed to the right of the main picture, at x 44 and the same top,
            // so the host width grows by expandableWidth further down.
            if (expandable)
            {
                // Add Expandable PictureBox
                pictureBoxExpander = new PictureBoxCustom
                {
                    Location = new Point(picBoxBase.Width, picBoxBase.Location.Y)
                    , Name = "picBoxExpandable"
                    , Size = new Size(expandableWidth, picBoxBase.Height)
                };
                LinkElementControl.Controls.Add(pictureBoxExpander);
            }

            // Only the last element of a merged group, whose merged position is Right, gets the 14
            // pixel status strip and a host 59 pixels wide (45 + 14).
            if (SubElement != null && elementMergedPosition == Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right)
            {
                // Add GroupStatus PictureBox
                if (picGroupStatus == null)
                {
                    // The strip is created and added only while the field is still null.
                    picGroupStatus = new PictureBoxGroup()
                    {
                        ElementDisplaySize = LinkElementControl.ElementSize
                        ,
                        Anchor = AnchorStyles.Bottom | AnchorStyles.Right
                        ,
                        Name = "picGroupStatus"
                    };
                    if (showElementNumber)
                    {
                        // The strip's top matches the picture's top for each label combination:
                        // 28, 14 or 1.
                        picGroupStatus.Location =
                            showPosition ? new Point(45, 28) : new Point(45, 14);
                    }
                    else
                    {
                        picGroupStatus.Location =
                            showPosition ? new Point(45, 14) : new Point(45, 1);
                    }

                    picGroupStatus.Size = new Size(14, 43);
                    if (showElementNumber)
                    {
                        // Group hosts are 71, 57 or 41 pixels high, depending on which labels are
                        // shown.
                        linkElementControlSize = showPosition ? new Size(59, 71) : new Size(59, 57);
                    }
                    else
                    {
                        linkElementControlSize = showPosition ? new Size(59, 57) : new Size(59, 41);
                    }
                    LinkElementControl.Size = linkElementControlSize;
                    LinkElementControl.Controls.Add(picGroupStatus);
                }
                // Refreshes the strip's content for the current sub element each time this branch
                // runs.
                UpdateGroupStatus(picGroupStatus);
            }
            else
            {
                if (showElementNumber)
                    {
                        // Non-group hosts are 45 wide; with neither label shown the height is 50.
                        linkElementControlSize = showPosition ? new Size(45, 71) : new Size(45, 57);
                    }
                    else
                    {
                        linkElementControlSize = showPosition ? new Size(45, 57) : new Size(45, 50);
                    
                    }
                // The expander width is added only on this branch, so an element whose merged
                // position is Right keeps the fixed 59 pixel width even when expandable.
                if (expandable)
                {
                    LinkElementControl.Size = 
                        new Size(linkElementControlSize.Width + expandableWidth, linkElementControlSize.Height);
                }
                else
                {
                    LinkElementControl.Size = linkElementControlSize;

                }
            }

        }
       
       
        /// <summary>
        /// Repaints the main picture and updates the labels. Grouped elements draw on a Width by
        /// Height bitmap in layers: group background and borders, selection, base element, label
        /// text, expander marks, previous-expanded marks, then the diagnosed, position and z-order
        /// painters, so later layers sit on top. Single elements go through DesignLinkElement over
        /// a background fill.
        /// </summary>
        public override void Design()
        {
            // A picture box with no client area cannot back a bitmap, so Design returns and the
            // old image stays.
            if (picBoxBase.ClientSize.Width <= 0)
            {
                return;
            }

            if (picBoxBase.ClientSize.Height <= 0)
            {
                return;
            }
            // The previous image is released before the new bitmap is built; the new bitmap is
            // assigned at the end.
            if (picBoxBase.Image != null)
            {
                picBoxBase.Image.Dispose();
            }
            Bitmap bmp;
            if (SubElement != null)
            {
                // Looks the sub element up again so the drawing and group status follow current
                // data, not what the constructor saw.
                SubElement = FindSubELement();
                if (elementMergedPosition == Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right)
                {
                    UpdateGroupStatus(picGroupStatus);
                }
                bmp = new Bitmap(picBoxBase.Width, picBoxBase.Height);
                using (var pen = new Pen(Constant.SelectedHighlightColor))
                {
                    using (Brush groupAreaBrush = new SolidBrush(GroupElementColor))
                    {
                        using (Graphics graphics = Graphics.FromImage(bmp))
                        {

                            // The background goes first so the selection and base drawing are
                            // layered over it.
                            DrawGroupElementGraphics(groupAreaBrush, graphics);
                            if (LinkElementControl.Selected)
                            {
                                DrawSelectionGraphics(pen, graphics);
                            }

                           
                            DesignBase(graphics, picBoxBase.ClientRectangle);
                            if (position != null)
                            {
                                // Set position
                                SetLinkElementLength(position);
                            }
                            if (elementNumber != null)
                            {
                                // Set Element Number
                                SetElementNumber(elementNumber);
                                // With an expander or group strip the host is wider than 45, so
                                // the docked label would stretch; undocking it and sizing it to
                                // the picture width keeps the number centred over the element.
                                if (expandable || elementMergedPosition == Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right)
                                {
                                    elementNumber.Dock = DockStyle.None;
                                    elementNumber.Size = new Size(picBoxBase.Width, elementNumber.Height);
                                    elementNumber.TextAlign = ContentAlignment.MiddleCenter;
                                }
                            }

                            #region #Expandable #Preview Expandable
                            // Start row for four one-pixel gradient lines; for a 43 pixel box, 43
                            // / 2 - 2 = 19, so the lines fall at y 19, 20, 21 and 22.
                            var tranWidth = -1;
                            if (expandable)
                            {
                                // Uses the expander height, which UpdateUI made equal to the
                                // picture height, so the marks line up across both boxes.
                                tranWidth = pictureBoxExpander.Height / 2 - 2;
                                var bitmap = new Bitmap(pictureBoxExpander.Width, pictureBoxExpander.Height);
                                using (Graphics g = Graphics.FromImage(bitmap))
                                {
                                    using (Brush groupAreaBr = new SolidBrush(GroupElementColor))
                                    {
                                        g.FillRectangle(groupAreaBr, pictureBoxExpander.ClientRectangle);
                                        // Top and bottom edge lines carry the group border across
                                        // the expander strip.
                                        g.DrawLine(pen, pictureBoxExpander.ClientRectangle.X,
                                            pictureBoxExpander.ClientRectangle.Y,
                                            pictureBoxExpander.ClientRectangle.Width, pictureBoxExpander.ClientRectangle.Y);
                                        g.DrawLine(pen, pictureBoxExpander.ClientRectangle.X,
                                            pictureBoxExpander.ClientRectangle.Height - 1,
                                            pictureBoxExpander.ClientRectangle.Width,
                                            pictureBoxExpander.ClientRectangle.Height - 1);

                                        // Starts at x -2 and spans the width plus 2, so each line
                                        // covers the full strip with no gap at its left edge.
                                        g.FillRectangle(Constant.GradientBrushLayer1Lite,
                                            -2, tranWidth, pictureBoxExpander.Width + 2, 1);
                                        g.FillRectangle(Constant.GradientBrushLayer2Lite,
                                            -2, ++tranWidth, pictureBoxExpander.Width + 2, 1);
                                        g.FillRectangle(Constant.GradientBrushLayer3Lite,
                                            -2, ++tranWidth, pictureBoxExpander.Width + 2, 1);
                                        g.FillRectangle(Constant.GradientBrushLayer4Lite,
                                            -2, ++tranWidth, pictureBoxExpander.Width + 2, 1);
                                    }
                                }

                                // The new bitmap is assigned before the old image is disposed, so
                                // the box is not left pointing at a released image.
                                var previousExpanderImage = pictureBoxExpander.Image;
                                pictureBoxExpander.Image = bitmap;
                                if (previousExpanderImage != null)
                                {
                                    previousExpanderImage.Dispose();
                                }
                                tranWidth = pictureBoxExpander.Height / 2 - 2;
                                // Draws the same four lines on the right edge of the main picture
                                // from x 39 (44 - 5), so they run into the expander strip.
                                graphics.FillRectangle(Constant.GradientBrushLayer1Lite,
                                    picBoxBase.Width - 5, tranWidth, picBoxBase.Width, 1);
                                graphics.FillRectangle(Constant.GradientBrushLayer2Lite,
                                    picBoxBase.Width - 5, ++tranWidth, picBoxBase.Width, 1);
                                graphics.FillRectangle(Constant.GradientBrushLayer3Lite,
                                    picBoxBase.Width - 5, ++tranWidth, picBoxBase.Width, 1);
                                graphics.FillRectangle(Constant.GradientBrushLayer4Lite,
                                    picBoxBase.Width - 5, ++tranWidth, picBoxBase.Width, 1);
                            }

                            #endregion

                            #region #Expandable #Preview Last Expanded

                            // Draws the same four-line mark across the leftmost 4 pixels, joining
                            // this element to the expander mark of the element before it.
                            if (previousExpanded)
                            {
                                tranWidth = picBoxBase.Height / 2 - 2;
                                graphics.FillRectangle(Constant.GradientBrushLayer1Lite,
                                    0, tranWidth, 4, 1);
                                graphics.FillRectangle(Constant.GradientBrushLayer2Lite,
                                    0, ++tranWidth, 4, 1);
                                graphics.FillRectangle(Constant.GradientBrushLayer3Lite,
                                    0, ++tranWidth, 4, 1);
                                graphics.FillRectangle(Constant.GradientBrushLayer4Lite,
                                    0, ++tranWidth, 4, 1);
                            }
                            #endregion


                            // These painters run last, so their marks are drawn over the group
                            // layers.
                            LinkElementControl.DiagnosedPainter
                                .DesignDiagnosed(graphics, picBoxBase.ClientRectangle);
                            LinkElementControl.PositionPainter
                                .DesignPosition(graphics, picBoxBase.ClientRectangle);
                            LinkElementControl.ZOrderPainter
                                .DesignZOrder(graphics, picBoxBase.ClientRectangle);
                        }
                    }
                }
            }
            else
            {
                // Single-element path; the bitmap is sized from ClientSize rather than Width and
                // Height.
                bmp = new Bitmap(picBoxBase.ClientSize.Width, picBoxBase.ClientSize.Height);

                using (Brush pictureBoxBackgroundColorBrush = new SolidBrush(LinkElementControl.BackColor))
                {
                    using (Graphics graphics = Graphics.FromImage(bmp))
                    {
                        graphics.FillRectangle(pictureBoxBackgroundColorBrush, picBoxBase.ClientRectangle);
                        DesignLinkElement(graphics);
                        if (position != null)
                        {
                            // Set position
                            SetLinkElementLength(position);
                        }
                        if (elementNumber != null)
                        {
                            // Set Element Number
                            SetElementNumber(elementNumber);
                        
                        }
                        
                    }
                }
            }
            picBoxBase.Image = bmp;
        }

        /// <summary>
        /// Fills a rectangle that reaches 5 pixels above and below the picture and 4 pixels past
        /// the host width. For a 43 pixel picture, y runs from -5 to 48, so the group colour covers
        /// the whole bitmap with no gap at the edges. The border lines are drawn after the fill.
        /// </summary>
        private void DrawGroupElementGraphics(Brush backGroundBrush, Graphics graphics)
        {
            var xPos = LinkElementControl.ClientRectangle.Location.X;
            var yPos = picBoxBase.ClientRectangle.Location.Y - 5;
            var height = picBoxBase.ClientRectangle.Size.Height + 10;
            var width = LinkElementControl.Width + 4;
            var rect = new Rectangle(xPos, yPos, width, height);
            graphics.FillRectangle(backGroundBrush, rect);
            
            DrawBorderLines(graphics);
        }
        /// <summary>
        /// Draws the outline pieces that match this element's place in the group, so neighbouring
        /// elements join into one frame. Left draws top, left and bottom lines; Right draws top and
        /// bottom, plus a left edge only in the cases checked below; other positions draw only top
        /// and bottom. Line ends past the picture width make the lines reach the right edge.
        /// </summary>
        private void DrawBorderLines(Graphics graphics)
        {
            //Draw Bottom Left and Top line
            using (var borderLinePen = new Pen(Constant.Groupbordercolor,1))
            {
                var xPos = picBoxBase.ClientRectangle.Location.X;
                // These starting values are replaced in every case.
                var height = 50;
                var width = 60;
                switch (elementMergedPosition)
                {
                    case Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Left:

                        height = picBoxBase.ClientRectangle.Height - 1;
                        width = picBoxBase.ClientRectangle.Width + 5;
                        // A client rectangle always starts at 0, so xPos also serves as the top y
                        // coordinate.
                        graphics.DrawLine(borderLinePen, xPos, xPos, width, xPos);
                        graphics.DrawLine(borderLinePen, xPos, xPos, xPos, height);
                        graphics.DrawLine(borderLinePen, xPos, height, width, height);
                        break;
                    case Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right:
                        height = picBoxBase.ClientRectangle.Height - 1;
                        width = picBoxBase.ClientRectangle.Width + 12;
                        graphics.DrawLine(borderLinePen, xPos, height, width, height);
                        graphics.DrawLine(borderLinePen, xPos, xPos, width, xPos);
                        // When an Elements list is present, the left edge is drawn only for the
                        // first sub element in the group, the one with index 0.
                        if (LinkElementControl.Elements != null)
                        {
                            if (SubElement.CableElementDetails.SubElementIndexInGroup == 0)
                            {
                                graphics.DrawLine(borderLinePen, xPos, xPos, xPos, height);
                            }
                        }
                        else if (SubElement.FiberElementDetails.MergedPosition == Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right 
                            && SubElement.FiberElementDetails.GroupElementsCount == 1)
                        {
                            // This is for group case in main element , 2nd element is single fiber (not part of group)
                            graphics.DrawLine(borderLinePen, xPos, xPos, xPos, height);
                        }
                        break;
                    default:
                        height = picBoxBase.ClientRectangle.Height - 1;
                        width = picBoxBase.ClientRectangle.Width + 4;
                        graphics.DrawLine(borderLinePen, xPos, xPos, width, xPos);
                        graphics.DrawLine(borderLinePen, xPos, height, width, height);
                        break;
                }
            }
        }
        /// <summary>
        /// The selection rectangle is inset by 2 pixels and shrunk by 5; for a 44 by 43 picture
        /// that gives (2, 2, 39, 38), whose outline ends at 41, 40, inside the bitmap.
        /// </summary>
        private void DrawSelectionGraphics(Pen mergedElementBoarderColor, Graphics graphics)
        {
            var xPos = picBoxBase.ClientRectangle.Location.X + 2;
            var yPos = picBoxBase.ClientRectangle.Location.Y + 2;
            var height = picBoxBase.ClientRectangle.Size.Height - 5;
            var width = picBoxBase.ClientRectangle.Size.Width - 5;
            var rect = new Rectangle(xPos, yPos, width, height);
            using (Brush groupAreaBrush = new SolidBrush(Constant.SelectedColor))
            {
                graphics.FillRectangle(groupAreaBrush, rect);
            }
            graphics.DrawRectangle(mergedElementBoarderColor, rect);
        }

        /// <summary>
        /// Draws only when there is data, either a non-empty Elements list or a single Element;
        /// otherwise the bitmap keeps just the background fill.
        /// </summary>
        private void DesignLinkElement(Graphics graphics)
        {
            if ((LinkElementControl.Elements != null && !LinkElementControl.Elements.IsEmpty)
                || LinkElementControl.Element != null)
            {

                DesignSelection(graphics);
                DesignBase(graphics, picBoxBase.ClientRectangle);
                LinkElementControl.DiagnosedPainter.DesignDiagnosed(graphics, picBoxBase.ClientRectangle);
                LinkElementControl.PositionPainter.DesignPosition(graphics, picBoxBase.ClientRectangle);
                LinkElementControl.ZOrderPainter.DesignZOrder(graphics, picBoxBase.ClientRectangle);
            }
        }

        /// <summary>
        /// Fills the picture with the selection colour and outlines it; width and height are
        /// reduced by 1 because DrawRectangle paints one pixel past them.
        /// </summary>
        private void DesignSelection(Graphics graphics)
        {
            if (LinkElementControl.Selected)
            {
                using (var selectionBorderPen = new Pen(Constant.SelectedHighlightColor))
                {
                    using (var selectionFill = new SolidBrush(Constant.SelectedColor))
                    {
                        graphics.FillRectangle(selectionFill, picBoxBase.ClientRectangle);

                        var xPos = picBoxBase.ClientRectangle.Location.X;
                        var yPos = picBoxBase.ClientRectangle.Location.Y;
                        var height = picBoxBase.ClientRectangle.Size.Height - 1;
                        var width = picBoxBase.ClientRectangle.Size.Width - 1;

                        var rect = new Rectangle(xPos, yPos, width, height);
                        graphics.DrawRectangle(selectionBorderPen, rect);
                    }
                }
            }
        }
        
        /// <summary>
        /// Releases the images held by the three picture boxes and the fonts made for the labels;
        /// each member is checked first because the optional controls may never have been created.
        /// </summary>
        public override void Dispose()
        {
            if (picBoxBase != null && picBoxBase.Image != null)
            {
                picBoxBase.Image.Dispose();
            }

            if (picGroupStatus != null && picGroupStatus.Image != null)
            {
                picGroupStatus.Image.Dispose();
            }

            if (pictureBoxExpander != null && pictureBoxExpander.Image != null)
            {
                pictureBoxExpander.Image.Dispose();
            }

            if (elementNumber != null)
            {
                elementNumber.Font.Dispose();
            }

            if (position != null)
            {
                position.Font.Dispose();
            }
        }
    }
  
   
}
