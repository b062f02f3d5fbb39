/*
 * The form asks for a distance at which to place a new event between two neighbouring events on
 * the selected fiber section, and passes that distance, converted with TransformValueToMeters, to
 * MeasurementManagementModel. On construction, GetMarkerPositions reads the previous and selected
 * events' positions from the linear OTDR graph in the display unit. SetPositionData then fills the
 * text box with their midpoint and also stores it in the box's Tag as the fallback text. The OK
 * click validates the text, checks that it lies between the two markers and mirrors it for B-to-A
 * traces. It then adds the event either per measurement in the list, skipping bidirectional ones,
 * or once through AddEventWithOneMarker. ValidateInput is shared with the Leave handler and puts
 * the Tag text back when the input cannot be parsed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrOlm.UI;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using C1.Win.C1FlexGrid;
using Ralsanex.Kernos.Optical;
using Ralsanex.Report.Module.Otdr;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.Common.UI.Controls;
using System.Drawing;
using DevComponents.DotNetBar;
using Ralsanex.Olm;
using Ralsanex.Otdr;
namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    public partial class AddEventOnFiberSection : Form
    {        
        private OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        /// <summary>
        /// Number of decimals used by every "F" format string in this form; it is read once in the
        /// constructor.
        /// </summary>
        private ushort signiFicantDigit;
        /// <summary>
        /// Lower and upper bounds of the allowed position, in the display unit; GetMarkerPositions
        /// fills them at construction and again on each OK click.
        /// </summary>
        private double previousmarkerBPosition;
        private double currentmarkerAPosition;
        /// <summary>
        /// When this list holds more than one measurement, btnOk_Click adds the event to each
        /// measurement in turn instead of using the one-marker path.
        /// </summary>
        private List<IMeasurement> measurementList = new List<IMeasurement>();

        /// <summary>
        /// Initializes a new instance of the AddEventOnFiberSection class.
        /// </summary>
        public AddEventOnFiberSection(List<IMeasurement> measlist)
        {
            // Must be set before SetPositionData runs, because the midpoint text is formatted with
            // this precision.
            signiFicantDigit = (ushort)otdrProperties.DistanceAndLengthPrecisionValue;
            InitializeComponent();
            SetPositionData();
            this.measurementList = measlist;
        }

        /// <summary>
        /// Lets you add the position to place event for selected event to selected section 
        /// </summary>
        /// <param name="sender">Object on which the event has occurred.</param>
        /// <param name="e">Arguments of the event being raised.</param>        
        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnOk carries DialogResult.OK from the designer, so every rejection path below
            // resets DialogResult to None to keep the dialog open.
            if (this.ValidateInput())
            {
                if (!string.IsNullOrEmpty(this.txtPosition.Text))
                {
                    double enteredPosition = Convert.ToDouble(this.txtPosition.Text);
                    string formattedPosition = string.Empty;
                    // The range check uses the rounded text, not the raw entry; with 3 digits,
                    // 12.34567 becomes "12.346".
                    formattedPosition = enteredPosition.ToString("F" + this.signiFicantDigit.ToString());
                    this.GetMarkerPositions(out this.previousmarkerBPosition, out this.currentmarkerAPosition);
                    // Both bounds are inclusive; with 3 digits and bounds 1.0 and 2.5, an entry of
                    // 2.5004 formats to "2.500" and is accepted.
                    if (Convert.ToDouble(formattedPosition) < this.previousmarkerBPosition || Convert.ToDouble(formattedPosition) > this.currentmarkerAPosition)
                    {
                        MessageBox.Show(String.Format(Otdr.Properties.Resource.InvalidRange_Message, "Position", this.previousmarkerBPosition.ToString("F" + this.signiFicantDigit), this.currentmarkerAPosition.ToString("F" + this.signiFicantDigit)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.DialogResult = DialogResult.None;
                        // Restores the midpoint set by SetPositionData, or the last accepted text,
                        // from Tag.
                        this.txtPosition.Text = this.txtPosition.Tag.ToString();
                        this.txtPosition.SelectAll();
                        return;
                    }
                    else
                    {
                        // Writing the rounded text back means the conversions below read the same
                        // value that passed the range check.
                        txtPosition.Text = formattedPosition;
                        this.DialogResult = DialogResult.OK;

                        // When the measure has no FiberInformation, the typed value converted to
                        // meters is what reaches AddEvent or AddEventWithOneMarker.
                        double relativePosition = OtdrBaseFileProcessing.TransformValueToMeters(Convert.ToDouble(this.txtPosition.Text), ServiceRepository.ApplicationSetting.DistanceUnit);
                        double userProvidedPosition = Convert.ToDouble(this.txtPosition.Text);

                        EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
                        Measure measure = OtdrLinearView.GetOtdrGraphInstance().PreviousEvent.MeasurementPair.PrimaryMeasurement as Measure;
                        if (measure.TestMetadata.FiberInformation != null)
                        {
                            // For B-to-A traces the entered distance counts from the other end, so
                            // it is mirrored against the span length.
                            if (!eventTable.IsOnlyBaTraceSelected && measure.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                            {
                                SinglePulseTrace trace = measure as SinglePulseTrace;

                                relativePosition = userProvidedPosition;
                                relativePosition = OtdrBaseFileProcessing.TransformValueToMeters(Convert.ToDouble(relativePosition), ServiceRepository.ApplicationSetting.DistanceUnit);
                                // Example: if the conversion yields 2500 and SpansLength is 10000,
                                // the event is placed at 7500.
                                relativePosition = trace.SpansLength - relativePosition;

                            }
                            else
                            {
                                relativePosition = OtdrBaseFileProcessing.TransformValueToMeters(Convert.ToDouble(this.txtPosition.Text), ServiceRepository.ApplicationSetting.DistanceUnit);
                            }
                        }
                        // These locals go to AddEvent by ref, so they carry state from one
                        // measurement to the next: the chosen button text, the transmitted flag,
                        // and the events added per trace for one graph refresh.
                        bool isTransmittedSelected = false;
                        string defaultSelectedButton = string.Empty;
                        Dictionary<MeasurementTrace, List<Event>> addedEventsPerTrace = new Dictionary<MeasurementTrace, List<Event>>();
                        Event pEvent = null;
                        if (measurementList.Count > 1)
                        {
                            foreach (IMeasurement measurement in measurementList)
                            {
                                // Events are not added to bidirectional measurements; a notice
                                // appears for each one until the user picks OkToAll, after which
                                // later notices are skipped.
                                if (measurement is BidirectionalMeasurement)
                                {
                                    if (defaultSelectedButton != Otdr.Properties.Resource.OkToAll)
                                    {
                                    MessageDialog msgDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, Properties.Resources.DisplayMessageForBDRCannotAddEvent, Otdr.Properties.Resource.OK, new string[] { Otdr.Properties.Resource.OK, Otdr.Properties.Resource.OkToAll });
                                    msgDialog.ShowDialog(this);
                                        defaultSelectedButton = msgDialog.SelectedButtonText;
                                    }
                                }
                                else
                                {
                                    // A failed add keeps the dialog open and refocuses the box,
                                    // but the loop still goes on with the remaining measurements.
                                    if (!MeasurementManagementModel.CreateInstance().AddEvent(relativePosition, ref isTransmittedSelected, ref defaultSelectedButton, measurement, ref addedEventsPerTrace, ref pEvent, ref measurementList, measurementList.Count))
                                    {
                                        this.DialogResult = DialogResult.None;
                                        this.txtPosition.Focus();
                                    }
                                }
                            }

                            // The graph is refreshed once, with all events gathered across the
                            // loop, before the form closes.
                            if (addedEventsPerTrace.Count > 0)
                            {
                                MeasurementManagementModel.CreateInstance().RefreshGraphAfterAddEvent(addedEventsPerTrace);
                                this.Close();
                            }
                            
                            if (!isTransmittedSelected)
                            {
                                this.Close();
                            }
                        }
                        else
                        {
                            // With zero or one measurement, the add goes through
                            // AddEventWithOneMarker, which takes only the position.
                            if (!MeasurementManagementModel.CreateInstance().AddEventWithOneMarker(relativePosition))
                            {
                                this.DialogResult = DialogResult.None;
                                this.Close();
                                    return;
                            }                            
                        }
                }
                }
                else
                {
                    this.txtPosition.Tag = this.txtPosition.Text;
                    return;
                }
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }
        /// <summary>
        /// Used to verify the valid input for Position.
        /// </summary>
        /// <returns>Returns bool value.</returns>
        private bool ValidateInput()
        {
            // The flag stays false unless one of the branches below sets it, so a parse failure or
            // focus on Cancel yields false.
            bool isvlaid = false;
            double position;
            // The NaN check matters because double.TryParse accepts the culture's NaN symbol as a
            // valid number.
            if (double.TryParse(txtPosition.Text, out position) && !double.IsNaN(position))
            {
                // When focus is on Cancel, the method returns false without a message, so leaving
                // the box to cancel raises no dialog.
                if (this.ActiveControl != btnCancel)
                {
                    // Text equal to the Tag value is the midpoint or an earlier accepted value and
                    // is accepted without further checks.
                    if (this.txtPosition.Text != this.txtPosition.Tag.ToString())
                    {
                        if (!string.IsNullOrEmpty(this.txtPosition.Text))
                        {
                            isvlaid = true;
                        }
                        else
                        {
                            MessageDialog msgDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, Otdr.Properties.Resource.InvalidValue, Otdr.Properties.Resource.OK, new string[] { Otdr.Properties.Resource.OK});
                            msgDialog.ShowDialog(this);
                            this.txtPosition.Text = (string)this.txtPosition.Tag;
                        }
                    }
                    else
                    {
                        isvlaid = true;
                    }
                }
            }
            else
            {
                // The invalid-value message is suppressed while Cancel has focus, for the same
                // reason as the ActiveControl check above.
                if (!this.btnCancel.Focused)
                {
                    MessageDialog msgDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, Otdr.Properties.Resource.InvalidValue, Otdr.Properties.Resource.OK, new string[] { Otdr.Properties.Resource.OK});
                    msgDialog.ShowDialog(this);
                    // Puts back the last good text so the box never keeps an unparsable entry.
                    this.txtPosition.Text = (string)this.txtPosition.Tag;
                    this.txtPosition.SelectAll();
                }
            }
            
            return isvlaid;
        }

        /// <summary>
        /// Used to load the form.
        /// </summary>
        /// <param name="sender">Object on which the event has occurred.</param>
        /// <param name="e">Arguments of the event being raised.</param>        
        private void AddEventOnFiberSection_Load(object sender, EventArgs e)
        {
            // The label shows the same distance unit that GetMarkerPositions and btnOk_Click use
            // for their conversions.
            string unit = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            this.lblUnit.Text = unit;

            // Selecting the preset midpoint lets the first keystroke replace it.
            this.txtPosition.SelectAll();
        }

        /// <summary>
        /// Used to clear the text in the textbox.
        /// </summary>
        /// <param name="sender">Object on which the event has occurred.</param>
        /// <param name="e">Arguments of the event being raised.</param>        
        private void txtPosition_DoubleClick(object sender, EventArgs e)
        {
            // Double-click clears the box so a new value can be typed from scratch.
            if (!string.IsNullOrEmpty(this.txtPosition.Text))
            {
                this.txtPosition.Text = string.Empty;
            }
        }

        /// <summary>
        /// Used to read only numbers in the textbox.
        /// </summary>
        /// <param name="sender">Object on which the event has occurred.</param>
        /// <param name="e">Arguments of the event being raised.</param>  
        private void txtPosition_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only control keys, digits and the culture's decimal separator get through, so a
            // minus sign or exponent cannot be typed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                // allow period if it's the Local decimal separator
                if (e.KeyChar.ToString() != Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString())
                {
                    e.Handled = true;
                }
            }
            // allow period if it's the current culture's decimal separator and there isn't already one in the string
            if (e.KeyChar.ToString() == Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString() && (sender as TextBox).Text.IndexOf(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString()) > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Used to set default position in the textbox.
        /// </summary>       
        private void SetPositionData()
        {
            // Example: bounds 1.2 and 3.0 give (3.0 - 1.2) / 2 + 1.2 = 2.1, shown as "2.100" with
            // 3 digits.
            this.GetMarkerPositions(out previousmarkerBPosition, out currentmarkerAPosition);
            double GetMiddlePosition = ((currentmarkerAPosition - previousmarkerBPosition) / 2) + previousmarkerBPosition;
            string setMiddlePosition = string.Empty;
            setMiddlePosition = GetMiddlePosition.ToString("F" + signiFicantDigit.ToString());
            // Text and Tag get the same string; Tag is the fallback that ValidateInput and
            // btnOk_Click restore.
            this.txtPosition.Tag = this.txtPosition.Text = setMiddlePosition;
        }

        /// <summary>
        /// Used to get the Marker positions.
        /// </summary>
        /// <param name="previousmarkerBPosition">Returns double value.</param>
        /// <param name="currentmarkerAPosition">Returns double value.</param>  
        private void GetMarkerPositions(out double previousmarkerBPosition, out double currentmarkerAPosition)
        {
            string previousmarkerBPositionstring = string.Empty;
            PhysicalEvent selectedEvent = null;
            PhysicalEvent previousEvent = null;
            // If no linear view is found, both bounds stay NaN; comparisons with NaN are false, so
            // the range check in btnOk_Click then accepts any value.
            previousmarkerBPosition = double.NaN;
            currentmarkerAPosition = double.NaN;
            EventTable eventTable = EventGrid.CreateInstance().DataSource as EventTable;
            OtdrLinearView otdrLinearView = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrLinearView;
            if (otdrLinearView == null)
            {
                return;
            }
            else if (otdrLinearView.LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.FiberSection)
            {
                Measure measure = OtdrLinearView.GetOtdrGraphInstance().PreviousEvent.MeasurementPair.PrimaryMeasurement as Measure;
                selectedEvent = OtdrEventMatching.GetPhysicalEvent(measure, OtdrLinearView.GetOtdrGraphInstance().SelectedEvent.OriginalLinkElement, eventTable.IsOnlyBaTraceSelected);
                previousEvent = OtdrEventMatching.GetPhysicalEvent(measure, OtdrLinearView.GetOtdrGraphInstance().PreviousEvent.OriginalLinkElement, eventTable.IsOnlyBaTraceSelected);

                string cursorB = string.Empty;
                string cursorA = string.Empty;

                // B-to-A traces, when not only the BA trace is selected, use each event's
                // Position; otherwise the bounds are the previous event's CursorB and the selected
                // event's CursorA.
                if (!eventTable.IsOnlyBaTraceSelected && measure.TestMetadata.FiberInformation != null && measure.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                {
                    previousmarkerBPosition = OtdrBaseFileProcessing.TransformValueByMeters(previousEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                    previousmarkerBPositionstring = previousmarkerBPosition.ToString("F" + signiFicantDigit);

                    currentmarkerAPosition = OtdrBaseFileProcessing.TransformValueByMeters(selectedEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                    currentmarkerAPosition.ToString("F" + signiFicantDigit);
                }
                else
                {
                    previousmarkerBPosition = OtdrBaseFileProcessing.TransformValueByMeters(previousEvent.CursorB, ServiceRepository.ApplicationSetting.DistanceUnit);
                    previousmarkerBPositionstring = previousmarkerBPosition.ToString("F" + signiFicantDigit);

                    currentmarkerAPosition = OtdrBaseFileProcessing.TransformValueByMeters(selectedEvent.CursorA, ServiceRepository.ApplicationSetting.DistanceUnit);
                    currentmarkerAPosition.ToString("F" + signiFicantDigit);
                }
            }
            else
            {
                // Outside a fiber section, each bound is the position of the first node in the
                // event's cable element details.
                double selectedEventPosition = OtdrLinearView.GetOtdrGraphInstance().SelectedEvent.CableElementDetails.Node.Value[0].Position.Value;
                double previousEventPosition = OtdrLinearView.GetOtdrGraphInstance().PreviousEvent.CableElementDetails.Node.Value[0].Position.Value;
                string currentmarkerAPositionstring = string.Empty;
                previousmarkerBPosition = OtdrBaseFileProcessing.TransformValueByMeters(previousEventPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                previousmarkerBPositionstring = previousmarkerBPosition.ToString("F" + signiFicantDigit);

                currentmarkerAPosition = OtdrBaseFileProcessing.TransformValueByMeters(selectedEventPosition, ServiceRepository.ApplicationSetting.DistanceUnit);
                currentmarkerAPosition.ToString("F" + signiFicantDigit);
            }
        }

        private void txtPosition_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }

        /// <summary>
        /// Runs ValidateInput only for its side effects, the message and the restoring of the Tag
        /// text; the result is discarded.
        /// </summary>
        private void txtPosition_Leave(object sender, EventArgs e)
        {
            this.ValidateInput();
        }
       
    }
}
