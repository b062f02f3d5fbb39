/*
 * Feeds RFC 2544 frame-loss results into the shared graph pipeline, one series per displayed flow
 * and one point per user frame size. GetPoints reads each slot from the frame-loss page model and
 * picks the minimum, maximum, current or average value for the step set through SelectedStep.
 * SetPageModel, or the three-argument constructor, hooks ModelChanged so that each model change
 * redraws the graph; Dispose unhooks it and releases the model. The layer and unit setters accept
 * values but store nothing.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using System.Collections;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;



namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary> Defines a class capable of updating a graph control with RFC 2544 Frame Loss Information </summary>
    public class Rfc2544FrameLossGraphBuilder : Rfc2544GraphBuilder
    {
        /// <summary> The frame size value to display for a single event</summary>
        private Rfc2544UserFrameSize m_selectedFrameSize;

        /// <summary> The RFC2544 Frame Loss PageModel </summary>
        private readonly Rfc2544FrameLossPageModel m_rfc2544FrameLossPageModel;

        /// <summary> The selected frame size step</summary>
        private int m_SelectedStep;

        /// <summary> Constructor </summary>
        /// <param name="graphControl">Graph window.</param>
        /// <param name="rfc2544FrameLossPageModel">Model with rfc2544 frame loss info for 
        /// both flow directions can be returned</param>
        public Rfc2544FrameLossGraphBuilder(Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph graphControl,
                                            Rfc2544FrameLossPageModel rfc2544FrameLossPageModel)
            : base(graphControl)
        {
            // Average is chosen at construction, before any value is read.
            this.DisplayedResults = RfcDisplayedResults.Average;
            m_rfc2544FrameLossPageModel = rfc2544FrameLossPageModel;
        }

        /// <summary> Constructor </summary>
        /// <param name="graphControl">Graph window.</param>
        /// <param name="reportStatus">Defines whether or not to report the status</param>
        public Rfc2544FrameLossGraphBuilder(Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph graphControl,
                                            Rfc2544FrameLossPageModel rfc2544FrameLossPageModel,
                                            bool reportStatus)
            : base(graphControl)
        {
            this.DisplayedResults = RfcDisplayedResults.Average;
            m_rfc2544FrameLossPageModel = rfc2544FrameLossPageModel;
            // Subscribes without calling Request; SetPageModel is the path that both requests the
            // model and subscribes.
            m_rfc2544FrameLossPageModel.ModelChanged += new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);
            this.resetGraphSettingsFromCreatingThread();
        }

        /// <summary>
        /// Sets the page model.
        /// </summary>
        public override void SetPageModel()
        {
            // Dispose reverses both steps, unsubscribing first and then calling Release.
            m_rfc2544FrameLossPageModel.Request();
            m_rfc2544FrameLossPageModel.ModelChanged += new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);
            this.resetGraphSettingsFromCreatingThread();
        }

        /// <summary>
        /// Dispose of Component
        /// </summary>
        public override void Dispose()
        {
            m_rfc2544FrameLossPageModel.ModelChanged -= new EventHandler(this.m_rfcStatistic_NotifyObjectChanged);
            m_rfc2544FrameLossPageModel.Release();

            base.Dispose();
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
                // Seven slots per flow, each seeded with the blank label and the hidden Y value;
                // the base class cuts the series at the first slot whose label is still blank.
                for (int i = 0; i < m_numberFrames; i++)
                {
                    frameSizesOutput.Add(m_noFrame);
                    frameValuesOutput.Add(A300.Ethernet.Features.Rfc2544.Graph.HiddenPointYValue);
                    
                    IRFC2544FrameLossResultModelElement frameLossElement =
                        m_rfc2544FrameLossPageModel.GetRFC2544FrameLossResultModelElement(flowDirection, (Rfc2544UserFrameSize)i);

                    // set Frame size values always to event model value
                    DisplayState state = frameLossElement.DisplayState;
                    // Unlike the value further down, the frame size label is also filled while
                    // Pending, so partial results already get an X position.
                    if (state.Equals(DisplayState.Editable) || state.Equals(DisplayState.ReadOnly)
                        || state.Equals(DisplayState.Pending))        // partial results
                    {
                        frameSizesOutput[i] = frameLossElement.GetFrameSizeValue(10);
                    }

                    // theDisplayState starts as Pending, so the slot stays hidden whenever no
                    // branch below assigns a shown state, for example when the step is -1.
                    double theValue = 0;
                    DisplayState theDisplayState = DisplayState.Pending;

                    // Slot index 0 to 6 selects UserFrameSize1 to UserFrameSize7, overwriting any
                    // value given through SelectedFrameSize; an index outside that range would
                    // keep the previous size.
                    switch (i)
                    {
                        case 0:
                            m_selectedFrameSize = Rfc2544UserFrameSize.Rfc2544UserFrameSize1;
                            break;
                        case 1:
                            m_selectedFrameSize = Rfc2544UserFrameSize.Rfc2544UserFrameSize2;
                            break;
                        case 2:
                            m_selectedFrameSize = Rfc2544UserFrameSize.Rfc2544UserFrameSize3;
                            break;
                        case 3:
                            m_selectedFrameSize = Rfc2544UserFrameSize.Rfc2544UserFrameSize4;
                            break;
                        case 4:
                            m_selectedFrameSize = Rfc2544UserFrameSize.Rfc2544UserFrameSize5;
                            break;
                        case 5:
                            m_selectedFrameSize = Rfc2544UserFrameSize.Rfc2544UserFrameSize6;
                            break;
                        case 6:
                            m_selectedFrameSize = Rfc2544UserFrameSize.Rfc2544UserFrameSize7;
                            break;
                        default:
                            break;
                    }

                    // This second lookup uses the size chosen by the switch and supplies the step
                    // values; the first lookup only supplies the frame size label.
                    IRFC2544FrameLossResultModelElement frameLossElementOfSelectedFrameSize =
                        m_rfc2544FrameLossPageModel.GetRFC2544FrameLossResultModelElement
                        (flowDirection, m_selectedFrameSize);                   

                    // A step of -1 skips every lookup and leaves all values hidden. Otherwise the
                    // zero-based step is passed plus one, so step 0 queries step 1. m_SelectedStep
                    // starts at 0, so step 1 is read until SelectedStep is set.
                    if (m_SelectedStep != -1)
                    {
                        // Each case reads the display state and the value for the same step; a
                        // DisplayedResults value outside these four leaves the slot hidden.
                        switch (this.DisplayedResults)
                        {
                            case RfcDisplayedResults.Minimum:
                                theDisplayState = frameLossElementOfSelectedFrameSize.GetMinimumDisplayState(m_SelectedStep + 1);
                                theValue = frameLossElementOfSelectedFrameSize.GetMinimumValueTyped(m_SelectedStep + 1);
                                break;
                            case RfcDisplayedResults.Maximum:
                                theDisplayState = frameLossElementOfSelectedFrameSize.GetMaximumDisplayState(m_SelectedStep + 1);
                                theValue = frameLossElementOfSelectedFrameSize.GetMaximumValueTyped(m_SelectedStep + 1);
                                break;
                            case RfcDisplayedResults.Current:
                                theDisplayState = frameLossElementOfSelectedFrameSize.GetCurrentDisplayState(m_SelectedStep + 1);
                                theValue = frameLossElementOfSelectedFrameSize.GetCurrentValueTyped(m_SelectedStep + 1);
                                break;
                            case RfcDisplayedResults.Average:
                                theDisplayState = frameLossElementOfSelectedFrameSize.GetAverageDisplayState(m_SelectedStep + 1);
                                theValue = frameLossElementOfSelectedFrameSize.GetAverageValueTyped(m_SelectedStep + 1);
                                break;
                            default:
                                break;
                        }
                    }

                    // Pending values are not plotted, so a slot can carry a frame size label
                    // together with the hidden Y value.
                    if (theDisplayState.Equals(DisplayState.Editable) || theDisplayState.Equals(DisplayState.ReadOnly))
                    {
                        frameValuesOutput[i] = theValue;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Selected Frame Size
        /// </summary>
        public Rfc2544UserFrameSize SelectedFrameSize
        {
            set
            {
                // GetPoints overwrites this field for every slot, so a value set here does not
                // decide which size is plotted.
                m_selectedFrameSize = value;
            }
        }

        /// <summary>
        /// Sets the Selected Step
        /// </summary>
        public int SelectedStep
        {
            set
            {
                // Zero-based step, where -1 hides all values; no range check is done here.
                m_SelectedStep = value;
            }
        }

        /// <summary>
        /// Occurs when the ModeOrLayer has to be set
        /// </summary>
        public override int ModeOrLayer
        {
            // Frame-loss values are read without a layer, so the value given is ignored.
            set
            {
            }
        }

        /// <summary>
        /// Occurs when the Unit has to be set
        /// </summary>
        public override int Unit
        {
            // Also ignored, since the frame-loss value calls here take only the step.
            set
            {
            }
        }
    }
}
