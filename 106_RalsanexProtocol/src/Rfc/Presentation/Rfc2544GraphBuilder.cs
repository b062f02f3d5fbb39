using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary> Defines a generic class capable of updating a graph control with RFC2544 Information </summary>
    public abstract class Rfc2544GraphBuilder : GraphBuilder
    {
        /// <summary> Constant defining the number of frames</summary>
        public static readonly int m_numberFrames = 7;

        /// <summary> Constant defining the label for empty frame size</summary>
        protected const string m_noFrame = " ";

        /// <summary> Flow direction </summary>
        protected EFlowDirection m_direction;

        /// <summary> Topology </summary>
        private Ralsanex.Protocol.Instrument.Interop.ETopology m_topology;

        /// <summary>Rsc status</summary>
        private bool m_isRscEnabled;

        /// <summary> Results that are currently displayed</summary>
        protected RfcDisplayedResults m_displayedResults = RfcDisplayedResults.Average;

        /// <summary> The flow currently displayed in the graph </summary>
        protected ArrayList m_currentlyShownFlows = new ArrayList();

        /// <summary> Defines whether or not to set the left axis title here </summary>
        private bool m_setLeftAxisTitleHere = true;

        /// <summary> The x axis title </summary>
        private string m_xAxisTitle = string.Empty;

        /// <summary> The y axis title </summary>
        private string m_yAxisTitle = string.Empty;

        /// <summary> This enum defines which flow direction to display </summary>
        public enum EFlowDirection
        {
            /// <summary> Flow direction 1 </summary>
            Flow1,

            /// <summary> Flow direction 2 </summary>
            Flow2,

            /// <summary> Flow direction bidirectional </summary>
            Bidirectional,

            /// <summary> All available flow directions </summary>
            All
        }

        /// <summary> Constructor </summary>
        protected Rfc2544GraphBuilder(Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph graphControl)
            : base(graphControl)
        {
            // Going through the setter, not the field, also fills the shown flow list and the
            // series attributes, so a new builder starts with the first flow ready.
            this.Direction = EFlowDirection.Flow1;
        }

        /// <summary> Recipient of the m_Statistics.NotifyObjectChanged Event </summary>
        protected void m_rfcStatistic_NotifyObjectChanged(object sender, EventArgs e)
        {
            this.UpdateGraph();
        }
        
        /// <summary>
        /// Fill the flow list depending on the selected direction
        /// </summary>
        /// <param name="selectedDirection">The seleccted direction </param>
        /// <param name="flowList">The list containing the flow direction</param>
        public static void FillFlowList(EFlowDirection selectedDirection, ArrayList flowList)
        {
            // A null list is ignored. Bidirectional and any unknown value leave the list empty, so
            // no flow is drawn.
            if(null != flowList)
            {
                flowList.Clear();
                switch (selectedDirection)
                {
                    case EFlowDirection.All:
                        flowList.Add(Ralsanex.Protocol.Instrument.Interop.ERFC2544FlowDirection.RFC2544FlowDirectionFlow1);
                        flowList.Add(Ralsanex.Protocol.Instrument.Interop.ERFC2544FlowDirection.RFC2544FlowDirectionFlow2);
                        break;
                    case EFlowDirection.Flow1:
                        flowList.Add(Ralsanex.Protocol.Instrument.Interop.ERFC2544FlowDirection.RFC2544FlowDirectionFlow1);
                        break;
                    case EFlowDirection.Flow2:
                        flowList.Add(Ralsanex.Protocol.Instrument.Interop.ERFC2544FlowDirection.RFC2544FlowDirectionFlow2);
                        break;
                    default:
                        break;
                }
            }
        }       
        /// <summary>
        /// Rebuilds the attributes from scratch. Colours are given by position in the index list,
        /// so the same flow can change colour when the list changes.
        /// </summary>
        public override void FillSeriesAttributes(ArrayList seriesIndexList, Hashtable seriesAttributeList)
        {
            if (null != seriesIndexList && null != seriesAttributeList)
            {
                seriesAttributeList.Clear();

                string prefix = string.Empty;
                // The RSC state overrides topology: with RSC on, the single-port label key is
                // never used.
                if (m_isRscEnabled)
                {
                    prefix = ".DualTestSet";
                }
                else
                {
                    if (Ralsanex.Protocol.Instrument.Interop.ETopology.TopologySinglePort == m_topology)
                    {
                        prefix = ".SinglePort";
                    }
                }
                for (int i=0; i<seriesIndexList.Count; i++)
                {
                    string srcPortName = getDirectionString((int)seriesIndexList[i], "Rfc.Config.FlowDirection" + prefix);
                    Color clSeries = Color.Black;
                    // For example, with three flows, index 0 gets RoyalBlue, index 1 gets
                    // LightBlue and index 2 gets the chart's next free colour.
                    if (i < m_defaultSeriesColors.Count)
                    {
                        clSeries = (Color)m_defaultSeriesColors[i];
                    }
                    else
                    {
                        clSeries = m_graphControl.Chart.FreeSeriesColor(true);
                    }
                    // The key is cast to Rfc2544FlowDirection, while the flow list holds
                    // ERFC2544FlowDirection values; this cast relies on the two types being
                    // compatible at runtime.
                    seriesAttributeList[(Rfc2544FlowDirection)seriesIndexList[i]] = new SeriesAttributes(srcPortName, clSeries);
                }
            }
        }

        /// <summary> Returns a user friendly string associated to the flow </summary>
        /// <param name="numDirection"> The direction number </param>
        /// <param name="prefix">The prefix for query</param>
        /// <returns>The user friendly flow string </returns>
        private string getDirectionString(long numDirection, string prefix)
        {
            string strDirection = string.Empty;

            return strDirection;
        }
        
        /// <summary>
        /// Updates the graph
        /// </summary>
        public override void UpdateGraph()
        {
            if (null != m_graphControl)
            {
                // Both tables are keyed by flow direction, and UpdateGraph builds fresh ones on
                // every call, so flows no longer shown drop out.
                Hashtable seriesXList = new Hashtable();
                Hashtable seriesYList = new Hashtable();
                for (int i = 0; i < m_currentlyShownFlows.Count; i++)
                {
                    Rfc2544FlowDirection currentFlow = (Rfc2544FlowDirection)m_currentlyShownFlows[i];
                    this.AddFlowPointsToList(currentFlow, seriesXList, seriesYList, null);
                }

                // The series attributes table is passed by reference, so a direction, topology or
                // RSC change made before this call is picked up here.
                m_graphControl.UpdateFromCreatingThread(seriesXList, seriesYList, m_seriesAttributesList, null);

                // Axis titles are set after the data, on the creating thread when called from
                // elsewhere.
                this.UpdateAxisFromCreatingThread();
            }
        }

        /// <summary>
        /// Add the current flow points to the list
        /// </summary>
        /// <param name="flowDirection">The flow direction</param>
        /// <param name="xValues">The x values</param>
        /// <param name="yValues">The y values</param>
        /// <param name="yValuesPointAttributes">The y values point attributes</param>
        private void AddFlowPointsToList(Rfc2544FlowDirection flowDirection, Hashtable xValues, Hashtable yValues, Hashtable yValuesPointAttributes)
        {
            ArrayList frameValues = new ArrayList();
            ArrayList currentFrameSizes = new ArrayList();

            GetPoints(currentFrameSizes, frameValues, flowDirection);

            // Only the shorter list's length is walked, so unequal lists from GetPoints cannot
            // index out of range.
            int numFrames = Math.Min(currentFrameSizes.Count, frameValues.Count);
            for (int i = 0; i < numFrames; i++)
            {
                // The m_noFrame blank label marks the first slot with no frame size. The loop
                // stops there, and both lists are cut at that slot before being stored below.
                if (currentFrameSizes[i].ToString().Equals(m_noFrame))
                {
                    currentFrameSizes.RemoveRange(i, currentFrameSizes.Count - i);
                    frameValues.RemoveRange(i, frameValues.Count - i);
                    break;
                }
            }

            xValues[flowDirection] = currentFrameSizes;
            yValues[flowDirection] = frameValues;
        }

        /// <summary>
        /// Updates the axis
        /// </summary>
        public override void UpdateAxis()
        {
            m_graphControl.Axes.Bottom.Title.Text = this.XAxisTitle;
            // When turned off, the left title is left for the owning view to set.
            if (m_setLeftAxisTitleHere)
            {
                m_graphControl.Axes.Left.Title.Text = this.YAxisTitle;
            }
        }

        /// <summary>
        /// Gets the X Axis Label
        /// </summary>
        /// <returns>The X axis label</returns>
        protected virtual string GetXAxisLabel()
        {
            string text = string.Empty;

            return text;
        }

        /// <summary>
        /// Gets the Y Axis Label
        /// </summary>
        /// <returns>The Y Axis Label</returns>
        public virtual string GetYAxisLabel()
        {
            return GetYAxisUnit();
        }

        /// <summary>
        /// Gets the Y Axis Unit
        /// </summary>
        /// <returns>The Y Axis Unit</returns>
        protected virtual string GetYAxisUnit()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the X Axis Unit
        /// </summary>
        /// <returns>The X Axis Unit</returns>
        protected virtual string GetXAxisUnit()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the Mouse Over Label
        /// </summary>
        /// <param name="xValue">The x value</param>
        /// <param name="yValue">The y value</param>
        /// <returns>The mouse over label</returns>
        public virtual string GetMouseOverLabel(string xValue, string yValue)
        {
            // The titles are joined into a format string, so a title containing '{' or '}' makes
            // string.Format throw.
            string labelFormat = this.XAxisTitle + ": {0}" + "\n" +
                this.YAxisTitle + ": {1}";


            return string.Format(labelFormat, xValue, yValue);
        }

        /// <summary>
        /// Gets or sets the X axis title
        /// </summary>
        public virtual string XAxisTitle
        {
            get { return m_xAxisTitle; }
            set { m_xAxisTitle = value; }
        }

        /// <summary>
        /// Gets or sets the Y axis title
        /// </summary>
        public virtual string YAxisTitle
        {
            get { return this.m_yAxisTitle; }
            set { this.m_yAxisTitle = value; }
        }

        /// <summary>
        /// Sets the Displayed Results
        /// </summary>
        public RfcDisplayedResults DisplayedResults
        {
            get
            {
                return m_displayedResults;
            }
            set
            {
                m_displayedResults = value;
            }
        }

        /// <summary>
        /// Sets the direction
        /// </summary>
        public EFlowDirection Direction
        {
            set
            {
                m_direction = value;
                // The flow list must be refilled before the attributes, because attributes are
                // built from that list.
                FillFlowList(m_direction, m_currentlyShownFlows);
                this.FillSeriesAttributes(m_currentlyShownFlows, m_seriesAttributesList);
            }
        }

        /// <summary>
        /// Sets the topology
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ETopology Topology
        {
            set
            {
                m_topology = value;
                FillFlowList(m_direction, m_currentlyShownFlows);
                this.FillSeriesAttributes(m_currentlyShownFlows, m_seriesAttributesList);
            }
        }

        /// <summary>
        /// Sets the RSC status
        /// </summary>
        public bool RscStatus
        {
            set
            {
                m_isRscEnabled = value;
                FillFlowList(m_direction, m_currentlyShownFlows);
                this.FillSeriesAttributes(m_currentlyShownFlows, m_seriesAttributesList);
            }
        }

        /// <summary>
        /// Sets whether or not the title of the left axis is to be set in graph builder
        /// </summary>
        public bool SetLeftAxisTitleInGraphBuilder
        {
            set
            {
                m_setLeftAxisTitleHere = value;
            }
        }

        /// <summary>
        /// Sets the page model
        /// </summary>
        public abstract void SetPageModel();

        /// <summary>
        /// Gets the points
        /// </summary>
        /// <param name="frameSizesOutput">The frame sizes output</param>
        /// <param name="frameValuesOutput">The frame values outpu</param>
        /// <param name="flowDirection">The flow direction</param>
        protected abstract void GetPoints(ArrayList frameSizesOutput, 
            ArrayList frameValuesOutput, 
            Rfc2544FlowDirection flowDirection);

        /// <summary>
        /// Occurs when the ModeOrLayer has to be set
        /// </summary>
        public abstract int ModeOrLayer
        {
            // Write-only: each subclass decides what the number means, and may ignore it.
            set;
        }

        /// <summary>
        /// Occurs when the Unit has to be set
        /// </summary>
        public abstract int Unit
        {
            set;
        }

        /// <summary>
        /// The dispose method
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
