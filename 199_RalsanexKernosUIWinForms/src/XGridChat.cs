/*
 * Shows chat messages as coloured bubbles, newest at the bottom, with a vertical scroll bar. Any
 * change to the item collection resets the scroll bar to the end, drops the cached bitmap and
 * invalidates. On the next paint, SplitMessage wraps every message and stores the result in the
 * item's Tag. DrawMessage then draws all rows into one bitmap, which is copied bottom-aligned and
 * shifted by scrollOffset. A mouse click walks the same row heights upward from the bottom to find
 * the message that was hit and raise ItemClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XGridChat : XUserControl, ISupportInitialize
    {
        /// <summary>
        /// Layout result for one item, kept in XGridChatItem.Tag by OnPaint and read back by
        /// DrawMessage and OnMouseDown.
        /// </summary>
        class MessageInfo
        {
            string message;
            MessageLine[] messageLines;
            int width;

            public MessageInfo(string message, MessageLine[] messageLines, int width)
            {
                this.messageLines = messageLines;
                this.width = width;

                this.message = message;
            }

            public MessageLine[] MessageLines
            {
                get { return messageLines; }
                set { messageLines = value; }
            }

            /// <summary>
            /// Two 16-pixel lines give a height of 16 + 5 + 16 = 37. Width is the stored width;
            /// only a width of -1 falls back to the widest measured line.
            /// </summary>
            public SizeF MessageSize
            {
                get
                {
                    SizeF size = new SizeF();

                    // betweenMessageLineSpace is added between lines, as DrawMessage does, so the
                    // bubble height matches the drawn text height.
                    bool first = true;

                    foreach (MessageLine line_info in messageLines)
                    {
                        if (first == false)
                        {
                            size.Height += betweenMessageLineSpace;
                        }
                        first = false;
                        size.Height += line_info.LineMeasurement.Height;
                        size.Width = Math.Max(size.Width, line_info.LineMeasurement.Width);
                    }

                    if (width != -1)
                    {
                        return new SizeF(width, size.Height);
                    }
                    else
                    {
                        return size;
                    }
                }
            }

            public string Message
            {
                get
                {
                    return message;
                }
            }

        }

        /// <summary>
        /// One wrapped line with its MeasureString size, which DrawMessage uses as that line's
        /// drawing rectangle.
        /// </summary>
        class MessageLine
        {
            SizeF lineMeasurement;
            string lineText;

            public MessageLine(string messageLine, SizeF lineMeasurement)
            {
                this.lineMeasurement = lineMeasurement;
                lineText = messageLine;
            }
            public SizeF LineMeasurement
            {
                get { return lineMeasurement; }
                set { lineMeasurement = value; }
            }
            public string LineText
            {
                get { return lineText; }
                set { lineText = value; }
            }
        }

        public EventHandler<XGridChatEventArgs> itemClick;

        private XGridChatItemCollection items;

        /// <summary>
        /// Vertical shift of the cached bitmap. 0 puts the newest row at the bottom; while the bar
        /// is visible it goes down to Height minus the bitmap height, a negative value that puts
        /// the bitmap's top at the control's top.
        /// </summary>
        private int scrollOffset;

        private VScrollBar vScroll;
        private Image bufferImage;

        /// <summary>
        /// 15 pixels above and 15 below the text make every row its text height plus 30; drawing
        /// and hit-testing write that 30 as messageMarginY + messageMarginXSent.
        /// </summary>
        const int bubbleMarginY = 5;
        const int messageMarginY = 10;

        /// <summary>
        /// Pending and sent bubbles start 10 pixels in with text at 20; other statuses start at 35
        /// with text at 40.
        /// </summary>
        const int bubbleMarginXSent = 10;
        const int messageMarginXSent = 20;

        const int bubbleMarginXReceive = 35;
        const int messageMarginXReceive = 40;
        const int betweenMessageLineSpace = 5;

        public XGridChat()
        {
            items = new XGridChatItemCollection();
            items.CollectionChanged += new EventHandler(items_CollectionChanged);
            items.GridChatCleared += new EventHandler(items_GridListCleared);
            items.GridChatItemRowChanged += new EventHandler<GridChatItemRowEventArgs>(items_GridListItemRowChanged);

            InitializeComponent();

            // A scroll bar's highest reachable Value is Maximum - LargeChange + 1, so this range
            // is 0..Count and Value = Count shows the newest message.
            vScroll.Maximum = items.Count + vScroll.LargeChange - 1;
            vScroll.Value = items.Count;
            vScroll.Width = 24;
        }

        Point point;
        /// <summary>
        /// totalHeight is the click's distance above the bottom edge, and count holds the height of
        /// the rows already passed from the bottom. The first row whose top, count + row height +
        /// scrollOffset, lies above the click is reported. Example: 47-pixel rows, offset 0, click
        /// 60 above the bottom. The last row's top is at 47, so it is passed; the next row's top is
        /// at 94, so it is reported with index 1. A click above all rows raises nothing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            point = new Point(e.X, e.Y);
            this.Invalidate();

            int totalHeight = this.Height - e.Y;

            int count = 0;

            int index = 0;
            for (int i = items.Count - 1; i >= 0; i--)
            {
                // Items added since the last layout have no MessageInfo yet; they are skipped
                // without advancing index.
                MessageInfo info = items[i].Tag as MessageInfo;

                if (info == null)
                {
                    continue;
                }
                
                if (count + (int)Math.Round(info.MessageSize.Height) + messageMarginY + messageMarginXSent + scrollOffset > totalHeight)
                {
                    // index counts rows upward from the bottom, so 0 is the last item, not its
                    // position in Items.
                    OnItemClick(this, new XGridChatEventArgs(index, info.Message));
                    break;
                }
                
                count += (int)Math.Round(info.MessageSize.Height) + messageMarginY + messageMarginXSent;
                index++;
            }
        }

        public event EventHandler<XGridChatEventArgs> ItemClick
        {
            add { itemClick += value; }
            remove { itemClick -= value; }
        }

        private void OnItemClick(object sender, XGridChatEventArgs e)
        {
            EventHandler<XGridChatEventArgs> handler = itemClick;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raised by Add, Remove and Insert; dropping the bitmap makes OnPaint wrap and draw every
        /// row again.
        /// </summary>
        void items_CollectionChanged(object sender, EventArgs e)
        {
            vScroll.Maximum = items.Count + vScroll.LargeChange - 1;
            vScroll.Value = items.Count;
            ReleaseBufferImage();
            this.Invalidate();
        }

        /// <summary>
        /// The offset is reset and the bar hidden, since an empty list has nothing to scroll.
        /// </summary>
        void items_GridListCleared(object sender, EventArgs e)
        {
            scrollOffset = 0;
            vScroll.Visible = false;
            vScroll.Maximum = items.Count + vScroll.LargeChange - 1;
            vScroll.Value = items.Count;
            ReleaseBufferImage();
            this.Invalidate();
        }

        /// <summary>
        /// Row replacement goes through the collection's indexer, which raises no
        /// CollectionChanged, so this event is what triggers the relayout.
        /// </summary>
        void items_GridListItemRowChanged(object sender, GridChatItemRowEventArgs e)
        {
            vScroll.Maximum = items.Count + vScroll.LargeChange - 1;
            vScroll.Value = items.Count;
            ReleaseBufferImage();
            this.Invalidate();
        }

        /// <summary>
        /// Without a bitmap or a visible bar, OnPaint computes the offset itself when it rebuilds.
        /// </summary>
        private void vScroll_ValueChanged(object sender, EventArgs e)
        {
            if (bufferImage != null && vScroll.Visible == true)
            {
                // Math.Abs(...) equals Count - Value. Example with Count 4 and a bitmap 100 pixels
                // taller than the control: Value 4 gives 0 (bottom), Value 2 gives 2 / 4 * -100 =
                // -50, and Value 0 gives -100 (top).
                scrollOffset = (int)((float)Math.Abs(vScroll.Value + vScroll.LargeChange - 1 - vScroll.Maximum) / (float)items.Count * ((float)(this.Height - bufferImage.Height)));
            }

            this.Invalidate();
        }

        /// <summary>
        /// The bitmap is dropped because line wrapping depends on the width.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            vScroll.Bounds = new Rectangle(this.Width - 24, 0, 24, this.Height);
            ReleaseBufferImage();
            
            this.Invalidate();
        }

        /// <summary>
        /// False between BeginInit and EndInit; only the DataSource setter reads it, to decide
        /// whether to bracket itself with BeginInit/EndInit.
        /// </summary>
        bool shouldRefresh = true;

        public void BeginInit()
        {
            shouldRefresh = false;
        }

        public void EndInit()
        {
            shouldRefresh = true;
            this.Invalidate();
        }

        public XGridChatItemCollection Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Loading a table raises no CollectionChanged, so the scroll range is set here. Outside an
        /// init block, EndInit's Invalidate then repaints once.
        /// </summary>
        public GridChatItemTable DataSource
        {
            get
            {
                return this.Items.DataSource;
            }
            set
            {
                bool update = false;
                if (shouldRefresh)
                {
                    BeginInit();
                    update = true;
                }

                this.Items.DataSource = value;
                vScroll.Maximum = items.Count + vScroll.LargeChange - 1;
                vScroll.Value = items.Count;

                if (update)
                {
                    EndInit();
                }
            }
        }

        /// <summary>
        /// A null bitmap is what makes the next OnPaint lay everything out again.
        /// </summary>
        private void ReleaseBufferImage()
        {
            if (bufferImage != null)
            {
                bufferImage.Dispose();
                bufferImage = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && vScroll != null)
            {
                vScroll.Dispose();
                vScroll = null;
            }
            if (disposing)
            {
                ReleaseBufferImage();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// When the bitmap is at least as tall as the control, the copy in OnPaint covers the whole
        /// area, so no clear is needed.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (bufferImage == null || bufferImage.Height < this.Height)
            {
                pevent.Graphics.Clear(RalsanexColors.WindowBack);
            }
        }

        /// <summary>
        /// When the bitmap is missing, every item is wrapped to Width - 150, its MessageInfo is
        /// stored in Tag, the heights are summed and all rows are drawn into a new bitmap. Every
        /// paint then copies that bitmap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            float total_height = 0;

            base.OnPaint(e);

            if (bufferImage == null)
            {
                MessageInfo miSent;

                using (Font font = RalsanexFonts.CreateDefault())
                {
                    foreach (XGridChatItem item in Items)
                    {
                        // This 15 and the one added below the text give the text-height-plus-30
                        // row that the drawing loop and OnMouseDown also use.
                        total_height += bubbleMarginY + messageMarginY;
                        miSent = SplitMessage(e.Graphics, font, (int)(this.Width - 150), item.Message);
                        item.Tag = miSent;

                        total_height += (int)Math.Round(miSent.MessageSize.Height);
                        total_height += bubbleMarginY + messageMarginY;
                    }
                }
                if (Items.Count > 0)
                {
                    // Each item adds at least 30 pixels, so the height is never zero here.
                    bufferImage = new Bitmap(this.Width, (int)total_height);
                    if ((int)total_height > (this.Height))
                    {
                        vScroll.Visible = true;
                    }
                    else
                    {
                        vScroll.Visible = false;
                    }
                    scrollOffset = vScroll.Visible ? (int)((float)Math.Abs(vScroll.Value + vScroll.LargeChange - 1 - vScroll.Maximum) / (float)items.Count * ((float)(this.Height - bufferImage.Height))) : 0;
                    using (Graphics g = Graphics.FromImage(bufferImage))
                    {
                        g.Clear(RalsanexColors.WindowBack);

                        int ht = 0;
                        foreach (XGridChatItem item in Items)
                        {
                            MessageInfo msginfo = item.Tag as MessageInfo;

                            // Rows stack down from the bitmap's top in collection order, so the
                            // last item ends at its bottom.
                            DrawMessage(g, item, new Point(0, ht), new Size(this.Width, (int)Math.Round(msginfo.MessageSize.Height) + messageMarginY + messageMarginXSent));

                            ht += (int)Math.Round(msginfo.MessageSize.Height) + messageMarginY + messageMarginXSent;
                        }
                    }
                }
                else
                {
                    bufferImage = null;
                }
            }
            if (bufferImage != null)
            {
                // The destination top is Height - bitmap height - scrollOffset, so an offset of 0
                // aligns the last row with the bottom edge.
                e.Graphics.DrawImage(bufferImage, 0, this.Height - bufferImage.Height - scrollOffset, new Rectangle(0, 0, this.Width, bufferImage.Height), GraphicsUnit.Pixel);
            }
            else
            {
                e.Graphics.Clear(RalsanexColors.WindowBack);
            }
        }

        /// <summary>
        /// Draws one row from the MessageInfo that OnPaint left in Tag: a rounded bubble, a
        /// triangular tail, the wrapped lines and the local time.
        /// </summary>
        private void DrawMessage(Graphics graphics, XGridChatItem xgci, Point location, Size size)
        {

            MessageInfo mesgInfo = xgci.Tag as MessageInfo;

            // Failed and any unlisted status use the indented layout.
            bool sendflag = (xgci.Sent == TextMessageStatus.Pending || xgci.Sent == TextMessageStatus.Sent) ? true : false;
            int bubbleMarginX = sendflag ? bubbleMarginXSent : bubbleMarginXReceive;
            int messageMarginX = sendflag ? messageMarginXSent : messageMarginXReceive;

            int dateMarginY = 10;

            // With a 400-pixel control the wrap width is 250 and a bubble is 260 wide. A sent
            // bubble ends at 270 and a received one at 295, both left of the time at 310.
            int datePositionX = this.Width - 90;

            Color bcolor;

            switch (xgci.Sent)
            {
                case TextMessageStatus.Pending:
                    bcolor = Color.LightGray;
                    break;
                case TextMessageStatus.Sent:
                    bcolor = Color.FromArgb(124, 200, 244);
                    break;
                case TextMessageStatus.Failed:
                    bcolor = Color.FromArgb(199, 237, 252);
                    break;
                default:
                    bcolor = Color.Yellow;
                    break;
            }

            using (Brush messageBrush = new SolidBrush(RalsanexColors.NormalText))
            using (Brush bubbleBrush = new SolidBrush(bcolor))
            using (Font dateFont = RalsanexFonts.CreateDefault(8f))
            using (Font font = RalsanexFonts.CreateDefault())
            using (Pen mesgpen = new Pen(bcolor, 1f))
            {
                SizeF sizeF = mesgInfo.MessageSize;
                // Inset 5 pixels top and bottom, a row of text height + 30 gives a bubble of text
                // height + 20.
                graphics.DrawAndFillRoundedRectangle(mesgpen, bubbleBrush, new Rectangle(location.X + bubbleMarginX, location.Y + bubbleMarginY, (int)sizeF.Width + bubbleMarginY * 2, size.Height - bubbleMarginY * 2), 8);

                int bx = location.X + bubbleMarginX;
                int by = location.Y + size.Height / 2;
                Point[] point;

                if (sendflag == true)
                {
                     // The tip sits 5 pixels left of the bubble, at the row's vertical middle.
                     point = new Point[] { new Point { X = bx - bubbleMarginY, Y = by }, new Point { X = bx + 1, Y = by - 3 }, new Point { X = bx + 1, Y = by + 3 } };
                }
                else
                {
                    point = new Point[] { new Point { X = bx + (int)sizeF.Width + bubbleMarginY * 2 + 6, Y = by }, new Point { X = bx + (int)sizeF.Width + bubbleMarginY * 2, Y = by - 3 }, new Point { X = bx + (int)sizeF.Width + bubbleMarginY * 2, Y = by + 3 } };
                }

                graphics.FillPolygon(bubbleBrush, point);

                bool first = true;

                int ht = 0;
                // The first line starts messageMarginY + 5 down; each later line follows the
                // previous line's height plus betweenMessageLineSpace.
                foreach (MessageLine message_info in (xgci.Tag as MessageInfo).MessageLines)
                {
                    if (first == true)
                    {
                        ht += messageMarginY + 5;
                    }
                    else
                    {
                        ht += betweenMessageLineSpace;
                    }

                    graphics.DrawString(message_info.LineText, font, messageBrush, new RectangleF(location.X + messageMarginX, location.Y + ht,
                                        message_info.LineMeasurement.Width, message_info.LineMeasurement.Height));
                    ht += (int)Math.Round(message_info.LineMeasurement.Height);
                    first = false;
                }
                // Drawn 15 pixels below the row top, level with the first text line.
                graphics.DrawString(xgci.DateTime.ToLocalTime().ToString("t"), dateFont, messageBrush, location.X + datePositionX, location.Y + bubbleMarginY + dateMarginY);
            }
        }

        /// <summary>
        /// Each pass measures the remaining text, lets TextLineHelper.ExtractDrawLine choose the
        /// leading part to draw, and measures that part. It then cuts the part off and trims the
        /// rest, so the next line starts without whitespace. The loop ends when nothing is left or
        /// the part taken was the whole remainder.
        /// </summary>
        private static MessageInfo SplitMessage(Graphics gx, Font font, int availWidth, string message)
        {
            List<MessageLine> messageLines = new List<MessageLine>();

            if (string.IsNullOrEmpty(message) == false)
            {
                string toSplit = message;

                do
                {
                    SizeF sizef = gx.MeasureString(toSplit, font);

                    string splitline = TextLineHelper.ExtractDrawLine(gx, font, toSplit, sizef.Width, availWidth, 100);
                    messageLines.Add(new MessageLine(splitline, gx.MeasureString(splitline, font)));

                    if (toSplit.Length > splitline.Length)
                    {
                        toSplit = toSplit.Substring(splitline.Length, toSplit.Length - splitline.Length).Trim();
                    }
                    else
                    {
                        toSplit = null;
                    }
                }
                while (string.IsNullOrEmpty(toSplit) == false);
            }
            else
            {
                // An empty or null message becomes one space, so the item still gets a measured
                // line; that space is also what a click reports.
                message = " ";
                messageLines.Add(new MessageLine(message, gx.MeasureString(message, font)));
            }
            // Passing availWidth makes every bubble the full wrap width, however short the text.
            return new MessageInfo(message, messageLines.ToArray(), availWidth);
        }

        private void InitializeComponent()
        {
            this.vScroll = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // vScroll
            // 
            this.vScroll.Location = new System.Drawing.Point(126, 32);
            this.vScroll.Name = "vScroll";
            this.vScroll.Size = new System.Drawing.Size(24, 80);
            this.vScroll.TabIndex = 0;
            this.vScroll.Visible = false;
            this.vScroll.ValueChanged += new System.EventHandler(this.vScroll_ValueChanged);
            // 
            // XGridChat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.vScroll);
            this.Name = "XGridChat";
            this.ResumeLayout(false);

        }
    }
}
