using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// Dialog showing the internal structure of the selected OTDR files (ViewControllerServices.ShowFileInternalStructure):
    /// per file, its single pulse and bidirectional traces, each with its wavelength, pulse, index and events.
    /// </summary>
    internal class InternalStructure : BaseForm
    {
        public InternalStructure()
        {
            Text = "Internal structure";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 400);
            var tree = new TreeView { Dock = DockStyle.Fill };
            var files = new HashSet<ITestFile>();
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if (measurement.TestFile != null && files.Add(measurement.TestFile) && measurement.TestFile.DataReaderObject is OtdrData otdrData)
                {
                    TreeNode fileNode = tree.Nodes.Add(Path.GetFileName(measurement.TestFile.FileName));
                    foreach (SinglePulseTrace trace in otdrData.SinglePulseTraces)
                    {
                        AddTrace(fileNode.Nodes, "Trace", trace);
                    }

                    foreach (BidirectionalTrace bidirectionalTrace in otdrData.BidirectionalTraces)
                    {
                        TreeNode bidirectionalNode = fileNode.Nodes.Add(string.Format(CultureInfo.CurrentCulture, "Bidirectional trace: {0} events", bidirectionalTrace.EventTable.Count));
                        AddTrace(bidirectionalNode.Nodes, "A to B", bidirectionalTrace.TraceAB as SinglePulseTrace);
                        AddTrace(bidirectionalNode.Nodes, "B to A", bidirectionalTrace.TraceBA as SinglePulseTrace);
                    }
                }
            }

            tree.ExpandAll();
            Controls.Add(tree);
        }

        private static void AddTrace(TreeNodeCollection nodes, string name, SinglePulseTrace trace)
        {
            if (trace == null)
            {
                return;
            }

            TreeNode traceNode = nodes.Add(string.Format(CultureInfo.CurrentCulture, "{0}: {1:F0} nm, pulse {2:G4} s, IOR {3:F6}, {4} samples",
                name, trace.Wavelength * 1e9, trace.Pulse, trace.PhysicalFiberCharacteristics.Count > 0 ? trace.PhysicalFiberCharacteristics[0].Ior : double.NaN, (trace.Samples ?? new double[0]).Length));
            foreach (Event traceEvent in trace.EventTable)
            {
                traceNode.Nodes.Add(string.Format(CultureInfo.CurrentCulture, "{0} at {1:F3} m", traceEvent.GetType().Name, traceEvent.Position));
            }
        }
    }
}
