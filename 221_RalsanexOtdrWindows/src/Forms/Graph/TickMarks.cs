using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>The tick marks of a trace (or of the graph, for several traces): events drawn on the traces.</summary>
    [CLSCompliant(false)]
    public class TickMarks : IEnumerable<TickMark>
    {
        private readonly List<TickMark> tickMarks = new List<TickMark>();
        private readonly SeriesList<Series> associatedSeries = new SeriesList<Series>();
        private Chart chart;

        public TickMarks(Chart chart)
        {
            this.chart = chart;
            this.Visible = true;
        }

        public bool Visible { get; set; }

        /// <summary>The traces the ticks stand on.</summary>
        public SeriesList<Series> AssociatedSeries
        {
            get { return this.associatedSeries; }
        }

        public int Count
        {
            get { return this.tickMarks.Count; }
        }

        public TickMark this[int index]
        {
            get { return this.tickMarks[index]; }
        }

        /// <summary>Adds a tick at position (a bottom axis value) with text.</summary>
        public TickMark Add(double position, string text)
        {
            return this.Add(new TickMark(position, text, this.chart, this.associatedSeries));
        }

        public TickMark Add(TickMark tickMark)
        {
            this.tickMarks.Add(tickMark);
            return tickMark;
        }

        public void Clear()
        {
            this.tickMarks.Clear();
        }

        /// <summary>Sets the text colour of every tick.</summary>
        public void SetTextColor(Color color)
        {
            foreach (TickMark tickMark in this.tickMarks)
            {
                tickMark.TextColor = color;
            }
        }

        internal void SetChart(Chart value)
        {
            this.chart = value;
            foreach (TickMark tickMark in this.tickMarks)
            {
                tickMark.SetChart(value);
            }
        }

        /// <summary>Draws the ticks on the chart's canvas, when visible.</summary>
        public void Draw()
        {
            if (this.Visible && this.chart != null && this.chart.Graphics3D != null && this.chart.Graphics3D.Graphics != null)
            {
                this.Draw(this.chart.Graphics3D.Graphics);
            }
        }

        internal void Draw(Graphics graphics)
        {
            if (!this.Visible)
            {
                return;
            }

            using (Font font = new Font(FontFamily.GenericSansSerif, 7))
            {
                foreach (TickMark tickMark in this.tickMarks)
                {
                    tickMark.Draw(graphics, font);
                }
            }
        }

        public IEnumerator<TickMark> GetEnumerator()
        {
            return this.tickMarks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
