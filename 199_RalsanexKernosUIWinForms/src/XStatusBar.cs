/*
 * Provides a status strip with a fixed size and a renderer that cuts off status-label text with an
 * ellipsis. It can also split its width evenly among its items. Adding or removing an item and
 * resizing all run LayoutItems, which acts only while AutoLayoutItems is on. The sizing grip is
 * decided when the parent changes, from how close the bar's width is to the parent's. ScaleControl
 * keeps a running ScaleFactor and passes it to items that implement IScalable.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Replaces the MS StatusBar as the MS StatusBar has old, legacy width restrictions
    /// </summary>
    public class XStatusBar : StatusStrip
    {
        /// <summary>
        /// The default Windows status bar height.
        /// </summary>
        public const int DefaultHeight = 22;
        /// <summary>
        /// When true, item widths are recomputed on item add, item remove and resize; setting it
        /// does not relayout by itself.
        /// </summary>
        private bool autoLayoutItems;
        private ScaleFactor scaleFactor = new ScaleFactor();

        public XStatusBar()
            : base()
        {
            // AutoSize is off so the bar keeps the size it is given instead of fitting its items.
            this.AutoSize = false;
            Dock = DockStyle.None;
            BackColor = RalsanexColors.WindowBack;
            Font = RalsanexFonts.CreateDefault(RalsanexFonts.StatusBarSize);
            this.Renderer = new AutoEllipsisToolStripRenderer();
        }


        public bool AutoLayoutItems
        {
            get { return autoLayoutItems; }
            set { this.autoLayoutItems = value; }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            UpdateSizingGripAndPadding();
            base.OnParentChanged(e);
        }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            if (e.Item != null)
            {
                // Each new item gets the bar's background color before base processing,
                // overwriting any color set on it earlier.
                e.Item.BackColor = RalsanexColors.WindowBack;
            }
            base.OnItemAdded(e);
            LayoutItems();
        }

        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            base.OnItemRemoved(e);
            LayoutItems();
        }

        protected override void OnResize(EventArgs e)
        {
            LayoutItems();
            base.OnResize(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                base.OnPaintBackground(e);
            }
            catch (ExternalException x)
            {
                // GDI+ failures during background painting are traced and swallowed so they do not
                // escape the paint cycle.
                Trace.WriteLine(x.ToString());
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Replaces the stored factor with the one FromRelative derives from it and this
            // relative factor; that result, not the raw factor, goes to IScalable items, and every
            // item takes the bar's font.
            this.scaleFactor = scaleFactor.FromRelative(factor, specified);
            foreach (ToolStripItem item in Items)
            {
                item.Font = this.Font;
                IScalable scalable = item as IScalable;
                if (scalable != null)
                {
                    scalable.Scale(scaleFactor, ScaleFrom.Relative);
                }
            }
            base.ScaleControl(factor, specified);
        }


        private void UpdateSizingGripAndPadding()
        {
            // Runs only from OnParentChanged, so a later resize of the bar or its parent does not
            // change the grip.
            if (this.Parent != null)
            {
                // SizingGrip showing for .NET to use form's right and bottom borders to draw sizing grip. 
                this.SizingGrip = ((this.Parent.Width - this.Width) < 50);
                if (!this.SizingGrip)
                {
                    // Without a grip, the right padding is set equal to the left so the items are
                    // inset evenly.
                    this.Padding = new Padding(Padding.Left, Padding.Top, this.Padding.Left, this.Padding.Bottom);
                }
            }
        }

        private void LayoutItems()
        {
            if (this.autoLayoutItems && Items.Count > 0)
            {
                int width = Width - (Padding.Left + Padding.Right);
                if (Items.Count == 1)
                {
                    // A single item takes the whole inner width.
                    Items[0].Width = width;
                    return;
                }

                // Integer division; the last item takes what is left, e.g. 100 pixels over 3 items
                // gives 33, 33 and 34.
                int widthper = width / Items.Count;
                int i = 0;
                for (i = 0; i < Items.Count - 1; i++)
                {
                    Items[i].Width = widthper;
                    width -= widthper;
                }

                Items[i].Width = width;
            }
        }
    }

    public class AutoEllipsisToolStripRenderer : ToolStripSystemRenderer
    {
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Items other than status labels keep the system rendering.
            ToolStripStatusLabel item = e.Item as ToolStripStatusLabel;
            if (item == null)
            {
                base.OnRenderItemText(e);
                return;
            }

            // Text that does not fit is cut with an ellipsis; the three right alignments add
            // Right, and all other alignments draw from the left.
            TextFormatFlags textFormatFlags = TextFormatFlags.EndEllipsis;
            if (item.TextAlign == ContentAlignment.BottomRight || item.TextAlign == ContentAlignment.MiddleRight || item.TextAlign == ContentAlignment.TopRight)
            {
                textFormatFlags |= TextFormatFlags.Right;
            }

            TextRenderer.DrawText(e.Graphics, item.Text, item.Font, e.TextRectangle, item.ForeColor, textFormatFlags);
        }
    }
}
