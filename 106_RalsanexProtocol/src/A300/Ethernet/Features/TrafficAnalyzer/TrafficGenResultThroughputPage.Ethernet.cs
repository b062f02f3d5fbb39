/*
 * Shows throughput results for a main traffic stream and, when the module reports multiple
 * streams, one list row per extra stream, together with totals, min/max thresholds and pass/fail
 * verdicts. OnInitializeView first gets and requests the page model, reads the capabilities and
 * builds the list rows, then fills every control. After that, the model's ModelChanged event
 * drives refreshes of the result table, verdicts and totals. The display unit (percent, Mbps or
 * Gbps) and the port speed are kept in fields that every formatting path reads, and
 * UpdateTextControls sets them before the first fill. Dispose releases the page model that was
 * requested.
 */
using Ralsanex.Selnerix.Windows.Controls;
namespace Ralsanex.Protocol.A300.Ethernet.Features.TrafficAnalyzer
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Automation;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Product86x.Instrument.ProductManager;
    using Ralsanex.Protocol.Design.DataExtractor;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Presentation.Ethernet;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Services.UI;
    using Ralsanex.Protocol.Services.UI.Controls;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.TrafficAnalyzer.Presentation;

    /// <summary>
    /// Class definition for TrafficGenResultThroughputPage.
    /// This class serves as the code-behind for a .NET user control.
    /// </summary>
    [ToolboxItem(false)]
    public class TrafficGenResultThroughputPage : ProtocolPage
    {
        #region construction

        /// <summary>
        /// Builds only the designer controls; the page model, the list rows and the input managers
        /// are set up later in OnInitializeView.
        /// </summary>
        public TrafficGenResultThroughputPage()
        {
            InitializeComponent();
        }

        #region fields
        /// <summary>
        /// Format a double in a format like "123.456"
        /// </summary>
        private readonly DoubleFormatter m_doubleFormatter = new DoubleFormatter(c_DoubleFormatterDecimals, true);
        #endregion

        #endregion construction

        #region overrides

        /// <summary>
        /// Registers the RX rate header and both pass/fail indicators for automation before the
        /// base class registers its own controls.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_lblRXRate);
            RegisterControl(m_passFailCurrent);
            RegisterControl(m_passFailAverage);

            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Invalidate followed by Update forces a synchronous repaint before the page starts
        /// listening for model changes.
        /// </summary>
        protected override void RegisterForEvents()
        {
            Invalidate();
            Update();
            m_trafficGenThroughputPageModel.ModelChanged += new System.EventHandler(m_trafficGenThroughputPageModel_ModelChanged);
        }

        /// <summary>
        /// Removal works with a freshly built delegate because delegates compare equal by target
        /// and method, so this matches the handler added in RegisterForEvents.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            m_trafficGenThroughputPageModel.ModelChanged -= new System.EventHandler(m_trafficGenThroughputPageModel_ModelChanged);
        }

        /// <summary>
        /// Refreshes the result rows and verdicts, then the totals. It does not re-read the rate
        /// unit or port speed, so both keep the values from the last UpdateTextControls call.
        /// </summary>
        private void m_trafficGenThroughputPageModel_ModelChanged(object sender, EventArgs e)
        {
            updateTrafficGenThroughputControls();
            setTotalRxTxControls();
        }

        private void updateTrafficGenThroughputControls()
        {
            setTrafficGenThroughputControls();
        }

        /// <summary>
        /// DISPLAYSTATE is the column key read from each result table row; PENDING is shown in all
        /// four result cells of a row whose state is Unapplicable.
        /// </summary>
        private const string DISPLAYSTATE = "DisplayState";
        private const string PENDING = "--";

        private void updatePortSpeed()
        {
            // Casts the provider's speed to the Ethernet PortSpeed enum; m_speed is then passed to
            // every threshold, TX rate and total formatting call.
            m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
        }

        private void UpdateDependentControls()
        {
            setTrafficGenConfigControls();
        }

        /// <summary>
        /// Fills both threshold boxes and the TX rate cell of each list row, converted to the
        /// current speed and unit. Row 0 is the main stream; rows 1 to NumberOfStream match the
        /// stream identifiers cast from the loop index, in the same order InitializeListView added
        /// them.
        /// </summary>
        private void setTrafficGenConfigControls()
        {
            m_tbThresoldsMax.DisplayState = m_trafficGenThroughputPageModel.ThresholdMax.DisplayState;
            m_tbThresoldsMax.Text = m_trafficGenThroughputPageModel.ThresholdMax.GetValue(m_speed, m_currentRateUnit);
            m_tbThresoldsMin.DisplayState = m_trafficGenThroughputPageModel.ThresholdMin.DisplayState;
            m_tbThresoldsMin.Text = m_trafficGenThroughputPageModel.ThresholdMin.GetValue(m_speed, m_currentRateUnit);

            // In each row, sub-items 0 to 4 line up with the TX rate, Current, Average, Minimum
            // and Maximum columns that follow the stream name column.
            m_listViewHelper.SetTransmitRate(m_trafficGenThroughputPageModel.TransmitRateMainStream, m_dataGridThroughputResult.Items[0].SubItems[0], m_speed, m_currentRateUnit);

            // Stream rows exist only when background streams are supported, so without this check
            // Items[i] would index past the single main row.
            if (m_isBackgroundStreamSupported)
            {
                for (int i = 1; i <= m_trafficGenThroughputPageModel.InterfaceLoader.NumberOfStream; i++)
                {
                    m_listViewHelper.SetTransmitRate(m_trafficGenThroughputPageModel.GetTransmitRateModelElement((ETrafficStreamIdentifier)i), m_dataGridThroughputResult.Items[i].SubItems[0], m_speed, m_currentRateUnit);
                }
            }

        }

        /// <summary>
        /// Fills the total TX and total current RX fields. The RX field takes its display state
        /// from the percent element whatever unit is shown.
        /// </summary>
        private void setTotalRxTxControls()
        {
            m_tbTotalTXRate.DisplayState = m_trafficGenThroughputPageModel.TotalTxRate.DisplayState;
            m_tbTotalTXRate.Text = m_trafficGenThroughputPageModel.TotalTxRate.GetValue(m_speed, m_currentRateUnit);

            m_tbTotalCurrent.DisplayState = m_trafficGenThroughputPageModel.TotalRXRatePercent.DisplayState;

            switch (m_currentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    {
                        m_tbTotalCurrent.Text = m_trafficGenThroughputPageModel.TotalRXRatePercent.Value;
                        break;
                    }
                case SuiConversion.BandwidthRateUnit.Mbps:
                    {
                        m_tbTotalCurrent.Text = m_trafficGenThroughputPageModel.TotalRXRateMbps.Value;
                        break;
                    }
                case SuiConversion.BandwidthRateUnit.Gbps:
                    {
                        m_tbTotalCurrent.Text = GetValueByUnit(Convert.ToDouble(m_trafficGenThroughputPageModel.TotalRXRateMbps.Value), m_speed, SuiConversion.BandwidthRateUnit.Gbps);
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills the four result columns from the bps table, converting each value to m_rfcUnit.
        /// The caller must set that field before calling.
        /// </summary>
        private void UpdateTrafficGenThroughputControls(ReadOnlyCollection<Ralsanex.Protocol.Design.Presentation.TableRowDoubleModelelement> rows)
        {
            int numRows = rows.Count;

            // Without background streams, the table still carries the per-stream rows at its end,
            // so they are dropped. For example, 8 rows with NumberOfStream 7 leaves 1 row, the
            // main stream, which is the only list row built. If the table has fewer rows than
            // that, the count goes negative and the loop does nothing.
            if(!m_isBackgroundStreamSupported && rows.Count > 0)
            {
                numRows = rows.Count - m_trafficGenThroughputPageModel.InterfaceLoader.NumberOfStream;
            }

            for (int i = 0; i < numRows; i++)
            {
                // Rows whose state is neither Unapplicable nor Editable keep their previous text.
                if (System.Convert.ToInt64(rows[i][DISPLAYSTATE]) == (long)DisplayState.Unapplicable)
                {
                    m_dataGridThroughputResult.Items[i].SubItems[1].Text = PENDING;
                    m_dataGridThroughputResult.Items[i].SubItems[2].Text = PENDING;
                    m_dataGridThroughputResult.Items[i].SubItems[3].Text = PENDING;
                    m_dataGridThroughputResult.Items[i].SubItems[4].Text = PENDING;
                }
                else if (System.Convert.ToInt64(rows[i][DISPLAYSTATE]) == (long)DisplayState.Editable)
                {
                    m_dataGridThroughputResult.Items[i].SubItems[1].Text = m_doubleFormatter.GetString(SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(rows[i]["Current"], m_rfcUnit));
                    m_dataGridThroughputResult.Items[i].SubItems[2].Text = m_doubleFormatter.GetString(SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(rows[i]["Average"], m_rfcUnit));
                    m_dataGridThroughputResult.Items[i].SubItems[3].Text = m_doubleFormatter.GetString(SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(rows[i]["Minimum"], m_rfcUnit));
                    m_dataGridThroughputResult.Items[i].SubItems[4].Text = m_doubleFormatter.GetString(SuiConversionEthernet.ConvertThroughputResultFromBpsToOtherUnit(rows[i]["Maximum"], m_rfcUnit));
                }
            }
        }

        /// <summary>
        /// Formats a rate for one unit. Percent and fps use three decimals. Mbps expects bits per
        /// second and divides by 1,000,000. On 10M, 100M and 1G ports it shows up to three
        /// decimals, so 1,234,567,000 becomes 1234.567; faster speeds show no decimals. Gbps
        /// expects Mbps input and divides by 1000. Any other unit falls back to the plain ToString
        /// of the value.
        /// </summary>
        private static string GetValueByUnit(double rate, SuiConversionEthernet.PortSpeed speed, SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            DoubleFormatter doubleFormatterD1 = new DoubleFormatter();
            DoubleFormatter doubleFormatterD3 = new DoubleFormatter(c_DoubleFormatterDecimals, true);

            switch (bandwidthRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                    return doubleFormatterD3.GetString(rate);
                case SuiConversion.BandwidthRateUnit.fps:
                    return doubleFormatterD3.GetString(rate);
                case SuiConversion.BandwidthRateUnit.Mbps:
                    switch (speed)
                    {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                            doubleFormatterD1.MaxDisplayDecimal = c_DoubleFormatterDecimals;
                            break;
                        default:
                            doubleFormatterD1.MaxDisplayDecimal = 0;
                            break;
                    }
                    return doubleFormatterD1.GetString(rate / 1000000);
                case SuiConversion.BandwidthRateUnit.Gbps:
                    doubleFormatterD1.MaxDisplayDecimal = c_DoubleFormatterDecimals;
                    return doubleFormatterD1.GetString(rate / 1000);
                default:
                    return rate.ToString();
            }
        }
        /// <summary>
        /// Picks the result table by unit. The percent table is formatted directly. Mbps and Gbps
        /// both read the bps table, set m_rfcUnit and hand it to
        /// UpdateTrafficGenThroughputControls. Any other unit leaves the table untouched, but the
        /// verdicts below are still refreshed.
        /// </summary>
        private void setTrafficGenThroughputControls()
        {
            ReadOnlyCollection<Ralsanex.Protocol.Design.Presentation.TableRowDoubleModelelement> tableRows;
            switch (m_currentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Percent:
                {
                    tableRows = m_trafficGenThroughputPageModel.ResultsTablePercent.Rows;
                    int numRowsInPercent = tableRows.Count;
                    // Drops the trailing per-stream rows when background streams are off, the same
                    // way UpdateTrafficGenThroughputControls does, so the loop never indexes a
                    // list row that was not built.
                    if(!m_isBackgroundStreamSupported && tableRows.Count > 0)
                    {
                        numRowsInPercent = tableRows.Count - m_trafficGenThroughputPageModel.InterfaceLoader.NumberOfStream;
                    }
                    for (int i = 0; i < numRowsInPercent; i++)
                    {
                        if(System.Convert.ToInt64(tableRows[i][DISPLAYSTATE]) == (long)DisplayState.Unapplicable)
                        {
                            m_dataGridThroughputResult.Items[i].SubItems[1].Text = PENDING;
                            m_dataGridThroughputResult.Items[i].SubItems[2].Text = PENDING;
                            m_dataGridThroughputResult.Items[i].SubItems[3].Text = PENDING;
                            m_dataGridThroughputResult.Items[i].SubItems[4].Text = PENDING;
                        }
                        else if (System.Convert.ToInt64(tableRows[i][DISPLAYSTATE]) == (long)DisplayState.Editable)
                        {
                            m_dataGridThroughputResult.Items[i].SubItems[1].Text = m_doubleFormatter.GetString(tableRows[i]["Current"]);
                            m_dataGridThroughputResult.Items[i].SubItems[2].Text = m_doubleFormatter.GetString(tableRows[i]["Average"]);
                            m_dataGridThroughputResult.Items[i].SubItems[3].Text = m_doubleFormatter.GetString(tableRows[i]["Minimum"]);
                            m_dataGridThroughputResult.Items[i].SubItems[4].Text = m_doubleFormatter.GetString(tableRows[i]["Maximum"]);
                        }
                    }
                    break;
                }
                case SuiConversion.BandwidthRateUnit.Mbps:
                {
                    tableRows = m_trafficGenThroughputPageModel.ResultsTableBps.Rows;
                    // m_rfcUnit is assigned before the call because
                    // UpdateTrafficGenThroughputControls reads the field rather than taking the
                    // unit as a parameter.
                    m_rfcUnit = SuiConversionEthernet.RfcUnits.Mbps;
                    UpdateTrafficGenThroughputControls(tableRows);
                    break;
                }
                case SuiConversion.BandwidthRateUnit.Gbps:
                {
                    tableRows = m_trafficGenThroughputPageModel.ResultsTableBps.Rows;
                    m_rfcUnit = SuiConversionEthernet.RfcUnits.Gbps;
                    UpdateTrafficGenThroughputControls(tableRows);
                    break;
                }
            }

            // Traffic results page Pass/fail indicators
            m_currentMainStreamVerdict = m_trafficGenThroughputPageModel.CurrentMainStreamVerdictTyped;
            // The verdict elements are kept in fields; both indicators then take their display
            // state and converted status from them.
            m_averageMainStreamVerdict = m_trafficGenThroughputPageModel.AverageMainStreamVerdictTyped;
            m_passFailCurrent.DisplayState = m_currentMainStreamVerdict.DisplayState;
            // Converts the model's ResultStatus into the indicator status enum.
            m_passFailCurrent.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_currentMainStreamVerdict.Value);
            m_passFailAverage.DisplayState = m_averageMainStreamVerdict.DisplayState;
            m_passFailAverage.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_averageMainStreamVerdict.Value);
        }
        #endregion //overrides

        #region methods

        /// <summary>
        /// Sets the localized header texts; the TX and RX headers and the threshold label include
        /// the current unit name.
        /// </summary>
        protected override void LoadStrings()
        {
            // Traffic generator results strings
            setTransmitRateUnitLabel();

            m_lblAverage.Text = m_trafficGenThroughputPageModel.StringLoader.Average;
            m_lblCurrent.Text = m_trafficGenThroughputPageModel.StringLoader.Current;
            m_lblMaximum.Text = m_trafficGenThroughputPageModel.StringLoader.Maximum;
            m_lblMinimum.Text = m_trafficGenThroughputPageModel.StringLoader.Minimum;
            m_gpThroughPut.Text = m_trafficGenThroughputPageModel.StringLoader.Throughput;
            // The leading space pads the stream header, matching the " Total" text set in the
            // designer.
            m_lblStream.Text = " " + m_trafficGenThroughputPageModel.StringLoader.TitleStream;
            m_lblTotal.Text = m_trafficGenThroughputPageModel.StringLoader.Total;
        }

        /// <summary>
        /// Builds "label (unit)" texts from the localized unit name for the current rate unit. The
        /// threshold label is set through the min box's LabelText; the designer links that box to
        /// m_lblThreshold, while the max box has no label.
        /// </summary>
        private void setTransmitRateUnitLabel()
        {
            string bandwidthUnitItem = m_trafficGenThroughputPageModel.StringLoader.GetBandwidthUnitItem(m_currentRateUnit);
            m_lblTXRate.Text = string.Format("{0} ({1})", m_trafficGenThroughputPageModel.TransmitRateMainStream.Label, bandwidthUnitItem);
            m_lblRXRate.Text = string.Format("{0} ({1})", m_trafficGenThroughputPageModel.StringLoader.RXRate, bandwidthUnitItem);
            m_tbThresoldsMin.LabelText = string.Format("{0} ({1})", m_trafficGenThroughputPageModel.StringLoader.ThresholdsMinMax, bandwidthUnitItem);
        }

        /// <summary>
        /// Builds six fixed-width columns: stream, TX rate, Current, Average, Minimum and Maximum.
        /// Their widths add up to 60+98+113+113+103+103 = 590, which fits the list's designed width
        /// of 591.
        /// </summary>
        private void InitializeListView()
        {
            XColumnHeader columnHeaderStream = new XColumnHeader();
            XColumnHeader columnHeaderTxRate = new XColumnHeader();
            XColumnHeader columnHeaderCurrent = new XColumnHeader();
            XColumnHeader columnHeaderAverage = new XColumnHeader();
            XColumnHeader columnHeaderMinimum = new XColumnHeader();
            XColumnHeader columnHeaderMaximum = new XColumnHeader();

            columnHeaderStream.Width = 60;
            columnHeaderTxRate.Width = 98;
            columnHeaderCurrent.Width = 113;
            columnHeaderAverage.Width = 113;
            columnHeaderMinimum.Width = 103;
            columnHeaderMaximum.Width = 103;

            // This is the same color the designer uses for RowsBackColor1 and the other value
            // fields, so the rows blend with the totals below them.
            Color backgroundColor = Color.FromArgb(216, 230, 245);

            m_dataGridThroughputResult.Columns.Add(columnHeaderStream);
            m_dataGridThroughputResult.Columns.Add(columnHeaderTxRate);
            m_dataGridThroughputResult.Columns.Add(columnHeaderCurrent);
            m_dataGridThroughputResult.Columns.Add(columnHeaderAverage);
            m_dataGridThroughputResult.Columns.Add(columnHeaderMinimum);
            m_dataGridThroughputResult.Columns.Add(columnHeaderMaximum);

            m_dataGridThroughputResult.Selectable = false;
            // The row height set here is also used below to shrink the list to one row.
            m_dataGridThroughputResult.ItemHeight = c_ItemHeights;

            // The main stream row is always added first, so it is Items[0] in every update method.
            XListViewItem mainStreamItem = new XListViewItem(m_trafficGenThroughputPageModel.StringLoader.MainStream);
            mainStreamItem.BackColor = backgroundColor;

            mainStreamItem.SubItems.Add(new XListViewSubItem());

            mainStreamItem.SubItems[0].StringAlignment = StringAlignment.Center;
            mainStreamItem.SubItems[0].BackColor = backgroundColor;
            mainStreamItem.SubItems.Add(new XListViewSubItem());

            mainStreamItem.SubItems[1].StringAlignment = StringAlignment.Center;
            mainStreamItem.SubItems[1].BackColor = backgroundColor;
            mainStreamItem.SubItems.Add(new XListViewSubItem());

            mainStreamItem.SubItems[2].StringAlignment = StringAlignment.Center;
            mainStreamItem.SubItems[2].BackColor = backgroundColor;
            mainStreamItem.SubItems.Add(new XListViewSubItem());

            mainStreamItem.SubItems[3].StringAlignment = StringAlignment.Center;
            mainStreamItem.SubItems[3].BackColor = backgroundColor;
            mainStreamItem.SubItems.Add(new XListViewSubItem());

            mainStreamItem.SubItems[4].StringAlignment = StringAlignment.Center;
            mainStreamItem.SubItems[4].BackColor = backgroundColor;

            m_dataGridThroughputResult.Items.Add(mainStreamItem);

            // Without braces the else pairs with this if. With background streams, one row per
            // stream identifier 1 to NumberOfStream is added; otherwise the list height shrinks to
            // one row of 22 pixels, so only the main row area shows.
            if (m_isBackgroundStreamSupported)
                for (int i = 1; i <= m_trafficGenThroughputPageModel.InterfaceLoader.NumberOfStream; i++)
                {
                    XListViewItem item = new XListViewItem(m_trafficGenThroughputPageModel.StringLoader.GetStream((ETrafficStreamIdentifier)i));
                    item.BackColor = backgroundColor;

                    item.SubItems.Add(new XListViewSubItem());
                    item.SubItems[0].StringAlignment = StringAlignment.Center;
                    item.SubItems[0].BackColor = backgroundColor;

                    item.SubItems.Add(new XListViewSubItem());
                    item.SubItems[1].StringAlignment = StringAlignment.Center;
                    item.SubItems[1].BackColor = backgroundColor;

                    item.SubItems.Add(new XListViewSubItem());
                    item.SubItems[2].StringAlignment = StringAlignment.Center;
                    item.SubItems[2].BackColor = backgroundColor;

                    item.SubItems.Add(new XListViewSubItem());
                    item.SubItems[3].StringAlignment = StringAlignment.Center;
                    item.SubItems[3].BackColor = backgroundColor;

                    item.SubItems.Add(new XListViewSubItem());
                    item.SubItems[4].StringAlignment = StringAlignment.Center;
                    item.SubItems[4].BackColor = backgroundColor;

                    m_dataGridThroughputResult.Items.Add(item);
                }
            else
                m_dataGridThroughputResult.Height = m_dataGridThroughputResult.ItemHeight;
        }

        private void GetPageModels()
        {
            // Gets the throughput page model of this type with instance ID 1. The cast throws
            // InvalidCastException if the provider returns a different type.
            m_trafficGenThroughputPageModel = (TrafficGenThroughputPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TrafficGenThroughputPageModel), 1));
        }

        private void RequestPageModels()
        {
            // The request made here is paired with the Release call in Dispose.
            m_trafficGenThroughputPageModel.Request();
        }

        /// <summary>
        /// Only when a scenario provider exists are the unit, port speed, thresholds and TX rates
        /// refreshed. The result table and totals are refreshed in every case, using whatever unit
        /// and speed the fields already hold.
        /// </summary>
        private void UpdateTextControls()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                m_currentRateUnit = m_scenarioUIElementsProvider.CurrentRateUnit;
                updatePortSpeed();
                UpdateDependentControls();
            }
            updateTrafficGenThroughputControls();
            setTotalRxTxControls();
        }

        /// <summary>
        /// Gives both threshold boxes a float keyboard with a three-decimal mask and bounds
        /// computed for the current speed and unit. In this code it runs only from
        /// OnInitializeView, so the bounds reflect the values at that point.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            VirtualKeyboardFactory VirtualKeyboardFactory = new VirtualKeyboardFactory();

            m_tbThresoldsMin.TextInputManager = VirtualKeyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask3Decimal,
                                                                                                  m_trafficGenThroughputPageModel.ThresholdMin.GetValueMin(m_speed, m_currentRateUnit),
                                                                                                  m_trafficGenThroughputPageModel.ThresholdMin.GetValueMax(m_speed, m_currentRateUnit),
                                                                                                  m_trafficGenThroughputPageModel.StringLoader.ThroughputMin,
                                                                                                  ValidateThresholdMin);
            m_tbThresoldsMax.TextInputManager = VirtualKeyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask3Decimal,
                                                                                                  m_trafficGenThroughputPageModel.ThresholdMax.GetValueMin(m_speed, m_currentRateUnit),
                                                                                                  m_trafficGenThroughputPageModel.ThresholdMax.GetValueMax(m_speed, m_currentRateUnit),
                                                                                                  m_trafficGenThroughputPageModel.StringLoader.ThroughputMax,
                                                                                                  ValidateThresholdMax);
        }

        /// <summary>
        /// Passes the typed text and the current speed and unit to the shared validator against the
        /// min threshold element; the arguments go by ref so the validator can update them.
        /// </summary>
        private void ValidateThresholdMin(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficGenThroughputPageModel.ThresholdMin, ref textInputValidationArgs,
                                                      m_speed, m_currentRateUnit);
        }

        /// <summary>
        /// Same as the min validator, but checks the text against the max threshold element.
        /// </summary>
        private void ValidateThresholdMax(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficGenThroughputPageModel.ThresholdMax, ref textInputValidationArgs,
                                                      m_speed, m_currentRateUnit);
        }

        /// <summary>
        /// The order matters. The model must exist before anything reads it, and the stream flag
        /// must be set before InitializeListView decides how many rows to build. The list helper
        /// must exist before UpdateTextControls uses it. UpdateTextControls must set the speed and
        /// unit before SetVirtualKeyboard computes the input bounds.
        /// </summary>
        protected override void OnInitializeView()
        {
            GetPageModels();
            RequestPageModels();
            m_virtualKbValidator = new VirtualKBValidator(this.ClientExceptionHandler);
            m_scenarioUIElementsProvider = PageModelProvider.GetModelProvider<IFrameAnalyzerScenarioModelProvider>().ScenarioUIElementsProvider;
            ICompatibleAppScenarioPresentationModelProvider capabilityProvider = PageModelProvider.GetModelProvider<ICompatibleAppScenarioPresentationModelProvider>();
            IFrameAnalyzerCapabilities m_frameAnalyzerCapabilities = capabilityProvider.ModuleCapabilities.GetCapabilities<IFrameAnalyzerCapabilities>();
            // Throws when the module reports no frame analyzer capabilities, so the page never
            // runs with an unknown row count.
            Guard.ThrowIfParamNull(m_frameAnalyzerCapabilities, "capabilities");
            m_isBackgroundStreamSupported = m_frameAnalyzerCapabilities.MultipleStreamsEnabled;
            m_listViewHelper = new XListViewHelper();
            InitializeListView();
            base.OnInitializeView();
            UpdateTextControls();
            SetVirtualKeyboard();
        }

        #endregion

        #region private properties

        /// <summary>
        /// Builds the globalization key from the enum name; for example, Mbps looks up
        /// "Design.Unit.Mbps".
        /// </summary>
        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit));
        }

        /// <summary>
        /// Looks up the string through the globalization service registered in the work context.
        /// Being virtual, subclasses can supply other strings.
        /// </summary>
        public virtual string GetString(string languageID, string key)
        {
            return WorkContext.Services.GetService<IGlobalizationServices>().GetString(languageID, key);
        }

        #endregion

        #region fields
        /// <summary>
        /// Obtained in GetPageModels and requested at initialization; released and set to null in
        /// Dispose.
        /// </summary>
        private TrafficGenThroughputPageModel m_trafficGenThroughputPageModel;

        /// <summary>
        /// Target unit for converting bps results; assigned only in the Mbps and Gbps branches of
        /// setTrafficGenThroughputControls.
        /// </summary>
        private SuiConversionEthernet.RfcUnits m_rfcUnit;
        /// <summary>
        /// Port speed from the scenario provider; it selects the threshold ranges, TX rate
        /// formatting and decimal counts.
        /// </summary>
        private SuiConversionEthernet.PortSpeed m_speed;

        /// <summary>
        /// May be null, in which case UpdateTextControls leaves the unit, speed and dependent
        /// controls unchanged.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        private XListViewHelper m_listViewHelper;

        /// <summary>
        /// Set once from the capabilities; it fixes how many list rows exist and how many table
        /// rows are shown.
        /// </summary>
        private bool m_isBackgroundStreamSupported;

        private VirtualKBValidator m_virtualKbValidator;
        /// <summary>
        /// Last main stream verdicts read from the model; they are used only to drive the two
        /// pass/fail indicators.
        /// </summary>
        private IValueModelElement<ResultStatus> m_currentMainStreamVerdict;
        private IValueModelElement<ResultStatus> m_averageMainStreamVerdict;
        /// <summary>
        /// Unit that chooses the result table, the totals branch and the label text; it is
        /// refreshed only in UpdateTextControls.
        /// </summary>
        private SuiConversion.BandwidthRateUnit m_currentRateUnit;
        #endregion

        #region Generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private A200CompUITextBox m_tbThresoldsMin;
        private A200CompUITextBox m_tbThresoldsMax;
        private A200CompUILabel m_lblThreshold;
        private A200CompUILabel m_lblMaximum;
        private A200CompUILabel m_lblMinimum;
        private A200CompUILabel m_lblAverage;
        private A200CompUILabel m_lblCurrent;
        private A200CompUILabel m_lblRXRate;
        private A200CompUILabel m_lblTXRate;
        private A200CompUIStatsLabel m_tbTotalTXRate;
        private A200CompUIStatsLabel m_tbTotalCurrent;
        private A200CompUIGroupBox m_gpThroughPut;
        private A200CompUILabel m_lblStream;
        private A200CompUILabel m_lblTotal;
        /// <summary>
        /// Holds one row for the main stream plus one per background stream when supported; update
        /// methods index its rows directly by position.
        /// </summary>
        private XSortableDetailedListView m_dataGridThroughputResult;
        private A200CompUIPassFailIndicator m_passFailCurrent;
        private A200CompUIPassFailIndicator m_passFailAverage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Releases the requested page model and clears the field, so a second Dispose does not
            // release it again.
            if (disposing && (m_trafficGenThroughputPageModel != null))
            {
                m_trafficGenThroughputPageModel.Release();
                m_trafficGenThroughputPageModel = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gpThroughPut = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_passFailCurrent = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_passFailAverage = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_dataGridThroughputResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_tbTotalCurrent = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_tbTotalTXRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_lblTotal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblStream = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbThresoldsMin = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbThresoldsMax = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblMaximum = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblMinimum = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblAverage = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCurrent = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRXRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblTXRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpThroughPut.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gpThroughPut
            // 
            this.m_gpThroughPut.AvsRegistrationName = null;
            this.m_gpThroughPut.ControlIDString = "m_gpThroughPut";
            this.m_gpThroughPut.Controls.Add(this.m_passFailCurrent);
            this.m_gpThroughPut.Controls.Add(this.m_passFailAverage);
            this.m_gpThroughPut.Controls.Add(this.m_dataGridThroughputResult);
            this.m_gpThroughPut.Controls.Add(this.m_tbTotalCurrent);
            this.m_gpThroughPut.Controls.Add(this.m_tbTotalTXRate);
            this.m_gpThroughPut.Controls.Add(this.m_lblTotal);
            this.m_gpThroughPut.Controls.Add(this.m_lblStream);
            this.m_gpThroughPut.Controls.Add(this.m_tbThresoldsMin);
            this.m_gpThroughPut.Controls.Add(this.m_tbThresoldsMax);
            this.m_gpThroughPut.Controls.Add(this.m_lblThreshold);
            this.m_gpThroughPut.Controls.Add(this.m_lblMaximum);
            this.m_gpThroughPut.Controls.Add(this.m_lblMinimum);
            this.m_gpThroughPut.Controls.Add(this.m_lblAverage);
            this.m_gpThroughPut.Controls.Add(this.m_lblCurrent);
            this.m_gpThroughPut.Controls.Add(this.m_lblRXRate);
            this.m_gpThroughPut.Controls.Add(this.m_lblTXRate);
            this.m_gpThroughPut.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_gpThroughPut.Location = new System.Drawing.Point(5, 5);
            this.m_gpThroughPut.Name = "m_gpThroughPut";
            this.m_gpThroughPut.Size = new System.Drawing.Size(608, 354);
            this.m_gpThroughPut.TabIndex = 76;
            this.m_gpThroughPut.TabStop = false;
            // 
            // m_passFailCurrent
            // 
            this.m_passFailCurrent.AvsRegistrationName = null;
            this.m_passFailCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_passFailCurrent.ControlIDString = "XPassFailIndicator";
            this.m_passFailCurrent.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_passFailCurrent.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_passFailCurrent.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailCurrent.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailCurrent.ImageVisible = true;
            this.m_passFailCurrent.Location = new System.Drawing.Point(262, 69);
            this.m_passFailCurrent.Name = "m_passFailCurrent";
            this.m_passFailCurrent.Result = false;
            this.m_passFailCurrent.ResultFailText = "";
            this.m_passFailCurrent.ResultNoneText = "";
            this.m_passFailCurrent.ResultPassText = "";
            this.m_passFailCurrent.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailCurrent.Size = new System.Drawing.Size(20, 15);
            this.m_passFailCurrent.TabIndex = 76;
            this.m_passFailCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailCurrent.TextVisible = true;
            // 
            // m_passFailAverage
            // 
            this.m_passFailAverage.AvsRegistrationName = null;
            this.m_passFailAverage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_passFailAverage.ControlIDString = "XPassFailIndicator";
            this.m_passFailAverage.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_passFailAverage.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailAverage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_passFailAverage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailAverage.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailAverage.ImageVisible = true;
            this.m_passFailAverage.Location = new System.Drawing.Point(375, 69);
            this.m_passFailAverage.Name = "m_passFailAverage";
            this.m_passFailAverage.Result = false;
            this.m_passFailAverage.ResultFailText = "";
            this.m_passFailAverage.ResultNoneText = "";
            this.m_passFailAverage.ResultPassText = "";
            this.m_passFailAverage.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailAverage.Size = new System.Drawing.Size(20, 15);
            this.m_passFailAverage.TabIndex = 73;
            this.m_passFailAverage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailAverage.TextVisible = true;
            // 
            // m_dataGridThroughputResult
            // 
            this.m_dataGridThroughputResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dataGridThroughputResult.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_dataGridThroughputResult.AutoAlternateRowsBackColor = true;
            this.m_dataGridThroughputResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.m_dataGridThroughputResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_dataGridThroughputResult.ColumnHeadersHeight = 0;
            this.m_dataGridThroughputResult.DrawEditionArrow = true;
            this.m_dataGridThroughputResult.ItemHeight = 22;
            this.m_dataGridThroughputResult.Location = new System.Drawing.Point(10, 66);
            this.m_dataGridThroughputResult.MultiSelectable = false;
            this.m_dataGridThroughputResult.Name = "m_dataGridThroughputResult";
            this.m_dataGridThroughputResult.RowsBackColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_dataGridThroughputResult.RowsBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_dataGridThroughputResult.ScrollerControl = null;
            this.m_dataGridThroughputResult.Selectable = false;
            this.m_dataGridThroughputResult.SelectItemOnMouseMove = false;
            this.m_dataGridThroughputResult.ShowColumnHeaders = true;
            this.m_dataGridThroughputResult.Size = new System.Drawing.Size(591, 220);
            this.m_dataGridThroughputResult.TabIndex = 71;
            this.m_dataGridThroughputResult.Text = "xSortableDetailedListView1";
            this.m_dataGridThroughputResult.TimedUpdates = false;
            this.m_dataGridThroughputResult.UpdatesInterval = 1000;
            // 
            // m_tbTotalCurrent
            // 
            this.m_tbTotalCurrent.AvsRegistrationName = null;
            this.m_tbTotalCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_tbTotalCurrent.ControlIDString = "m_txtTxTotal";
            this.m_tbTotalCurrent.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_tbTotalCurrent.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_tbTotalCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbTotalCurrent.Location = new System.Drawing.Point(169, 294);
            this.m_tbTotalCurrent.Name = "m_tbTotalCurrent";
            this.m_tbTotalCurrent.Size = new System.Drawing.Size(112, 22);
            this.m_tbTotalCurrent.TabIndex = 72;
            this.m_tbTotalCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbTotalTXRate
            // 
            this.m_tbTotalTXRate.AvsRegistrationName = null;
            this.m_tbTotalTXRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_tbTotalTXRate.ControlIDString = "m_txtTxTotal";
            this.m_tbTotalTXRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_tbTotalTXRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_tbTotalTXRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_tbTotalTXRate.Location = new System.Drawing.Point(70, 294);
            this.m_tbTotalTXRate.Name = "m_tbTotalTXRate";
            this.m_tbTotalTXRate.Size = new System.Drawing.Size(98, 22);
            this.m_tbTotalTXRate.TabIndex = 71;
            this.m_tbTotalTXRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTotal
            // 
            this.m_lblTotal.AvsRegistrationName = null;
            this.m_lblTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblTotal.ControlIDString = "m_lblTotal";
            this.m_lblTotal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblTotal.Location = new System.Drawing.Point(9, 294);
            this.m_lblTotal.Name = "m_lblTotal";
            this.m_lblTotal.Size = new System.Drawing.Size(60, 22);
            this.m_lblTotal.TabIndex = 70;
            this.m_lblTotal.Text = " Total";
            this.m_lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblStream
            // 
            this.m_lblStream.AvsRegistrationName = null;
            this.m_lblStream.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblStream.ControlIDString = "m_lblStream";
            this.m_lblStream.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblStream.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblStream.ForeColor = System.Drawing.Color.White;
            this.m_lblStream.Location = new System.Drawing.Point(10, 20);
            this.m_lblStream.Name = "m_lblStream";
            this.m_lblStream.Size = new System.Drawing.Size(60, 45);
            this.m_lblStream.TabIndex = 68;
            this.m_lblStream.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbThresoldsMin
            // 
            this.m_tbThresoldsMin.AvsRegistrationName = null;
            this.m_tbThresoldsMin.ControlIDString = "ThresholdMin";
            this.m_tbThresoldsMin.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_tbThresoldsMin.Label = this.m_lblThreshold;
            this.m_tbThresoldsMin.Location = new System.Drawing.Point(283, 324);
            this.m_tbThresoldsMin.Name = "m_tbThresoldsMin";
            this.m_tbThresoldsMin.Size = new System.Drawing.Size(98, 22);
            this.m_tbThresoldsMin.TabIndex = 52;
            this.m_tbThresoldsMin.TextInputManager = null;
            // 
            // m_lblThreshold
            // 
            this.m_lblThreshold.AvsRegistrationName = null;
            this.m_lblThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblThreshold.ControlIDString = "m_lblThresholdMin";
            this.m_lblThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblThreshold.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblThreshold.Location = new System.Drawing.Point(8, 324);
            this.m_lblThreshold.Name = "m_lblThreshold";
            this.m_lblThreshold.Size = new System.Drawing.Size(260, 22);
            this.m_lblThreshold.TabIndex = 39;
            this.m_lblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbThresoldsMax
            // 
            this.m_tbThresoldsMax.AvsRegistrationName = null;
            this.m_tbThresoldsMax.ControlIDString = "ThresholdMax";
            this.m_tbThresoldsMax.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_tbThresoldsMax.Label = null;
            this.m_tbThresoldsMax.Location = new System.Drawing.Point(396, 324);
            this.m_tbThresoldsMax.Name = "m_tbThresoldsMax";
            this.m_tbThresoldsMax.Size = new System.Drawing.Size(98, 22);
            this.m_tbThresoldsMax.TabIndex = 47;
            this.m_tbThresoldsMax.TextInputManager = null;
            // 
            // m_lblMaximum
            // 
            this.m_lblMaximum.AvsRegistrationName = null;
            this.m_lblMaximum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblMaximum.ControlIDString = "m_lblMaximum";
            this.m_lblMaximum.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblMaximum.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMaximum.ForeColor = System.Drawing.Color.White;
            this.m_lblMaximum.Location = new System.Drawing.Point(499, 43);
            this.m_lblMaximum.Name = "m_lblMaximum";
            this.m_lblMaximum.Size = new System.Drawing.Size(102, 22);
            this.m_lblMaximum.TabIndex = 38;
            this.m_lblMaximum.Text = "Maximum";
            this.m_lblMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMinimum
            // 
            this.m_lblMinimum.AvsRegistrationName = null;
            this.m_lblMinimum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblMinimum.ControlIDString = "m_lblMinimum";
            this.m_lblMinimum.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblMinimum.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMinimum.ForeColor = System.Drawing.Color.White;
            this.m_lblMinimum.Location = new System.Drawing.Point(396, 43);
            this.m_lblMinimum.Name = "m_lblMinimum";
            this.m_lblMinimum.Size = new System.Drawing.Size(102, 22);
            this.m_lblMinimum.TabIndex = 37;
            this.m_lblMinimum.Text = "Minimum";
            this.m_lblMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.AvsRegistrationName = null;
            this.m_lblAverage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblAverage.ControlIDString = "m_lblAverage";
            this.m_lblAverage.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblAverage.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblAverage.ForeColor = System.Drawing.Color.White;
            this.m_lblAverage.Location = new System.Drawing.Point(283, 43);
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(112, 22);
            this.m_lblAverage.TabIndex = 36;
            this.m_lblAverage.Text = "Average";
            this.m_lblAverage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCurrent
            // 
            this.m_lblCurrent.AvsRegistrationName = null;
            this.m_lblCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblCurrent.ControlIDString = "m_lblCurrent";
            this.m_lblCurrent.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblCurrent.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCurrent.ForeColor = System.Drawing.Color.White;
            this.m_lblCurrent.Location = new System.Drawing.Point(170, 43);
            this.m_lblCurrent.Name = "m_lblCurrent";
            this.m_lblCurrent.Size = new System.Drawing.Size(112, 22);
            this.m_lblCurrent.TabIndex = 35;
            this.m_lblCurrent.Text = "Current";
            this.m_lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRXRate
            // 
            this.m_lblRXRate.AvsRegistrationName = null;
            this.m_lblRXRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblRXRate.ControlIDString = "m_lblRXRate";
            this.m_lblRXRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblRXRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRXRate.ForeColor = System.Drawing.Color.White;
            this.m_lblRXRate.Location = new System.Drawing.Point(170, 20);
            this.m_lblRXRate.Name = "m_lblRXRate";
            this.m_lblRXRate.Size = new System.Drawing.Size(431, 22);
            this.m_lblRXRate.TabIndex = 34;
            this.m_lblRXRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTXRate
            // 
            this.m_lblTXRate.AvsRegistrationName = null;
            this.m_lblTXRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblTXRate.ControlIDString = "m_lblTXRate";
            this.m_lblTXRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_lblTXRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTXRate.ForeColor = System.Drawing.Color.White;
            this.m_lblTXRate.Location = new System.Drawing.Point(71, 20);
            this.m_lblTXRate.Name = "m_lblTXRate";
            this.m_lblTXRate.Size = new System.Drawing.Size(98, 45);
            this.m_lblTXRate.TabIndex = 33;
            this.m_lblTXRate.Text = "TX Rate (Mbps)";
            this.m_lblTXRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TrafficGenResultThroughputPage
            // 
            this.Controls.Add(this.m_gpThroughPut);
            this.Name = "TrafficGenResultThroughputPage";
            this.Size = new System.Drawing.Size(617, 363);
            this.m_gpThroughPut.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Generated code

        #region Constants
        /// <summary>
        /// Three decimals are used by the shared formatter and by GetValueByUnit, matching the
        /// three-decimal mask on the threshold inputs.
        /// </summary>
        private const int c_DoubleFormatterDecimals = 3;
        /// <summary>
        /// Row height of the throughput list; it also serves as the list height when only the main
        /// row is shown.
        /// </summary>
        private const int c_ItemHeights = 22;
        #endregion
    }
}
