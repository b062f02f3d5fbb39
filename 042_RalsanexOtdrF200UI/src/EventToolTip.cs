/*
 * Shows a borderless form that acts as a tooltip, drawing a grid of tab-separated text and an
 * optional comment box next to the mouse. Assigning DisplayText parses the text into rows of cells
 * and invalidates the form. Every paint then runs ResizeForm, LocalizeForm and FillForm in that
 * order, and they share columnWidth, lineHeight and each cell's measured Size. Clicking the form,
 * the group box or the label closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Otdr.F200.UI
{
    public partial class EventToolTip : Form
    {
        #region constructors

        public EventToolTip()
        {
            this.InitializeComponent();
            this.InitializeControls();
            // The font and brush are fields created here rather than designer components, so they
            // are released on the Disposed event instead of through the components container.
            this.Disposed += delegate
            {
                this.font.Dispose();
                this.brush.Dispose();
            };
        }

        #endregion constructors

        #region methods

        private void InitializeControls()
        {
            this.groupBoxComment.Text = Resources.GroupBoxComments;

            this.groupBoxComment.BackColor = RalsanexColors.MessageBoxWarningBackground;
            this.labelComment.BackColor = RalsanexColors.MessageBoxWarningBackground;
        }

        /// <summary>
        /// Order matters here. ResizeForm sets the Width and Height that LocalizeForm uses to place
        /// the form, and it fills the columnWidth and lineHeight values that FillForm draws with.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            this.ResizeForm(e);

            this.LocalizeForm();

            this.FillForm(e);

            base.OnPaint(e);
        }

        private void LocalizeForm()
        {
            Point mousePos;

			// Point.Empty means no position was supplied, so the live screen cursor is used; a
			// supplied position of (0, 0) is therefore also treated as unset.
			if (this.userMousePosition.IsEmpty)
			{
				mousePos = MousePosition;
			}
			else
			{
				mousePos = this.userMousePosition;
			}

            int locationX = 0;
            int locationY = 0;

            // If x is below 320, the form opens 15 pixels to the right of the point. Otherwise it
            // is shifted left so its right edge sits 10 pixels before the point; for x = 500 and
            // Width 160, locationX is 330.
            if (mousePos.X < 320)
            {
                locationX = mousePos.X + 15;
            }
            else
            {
                locationX = mousePos.X - 10 - this.Width;
            }

            // The same choice is made vertically: if y is below 240 the form goes 15 pixels under
            // the point, otherwise its bottom ends 15 pixels above it.
            if (mousePos.Y < 240)
            {
                locationY = mousePos.Y + 15;
            }
            else
            {
                locationY = mousePos.Y - 15 - this.Height;
            }

            this.Location = new Point(locationX, locationY);
        }

        private void ResizeForm(PaintEventArgs e)
        {
            // A new tooltip has an empty displayText and an empty displayTexts until the DisplayText
            // setter assigns them. Text made only of line breaks yields
            // zero rows and leaves the previous size unchanged.
            if (string.IsNullOrEmpty(this.displayText) || displayTexts.Count == 0)
            {
                return;
            }

            // This first pass only sizes columnWidth to the row with the most cells, one zero per
            // column, so the indexing in the second pass and in FillForm stays in range.
            this.columnWidth.Clear();
            foreach (List<ToolTipItem> valueList in this.displayTexts)
            {
                int cellIndex = 0;
                foreach (ToolTipItem item in valueList)
                {
                    if (this.columnWidth.Count <= cellIndex)
                    {
                        this.columnWidth.Add(0);
                    }
                    cellIndex++;
                }
            }

            this.lineHeight = 0;
            for (int i = 0; i < this.displayTexts.Count; i++)
            {
                List<ToolTipItem> rowItems = this.displayTexts[i];
                float sumLength = 0;
                int index = 0;
                foreach (ToolTipItem cell in rowItems)
                {
                    if (!string.IsNullOrEmpty(cell.Text))
                    {
                        cell.Size = e.Graphics.MeasureString(cell.Text, this.font);
                        sumLength += cell.Size.Width;
                        if (cell.Size.Height > lineHeight)
                        {
                            lineHeight = cell.Size.Height;
                        }
                        // Only the first cell of the first row is left out of the column widths.
                        // It is compared against their total afterwards, so a long heading does
                        // not widen the first column.
                        if (i != 0 || index != 0)
                        {
                            if (cell.Size.Width > this.columnWidth[index])
                            {
                                this.columnWidth[index] = cell.Size.Width;
                                // Every column except the last gets 10 pixels of spacing each time
                                // its width is raised, and later cells are compared against that
                                // padded value. For example, if a column's cells are 40 and then
                                // 70 wide, the stored width goes to 50 and then to 80.
                                if (index < this.columnWidth.Count - 1)
                                {
                           
                                    this.columnWidth[index] += 10;
                                }
                            }
                        }
                    }
                    index++;
                }
                
            }
            float mostValue = 0;
            foreach (float width in this.columnWidth)
            {
                float f = (float)width;
                mostValue += f;
            }
            if (this.displayTexts[0][0].Size.Width > mostValue)
            {
                mostValue = this.displayTexts[0][0].Size.Width;
            }

            // Example: three rows at a lineHeight of 16 give 16 * 3 + 15 = 63. Column widths of 80
            // and 50 with a 100-wide heading give a mostValue of 130 and a Width of 160.
            int locationH = Convert.ToInt32(this.lineHeight * this.displayTexts.Count) + 15;
            int Width = Convert.ToInt32(mostValue + 30);
            // With a comment shown, the width is fixed at 300 and the group box is placed under
            // the text rows. rate estimates the label's line count with a 10 percent margin: text
            // 600 wide gives 600 * 1.1 / 300 + 0.5 = 2.7, rounded to 3. At a text height of 13 the
            // form grows to 63 + 27 + 39 = 129, capped at 400, and the box gets 129 - 63 - 5 = 61.
            if (this.groupBoxComment.Visible == true && string.IsNullOrEmpty(this.labelComment.Text) == false)
            {
                Width = 300;
                this.groupBoxComment.Location = new Point(5, locationH);
                SizeF textSize = e.Graphics.MeasureString(this.labelComment.Text, this.labelComment.Font);
                int rate = Convert.ToInt32(textSize.Width * 1.1 / Width + 0.5);
                locationH = Math.Min(400, locationH + 27 + Convert.ToInt32(rate * textSize.Height));
                this.groupBoxComment.Size = new Size(Width - 10, locationH - this.groupBoxComment.Top - 5);
            }
            else
            {
                // Setting Visible here also makes ShowComment read false afterwards, so the box
                // stays hidden until ShowComment is set to true again.
                this.groupBoxComment.Visible = false;
            }

            this.Height = locationH;
            this.Width = Width;
            
        }

        private void FillForm(PaintEventArgs e)
        {
            using (Pen borderPen = new Pen(Color.Black))
            {
                e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
            }
            using (SolidBrush fillBrush = new SolidBrush(RalsanexColors.MessageBoxWarningBackground))
            {
                e.Graphics.FillRectangle(fillBrush, new Rectangle(1, 1, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2));
            }

            float locationH = 2;
            int i = 0;            

            foreach (List<ToolTipItem> valueList in this.displayTexts)
            {
                float locationW = 5;
                int j = 0;
                foreach (ToolTipItem item in valueList)
                {
                    // Cells in the heading row are drawn at their own measured width, while other
                    // rows are clipped to their column's width. In both cases the x position then
                    // advances by the column width.
                    if(i == 0)
                    {
                        e.Graphics.DrawString(item.Text, this.font, this.brush, new RectangleF(locationW, locationH, item.Size.Width, this.lineHeight));
                    }
                    else
                    {
                        e.Graphics.DrawString(item.Text, this.font, this.brush, new RectangleF(locationW, locationH, columnWidth[j], this.lineHeight));       
                    }
                    locationW += columnWidth[j];
                    j++;
                }
                locationH += this.lineHeight;
                i++;
            }

            using (Image closeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.CloseToolTip)
            {
                e.Graphics.DrawImage(closeImage, this.ClientRectangle.Width - closeImage.Width - 3, 3);
            }
        }

        /// <summary>
        /// Splits on '\r' and '\n' separately, so "\r\n" yields an empty entry that is skipped
        /// along with blank lines. Each remaining line is split on tabs and empty cells are kept,
        /// keeping their zero Size when measured. For "A\r\nB\tC" the result is [[A], [B, C]].
        /// </summary>
        private static List<List<ToolTipItem>> GetTextArray(string text)
        {
            List<List<ToolTipItem>> rows = new List<List<ToolTipItem>>();
            string[] lines = text.Split(new char[] { '\r', '\n' });
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line) == false)
                {
                    List<ToolTipItem> valueList = new List<ToolTipItem>();
                    string[] values = line.Split(new char[] { '\t' });
                    foreach (string value in values)
                    {
                        valueList.Add(new ToolTipItem(value));
                    }
                    rows.Add(valueList);
                }
            }

            return rows;
        }

        #endregion methods

        #region Objects
        private class ToolTipItem
        {
            public ToolTipItem(string text)
            {
                this.text = text;
            }

            public string Text
            {
                get { return text; }
                set { text = value; }
            }
            public SizeF Size
            {
                get { return size; }
                set { size = value; }
            }
            private string text = string.Empty;
            private SizeF size = new SizeF(0, 0);
        }
         #endregion    

        #region properties

        public string DisplayText
        {
            get
            {
                return this.displayText;
            }
            set
            {
                // Parsing happens once here and painting reuses the parsed rows; Invalidate queues
                // the repaint that measures and lays out the new text.
                this.displayText = value;
                this.displayTexts = GetTextArray(this.displayText);
                this.Invalidate();
            }
        }

        public string Comment
        {
            get { return this.labelComment.Text; }
            set { this.labelComment.Text = value; }
        }

        public bool ShowComment
        {
            get { return this.groupBoxComment.Visible; }
            set { this.groupBoxComment.Visible = value; }
        }

        public Point UserMousePosition
        {
            get { return this.userMousePosition; }
            set { this.userMousePosition = value; }
        }

        private readonly SolidBrush brush = new SolidBrush(Color.Black);
        private readonly Font font = new Font("Tahoma", 10.0f, FontStyle.Regular);
        private List<float> columnWidth = new List<float>();
        private float lineHeight = 0;
        private string displayText = string.Empty;
        private List<List<ToolTipItem>> displayTexts = new List<List<ToolTipItem>>();
        private Point userMousePosition;
        #endregion properties

        #region events 

        private void EventToolTip_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        private void labelComment_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void groupBoxComment_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion events
    }
}
