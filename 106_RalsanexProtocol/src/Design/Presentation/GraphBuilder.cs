using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary> Defines a class capable of updating a graph control. </summary>
    public abstract class GraphBuilder : IDisposable
    {
        /// <summary> Graph object to update </summary>
        protected Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph m_graphControl;

        /// <summary> Updates the graph</summary>
        public abstract void UpdateGraph();

        /// <summary> Updates the Axis</summary>
        public abstract void UpdateAxis();

        /// <summary> The indexes of the series (rate graph only) </summary>
        protected ArrayList m_defaultSeriesColors = new System.Collections.ArrayList();

        /// <summary> Build the series attributes (rate graph only) </summary>
        protected Hashtable m_seriesAttributesList = new Hashtable();

        /// <summary> Constructor </summary>
        /// <param name="graphControl">Graph object to update</param>
        public GraphBuilder(Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph graphControl)
        {
            m_graphControl = graphControl;

            // The field is assigned before the check, but the throw leaves the object
            // unconstructed, so no builder ever holds a null control.
            if (m_graphControl == null)
            {
                throw new ArgumentNullException("graphControl", "Data Provider Constructor must reference a valid graph control");
            }

            // The first two series take these fixed colours in this order; any further series asks
            // the chart for a free colour.
            m_defaultSeriesColors.Add(Color.RoyalBlue);
            m_defaultSeriesColors.Add(Color.LightBlue);
        }

        /// <summary> Resets the graph settings </summary>
        protected virtual void resetGraphSettings()
        {
            this.UpdateAxis();
        }

        /// <summary>
        /// Fill the series attributes
        /// </summary>
        /// <param name="seriesIndexList">The list containing the series index</param>
        /// <param name="seriesAttributeList">The list containing the series attributes</param>
        public virtual void FillSeriesAttributes(ArrayList seriesIndexList, Hashtable seriesAttributeList)
        {
        }

        /// <summary>
        /// Gets or sets the legend visible
        /// </summary>
        public bool LegendVisible
        {
            get
            {
                return m_graphControl.Legend.Visible;
            }
            set
            {
                m_graphControl.Legend.Visible = value;
            }
        }

        /// <summary>
        /// Resets the graph settings from the thread where it is created
        /// </summary>
        protected void resetGraphSettingsFromCreatingThread()
        {
            // Chart controls must be touched only on the thread that created them; BeginInvoke
            // queues the reset and returns at once, so on a worker thread the reset runs later.
            if (m_graphControl.InvokeRequired)
            {
                ResetGraphEventHandler resetGraphEventHandler = new ResetGraphEventHandler(this.resetGraphSettings);
                m_graphControl.BeginInvoke(resetGraphEventHandler);
            }
            else
            {
                resetGraphSettings();
            }
        }

        /// <summary>
        /// Updates the axis title from creation thread
        /// </summary>
        protected void UpdateAxisFromCreatingThread()
        {
            // Same marshalling as the reset: from another thread the axis titles are set
            // asynchronously, after this method has returned.
            if (m_graphControl.InvokeRequired)
            {
                UpdateAxisEventHandler updateAxisEventHandler = new UpdateAxisEventHandler(this.UpdateAxis);
                m_graphControl.BeginInvoke(updateAxisEventHandler);
            }
            else
            {
                UpdateAxis();
            }
        }

        /// <summary>
        /// Dispose the gui component
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Reset the graphic representation
        /// </summary>
        protected delegate void ResetGraphEventHandler();

        /// <summary>
        /// Update the axis title
        /// </summary>
        protected delegate void UpdateAxisEventHandler();
    }
}
