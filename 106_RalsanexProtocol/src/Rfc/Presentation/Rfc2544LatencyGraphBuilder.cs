/*
 * Feeds a graph with the average latency for each frame size, reading frame sizes and results from
 * a latency page model and the measurement mode from an expert-mode page model. The four-argument
 * constructor and SetPageModel subscribe both models' ModelChanged events to the base class
 * handler and reset the graph settings; SetPageModel also calls Request on each model. Dispose
 * unsubscribes both handlers and calls Release on each model. GetPoints fills two parallel lists
 * with one label and one Y value per frame size.
 */
using System;
using System.Collections;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;
using Ralsanex.Protocol.A300.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Capability;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544LatencyGraphBuilder : Rfc2544GraphBuilder
    {
        private readonly ExpertModeRfc2544LatencyPageModel m_expertModeRfc2544LatencyPageModel;
        private readonly bool m_reportStatus;
        private readonly Rfc2544LatencyPageModel m_rfc2544LatencyPageModel;        

        /// <summary>
        /// Mode passed to GetValueTyped. ModeOrLayer can set it, but GetPoints reloads it from the
        /// expert-mode model for every frame.
        /// </summary>
        protected Rfc2544LatencyMode m_mode;
        /// <summary>
        /// Unit passed to GetValueTyped; only the Unit setter changes it.
        /// </summary>
        protected RfcLatencyResultsUnits m_unit;

        public Rfc2544LatencyGraphBuilder(
            Graph graphControl,
            Rfc2544LatencyPageModel rfc2544LatencyPageModel,
            ExpertModeRfc2544LatencyPageModel expertModeRfc2544LatencyPageModel)
            : base(graphControl)
        {
            m_rfc2544LatencyPageModel = rfc2544LatencyPageModel;
            m_expertModeRfc2544LatencyPageModel = expertModeRfc2544LatencyPageModel;
        }
        /// <summary>
        /// Unlike the three-argument constructor, this one also hooks both ModelChanged events and
        /// resets the graph settings straight away.
        /// </summary>
        public Rfc2544LatencyGraphBuilder(
            Graph graphControl,
            Rfc2544LatencyPageModel rfc2544LatencyPageModel,
            ExpertModeRfc2544LatencyPageModel expertModeRfc2544LatencyPageModel, 
            bool reportStatus)
            : base(graphControl)
        {
            m_rfc2544LatencyPageModel = rfc2544LatencyPageModel;
            m_expertModeRfc2544LatencyPageModel = expertModeRfc2544LatencyPageModel;
            m_reportStatus = reportStatus;
            m_rfc2544LatencyPageModel.ModelChanged +=new EventHandler(m_rfcStatistic_NotifyObjectChanged);            
            m_expertModeRfc2544LatencyPageModel.ModelChanged += new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            resetGraphSettingsFromCreatingThread();
        }

        /// <summary>
        /// Removing a newly created delegate works because delegate removal matches on target and
        /// method. Each Release call pairs with the Request made in SetPageModel.
        /// </summary>
        public override void Dispose()
        {
            m_rfc2544LatencyPageModel.ModelChanged -= new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            m_rfc2544LatencyPageModel.Release();
            m_expertModeRfc2544LatencyPageModel.ModelChanged -= new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            m_expertModeRfc2544LatencyPageModel.Release();
            base.Dispose();
        }

        public override void SetPageModel()
        {
            m_rfc2544LatencyPageModel.Request();
            m_expertModeRfc2544LatencyPageModel.Request();
            m_rfc2544LatencyPageModel.ModelChanged += new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            m_expertModeRfc2544LatencyPageModel.ModelChanged += new EventHandler(m_rfcStatistic_NotifyObjectChanged);
            resetGraphSettingsFromCreatingThread();
        }

        /// <summary>
        /// The output lists must start empty. Each pass appends an entry and then writes at index
        /// iFrame, so the write lands on the appended entry only when both lists began empty.
        /// </summary>
        protected override void GetPoints(ArrayList frameSizesOutput, ArrayList frameValuesOutput, Rfc2544FlowDirection flowDirection)
        {
            {
                if (frameSizesOutput != null && frameValuesOutput != null)
                {
                    int iNumberOfFrame = m_numberFrames;
                                     
                    for (int iFrame = 0; iFrame < iNumberOfFrame; iFrame++)
                    {
                        // Placeholders keep the two lists aligned: a frame size whose element is
                        // not shown still holds its slot, with a blank label and
                        // Graph.HiddenPointYValue.
                        frameSizesOutput.Add(" ");
                        frameValuesOutput.Add(Graph.HiddenPointYValue);
					
                        IValueModelElement<int> frameSize = m_rfc2544LatencyPageModel.GetFrameSizeModelElementTyped((Rfc2544UserFrameSize)iFrame);    
                        DisplayState frameDisplayState = frameSize.DisplayState;

                        m_mode = m_expertModeRfc2544LatencyPageModel.ModeTyped.Value;                                                 

                        // Only a ReadOnly or Editable frame-size element replaces the blank label
                        // with its configured size; any other display state leaves the label
                        // blank.
                        if (frameDisplayState.Equals(DisplayState.ReadOnly)
                            || frameDisplayState.Equals(DisplayState.Editable))
                        {
                            frameSizesOutput[iFrame] = frameSize.Value;
                        }

                        IRFC2544LatencyResultsModelElement latencyModelElement = null;

                        // Only Average yields a result element; a value not listed here leaves the
                        // element null, so the point keeps its hidden value.
                        switch (DisplayedResults)
                        {
                            case RfcDisplayedResults.Minimum:                               
                                throw new NotImplementedException();                                

                            case RfcDisplayedResults.Maximum:
                                throw new NotImplementedException();

                            case RfcDisplayedResults.Current:
                                throw new NotImplementedException();

                            case RfcDisplayedResults.Average:
                                latencyModelElement = m_rfc2544LatencyPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)iFrame);
                                break;
                        }
                        if (latencyModelElement != null)
                        {
                            DisplayState displayState = latencyModelElement.DisplayState;

                            if (displayState.Equals(DisplayState.ReadOnly)
                                || displayState.Equals(DisplayState.Editable))
                            {
                                // The value is converted with the current mode and unit. Labels
                                // and values are gated separately, so a frame can show a value
                                // under a blank label.
                                frameValuesOutput[iFrame] = latencyModelElement.GetValueTyped(m_mode, m_unit);
                            }
                        }
                    }
                }
            }
        }

        public override int ModeOrLayer
        {
            set
            {
                // The int is cast with no range check, so a number outside the enum is stored as
                // it is.
                m_mode = (Rfc2544LatencyMode)value;
            }
        }

        public override int Unit
        {
            set
            {
                m_unit = (RfcLatencyResultsUnits)value;
            }
        }
    }
}
