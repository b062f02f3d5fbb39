/*
 * Holds the configuration and results of one line measurement: link elements and reports,
 * measurement steps, single-pulse traces, loss budgets, thresholds and OTDR parameters. Custom
 * serialization pairs the info constructor with GetObjectData under matching keys, and
 * OnDeserialized then replaces missing reference fields with empty instances. Copying goes through
 * CloneReferenceMembers: its clean mode empties result collections for CloneAndClean, while
 * CloneOnlyResults briefly swaps raw data out of this instance before cloning.
 * FillCultureDependentData walks the whole link tree to attach display data and validation states.
 * The collection type serializes its items as one array and refills itself after deserialization.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;

namespace Ralsanex.Olm
{
	[Serializable]
	[KnownType(typeof(ModuleInformation))]
	[XmlInclude(typeof(ModuleInformation))]
	[DataContract]
	public class OlmLineMeasurement : Ralsanex.Kernos.Optical.Measure
	{
		/// <summary>
		/// Every collection, the HRD reference element and the thresholds start non-null, which the
		/// null-rejecting setters then preserve; calibrationEepromData starts null and id starts
		/// empty from its field initializer.
		/// </summary>
		public OlmLineMeasurement()
		{
			linkElements = new LinkElementCollection();
			linkReports = new LinkReportCollection();
			measurementSteps = new MeasurementStepCollection();
			singlePulseTraces = new SinglePulseTraceCollection();
			hrdReferenceElement = new LinkElement();
			otdrParameters = new OtdrParametersCollection();
			thresholds = new Thresholds();
		}

		/// <summary>
		/// Reads back the keys written by GetObjectData, so a key renamed in only one of the two
		/// places is skipped here and the field keeps its default.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.", MessageId = "1", Justification = "Application deserialization won't pass null context.")]
		[CLSCompliant(false)]
		protected OlmLineMeasurement(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// A SerializationException from a read leaves only that field at its default;
			// OnDeserialized then replaces the null ones.
			try
			{
				calibrationEepromData = (byte[])info.GetValue("calibrationEepromData", typeof(byte[]));
			}
			catch (SerializationException)
			{
			}
			try
			{
				linkElements = (LinkElementCollection)info.GetValue("linkElements", typeof(LinkElementCollection));
			}
			catch (SerializationException)
			{
			}
			try
			{
				linkReports = (LinkReportCollection)info.GetValue("linkReports", typeof(LinkReportCollection));
			}
			catch (SerializationException)
			{
			}
			try
			{
				measurementSteps = (MeasurementStepCollection)info.GetValue("measurementSteps", typeof(MeasurementStepCollection));
			}
			catch (SerializationException)
			{
			}
			try
			{
				singlePulseTraces = (SinglePulseTraceCollection)info.GetValue("singlePulseTraces", typeof(SinglePulseTraceCollection));
			}
			catch (SerializationException)
			{
			}
			try
			{
				// The status is stored as an Int32, to pair with GetInt32 here, and any stored
				// integer is cast as is.
				completionStatus = (CompletionStatus)info.GetInt32("completionStatus");
			}
			catch (SerializationException)
			{
			}
			try
			{
				id = (string)info.GetString("id");
			}
			catch (SerializationException)
			{
			}
			try
			{
				lossBudgetPerConnector = (double)info.GetDouble("lossBudgetPerConnector");
			}
			catch (SerializationException)
			{
			}
			try
			{
				lossBudgetPerSplice = (double)info.GetDouble("lossBudgetPerSplice");
			}
			catch (SerializationException)
			{
			}
			try
			{
				faultLinkLossThreshold = (double)info.GetDouble("faultLinkLossThreshold");
			}
			catch (SerializationException)
			{
			}
			try
			{
				hrdReferenceElement = (LinkElement)info.GetValue("hrdReferenceElement", typeof(LinkElement));
			}
			catch (SerializationException)
			{
			}
			try
			{
				otdrParameters = (OtdrParametersCollection)info.GetValue("otdrParameters", typeof(OtdrParametersCollection));
			}
			catch (SerializationException)
			{
			}
			try
			{
				thresholds = (Thresholds)info.GetValue("thresholds", typeof(Thresholds));
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Writes the base data first, then each field under the key the info constructor reads
		/// back.
		/// </summary>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			base.GetObjectData(info, context);

			info.AddValue("calibrationEepromData", calibrationEepromData);
			info.AddValue("linkElements", linkElements);
			info.AddValue("linkReports", linkReports);
			info.AddValue("measurementSteps", measurementSteps);
			info.AddValue("singlePulseTraces", singlePulseTraces);
			info.AddValue("completionStatus", (Int32)completionStatus);
			info.AddValue("id", id);
			info.AddValue("lossBudgetPerConnector", lossBudgetPerConnector);
			info.AddValue("lossBudgetPerSplice", lossBudgetPerSplice);
			info.AddValue("faultLinkLossThreshold", faultLinkLossThreshold);
			info.AddValue("hrdReferenceElement", hrdReferenceElement);
			info.AddValue("otdrParameters", otdrParameters);
			info.AddValue("thresholds", thresholds);
		}

		[OnDeserializing]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OnDeserializing(StreamingContext context)
		{
		}

		/// <summary>
		/// Runs after the fields are read and replaces each null reference field with an empty
		/// instance, so a stream lacking a key still yields usable collections;
		/// calibrationEepromData is left as read and may stay null, and completionStatus and the
		/// doubles keep the read value or zero.
		/// </summary>
		[OnDeserialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OnDeserialized(StreamingContext context)
		{
			if (linkElements == null)
			{
				linkElements = new LinkElementCollection();
			}
			if (linkReports == null)
			{
				linkReports = new LinkReportCollection();
			}
			if (measurementSteps == null)
			{
				measurementSteps = new MeasurementStepCollection();
			}
			if (singlePulseTraces == null)
			{
				singlePulseTraces = new SinglePulseTraceCollection();
			}
			if (id == null)
			{
				id = string.Empty;
			}
			if (hrdReferenceElement == null)
			{
				hrdReferenceElement = new LinkElement();
			}
			if (otdrParameters == null)
			{
				otdrParameters = new OtdrParametersCollection();
			}
			if (thresholds == null)
			{
				thresholds = new Thresholds();
			}
		}

		/// <summary>
		/// Routes the inherited cloning hook to the copying mode, which keeps every result.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			CloneReferenceMembers(false);
		}

		/// <summary>
		/// Runs on a memberwise copy whose reference fields are still shared with the source, and
		/// gives the copy its own instances. With clean set, the EEPROM data becomes null and the
		/// four result collections become new empty ones, while the HRD reference, OTDR parameters
		/// and thresholds are cloned in both modes, so a cleaned copy keeps its setup but no
		/// results. A field that is null stays null in either mode.
		/// </summary>
		private void CloneReferenceMembers(bool clean)
		{
			// Base members are handled first so inherited references are detached as well.
			base.CloneReferenceMembers();

			if (calibrationEepromData != null)
			{
				calibrationEepromData = clean ? null : (byte[])calibrationEepromData.Clone();
			}
			if (linkElements != null)
			{
				linkElements = clean ? new LinkElementCollection() : (LinkElementCollection)linkElements.Clone();
			}
			if (linkReports != null)
			{
				linkReports = clean ? new LinkReportCollection() : (LinkReportCollection)linkReports.Clone();
			}
			if (measurementSteps != null)
			{
				measurementSteps = clean ? new MeasurementStepCollection() : (MeasurementStepCollection)measurementSteps.Clone();
			}
			if (singlePulseTraces != null)
			{
				singlePulseTraces = clean ? new SinglePulseTraceCollection() : (SinglePulseTraceCollection)singlePulseTraces.Clone();
			}
			if (hrdReferenceElement != null)
			{
				hrdReferenceElement = (LinkElement)hrdReferenceElement.Clone();
			}
			if (otdrParameters != null)
			{
				otdrParameters = (OtdrParametersCollection)otdrParameters.Clone();
			}
			if (thresholds != null)
			{
				thresholds = (Thresholds)thresholds.Clone();
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "No need to dispose member variables cloned.")]
		public new OlmLineMeasurement CloneAndClean()
		{
			OlmLineMeasurement clone = (OlmLineMeasurement)MemberwiseClone();

			clone.CompletionStatus = CompletionStatus.NotDone;
			clone.CloneReferenceMembers(true);

			clone.State = default(MeasureState);
			clone.DateTime = DateTime.UtcNow;
			clone.Duration = new TimeSpan(0);
			clone.SoftwareVersions.Clear();
			clone.UnitA = null;
			clone.UnitB = null;

			return clone;
		}

		[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "No need to dispose member variables cloned.")]
		public OlmLineMeasurement CloneOnlyResults()
		{
			byte[] tempEeprom = CalibrationEepromData;
			MeasurementStepCollection tempMeasureSteps = MeasurementSteps;
			SinglePulseTraceCollection tempTraces = SinglePulseTraces;

			CalibrationEepromData = null;
			// Empty collections are used rather than null because these setters reject null.
			MeasurementSteps = new MeasurementStepCollection();
			SinglePulseTraces = new SinglePulseTraceCollection();

			// The inherited Clone sees the instance in its swapped state, so the removed data
			// never reaches the copy.
			OlmLineMeasurement result = (OlmLineMeasurement)Clone();

			CalibrationEepromData = tempEeprom;
			MeasurementSteps = tempMeasureSteps;
			SinglePulseTraces = tempTraces;

			return result;
		}

		[DataMember(IsRequired = false)]
		public byte[] CalibrationEepromData
		{
			get
			{
				return calibrationEepromData;
			}
			[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
			set
			{
				calibrationEepromData = value;
			}
		}

		[DataMember(IsRequired = false)]
		public LinkElementCollection LinkElements
		{
			get
			{
				return linkElements;
			}
			// Rejecting null keeps the invariant that FillCultureDependentData and the serializer
			// rely on when they enumerate or write the collection.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				linkElements = value;
			}
		}

		/// <summary>
		/// Excluded from XML; XML reads and writes the reports through XmlLinkReports as a plain
		/// array.
		/// </summary>
		[XmlIgnore]
		public LinkReportCollection LinkReports
		{
			get
			{
				return linkReports;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				linkReports = value;
			}
		}

		[DataMember(Name = "LinkReports", IsRequired = false)]
		[XmlArray("LinkReports")]
		[XmlArrayItem("LinkReport")]
		[SuppressMessage("Microsoft.Design", "CA1819:PropertiesShouldNotReturnArrays")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public LinkReport[] XmlLinkReports
		{
			get
			{
				LinkReport[] result = new LinkReport[this.LinkReports.Count];
				LinkReportCollection.CreateUntypedCollection(this.LinkReports).CopyTo(result, 0);
				return result;
			}
			set
			{
				// A null or empty array is ignored, so an empty LinkReports element leaves the
				// existing collection, for example the empty one made by the constructor, in
				// place.
				if (value != null && value.Length > 0)
				{
					this.LinkReports = LinkReportCollection.CreateTypedCollection(value);
				}
			}
		}

		[DataMember(IsRequired = false)]
		public MeasurementStepCollection MeasurementSteps
		{
			get
			{
				return measurementSteps;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				measurementSteps = value;
			}
		}

		[DataMember(IsRequired = false)]
		public SinglePulseTraceCollection SinglePulseTraces
		{
			get
			{
				return singlePulseTraces;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				singlePulseTraces = value;
			}
		}

		[DataMember(IsRequired = false)]
		public CompletionStatus CompletionStatus
		{
			get
			{
				return completionStatus;
			}
			set
			{
				completionStatus = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string ID
		{
			get
			{
				return id;
			}
			// Null and empty input both store string.Empty, so ID is never null after a set.
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					id = string.Empty;
					return;
				}

				id = value;
			}
		}

		[DataMember(IsRequired = false)]
		[Unit((Unit)140001)]
		public double LossBudgetPerConnector
		{
			get
			{
				return lossBudgetPerConnector;
			}
			set
			{
				lossBudgetPerConnector = value;
			}
		}

		[DataMember(IsRequired = false)]
		[Unit((Unit)140001)]
		public double LossBudgetPerSplice
		{
			get
			{
				return lossBudgetPerSplice;
			}
			set
			{
				lossBudgetPerSplice = value;
			}
		}

		[DataMember(IsRequired = false)]
		[Unit((Unit)140001)]
		public double FaultLinkLossThreshold
		{
			get
			{
				return faultLinkLossThreshold;
			}
			set
			{
				faultLinkLossThreshold = value;
			}
		}

		[DataMember(IsRequired = false)]
		public LinkElement HrdReferenceElement
		{
			get
			{
				return hrdReferenceElement;
			}
			set
			{
				hrdReferenceElement = value;
			}
		}

		[DataMember(IsRequired = false)]
		public OtdrParametersCollection OtdrParameters
		{
			get
			{
				return otdrParameters;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				otdrParameters = value;
			}
		}

		[DataMember(IsRequired = false)]
		public Thresholds Thresholds
		{
			get
			{
				return thresholds;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				thresholds = value;
			}
		}

		/// <summary>
		/// Attaches a CultureDependentData object to every link report, link element, sub-link
		/// element and HRD reachable from this measurement, and sets each element's MeasureState
		/// from a validator built on the current Thresholds. Calling it again replaces the objects
		/// with new ones.
		/// </summary>
		public void FillCultureDependentData()
		{
			ThresholdsValidator validator = new ThresholdsValidator(Thresholds, 1.625e-06);

			foreach (LinkReport linkReport in linkReports)
			{
				linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
			}

			if (hrdReferenceElement != null)
			{
				hrdReferenceElement.CultureDependent = new BaseLinkElement.CultureDependentData(hrdReferenceElement);

				foreach (LinkReport linkReport in hrdReferenceElement.LinkReports)
				{
					linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
				}
			}

			// The list works as a queue: the for loop re-reads Count, so link collections appended
			// while iterating are visited later. For example, a top collection holding one
			// MultiLinkElement with two links grows Count from 1 to 3, and indexes 1 and 2 are
			// then processed in the same loop, level by level.
			LinksCollection linksCollections = new LinksCollection();
			linksCollections.Add(linkElements);
			for (int i = 0; i < linksCollections.Count; i++)
			{
				foreach (LinkElement linkElement in linksCollections[i])
				{
					MultiLinkElement multiLinkElement = linkElement as MultiLinkElement;
					if (multiLinkElement != null)
					{
						foreach (LinkElementCollection links in multiLinkElement.Links)
						{
							linksCollections.Add(links);
						}
					}

					linkElement.CultureDependent = new BaseLinkElement.CultureDependentData(linkElement);
					// The validation state is set after the display data exists, since it is
					// stored inside that object.
					linkElement.CultureDependent.MeasureState = validator.ValidateLinkElement(linkElement);

					if (linkElement.Hrd != null)
					{
						linkElement.Hrd.CultureDependent = new Hrd.CultureDependentData(linkElement.Hrd);
					}

					foreach (LinkReport linkReport in linkElement.LinkReports)
					{
						linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
					}

					foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
					{
						subLinkElement.CultureDependent = new BaseLinkElement.CultureDependentData(subLinkElement);
						// A sub-link element is validated together with its parent link element
						// rather than alone.
						subLinkElement.CultureDependent.MeasureState = validator.ValidateSubLinkElement(linkElement, subLinkElement);

						subLinkElement.Hrd.CultureDependent = new Hrd.CultureDependentData(subLinkElement.Hrd);

						foreach (LinkReport linkReport in subLinkElement.LinkReports)
						{
							linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
						}
					}
				}
			}
		}

		private byte[] calibrationEepromData;
		private LinkElementCollection linkElements;
		private LinkReportCollection linkReports;
		private MeasurementStepCollection measurementSteps;
		private SinglePulseTraceCollection singlePulseTraces;
		private CompletionStatus completionStatus;
		private double lossBudgetPerConnector;
		private double lossBudgetPerSplice;
		private double faultLinkLossThreshold;
		private LinkElement hrdReferenceElement;
		private OtdrParametersCollection otdrParameters;
		private Thresholds thresholds;
		/// <summary>
		/// Starting empty keeps ID non-null for a new instance before any set.
		/// </summary>
		private string id = string.Empty;
	}

	[Serializable]
	[CollectionDataContract]
	public class OlmLineMeasurementCollection : System.Collections.ObjectModel.Collection<OlmLineMeasurement>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		public OlmLineMeasurementCollection()
		{
		}

		public OlmLineMeasurementCollection(System.Collections.Generic.IList<OlmLineMeasurement> list)
			: base(list)
		{
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.", MessageId = "1", Justification = "Application deserialization won't pass null context.")]
		[CLSCompliant(false)]
		protected OlmLineMeasurementCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Items are parked in loadedItems rather than added now; OnDeserialization adds them
			// after the graph has been read.
			loadedItems = (OlmLineMeasurement[])info.GetValue("items", typeof(OlmLineMeasurement[]));
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.", MessageId = "0", Justification = "Method will be called by the BCL serializer after deserializing.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			if (loadedItems != null)
			{
				foreach (OlmLineMeasurement loadedItem in loadedItems)
				{
					Add(loadedItem);
				}

				// Clearing the array means a second call adds nothing, so items are never added
				// twice.
				loadedItems = null;
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			OlmLineMeasurement[] items = new OlmLineMeasurement[Count];
			CopyTo(items, 0);
			info.AddValue("items", items);
		}

		public virtual object Clone()
		{
			OlmLineMeasurementCollection collection = new OlmLineMeasurementCollection();
			foreach (OlmLineMeasurement item in Items)
			{
				ICloneable clone = item;
				if (clone != null)
				{
					collection.Add((OlmLineMeasurement)clone.Clone());
				}
				else
				{
					collection.Add(item);
				}
			}

			return collection;
		}

		/// <summary>
		/// Not serialized, since it only bridges the constructor and OnDeserialization.
		/// </summary>
		[NonSerialized]
		private OlmLineMeasurement[] loadedItems;
	}
}
