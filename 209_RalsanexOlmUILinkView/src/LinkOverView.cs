/*
 * A WinForms user control that draws a single-row overview of a link's elements into a bitmap
 * shown in a picture box, with a label on the right showing the total link length coloured by its
 * verdict. One of the public SetElements overloads must run first. It stores the data model (and
 * optionally a multi-measurement), takes the visible range, updates the length label and rebuilds
 * the drawing. Rebuilding maps each element's position to an x pixel, spreads out colliding
 * pixels, and stores the result in elementLocations and elementPositions. Drawing, hit testing,
 * tooltips and click selection all read these two. Mouse moves arm a one-second timer that shows a
 * tooltip for the element under the cursor, and a left click on an element makes it the selected
 * index and redraws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Olm.UI.LinkView.Properties;
using Unit = Ralsanex.Kernos.Unit;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// All pixel maps are rebuilt on every redraw and keyed by x pixel, so no two recorded elements
    /// share a column, and a mouse x can be looked up directly.
    /// </summary>
    internal sealed class LinkOverView : UserControl
    {
        #region Private Members

        /// <summary>
        /// Tooltip background for any status other than Pass or Fail.
        /// </summary>
        private static readonly Color UnknownBackColor = Color.FromArgb(230, 230, 241);
        private static readonly Color SelectedColor = Color.FromArgb(230, 241, 255);
        private static readonly Color SelectedHighlightColor = Color.FromArgb(16, 55, 124);
        /// <summary>
        /// Pass and Fail colours are shared by the length label, the element strokes and the
        /// tooltip.
        /// </summary>
        private static readonly Color PassColor = Color.FromArgb(181, 241, 152);
        private static readonly Color FailColor = Color.FromArgb(173, 15, 15);
        /// <summary>
        /// Only the length label uses the warning colour. Elements and tooltips with a Warning
        /// status fall through to the unknown colours.
        /// </summary>
        private static readonly Color WarningColor = ControlPaint.LightLight(Color.Yellow);
        private static readonly Color UnknownColor = Color.FromArgb(41, 90, 140);
        private static readonly Color VisibleRangeColor = Color.FromArgb(255, 181, 68);
        private static readonly Color LettersColor = Color.FromArgb(41, 90, 140);
        private static readonly Color BackGroundColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// Three one-pixel rows stacked by DrawFullLinkLength to give the link line a shaded look.
        /// </summary>
        private static readonly Brush GradientBrushLayer1 = new SolidBrush(Color.FromArgb(124, 168, 211));
        private static readonly Brush GradientBrushLayer2 = new SolidBrush(Color.FromArgb(163, 193, 224));
        private static readonly Brush GradientBrushLayer3 = new SolidBrush(Color.FromArgb(45, 91, 137));

        private ToolTip linkElementToolTip;
        private Timer toolTipTimer;
        private Point currentMousePosition;
        private bool toolTipVisible;
        /// <summary>
        /// X pixel of each drawn element mapped to its stroke points, element ordinal and element,
        /// filled by VerifyPointsOverlappingWithPreviousElements.
        /// </summary>
        private readonly Dictionary<int, ElementPoints> elementLocations;        
        private LinkViewDataModel linkViewSpecificAdoptee;
        /// <summary>
        /// Unit used to format the total length. It starts as metres and changes only through
        /// DistanceUnit.
        /// </summary>
        private Unit distanceUnit;        
        /// <summary>
        /// Set when a hover should produce a tooltip. The timer tick shows one only if this is
        /// still set, and a mouse up clears it so a click cancels a pending tooltip.
        /// </summary>
        private bool requiredToolTipVisible;
        /// <summary>
        /// A click counts only when the left button was also pressed inside the picture box.
        /// </summary>
        private bool isMouseDown;
        /// <summary>
        /// X pixels in the order elements were recorded, so entry i is normally the x of element
        /// ordinal i. DrawElement indexes it that way to size group boxes.
        /// </summary>
        private readonly List<int> elementPositions;
        /// <summary>
        /// Null when a single data model is shown. When set, it changes the label font, how span
        /// icons are chosen, and adds a count line to tooltips.
        /// </summary>
        private ITargtetMultiMeasurement targetMultiMeasurement;
        /// <summary>
        /// Ordinal of the element whose tooltip is showing, or -1 for none.
        /// </summary>
        private int toolTippedLinkElement = -1;
        /// <summary>
        /// Half-width in pixels of the hit window around plain elements. The comparisons are
        /// strict, so the default 1 accepts only the exact pixel, and 3 accepts key-2 to key+2.
        /// </summary>
        public int ElementSelectionPixel { get; set; } = 1;

        /// <summary>
        /// Child controls created by InitializeComponent: a base panel holding the overview picture
        /// box and, docked right, the panel with the length label.
        /// </summary>
        private IContainer components;
        private Panel pnlBase;
        private Panel pnlOverView;
        private PictureBoxCustom picBoxOverView;
        private Panel pnlLength;
        private Label lblTotalLinkLength;

        #endregion

        #region Constructor
       
        /// <summary>
        /// InitializeComponent must run first because every later line touches the child controls.
        /// The mouse-leave handler is hooked later, in SetElements, once there is data.
        /// </summary>
        public LinkOverView()
        {
            InitializeComponent();
            this.distanceUnit = Unit.m;
            elementLocations = new Dictionary<int, ElementPoints>();
            this.elementPositions = new List<int>();
            picBoxOverView.BackColor = pnlLength.BackColor = this.BackColor = Constant.BackColor;
            this.InitiallizeLinkOverView();
            picBoxOverView.MouseUp += new MouseEventHandler(picBoxOverView_MouseUp);
            picBoxOverView.MouseDown += new MouseEventHandler(picBoxOverView_MouseDown);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// The model is stored before SetTotalLengthWithVerdict because that method reads it. Both
        /// maps are cleared before the redraw because recording only adds keys that are absent. The
        /// handler is removed before it is added so repeated calls leave exactly one subscription.
        /// </summary>
        public void SetElements(VisibleRange range, LinkViewDataModel adoptee)
        {
            linkViewSpecificAdoptee = adoptee;
            this.VisibleRange = range;
            SetTotalLengthWithVerdict();
            this.elementLocations.Clear();
            this.elementPositions.Clear();
            SetElements(adoptee.ElementsLinkedList);
            
            picBoxOverView.MouseLeaveCustom -= new EventHandler(picBoxOverView_MouseLeaveCustom);
            picBoxOverView.MouseLeaveCustom += new EventHandler(picBoxOverView_MouseLeaveCustom);
        }

        /// <summary>
        /// Stores the multi-measurement first, since its presence changes the label styling and
        /// span icons. The data model is taken from the same object through
        /// ITargetMeasurement.LinkViewSpecific.
        /// </summary>
        public void SetElements(VisibleRange range, ITargtetMultiMeasurement multiMeasurement)
        {
            this.targetMultiMeasurement = multiMeasurement;
            this.linkViewSpecificAdoptee = ((ITargetMeasurement)multiMeasurement).LinkViewSpecific;
            this.VisibleRange = range;
            SetTotalLengthWithVerdict();
            this.elementLocations.Clear();
            this.elementPositions.Clear();
            SetElements(linkViewSpecificAdoptee.ElementsLinkedList);

            picBoxOverView.MouseLeaveCustom -= new EventHandler(picBoxOverView_MouseLeaveCustom);
            picBoxOverView.MouseLeaveCustom += new EventHandler(picBoxOverView_MouseLeaveCustom);
        }

        /// <summary>
        /// Redraws once from the current model before dropping it. It then resets the label colour,
        /// forgets the range and model, unhooks the leave handler, and clears and forgets the
        /// multi-measurement. After this, VisibleRange is null until SetElements runs again.
        /// </summary>
        public void Clear()
        {
            this.elementLocations.Clear();

            if (this.linkViewSpecificAdoptee != null)
            {
                SetElements(linkViewSpecificAdoptee.ElementsLinkedList);
            }

            lblTotalLinkLength.BackColor = Constant.BackColor;
            this.VisibleRange = null;
            this.linkViewSpecificAdoptee = null;
            picBoxOverView.MouseLeaveCustom -= new EventHandler(picBoxOverView_MouseLeaveCustom);
            this.targetMultiMeasurement?.Clear();
            this.targetMultiMeasurement = null;
        }

        /// <summary>
        /// Does nothing when no model is set. Otherwise it redraws from the current model and
        /// reapplies the label styling and text.
        /// </summary>
        public void RefreshLinkOverView()
        {
            if (this.linkViewSpecificAdoptee != null)
            {
                this.elementLocations.Clear();
                SetElements(linkViewSpecificAdoptee.ElementsLinkedList);
                picBoxOverView.Update();
                SetTotalLengthWithVerdict();
            }
        }
        #endregion

        #region Private Methods
      
        /// <summary>
        /// Raises LinkElementSelected only when it has subscribers.
        /// </summary>
        private void OnLinkElementSelected(LinkElementEventArgs e)
        {
            if (LinkElementSelected != null)
            {
                LinkElementSelected(this, e);
            }
        }

        /// <summary>
        /// Verdict colours apply in single-model mode, or when the multi-measurement holds exactly
        /// one measurement pair. Otherwise the label becomes regular weight with the default text
        /// colour and keeps its previous back colour. The text is then refreshed in every case.
        /// </summary>
        private void SetTotalLengthWithVerdict()
        {
            if (this.targetMultiMeasurement == null || (this.targetMultiMeasurement != null && ((ITargetMeasurement)this.targetMultiMeasurement).MeasurementPairs.Count == 1))
            {
                // Reads the model unguarded, so a data model must have been set before this runs.
                Status status = linkViewSpecificAdoptee.LinkInformation.Length.Status;               

                if (status == Status.Fail)
                {
                    lblTotalLinkLength.BackColor = FailColor;
                    lblTotalLinkLength.ForeColor = BackGroundColor;
                }
                else if (status == Status.Pass)
                {
                    lblTotalLinkLength.BackColor = PassColor;
                    lblTotalLinkLength.ForeColor = UnknownColor;
                }
                else if (status == Status.Warning)
                {
                    lblTotalLinkLength.BackColor = WarningColor;
                    lblTotalLinkLength.ForeColor = UnknownColor;
                }
                else
                {
                    lblTotalLinkLength.BackColor = BackGroundColor;
                    lblTotalLinkLength.ForeColor = UnknownColor;
                }

                // Bold marks a label that carries a verdict colour.
                lblTotalLinkLength.Font = new Font("Tahoma", 9.0f, FontStyle.Bold);
            }
            else
            {
                lblTotalLinkLength.Font = new Font("Tahoma", 9.0f, FontStyle.Regular);
                lblTotalLinkLength.ForeColor = UnknownColor;
            }
                        
            SetTotalLength();
        }

        private void SetTotalLength()
        {
            // With no model, nothing changes. A formatted value of "---" means no length, so the
            // text is cleared and the widths are left as they were.
            if (this.linkViewSpecificAdoptee != null)
            {
                string totalLinkLength = string.Empty;

                if (linkViewSpecificAdoptee.LinkInformation.Length.DisplayValueWithFormatting(distanceUnit, true) != "---")
                {
                    totalLinkLength = linkViewSpecificAdoptee.LinkInformation.Length.DisplayValueWithFormatting(distanceUnit, true);

                    using (Graphics graphic = lblTotalLinkLength.CreateGraphics())
                    {
                        float width;
                        // The text is split at its first space and the two parts are measured
                        // separately. The formatted value must contain a space, because IndexOf
                        // would otherwise return -1 and Substring would throw.
                        var size = graphic.MeasureString(totalLinkLength.Substring(0,totalLinkLength.IndexOf(" ")), lblTotalLinkLength.Font);
                        width = size.Width;
                        size = graphic.MeasureString(totalLinkLength.Substring(totalLinkLength.IndexOf(" ")), lblTotalLinkLength.Font);
                        width += size.Width;

                        graphic.MeasureString(totalLinkLength, lblTotalLinkLength.Font);
                        
                        // The label and its panel grow to the measured width but never shrink
                        // below 82 px, the designer width. For example, 95.4 becomes 95 and 70
                        // becomes 82.
                        if(width > 82)
                        {
                            lblTotalLinkLength.Width = pnlLength.Width = Convert.ToInt32(width);
                        }
                        else
                        {
                            lblTotalLinkLength.Width = pnlLength.Width = 82;
                        }
                    }
                }
            
                lblTotalLinkLength.Text = totalLinkLength;
            }
        }
      
        // Input : Sorted DoublyLinkedList
        private void SetElements(ElementLinkedList elementLinkedList)
        {
            // Skips drawing while the picture box is 5 px or smaller in either direction.
            // Otherwise it disposes the previous image and installs a fresh bitmap of the box's
            // size. For an empty list that bitmap has nothing drawn on it.
            if (picBoxOverView.Width <= 5)
            {
                return;
            }

            if (picBoxOverView.Height <= 5)
            {
                return;
            }

            if (picBoxOverView.Image != null)
            {
                picBoxOverView.Image.Dispose();
            }

            var bitMapLinkOverView = new Bitmap(picBoxOverView.Width, picBoxOverView.Height);

            if (!elementLinkedList.IsEmpty)
            {
                DesignLinkOverViewBase(elementLinkedList, bitMapLinkOverView);
            }
            
            picBoxOverView.Image = bitMapLinkOverView;
        }
      
        private void DesignLinkOverViewBase(ElementLinkedList elementLinkedList, Bitmap bitMapLinkOverView)
        {
            using (var graphics = Graphics.FromImage(bitMapLinkOverView))
            {
                // Positions are computed before any drawing because every later step reads
                // elementLocations. The range highlight is painted before the link line and
                // strokes so it lies underneath them. The pen is 2 px wide and recoloured per
                // element.
                graphics.FillRectangle(new SolidBrush(Constant.BackColor), 0, 0, bitMapLinkOverView.Width, bitMapLinkOverView.Height);

                using (var linePen = new Pen(Color.Black, 2))
                {
                    CalculateLinkElementPositions(elementLinkedList);
                    this.DrawVisibleRangeAndSelectedElement(graphics);
                    this.DrawFullLinkLength(graphics);                    
                    this.DrawElementsWithStatus(elementLinkedList, graphics, linePen);
                }
            }
        }
       
        /// <summary>
        /// The head is always drawn at x 10. Each later element is drawn at 10 + (position - first
        /// position) * delta, and sub-elements at 13 instead. For example, with a first position of
        /// 1000 and a delta of 0.5, an element at 1200 lands at 10 + 100 = 110, or 113 as a
        /// sub-element. The indexer becomes ElementPoints.Index, the ordinal that VisibleRange
        /// indices and tooltip lookups refer to.
        /// </summary>
        private void CalculateLinkElementPositions(ElementLinkedList elementLinkedList)
        {
            var elementLocationsTemp = new Dictionary<int, ElementPoints>();
            int indexer = 0;
            double delta = GetDelta();            
            ElementNode currentElementNode = elementLinkedList.Head;

            int currentElementPosition;
            
            // A head without a real position borrows the next real position, which becomes the
            // zero point.
            if (double.IsNaN(currentElementNode.Value[0].Position.Value))
            {
                currentElementPosition = GetNextElementPositionHavingProperValue(currentElementNode);
            }
            else
            {
                currentElementPosition = (int)currentElementNode.Value[0].Position.Value;
            }
            
            int firstElementLinkPosition = currentElementPosition; // First Element may have any position value, wee need to nomalize to zero.
                                                                   //Increase it constant to not overlap box with left border
            
            int currentPoint = 10; 
                        
            // The loop ends only when NextNode leads back to Head, so it relies on the last node's
            // NextNode being Head. The x computed for Head on the final pass is never recorded.
            do
            {
                // src point
                var p1 = new Point(currentPoint, picBoxOverView.Height / 2 - 5);
                
                // destination point
                var p2 = new Point(currentPoint, picBoxOverView.Height / 2 + 4);
                
                // Records a 9-pixel stroke from centre-5 to centre+4. If the column is already
                // taken, the stroke is pushed right until a free one is found.
                RecordElementPosition(indexer, p1, p2, elementLocationsTemp, currentElementNode.Value[0]);                                                                                
                indexer++;

                currentElementNode = currentElementNode.NextNode;

                // The cast truncates toward zero, so fractional offsets are dropped before
                // scaling.
                currentElementPosition = (int)(currentElementNode.Value[0].Position.Value - firstElementLinkPosition);

                /**
                * In multipod and nested cable scenario, those libraries which are groupped with some interval, 
                * but we need to show them one next to each other without distance in this scenario, we should indent
                * position by distance of two next sublink elements position, for example 
                * SUB LINK ELEMENT[0]   POSITION = 1148
                * SUB LINK ELEMENT[1]   POSITION = 1149
                * SUB LINK ELEMENT[2]   POSITION = 1153
                * SUB LINK ELEMENT[3]   POSITION = 1156
                *                           |
                *                           |___GroupLibrary
                * Seems they have such distance in overview
                *  1148  1149     X  1153        X  1156
                *   s1    s1          s2               s3
                * we should show them adjacent all we should show them like
                *  1148  1149   1153 1156
                *   s1    s2    s3    s4
                * in case of the example when the difference is more than 1 needs indented position.
                */
                if (currentElementNode.Value[0].IsSubElement)
                {
                    // Using 13 rather than 10 moves each sub-element 3 px right of where a plain
                    // element at the same position would sit.
                    currentPoint = 13 + (int)(currentElementPosition * delta);
                }
                else
                {
                    currentPoint = 10 + (int)(currentElementPosition * delta);
                }
                                                
                /**
                 * Published linear Otdr Link which we are going to show on overview, goes here,
                 */
                if (!double.IsNaN(currentElementNode.Value[0].Position.Value))
                {
                    /**
                     * we try to get first proper value in case we have unexpected Unknown position
                     * this is not always the case, but in this code we should try to get it.
                     */
                    if (currentElementPosition == int.MinValue)
                    {   
                        // When the offset equals int.MinValue, the raw position is scaled without
                        // subtracting the first position.
                        currentPoint = 10 + (int)(currentElementNode.Value[0].Position.Value * delta);
                    }
                }
                else
                {
                // An element without a real position takes the x of the next element that has one.
                // That value is scaled by delta but not reduced by the first element's position.
                currentPoint = 10 + (int)(GetNextElementPositionHavingProperValue(currentElementNode) * delta);
                }

            } while (currentElementNode != elementLinkedList.Head);

            // Only this pass writes to elementLocations and elementPositions.
            VerifyPointsOverlappingWithPreviousElements(elementLocationsTemp);
        }

        /// <summary>
        /// Walks the temporary map and keeps at least 4 px between consecutive keys, cascading the
        /// push. For example, keys 10, 11, 13 become 10, 14, 18. A moved entry gets its new X1, and
        /// the new key is what drawing uses. A key already present in elementLocations is not added
        /// again, so that element is missing from both maps.
        /// </summary>
        private void VerifyPointsOverlappingWithPreviousElements(Dictionary<int, ElementPoints> elementLocationsTemp)
        {
            var lastPoint = 0;
            foreach (var location in elementLocationsTemp)
            {
                var currPoint = location.Key;
                if (location.Key - lastPoint < 4)
                {
                    currPoint = lastPoint + 4;
                    location.Value.X1 = currPoint;
                }

                if (!this.elementLocations.ContainsKey(currPoint))
                {
                    this.elementLocations.Add(currPoint, location.Value);
                    this.elementPositions.Add(currPoint);
                }
                lastPoint = currPoint;
            }
        }

        /// <summary>
        /// Each collision moves the point one pixel right and retries recursively. For example, a
        /// third element landing on a taken 110 whose next column is also taken ends at 112.
        /// </summary>
        private void RecordElementPosition(int index, Point point1, Point point2, Dictionary<int, ElementPoints> elementLocationsTemp, IBaseElement linkElement)
        {
            if (!(elementLocationsTemp.ContainsKey(point1.X)))
            {
                elementLocationsTemp.Add(point1.X, new ElementPoints(point1.X, point1.Y, point2.Y, index, linkElement));
            }
            else
            {
                point1.X++;
                RecordElementPosition(index, point1, point2, elementLocationsTemp, linkElement);
            }
        }

        private void DrawElementsWithStatus(ElementLinkedList elementLinkedList, Graphics graphics, Pen linePen)
        {
            // Pairs the i-th map entry with the i-th list node starting from Head. This relies on
            // the map holding the elements in list order, one entry per node. The stroke colour
            // comes from the whole ElementList status, and the span icon is placed 5 px left of
            // and 4 px below the stroke's bottom.
            var currentElementNode = elementLinkedList.Head;
            int indexer = 0;
            foreach (KeyValuePair<int, ElementPoints> element in elementLocations)
            {
                DrawElement(graphics, linePen, new Point(element.Key, element.Value.Y1), new Point(element.Key, element.Value.Y2), currentElementNode.Value.ElementListStatus, indexer, element.Value);

                DesignSpanPosition(graphics, currentElementNode.Value, new System.Drawing.Point(element.Key - 5, element.Value.Y2 + 4));
             
                currentElementNode = currentElementNode.NextNode;
                indexer++;
            }
        }

        private void DrawFullLinkLength(Graphics graphics)
        {
            // Finds the largest x key and subtracts the 10 px start offset, so the line runs from
            // x 9 to that key. For example, a largest key of 380 gives a width of 371. The three
            // rows sit at centre-2, centre-1 and centre. With no elements the line is 1 px wide.
            int lastElementPoint = 0;
            bool found = false;
            foreach (var elementPoint in this.elementLocations)
            {
                if (elementPoint.Key >= lastElementPoint)
                {
                    lastElementPoint = elementPoint.Key;
                    found = true;
                }
            }

            if( found )
            {
                lastElementPoint -= 10;
            }
            var y = picBoxOverView.Height / 2 - 3;                        

            graphics.FillRectangle(GradientBrushLayer1, 9, y + 1, lastElementPoint + 1, 1);
            graphics.FillRectangle(GradientBrushLayer2, 9, y + 2, lastElementPoint + 1, 1);
            graphics.FillRectangle(GradientBrushLayer3, 9, y + 3, lastElementPoint + 1, 1);
        }

        /// <summary>
        /// Returns pixels per position unit, leaving 30 px of margin: (box width - 30) / (last
        /// position - first position). For example, a width of 399 with positions 0 and 1845 gives
        /// 369 / 1845 = 0.2, so the last element lands at x 379. Equal first and last positions
        /// give a delta of 0, placing every element at x 10 and leaving the collision passes to
        /// spread them.
        /// </summary>
        private double GetDelta()
        {
           double delta = 0;
           double totalLinkDistance = double.NaN;
           double beginOfLinkDistance = double.NaN;
            
            if (!double.IsNaN(linkViewSpecificAdoptee.ElementsLinkedList.Tail.Value[0].Position.Value))
            {
                totalLinkDistance = linkViewSpecificAdoptee.ElementsLinkedList.Tail.Value[0].Position.Value;
            }
            else
            {
                totalLinkDistance = GetPreviousElementPositionHavingProperValue(linkViewSpecificAdoptee.ElementsLinkedList.Tail);
            }
           
            if (!double.IsNaN(linkViewSpecificAdoptee.ElementsLinkedList.Head.Value[0].Position.Value))
            {
                beginOfLinkDistance = linkViewSpecificAdoptee.ElementsLinkedList.Head.Value[0].Position.Value;
            }
            else
            {
                beginOfLinkDistance = GetNextElementPositionHavingProperValue(linkViewSpecificAdoptee.ElementsLinkedList.Tail);
            }            

            double denominator = totalLinkDistance - beginOfLinkDistance == 0 ? double.NegativeInfinity : totalLinkDistance - beginOfLinkDistance;
            
            if (!double.IsNaN(denominator) && !double.IsInfinity(denominator))
            {
                // 30 pixel Additional for margin from left and right
                delta = (picBoxOverView.Width - 30) / denominator;
            }
            return delta;
        }

        private int GetPreviousElementPositionHavingProperValue(ElementNode linkElementNode)
        {
            // Walks backward to the nearest earlier node with a real position and returns it
            // truncated to int. It returns 0 when the walk reaches Head first.
            int totalLinkDistance = 0;

            do
            {
                if (linkElementNode.PreviousNode != null)
                {
                    if (!double.IsNaN(linkElementNode.PreviousNode.Value[0].Position.Value))
                    {
                        totalLinkDistance = (int)linkElementNode.PreviousNode.Value[0].Position.Value;
                        break;
                    }
                    else
                    {
                        linkElementNode = linkElementNode.PreviousNode;
                    }
                }
            } while (linkElementNode != linkViewSpecificAdoptee.ElementsLinkedList.Head);

            return totalLinkDistance;
        }

        private int GetNextElementPositionHavingProperValue(ElementNode linkElementNode)
        {
            // Walks forward to the nearest later node with a real position and returns it
            // truncated to int. It returns 0 when the walk arrives back at Head.
            int totalLinkDistance = 0;

            do
            {
                if (linkElementNode.NextNode != null)
                {
                    if (!double.IsNaN(linkElementNode.NextNode.Value[0].Position.Value))
                    {
                        totalLinkDistance = (int)linkElementNode.NextNode.Value[0].Position.Value;
                        break;
                    }
                    else
                    {
                        linkElementNode = linkElementNode.NextNode;
                    }
                }
            } while (linkElementNode != linkViewSpecificAdoptee.ElementsLinkedList.Head);

            return totalLinkDistance;
        }

        private void DrawVisibleRangeAndSelectedElement(Graphics graphics)
        {
            // VisibleRange must be set, since it is read without a null check.
            ElementPoints startElementPoints = null;
            ElementPoints endElementPoints = null;
            ElementPoints selectedElementPoints = null;

            ElementPoints westInvisiblePoints = null;
            ElementPoints eastInvisiblePoints = null;

            ElementPoints nextElementToSelectedElement = null;

            this.GetElementPoints(ref startElementPoints, ref endElementPoints, ref selectedElementPoints, ref westInvisiblePoints, ref eastInvisiblePoints, ref nextElementToSelectedElement);

            // The band is skipped when the range starts and ends on the same index.
            if (startElementPoints != null && endElementPoints != null && !this.VisibleRange.SameIndex)
            {
                using (var visibleRangeBrush = new SolidBrush(VisibleRangeColor))
                {
                    // WestPosition
                    var westPosition = startElementPoints.X1;

                    // The band extends west into the gap before the first visible element by the
                    // given percentage. For example, a start at x 100, a hidden neighbour at 60
                    // and 25% give a west edge of 100 - 10 = 90. The east edge works the same way,
                    // and a negative width is clamped to 0.
                    if (this.VisibleRange.SectionWestPercentage > 0 && westInvisiblePoints != null)
                    {
                        var deltaWest = startElementPoints.X1 - westInvisiblePoints.X1;
                        var sectionLenWest = (int)((this.VisibleRange.SectionWestPercentage / 100.0) * deltaWest);
                        westPosition = startElementPoints.X1 - sectionLenWest;
                    }

                    // EastPosition
                    var eastPosition = endElementPoints.X1;

                    if (this.VisibleRange.SectionEastPercentage > 0 && eastInvisiblePoints != null)
                    {
                        var deltaEast = eastInvisiblePoints.X1 - eastPosition;
                        var sectionLenEast = (int)((this.VisibleRange.SectionEastPercentage / 100.0) * deltaEast);
                        eastPosition = eastPosition + sectionLenEast;
                    }

                    var width = eastPosition - westPosition < 0 ? 0 : eastPosition - westPosition;

                    // Visible area
                    graphics.FillRectangle(visibleRangeBrush, westPosition, this.Height / 2 - 5, width, 9);
                }
            }

            // Selected Area OR Link Element
            if (selectedElementPoints != null)
            {
                // A selected element gets a filled, outlined 12 px tall box around its stroke: 5
                // px wide for sub-elements and 7 px wide for plain ones.
                if (this.VisibleRange.CurrentlySelectionType == typeof(LinkElementControl))
                {
                    using (var selectedBoarderPen = new Pen(SelectedHighlightColor))
                    {
                        using (var selectedBrush = new SolidBrush(SelectedColor))
                        {
                            if (selectedElementPoints.Element.IsSubElement)
                            {
                                graphics.FillRectangle(selectedBrush, selectedElementPoints.X1 - 3, this.Height / 2 - 7, 5, 12);
                                graphics.DrawRectangle(selectedBoarderPen, selectedElementPoints.X1 - 3, this.Height / 2 - 7, 5, 12);
                            }
                            else
                            {
                                graphics.FillRectangle(selectedBrush, selectedElementPoints.X1 - 4, this.Height / 2 - 7, 7, 12);
                                graphics.DrawRectangle(selectedBoarderPen, selectedElementPoints.X1 - 4, this.Height / 2 - 7, 7, 12);
                            }
                        }
                    }
                }
                else if (this.VisibleRange.CurrentlySelectionType == typeof(LinkElementSection) && nextElementToSelectedElement != null)
                {
                    // A selected section is outlined from just right of the selected element to
                    // just left of the next one. For example, x 100 and 150 give a rectangle at
                    // 101 that is 47 px wide.
                    using (var selectedBoarderPen = new Pen(Constant.SelectedHighlightColor))
                    {
                        var width = (nextElementToSelectedElement.X1 - selectedElementPoints.X1);
                        graphics.DrawRectangle(selectedBoarderPen, (selectedElementPoints.X1 + 1), this.Height / 2 - 7, width - 3, 12);
                    }
                }
            }
        }

        private void GetElementPoints(ref ElementPoints startElementPoints, ref ElementPoints endElementPoints, ref ElementPoints selectedElementPoints, ref ElementPoints westInvisiblePoints, ref ElementPoints eastInvisiblePoints, ref ElementPoints nextElementToSelectedElement)
        {
            // One pass over the map fills all six outputs. The west neighbour is looked for only
            // when the range starts after index 0 with a west percentage. The east neighbour is
            // looked for only when the range ends before the last recorded index with an east
            // percentage.
            foreach (KeyValuePair<int, ElementPoints> point in elementLocations)
            {
                if (this.VisibleRange.SelectedIndex == point.Value.Index)
                {
                    selectedElementPoints = point.Value;
                }

                if (this.VisibleRange.StartIndex == point.Value.Index)
                {
                    startElementPoints = point.Value;
                }

                if (this.VisibleRange.EndIndex == point.Value.Index)
                {
                    endElementPoints = point.Value;
                }

                if (this.VisibleRange.StartIndex > 0 && this.VisibleRange.SectionWestPercentage > 0 && point.Value.Index == this.VisibleRange.StartIndex - 1)
                {
                    westInvisiblePoints = point.Value;
                }

                if (this.VisibleRange.EndIndex < elementLocations.Count - 1 && this.VisibleRange.SectionEastPercentage > 0 && point.Value.Index == this.VisibleRange.EndIndex + 1)
                {
                    eastInvisiblePoints = point.Value;
                }

                if (this.VisibleRange.SelectedIndex + 1 == point.Value.Index)
                {
                    nextElementToSelectedElement = point.Value;
                }
            }
        }

        private void DesignSpanPosition(Graphics graphics, ElementList list, System.Drawing.Point spanPosition)
        {
            // The flag is true when the first element is not an OtdrLinkEvent. Those elements get
            // the PositionA/PositionB icons, while OtdrLinkEvent entries get the OTDR span
            // start/stop icons. Both ends together give POSITION_AB either way.
            var isOtdrElement = !(list[0] is Ralsanex.FastReporter.LinkViewData.LinearViewData.OtdrLinkEvent);

            Image spanImage = null;
            // In multi-measurement mode, the list-level span flags decide the icon. Otherwise the
            // SpanInfo bit flags of the first element decide.
            if (this.targetMultiMeasurement != null)
            {
                if (list.HasCableSpanStartSpanEnd)
                {
                    if (isOtdrElement)
                    {
                        spanImage = Resources.POSITION_AB;
                    }
                    else
                    {
                        spanImage = Resources.POSITION_AB;
                    }
                }
                else if (list.HasCableSpanStart)
                {
                    if (isOtdrElement)
                    {
                        spanImage = Resources.PositionA;
                    }
                    else
                    {
                        spanImage = Resources.OTDR_SpanStart;
                    }
                }
                else if (list.HasCableSpanEnd)
                {
                    if (isOtdrElement)
                    {
                        spanImage = Resources.PositionB;
                    }
                    else
                    {
                        spanImage = Resources.OTDR_SpanStop;
                    }
                }
            }
            else
            {
                if ((list[0].SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionA) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionA
                && (list[0].SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionB) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionB)
                {
                    if (isOtdrElement)
                    {
                        spanImage = Resources.POSITION_AB;
                    }
                    else
                    {
                        spanImage = Resources.POSITION_AB;
                    }
                }
                else if ((list[0].SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionA) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionA)
                {
                    if (isOtdrElement)
                    {
                        spanImage = Resources.PositionA;
                    }
                    else
                    {
                        spanImage = Resources.OTDR_SpanStart;
                    }
                }
                else if ((list[0].SpanInfo & Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionB) == Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo.PositionB)
                {
                    if (isOtdrElement)
                    {
                        spanImage = Resources.PositionB;
                    }
                    else
                    {
                        spanImage = Resources.OTDR_SpanStop;
                    }
                }
            }

            if (spanImage != null)
            {
                // The icon is drawn 3 px left and 2 px up from the given point, which puts it 8 px
                // left of the stroke and 2 px below its bottom.
                graphics.DrawImage(spanImage, spanPosition.X - 3, spanPosition.Y - 2, spanImage.Width, spanImage.Height);
            }
        }

        private void DrawElement(Graphics graphics, Pen pen, Point point1, Point point2, Status elementStatus, int index, ElementPoints elementPoint)
        {
            // Warning and any other status draw in the unknown colour.
            if (elementStatus == Status.Fail)
            {
                pen.Color = FailColor;
            }
            else if (elementStatus == Status.Pass)
            {
                pen.Color = PassColor;
            }
            else
            {
                pen.Color = UnknownColor;
            }

            graphics.DrawLine(pen, point1.X, point1.Y, point2.X, point2.Y);

            var currentLinkElement = elementPoint.Element;
            // A group box is drawn once, at the group's first sub-element, and spans to the x of
            // the group's last element.
            if (currentLinkElement.CableElementDetails.IsSubElement && currentLinkElement.CableElementDetails.SubElementIndexInGroup == 0)
            {
                // Start of group                                           
                var x = elementPoint.X1 - 5;
                var y = this.Height / 2 - 8;
                                                
                // IMPORTANT: (-1) because groups are represented to us including their "Master" element
                int lastElementIndexInGroup = (index + currentLinkElement.CableElementDetails.GroupNodesCount) - 1;
                
                var width =0;

                if (currentLinkElement.MergedGroupIndex == 0)
                {
                    // Takes the width from elementPositions by ordinal, which relies on every
                    // element having been recorded. For example, index 4 in a group of 3 nodes
                    // ends at index 6. Positions 140 and 160 give 20 + 8 = 28 px when
                    // MergedGroupIndex is 0, and 29 px otherwise, starting 5 px left of the first
                    // stroke.
                    width = this.elementPositions[lastElementIndexInGroup] - this.elementPositions[index] + (5+3);
                }
                else
                {
                    width = this.elementPositions[lastElementIndexInGroup] - this.elementPositions[index] + (5+4);
                }
                
                var borderColor = new Pen(Constant.GroupborderUnknownColor);
                switch (currentLinkElement.CableElementDetails.GroupStatus)
                {
                    case Status.Pass: borderColor = new Pen(Constant.GroupborderPassColor); break;
                    case Status.Fail: borderColor = new Pen(Constant.GroupborderFailColor); break;
                    default: borderColor = new Pen(Constant.GroupborderUnknownColor); break;
                }

                graphics.DrawRectangle(borderColor, x, y, width, 14);
            }
        }

        private void LinkElementSelection(Point targetLocation)
        {
            // The x must already be snapped to a key by IsHitOverLinkElement. Only a click within
            // the stroke's vertical span selects the element, switches the selection type to
            // element and redraws with the new selected index.
            if (elementLocations[targetLocation.X].Contain(targetLocation.Y))
            {
                this.VisibleRange.CurrentlySelectionType = typeof(LinkElementControl);
                this.VisibleRange.SelectedIndex = elementLocations[targetLocation.X].Index;
                elementLocations.Clear();
                SetElements(linkViewSpecificAdoptee.ElementsLinkedList);
            }
        }

        private bool IsHitOverLinkElement(ref Point targetLocation)
        {
            // An exact key match wins. Otherwise the first element whose window contains x wins,
            // and x is rewritten through ref to that key so callers can index elementLocations.
            bool isHit = false;

            if (elementLocations.ContainsKey(targetLocation.X))
            {
                isHit = true;
            }
            else
            {
                foreach (var elementPoint in elementLocations)
                {
                    int rightSide, leftSide;

                    if (elementPoint.Value.Element.IsSubElement)
                    {
                        if (elementPoint.Value.Element.SubElementIndexInGroup == 0)
                        {
                            // A group's first sub-element gets a window reaching left only. With
                            // ElementSelectionPixel 3 and key 100, that covers 99 and 100. The
                            // group's last sub-element mirrors it to the right.
                            leftSide = elementPoint.Key - this.ElementSelectionPixel +1;
                            rightSide = elementPoint.Key + 1;
                        }
                        else if (elementPoint.Value.Element.SubElementIndexInGroup == elementPoint.Value.Element.GroupElementSubLinkElementsCount - 1)
                        {
                            leftSide = elementPoint.Key - 1;
                            rightSide = elementPoint.Key + this.ElementSelectionPixel - 1;
                            
                        }
                        else
                        {
                            // Inner sub-elements use a fixed window of key-2 to key+2, whatever
                            // ElementSelectionPixel is.
                            leftSide = elementPoint.Key - 3 ;
                            rightSide = elementPoint.Key + 3 ;
                        }
                    }
                    else
                    {
                        rightSide = elementPoint.Key + this.ElementSelectionPixel;
                        leftSide = elementPoint.Key - this.ElementSelectionPixel;
                    }
                                        
                    if (targetLocation.X > leftSide && targetLocation.X < rightSide)
                    {
                        targetLocation.X = elementPoint.Key;
                        isHit = true;
                        break;
                    }
                }
            }

            return isHit;
        }

        private void InitiallizeLinkOverView()
        {            
            // The timer acts as a one-second hover delay before a tooltip appears. The label
            // alignment set here replaces the designer's top-centre alignment.
            linkElementToolTip = new ToolTip();
            toolTipTimer = new Timer();
            toolTipTimer.Interval = 1000;
            lblTotalLinkLength.TextAlign = ContentAlignment.MiddleCenter;
            picBoxOverView.SizeChanged += new EventHandler(picBoxOverView_SizeChanged);
            picBoxOverView.MouseMove += new MouseEventHandler(picBoxOverView_MouseMove);
            toolTipTimer.Tick += new EventHandler(toolTipTimer_Tick);
        }

        private void FireLinkElementToolTip()
        {
            // While a tooltip shows, moving onto a different element hides it and re-arms the
            // timer. Staying on the same element does nothing, and moving off any stroke hides it.
            // While none shows, hovering a stroke arms the timer. The timer's restart means only a
            // pause of a full second shows a tooltip.
            var currentMousePositionTemp = currentMousePosition;
            if (toolTipVisible)
            {
                if (this.IsHitOverLinkElement(ref currentMousePositionTemp))
                {
                    if (this.elementLocations[currentMousePositionTemp.X].Contain(currentMousePositionTemp.Y))
                    {
                        if (this.toolTippedLinkElement != this.elementLocations[currentMousePositionTemp.X].Index)
                        {
                            this.linkElementToolTip.Hide(this.picBoxOverView);
                            this.toolTipVisible = false;
                            this.toolTippedLinkElement = -1;
                            this.requiredToolTipVisible = true;
                            this.toolTipTimer.Start();
                        }
                    }
                    else
                    {
                        this.linkElementToolTip.Hide(this.picBoxOverView);
                        this.toolTipVisible = false;
                        this.toolTippedLinkElement = -1;
                    }
                }
                else
                {
                    this.linkElementToolTip.Hide(this.picBoxOverView);
                    this.toolTipVisible = false;
                    this.toolTippedLinkElement = -1;
                }
            }
            else if (this.IsHitOverLinkElement(ref currentMousePositionTemp))
            {
                if (this.elementLocations[currentMousePositionTemp.X].Contain(currentMousePositionTemp.Y))
                {
                    // The timer prevents repetitive tooltips
                    this.requiredToolTipVisible = true;
                    this.toolTipTimer.Start();
                }
            }
        }

        private void ShowLinkElementToolTip()
        {
            // The hit is re-tested with the latest mouse position at tick time, so leaving the
            // element during the delay shows nothing.
            this.requiredToolTipVisible = false;
            var currentMousePositionTemp = currentMousePosition;
            if (this.IsHitOverLinkElement(ref currentMousePositionTemp))
            {
                if (this.elementLocations[currentMousePositionTemp.X].Contain(currentMousePositionTemp.Y))
                {
                    this.toolTippedLinkElement = this.elementLocations[currentMousePositionTemp.X].Index;
                    this.toolTipVisible = true;

                    // The element ordinal indexes the linked list to fetch the full ElementList
                    // for this column.
                    ElementList toolTipElementList = this.linkViewSpecificAdoptee.ElementsLinkedList[this.elementLocations[currentMousePositionTemp.X].Index].Value;

                    GetToolTipStatusColor(toolTipElementList);

                    string toolTipMessage = GetToolTipMessage(toolTipElementList);
                    int pixelOffset = 30;

                    // The tooltip is placed 15 px left of the cursor and 30 px above the stroke
                    // top, or 45 px when the column holds more than one element.
                    if (toolTipElementList.Count > 1)
                    {
                        pixelOffset = 45;
                    }

                    linkElementToolTip.Show(toolTipMessage, picBoxOverView, currentMousePositionTemp.X - 15, elementLocations[currentMousePositionTemp.X].Y1 - pixelOffset);
                }
            }
        }

        private void GetToolTipStatusColor(ElementList toolTipElementList)
        {
            // Pass and Fail get their own colours. Every other status uses the unknown background.
            var status = toolTipElementList.ElementListStatus;
            if (status == Status.Fail)
            {
                linkElementToolTip.BackColor = FailColor;
                linkElementToolTip.ForeColor = BackGroundColor;
            }
            else if (status == Status.Pass)
            {
                linkElementToolTip.BackColor = PassColor;
                linkElementToolTip.ForeColor = LettersColor;
            }
            else
            {
                linkElementToolTip.BackColor = UnknownBackColor;
                linkElementToolTip.ForeColor = LettersColor;
            }
        }

        private string GetToolTipMessage(ElementList elementList)
        {
            var message = new StringBuilder();

            var distinctElementTypes = elementList.DistinctElementTypes;
            // Joins the distinct types with "; ", so types A and B read "A; B". In
            // multi-measurement mode, a second line holds the element count, formatted through the
            // Count resource.
            foreach (var itemType in distinctElementTypes)
            {
                message.Append(itemType);

                if (distinctElementTypes.IndexOf(itemType) != distinctElementTypes.Count - 1)
                {
                    message.Append(";");
                    message.Append(" ");
                }
            }

            if (this.targetMultiMeasurement != null)
            {
                message.AppendLine();
                message.Append(string.Format(Properties.Resources.Count, elementList.Count));
            } 

            return message.ToString();
        }

        private void picBoxOverView_SizeChanged(object sender, EventArgs e)
        {
            // Ignores sizes below 20 px wide or 10 px tall. Otherwise it rebuilds through the
            // matching SetElements overload, trying the multi-measurement first so that mode is
            // kept.
            if (picBoxOverView.Width < 20)
            { return; }

            if (picBoxOverView.Height < 10)
            { return; }

            if(this.targetMultiMeasurement != null)
            {
                this.elementLocations.Clear();
                SetElements(this.VisibleRange, targetMultiMeasurement);
                return;
            }

            if (this.linkViewSpecificAdoptee != null)
            {
                this.elementLocations.Clear();
                SetElements(this.VisibleRange, linkViewSpecificAdoptee);
            }
        }

        private void picBoxOverView_MouseMove(object sender, MouseEventArgs e)
        {
            // Every move re-evaluates the tooltip state at the new position.
            this.currentMousePosition = e.Location;
            FireLinkElementToolTip();
        }

        private void toolTipTimer_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer fire once per arming.
            this.toolTipTimer.Stop();
            if (this.requiredToolTipVisible)
            {
                ShowLinkElementToolTip();
            }
        }

        private void picBoxOverView_MouseLeaveCustom(object sender, EventArgs e)
        {
            // Point (0,0) lies left of the first element at x 10 and above the strokes, so the
            // tooltip logic normally treats leaving as moving off every element.
            this.currentMousePosition = new Point(0, 0);
            FireLinkElementToolTip();
        }

        private void picBoxOverView_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears any pending tooltip, snaps the click to an element if one is within reach,
            // and selects it.
            if (e.Button == MouseButtons.Left && this.isMouseDown)
            {
                this.requiredToolTipVisible = this.isMouseDown = false;
                var targetLocation = new Point(e.X, e.Y);
                if (IsHitOverLinkElement(ref targetLocation))
                {
                    LinkElementSelection(targetLocation);
                }
            }
        }

        private void picBoxOverView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.isMouseDown = true;
            }
        }
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Raised through OnLinkElementSelected.
        /// </summary>
        public event EventHandler<LinkElementEventArgs> LinkElementSelected;

        /// <summary>
        /// Set only by SetElements and Clear, and null after Clear.
        /// </summary>
        public VisibleRange VisibleRange
        {
            get;
            private set;
        }

        /// <summary>
        /// Write-only. Setting it reformats the length text at once, which does nothing while no
        /// model is set.
        /// </summary>
        public Unit DistanceUnit
        {
            set
            {
                this.distanceUnit = value;
                SetTotalLength();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The length panel docks right at 82 px and the overview panel fills the rest. The picture
        /// box fills the overview panel, so resizing the control fires picBoxOverView_SizeChanged
        /// and triggers a redraw.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBase = new ResizeCustomPanel();
            this.pnlOverView = new ResizeCustomPanel();
            this.picBoxOverView = new PictureBoxCustom();
            this.pnlLength = new ResizeCustomPanel();
            this.lblTotalLinkLength = new Label();
            this.pnlBase.SuspendLayout();
            this.pnlOverView.SuspendLayout();
            this.pnlLength.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.Controls.Add(this.pnlOverView);
            this.pnlBase.Controls.Add(this.pnlLength);
            this.pnlBase.Dock = DockStyle.Fill;
            this.pnlBase.Location = new Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new Size(481, 68);
            // 
            // pnlOverView
            // 
            this.pnlOverView.Controls.Add(this.picBoxOverView);
            this.pnlOverView.Dock = DockStyle.Fill;
            this.pnlOverView.Location = new Point(0, 0);
            this.pnlOverView.Name = "pnlOverView";
            this.pnlOverView.Size = new Size(399, 68);
            // 
            // picBoxOverView
            // 
            this.picBoxOverView.Dock = DockStyle.Fill;
            this.picBoxOverView.Location = new Point(0, 0);
            this.picBoxOverView.Name = "picBoxOverView";
            this.picBoxOverView.Size = new Size(399, 68);
            // 
            // pnlLength
            // 
            this.pnlLength.Controls.Add(this.lblTotalLinkLength);
            this.pnlLength.Dock = DockStyle.Right;
            this.pnlLength.Location = new Point(399, 0);
            this.pnlLength.Name = "pnlLength";
            this.pnlLength.Size = new Size(82, 68);
            // 
            // lblTotalLinkLength
            // 
            this.lblTotalLinkLength.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblTotalLinkLength.BackColor = Color.White;
            this.lblTotalLinkLength.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblTotalLinkLength.ForeColor = SystemColors.ActiveCaptionText;
            this.lblTotalLinkLength.Location = new Point(0, 24);
            this.lblTotalLinkLength.Name = "lblTotalLinkLength";
            this.lblTotalLinkLength.Size = new Size(82, 20);
            this.lblTotalLinkLength.TextAlign = ContentAlignment.TopCenter;
            // 
            // LinkOverView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.pnlBase);
            this.Name = "LinkOverView";
            this.Size = new Size(481, 68);
            this.pnlBase.ResumeLayout(false);
            this.pnlOverView.ResumeLayout(false);
            this.pnlLength.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

}
