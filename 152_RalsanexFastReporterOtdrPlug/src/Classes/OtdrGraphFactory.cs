/*
 * Chooses which OTDR graph object the host shows, based on the plug-in's FiberView setting and the
 * current selection. Fiber view cannot be drawn when a selected OTDR or BDR trace has no events or
 * more than 600 measurements are selected. In that case the setting is switched to graph view and
 * saved, the user is told by a message box or an exception, and the single-direction graph is
 * used. Otherwise a selection holding any AXS measurement gets the AXS fiber view, and any other
 * selection gets the linear view.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Events;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.Otdr;
using System.Linq;
using System.Windows.Forms;
using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Singleton factory to create a OTDR graph object based on the current Mode.
    /// </summary>
    internal class OtdrGraphFactory : IGraphFactory
    {

        #region constructor

        /// <summary>
        /// Prevents a default instance from being created.
        /// </summary>
        private OtdrGraphFactory()
        {
        }

        #endregion

        #region operations

        /// <summary>
        /// returns the instance of the GraphFactory to access it's property.
        /// </summary>
        /// <returns>OtdrGraphFactory.</returns>
        internal static OtdrGraphFactory GetInstance()
        {
            // The static readonly field is created once when the type is initialised, so every
            // caller gets the same object.
            return Factory;
        }

        #endregion

        #region interface members

        /// <summary>
        /// Gets the graph.
        /// </summary>
        /// <returns>IGraph.</returns>
        public IGraph GetGraph()
        {
            // This interface entry point never throws for a selection that cannot be drawn; it
            // shows a message box instead.
            return GetGraph(false);
        }

        /// <summary>
        /// Gets the graph.
        /// </summary>
        /// <param name="throwException">if set to <c>true</c> [throw exception].</param>
        /// <returns>IGraph.</returns>
        /// <exception cref="GraphGenerationException"></exception>
        internal IGraph GetGraph(bool throwException)
        {
            IGraph result = null;
            if (OtdrFileProcessing.OtdrPlugSettings.FiberView)
            {
                // The limit is strict: 601 selected measurements switch to graph view, but 600 do
                // not.
                if (HasMeasureWithNoEvents() || (OtdrBaseFileProcessing.SelectedMeasurements != null && OtdrBaseFileProcessing.SelectedMeasurements.Count > 600))
                {
                    try
                    {
                        //update the settings to sink with property.
                        OtdrFileProcessing.OtdrPlugSettings.FiberView = false;
                        OtdrFileProcessing.OtdrPlugSettings.GraphView = true;

                        //save the plugin settings before using it.
                        OtdrFileProcessing.OtdrPlugSettings.Save();
                        if (throwException)
                        {
                            // The 600-limit message is chosen whenever that limit is exceeded,
                            // even if a trace without events is also present.
                            if (OtdrBaseFileProcessing.SelectedMeasurements.Count > 600)
                            {
                                throw new GraphGenerationException(Resource.Message_Errorfor600orMorefiles);
                            }
                            else
                            {
                                throw new GraphGenerationException(Resource.Message_TraceWithNoEventPresent);
                            }
                        }
                        else
                        {
                            MessageBox.Show(OtdrBaseFileProcessing.SelectedMeasurements.Count > 600 ? Resource.Message_Errorfor600orMorefiles : Resource.Message_TraceWithNoEventPresent, 
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    finally
                    {
                        // The finally block runs whether or not an exception is thrown, so the
                        // host graph and context menu are updated before any exception reaches the
                        // caller. The graph assigned here is returned only in the message-box
                        // case.
                        result = OtdrSingleDirectionGraph.CreateInstance();

                        //update the graph in the host
                        ServiceRepository.HaViewControllerService.UpdateGraph(false);
                        OtdrCommonViewContextMenu.GetInstance().ManageViewChange();
                    }
                }
                else
                {
                    // This test reads the measurement window's selection, while the checks above
                    // read OtdrBaseFileProcessing.SelectedMeasurements.
                    result = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement) ?
                        (IGraph)OtdrAxsFiberView.GetOtdrGraphInstance() : OtdrLinearView.GetOtdrGraphInstance();
                }
            }
            else
            { 
                result = OtdrSingleDirectionGraph.CreateInstance();
            }

            return result;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Returns true at the first OTDR or bidirectional measurement whose trace has an empty
        /// event table. Other measurement types are ignored, and a null list gives false.
        /// </summary>
        private bool HasMeasureWithNoEvents()
        {
            bool result = false;
            //check for the contain
            if (OtdrBaseFileProcessing.SelectedMeasurements != null)
            {
                //iterate over the selected measurements
                foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    if (measurement is OtdrMeasurement)
                    {
                        SinglePulseTrace singlePulse = measurement.MeasurementReaderObject as SinglePulseTrace;
                        if (singlePulse != null && singlePulse.EventTable.Count == 0)
                        {
                            result = true;
                            break;
                        }
                    }
                    else if (measurement is BidirectionalMeasurement)
                    {
                        BidirectionalTrace biDirectionTrace = measurement.MeasurementReaderObject as BidirectionalTrace;
                        if (biDirectionTrace != null && biDirectionTrace.EventTable.Count == 0)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region fields

        /// <summary>
        /// A singleton instance of the OtdrGraphFactory.
        /// </summary>
        private static readonly OtdrGraphFactory Factory = new OtdrGraphFactory();
        #endregion
    }
}
