/*
 * Feeds a graph with the average throughput for each frame size in one RFC 2544 flow direction,
 * reading frame sizes and results from a throughput page model and the layer from an expert-mode
 * page model. The four-argument constructor and SetPageModel hook both models' ModelChanged events
 * and reset the graph settings; SetPageModel also calls Request. Dispose unhooks both handlers and
 * calls Release. GetPoints returns parallel label and value lists indexed by frame size.
 */
using System;
using System.Collections;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;
using Ralsanex.Protocol.A300.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Capability;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544ThroughputGraphBuilder : Rfc2544GraphBuilder
    {
        protected ERFC2544Layer m_layer;

        /// <summary>
        /// Layer used to convert values; it is re-read from the expert model's RFCLayer selected
        /// index each time a shown value is produced.
        /// </summary>
        private Rfc2544Layer m_rfcLayer;

        /// <summary>
        /// Unit used to convert values. Only the Unit setter changes it, and until then it holds
        /// the enum's zero value.
        /// </summary>
        protected RfcUnits m_unit;

        private Rfc2544ThroughputPageModel m_rfc2544ThroughputPageModel;

        private ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;

        private readonly bool m_reportStatus;

        public Rfc2544ThroughputGraphBuilder(
            Graph graphControl,
            Rfc2544ThroughputPageModel rfc2544ThroughputPageModel,
            ExpertModeRfc2544ThroughputPageModel expertModeRfc2544ThroughputPageModel)
            : base(graphControl)
        {
            m_rfc2544ThroughputPageModel = rfc2544ThroughputPageModel;
            m_expertModeRfc2544ThroughputPageModel = expertModeRfc2544ThroughputPageModel;
        }
        /// <summary>
        /// Hooks both ModelChanged events and resets the graph settings at construction; the
        /// three-argument constructor leaves this to SetPageModel.
        /// </summary>
        public Rfc2544ThroughputGraphBuilder(
            Graph graphControl,
            Rfc2544ThroughputPageModel rfc2544ThroughputPageModel,
            ExpertModeRfc2544ThroughputPageModel expertModeRfc2544ThroughputPageModel, 
            bool reportStatus)
            : base(graphControl)
        {
            m_rfc2544ThroughputPageModel = rfc2544ThroughputPageModel;
            m_expertModeRfc2544ThroughputPageModel = expertModeRfc2544ThroughputPageModel;
            m_rfc2544ThroughputPageModel.ModelChanged += new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            m_expertModeRfc2544ThroughputPageModel.ModelChanged += new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            m_reportStatus = reportStatus;
            resetGraphSettingsFromCreatingThread();
        }    

        /// <summary>
        /// Each Release pairs with the Request in SetPageModel. Unhooking with a new delegate
        /// matches the earlier subscription by target and method.
        /// </summary>
        public override void Dispose()
        {
            m_rfc2544ThroughputPageModel.ModelChanged -= new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            m_rfc2544ThroughputPageModel.Release();
            m_expertModeRfc2544ThroughputPageModel.ModelChanged -= new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            m_expertModeRfc2544ThroughputPageModel.Release();
            base.Dispose();
        }

        public override void SetPageModel()
        {
            m_rfc2544ThroughputPageModel.Request();
            m_rfc2544ThroughputPageModel.ModelChanged += new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            m_expertModeRfc2544ThroughputPageModel.Request();
            m_expertModeRfc2544ThroughputPageModel.ModelChanged += new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            resetGraphSettingsFromCreatingThread();
        }

        /// <summary>
        /// Both lookups take flowDirection, so each call graphs one direction. The lists must start
        /// empty because entries are appended and then overwritten at index iFrame.
        /// </summary>
        protected override void GetPoints(ArrayList frameSizesOutput, ArrayList frameValuesOutput, Rfc2544FlowDirection flowDirection)
        {
            {
                if (frameSizesOutput != null && frameValuesOutput != null)
                {
                    int iNumberOfFrame = m_numberFrames;
                    IValueModelElement<int> frameSize;

                    for (int iFrame = 0; iFrame < iNumberOfFrame; iFrame++)
                    {
                        // Each frame size first gets a blank label and Graph.HiddenPointYValue, so
                        // the label and value lists stay the same length whatever the display
                        // states are.
                        frameSizesOutput.Add(" ");
                        frameValuesOutput.Add(Graph.HiddenPointYValue);

                        frameSize = m_rfc2544ThroughputPageModel.GetFrameSizeModelElementTyped(
                                        flowDirection, (Rfc2544UserFrameSize)iFrame);
                        DisplayState frameDisplayState = frameSize.DisplayState;
                        // A label is shown only when the frame-size element is ReadOnly or
                        // Editable.
                        if (frameDisplayState.Equals(DisplayState.ReadOnly)
                            || frameDisplayState.Equals(DisplayState.Editable))
                        {
                            frameSizesOutput[iFrame] = frameSize.Value;
                        }

                        IRFC2544ResultModelElement throughputModelElement = null;

                        switch (DisplayedResults)
                        {
                            case RfcDisplayedResults.Minimum:
                                throw new NotImplementedException();

                            case RfcDisplayedResults.Maximum:
                                throw new NotImplementedException();

                            case RfcDisplayedResults.Current:
                                throw new NotImplementedException();

                            case RfcDisplayedResults.Average:
                                throughputModelElement = m_rfc2544ThroughputPageModel.GetAverageResultModelElement(
                                                                flowDirection, (Rfc2544UserFrameSize)iFrame);
                                break;
                        }
                        DisplayState displayState = throughputModelElement.DisplayState;
                        // Value gating is separate from the label gating above, so a frame can
                        // have a value under a blank label or a label with a hidden value.
                        if (displayState.Equals(DisplayState.ReadOnly)
                            || displayState.Equals(DisplayState.Editable))
                        {
                            // SelectedIndex is cast to Rfc2544Layer, so the selector's item order
                            // must match the enum's numeric order; index 0 becomes the member
                            // whose value is 0.
                            m_rfcLayer = (Rfc2544Layer)m_expertModeRfc2544ThroughputPageModel.RFCLayer.SelectedIndex;
                            frameValuesOutput[iFrame] = throughputModelElement.GetValueTyped(m_unit, m_rfcLayer);
                        }
                    }
                }
            }
        }

        public override int ModeOrLayer
        {
            set
            {
                m_layer = (ERFC2544Layer)value;
            }
        }

        public override int Unit
        {
            set
            {
                // Maps input codes to units: 0 gives Percent, 7 Mbps, 8 Gbps and 9 fps. Any other
                // code leaves m_unit unchanged, so setting 7 and then 3 keeps Mbps.
                switch (value)
                {
                    case 0:
                        m_unit = RfcUnits.Percent;
                        break;

                    case 7:
                        m_unit = RfcUnits.Mbps;
                        break;

                    case 8:
                        m_unit = RfcUnits.Gbps;
                        break;

                    case 9:
                        m_unit = RfcUnits.fps;
                        break;
                }
            }
        }
    }
}
