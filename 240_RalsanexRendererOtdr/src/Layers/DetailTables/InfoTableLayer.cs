/*
 * Shows a three-row summary for one selected OTDR event: a title across the top and three caption
 * and value pairs below it. The label layout is built once in the constructor, and SetEvent later
 * only changes texts and measure states. SetEvent routes a physical event or a fiber section to
 * its own setter. That setter writes the title and captions, collects that event's DetailData from
 * the matching array by reference, and fills the values. Afterwards every label canvas is reset
 * and the table is re-rendered.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

using Ralsanex.Otdr;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Otdr.Extensions;
using Ralsanex.Renderer.Otdr.Interfaces;
using Ralsanex.Renderer.Otdr.Models;

namespace Ralsanex.Renderer.Otdr.Layers.DetailTables
{
    public class InfoTableLayer : TableLayout
    {
        private LabelLayer titleLabelLayer;
        /// <summary>
        /// Captions sit in fixed cells: index 0 at row 1 column 0, index 1 at row 2 column 0, and
        /// index 2 at row 2 column 2.
        /// </summary>
        private List<LabelLayer> measureLabelLayers;
        /// <summary>
        /// Values sit next to their captions: index 0 at row 1 spanning columns 1 to 3, index 1 at
        /// row 2 column 1, and index 2 at row 2 column 3.
        /// </summary>
        private List<MeasureStateLabelLayer> measureValueLabelLayers;
        /// <summary>
        /// GetDetailData needs both arrays; if either is null, no values are shown for any event.
        /// </summary>
        private readonly DetailData[,] eventDetailsData;
        private readonly DetailData[,] fiberSectionDetailsData;
        private readonly String titleLabelFontFamily;
        private readonly Single titleLabelFontSize;
        private readonly FontStyle titleLabelFontStyle;

        public InfoTableLayer(IOtdrRenderer otdrRenderer, DetailData[,] eventDetailsData, DetailData[,] fiberSectionDetailsData, String titleLabelFontFamily, Single titleLabelFontSize, FontStyle titleLabelFontStyle) : base(otdrRenderer)
        {
            this.eventDetailsData = eventDetailsData;
            this.fiberSectionDetailsData = fiberSectionDetailsData;
            this.titleLabelFontFamily = titleLabelFontFamily;
            this.titleLabelFontSize = titleLabelFontSize;
            this.titleLabelFontStyle = titleLabelFontStyle;
            CreateTable();
        }

        public void SetEvent(Event otdrEvent, String eventPositionText)
        {
            if(otdrEvent == null)
            {
                return;
            }

            // This is an exact type comparison: an instance of a type derived from PhysicalEvent
            // or FiberSection matches neither branch, so its texts stay as they were but are still
            // re-rendered.
            if(otdrEvent.GetType() == typeof(PhysicalEvent))
            {
                SetPhysicalEvent(otdrEvent as PhysicalEvent, eventPositionText);
            }
            else if(otdrEvent.GetType() == typeof(FiberSection))
            {
                SetFiberSection(otdrEvent as FiberSection);
            }

            // Each label's canvas is reset before the table renders, so the labels draw from their
            // current text.
            foreach(LabelLayer labelLayer in Layers.OfType<LabelLayer>())
            {
                labelLayer.ResetCanvas();
            }

            Render(true);
        }
        
        private String GetEventTitle(PhysicalEvent physicalEvent, String physicalEventNumber)
        {
            if(physicalEvent == null)
            {
                return null;
            }
            
            String title = null;
            // The launch-level problem flag is masked out before the tests below.
            EventStatus status = physicalEvent.Status & ~EventStatus.HasLaunchLevelProblem;

            // Titles are chosen by priority: coupler port first, then merged events (any
            // sub-events), then first event, then the event type. For reflective events, an echo
            // wins over a possible echo.
            if((status & EventStatus.CouplerPort) == EventStatus.CouplerPort)
            {
                title = Ralsanex.Otdr.Globalization.Properties.Resources.COUPLER;
            }
            else if(physicalEvent.SubEvents.Count > 0)
            {
                title = Ralsanex.Otdr.Globalization.Properties.Resources.MERGE_EVENTS;
            }
            else if((status & EventStatus.IsFirstEvent) == EventStatus.IsFirstEvent)
            {
                title = Ralsanex.Otdr.Globalization.Properties.Resources.FIRST_CONNECTOR;
            }
            else
            {
                switch(physicalEvent.Type)
                {
                    case EventType.ReflectiveEvent: { if((status & EventStatus.Echo) == EventStatus.Echo) { title = Ralsanex.Otdr.Globalization.Properties.Resources.ECHO; } else if((status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho) { title = Ralsanex.Otdr.Globalization.Properties.Resources.POSSIBLE_ECHO_SUBTITLE; } else { title = Ralsanex.Otdr.Globalization.Properties.Resources.REFLECTIVE_EVENT; } } break;
                    case EventType.NegativeSplice: { title = Ralsanex.Otdr.Globalization.Properties.Resources.NON_REFLECTIVE_EVENT; } break;
                    case EventType.PositiveSplice: { title = Ralsanex.Otdr.Globalization.Properties.Resources.POSITIVE_EVENT; } break;
                    case EventType.EndOfAnalysis: { title = Ralsanex.Otdr.Globalization.Properties.Resources.END_OF_ANALYSIS; } break;
                    case EventType.ContinuousFiber: { title = Ralsanex.Otdr.Globalization.Properties.Resources.CONTINUOUS_FIBER_SUBTITLE; } break;
                    // An event type without a title returns null, even when a number is given.
                    default: return null;
                }
            }

            // With number "3", the result is "3. " followed by the title text; a null or empty
            // number leaves the title alone.
            if(!String.IsNullOrEmpty(physicalEventNumber))
            {
                return String.Format("{0}. {1}", physicalEventNumber, title);
            }

            return title;
        }

        private void SetPhysicalEvent(PhysicalEvent physicalEvent, String physicalEventNumber)
        {
            if(physicalEvent == null)
            {
                return;
            }

            // Title
            titleLabelLayer.Text = GetEventTitle(physicalEvent, physicalEventNumber);

            // Measures
            measureLabelLayers[0].Text = String.Format("{0} ", Ralsanex.Otdr.Globalization.Properties.Resources.POSITION_COLON_ABB_6);
            measureLabelLayers[1].Text = String.Format("{0} ", Ralsanex.Otdr.Globalization.Properties.Resources.REFLECTANCE_COLON_ABB_6);
            measureLabelLayers[2].Text = String.Format("{0} ", Ralsanex.Otdr.Globalization.Properties.Resources.LOSS_COLON_ABB_6);

            // Measure values
            List<DetailData> details = GetDetailData(physicalEvent);

            // The captions were already replaced above, so without details the values are cleared;
            // otherwise the values of the previously shown event would stay.
            if(details == null || details.Count == 0)
            {
                foreach(MeasureStateLabelLayer valueLabelLayer in measureValueLabelLayers)
                {
                    valueLabelLayer.Text = String.Empty;
                }

                return;
            }

            // Expects at least three entries, in the order GetDetailData collects them, for
            // position, reflectance and loss. Position sets only text, while reflectance and loss
            // also pass their measure state for display.
            measureValueLabelLayers[0].Text = details[0].FormattedValueWithUnit;
            measureValueLabelLayers[1].Text = details[1].FormattedValueWithUnit;
            measureValueLabelLayers[1].MeasureState = details[1].State;
            measureValueLabelLayers[2].Text = details[2].FormattedValueWithUnit;
            measureValueLabelLayers[2].MeasureState = details[2].State;
        }

        /// <summary>
        /// Fills length, attenuation and loss into the same cells the physical-event path uses.
        /// </summary>
        private void SetFiberSection(FiberSection fiberSection)
        {
            if(fiberSection == null)
            {
                return;
            }

            // Title
            titleLabelLayer.Text = Ralsanex.Otdr.Globalization.Properties.Resources.FIBER_SECTION_SUBTITLE;

            // Measures
            measureLabelLayers[0].Text = String.Format("{0} ", Ralsanex.Otdr.Globalization.Properties.Resources.LENGTH_COLON_ABB_7);
            measureLabelLayers[1].Text = String.Format("{0} ", Ralsanex.Otdr.Globalization.Properties.Resources.ATTENUATION_COLON_ABB_6);
            measureLabelLayers[2].Text = String.Format("{0} ", Ralsanex.Otdr.Globalization.Properties.Resources.LOSS_COLON_ABB_6);

            // Measure values
            List<DetailData> details = GetDetailData(fiberSection);

            if(details == null || details.Count == 0)
            {
                foreach(MeasureStateLabelLayer valueLabelLayer in measureValueLabelLayers)
                {
                    valueLabelLayer.Text = String.Empty;
                }

                return;
            }

            // Same three-value assumption as for physical events. The captions have already been
            // replaced even when no details are found, so the values are cleared in that case.
            measureValueLabelLayers[0].Text = details[0].FormattedValueWithUnit;
            measureValueLabelLayers[1].Text = details[1].FormattedValueWithUnit;
            measureValueLabelLayers[1].MeasureState = details[1].State;
            measureValueLabelLayers[2].Text = details[2].FormattedValueWithUnit;
            measureValueLabelLayers[2].MeasureState = details[2].State;
        }

        private IOtdrRenderer OtdrRenderer
        {
            get { return Renderer as IOtdrRenderer; }
        }

        private void CreateTable()
        {
            // Four columns: auto, 77 scaled units, 44 scaled units, auto. The title spans all four
            // in row 0, and all three rows are 18 scaled units high.
            ColumnCount = 4;
            ColumnStyles.Add(0, new TableLayoutColumnStyle(LayoutSizeMode.Auto, 0));
            ColumnStyles.Add(1, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(77)));
            ColumnStyles.Add(2, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(44)));
            ColumnStyles.Add(3, new TableLayoutColumnStyle(LayoutSizeMode.Auto, 0));

            RowCount = 3;

            for(Int32 i = 0; i < RowCount; ++i)
            {
                RowStyles.Add(i, new TableLayoutRowStyle(LayoutSizeMode.Fixed, Renderer.ScaleY(18)));
            }

            FontStyle fontStyle = titleLabelFontStyle;

            // With a Chinese UI culture, the title font style is forced to Regular whatever style
            // was passed in.
            if(String.CompareOrdinal(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, "zh") == 0)
            {
                fontStyle = FontStyle.Regular;
            }

            titleLabelLayer = new LabelLayer(OtdrRenderer.LabelRenderer) { FontFamily = titleLabelFontFamily, FontSize = titleLabelFontSize, FontStyle = fontStyle };
            // The arguments are row, column, row span and column span, so the title covers the
            // whole first row.
            titleLabelLayer.LayoutParameters.Add(new TableLayoutParameters(0, 0, 1, 4));

            measureLabelLayers = new List<LabelLayer>() { new LabelLayer(OtdrRenderer.LabelRenderer), new LabelLayer(OtdrRenderer.LabelRenderer), new LabelLayer(OtdrRenderer.LabelRenderer) };
            measureLabelLayers[0].LayoutParameters.Add(new TableLayoutParameters(1, 0, 1, 1));
            measureLabelLayers[1].LayoutParameters.Add(new TableLayoutParameters(2, 0, 1, 1));
            measureLabelLayers[2].LayoutParameters.Add(new TableLayoutParameters(2, 2, 1, 1));

            measureValueLabelLayers = new List<MeasureStateLabelLayer>() { new MeasureStateLabelLayer(OtdrRenderer.LabelRenderer), new MeasureStateLabelLayer(OtdrRenderer.LabelRenderer), new MeasureStateLabelLayer(OtdrRenderer.LabelRenderer) };
            measureValueLabelLayers[0].LayoutParameters.Add(new TableLayoutParameters(1, 1, 1, 3));
            measureValueLabelLayers[1].LayoutParameters.Add(new TableLayoutParameters(2, 1, 1, 1));
            measureValueLabelLayers[2].LayoutParameters.Add(new TableLayoutParameters(2, 3, 1, 1));

            Layers.Add(titleLabelLayer);

            foreach(LabelLayer labelLayer in measureLabelLayers)
            {
                Layers.Add(labelLayer);
            }

            foreach(MeasureStateLabelLayer labelLayer in measureValueLabelLayers)
            {
                Layers.Add(labelLayer);
            }
        }

        private List<DetailData> GetDetailData(Event otdrEvent)
        {
            // Returns null when either array is missing, even though only one of them is searched.
            if(otdrEvent == null || eventDetailsData == null || fiberSectionDetailsData == null)
            {
                return null;
            }
            
            // Capacity 3 matches the three value cells that the setters fill.
            List<DetailData> detailsForThisEvent = new List<DetailData>(3);
            DetailData[,] eventTables = null;
            
            if(otdrEvent.GetType() == typeof(PhysicalEvent))
            {
                eventTables = eventDetailsData;
            }
            else if(otdrEvent.GetType() == typeof(FiberSection))
            {
                eventTables = fiberSectionDetailsData;
            }
            
            // An event that is neither exact type has no table and yields null.
            if(eventTables == null)
            {
                return null;
            }
            
            // Iterating a two-dimensional array visits every cell with the last index changing
            // fastest, so matches come in [0,0], [0,1], ... order. Comparing as object checks
            // reference identity and ignores any == overload on the event types.
            foreach(DetailData details in eventTables)
            {
                if(details != null && (object)details.OtdrEvent == (object)otdrEvent)
                {
                    detailsForThisEvent.Add(details);
                }
            }

            return detailsForThisEvent;
        }
    }
}
