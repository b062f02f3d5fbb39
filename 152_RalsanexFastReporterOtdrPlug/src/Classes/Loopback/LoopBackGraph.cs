/*
 * A WinForms control that hosts a link fiber view and records which events the user has selected
 * in it. The constructor sets up the hosted view's display options and precisions; meter and mile
 * distance units get no distance precision. UpdateLinkView builds a multi-measurement from the
 * given measurements and, if IgnoreBADirecton is set, first turns BA measurements into AB. It
 * loads this into the view through Reset, reads the view's main element back into SelectedEvents
 * and recounts failed loops. A section selection in the view fills PreviousEvents and NextEvents,
 * while an element selection fills SelectedEvents, and each clears the other group.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
	public sealed class LoopBackGraph : UserControl
	{
		internal LinkFiberView LinkFiberView;
		/// <summary>
		/// PreviousEvents and NextEvents start empty, while SelectedEvents starts null.
		/// </summary>
		private List<IEvent> previousEvents = new List<IEvent>();
		private List<IEvent> nextEvents = new List<IEvent>();
		private List<IEvent> selectedEvents;
		/// <summary>
		/// These are plain delegate fields, not events, and are called with the hosted view as
		/// sender and empty arguments.
		/// </summary>
		internal EventHandler LinkEventSelected;
		internal EventHandler FiberSectionSelected;
		private System.ComponentModel.IContainer components;

		public LoopBackGraph()
		{
			InitializeComponent();
			LinkFiberView = new LinkFiberView
			{
				ShowSectionLength = true,
				FiberSectionEnabled = true,
				ShowLinkElementTooltip = true,
				Dock = DockStyle.Fill,
				FocusColorRequired = false,
				DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit
			};

			LinkFiberView.DisplayFormattingType = LinkViewData.LinkViewData.FormattingType.Loopback;
			LinkFiberView.LossPrecision = OtdrProperties.CreateInstance().LossPrecisionValue;
			LinkFiberView.ReflectancePrecision = OtdrProperties.CreateInstance().ReflectancePrecisionValue;
			LinkFiberView.AttenuationPrecision = OtdrProperties.CreateInstance().AttenuationPrecisionValue;

			// Meters and miles leave the distance precision null; any other unit uses the
			// configured distance and length precision.
			if (ServiceRepository.ApplicationSetting.DistanceUnit == Ralsanex.Kernos.Unit.m || ServiceRepository.ApplicationSetting.DistanceUnit == Ralsanex.Kernos.Unit.mi)
				LinkFiberView.PositionOrDistancePrecision = null;
			else
				LinkFiberView.PositionOrDistancePrecision = OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;

			LinkFiberView.LinkedElementSelected += linkFiberView_LinkedEventSelected;
			LinkFiberView.FiberSectionSelected += linkFiberView_FiberSectionSelected;
			Controls.Add(LinkFiberView);
		}

		/// <summary>
		/// Counts the measurement pairs whose primary loop status is Fail; it is recomputed after
		/// each non-empty UpdateLinkView.
		/// </summary>
		internal int LoopToIdentifyCount { get; private set; }

		internal bool DisplayLoopbackDetails { get; set; }
		internal bool DisplayVirtualBidir { get; set; }

		/// <summary>
		/// When true, SetABDirectionToMeasurments rewrites BA measurements as AB before the view is
		/// built.
		/// </summary>
		internal bool IgnoreBADirecton { get; set; }


		internal List<IEvent> SelectedEvents
		{
			get
			{
				return selectedEvents;
			}
			
			private set
			{
				selectedEvents = value;
			}
		}

		internal LinkViewData.LinkViewData.SelectionZone SelectionZone { get; set; }

		internal ITargtetMultiMeasurement TargtetMultiMeasurement
		{
			get
			{
				return LinkFiberView.TargetMultiMeasurement;
			}
		}

		internal IEvent CurrentSelectedEvent
		{
			get
			{
				return LinkFiberView.MainElement as IEvent;
			}
		}

		public List<IEvent> PreviousEvents
		{
			get
			{
				return previousEvents;
			}

			set
			{
				previousEvents = value;
			}
		}

		public List<IEvent> NextEvents
		{
			get
			{
				return nextEvents;
			}
			set
			{
				nextEvents = value;
			}
		}

		private void linkFiberView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
		{
			// New lists are created instead of clearing the old ones, so lists handed out earlier
			// through PreviousEvents or NextEvents keep their contents.
			SelectedEvents = null;
			previousEvents = new List<IEvent>();
			nextEvents = new List<IEvent>();

			// With no single current event, the whole section was chosen and both sides take every
			// event, giving the Section zone; otherwise one event per side gives the Element zone.
			if (e.CurrentEvent == null)
			{
				previousEvents.AddRange(e.PreviousEvents);
				nextEvents.AddRange(e.CurrentEvents);
				SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
			}
			else
			{
				previousEvents.Add(e.PreviousEvent);
				nextEvents.Add(e.CurrentEvent);
				SelectionZone = LinkViewData.LinkViewData.SelectionZone.Element;
			}
			
			if (FiberSectionSelected != null)
			{
				FiberSectionSelected(LinkFiberView, EventArgs.Empty);
			}
		}

		private void linkFiberView_LinkedEventSelected(object sender, LinkElementEventArgs e)
		{
			// From here on PreviousEvents and NextEvents are null until a fiber section is
			// selected again.
			PreviousEvents = NextEvents = null;
			SelectedEvents = new List<IEvent>();

			if (e.Event == null)
			{
				SelectedEvents.AddRange(e.Events);
				SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
			}
			else
			{
				SelectedEvents.Add(e.Event);
				SelectionZone = LinkViewData.LinkViewData.SelectionZone.Element;
			}

			if (LinkEventSelected != null)
			{
				LinkEventSelected(LinkFiberView, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Asks the view to select the given measure and event, then rebuilds PreviousEvents and
		/// NextEvents from the node of the view's main element. It clears the existing lists, so
		/// both must be non-null.
		/// </summary>
		internal void SelectSection(int measureIndex, int selectedEventIndex)
		{
			LinkFiberView.SelectSection(measureIndex, selectedEventIndex);
			previousEvents.Clear();
			nextEvents.Clear();

			if (LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Section)
			{
				// Elements that are not IEvent are added as null entries.
				foreach (IBaseElement eventDetails in LinkFiberView.MainElement.CableElementDetails.Node.Value)
				{
					nextEvents.Add(eventDetails as IEvent);
				}

				foreach (IBaseElement eventDetails in LinkFiberView.MainElement.CableElementDetails.Node.Previous.Value)
				{
					previousEvents.Add(eventDetails as IEvent);
				}
			}
			else
			{
				nextEvents.Add(LinkFiberView.MainElement as IEvent);
				// In the Element zone only one previous event is kept: the first one in the
				// previous node that shares the selected event's measurement pair.
				foreach (IBaseElement eventDetails in LinkFiberView.MainElement.CableElementDetails.Node.Previous.Value)
				{
					if (CurrentSelectedEvent.MeasurementPair == eventDetails.MeasurementPair)
					{
						previousEvents.Add(eventDetails as IEvent);
						break;
					}
				}
			}
			SelectedEvents = null;
		}

		/// <summary>
		/// An empty measurement list leaves the control unchanged. This overload always selects
		/// measure 0 and event 0. The flag shows both the elements before A and the elements after
		/// B.
		/// </summary>
		public void UpdateLinkView(List<IMeasurement> measurements, bool displyElementAfterBandBeforeA )
		{
			if (measurements.Count > 0)
			{
				this.Refresh();
				SetABDirectionToMeasurments(measurements);
				var tm = TargetMeasurement.GetLinkViewTargetMultiMeasurement(measurements);
				tm.ShowElementsAfterB = displyElementAfterBandBeforeA;
				tm.ShowElementsBeforeA = displyElementAfterBandBeforeA;
				tm.IsLoopbackMeasurement = DisplayLoopbackDetails;

				// Every pair's primary details are marked virtual or not to match
				// DisplayVirtualBidir.
				tm.MeasurementPairs.ForEach(pair => { pair.PrimaryMeasureDetails.Virtual = DisplayVirtualBidir; });
				
				Reset(tm, 0, 0);

				// SelectedEvents is rebuilt only when the view has a main element; in the Section
				// zone it takes every element of that element's node.
				if (LinkFiberView.MainElement != null)
				{
					IEvent selectedEvent = LinkFiberView.MainElement as IEvent;
					SelectedEvents = new List<IEvent>();
					if (LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Section)
					{
						foreach (IBaseElement eventDetails in selectedEvent.CableElementDetails.Node.Value)
						{
							SelectedEvents.Add(eventDetails as IEvent);
						}
					}
					else
					{
						SelectedEvents.Add(selectedEvent as IEvent);
					}
				}
				FindLooptoIdentifyCount();
				SelectionZone = LinkFiberView.SelectionZone;
			}
		}
		
		/// <summary>
		/// Unlike the other overload, this one leaves the before-A and after-B display flags
		/// untouched. It reads the main element without a null check.
		/// </summary>
		public void UpdateLinkView(List<IMeasurement> measurements, int measureIndex, int selectedEventIndex)
		{
			if (measurements.Count > 0)
			{
				this.Refresh();
				SetABDirectionToMeasurments(measurements);
				var tm = TargetMeasurement.GetLinkViewTargetMultiMeasurement(measurements);
				tm.IsLoopbackMeasurement = DisplayLoopbackDetails;
				tm.MeasurementPairs.ForEach(pair => { pair.PrimaryMeasureDetails.Virtual = DisplayVirtualBidir; });
				
				Reset(tm, measureIndex, selectedEventIndex);
				IEvent selectedEvent = LinkFiberView.MainElement as IEvent;
				SelectedEvents = new List<IEvent>();

				if (LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Section)
				{
					foreach (IBaseElement eventDetails in selectedEvent.CableElementDetails.Node.Value)
					{
						SelectedEvents.Add(eventDetails as IEvent);
					}
				}
				else
				{
					SelectedEvents.Add(selectedEvent as IEvent);
				}

				SelectionZone = LinkFiberView.SelectionZone;
				FindLooptoIdentifyCount();
			}	
		}

		/// <summary>
		/// A null multi-measurement leaves the view as it was; otherwise the view is cleared before
		/// the new elements are set.
		/// </summary>
		private void Reset(ITargtetMultiMeasurement tm, int measureIndex, int selectedEventIndex)
		{
			if (tm != null)
			{
				try
				{
					LinkFiberView.Clear();
					LinkFiberView.SetElements(tm, measureIndex, selectedEventIndex, true);
				}
				catch (System.ComponentModel.Win32Exception)
				{
					throw;
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		private void FindLooptoIdentifyCount()
		{
			// For example, three pairs with loop statuses Pass, Fail and Fail give a count of 2.
			LoopToIdentifyCount = LinkFiberView.TargetMultiMeasurement.MeasurementPairs.Count(m => m.PrimaryMeasureDetails.LoopStatus == LinkViewData.LinkViewData.Status.Fail);
		}

		/// <summary>
		/// Disposes the hosted view and sets all three event lists to null.
		/// </summary>
		internal void Clear()
		{
			if (LinkFiberView != null)
			{
				LinkFiberView.Clear();
				LinkFiberView.Dispose();
			}
			PreviousEvents = null;
			NextEvents = null;
			SelectedEvents = null;
		}


		/// <summary>
		/// Changes the caller's measurements in place. Each BA measurement becomes AB, and its
		/// reader object, cast to SinglePulseTrace, has its fiber locations direction set to AToB.
		/// </summary>
		private void SetABDirectionToMeasurments(List<IMeasurement> measurements)
		{
			if (IgnoreBADirecton)
			{
				foreach (var measurment in measurements)
				{
					if (measurment.Direction == Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.BA)
					{
						measurment.Direction = Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB;
						(measurment.MeasurementReaderObject as Ralsanex.Otdr.SinglePulseTrace).FiberInformation.LocationsDirection = Kernos.Optical.LocationsDirection.AToB;
					}
				}
			}
		}

		/// <summary>
		/// Clear runs after the base disposal, so the hosted view is disposed even when disposing
		/// is false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);

			Clear();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
