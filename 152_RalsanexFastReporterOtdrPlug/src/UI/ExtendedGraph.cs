/*
 * A graph control whose painting catches any exception from the base paint and reports a graph
 * error through the HA view controller service instead of letting it escape.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.Otdr;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    public class ExtendedGraph : Ralsanex.Otdr.Windows.Forms.Graph.Graph
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch
            {
                ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().AddGraphErrorMessage();
            }
        }
    }
}
