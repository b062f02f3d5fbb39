using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Loopback.UI;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms;
using Resources = Ralsanex.FastReporter.Otdr.Properties.Resource;
using SpanInformation = Ralsanex.FastReporter.LinkViewData.LinkViewData.SpanInfo;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
	/// <summary>
	/// This class provides user interface for Loopback Start and End
	/// </summary>
	public sealed class LoopStartEnd : UserControl, IStep
	{
		private bool nextSupported;

		private OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

		/// <summary>
		/// The height of error box
		/// </summary>
		private const int ERROR_BOX_HEIGHT = 175;

		private const int HIDE_THEN_HEIGHT = 58;
		private const int ERROR_BOX_HEIGHT_FTB = 50;
		private const int HIDE_THEN_HEIGHT_FTB = 25;

		private const int ERROR_GRID_HEIGHT = 70;
		/// <summary>
		/// Set from the platform check in the constructor; it switches the error panel and summary
		/// to fixed compact layouts.
		/// </summary>
		readonly bool isFtb;
		/// <summary>
		/// Gets or sets the previous supported.
		/// </summary>
		/// <value>The previous supported.</value>
		public bool PreviousSupported { get; set; } = true;

		/// <summary>
		/// Gets or sets the required steps.
		/// </summary>
		/// <value>The required steps.</value>
		public List<IStep> RequiredSteps { get; set; } = new List<IStep>();

		/// <summary>
		/// if User input is required to complete this step
		/// </summary>
		public bool IsUserInputRequiredToComplete { get; set; } = true;

		/// <summary>
		/// Resets the next supported if previous step selected.
		/// </summary>
		/// <value>true if this value to be set</value>
		public bool ResetNextSupportedIfPreviousStepSelected { get; set; } = true;

		/// <summary>
		/// Variable to hold current loop back creation type.
		/// </summary>
		private readonly LoopbackCreationType creationType;

		/// <summary>
		/// List of measurements for loopback
		/// </summary>
		List<IMeasurement> measurements;

		/// <summary>
		/// Holds plug data model
		/// </summary>
		readonly PlugData dataModel;

		/// <summary>
		/// Holds context menu item set loop start.
		/// </summary>
		readonly ToolStripMenuItem setLoopStart;
		/// <summary>
		/// Holds context menu item set loop end.
		/// </summary>
		readonly ToolStripMenuItem setLoopEnd;
		/// <summary>
		/// Holds context menu item set loop section
		/// </summary>
		readonly ToolStripMenuItem setLoopSection;
		/// <summary>
		/// Holds loopback graph object reference
		/// </summary>
		LoopBackGraph loopBackGraph;

		/// <summary>
		/// Holds flag indicating whether the measurements were cut to the limit
		/// </summary>
		bool selectedMeasurementExceeded;

		/// <summary>
		/// Holds flag indicating whether loop length textbox is activated
		/// </summary>
		bool txtLoopLengthActivated;

		/// <summary>
		/// Holds the loop length text when the textbox is entered
		/// </summary>
		private string originalValue = string.Empty;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.GroupBox grbSummary;
		private System.Windows.Forms.Label lblLoopToIdentify;
		private System.Windows.Forms.TextBox txtLoopToIdentifyCont;
		private System.Windows.Forms.Panel pnlLoopSet;
		private System.Windows.Forms.Button btnSetLoopEnd;
		private System.Windows.Forms.Button btnSetLoopStart;
		private System.Windows.Forms.Panel pnlEventTable;
		private System.Windows.Forms.Panel pnlError;
		private System.Windows.Forms.GroupBox grbMain;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Button btnToggleErrorDetails;
		private System.Windows.Forms.RadioButton rbManual;
		private System.Windows.Forms.Label lblDistanceUnit;
		private System.Windows.Forms.TextBox txtloopLength;
		private System.Windows.Forms.Label lblLoopLength;
		private System.Windows.Forms.RadioButton rbAutomatic;
		private System.Windows.Forms.GroupBox grpBoxLoopbackSettings;
		private System.Windows.Forms.Button btnSetLoopSection;
		private System.Windows.Forms.Button btnSetTolerance;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox grpBoxDisplayLinkViewFrom;
		private System.Windows.Forms.RadioButton rdbLink2;
		private System.Windows.Forms.RadioButton rdbLink1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pnlerrorbutton;
		private System.Windows.Forms.Panel pnlErrorGrid;

		/// <summary>
		/// Initializes a new instance of the <see cref="LoopStartEnd"/> class.
		/// </summary>
		/// <param name="plugDataModel">The plug data model.</param>
		internal LoopStartEnd(PlugData plugDataModel)
		{
			// Must run first, because every control used below is created here.
			InitializeComponent();
			creationType = plugDataModel.CommonData.CreationType;
			isFtb = PlatformDetectionService.GetInstance().OnPhysicalFtb1;

			dataModel = plugDataModel;

			//if Link2 creation mode
			if (creationType == LoopbackCreationType.Bidirectional)
			{
				// Link2 mode starts with the Link1 picture to match rdbLink1, which is checked by
				// default.
				this.pictureBox1.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Link1;
			}

			// The container is painted blue while both panels get an opaque copy of the original
			// colour, so only the splitter bar shows blue.
			var farColor = splitContainer1.Panel1.BackColor;
			this.splitContainer1.BackColor = Color.Blue;
			this.splitContainer1.Panel1.BackColor = this.splitContainer1.Panel2.BackColor = Color.FromArgb(farColor.A, farColor.R, farColor.G, farColor.B);
			//Set default to error details is not displaye and send to loopback plug
			HideErrorPanelUI();
			btnToggleErrorDetails.Visible = true;
			this.ContextMenuStrip = new ContextMenuStrip();
			this.grbMain.Text = this.ControlCaption;
			//Setting up context menu options
			setLoopStart = new ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("SetElementasLoopStart"));
			setLoopEnd = new ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("SetElementsasLoopEnd"));
			setLoopSection = new ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("SetSectionasLoopSection"));

			//Setting up labels
			lblLoopToIdentify.Text = ServiceRepository.ResourceManager.GetString("LoopToIdentify");
			btnSetLoopStart.Text = ServiceRepository.ResourceManager.GetString("SetElementasLoopStart");
			btnSetLoopEnd.Text = ServiceRepository.ResourceManager.GetString("SetElementsasLoopEnd");
			btnSetLoopSection.Text = ServiceRepository.ResourceManager.GetString("SetSectionasLoopSection");
			btnSetTolerance.Text = ServiceRepository.ResourceManager.GetString("SetTolerance");

			ToolTip setLoopStartToolTip = new ToolTip();
			setLoopStartToolTip.SetToolTip(btnSetLoopStart, ServiceRepository.ResourceManager.GetString("SetElementasLoopStart"));
			ToolTip setLoopEndToolTip = new ToolTip();
			setLoopEndToolTip.SetToolTip(btnSetLoopEnd, ServiceRepository.ResourceManager.GetString("SetElementsasLoopEnd"));
			ToolTip setLoopSectionToolTip = new ToolTip();
			setLoopSectionToolTip.SetToolTip(btnSetLoopSection, ServiceRepository.ResourceManager.GetString("SetSectionasLoopSection"));
			ToolTip setToleranceToolTip = new ToolTip();
			setToleranceToolTip.SetToolTip(btnSetTolerance, ServiceRepository.ResourceManager.GetString("SetTolerance"));

			//Wire up event handlers
			setLoopStart.Click += setLoopStart_Click;
			// The button and the menu item share one handler, so both paths behave the same.
			btnSetLoopStart.Click += setLoopStart_Click;

			setLoopEnd.Click += setLoopEnd_Click;
			btnSetLoopEnd.Click += setLoopEnd_Click;

			btnSetLoopSection.Click += btnSetLoopSection_Click;
			setLoopSection.Click += btnSetLoopSection_Click;
			btnToggleErrorDetails.Click += btnToggleErrorDetails_Click;
			// Setting rbManual here raises rbManual_CheckedChanged before any measurements or
			// graph exist. The helpers it calls must therefore handle a null graph and null
			// measurements.
			InitLoopbackLocalizationSettings();
		}

		/// <summary>
		/// This method handles loopback section select
		/// </summary>
		/// <param name="sender">reference to the sender </param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnSetLoopSection_Click(object sender, EventArgs e)
		{
			//build the eligibility list
			Dictionary<IEvent, IEvent> eligibileList = GetEligibleEventColloction(loopBackGraph.PreviousEvents, loopBackGraph.NextEvents);
			//Traverse the collection for setting loop start
			foreach (IEvent startElement in eligibileList.Keys)
			{
				// All loop starts are written before any loop end. Each end is then set on a
				// measurement whose start has already been applied.
				SetElementLoopStart(startElement);
			}
			//Traverse the collection for setting loop end
			foreach (IEvent endElement in eligibileList.Values)
			{
				SetElementLoopEnd(endElement);
			}
			//Update view
			UpdateView(Selection.LinkSection);
		}

		/// <summary>
		/// This method initializes loopback plug linkview.
		/// </summary>
		private void InitLinkView()
		{
			// Removes all the LinkView Elements if any
			if (loopBackGraph != null)
			{
				loopBackGraph.Clear();
				loopBackGraph.Dispose();
			}
			loopBackGraph = new LoopBackGraph
			{
				Dock = DockStyle.Fill,
				DisplayLoopbackDetails = true
			};
			//Subscirbe event handler for element selection 
			loopBackGraph.LinkEventSelected += LinkElementSelected;
			//Subscirbe event handler for section selection 
			loopBackGraph.FiberSectionSelected += FiberSectionSelected;
		}

		/// <summary>
		/// This method updates LinkView using measurements
		/// </summary>
		private void UpdateLinkView()
		{
			//Check created for session or file, check measurements exceeds bound limit
			if (dataModel.CommonData.CreationType == LoopbackCreationType.Unidirectional)
			{
				// Both creation types keep at most 200 measurements. For example, 250 are cut to
				// 200 and the flag is set, which later triggers the limit message in manual mode.
				if (measurements.Count > 200)
				{
					measurements.RemoveRange(200, measurements.Count - 200);
					selectedMeasurementExceeded = true;
				}
			}
			else
			{
				if (measurements.Count > 200)
				{
					measurements.RemoveRange(200, measurements.Count - 200);
					selectedMeasurementExceeded = true;
				}
			}

			//Update linkview
			loopBackGraph.UpdateLinkView(measurements, true);

			//Set loopback count
			SetLoopToIdentifyData();

			//Enable/disable loopback action items
			EnableDisableLoopActionItemsForEvents();
		}

		/// <summary>
		/// Sets number of EEF files to identify to text box
		/// </summary>
		private void SetLoopToIdentifyData()
		{
			if (loopBackGraph != null)
			{
				this.txtLoopToIdentifyCont.Text = loopBackGraph.LoopToIdentifyCount.ToString();
			}
			else
			{
				this.txtLoopToIdentifyCont.Text = "0";
			}

			//Determing next step should be enabled or not
			if (creationType == LoopbackCreationType.Bidirectional)
			{
				if (dataModel.FilesToProcessForLoopback != null && dataModel.FilesToProcessForLoopback.Count > 0)
				{
					// In Link2 mode Next is raised when the number of files queued for processing
					// differs from the number of loops still to identify. This method only ever
					// sets NextSupported to true; lowering it is left to its callers.
					if (dataModel.FilesToProcessForLoopback.Values.Sum(a => a.Count) != loopBackGraph.LoopToIdentifyCount)
					{
						if (!rdbLink2.Checked)
						{
							NextSupported = true;
						}
					}
				}
			}
			else if (measurements != null && measurements.Count > 0 && measurements.Count != loopBackGraph.LoopToIdentifyCount)
			{
				if (!rdbLink2.Checked)
				{
					NextSupported = true;
				}
			}
		}

		/// <summary>
		/// This event handler gets called during element select from loopback graph.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="eventArgs">The <see cref="System.EventArgs"/> .</param>
		private void LinkElementSelected(object sender, EventArgs eventArgs)
		{
			//Clear context menu items
			this.ContextMenuStrip.Items.Clear();

			if (rbManual.Checked)
			{
				if (loopBackGraph.SelectedEvents != null)
				{
					this.btnSetLoopStart.Enabled = true;
					// Both are enabled first and then narrowed by
					// EnableDisableLoopActionItemsForEvents.
					this.setLoopStart.Enabled = btnSetLoopEnd.Enabled = true;
					this.setLoopEnd.Enabled = true;

					EnableDisableLoopActionItemsForEvents();
					//disable button for section selection
					this.btnSetLoopSection.Enabled = false;
				}

				this.ContextMenuStrip.Items.Add(setLoopStart);
				this.ContextMenuStrip.Items.Add(setLoopEnd);
			}
		}

		/// <summary>
		/// This event handler gets called during section select in loopback graph
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="eventArgs">The <see cref="System.EventArgs"/> .</param>
		private void FiberSectionSelected(object sender, EventArgs eventArgs)
		{
			//Clear context menu items
			this.ContextMenuStrip.Items.Clear();

			if (rbManual.Checked)
			{
				this.ContextMenuStrip.Items.Add(setLoopSection);
				//Fetch element to be acted
				EnableDisableLoopActionItemsForSection();
			}

			// Selecting a section always disables the event buttons, in both modes.
			this.btnSetLoopStart.Enabled = this.btnSetLoopEnd.Enabled = false;
		}

		/// <summary>
		/// Enables the disable loop action items for events.
		/// </summary>
		private void EnableDisableLoopActionItemsForEvents()
		{
			if (loopBackGraph != null && loopBackGraph.SelectedEvents != null)
			{
				if (loopBackGraph.SelectionZone == SelectionZone.CableSection)
				{
					//Loop start and end allow for distinct element
					bool distinctLoopStart = true;
					bool distinctLoopEnd = true;
					bool loopStartNotAllowed = false;
					bool loopEndNotAllowed = false;
					//Based on the status of the selected events button will be disabled/enabled
					foreach (IEvent evt in loopBackGraph.SelectedEvents)
					{
						AllowLoopStatus elemetStatus = GetElementLoopStatus(evt, true);
						if (!elemetStatus.AllowLoopStart)
						{
							distinctLoopStart = false;
						}
						if (!elemetStatus.AllowLoopEnd)
						{
							distinctLoopEnd = false;
						}

						//Processing to decide first event in multidirectional pair
						if ((evt.SpanInfo & SpanInformation.FirstSpan) != SpanInformation.FirstSpan)
						{
							loopStartNotAllowed = true;
						}

						//Processing to decide last event in second pair
						if ((evt.SpanInfo & SpanInformation.LastSpan) != SpanInformation.LastSpan)
						{
							loopEndNotAllowed = true;
						}
					}

					//Disable to menu items at a time
					//Enable to menu items at a time
					bool tempStatus = (distinctLoopStart ? loopStartNotAllowed : distinctLoopStart);
					setLoopStart.Enabled = btnSetLoopStart.Enabled = tempStatus;

					// Loop end follows the same rule with AllowLoopEnd and the
					// LastInMultidirCableTwo flag. It is narrowed again below by the loop start
					// check.
					tempStatus = (distinctLoopEnd ? loopEndNotAllowed : distinctLoopEnd);
					setLoopEnd.Enabled = btnSetLoopEnd.Enabled = tempStatus;
				}
				// single element case
				else
				{
					// Each pass overwrites the enabled state, so with several selected events
					// outside the cable zone the last one decides.
					foreach (IEvent evt in loopBackGraph.SelectedEvents)
					{
						AllowLoopStatus elemetStatus = GetElementLoopStatus(evt, false);
						//Based on the status of the event button will be disabled/enabled
						setLoopStart.Enabled = btnSetLoopStart.Enabled = elemetStatus.AllowLoopStart;
						setLoopEnd.Enabled = btnSetLoopEnd.Enabled = elemetStatus.AllowLoopEnd;
					}
				}
				// Loop end is only enabled when a loop start already exists, so a start has to be
				// marked before an end can be.
				if (setLoopEnd.Enabled)
				{
					//If The loop start is present . Then enable  loop end
					setLoopEnd.Enabled = btnSetLoopEnd.Enabled = HasLoopStart();
				}
			}
			else
			{
				setLoopStart.Enabled = btnSetLoopStart.Enabled = false;
				setLoopEnd.Enabled = btnSetLoopEnd.Enabled = false;
			}
		}

		/// <summary>
		/// Gets the collection of events for which the set loop section is enabled
		/// </summary>
		/// <param name="previousEvents">The previous events.</param>
		/// <param name="nextEvents">The next events.</param>
		/// <returns></returns>
		private Dictionary<IEvent, IEvent> GetEligibleEventColloction(List<IEvent> previousEvents, List<IEvent> nextEvents)
		{
			//All the relevant previous and next events selected
			Dictionary<IEvent, IEvent> eventGroup = new Dictionary<IEvent, IEvent>();
			// Each previous event is paired with the first next event from the same measurement
			// pair. Previous events with no match are left out, so an empty result disables
			// section actions. A previous event listed twice would make Dictionary.Add throw
			// ArgumentException.
			foreach (IEvent previousEvent in previousEvents)
			{
				foreach (IEvent nextEvent in nextEvents)
				{
					//same measurement pair 
					if (previousEvent.MeasurementPair.Equals(nextEvent.MeasurementPair))
					{
						eventGroup.Add(previousEvent, nextEvent);
						break;
					}
				}
			}
			return eventGroup;
		}

		/// <summary>
		/// Enables the disable loop action items for section.
		/// </summary>
		private void EnableDisableLoopActionItemsForSection()
		{
			//validate model first
			if (loopBackGraph != null && loopBackGraph.PreviousEvents != null && loopBackGraph.NextEvents != null &&
				 loopBackGraph.PreviousEvents.Count > 0 && loopBackGraph.NextEvents.Count > 0)
			{
				//options depends on selection 
				if (loopBackGraph.SelectionZone == SelectionZone.CableSection)
				{
					//build the eligibility list
					Dictionary<IEvent, IEvent> eligibileList = GetEligibleEventColloction(loopBackGraph.PreviousEvents, loopBackGraph.NextEvents);
					if (eligibileList.Count > 0)
					{
						//decide selected events are eligible for  loop start 
						bool isLoopStart = true;
						bool isLoopEnd = true;
						bool loopStartNotAllowed = true;
						bool loopEndNotAllowed = true;
						//traverse before upadting each time
						foreach (IEvent ev in eligibileList.Keys)
						{
							if (!GetElementLoopStatus(ev, true).AllowLoopStart)
							{
								isLoopStart = false;
								break;
							}
							// The break above ends the scan on the first refused start, so the
							// flag test does not run for that event. isLoopStart is already false
							// by then, so the result stays disabled.
							if (loopStartNotAllowed)
							{
								if ((ev.SpanInfo & SpanInformation.FirstSpan) != SpanInformation.FirstSpan)
								{
									loopStartNotAllowed = false;
								}
							}
						}
						if (isLoopStart)
						{
							//decide selected events are eligible for  loop end 
							foreach (IEvent ev in eligibileList.Values)
							{
								if (!GetElementLoopStatus(ev, true).AllowLoopEnd)
								{
									isLoopEnd = false;
									break;
								}
								if (loopEndNotAllowed)
								{
									if ((ev.SpanInfo & SpanInformation.LastSpan) != SpanInformation.LastSpan)
									{
										loopEndNotAllowed = false;
									}
								}
							}
						}
						//Based on the status of the first event button will be disabled/enabled
						//Enable to menu items at a time
						var temp = !(loopStartNotAllowed && loopEndNotAllowed);
						// In the cable zone both NotAllowed flags start out true and are cleared
						// by any key or value that lacks its flag. The section is therefore
						// refused when every start checked carries FirstInMultidirCableOne and
						// every end checked carries LastInMultidirCableTwo. For example, with two
						// pairs where both starts are flagged and one end is not, temp is true and
						// the section is enabled.
						bool result = ((isLoopStart && isLoopEnd) && (temp)) ? true : false;
						setLoopSection.Enabled = btnSetLoopSection.Enabled = result;
					}
					else
					{
						//Disable to menu items at a time
						setLoopSection.Enabled = btnSetLoopSection.Enabled = false;
					}

				}
				//in fiber selection
				else
				{
					//decide selected events are eligible for  loop start 
					bool isLoopStart = true;
					bool isLoopEnd = true;
					bool loopStartNotAllowed = false;
					bool loopEndNotAllowed = false;
					//traverse in for previous after upadting each time
					foreach (IEvent ev in loopBackGraph.PreviousEvents)
					{
						if (!GetElementLoopStatus(ev, true).AllowLoopStart)
						{
							isLoopStart = false;
							break;
						}
						if ((ev.SpanInfo & SpanInformation.FirstSpan) == SpanInformation.FirstSpan)
						{
							loopStartNotAllowed = true;
						}
					}
					if (isLoopStart)
					{
						//decide selected events are eligible for  loop end 
						foreach (IEvent ev in loopBackGraph.NextEvents)
						{
							if (!GetElementLoopStatus(ev, true).AllowLoopEnd)
							{
								isLoopEnd = false;
								break;
							}
							if ((ev.SpanInfo & SpanInformation.LastSpan) == SpanInformation.LastSpan)
							{
								loopEndNotAllowed = true;
							}
						}
					}

					//Based on the status of the first event button will be disabled/enabled
					//Enable to menu items at a time
					var temp = !(loopStartNotAllowed && loopEndNotAllowed);
					// In the fiber zone the flags are the other way round: they start false and
					// are set by any event that carries its flag. The section is refused as soon
					// as at least one start and at least one end are flagged.
					bool result = ((isLoopStart && isLoopEnd) && temp) ? true : false;
					setLoopSection.Enabled = btnSetLoopSection.Enabled = result;
				}
			}
			else
			{
				//Disable to menu items at a time
				setLoopSection.Enabled = btnSetLoopSection.Enabled = false;
			}
		}

		/// <summary>
		/// This method returns the direction string for specified direction.
		/// </summary>
		/// <param name="direction">Direction of measurement</param>
		/// <returns>string</returns>
		private string GetDirectionString(MeasurementDirection direction)
		{
			// Directions other than AB and BA produce an empty string in the error table.
			string directionString = string.Empty;

			switch (direction)
			{
				case MeasurementDirection.AB:
					directionString = "A->B";
					break;
				case MeasurementDirection.BA:
					directionString = "B->A";
					break;
			}
			return directionString;
		}

		/// <summary>
		/// Gets the element loop status.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="isForCableView">
		/// if its for Cable View then true otherwise it is for Fiber view
		/// </param>
		/// <returns>A <see cref="AllowLoopStatus"/></returns>
		private AllowLoopStatus GetElementLoopStatus(IEvent element, bool isForCableView)
		{
			// Measurement types other than the two trace types get both actions refused.
			AllowLoopStatus status = new AllowLoopStatus(false, false);
			PhysicalEvent selectedEvent = null;
			selectedEvent = element.OriginalLinkElement;
			if (element.MeasurementPair.PrimaryMeasurement is BidirectionalTrace)
			{
				BidirectionalTrace loopbackMeasure = element.MeasurementPair.PrimaryMeasurement as BidirectionalTrace;
				LoopbackEventAnalysis loopback = new LoopbackEventAnalysis();
				loopback.LoopbackMeasure = loopbackMeasure;
				if (isForCableView)
				{
					status.AllowLoopStart = loopback.CanSetLoopStart(selectedEvent);
					status.AllowLoopEnd = loopback.CanSetLoopEnd(selectedEvent);
				}
				else
				{
					status.AllowLoopStart = loopback.CanSetLoopStart(selectedEvent) && (selectedEvent.Status & EventStatus.LoopStart) != EventStatus.LoopStart;
					status.AllowLoopEnd = loopback.CanSetLoopEnd(selectedEvent) && (selectedEvent.Status & EventStatus.LoopEnd) != EventStatus.LoopEnd;
				}
			}
			else if (element.MeasurementPair.PrimaryMeasurement is SinglePulseTrace)
			{
				SinglePulseTrace loopbackMeasure = element.MeasurementPair.PrimaryMeasurement as SinglePulseTrace;
				LoopbackEventAnalysis loopback = new LoopbackEventAnalysis();
				loopback.LoopbackMeasure = loopbackMeasure;
				if (isForCableView)
				{
					status.AllowLoopStart = loopback.CanSetLoopStart(selectedEvent);
					status.AllowLoopEnd = loopback.CanSetLoopEnd(selectedEvent);
				}
				else
				{
					status.AllowLoopStart = loopback.CanSetLoopStart(selectedEvent) && (selectedEvent.Status & EventStatus.LoopStart) != EventStatus.LoopStart;
					status.AllowLoopEnd = loopback.CanSetLoopEnd(selectedEvent) && (selectedEvent.Status & EventStatus.LoopEnd) != EventStatus.LoopEnd;
				}
			}
			return status;
		}

		/// <summary>
		/// Determines whether has loop start in graph.
		/// </summary>
		/// <returns>Whether has loop start</returns>
		private bool HasLoopStart()
		{
			bool hasLoopStart = false;
			// The do-while loops read Head without a null check, so the list must contain at least
			// one node.
			ElementLinkedList elementsLinkedList = loopBackGraph.TargtetMultiMeasurement.LinkViewSpecific.ElementsLinkedList;
			if (loopBackGraph.SelectionZone == SelectionZone.CableSection)
			{
				if (loopBackGraph.SelectedEvents != null)
				{
					ElementNode nextNode = elementsLinkedList.Head;
					do
					{
						// In the cable zone any node with a cable loop start counts, whichever
						// events are selected.
						if (nextNode.Value.HasCableLoopStart)
						{
							hasLoopStart = true;
							break;
						}
						nextNode = nextNode.Next;
					} while (nextNode != null);
				}
			}
			else
			{
				ElementNode nextNode = elementsLinkedList.Head;
				if (loopBackGraph.SelectedEvents != null)
				{
					// In the fiber zone only the first selected event's measurement pair is
					// searched. SelectedEvents must be non-empty.
					IEvent element = loopBackGraph.SelectedEvents[0];
					do
					{
						foreach (IBaseElement baseElement in nextNode.Value)
						{
							if (baseElement.MeasurementPair.Equals(element.MeasurementPair) && ((baseElement.SpanInfo & SpanInformation.FirstSpan) == SpanInformation.FirstSpan))
							{
								hasLoopStart = true;
								break;
							}
						}
						if (hasLoopStart)
						{
							break;
						}
						nextNode = nextNode.Next;
					} while (nextNode != null);
				}

			}

			return hasLoopStart;
		}

		/// <summary>
		/// This method handles loopback event selection
		/// </summary>
		/// <param name="sender">reference to sender</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void setLoopStart_Click(object sender, EventArgs e)
		{
			foreach (IEvent element in loopBackGraph.SelectedEvents)
			{
				SetElementLoopStart(element);
			}
			UpdateView(Selection.LinkElement);
		}

		/// <summary>
		/// This method handles loopback event selection
		/// </summary>
		/// <param name="sender">reference to sender</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void setLoopEnd_Click(object sender, EventArgs e)
		{
			foreach (IEvent element in loopBackGraph.SelectedEvents)
			{
				SetElementLoopEnd(element);
			}
			UpdateView(Selection.LinkElement);
		}

		/// <summary>
		/// Sets element loop start.
		/// </summary>
		/// <param name="element">The element.</param>
		private void SetElementLoopStart(IEvent element)
		{
			PhysicalEvent selectedEvent = null;
			selectedEvent = element.OriginalLinkElement;
			if (element.MeasurementPair.PrimaryMeasurement is BidirectionalTrace)
			{
				BidirectionalTrace loopbackMeasure = element.MeasurementPair.PrimaryMeasurement as BidirectionalTrace;
				LoopbackEventAnalysis loopback = new LoopbackEventAnalysis();
				loopback.LoopbackMeasure = loopbackMeasure;
				loopback.SetLoopStart(selectedEvent);
			}
			else if (element.MeasurementPair.PrimaryMeasurement is SinglePulseTrace)
			{
				SinglePulseTrace loopbackMeasure = element.MeasurementPair.PrimaryMeasurement as SinglePulseTrace;
				LoopbackEventAnalysis loopback = new LoopbackEventAnalysis();
				loopback.LoopbackMeasure = loopbackMeasure;
				loopback.SetLoopStart(selectedEvent);
			}
		}

		/// <summary>
		/// Sets element loop end.
		/// </summary>
		/// <param name="element">The element.</param>
		private void SetElementLoopEnd(IEvent element)
		{
			PhysicalEvent selectedEvent = null;
			selectedEvent = element.OriginalLinkElement;
			if (element.MeasurementPair.PrimaryMeasurement is BidirectionalTrace)
			{
				BidirectionalTrace loopbackMeasure = element.MeasurementPair.PrimaryMeasurement as BidirectionalTrace;
				LoopbackEventAnalysis loopback = new LoopbackEventAnalysis();
				loopback.LoopbackMeasure = loopbackMeasure;
				loopback.SetLoopEnd(selectedEvent);
			}
			else if (element.MeasurementPair.PrimaryMeasurement is SinglePulseTrace)
			{
				SinglePulseTrace loopbackMeasure = element.MeasurementPair.PrimaryMeasurement as SinglePulseTrace;
				LoopbackEventAnalysis loopback = new LoopbackEventAnalysis();
				loopback.LoopbackMeasure = loopbackMeasure;
				loopback.SetLoopEnd(selectedEvent);
			}
		}

		/// <summary>
		/// Sets element loop middle.
		/// </summary>
		/// <param name="element">The element.</param>
		private void SetElementLoopMiddle(IEvent element)
		{
			PhysicalEvent selectedEvent = null;
			selectedEvent = element.OriginalLinkElement;
			if (element.MeasurementPair.PrimaryMeasurement is BidirectionalTrace)
			{
				BidirectionalTrace loopbackMeasure = element.MeasurementPair.PrimaryMeasurement as BidirectionalTrace;
				LoopbackEventAnalysis loopback = new LoopbackEventAnalysis();
				loopback.LoopbackMeasure = loopbackMeasure;
				// Start and end are both set on the same event.
				loopback.SetLoopStart(selectedEvent);
				loopback.SetLoopEnd(selectedEvent);
			}
			else if (element.MeasurementPair.PrimaryMeasurement is SinglePulseTrace)
			{
				SinglePulseTrace loopbackMeasure = element.MeasurementPair.PrimaryMeasurement as SinglePulseTrace;
				LoopbackEventAnalysis loopback = new LoopbackEventAnalysis();
				loopback.LoopbackMeasure = loopbackMeasure;
				loopback.SetLoopStart(selectedEvent);
				loopback.SetLoopEnd(selectedEvent);
			}
		}

		/// <summary>
		/// Updates linkview for latest data.
		/// </summary>
		/// <param name="selectionType">Type of the selection.</param>
		private void UpdateView(Selection selectionType)
		{
			// The pair and element indices are captured before UpdateLinkView rebuilds the graph,
			// so that the same element, or the same section, can be selected again afterwards.
			// CurrentSelectedEvent must be set when this runs.
			int selectedPairIndex = loopBackGraph.TargtetMultiMeasurement.MeasurementPairs.IndexOf(loopBackGraph.CurrentSelectedEvent.MeasurementPair);
			int selectedElementIndex = 0;
			if (loopBackGraph.SelectionZone == SelectionZone.CableSection)
			{
				selectedElementIndex = loopBackGraph.CurrentSelectedEvent.CableElementDetails.Node.Value.Index;
			}
			else
			{
				selectedElementIndex = loopBackGraph.CurrentSelectedEvent.FiberElementDetails.Index;
			}

			//Update linkview
			loopBackGraph.UpdateLinkView(measurements, selectedPairIndex, selectedElementIndex);
			//If cable section has been selected then select that section again
			if (selectionType == Selection.LinkSection)
			{
				// Only a section selection is restored explicitly. Event selection is restored
				// through the indices passed to UpdateLinkView.
				loopBackGraph.SelectSection(selectedPairIndex, selectedElementIndex);
			}
			//Set loopback count
			SetLoopToIdentifyData();

			//Enable/disable loopback action items
			EnableDisableLoopActionItemsForEvents();

			//Enable/disable loopback action items for section
			EnableDisableLoopActionItemsForSection();
		}

		/// <summary>
		/// This method handles action after selecting Event.
		/// </summary>
		public void BuildResult()
		{
			//Save Loopback 
			SaveLoopback();
		}

		/// <summary>
		/// Gets step caption
		/// </summary>
		public string StepCaption
		{
			get { return ServiceRepository.ResourceManager.GetString("Loop_Localization"); }
		}

		/// <summary>
		/// Gets the control caption.
		/// </summary>
		/// <value>The control caption.</value>
		public string ControlCaption
		{
			get { return ServiceRepository.ResourceManager.GetString("Loop_Localization_Step"); }
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public void Initialize()
		{
			//Set UI initially based on loopback mode
			LoopbackModeChanged(false);

			//show the explicity as form on which activity bar is running
			Application.DoEvents();

			//show activity bar during process
			ActivityBar activityForm = new ActivityBar(Resources.ActivityBarMessage);
			try
			{
				measurements = new List<IMeasurement>();
				Dictionary<LoopbackMeasurementPair, Dictionary<string, string>> notPossiblePairs =
					new Dictionary<LoopbackMeasurementPair, Dictionary<string, string>>();

				Dictionary<LoopbackMeasurementPair, ErrorMessage> noEventFoundSelectedPairs =
					new Dictionary<LoopbackMeasurementPair, ErrorMessage>();

				Dictionary<LoopbackMeasurementPair, ErrorMessage> waveLengthMismatch =
					new Dictionary<LoopbackMeasurementPair, ErrorMessage>();

				if (creationType == LoopbackCreationType.Bidirectional)
				{
					//Initialize the collection of fiels to be processed for session
					dataModel.FilesToProcessForLoopback = new Dictionary<LoopbackMeasurementPair, List<ITestFile>>();
					foreach (LoopbackMeasurementPair objMeasPair in dataModel.CommonData.MeasurementPairCollection)
					{
						//Assure measuement pair is valid
						if (objMeasPair.Measurement1 != null && objMeasPair.Measurement2 != null)
						{
							MatchedFilePair filePair = new MatchedFilePair();
							// The Link1 choice decides which measurement of the pair is treated as
							// the AB file for bidirectional analysis.
							if (rdbLink1.Checked)
							{
								filePair.OtdrDataAbFile = objMeasPair.Measurement1.TestFile.Measurements;
								filePair.OtdrDataBaFile = objMeasPair.Measurement2.TestFile.Measurements;
							}
							else
							{
								filePair.OtdrDataAbFile = objMeasPair.Measurement2.TestFile.Measurements;
								filePair.OtdrDataBaFile = objMeasPair.Measurement1.TestFile.Measurements;
							}
							//list of common wavelength for this pair
							List<string> commonList = objMeasPair.Measurement1Wavelength.Intersect(objMeasPair.Measurement2Wavelength).ToList();
							// A pair with no shared wavelength is reported and is never analysed.
							if (commonList.Count == 0)
							{
								//When original file do not have common waveleng.
								waveLengthMismatch.Add(objMeasPair, new ErrorMessage()
								{
									Measurement1Error = Resources.Message_NoMatchingWavelengthFound,
									Measurement2Error = Resources.Message_NoMatchingWavelengthFound
								});
							}
							else if (((SinglePulseTrace)objMeasPair.Measurement1.MeasurementReaderObject).PhysicalEvents.Count > 0 && ((SinglePulseTrace)objMeasPair.Measurement2.MeasurementReaderObject).PhysicalEvents.Count > 0)
							{
								Dictionary<string, string> notPossibleList = new Dictionary<string, string>();
								var foundPairs = CreateBidirectionalMeasurements.StartBiDirectionalAnalysis(filePair, notPossibleList);
								if (notPossibleList.Count > 0)
								{
									//If session event is empty no need to process again
									notPossiblePairs.Add(objMeasPair, notPossibleList);
								}
								else
								{
									//Wavelengths not common to both measurements can not be processed
									var wavesNotMatch = objMeasPair.Measurement1Wavelength.Except(commonList).ToList();
									var waveNotMatch1 = objMeasPair.Measurement2Wavelength.Except(commonList).ToList();
									if ((wavesNotMatch.Count > 0) || (waveNotMatch1.Count > 0))
									{
										ErrorMessage message = new ErrorMessage();
										if (wavesNotMatch.Count > 0)
										{
											message.Measurement1Error = string.Format(Resources.Message_CannotProcessWavelengths, LoopbackUtilities.GetWavelengthString(wavesNotMatch));
										}
										if (waveNotMatch1.Count > 0)
										{
											message.Measurement2Error = string.Format(Resources.Message_CannotProcessWavelengths, LoopbackUtilities.GetWavelengthString(waveNotMatch1));
										}
										waveLengthMismatch.Add(objMeasPair, message);
									}
								}

								//Loopback process returns seses analysis pair exeds step will continue
								if (foundPairs.Count > 0)
								{
									// For the Link2 view the analysis is run again with
									// Measurement1 as AB, and that result is what gets queued. The
									// same notPossibleList is reused, so any entries the second
									// run adds land in the dictionary already referenced by
									// notPossiblePairs if the first run filled it.
									if (rdbLink2.Checked)
									{
										MatchedFilePair newFilePair = new MatchedFilePair();

										//Re-process assigning all the files to be added to project
										filePair.OtdrDataAbFile = objMeasPair.Measurement1.TestFile.Measurements;
										filePair.OtdrDataBaFile = objMeasPair.Measurement2.TestFile.Measurements;
										var allFound = CreateBidirectionalMeasurements.StartBiDirectionalAnalysis(filePair, notPossibleList);

										//add  all the found tests in to file
										dataModel.FilesToProcessForLoopback.Add(objMeasPair, allFound);
									}
									else
									{
										dataModel.FilesToProcessForLoopback.Add(objMeasPair, foundPairs);
									}

									//Keep for drawing
									foundPairs.ForEach(t => measurements.AddRange(t.Measurements));

								}
							}
							else
							{
								//If measurement has noe events it is not possible
								bool isError1 = ((SinglePulseTrace)objMeasPair.Measurement1.MeasurementReaderObject).PhysicalEvents.Count > 0;
								bool isError2 = ((SinglePulseTrace)objMeasPair.Measurement2.MeasurementReaderObject).PhysicalEvents.Count > 0;

								ErrorMessage message = new ErrorMessage();
								if (!isError1)
								{
									message.Measurement1Error = Resources.Message_NoEventsPresentInFile;
								}
								if (!isError2)
								{
									message.Measurement2Error = Resources.Message_NoEventsPresentInFile;
								}
								noEventFoundSelectedPairs.Add(objMeasPair, message);
							}
						}
					}
				}
				else
				{
					// Zero size hides the Link1/Link2 chooser outside Link2 mode while keeping the
					// control in the layout.
					grpBoxDisplayLinkViewFrom.Width = grpBoxDisplayLinkViewFrom.Height = 0;

					// pair all the root files
					foreach (LoopbackMeasurementPair objMeasPair in dataModel.CommonData.MeasurementPairCollection)
					{
						//Dont process if pair's first measurement is null
						if (objMeasPair.Measurement1 != null)
						{
							//If measurement has noe events it is not possible
							bool isError1 = ((SinglePulseTrace)objMeasPair.Measurement1.MeasurementReaderObject).PhysicalEvents.Count > 0;
							if (isError1)
							{
								//Add measurement to draw linkview
								measurements.AddRange(objMeasPair.Measurement1.TestFile.Measurements);
							}
							else
							{
								noEventFoundSelectedPairs.Add(objMeasPair, new ErrorMessage()
								{
									Measurement1Error = Resources.Message_NoEventsPresentInFile
								});
							}
						}
					}
				}

				//First load then apply changed setting to user interface
				pnlEventTable.Controls.Clear();
				// Manual buttons stay off when nothing could be drawn or when automatic mode is
				// selected.
				if (measurements.Count == 0 || rbAutomatic.Checked)
				{
					this.btnSetLoopStart.Enabled = this.btnSetLoopEnd.Enabled = this.btnSetLoopSection.Enabled = false;
				}
				//Display errors for the failed control.
				foreach (Control oldGrid in pnlError.Controls.Cast<Control>().ToList())
				{
					oldGrid.Dispose();
				}
				pnlError.Controls.Clear();
				FillErrorTable(noEventFoundSelectedPairs, waveLengthMismatch, notPossiblePairs);

				if (!isFtb)
				{
					if (measurements.Count > 0)
					{
						HideErrorPanelUI();
					}
					else
					{
						//Display error by default
						SetErrorPanelUI();
					}
				}
				else
				{
					// FTB uses a fixed compact size regardless of the error state.
					this.MinimumSize = new Size(500, 350);
					this.Size = new Size(500, 350);
					if (creationType == LoopbackCreationType.Bidirectional)
					{
						HideErrorPanelUI();
					}
					else
					{

						// Outside Link2 the summary on FTB is placed at the bottom with a fixed
						// height of 45.
						grbSummary.Location = new Point(0, 290);
						grbSummary.Size = new Size(500, 45);
					}
				}

				//Proceed till the measurements exceed 1
				if (measurements.Count > 0)
				{
					//Initialize linkview
					InitLinkView();
					// These display flags are set before the graph is added and drawn, so the
					// first drawing already uses them.
					loopBackGraph.DisplayLoopbackDetails = true;

					loopBackGraph.DisplayVirtualBidir = true;
					loopBackGraph.IgnoreBADirecton = true;

					//Put to linkview in session control.
					pnlEventTable.Controls.Add(loopBackGraph);
					//draw the linkview with measurements
					UpdateLinkView();
					// Automatic mode enables Next straight away unless the Link2 view is chosen.
					// In manual mode Link2 creation keeps Next off until loops are marked, and
					// session creation leaves it unchanged here.
					if (rbAutomatic.Checked && !rdbLink2.Checked)
					{
						NextSupported = true;
					}
					else if (rbManual.Checked)
					{
						//Session creation next button will be disable till manual
						//settings unless loop start/end not provided in atleast
						//one measurment pair
						if (dataModel.CommonData.CreationType == LoopbackCreationType.Bidirectional)
						{
							NextSupported = false;
						}
					}
				}
				else
				{
					// With no drawable measurements the step cannot continue.
					NextSupported = false;
				}

				//Set loopback count
				SetLoopToIdentifyData();

				// The message is only shown in manual mode and only after measurements were cut to
				// the limit.
				DisplayMessageIfSelectedMeasurementsExceeeds();



			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// The activity bar is closed even when processing throws. ParentForm must be
				// non-null when Activate is called.
				activityForm.Close();
				activityForm.Dispose();
				this.ParentForm.Activate();
			}
		}

		/// <summary>
		/// This method displays a message if the selected measurements exceeds the maximum row limit of grid.
		/// </summary>
		private void DisplayMessageIfSelectedMeasurementsExceeeds()
		{
			if (rbManual.Checked)
			{
				if (selectedMeasurementExceeded)
				{
					string message = string.Empty;
					if (dataModel.CommonData.CreationType == LoopbackCreationType.Unidirectional)
					{
						// The 200 shown in the message has to match the cap applied in
						// UpdateLinkView.
						message = string.Format(ServiceRepository.ResourceManager.GetString("MeasurementsLimitInLoopLocalization"), 200);
					}
					else
					{
						message = string.Format(ServiceRepository.ResourceManager.GetString("MeasurementsLimitInLoopLocalization"), 200);
					}
					MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// This method display error messages in tabular form.
		/// </summary>
		/// <param name="noEventFound">based on event count</param>
		/// <param name="wavelengthMismatch">based on wave length</param>
		/// <param name="notPossiblePairs">pairs for which bidirectional analysis was not possible</param>
		private void FillErrorTable(Dictionary<LoopbackMeasurementPair, ErrorMessage> noEventFound,
								Dictionary<LoopbackMeasurementPair, ErrorMessage> wavelengthMismatch, Dictionary<LoopbackMeasurementPair, Dictionary<string, string>> notPossiblePairs)
		{
			#region " alter headers name  "

			// The column names come from resources. AddRowToErrorTable looks them up again with
			// the same keys, so the keys must match.
			DataTable table = new DataTable();
			if (creationType == LoopbackCreationType.Bidirectional)
			{
				DataColumn colPairId = new DataColumn(ServiceRepository.ResourceManager.GetString("Pair"), typeof(int));
				table.Columns.Add(colPairId);
			}

			DataColumn column = new DataColumn(ServiceRepository.ResourceManager.GetString("OriginalFilename"), typeof(string));
			table.Columns.Add(column);

			DataColumn column2 = new DataColumn(Resources.EventTable_DirectionColumn, typeof(string));
			table.Columns.Add(column2);

			DataColumn column3 = new DataColumn(ServiceRepository.ResourceManager.GetString("ErrorDescription"), typeof(string));
			table.Columns.Add(column3);

			#endregion
			if (noEventFound != null && noEventFound.Count > 0)
			{
				foreach (KeyValuePair<LoopbackMeasurementPair, ErrorMessage> pair in noEventFound)
				{
					// Measurement2 rows are only added for Link2, because session pairs reach this
					// point with only Measurement1 checked.
					AddRowToErrorTable(table, pair.Key.PairId, pair.Key.Measurement1.Direction, Path.GetFileName(pair.Key.Measurement1.TestFile.FileName), pair.Value.Measurement1Error);
					if (creationType == LoopbackCreationType.Bidirectional)
					{
						//No need check null refe with already check in FromLinkedViewFiles()
						AddRowToErrorTable(table, pair.Key.PairId, pair.Key.Measurement2.Direction, Path.GetFileName(pair.Key.Measurement2.TestFile.FileName), pair.Value.Measurement2Error);
					}
				}
			}
			if (wavelengthMismatch != null && wavelengthMismatch.Count > 0)
			{
				foreach (KeyValuePair<LoopbackMeasurementPair, ErrorMessage> pair in wavelengthMismatch)
				{
					AddRowToErrorTable(table, pair.Key.PairId, pair.Key.Measurement1.Direction, Path.GetFileName(pair.Key.Measurement1.TestFile.FileName), pair.Value.Measurement1Error);
					AddRowToErrorTable(table, pair.Key.PairId, pair.Key.Measurement2.Direction, Path.GetFileName(pair.Key.Measurement2.TestFile.FileName), pair.Value.Measurement2Error);
				}
			}
			if (notPossiblePairs != null && notPossiblePairs.Count > 0)
			{
				foreach (KeyValuePair<LoopbackMeasurementPair, Dictionary<string, string>> pairs in notPossiblePairs)
				{
					LoopbackMeasurementPair pair = pairs.Key;
					foreach (KeyValuePair<string, string> individualRecords in pairs.Value)
					{
						// The key of each not-possible entry must exist in DestinationFile1, or
						// the indexer throws KeyNotFoundException. Each entry yields two rows, one
						// per direction, both carrying the same message.
						AddRowToErrorTable(table, pair.PairId, pair.Measurement1.Direction, pairs.Key.DestinationFile1[individualRecords.Key].OriginalFileNameAb, individualRecords.Value);
						AddRowToErrorTable(table, pair.PairId, pair.Measurement2.Direction, pairs.Key.DestinationFile1[individualRecords.Key].OriginalFileNameBa, individualRecords.Value);
					}

				}
			}

			BaseLoopbackGrid loopbackGrid = null;
			if (creationType == LoopbackCreationType.Bidirectional)
			{
				loopbackGrid = new BaseLoopbackGrid
				{
					Dock = DockStyle.Fill,
					CreationType = LoopbackCreationType.Bidirectional,
					MakeFirstColumnFixed = true
				};
				// The view is sorted by the Pair column, and ToTable below copies the rows in that
				// sorted order.
				table.DefaultView.Sort = ServiceRepository.ResourceManager.GetString("Pair");
			}
			else
			{
				loopbackGrid = new BaseLoopbackGrid
				{
					Dock = DockStyle.Fill,
					CreationType = LoopbackCreationType.Unidirectional
				};
			}
			loopbackGrid.SetDataSource(table.DefaultView.ToTable());
			pnlError.Controls.Add(loopbackGrid);

			//If there are no rows ,do not display error panel or its button
			btnToggleErrorDetails.Visible = table.Rows.Count != 0;
		}

		/// <summary>
		/// This method populates error rows in data table.
		/// </summary>
		/// <param name="errorTable"></param>
		/// <param name="session">session id of related measurementpair</param>
		/// <param name="direction">direction(a-->b one-->two)</param>
		/// <param name="originalFileName">original 1 to identify link, original 2 to identify loop</param>
		/// <param name="errorMessage">error message to display</param>
		private void AddRowToErrorTable(DataTable errorTable, int session, MeasurementDirection direction,
										string originalFileName, string errorMessage)
		{
			DataRow row = errorTable.NewRow();
			// The Pair column exists only for Link2 tables. This condition must stay in step with
			// the one in FillErrorTable, or the row indexer throws because the column is missing.
			if (creationType == LoopbackCreationType.Bidirectional)
			{
				row[ServiceRepository.ResourceManager.GetString("Pair")] = session;
			}
			row[ServiceRepository.ResourceManager.GetString("OriginalFilename")] = originalFileName;
			row[Resources.EventTable_DirectionColumn] = GetDirectionString(direction);
			row[ServiceRepository.ResourceManager.GetString("ErrorDescription")] = errorMessage;
			errorTable.Rows.Add(row);
		}



		/// <summary>
		/// Gets or sets the next supported.
		/// </summary>
		/// <value>The next supported.</value>
		public bool NextSupported
		{
			get { return nextSupported; }
			set
			{
				nextSupported = value;
				// The event is raised on every assignment, even when the value is unchanged, and
				// is passed null EventArgs.
				if (NextSupportedChanged != null)
				{
					NextSupportedChanged(this, null);
				}
			}
		}

		/// <summary>
		/// Occurs when [next supported changed].
		/// </summary>
		public event EventHandler NextSupportedChanged;

		/// <summary>
		/// Gets or sets the step status.
		/// </summary>
		/// <value>The step status.</value>
		public StepStatus StepStatus { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is active step.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is active step; otherwise, <c>false</c>.
		/// </value>
		public bool IsActiveStep { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to display keep original files in current project
		/// </summary>
		/// <value>
		/// 	<c>true</c> if display keep original files in current project; otherwise, <c>false</c>.
		/// </value>
		public bool DisplayKeepOriginalFilesInCurrentProject { get; set; }

		/// <summary>
		/// Gets the name of the step.
		/// </summary>
		string IStep.Name => this.Name;

		/// <summary>
		/// Release the resources.
		/// </summary>
		public void ReleaseResources()
		{
			//Remove all events/listners
			if (loopBackGraph != null)
			{
				loopBackGraph.Clear();
			}
		}

		/// <summary>
		/// A value indicating whether to display link 2 or not.
		/// </summary>
		bool displayLabelForLink2Selection;

		/// <summary>
		/// Gets a value indicating whether to display session or not.
		/// </summary>
		public bool DisplayLabelForLink2Selection
		{
			get { return displayLabelForLink2Selection; }
			set
			{
				displayLabelForLink2Selection = value;
				if (DisplayLabelForLink2SelectionSelectionChanged != null)
				{
					DisplayLabelForLink2SelectionSelectionChanged(this, null);
				}
			}
		}

		/// <summary>
		/// Occurs when [display label for session selection changed].
		/// </summary>
		public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;

		#region Initialize Loopback Creation Setting

		private void InitLoopbackLocalizationSettings()
		{
			// If Loopback mode is automatic then automatic radial will be checked and if Loopback mode is manual then manual radial will be checked.
			if (otdrProperties.LoopBackMode == LoopbackCreationMode.Automatic)
			{
				rbAutomatic.Checked = true;
			}
			else
			{
				rbManual.Checked = true;
			}

			// Insert current distance unit to the lable txtLoopLength and get the value of loop length from localization properties
			string distanceUnit = ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit.ToString();
			double loopLength = otdrProperties.LoopLength;
			// Tag keeps the last accepted text, and the validation code restores it after bad
			// input. The format is "F" followed by the precision, so a precision of 3 shows 1.5 as
			// 1.500.
			txtloopLength.Tag = txtloopLength.Text = OtdrBaseFileProcessing.TransformValueByMeters(loopLength, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit).ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
			lblDistanceUnit.Text = distanceUnit;
			lblDistanceUnit.Location = new Point(txtloopLength.Location.X + txtloopLength.Width, lblDistanceUnit.Location.Y);

		}
		#endregion

		#region Save Loopback Creation Setting

		/// <summary>
		/// This method save the user selected data and settings.
		/// </summary>
		private void SaveLoopback()
		{
			// The loop length is converted from the current distance unit to meters before it is stored.
			double loopLength = double.NaN;
			double loopLentxt = System.Convert.ToDouble(txtloopLength.Text);
			Unit currentUnit = ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit;
			// The stored loop length is always in meters, whatever unit is currently shown.
			loopLength = Kernos.Convert.ToUnit(loopLentxt, currentUnit, Unit.m);
			otdrProperties.LoopLength = loopLength;

			// If Automatic rbutton is checked then Loopback mode value is set as automatic otherwise Loopback mode is manual. 
			if (rbAutomatic.Checked)
			{
				otdrProperties.LoopBackMode = LoopbackCreationMode.Automatic;
			}
			else
			{
				otdrProperties.LoopBackMode = LoopbackCreationMode.Manual;
			}
		}
		#endregion

		#region  Event Handlers for Loopback Creation.

		/// <summary>
		/// Method used to set the Enable and diable textboxes .
		/// </summary>
		private void LoopbackModeChanged(bool loadingCompleted)
		{
			// If Loopback mode is Automatic then group box named Loop Set and only the  label of Loop Length will be visible.
			if (rbAutomatic.Checked)
			{
				this.txtloopLength.Enabled = this.lblLoopLength.Enabled = this.lblDistanceUnit.Enabled = true;
				//In stand alone, if the measurements are having atleast one automatic loop characteristics found, make next button Enable  Disable
				//Next will be enabled here and disabled if all the measurement records to be identified as loop are found other than link2
				// will be disabled by server validation.
				if (measurements != null && measurements.Count > 0 && loadingCompleted)
				{
					NextSupported = true;
				}

				// If its automatic don't allow to modify the manual option 
				this.btnSetLoopEnd.Enabled = this.btnSetLoopStart.Enabled = this.btnSetLoopSection.Enabled = false;

				if (this.ContextMenuStrip != null)
				{
					this.ContextMenuStrip.Items.Clear();
				}
			}
			else
			{
				this.txtloopLength.Enabled = this.lblLoopLength.Enabled = this.lblDistanceUnit.Enabled = false;
				// If Manual rbutton is checked, disables the controls Loop Length text box , its label and unit label and enables the button manual.
				//ensure show hide of buttons as per selections
				this.btnSetLoopEnd.Enabled = this.btnSetLoopStart.Enabled = true;
				// Manual mode always lowers Next first. SetLoopToIdentifyData below may raise it
				// again.
				NextSupported = false;

				SetLoopToIdentifyData();
				//Enable/Disable Toolstrip menu and button based on mouse click.

				EnableDisableLoopActionItemsForEvents();

				EnableDisableLoopActionItemsForSection();
			}
			// The Link2 view keeps Next off in both modes.
			if (rdbLink2.Checked)
			{
				NextSupported = false;
			}
		}

		/// <summary>
		/// Hides or shows the error panel
		/// </summary>
		/// <param name="sender">reference to sender</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnToggleErrorDetails_Click(object sender, EventArgs e)
		{
			// Whether the table is shown is read from the button caption, so both captions must
			// stay distinct.
			if (btnToggleErrorDetails.Text == ServiceRepository.ResourceManager.GetString("HideErrorTable"))
			{
				HideErrorPanelUI();
			}
			else
			{
				SetErrorPanelUI();
			}
		}

		private void HideErrorPanelUI()
		{
			btnToggleErrorDetails.Text = ServiceRepository.ResourceManager.GetString("UnHideErrorTable");
			pnlError.Dock = DockStyle.None;
			// Undocking and setting the height to 0 collapses the error panel without removing the
			// grid.
			pnlError.Height = 0;
			if (isFtb)
			{
				pnlEventTable.Height = 230;
				grbSummary.Height = 45;
			}
			else
			{
				grbSummary.Height = HIDE_THEN_HEIGHT;
			}
		}
		private void SetErrorPanelUI()
		{
			btnToggleErrorDetails.Text = ServiceRepository.ResourceManager.GetString("HideErrorTable");
			if (isFtb)
			{
				pnlError.Height = 65;
				// The FTB layout uses fixed coordinates that match the 500x350 size set in
				// Initialize.
				grbSummary.Location = new Point(0, 235);
				grbSummary.Size = new Size(500, 110);
			}
			else
			{
				grbSummary.Size = new Size(grbSummary.Width, ERROR_BOX_HEIGHT);
				pnlError.Height = 120;
			}
			pnlError.Dock = DockStyle.Fill;
		}

		private bool ValidateLoopLengthValue()
		{
			bool validate = false;
			// The limit of 5000 goes through the same unit transform used to display the loop
			// length, so the check compares values in the same unit as the text box.
			double maxDistance = Math.Abs(OtdrBaseFileProcessing.TransformValueByMeters(System.Convert.ToDouble(5000d), ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit));
			double enteredLength = double.NaN;
			if (!string.IsNullOrEmpty(this.txtloopLength.Text))
			{
				if (double.TryParse(this.txtloopLength.Text, out enteredLength))
				{
					// Both bounds are inclusive, so 0 and the maximum itself are accepted.
					if (enteredLength <= maxDistance && enteredLength >= 0)
					{
						int precisionValue = otdrProperties.DistanceAndLengthPrecisionValue;
						this.txtloopLength.Tag = this.txtloopLength.Text = enteredLength.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
						validate = true;
					}
					else
					{
						double minVal = double.NaN, maxVal = double.NaN;
						// The bounds shown to the user come from the formatter's text parsed back
						// into numbers. If parsing fails, TryParse leaves the value at 0.
						double.TryParse(OtdrFormatter.CurrentFormatter.FormatDistance(0), out minVal);
						string minValue = minVal.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());

						double.TryParse(OtdrFormatter.CurrentFormatter.FormatDistance(5000d), out maxVal);
						string maxValue = maxVal.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());

						MessageBox.Show(string.Format(Resources.InvalidRange_Message, ServiceRepository.ResourceManager.GetString("LoopLength"), minValue, maxValue), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						this.txtloopLength.Text = this.txtloopLength.Tag.ToString();
					}
				}
				else
				{
					MessageBox.Show(Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					txtloopLength.Text = this.txtloopLength.Tag.ToString();
				}
			}
			else
			{
				MessageBox.Show(ServiceRepository.ResourceManager.GetString("LoopLengthEmpty_Message"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtloopLength.Text = this.txtloopLength.Tag.ToString();
			}
			return validate;
		}

		private void txtloopLength_Validating(object sender, CancelEventArgs e)
		{
			if (!ValidateLoopLengthValue())
			{
				// Focus is kept on the box by making it the active control. e.Cancel is not set.
				this.ActiveControl = txtloopLength;
			}
		}

		private void txtloopLength_Click(object sender, EventArgs e)
		{
			// Only the first click after the box gains focus reselects the whole text. The flag is
			// cleared so that later clicks are left alone.
			if (this.txtLoopLengthActivated)
			{
				this.SelectTxtloopLength();
				this.txtLoopLengthActivated = false;
			}
		}

		/// <summary>
		/// Method to select the data in Loop Length control
		/// </summary>
		private void SelectTxtloopLength()
		{
			if (!String.IsNullOrEmpty(txtloopLength.Text))
			{
				this.txtloopLength.Select(0, this.txtloopLength.Text.Length);
			}
		}

		private void txtloopLength_Enter(object sender, EventArgs e)
		{
			originalValue = txtloopLength.Text;
			txtloopLength.SelectAll();
			this.txtLoopLengthActivated = true;
		}

		/// <summary>
		/// This method draws rectangle border around rdAutomatic and rdbDistance in UI.
		/// </summary>
		private void SetRectanges()
		{
			using (Brush lineBrush = new SolidBrush(Color.Black))
			using (Pen gray = new Pen(lineBrush))
			using (Graphics formGraphics = grpBoxLoopbackSettings.CreateGraphics())
			{
				const int yPos = 15;
				int xpos = rbAutomatic.Location.X - 5;
				int xpos1 = rbManual.Location.X - 5;
				int width = lblDistanceUnit.Right + 4;
				int pnlManualWidth = (btnSetLoopSection.Location.X + btnSetLoopSection.Width) - (xpos1) + 5;
				// The height of both rectangles is the group box height less 25, so a 100 pixel box
				// gives 75 pixel rectangles. They are drawn again on every paint.
				var adjustHeight = grpBoxLoopbackSettings.Height - HIDE_THEN_HEIGHT_FTB;


				formGraphics.DrawRectangle(gray, new Rectangle(new Point(xpos, yPos), new Size(width, adjustHeight)));

				formGraphics.DrawRectangle(gray, new Rectangle(new Point(xpos1, yPos), new Size(pnlManualWidth, adjustHeight)));
			}
		}
		/// <summary>
		/// This method draws the rectangle border whenever controls visisble
		/// </summary>
		/// <param name="sender">reference to sender</param>
		/// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
		private void grpBoxLoopbackSettings_Paint(object sender, PaintEventArgs e)
		{
			//Draw the rectangle around the controls

			SetRectanges();
		}


		/// <summary>
		/// Method to handle the checkted event of radio button automatic.
		/// </summary>
		/// <param name="sender">reference to sender</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void rbAutomatic_CheckedChanged(object sender, EventArgs e)
		{
			//All other controls will not be enable for settings for automatic mode
			if (rbAutomatic.Checked)
			{

				LoopbackModeChanged(true);
			}
		}

		/// <summary>
		/// Method to handle the checkted event of radio button Manual.
		/// </summary>
		/// <param name="sender">reference to sender</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void rbManual_CheckedChanged(object sender, EventArgs e)
		{
			//All other controls will be enabled for settings for manual mode
			if (rbManual.Checked)
			{
				LoopbackModeChanged(true);
				DisplayMessageIfSelectedMeasurementsExceeeds();
			}
		}
		/// <summary>
		/// This method shows set tolerance dialog.
		/// </summary>
		/// <param name="sender">reference to sender</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnSetTolerance_Click(object sender, EventArgs e)
		{
			//Open set tolerance UI to set tolerace parameter for thresolds
			using (SetTolerance setTolerance = new SetTolerance(measurements))
			{
				setTolerance.ToleranceModified += dialog_ToleranceModified;
				setTolerance.ShowDialog(this);
				// The result is read after the dialog closes and before it is disposed. The
				// handler is detached so the dialog does not keep a reference to this control.
				dataModel.IsToleranceModified = setTolerance.IsToleranceModified;
				setTolerance.ToleranceModified -= dialog_ToleranceModified;
			}
		}


		/// <summary>
		/// This method calls to initialize when tolerance is modified.
		/// </summary>
		/// <param name="sender">reference to sender</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void dialog_ToleranceModified(object sender, EventArgs e)
		{
			if (measurements != null && measurements.Count > 0)
			{
				// Link2 pairs come from bidirectional analysis and are rebuilt in full after a
				// tolerance change. Other creation types only need a redraw.
				if (creationType == LoopbackCreationType.Bidirectional)
				{
					Initialize();
				}
				else
				{
					UpdateLinkView();
				}
			}
		}
		/// <summary>
		/// This event handler method gets called when user choosed link-view-file from.
		/// </summary>
		/// <param name="sender">reference to the sender</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void rdbLink_Click(object sender, EventArgs e)
		{
			if (rdbLink1.Checked)
			{
				this.pictureBox1.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Link1;
				this.DisplayLabelForLink2Selection = false;

			}
			else
			{
				this.pictureBox1.Image = global::Ralsanex.FastReporter.OtdrPlug.Properties.Resources.Link2;
				this.DisplayLabelForLink2Selection = true;
			}
			// Switching the link view rebuilds all pairs, because the AB/BA assignment depends on
			// the choice.
			Initialize();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoopStartEnd));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.grbMain = new System.Windows.Forms.GroupBox();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlEventTable = new System.Windows.Forms.Panel();
			this.pnlLoopSet = new System.Windows.Forms.Panel();
			this.grpBoxLoopbackSettings = new System.Windows.Forms.GroupBox();
			this.btnSetTolerance = new System.Windows.Forms.Button();
			this.btnSetLoopSection = new System.Windows.Forms.Button();
			this.rbManual = new System.Windows.Forms.RadioButton();
			this.btnSetLoopStart = new System.Windows.Forms.Button();
			this.btnSetLoopEnd = new System.Windows.Forms.Button();
			this.lblDistanceUnit = new System.Windows.Forms.Label();
			this.rbAutomatic = new System.Windows.Forms.RadioButton();
			this.txtloopLength = new System.Windows.Forms.TextBox();
			this.lblLoopLength = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.grbSummary = new System.Windows.Forms.GroupBox();
			this.pnlErrorGrid = new System.Windows.Forms.Panel();
			this.pnlError = new System.Windows.Forms.Panel();
			this.pnlerrorbutton = new System.Windows.Forms.Panel();
			this.lblLoopToIdentify = new System.Windows.Forms.Label();
			this.txtLoopToIdentifyCont = new System.Windows.Forms.TextBox();
			this.btnToggleErrorDetails = new System.Windows.Forms.Button();
			this.grpBoxDisplayLinkViewFrom = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.rdbLink2 = new System.Windows.Forms.RadioButton();
			this.rdbLink1 = new System.Windows.Forms.RadioButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.grbMain.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlLoopSet.SuspendLayout();
			this.grpBoxLoopbackSettings.SuspendLayout();
			this.panel1.SuspendLayout();
			this.grbSummary.SuspendLayout();
			this.pnlErrorGrid.SuspendLayout();
			this.pnlerrorbutton.SuspendLayout();
			this.grpBoxDisplayLinkViewFrom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.Controls.Add(this.grbMain);
			// 
			// splitContainer1.Panel2
			// 
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			// 
			// grbMain
			// 
			resources.ApplyResources(this.grbMain, "grbMain");
			this.grbMain.Controls.Add(this.pnlTop);
			this.grbMain.Name = "grbMain";
			this.grbMain.TabStop = false;
			// 
			// pnlTop
			// 
			resources.ApplyResources(this.pnlTop, "pnlTop");
			this.pnlTop.Controls.Add(this.pnlEventTable);
			this.pnlTop.Controls.Add(this.pnlLoopSet);
			this.pnlTop.Name = "pnlTop";
			// 
			// pnlEventTable
			// 
			resources.ApplyResources(this.pnlEventTable, "pnlEventTable");
			this.pnlEventTable.Name = "pnlEventTable";
			// 
			// pnlLoopSet
			// 
			resources.ApplyResources(this.pnlLoopSet, "pnlLoopSet");
			this.pnlLoopSet.Controls.Add(this.grpBoxLoopbackSettings);
			this.pnlLoopSet.Name = "pnlLoopSet";
			// 
			// grpBoxLoopbackSettings
			// 
			resources.ApplyResources(this.grpBoxLoopbackSettings, "grpBoxLoopbackSettings");
			this.grpBoxLoopbackSettings.Controls.Add(this.btnSetTolerance);
			this.grpBoxLoopbackSettings.Controls.Add(this.btnSetLoopSection);
			this.grpBoxLoopbackSettings.Controls.Add(this.rbManual);
			this.grpBoxLoopbackSettings.Controls.Add(this.btnSetLoopStart);
			this.grpBoxLoopbackSettings.Controls.Add(this.btnSetLoopEnd);
			this.grpBoxLoopbackSettings.Controls.Add(this.lblDistanceUnit);
			this.grpBoxLoopbackSettings.Controls.Add(this.rbAutomatic);
			this.grpBoxLoopbackSettings.Controls.Add(this.txtloopLength);
			this.grpBoxLoopbackSettings.Controls.Add(this.lblLoopLength);
			this.grpBoxLoopbackSettings.Name = "grpBoxLoopbackSettings";
			this.grpBoxLoopbackSettings.TabStop = false;
			this.grpBoxLoopbackSettings.Paint += new System.Windows.Forms.PaintEventHandler(this.grpBoxLoopbackSettings_Paint);
			// 
			// btnSetTolerance
			// 
			resources.ApplyResources(this.btnSetTolerance, "btnSetTolerance");
			this.btnSetTolerance.Name = "btnSetTolerance";
			this.btnSetTolerance.UseVisualStyleBackColor = true;
			this.btnSetTolerance.Click += new System.EventHandler(this.btnSetTolerance_Click);
			// 
			// btnSetLoopSection
			// 
			resources.ApplyResources(this.btnSetLoopSection, "btnSetLoopSection");
			this.btnSetLoopSection.Name = "btnSetLoopSection";
			this.btnSetLoopSection.UseVisualStyleBackColor = true;
			// 
			// rbManual
			// 
			resources.ApplyResources(this.rbManual, "rbManual");
			this.rbManual.Name = "rbManual";
			this.rbManual.UseVisualStyleBackColor = true;
			this.rbManual.CheckedChanged += new System.EventHandler(this.rbManual_CheckedChanged);
			// 
			// btnSetLoopStart
			// 
			resources.ApplyResources(this.btnSetLoopStart, "btnSetLoopStart");
			this.btnSetLoopStart.Name = "btnSetLoopStart";
			this.btnSetLoopStart.UseVisualStyleBackColor = true;
			// 
			// btnSetLoopEnd
			// 
			resources.ApplyResources(this.btnSetLoopEnd, "btnSetLoopEnd");
			this.btnSetLoopEnd.Name = "btnSetLoopEnd";
			this.btnSetLoopEnd.UseVisualStyleBackColor = true;
			// 
			// lblDistanceUnit
			// 
			resources.ApplyResources(this.lblDistanceUnit, "lblDistanceUnit");
			this.lblDistanceUnit.Name = "lblDistanceUnit";
			// 
			// rbAutomatic
			// 
			resources.ApplyResources(this.rbAutomatic, "rbAutomatic");
			this.rbAutomatic.Checked = true;
			this.rbAutomatic.Name = "rbAutomatic";
			this.rbAutomatic.TabStop = true;
			this.rbAutomatic.UseVisualStyleBackColor = true;
			this.rbAutomatic.CheckedChanged += new System.EventHandler(this.rbAutomatic_CheckedChanged);
			// 
			// txtloopLength
			// 
			resources.ApplyResources(this.txtloopLength, "txtloopLength");
			this.txtloopLength.Name = "txtloopLength";
			this.txtloopLength.Click += new System.EventHandler(this.txtloopLength_Click);
			this.txtloopLength.Enter += new System.EventHandler(this.txtloopLength_Enter);
			this.txtloopLength.Validating += new System.ComponentModel.CancelEventHandler(this.txtloopLength_Validating);
			// 
			// lblLoopLength
			// 
			resources.ApplyResources(this.lblLoopLength, "lblLoopLength");
			this.lblLoopLength.Name = "lblLoopLength";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.grbSummary);
			this.panel1.Controls.Add(this.grpBoxDisplayLinkViewFrom);
			this.panel1.Name = "panel1";
			// 
			// grbSummary
			// 
			resources.ApplyResources(this.grbSummary, "grbSummary");
			this.grbSummary.Controls.Add(this.pnlErrorGrid);
			this.grbSummary.Controls.Add(this.pnlerrorbutton);
			this.grbSummary.Name = "grbSummary";
			this.grbSummary.TabStop = false;
			// 
			// pnlErrorGrid
			// 
			resources.ApplyResources(this.pnlErrorGrid, "pnlErrorGrid");
			this.pnlErrorGrid.Controls.Add(this.pnlError);
			this.pnlErrorGrid.Name = "pnlErrorGrid";
			// 
			// pnlError
			// 
			resources.ApplyResources(this.pnlError, "pnlError");
			this.pnlError.Name = "pnlError";
			// 
			// pnlerrorbutton
			// 
			resources.ApplyResources(this.pnlerrorbutton, "pnlerrorbutton");
			this.pnlerrorbutton.Controls.Add(this.lblLoopToIdentify);
			this.pnlerrorbutton.Controls.Add(this.txtLoopToIdentifyCont);
			this.pnlerrorbutton.Controls.Add(this.btnToggleErrorDetails);
			this.pnlerrorbutton.Name = "pnlerrorbutton";
			// 
			// lblLoopToIdentify
			// 
			resources.ApplyResources(this.lblLoopToIdentify, "lblLoopToIdentify");
			this.lblLoopToIdentify.Name = "lblLoopToIdentify";
			// 
			// txtLoopToIdentifyCont
			// 
			resources.ApplyResources(this.txtLoopToIdentifyCont, "txtLoopToIdentifyCont");
			this.txtLoopToIdentifyCont.Name = "txtLoopToIdentifyCont";
			// 
			// btnToggleErrorDetails
			// 
			resources.ApplyResources(this.btnToggleErrorDetails, "btnToggleErrorDetails");
			this.btnToggleErrorDetails.Name = "btnToggleErrorDetails";
			this.btnToggleErrorDetails.UseVisualStyleBackColor = true;
			// 
			// grpBoxDisplayLinkViewFrom
			// 
			resources.ApplyResources(this.grpBoxDisplayLinkViewFrom, "grpBoxDisplayLinkViewFrom");
			this.grpBoxDisplayLinkViewFrom.Controls.Add(this.pictureBox1);
			this.grpBoxDisplayLinkViewFrom.Controls.Add(this.rdbLink2);
			this.grpBoxDisplayLinkViewFrom.Controls.Add(this.rdbLink1);
			this.grpBoxDisplayLinkViewFrom.Name = "grpBoxDisplayLinkViewFrom";
			this.grpBoxDisplayLinkViewFrom.TabStop = false;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// rdbLink2
			// 
			resources.ApplyResources(this.rdbLink2, "rdbLink2");
			this.rdbLink2.Name = "rdbLink2";
			this.rdbLink2.UseVisualStyleBackColor = true;
			this.rdbLink2.Click += new System.EventHandler(this.rdbLink_Click);
			// 
			// rdbLink1
			// 
			resources.ApplyResources(this.rdbLink1, "rdbLink1");
			this.rdbLink1.Checked = true;
			this.rdbLink1.Name = "rdbLink1";
			this.rdbLink1.TabStop = true;
			this.rdbLink1.UseVisualStyleBackColor = true;
			this.rdbLink1.Click += new System.EventHandler(this.rdbLink_Click);
			// 
			// pnlMain
			// 
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Controls.Add(this.splitContainer1);
			this.pnlMain.Name = "pnlMain";
			// 
			// LoopStartEnd
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "LoopStartEnd";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.grbMain.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlLoopSet.ResumeLayout(false);
			this.grpBoxLoopbackSettings.ResumeLayout(false);
			this.grpBoxLoopbackSettings.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.grbSummary.ResumeLayout(false);
			this.pnlErrorGrid.ResumeLayout(false);
			this.pnlerrorbutton.ResumeLayout(false);
			this.pnlerrorbutton.PerformLayout();
			this.grpBoxDisplayLinkViewFrom.ResumeLayout(false);
			this.grpBoxDisplayLinkViewFrom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
