/*
 * Feeds RFC 2544 back-to-back results into the shared graph pipeline. The base class calls
 * GetPoints once per displayed flow and hands the filled lists to the graph control. Values come
 * from the back-to-back page model, while the layer used to convert them is read from the
 * expert-mode page model on each call. SetPageModel, or the four-argument constructor, hooks both
 * models' ModelChanged events to the base handler so that any change redraws the graph; Dispose
 * removes those hooks and releases both models.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using System.Collections;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary> Defines a class capable of updating a graph control with RFC 2544 Back to Back Information </summary>
    public class Rfc2544BackToBackGraphBuilder : Rfc2544GraphBuilder
    {
        /// <summary> The RFC2544 layer</summary>
        protected ERFC2544Layer m_layer;

        /// <summary>
        /// Unit passed to GetValueTyped for every plotted value; it is set from a raw int by the
        /// Unit property and holds the enum default until then.
        /// </summary>
        protected RfcUnits m_unit;

        private Rfc2544BackToBackPageModel m_rfc2544BackToBackPageModel;

        /// <summary>
        /// Layer read from the expert-mode model inside GetPoints, refreshed for each shown slot
        /// rather than cached.
        /// </summary>
        private Rfc2544Layer m_rfcLayer;

        private ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel;

        private readonly bool m_reportStatus;

        /// <summary> Constructor </summary>
        /// <param name="graphControl">Graph window.</param>
        /// <param name="rfc2544BackToBackPageModel">Model from which backtoback results for 
        /// both flow directions can be returned</param>
        /// <param name="expertModeRfc2544BackToBackPageModel">Model to get Expert Mode Settings</param>
        public Rfc2544BackToBackGraphBuilder(Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph graphControl,
                                             Rfc2544BackToBackPageModel rfc2544BackToBackPageModel,
            ExpertModeRfc2544BackToBackPageModel expertModeRfc2544BackToBackPageModel)
            : base(graphControl)
        {
            
            // This constructor only stores the models; nothing is subscribed or redrawn until
            // SetPageModel is called.
            m_rfc2544BackToBackPageModel = rfc2544BackToBackPageModel;
            m_expertModeRfc2544BackToBackPageModel = expertModeRfc2544BackToBackPageModel;
        }

        /// <summary> Constructor </summary>
        /// <param name="graphControl">Graph window.</param>
        /// <param name="reportStatus">Defines whether or not to report the status</param>
        public Rfc2544BackToBackGraphBuilder(Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph graphControl,
            Rfc2544BackToBackPageModel rfc2544BackToBackPageModel,
            ExpertModeRfc2544BackToBackPageModel expertModeRfc2544BackToBackPageModel,
            bool reportStatus)
            : base(graphControl)
        {
            
            m_rfc2544BackToBackPageModel = rfc2544BackToBackPageModel;
            m_expertModeRfc2544BackToBackPageModel = expertModeRfc2544BackToBackPageModel;
            this.m_reportStatus = reportStatus;
            // Both models raise ModelChanged into the same base handler, so a change in either one
            // triggers a full UpdateGraph.
            m_rfc2544BackToBackPageModel.ModelChanged += new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);
            m_expertModeRfc2544BackToBackPageModel.ModelChanged += new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);
            // Axis titles are applied on the graph control's own thread, queued with BeginInvoke
            // when this runs on another thread.
            this.resetGraphSettingsFromCreatingThread();
            
        }

        /// <summary>
        /// Dispose of Component
        /// </summary>
        public override void Dispose()
        {
            // A new delegate with the same target and method removes one matching subscription;
            // each unsubscribe is followed by Release, balancing the Request made in SetPageModel.
            m_rfc2544BackToBackPageModel.ModelChanged -= new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);
            m_rfc2544BackToBackPageModel.Release();
            m_expertModeRfc2544BackToBackPageModel.ModelChanged -= new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);
            m_expertModeRfc2544BackToBackPageModel.Release();

            base.Dispose();
        }

        /// <summary>
        /// Sets the page model.
        /// </summary>
        public override void SetPageModel()
        {
            // Models are requested before the handlers are attached; Dispose undoes both steps.
            m_rfc2544BackToBackPageModel.Request();
            m_expertModeRfc2544BackToBackPageModel.Request();
            m_rfc2544BackToBackPageModel.ModelChanged += new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);
            m_expertModeRfc2544BackToBackPageModel.ModelChanged += new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);

            this.resetGraphSettingsFromCreatingThread();
        }

        /// <summary>
        /// Gets the points.
        /// </summary>
        /// <param name="frameSizesOutput">The frame sizes output.</param>
        /// <param name="frameValuesOutput">The frame values output.</param>
        /// <param name="flowDirection">The flow direction.</param>
        protected override void GetPoints(ArrayList frameSizesOutput, ArrayList frameValuesOutput, Rfc2544FlowDirection flowDirection)
        {
            if (null != frameSizesOutput && null != frameValuesOutput)
            {
                // m_numberFrames is 7, so each flow gets seven slots, one per user frame size,
                // with the index cast straight to Rfc2544UserFrameSize.
                for (int i = 0; i < m_numberFrames; i++)
                {
                    // Every slot starts as the blank label and the hidden Y value. The base class
                    // cuts the lists at the first blank label, so a frame size that is not shown
                    // also drops every later slot. Example: sizes shown for slots 0 to 2 but not
                    // slot 3 give a three-point series.
                    frameSizesOutput.Add(m_noFrame);
                    frameValuesOutput.Add(A300.Ethernet.Features.Rfc2544.Graph.HiddenPointYValue);
                    
                    IValueModelElement<int> frameSizeModelElement = m_rfc2544BackToBackPageModel.
                    GetFrameSizeModelElementTyped(flowDirection, (Rfc2544UserFrameSize)i);

                    DisplayState stateFrameSizeModelElement = frameSizeModelElement.DisplayState;
                    if (stateFrameSizeModelElement.Equals(DisplayState.Editable) || stateFrameSizeModelElement.Equals(DisplayState.ReadOnly))
                    {
                        frameSizesOutput[i] = frameSizeModelElement.Value;
                    }

                    IRFC2544ResultModelElement result = null;
                    // Only the Average setting fetches a result; for any other DisplayedResults
                    // value, result stays null and the slot keeps its hidden Y value.
                    switch (this.DisplayedResults)
                    {
                        case RfcDisplayedResults.Average:
                            result = m_rfc2544BackToBackPageModel.GetAverageResultModelElement(flowDirection, (Rfc2544UserFrameSize)i);
                            break;
                        default:
                            break;
                    }

                    if (null == result)
                    {
                        continue;
                    }

                    DisplayState state = result.DisplayState;
                    if (state.Equals(DisplayState.Editable) || state.Equals(DisplayState.ReadOnly))
                    {
                        // The expert model's selected list index is cast directly to the layer
                        // enum, so index n becomes the layer whose value is n.
                        m_rfcLayer = (Rfc2544Layer)m_expertModeRfc2544BackToBackPageModel.RFCLayer.SelectedIndex;
                        // Converted with the current unit and layer; a result in any other display
                        // state keeps the hidden Y value.
                        frameValuesOutput[i] = result.GetValueTyped(m_unit, m_rfcLayer);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the mode or layer
        /// </summary>
        public override int ModeOrLayer
        {
            set
            {
                // Stored from a raw int with no range check; GetPoints takes its layer from the
                // expert model instead.
                m_layer = (ERFC2544Layer)value;
            }
        }

        /// <summary>
        /// Sets the unit
        /// </summary>
        public override int Unit
        {
            set
            {
                // Cast from int with no range check; the next GetPoints call applies it to every
                // value.
                m_unit = (RfcUnits)value;
            }
        }
    }
}
