/*
 * Builds and paints the picture of one link element inside its host LinkElementControl, which
 * supplies the data, the painters and the container for the child controls. When the host's
 * ElementSize is Default, the constructor copies the host's display options and looks for a cable
 * or fiber group member; that lookup also sets the group colour and image. UpdateUI then creates
 * the labels and picture boxes and sizes the host. Each Design call renders a fresh bitmap into
 * picBoxBase, using a group layout when a group member exists and a plain layout otherwise.
 * DesignBase chooses the element type, location and splitter text that VerdictPainter.DesignStatus
 * draws, and Dispose frees the images and label fonts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Olm.UI.LinkView.HelperClasses;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Olm.UI.LinkView.Properties;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Holds the child controls and the group state that Design reuses on every repaint. It is
    /// built only through derived classes, because the constructor is protected.
    /// </summary>
    internal class LinkElementControlBase:ILinkElementControlUI, IDisposable
    {
        #region FIELDS

        /// <summary>
        /// These prefixes and the placeholder build the splitter text in SetSplitterRatio. A basic
        /// splitter with ratio 8 gives "1:8", a 2-by-N splitter with ratio 0 gives "2:?", and a
        /// CustomSOPM element with ratio 0 gives "1:1".
        /// </summary>
        private const char SPECIAL_SPLITTER = '?';
        private const string BASIC_SPLITTER = "1:";
        private const string TWO_BY_N_SPLITTER = "2:";
        private const string UNBALANCED_SPLITTER_NONE_SPLITTER = "1:1";

        #region CONTROL COMPONENTS

        /// <summary>
        /// The host control. It provides the element data, the selection state and the painters,
        /// and it receives every label and picture box that UpdateUI creates.
        /// </summary>
        protected internal LinkElementControl LinkElementControl;
        private Label position;
        /// <summary>
        /// Set by SetGroupSettings from the group's status. It stays Color.Empty until a Pass, Fail
        /// or Unknown status is seen. It fills the group background and the expander, and
        /// picGroupStatus receives it.
        /// </summary>
        protected Color GroupElementColor = Color.Empty;
        protected Image GroupImage;
        /// <summary>
        /// A status strip that exists only on the rightmost member of a group (see UpdateUI).
        /// UpdateGroupStatus is given null when the strip is absent and does nothing.
        /// </summary>
        private PictureBoxGroup picGroupStatus;
        private PictureBoxCustom picBoxBase;
        private PictureBoxCustom pictureBoxExpander;
        private Label elementNumber;
        #endregion

        /// <summary>
        /// A non-null value selects the group layout in Design. FindSubELement sets it in the
        /// constructor and refreshes it on each group repaint.
        /// </summary>
        protected IBaseElement SubElement;
        private Size linkElementControlSize = Size.Empty;
        private readonly bool showElementNumber;
        private readonly bool expandable;
        private readonly int expandableWidth;
        /// <summary>
        /// When true, Design draws a 4-pixel gradient stub at the left edge of the diagram, level
        /// with its vertical middle.
        /// </summary>
        private readonly bool previousExpanded;
        private readonly bool showPosition;
        /// <summary>
        /// Decides which sides of the group border are drawn and whether this member carries the
        /// status strip. With a target multi-measurement it comes from the host's
        /// DisplayMergedPosition. Otherwise FindSubELement copies it from the cable details, and if
        /// it does not, the field keeps the enum default.
        /// </summary>
        private Direction elementMergedPosition;

        #endregion
        #region CONSTRUCTOR

        /// <summary>
        /// All setup happens only for ElementSize.Default. For any other size the fields stay at
        /// their defaults and no child controls are created.
        /// </summary>
        protected LinkElementControlBase(LinkElementControl control)
        {
            LinkElementControl = control;

            if (LinkElementControl.ElementSize == ElementSize.Default)
            {
                showPosition = control.ShowPosition;
                showElementNumber = control.ShowElementNumber;
                // FindSubELement must run before UpdateUI, because it sets GroupElementColor and
                // GroupImage. Without a target multi-measurement it may also set
                // elementMergedPosition, and UpdateUI reads that value to decide on the status
                // strip.
                SubElement = FindSubELement();
                expandable = control.Expandable;
                expandableWidth = control.ExpandableWidth;
                previousExpanded = control.PreviousExpandable;
                if (control.TargetMultiMeasurement != null)
                {
                    elementMergedPosition = control.DisplayMergedPosition;
                }

                // Runs last because it reads every option copied above to lay out and size the
                // host.
                UpdateUI();
            }
        }

        #endregion

        #region LinkElementControlBase METHODS
        /// <summary>
        /// This method draws/updates diagram that represents the link element
        /// </summary>
        public virtual void Design()
        {
            // A Bitmap cannot be created with a zero or negative width or height, so a collapsed
            // picture box keeps its current image and nothing is drawn.
            if (picBoxBase.ClientSize.Width <= 0)
            {
                return;
            }

            if (picBoxBase.ClientSize.Height <= 0)
            {
                return;
            }

            // The old image is disposed here, but picBoxBase keeps referring to it until the new
            // bitmap is assigned at the end of the method.
            if (picBoxBase.Image != null)
            {
                picBoxBase.Image.Dispose();
            }

            Bitmap diagram;

            // Group layout: coloured group background, border lines, status strip, expander and
            // connection gradients, then the common overlays.
            if (SubElement != null)
            {
                // Refreshed on every repaint, so a change in group status updates
                // GroupElementColor and GroupImage before they are painted. This can also change
                // elementMergedPosition.
                SubElement = FindSubELement();
                // This is the same test UpdateUI uses to create picGroupStatus, so the strip is
                // only updated on the member that owns it. Without a multi-measurement that is the
                // last member: index 2 of a group of 3.
                if ((LinkElementControl.TargetMultiMeasurement != null && elementMergedPosition == Direction.Right) || (LinkElementControl.TargetMultiMeasurement == null && SubElement.SubElementIndexInGroup == SubElement.GroupElementSubLinkElementsCount - 1))
                {
                    UpdateGroupStatus(picGroupStatus);
                }

                diagram = new Bitmap(picBoxBase.Width, picBoxBase.Height);
                using (Pen mergedElementBoarderColor = new Pen(Constant.SelectedHighlightColor))
                {
                    using (Brush groupElementBackgroundBrush = new SolidBrush(GroupElementColor))
                    {
                        using (Graphics graphics = Graphics.FromImage(diagram))
                        {
                            // The layers are painted in order: background and borders, then the
                            // selection box, then the element symbol, so each later layer stays
                            // visible on top.
                            DrawGroupElementGraphics(groupElementBackgroundBrush, graphics);
                            if (LinkElementControl.Selected)
                            {
                                DrawSelectionGraphics(mergedElementBoarderColor, graphics);
                            }

                            DesignBase(graphics, picBoxBase.ClientRectangle);
                            if (position != null)
                            {
                                SetLinkElementLength(position);
                            }

                            if (elementNumber != null)
                            {
                                SetElementNumber(elementNumber);
                            }

                            #region DRAWING SCROLLING CONTROLS

                            // The value -1 is only a start value. Each block below resets it to a
                            // half height before drawing four consecutive 1-pixel rows.
                            int gradiantValue = -1;
                            if (expandable)
                            {
                                // The four gradient rows start at the vertical middle. For an
                                // expander 67 pixels high they fill rows 33 to 36.
                                gradiantValue = pictureBoxExpander.Height / 2;
                                Bitmap expandable = new Bitmap(pictureBoxExpander.Width, pictureBoxExpander.Height);
                                using (Graphics graphics1 = Graphics.FromImage(expandable))
                                {
                                    using (Brush brush = new SolidBrush(GroupElementColor))
                                    {
                                        graphics1.FillRectangle(brush, pictureBoxExpander.ClientRectangle);
                                        // Top and bottom edges of the expander in the highlight
                                        // colour. The bottom edge sits at Height - 1 so it falls
                                        // inside the bitmap.
                                        graphics1.DrawLine(mergedElementBoarderColor,
                                            pictureBoxExpander.ClientRectangle.X,
                                            pictureBoxExpander.ClientRectangle.Y,
                                            pictureBoxExpander.ClientRectangle.Width,
                                            pictureBoxExpander.ClientRectangle.Y);
                                        graphics1.DrawLine(mergedElementBoarderColor,
                                            pictureBoxExpander.ClientRectangle.X,
                                            pictureBoxExpander.ClientRectangle.Height - 1,
                                            pictureBoxExpander.ClientRectangle.Width,
                                            pictureBoxExpander.ClientRectangle.Height - 1);

                                        // Each row starts at x = -2 and is Width + 2 wide, so it
                                        // spans the full width of the expander bitmap.
                                        graphics1.FillRectangle(Constant.GradientBrushLayer1, -2, gradiantValue, pictureBoxExpander.Width + 2, 1); gradiantValue += 1;
                                        graphics1.FillRectangle(Constant.GradientBrushLayer2, -2, gradiantValue, pictureBoxExpander.Width + 2, 1); gradiantValue += 1;
                                        graphics1.FillRectangle(Constant.GradientBrushLayer3, -2, gradiantValue, pictureBoxExpander.Width + 2, 1); gradiantValue += 1;
                                        graphics1.FillRectangle(Constant.GradientBrushLayer4, -2, gradiantValue, pictureBoxExpander.Width + 2, 1); gradiantValue += 1;
                                    }
                                }

                                // The previous expander image is freed before it is replaced. The
                                // new bitmap stays owned by the picture box until the next Design
                                // call or Dispose.
                                pictureBoxExpander.Image?.Dispose();
                                pictureBoxExpander.Image = expandable;
                                // Uses the expander's height for the main diagram. UpdateUI gives
                                // the expander the same height as picBoxBase, so these rows line
                                // up with the expander's rows.
                                gradiantValue = pictureBoxExpander.Height / 2;
                                // The rows start 5 pixels before the right edge of the diagram, so
                                // the line appears to run on into the expander beside it.
                                graphics.FillRectangle(Constant.GradientBrushLayer1, picBoxBase.Width - 5, gradiantValue, picBoxBase.Width + 2, 1); gradiantValue += 1;
                                graphics.FillRectangle(Constant.GradientBrushLayer2, picBoxBase.Width - 5, gradiantValue, picBoxBase.Width + 2, 1); gradiantValue += 1;
                                graphics.FillRectangle(Constant.GradientBrushLayer3, picBoxBase.Width - 5, gradiantValue, picBoxBase.Width + 2, 1); gradiantValue += 1;
                                graphics.FillRectangle(Constant.GradientBrushLayer4, picBoxBase.Width - 5, gradiantValue, picBoxBase.Width + 2, 1); gradiantValue += 1;
                            }
                            #endregion

                            #region PREVIOUS ELEMENT FORWARD LINK CONNECTION

                            // A 4-pixel stub at the left edge, level with the middle of
                            // picBoxBase, links this element to the previous one.
                            if (previousExpanded)
                            {
                                gradiantValue = (picBoxBase.Height / 2);
                                graphics.FillRectangle(Constant.GradientBrushLayer1, 0, gradiantValue, 4, 1); gradiantValue += 1;
                                graphics.FillRectangle(Constant.GradientBrushLayer2, 0, gradiantValue, 4, 1); gradiantValue += 1;
                                graphics.FillRectangle(Constant.GradientBrushLayer3, 0, gradiantValue, 4, 1); gradiantValue += 1;
                                graphics.FillRectangle(Constant.GradientBrushLayer4, 0, gradiantValue, 4, 1); gradiantValue += 1;
                            }

                            #endregion

                            #region OPTICAL PROBLEMS

                            // The diagnosis, position and z-order painters run last in both
                            // layouts so their marks are drawn over the symbol.
                            LinkElementControl.DiagnosedPainter.DesignDiagnosed(graphics, picBoxBase.ClientRectangle);

                            #endregion

                            #region POSITION 1

                            LinkElementControl.PositionPainter.DesignPosition(graphics, picBoxBase.ClientRectangle);

                            #endregion

                            #region Zorder

                            LinkElementControl.ZOrderPainter.DesignZOrder(graphics, picBoxBase.ClientRectangle);

                            #endregion
                        }
                    }
                }
            }
            else
            {
                // Plain layout for elements that are not group members: a background fill, then
                // DesignLinkElement, which handles its own selection box.
                diagram = new Bitmap(picBoxBase.ClientSize.Width, picBoxBase.ClientSize.Height);
                using (Brush backGround = new SolidBrush(Constant.BackColor))
                {
                    using (Graphics graphics = Graphics.FromImage(diagram))
                    {
                        graphics.FillRectangle(backGround, picBoxBase.ClientRectangle);
                        DesignLinkElement(graphics);
                        if (position != null)
                        {
                            SetLinkElementLength(position);
                        }

                        if (elementNumber != null)
                        {
                            SetElementNumber(elementNumber);
                        }
                    }
                }
            }

            // The new bitmap now belongs to picBoxBase. It is freed by the next Design call or by
            // Dispose.
            picBoxBase.Image = diagram;
        }

        /// <summary>
        /// Frees the images held by the three picture boxes and the fonts of the two labels. Each
        /// is checked for null first, because UpdateUI creates them only for Default size and only
        /// for the options that are enabled.
        /// </summary>
        public virtual void Dispose()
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
        #endregion
        #region PRIVATE METHODS

        /*
         * THIS METHOD IS FOR CALCULATING POSITION AND RECTANGLE SIZES
         * */
        private void UpdateUI()
        {
            // The labels are 17 pixels high and are stacked from the top. With both labels, the
            // number sits at y 0, the position at y 17 and the diagram at y 34. With only the
            // number, the number sits at y 17 and the diagram at y 34. With only the position, the
            // position is docked at the top and the diagram sits at y 17.
            if (showElementNumber)
            {
                elementNumber = new Label
                {
                    Font = new Font("Tahoma", 9F, FontStyle.Regular),
                    Location = showPosition ? new Point(0, 0) : new Point(0, 17),
                    Name = "lblElementNUmber",
                    Size = new Size(68, 17),
                    TabIndex = 1,
                    TextAlign = ContentAlignment.TopCenter
                };
                LinkElementControl.Controls.Add(elementNumber);
                if (showPosition)
                {
                    position = new Label
                    {
                        Font = new Font("Tahoma", 9F, FontStyle.Regular),
                        Location = new Point(0, 17),
                        Name = "lblPosition",
                        Size = new Size(68, 17),
                        TabIndex = 1,
                        TextAlign = ContentAlignment.TopCenter
                    };
                    LinkElementControl.Controls.Add(position);
                }
            }
            else if (showPosition)
            {
                position = new Label
                {
                    Dock = DockStyle.Top,
                    Font = new Font("Tahoma", 9F, FontStyle.Regular),
                    Location = new Point(0, 0),
                    Name = "lblPosition",
                    Size = new Size(68, 17),
                    TabIndex = 1,
                    TextAlign = ContentAlignment.TopCenter
                };
                LinkElementControl.Controls.Add(position);
            }

            // The diagram box is 66 by 67 pixels at x = 2, so its right edge lies at x = 68.
            picBoxBase = new PictureBoxCustom();
            if (showElementNumber)
            {
                picBoxBase.Location = new Point(2, 34);
            }
            else
            {
                picBoxBase.Location = new Point(2, 17);
            }

            picBoxBase.Name = "picBoxBase";
            picBoxBase.Size = new Size(66, 67);
            picBoxBase.TabIndex = 0;
            picBoxBase.TabStop = false;

            LinkElementControl.Controls.Add(picBoxBase);

            if (expandable)
            {
                // The expander goes at x = picBoxBase.Width (66), at the same y and with the same
                // height as the diagram, and is expandableWidth wide.
                pictureBoxExpander = new PictureBoxCustom{
                    Location = new Point(picBoxBase.Width, picBoxBase.Location.Y),
                    Name = "picBoxExpandable",
                    Size = new Size(expandableWidth, picBoxBase.Height)
                };
                LinkElementControl.Controls.Add(pictureBoxExpander);
            }

            // Only the rightmost group member gets the 14 by 70 status strip at x = 67. The host
            // then becomes 81 pixels wide (67 + 14), and 105 or 88 pixels high depending on the
            // number label.
            if (SubElement != null)
            {
                if ((LinkElementControl.TargetMultiMeasurement != null && elementMergedPosition == Direction.Right) || (LinkElementControl.TargetMultiMeasurement == null && SubElement.SubElementIndexInGroup == SubElement.GroupElementSubLinkElementsCount - 1))
                {
                    picGroupStatus = new PictureBoxGroup{
                        ElementDisplaySize = LinkElementControl.ElementSize,
                        Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                        Name = "picGroupStatus"
                    };
                    if (showElementNumber)
                    {
                        picGroupStatus.Location = new Point(67, 34);
                    }
                    else
                    {
                        picGroupStatus.Location = new Point(67, 17);
                    }

                    picGroupStatus.Size = new Size(14, 70);
                    if (showElementNumber)
                    {
                        linkElementControlSize = new Size(81, 105);
                    }
                    else
                    {
                        linkElementControlSize = new Size(81, 88);
                    }

                    LinkElementControl.Size = linkElementControlSize;
                    LinkElementControl.Controls.Add(picGroupStatus);
                    // Pushes the colour and image that FindSubELement chose onto the new strip.
                    UpdateGroupStatus(picGroupStatus);
                    // Returning here skips the sizing below, so in this branch expandableWidth is
                    // not added to the host width.
                    return;
                }
            }

            // Without a strip the host is 68 pixels wide (2 + 66). An expander adds its width, so
            // with expandableWidth 20 the host becomes 88 by 103 when the number label is shown.
            if (showElementNumber)
            {
                linkElementControlSize = new Size(68, 103);
            }
            else
            {
                linkElementControlSize = new Size(68, 86);
            }

            if (expandable)
            {
                LinkElementControl.Size = new Size(linkElementControlSize.Width + expandableWidth, linkElementControlSize.Height);
            }
            else
            {
                LinkElementControl.Size = linkElementControlSize;
            }
        }

        protected void DesignBase(Graphics graphics, Rectangle rectangle)
        {
            // The element that describes the cell is either the single Element or the first entry
            // of Elements. Elements must therefore be non-null whenever Element is null. The
            // splitter text and location come from that element, and the type, status and
            // mixed-type flag passed to DesignStatus are chosen below.
            string splitterRatio = string.Empty;
            ElementLocation elementLocation = ElementLocation.None;
            if (LinkElementControl.Element != null)
            {
                splitterRatio = SetSplitterRatio(splitterRatio, LinkElementControl.Element);
                elementLocation = LinkElementControl.Element.ElementLocation;
            }
            else if (LinkElementControl.Elements[0] != null)
            {
                splitterRatio = SetSplitterRatio(splitterRatio, LinkElementControl.Elements[0]);
                // A location is only taken from the first entry when every entry in the list has
                // the same type.
                if (LinkElementControl.Elements.IsElementsSameType)
                {
                    elementLocation = LinkElementControl.Elements[0].ElementLocation;
                    // When the target measurement has a pair count other than 1, connector and
                    // reflective entries lose their location. The exceptions are a single distinct
                    // type of first connector or launch level at list index 0, which gives
                    // FirstConnector, and any other single distinct type at the last index of
                    // ElementsLinkedList, which gives LastConnector. For example, index 4 in a
                    // list of 5 gives LastConnector.
                    if (LinkElementControl.TargetMultiMeasurement != null && LinkElementControl.TargetMultiMeasurement.MeasurementPairs.Count != 1)
                    {
                        if (LinkElementControl.Elements[0].Type == ElementType.Connector || LinkElementControl.Elements[0].Type == ElementType.OtdrReflective)
                        {
                            elementLocation = ElementLocation.None;
                            if (LinkElementControl.Elements.DistinctElementTypes.Count == 1)
                            {
                                if (LinkElementControl.Elements.DistinctElementTypes[0] == Resources.Connector || LinkElementControl.Elements.DistinctElementTypes[0] == Resources.EventType_Reflective)
                                {
                                    elementLocation = ElementLocation.None;
                                }
                                else if (LinkElementControl.Elements.DistinctElementTypes[0] == Resources.FirstConnector || LinkElementControl.Elements.DistinctElementTypes[0] == Resources.EventType_LaunchLevel)
                                {
                                    if (LinkElementControl.Elements.Index == 0)
                                    {
                                        elementLocation = ElementLocation.FirstConnector;
                                    }
                                }
                                else if (LinkElementControl.Elements.Index == LinkElementControl.TargetMultiMeasurement.LinkViewSpecific.ElementsLinkedList.Count - 1)
                                {
                                    elementLocation = ElementLocation.LastConnector;
                                }
                            }
                        }
                    }
                }
            }

            // A single element is drawn with its own type and Status. Lists use ElementListStatus.
            // A same-type list whose only distinct types are exactly Reflective and LaunchLevel is
            // drawn as OtdrReflective. A mixed list is drawn as FiberSection when its first entry
            // is an IElement and as Cable otherwise, and only mixed lists pass true as the eighth
            // argument.
            if (LinkElementControl.Element != null)
            {
                LinkElementControl.VerdictPainter.DesignStatus(graphics, LinkElementControl.Element.Type, rectangle, elementLocation, splitterRatio, LinkElementControl.MergedPosition, LinkElementControl.Element.TwoByNSplitter, false, LinkElementControl.IsAllLinkElementsReverted, LinkElementControl.Element.CustomElement, LinkElementControl.Element.CustomElementData, LinkElementControl.Element.UnbalancedSplitterPassThru, LinkElementControl.Element.Status);
            }
            else if (LinkElementControl.Elements.IsElementsSameType)
            {
                if (LinkElementControl.Elements[0] is Ralsanex.FastReporter.LinkViewData.Interfaces.IElement)
                {
                    LinkElementControl.VerdictPainter.DesignStatus(graphics, LinkElementControl.Elements[0].Type, rectangle, elementLocation, splitterRatio, LinkElementControl.MergedPosition, LinkElementControl.Elements[0].TwoByNSplitter, false, LinkElementControl.IsAllLinkElementsReverted, LinkElementControl.Elements[0].CustomElement, LinkElementControl.Elements[0].CustomElementData, LinkElementControl.Elements[0].UnbalancedSplitterPassThru, LinkElementControl.Elements.ElementListStatus);
                }
                else if (LinkElementControl.Elements.DistinctElementTypes.Count == 2 && LinkElementControl.Elements.DistinctElementTypes.Contains(Resources.EventType_Reflective) && LinkElementControl.Elements.DistinctElementTypes.Contains(Resources.EventType_LaunchLevel))
                {
                    LinkElementControl.VerdictPainter.DesignStatus(graphics, ElementType.OtdrReflective, rectangle, elementLocation, splitterRatio, LinkElementControl.MergedPosition, LinkElementControl.Elements[0].TwoByNSplitter, false, LinkElementControl.IsAllLinkElementsReverted, LinkElementControl.Elements[0].CustomElement, LinkElementControl.Elements[0].CustomElementData, LinkElementControl.Elements[0].UnbalancedSplitterPassThru, LinkElementControl.Elements.ElementListStatus);
                }
                else
                {
                    LinkElementControl.VerdictPainter.DesignStatus(graphics, LinkElementControl.Elements[0].Type, rectangle, elementLocation, splitterRatio, LinkElementControl.MergedPosition, LinkElementControl.Elements[0].TwoByNSplitter, false, LinkElementControl.IsAllLinkElementsReverted, LinkElementControl.Elements[0].CustomElement, LinkElementControl.Elements[0].CustomElementData, LinkElementControl.Elements[0].UnbalancedSplitterPassThru, LinkElementControl.Elements.ElementListStatus);
                }
            }
            else
            {
                if (LinkElementControl.Elements[0] is Ralsanex.FastReporter.LinkViewData.Interfaces.IElement)
                {
                    LinkElementControl.VerdictPainter.DesignStatus(graphics, ElementType.FiberSection, rectangle, elementLocation, splitterRatio, LinkElementControl.MergedPosition, LinkElementControl.Elements[0].TwoByNSplitter, true, LinkElementControl.IsAllLinkElementsReverted, LinkElementControl.Elements[0].CustomElement, LinkElementControl.Elements[0].CustomElementData, LinkElementControl.Elements[0].UnbalancedSplitterPassThru, LinkElementControl.Elements.ElementListStatus);
                }
                else
                {
                    LinkElementControl.VerdictPainter.DesignStatus(graphics, ElementType.Cable, rectangle, elementLocation, splitterRatio, LinkElementControl.MergedPosition, LinkElementControl.Elements[0].TwoByNSplitter, true, LinkElementControl.IsAllLinkElementsReverted, LinkElementControl.Elements[0].CustomElement, LinkElementControl.Elements[0].CustomElementData, LinkElementControl.Elements[0].UnbalancedSplitterPassThru, LinkElementControl.Elements.ElementListStatus);
                }
            }
        }

        private string SetSplitterRatio(string splitterRatio, IBaseElement element)
        {
            // The incoming splitterRatio is replaced on every path. Custom elements return early
            // without any ratio: a CustomSOPM returns its CustomElementName, and any other custom
            // element returns an empty string.
            if (element.CustomElement)
            {
                if (element.Type.Equals(ElementType.CustomSOPM))
                {
                    return element.CustomElementName;
                }

                return string.Empty;
            }

            if (element.TwoByNSplitter)
            {
                if (element.SplitterRatio == 0)
                {
                    // Concatenating a string and a char gives "2:?", the placeholder used when no
                    // ratio is set.
                    splitterRatio = TWO_BY_N_SPLITTER + SPECIAL_SPLITTER;
                }
                else
                {
                    splitterRatio = TWO_BY_N_SPLITTER + element.SplitterRatio.ToString();
                }
            }
            else
            {
                if (element.SplitterRatio == 0)
                {
                    if (element.Type == ElementType.CustomSOPM)
                    {
                        splitterRatio = UNBALANCED_SPLITTER_NONE_SPLITTER;
                    }
                    else
                    {
                        splitterRatio = BASIC_SPLITTER + SPECIAL_SPLITTER;
                    }
                }
                else
                {
                    splitterRatio = BASIC_SPLITTER + element.SplitterRatio.ToString();
                }
            }

            // A CustomSOPM that is not flagged custom gets an extra first line: its Tag when
            // present, otherwise its percentage split.
            if (element.Type == ElementType.CustomSOPM)
            {
                if (string.IsNullOrEmpty(element.Tag))
                {
                    // Ratio is scaled to a whole percentage. A Ratio of 0.3 gives 30, so the text
                    // becomes "30/70", a newline, then for example "1:8".
                    uint ratio = Convert.ToUInt32(element.Ratio * 100);
                    splitterRatio = $"{ratio}/{100 - ratio}{'\n'}{splitterRatio}";
                }
                else
                {
                    splitterRatio = element.Tag + '\n' + splitterRatio;
                }
            }
            return splitterRatio;
        }

        private void SetPosition(IBaseElement linkelement, Label position, int elementNumber)
        {
            // A NaN position clears the label. Any other value is formatted in the host's
            // DistanceUnit, and the label font is then recomputed to fit the label's width and
            // height.
            if (!double.IsNaN(linkelement.Position.Value))
            {
                string finalDisplayText = linkelement.Position.DisplayValueWithFormatting(LinkElementControl.DistanceUnit, false);

                if (position != null)
                {
                    position.Text = finalDisplayText;
                    // The label's own Graphics is used to measure the text and is disposed
                    // straight after the font is chosen.
                    using (Graphics graphics = position.CreateGraphics())
                    {
                        position.Font = Utils.GetFontToFitInGivenArea(graphics, position.Text, position.Width, position.Height, position.Font);
                    }
                }
            }
            else if (position != null)
            {
                position.Text = string.Empty;
            }
        }

        private void SetGroupSettings(Status status)
        {
            // Pass and Fail set both a colour and an image, and Unknown sets a colour with no
            // image. Any other status leaves the previous colour and image in place.
            switch (status)
            {
                case Status.Pass:
                    GroupElementColor = Constant.PassColor;
                    GroupImage = Constant.SuccessImageFiber;
                    break;

                case Status.Fail:
                    GroupElementColor = Constant.FailColor;
                    GroupImage = Constant.FailImageFiber;
                    break;

                case Status.Unknown:
                    GroupElementColor = Constant.UnknownColor;
                    GroupImage = null;
                    break;
                default:
                    return;
            }
        }

        protected void SetLinkElementLength(Label position)
        {
            // A non-empty list takes priority over the single element, and the first list entry's
            // position is displayed.
            if (LinkElementControl.Elements != null && !LinkElementControl.Elements.IsEmpty)
            {
                SetPosition(LinkElementControl.Elements[0], position, LinkElementControl.Elements.ElementNumber);
            }
            else if (LinkElementControl.Element != null)
            {
                SetPosition(LinkElementControl.Element, position, -1);
            }
        }

        protected void SetElementNumber(Label lblelementNumber)
        {
            // An ElementNumber of -1 means there is no number, so the label keeps whatever text it
            // already had.
            if (LinkElementControl.Elements != null && LinkElementControl.Elements.ElementNumber != -1)
            {
                lblelementNumber.Text = LinkElementControl.Elements.ElementNumber.ToString();
            }
        }

        protected void UpdateGroupStatus(PictureBoxGroup picGroupStatus)
        {
            if (picGroupStatus != null)
            {
                // Frees any image left on the strip. The strip is then invalidated so it repaints
                // with the current colour and image.
                if (picGroupStatus.Image != null)
                {
                    picGroupStatus.Image.Dispose();
                }

                picGroupStatus.GroupElementColor = GroupElementColor;
                picGroupStatus.GroupImage = GroupImage;
                picGroupStatus.Invalidate();
                // The diagram spans x 2 to 68 and the strip starts at x 67, so bringing the strip
                // to the front keeps it on top where they overlap.
                picGroupStatus.BringToFront();
            }
        }

        protected IBaseElement FindSubELement()
        {
            // A null result selects the plain layout in Design. Each non-null result also calls
            // SetGroupSettings, so the group colour and image follow the group's status.
            IBaseElement subElement = null;
            if (LinkElementControl.TargetMultiMeasurement != null)
            {
                // With a target multi-measurement, a list counts only if it holds a cable
                // sub-element, and its status comes from the first entry's CableElementDetails. A
                // single element counts only if it is flagged IsSubElement and uses its own
                // GroupStatus. When a list is present, the single element is never examined.
                if (LinkElementControl.Elements != null)
                {
                    if (LinkElementControl.Elements.HasCableSubElement)
                    {
                        IBaseElement firstElement = LinkElementControl.Elements[0];
                        Status groupStatus = firstElement.CableElementDetails.GroupStatus;
                        subElement = firstElement;
                        SetGroupSettings(groupStatus);
                    }
                }
                else if (LinkElementControl.Element != null && LinkElementControl.Element.IsSubElement)
                {
                    subElement = LinkElementControl.Element;
                    SetGroupSettings(subElement.GroupStatus);
                }
            }
            else if (LinkElementControl.Elements != null && LinkElementControl.Elements.HasCableSubElement)
            {
                // Without a multi-measurement, only a list with a cable sub-element counts. This
                // branch also copies the merged position from the cable details, which is the only
                // place that sets elementMergedPosition in that mode.
                subElement = LinkElementControl.Elements[0];
                Status groupStatus = subElement.CableElementDetails.GroupStatus;
                elementMergedPosition = subElement.CableElementDetails.MergedPosition;
                SetGroupSettings(groupStatus);
            }

            return subElement;
        }

        private void DrawGroupElementGraphics(Brush backGroundBrush, Graphics graphics)
        {
            // The rectangle starts 5 pixels above the diagram's client top, is 25 pixels taller
            // than the diagram and is as wide as the host. With a 67-pixel client height starting
            // at y 0, it spans y -5 to 87, so the whole bitmap is covered.
            int hKeepMargin = LinkElementControl.ClientRectangle.Location.X;
            int vKeepMargin = picBoxBase.ClientRectangle.Location.Y - 5;
            int height = picBoxBase.ClientRectangle.Size.Height + 25;
            int width = LinkElementControl.Width;
            Rectangle rectangle = new Rectangle(hKeepMargin, vKeepMargin, width, height);

            graphics.FillRectangle(backGroundBrush, rectangle);

            DrawBorderLines(graphics);
        }

        private void DrawBorderLines(Graphics graphics)
        {
            using (Pen pen = new Pen(Constant.Groupbordercolor, 1))
            {
                int hKeepMargin = picBoxBase.ClientRectangle.Location.X;
                // The starting values 66 and 70 are replaced in every branch. Each branch sets
                // right a few pixels past the client width so the lines reach the bitmap's edge,
                // and GDI+ clips anything beyond it.
                int bottom = 66;
                int right = 70;
                // The leftmost member of a group draws its top, left and bottom edges and leaves
                // the right side open toward the next member.
                if (elementMergedPosition == Direction.Left)
                {
                    bottom = picBoxBase.ClientRectangle.Height - 1;
                    right = picBoxBase.ClientRectangle.Width + 4;
                    graphics.DrawLine(pen, hKeepMargin, hKeepMargin, right, hKeepMargin);// top
                    graphics.DrawLine(pen, hKeepMargin, hKeepMargin, hKeepMargin, bottom);// left
                    graphics.DrawLine(pen, hKeepMargin, bottom, right, bottom);// down
                }
                else if (elementMergedPosition == Direction.Right)
                {
                    bottom = picBoxBase.ClientRectangle.Height - 1;
                    right = picBoxBase.ClientRectangle.Width + 10;
                    graphics.DrawLine(pen, hKeepMargin, bottom, right, bottom);// down
                    graphics.DrawLine(pen, hKeepMargin, hKeepMargin, right, hKeepMargin);// top
                    if (LinkElementControl.Elements != null)
                    {
                        // Reads SubElement directly, so this assumes the group layout, where
                        // Design has already checked that SubElement is not null.
                        if (SubElement.CableElementDetails.SubElementIndexInGroup == 0)
                        {
                            graphics.DrawLine(pen, hKeepMargin, hKeepMargin, hKeepMargin, bottom);// left
                        }
                    }
                    else if (SubElement.FiberElementDetails.MergedPosition == Direction.Right && SubElement.FiberElementDetails.GroupElementsCount == 1)
                    {
                        graphics.DrawLine(pen, hKeepMargin, hKeepMargin, hKeepMargin, bottom);// left
                    }
                }
                else
                {
                    // A middle member draws only its top and bottom edges, so the group reads as
                    // one continuous band.
                    bottom = picBoxBase.ClientRectangle.Height - 1;
                    right = picBoxBase.ClientRectangle.Width + 4;
                    graphics.DrawLine(pen, hKeepMargin, hKeepMargin, right, hKeepMargin);// top
                    graphics.DrawLine(pen, hKeepMargin, bottom, right, bottom);// down
                }
            }
        }

        private void DrawSelectionGraphics(Pen mergedElementBoarderColor, Graphics graphics)
        {
            // The selection box is inset 2 pixels and is 5 pixels smaller than the diagram. A 66
            // by 67 client area gives a rectangle at (2, 2) that is 61 by 62, so its outline stays
            // inside the bitmap.
            int hKeepMargin = picBoxBase.ClientRectangle.Location.X + 2;
            int vKeepMargin = picBoxBase.ClientRectangle.Location.Y + 2;
            int height = picBoxBase.ClientRectangle.Size.Height - 5;
            int width = picBoxBase.ClientRectangle.Size.Width - 5;

            Rectangle selectionRectangle = new Rectangle(hKeepMargin, vKeepMargin, width, height);

            using (Brush selectedBrush = new SolidBrush(Constant.SelectedColor))
            {
                graphics.FillRectangle(selectedBrush, selectionRectangle);
            }

            graphics.DrawRectangle(mergedElementBoarderColor, selectionRectangle);
        }

        private void DesignLinkElement(Graphics graphics)
        {
            // With no list entries and no single element, nothing is drawn and the background fill
            // is left as it is.
            if ((LinkElementControl.Elements != null && !LinkElementControl.Elements.IsEmpty) || LinkElementControl.Element != null)
            {
                DesignSelection(graphics);

                DesignBase(graphics, picBoxBase.ClientRectangle);
                #region OPTICAL PROBLEMS

                LinkElementControl.DiagnosedPainter.DesignDiagnosed(graphics, picBoxBase.ClientRectangle);

                #endregion

                #region POSITION 1

                LinkElementControl.PositionPainter.DesignPosition(graphics, picBoxBase.ClientRectangle);
                #endregion

                #region Zorder

                LinkElementControl.ZOrderPainter.DesignZOrder(graphics, picBoxBase.ClientRectangle);

                #endregion
            }
        }

        private void DesignSelection(Graphics graphics)
        {
            // The selection border follows MergedPosition. Evenly draws a full box, Left leaves
            // the right side open, Right leaves the left side open, and None draws only the top
            // and bottom edges.
            if (LinkElementControl.Selected)
            {
                using (Pen pen = new Pen(Constant.SelectedHighlightColor))
                {
                    using (SolidBrush selectedColor = new SolidBrush(Constant.SelectedColor))
                    {
                        graphics.FillRectangle(selectedColor, picBoxBase.ClientRectangle);
                        int xpos = picBoxBase.ClientRectangle.Location.X;
                        int ypos = picBoxBase.ClientRectangle.Location.Y;
                        int bottom = picBoxBase.ClientRectangle.Size.Height - 1;
                        int right = picBoxBase.ClientRectangle.Size.Width - 1;

                        if (LinkElementControl.MergedPosition == Direction.Evenly)
                        {
                            // Width and height are the client size minus 1, because DrawRectangle
                            // extends one pixel beyond the given size. This keeps the right and
                            // bottom edges inside the bitmap.
                            Rectangle border = new Rectangle(xpos, ypos, right, bottom);
                            graphics.DrawRectangle(pen, border);
                        }
                        else if (LinkElementControl.MergedPosition == Direction.Left)
                        {
                            graphics.DrawLine(pen, xpos, ypos, xpos, bottom);// left
                            graphics.DrawLine(pen, xpos, ypos, right, ypos);// top
                            graphics.DrawLine(pen, xpos, bottom, right, bottom);// down
                        }
                        else if (LinkElementControl.MergedPosition == Direction.Right)
                        {
                            graphics.DrawLine(pen, xpos, ypos, right, xpos);// top
                            graphics.DrawLine(pen, xpos, bottom, right, bottom);// down
                            graphics.DrawLine(pen, right, ypos, right, bottom);// right
                        }
                        else if (LinkElementControl.MergedPosition == Direction.None)
                        {
                            graphics.DrawLine(pen, xpos, ypos, right, ypos);// top
                            graphics.DrawLine(pen, xpos, bottom, right, bottom);// down
                        }
                    }
                }
            }
        }
        #endregion
    }
}
