// Part of the DevExpress XtraReports stand-in (not the vendor's engine): lays a report's bands out as bricks, top to
// bottom, and cuts them into Letter pages (hundredths of an inch) with the page header and footer on each page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    internal static class DocumentBuilder
    {
        internal const float PageWidth = 850F;
        internal const float PageHeight = 1100F;
        private const float LeftMargin = 100F;

        /// <summary>A brick placed in the flow of the report, or a page break (no brick) at Y.</summary>
        private sealed class FlowItem
        {
            public BrickBase Brick;
            public float Y;
        }

        public static void Build(XtraReport report)
        {
            Document document = report.PrintingSystem.Document;
            document.Clear();

            Band header = FirstBand<PageHeaderBand>(report);
            Band footer = FirstBand<PageFooterBand>(report);
            float topMargin = MarginHeight(FirstBand<TopMarginBand>(report));
            float bottomMargin = MarginHeight(FirstBand<BottomMarginBand>(report));
            float headerHeight = header == null ? 0F : RenderChildren(header, 0F, 0F, header.HeightF, new List<FlowItem>());
            float footerHeight = footer == null ? 0F : RenderChildren(footer, 0F, 0F, footer.HeightF, new List<FlowItem>());
            float available = PageHeight - topMargin - bottomMargin - headerHeight - footerHeight;

            List<FlowItem> flow = new List<FlowItem>();
            RenderReportContent(report, 0F, 0F, flow);

            List<List<BrickBase>> pagesContent = new List<List<BrickBase>>();
            List<BrickBase> current = null;
            float pageStart = 0F;
            foreach (FlowItem item in flow.OrderBy(i => i.Y))
            {
                if (item.Brick == null)
                {
                    // A break ends a page that holds something; on an empty page it only moves the page's start.
                    if (current != null && current.Count > 0)
                    {
                        current = null;
                    }
                    pageStart = item.Y;
                    continue;
                }
                if (current != null && current.Count > 0 && item.Y - pageStart + item.Brick.Rect.Height > available)
                {
                    current = null;
                    pageStart = item.Y;
                }
                if (current == null)
                {
                    current = new List<BrickBase>();
                    pagesContent.Add(current);
                }
                item.Brick.Offset(LeftMargin, topMargin + headerHeight - pageStart);
                current.Add(item.Brick);
            }

            for (int index = 0; index < pagesContent.Count; ++index)
            {
                List<BrickBase> bricks = new List<BrickBase>();
                if (header != null)
                {
                    bricks.AddRange(RenderPageBand(header, topMargin));
                }
                bricks.AddRange(pagesContent[index]);
                if (footer != null)
                {
                    bricks.AddRange(RenderPageBand(footer, PageHeight - bottomMargin - footerHeight));
                }
                foreach (TextBrick brick in bricks.OfType<TextBrick>())
                {
                    XRPageInfo pageInfo = ((VisualBrick)brick).BrickOwner as XRPageInfo;
                    if (pageInfo != null)
                    {
                        brick.Text = string.Format(pageInfo.Format ?? "{0}", index + 1, pagesContent.Count);
                    }
                }
                document.Pages.Add(new Page(PageWidth, PageHeight, bricks.ToArray()));
            }

            AddBookmarks(document);
        }

        /// <summary>Bookmarked controls in printing order; a node goes under its control's BookmarkParent's node
        /// when that control was printed before it, else at the top.</summary>
        private static void AddBookmarks(Document document)
        {
            Dictionary<XRControl, BookmarkNode> nodes = new Dictionary<XRControl, BookmarkNode>();
            for (int index = 0; index < document.Pages.Count; ++index)
            {
                foreach (VisualBrick brick in document.Pages[index].Bricks.OfType<VisualBrick>())
                {
                    XRControl owner = brick.BrickOwner as XRControl;
                    if (owner == null || string.IsNullOrEmpty(owner.Bookmark) || nodes.ContainsKey(owner))
                    {
                        continue;
                    }
                    BookmarkNode node = new BookmarkNode(owner.Bookmark, index);
                    BookmarkNode parent;
                    if (owner.BookmarkParent != null && nodes.TryGetValue(owner.BookmarkParent, out parent))
                    {
                        parent.Nodes.Add(node);
                    }
                    else
                    {
                        document.BookmarkNodes.Add(node);
                    }
                    nodes.Add(owner, node);
                }
            }
        }

        private static T FirstBand<T>(XtraReport report) where T : Band
        {
            return report.Controls.Items.OfType<T>().FirstOrDefault(band => band.Visible);
        }

        private static float MarginHeight(Band band)
        {
            return band == null ? 100F : band.HeightF;
        }

        private static IEnumerable<BrickBase> RenderPageBand(Band band, float top)
        {
            List<FlowItem> flow = new List<FlowItem>();
            RenderChildren(band, 0F, 0F, band.HeightF, flow);
            foreach (FlowItem item in flow.Where(i => i.Brick != null))
            {
                item.Brick.Offset(LeftMargin, top);
                yield return item.Brick;
            }
        }

        /// <summary>The group header and detail bands, one under the other; returns their height.</summary>
        private static float RenderReportContent(XtraReport report, float x, float y, List<FlowItem> flow)
        {
            float cursor = y;
            foreach (Band band in report.Controls.Items.OfType<Band>().Where(b => b.Visible && (b is GroupHeaderBand || b is DetailBand)).OrderBy(b => b.Order))
            {
                cursor += RenderChildren(band, x, cursor, band.HeightF, flow);
            }
            return cursor - y;
        }

        /// <summary>Places the visible children from the top; a child that prints taller or shorter than its height
        /// moves the children below it by the difference. Returns the container's printed height.</summary>
        private static float RenderChildren(XRControl container, float x, float y, float height, List<FlowItem> flow)
        {
            List<KeyValuePair<float, float>> growths = new List<KeyValuePair<float, float>>();
            float bottom = height;
            foreach (XRControl control in container.Controls.Items.Where(c => c.Visible).OrderBy(c => c.TopF).ToList())
            {
                float shift = growths.Where(g => g.Key <= control.TopF + 0.01F).Sum(g => g.Value);
                float printed = RenderControl(control, x + control.LeftF, y + control.TopF + shift, flow);
                if (printed != control.HeightF)
                {
                    growths.Add(new KeyValuePair<float, float>(control.TopF + control.HeightF, printed - control.HeightF));
                }
                bottom = Math.Max(bottom, control.TopF + shift + printed);
            }
            return Math.Max(bottom, height + growths.Where(g => g.Value > 0).Sum(g => g.Value));
        }

        private static float RenderControl(XRControl control, float x, float y, List<FlowItem> flow)
        {
            if (control is XRPageBreak)
            {
                flow.Add(new FlowItem { Y = y });
                return control.HeightF;
            }
            XRSubreport subreport = control as XRSubreport;
            if (subreport != null)
            {
                return subreport.ReportSource == null ? 0F : RenderReportContent(subreport.ReportSource, x, y, flow);
            }
            XRTable table = control as XRTable;
            if (table != null)
            {
                return RenderTable(table, x, y, flow);
            }
            BrickBase brick;
            if (control is XRLabel)
            {
                brick = CreateTextBrick(control, new RectangleF(x, y, control.WidthF, TextHeight(control)));
            }
            else if (control is XRLine)
            {
                brick = new LineBrick { LineWidth = ((XRLine)control).LineWidth };
            }
            else if (control is XRPictureBox)
            {
                brick = new ImageBrick { Image = ((XRPictureBox)control).Image, Sizing = ((XRPictureBox)control).Sizing };
            }
            else if ((brick = control.PrintSelf(new PrintingSystemBase())) != null)
            {
                PanelBrick panel = brick as PanelBrick;
                if (panel != null)
                {
                    panel.Bricks.PlaceCopies(x, y);
                }
            }
            else
            {
                return RenderChildren(control, x, y, control.HeightF, flow);
            }
            if (!(brick is TextBrick))
            {
                brick.Rect = new RectangleF(x, y, control.WidthF, control.HeightF);
                ((VisualBrick)brick).BrickOwner = control;
                ((VisualBrick)brick).ForeColor = control.ForeColor;
            }
            flow.Add(new FlowItem { Brick = brick, Y = y });
            return brick.Rect.Height;
        }

        /// <summary>A label grows to hold each line of its text.</summary>
        private static float TextHeight(XRControl control)
        {
            int lines = control.Text.Split('\n').Length;
            float lineHeight = control.Font.SizeInPoints * 100F / 72F * 1.2F;
            return Math.Max(control.HeightF, lines > 1 ? lines * lineHeight : 0F);
        }

        private static LabelBrick CreateTextBrick(XRControl control, RectangleF rect)
        {
            return new LabelBrick
            {
                Rect = rect,
                BrickOwner = control,
                Text = control.Text,
                Value = control.Tag ?? control.Text,
                Url = control.NavigateUrl,
                Font = control.Font,
                ForeColor = control.ForeColor,
                BackColor = control.BackColor,
                Alignment = control.TextAlignment,
            };
        }

        /// <summary>Rows share the table's height and cells the table's width, by weight; hidden rows are left out
        /// and the table prints shorter.</summary>
        private static float RenderTable(XRTable table, float x, float y, List<FlowItem> flow)
        {
            List<XRTableRow> rows = table.Rows.Cast<XRTableRow>().ToList();
            double totalWeight = rows.Sum(r => r.Weight);
            TableBrick tableBrick = new TableBrick { BrickOwner = table, BackColor = table.BackColor, ForeColor = table.ForeColor };
            float rowY = y;
            foreach (XRTableRow row in rows.Where(r => r.Visible))
            {
                float rowHeight = totalWeight > 0 ? (float)(table.HeightF * row.Weight / totalWeight) : 0F;
                RowBrick rowBrick = new RowBrick { BrickOwner = row, BackColor = row.BackColor, ForeColor = row.ForeColor };
                rowBrick.Rect = new RectangleF(x, rowY, table.WidthF, rowHeight);
                float cellX = x;
                foreach (XRTableCell cell in row.Cells)
                {
                    float cellWidth = cell.WidthF;
                    if (cell.Visible)
                    {
                        rowBrick.Bricks.Add(CreateCellBrick(cell, new RectangleF(cellX, rowY, cellWidth, rowHeight)));
                    }
                    cellX += cellWidth;
                }
                tableBrick.Bricks.Add(rowBrick);
                rowY += rowHeight;
            }
            tableBrick.Rect = new RectangleF(x, y, table.WidthF, rowY - y);
            flow.Add(new FlowItem { Brick = tableBrick, Y = y });
            return rowY - y;
        }

        /// <summary>A cell with controls in it (a picture) prints as a panel of those controls; its own text is then
        /// not printed.</summary>
        private static BrickBase CreateCellBrick(XRTableCell cell, RectangleF rect)
        {
            if (!cell.Controls.Items.Any(c => c.Visible))
            {
                return CreateTextBrick(cell, rect);
            }
            PanelBrick panel = new PanelBrick { Rect = rect, BrickOwner = cell, BackColor = cell.BackColor };
            List<FlowItem> inner = new List<FlowItem>();
            RenderChildren(cell, rect.X, rect.Y, rect.Height, inner);
            foreach (FlowItem item in inner.Where(i => i.Brick != null))
            {
                panel.Bricks.Add(item.Brick);
            }
            return panel;
        }
    }
}
