// Stand-in for the Steema TeeChart library (not served): the Events and Functions namespaces, which callers
// import (152) without using a type from them; each holds one small base type so that the namespace exists.
namespace Steema.TeeChart.Events
{
    /// <summary>Data of a chart event: the chart it comes from.</summary>
    public class ChartEventArgs : System.EventArgs
    {
        public ChartEventArgs(Chart chart) { Chart = chart; }
        public Chart Chart { get; }
    }
}

namespace Steema.TeeChart.Functions
{
    /// <summary>Base of the functions that compute a series from others: the series it feeds.</summary>
    public class Function
    {
        public Styles.Series Series { get; set; }
    }
}
