// Stand-in for the Steema TeeChart library (not served): chart tools, objects drawn over the chart after
// its series, held in the chart's tool list.
using System.Collections;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Tools
{
    public class Tool
    {
        private Chart chart;
        public Tool() { }
        public Tool(Chart chart) { Chart = chart; }
        public Chart Chart { get => chart; set { chart?.Tools.Remove(this); chart = value; chart?.Tools.Add(this); } }
        public bool Active { get; set; } = true;
        /// <summary>Draws the tool over the chart; the base tool draws nothing.</summary>
        public virtual void Draw(Graphics3D g) { }
    }

    public class ToolsCollection : CollectionBase
    {
        private readonly Chart chart;
        public ToolsCollection(Chart chart) { this.chart = chart; }
        public Tool this[int index] => (Tool)List[index];
        public Tool Add(Tool tool) { if (!List.Contains(tool)) List.Add(tool); chart.Invalidate(); return tool; }
        public void Remove(Tool tool) { if (List.Contains(tool)) List.Remove(tool); chart.Invalidate(); }
    }
}
