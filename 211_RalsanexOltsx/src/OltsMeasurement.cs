/*
 * Holds one fiber test record: its loss, length and ORL results per direction and combined, the
 * reference and configuration used, raw acquisitions, diagnostics, errors and custom IDs. The
 * deserialization constructor reads the binary "fs" blob in the same order GetObjectData writes
 * it, then reads nested objects by name. The ISerializablePreview pair writes and reads a smaller
 * "ps" blob holding the key, test name, date, certification flag, fiber types and hidden flag.
 * Most collection getters create an empty collection on first read. The clone methods copy the
 * object member-wise and then replace shared references with copies through CloneReferenceMembers.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Text;

	using Ralsanex.Kernos;
	using Ralsanex.Kernos.Optical;
	using Ralsanex.Oltsx.Definitions;
	using Ralsanex.Services.Concordis;
	using System.Xml.Serialization;

	/// <summary>
	/// A loss measurement.
	/// </summary>
	[Serializable]
	public class OltsMeasurement : Kernos.Optical.Measure, ISerializablePreview
	{
		#region Fields

		/// <summary>
		/// Version byte written at the head of the "fs" blob; readers use the stream version to
		/// decide whether the trailing hidden flag is present.
		/// </summary>
		const byte FieldsStreamVersion = 2;
		const byte PreviewStreamVersion = 2;

		string key;
		/// <summary>
		/// NaN is the "no value" marker for length and macrobend: CloneAndClean resets to it and
		/// ToString prints nothing for NaN results.
		/// </summary>
		double length = double.NaN;
		double macrobend = double.NaN;
		ResultsCollection abResults;
		ResultsCollection baResults;
		ResultsCollection results;
		string referenceKey;
		Reference reference;
		OltsTestConfiguration testConfiguration;
		Acquisition lossAcquisition;
		Acquisition lengthAcquisition;
		Acquisition orlAcquisition;
		OpticalCharacteristicsCollection opticalCharacteristics;
		LinkElementCollection expectedLinkElements;
		DiagnosticCollection diagnostics;
		CompletionStatus completionStatus;
		string[] errors;
		/// <summary>
		/// Both kinds of measurement start enabled on a new object; the deserialization constructor
		/// overwrites them from the stream.
		/// </summary>
		bool lossMeasurement = true;
		bool lengthMeasurement = true;
		double[] wavelengthsUsed;
		bool orlTesting;
		AutoNamingSeparator separator;
		bool sourceEmissionDisabled;
		bool hidden;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public OltsMeasurement()
		{
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Serialization context.</param>
		[CLSCompliant(false)]
		protected OltsMeasurement( ISerializationInfo info, StreamingContext context )
            : base( info, context )
		{
			// The reads below must stay in exactly the order GetObjectData writes them, since the
			// blob has no field names.
			using (FsReader stream = new FsReader((byte[])info.GetValue("fs", typeof(byte[])), 1, PreviewStreamVersion))
			{
				var binReader = stream.BinaryReader;

				this.key = binReader.ReadString();
				this.referenceKey = binReader.ReadString();
				this.length = binReader.ReadDouble();
				this.macrobend = binReader.ReadDouble();
				this.completionStatus = (CompletionStatus)binReader.ReadByte();
				this.orlTesting = binReader.ReadBoolean();
				this.lossMeasurement = binReader.ReadBoolean();
				this.lengthMeasurement = binReader.ReadBoolean();
				this.sourceEmissionDisabled = binReader.ReadBoolean();
				this.separator = (AutoNamingSeparator)binReader.ReadByte();

				// Each collection reads its own section from the shared reader, so these calls
				// also depend on their relative order.
				this.abResults = ResultsCollection.CreateFrom(binReader);
				this.baResults = ResultsCollection.CreateFrom(binReader);
				this.results = ResultsCollection.CreateFrom(binReader);
				this.opticalCharacteristics = OpticalCharacteristicsCollection.CreateFrom(binReader);
				this.expectedLinkElements = LinkElementCollection.CreateFrom(binReader);

				// The error count is a single byte, so at most 255 errors can be read back; with a
				// count of zero the errors field stays null rather than becoming an empty array.
				var count = binReader.ReadByte();
				if (count > 0)
				{
					this.errors = new string[count];
					for (int i = 0; i < count; i++)
					{
						this.errors[i] = binReader.ReadString();
					}
				}
				
				// Unlike errors, wavelengths always get an array, which is empty when the count is
				// zero.
				count = binReader.ReadByte();
				this.wavelengthsUsed = new double[count];
				for (int i = 0; i < count; i++)
				{
					// Each wavelength was stored as its 16-bit nominal value, so the double
					// rebuilt here comes from Wavelength, not from the exact double that was
					// written.
					var val = binReader.ReadInt16();
					this.wavelengthsUsed[i] = new Wavelength(val).Value;
				}

				// Streams of version 1 end before the hidden flag, so hidden keeps its default of
				// false for them.
				if(stream.Version>1)
				{
					this.hidden = binReader.ReadBoolean();
				}

				
				stream.Align();
			}

			// The named entries are read in order; if one is absent, the SerializationException
			// ends the block silently, so fields before it are kept and those after it stay null
			// until a lazy getter recreates them.
			try
			{
				this.testConfiguration = (OltsTestConfiguration)info.GetValue("testConfiguration", typeof(OltsTestConfiguration));
				this.reference = (Reference)info.GetValue("reference", typeof(Reference));
				this.lossAcquisition = (Acquisition)info.GetValue("lossAcquisition", typeof(Acquisition));
				this.lengthAcquisition = (Acquisition)info.GetValue("lengthAcquisition", typeof(Acquisition));
				this.orlAcquisition = (Acquisition)info.GetValue("orlAcquisition", typeof(Acquisition));
				var diagnosticCollection = (DiagnosticCollection)info.GetValue("diagnostics", typeof(DiagnosticCollection));
				// Diagnostics are stored in untyped form and converted back to a typed collection
				// here, the reverse of the conversion in GetObjectData.
				this.diagnostics = DiagnosticCollection.CreateTypedCollection(diagnosticCollection);
			}
			catch (SerializationException)
			{
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds serializable data to a SerializationInfo.
		/// </summary>
		/// <param name="info">Where to add the serializable data.</param>
		/// <param name="context">Serialization context.</param>
		[CLSCompliant(false)]
        public override void GetObjectData( ISerializationInfo info, StreamingContext context )
		{
            if( info == null )
            {
                throw new ArgumentNullException( "info" );
            }

			base.GetObjectData( info, context );

			using (FsWriter stream = new FsWriter())
			{
				var writer = stream.BinaryWriter;

				writer.Write(FieldsStreamVersion);
				// Records a version through the stream helper in addition to the explicit version
				// byte written above.
				stream.AddVersion(Type.GetTypeCode(sourceEmissionDisabled.GetType()));

				// Uses the Key property rather than the field, so an object with no key gets a new
				// unique one assigned and stored at this point.
				writer.Write(this.Key);
				// ReferenceKey likewise falls back to the reference's key, or to an empty string,
				// so a null is never written.
				writer.Write(this.ReferenceKey);
				writer.Write(this.length);
				writer.Write(this.macrobend);
				writer.Write((byte)this.completionStatus);
				writer.Write(this.orlTesting);
				writer.Write(this.lossMeasurement);
				writer.Write(this.lengthMeasurement);
				writer.Write(this.sourceEmissionDisabled);
				writer.Write((byte)this.separator);
				
				ResultsCollection.WriteTo(this.abResults, writer);
				ResultsCollection.WriteTo(this.baResults, writer);
				ResultsCollection.WriteTo(this.results, writer);
				OpticalCharacteristicsCollection.WriteTo(this.opticalCharacteristics, writer);
				LinkElementCollection.WriteTo(this.expectedLinkElements, writer);

				// A null errors array and an empty one both serialize as a count of zero and read
				// back as null.
				if (this.errors != null)
				{
					writer.Write((byte)this.errors.Length);
					foreach (string s in this.errors)
					{
						writer.Write(s);
					}
				}
				else
				{
					writer.Write((byte)0);
				}

				if (this.wavelengthsUsed != null)
				{
					writer.Write((byte)this.wavelengthsUsed.Length);
					foreach (double d in this.wavelengthsUsed)
					{
						// Only the nominal wavelength survives, cast to a 16-bit integer.
						writer.Write((Int16)(new Wavelength(d).NominalValue));
					}
				}
				else
				{
					writer.Write((byte)0);
				}				

				// Always written, even though readers check the stream version before reading it.
				writer.Write(this.hidden);

				info.AddValue("fs", stream.GetBytes());
			}

			info.AddValue("testConfiguration", this.testConfiguration);
			info.AddValue("reference", this.reference);
			info.AddValue("lossAcquisition", this.lossAcquisition);
			info.AddValue("lengthAcquisition", this.lengthAcquisition);
			info.AddValue("orlAcquisition", this.orlAcquisition);

			// The typed diagnostics are converted to an untyped collection for storage; the
			// constructor converts them back.
			var dc = DiagnosticCollection.CreateUntypedCollection(this.diagnostics);
			info.AddValue("diagnostics", dc);
        }
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[OnDeserializing]
		internal void OnDeserializing(StreamingContext context)
		{
			// Restores the NaN markers before deserialization populates the object.
			this.length = double.NaN;
			this.macrobend = double.NaN;
		}
		
		#region ISerializablePreview
		/// <summary>
		/// Writes only the fields needed to list a measurement without loading all of it.
		/// </summary>
		void ISerializablePreview.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			using (FsWriter stream = new FsWriter())
			{
				var writer = stream.BinaryWriter;

				writer.Write(PreviewStreamVersion);
				stream.AddVersion(Type.GetTypeCode(hidden.GetType()));

				writer.Write(this.Key);
				writer.Write(this.TestName);
				writer.Write(this.DateTime.Ticks);
				// Reading TestConfiguration here creates a default configuration if none exists,
				// so the preview never fails on a null configuration.
				writer.Write(this.TestConfiguration.ActiveCertification);
				writer.Write((short)this.TestConfiguration.FiberTypes);

				writer.Write(this.hidden);

				info.AddValue("ps", stream.GetBytes());
			}
		}

		void ISerializablePreview.SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Fields must be read in the order the preview GetObjectData writes them.
			using (FsReader stream = new FsReader((byte[])info.GetValue("ps", typeof(byte[])), 1, PreviewStreamVersion))
			{
				var binReader = stream.BinaryReader;

				this.key = binReader.ReadString();
				this.TestName = binReader.ReadString();
				// Ticks are read back as UTC, whatever kind the written DateTime had.
				this.DateTime = new DateTime(binReader.ReadInt64(), DateTimeKind.Utc);

				// Any existing configuration is replaced by a new one carrying only the
				// certification flag and fiber types from the preview.
				this.testConfiguration = new OltsTestConfiguration();
				this.testConfiguration.ActiveCertification = binReader.ReadBoolean();
				this.testConfiguration.FiberTypes = (FiberTypes)binReader.ReadInt16();

				if (stream.Version > 1)
				{
					this.hidden = binReader.ReadBoolean();
				}
				stream.Align();
			}
		}
		#endregion
		
		/// <summary>
		/// Clones the reference members of the object excluding results collections.
		/// </summary>
		protected override void CloneReferenceMembers()
        {
            // Runs after a member-wise copy, replacing each non-null reference field with its own
            // copy so the clone and the source stop sharing it.
            base.CloneReferenceMembers();

			if (this.abResults != null)
			{
				this.abResults = (ResultsCollection)this.abResults.Clone();
			}

			if (this.baResults != null)
			{
				this.baResults = (ResultsCollection)this.baResults.Clone();
			}

			if (this.results != null)
			{
				this.results = (ResultsCollection)this.results.Clone();
			}

			if (this.reference != null)
            {
                this.reference = (Reference)this.reference.Clone();
            }

            if (this.testConfiguration != null)
            {
                this.testConfiguration = (OltsTestConfiguration)this.testConfiguration.Clone();
            }

			if (this.lossAcquisition != null)
			{
				this.lossAcquisition = (Acquisition)this.lossAcquisition.Clone();
			}

			if (this.lengthAcquisition != null)
			{
				this.lengthAcquisition = (Acquisition)this.lengthAcquisition.Clone();
			}

			if (this.orlAcquisition != null)
			{
				this.orlAcquisition = (Acquisition)this.orlAcquisition.Clone();
			}

			if (this.opticalCharacteristics != null)
			{
				this.opticalCharacteristics = (OpticalCharacteristicsCollection)this.opticalCharacteristics.Clone();
			}

			if (this.expectedLinkElements != null)
			{
				this.expectedLinkElements = (LinkElementCollection)this.expectedLinkElements.Clone();
			}

			if (this.diagnostics != null)
			{
				this.diagnostics = (DiagnosticCollection)this.diagnostics.Clone();
			}

			if (this.errors != null)
			{
				// String arrays need only a shallow copy, since the string elements cannot be
				// changed in place.
				this.errors = (string[])this.errors.Clone();
			}

			if (this.wavelengthsUsed != null)
			{
				this.wavelengthsUsed = (double[])this.wavelengthsUsed.Clone();
			}

		}

		/// <summary>
		/// Copies the measurement with results, reference and configuration, but without any raw
		/// acquisition data.
		/// </summary>
		public OltsMeasurement CloneOnlyResults()
		{
			var clone = (OltsMeasurement)base.MemberwiseClone();

			// Empty acquisitions are assigned before CloneReferenceMembers, so only these empty
			// objects are cloned, not the source's data.
			clone.lossAcquisition = new Acquisition();
			clone.lengthAcquisition = new Acquisition();
			clone.orlAcquisition = new Acquisition();
			clone.CloneReferenceMembers();

			if (clone.reference != null)
			{
				// Runs after CloneReferenceMembers, so only the cloned reference loses its
				// acquisitions and the source's reference is left untouched.
				clone.reference.ClearAllAcquisitions();
			}

			return clone;
		}

		/// <summary>
		/// Copies the measurement as a fresh, unrun test: setup is kept, while results state,
		/// errors, timing and software versions are reset.
		/// </summary>
		public OltsMeasurement CloneAndClean()
		{
            var clone = (OltsMeasurement)base.MemberwiseClone();

            clone.lossAcquisition = new Acquisition();
            clone.lengthAcquisition = new Acquisition();
            clone.orlAcquisition = new Acquisition();
            clone.errors = null;
            clone.length = double.NaN;
            clone.macrobend = double.NaN;
            clone.completionStatus = CompletionStatus.NotDone;
            clone.State = MeasureState.Loaded;
            // The clone is stamped with the current time and zero duration, as if it had not run
            // yet.
            clone.DateTime = DateTime.UtcNow;
            clone.Duration = TimeSpan.Zero;
            clone.SoftwareVersions = new AssemblyInformationCollection();
            // Runs last so the fresh acquisitions are cloned too and every other shared reference
            // is copied.
            clone.CloneReferenceMembers();

            return clone;
		}

		/// <summary>
		/// <see cref="System.Object.ToString"/>.
		/// </summary>
		public override string ToString()
		{
			// Builds a one-line status summary followed by one line per combined result, for
			// diagnostic output.
			string s = string.Empty;

			if (this.LossMeasurement || this.LengthMeasurement || this.OrlTesting)
			{
				s += "(";

				if (this.LossMeasurement)
				{
					// After the opening parenthesis the length is 1, so a comma goes only before
					// the second and later names; with loss and ORL on the text is "(Loss,ORL)".
					if (s.Length > 1)
					{
						s += ",";
					}

					s += "Loss";
				}

				if (this.LengthMeasurement)
				{
					if (s.Length > 1)
					{
						s += ",";
					}

					s += "Length";
				}

				if (this.OrlTesting)
				{
					if (s.Length > 1)
					{
						s += ",";
					}

					s += "ORL";
				}

				s += ")";
			}

			// Reference type is printed by class name, or "None" when no reference is set.
			string ret = string.Format("Status:{0} {1} RefType:{2}", this.completionStatus, s, this.reference != null ? this.Reference.GetType().Name : "None");

			if (this.reference != null)
			{
				ret += Environment.NewLine;
				ret += this.reference.ToString();
			}

			if (this.results != null)
			{
				foreach (Results r in this.results)
				{
					ret += Environment.NewLine;

					// Reading ABResults and BAResults creates empty collections if they were null,
					// so this method can change the object's fields.
					Results abr = this.ABResults.FindByWavelength(r.Wavelength);
					Results bar = this.BAResults.FindByWavelength(r.Wavelength);

					double lossAB = double.NaN;
					double lossBA = double.NaN;
					Results lr = this.ABResults.FindByWavelength(r.Wavelength);
					if (lr != null)
					{
						lossAB = lr.Loss;
					}

					lr = this.BAResults.FindByWavelength(r.Wavelength);
					if (lr != null)
					{
						lossBA = lr.Loss;
					}

					int lossScaleUsed = -1;
					UInt16 lossMax = 0;
					double lossAverage = 0;
					if (this.lossAcquisition != null)
					{
						// Samples come from the B-to-A direction when it has any entries,
						// otherwise from A-to-B.
						var col = this.lossAcquisition.BA;
						if (col.Count == 0)
						{
							col = this.lossAcquisition.AB;
						}

						foreach (TxRx toro in col)
						{
							// When several entries match the wavelength, the scale and average
							// come from the last match, while the maximum is taken across all
							// matches.
							if (toro.Sources.FindByWavelength(r.Wavelength) != null && toro.Detector != null)
							{
                                lossScaleUsed = toro.Detector.ScaleUsed;

								if (toro.Detector.Samples != null)
								{
									// Samples are summed in a long so that many 16-bit values
									// cannot overflow; an empty sample array gives 0/0, which is
									// NaN.
									long sum = 0;
									for (int i = 0; i < toro.Detector.Samples.Length; i++)
									{
										sum += toro.Detector.Samples[i];
										lossMax = Math.Max(lossMax, toro.Detector.Samples[i]);
									}
									lossAverage = (double)sum / (double)toro.Detector.Samples.Length;
								}
							}
						}
					}

					// The ORL figures are gathered the same way as the loss figures above, from
					// the ORL acquisition.
					int orlScale = -1;
					UInt16 orlMax = 0;
					double orlAverage = 0;
					if (this.orlAcquisition != null)
					{
						var col = this.orlAcquisition.BA;
						if (col.Count == 0)
						{
							col = this.orlAcquisition.AB;
						}

						foreach (TxRx toro in col)
						{
							if (toro.Sources.FindByWavelength(r.Wavelength) != null && toro.Detector != null)
							{
								orlScale = toro.Detector.ScaleUsed;

								if (toro.Detector.Samples != null)
								{
									long sum = 0;
									for (int i = 0; i < toro.Detector.Samples.Length; i++)
									{
										sum += toro.Detector.Samples[i];
										orlMax = Math.Max(orlMax, toro.Detector.Samples[i]);
									}
									orlAverage = (double)sum / (double)toro.Detector.Samples.Length;
								}
							}
						}
					}

					// Values that are NaN or missing print as empty strings, so absent results
					// leave gaps rather than "NaN".
					ret += string.Format("{0}: Loss={1:u} Length={2} LossAB={3:u06} LossBA={4:u06} Scale={5} Max={6} Avg={7:f03} OrlAB={8:u06} OrlBA={9:u06} ORLscale={10} ORLmax={11} ORLavg={12:f03} ;",
						new Wavelength(r.Wavelength),
						double.IsNaN(r.Loss) ? string.Empty : (object)new Loss(r.Loss),
						double.IsNaN(r.Length) ? string.Empty : r.Length.ToString("F2") + " m",
						double.IsNaN(lossAB) ? string.Empty : (object)new Loss(lossAB),
						double.IsNaN(lossBA) ? string.Empty : (object)new Loss(lossBA),
						lossScaleUsed,
						lossMax,
						lossAverage,
						abr != null && !double.IsNaN(abr.Orl) ? (object)new Loss(abr.Orl) : string.Empty,
						bar != null && !double.IsNaN(bar.Orl) ? (object)new Loss(bar.Orl) : string.Empty,
						orlScale,
						orlMax,
						orlAverage);
				}
			}

			return ret;
		}

		public static string NewUniqueKey()
		{
			// A new GUID turned into a list key, so each call gives a different key.
			return Guid.NewGuid().ToListKey();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The first read of an empty key generates and keeps a unique key, so the key is fixed
		/// from then on.
		/// </summary>
		public string Key
		{
			get
			{
				if (string.IsNullOrEmpty(this.key))
				{
					this.key = NewUniqueKey();
				}

				return this.key;
			}
			set
			{
				this.key = value;
			}
		}

		/// <summary>
		/// Getters like this one return a new empty collection when none is set, so callers never
		/// get null.
		/// </summary>
		public ResultsCollection ABResults
		{
			get
			{
				if (this.abResults == null)
				{
					this.abResults = new ResultsCollection();
				}
				return this.abResults;
			}
			set
			{
				this.abResults = value;
			}
		}


		public ResultsCollection BAResults
		{
			get
			{
				if (this.baResults == null)
				{
					this.baResults = new ResultsCollection();
				}
				return this.baResults;
			}
			set
			{
				this.baResults = value;
			}
		}

		public ResultsCollection Results
		{
			get
			{
				if (this.results == null)
				{
					this.results = new ResultsCollection();
				}
				return this.results;
			}
			set
			{
				this.results = value;
			}
		}

        /// <summary>
        /// The length that was used to correct the attenuation.
        /// </summary>
		[Kernos.Unit(Kernos.Unit.m)]
		public double Length
		{
			get
			{
				return this.length;
			}
			set
			{
                this.length = value;
            }
        }

        /// <summary>
        /// The diameter of the fiber macrobend in mm.
        /// </summary>
        public double Macrobend
        {
            get
            {
                return this.macrobend;
            }
            set
            {
                this.macrobend = value;
            }
        }

        public Reference Reference
		{
			get
			{
				return this.reference;
			}
			set
			{
				// Setting the reference also keeps referenceKey in step, clearing it when the
				// reference is null.
				this.reference = value;
				this.referenceKey = value != null ? value.Key : null;
			}
		}

		/// <summary>
		/// An empty key is filled from the reference when there is one, otherwise with an empty
		/// string; the getter never returns null.
		/// </summary>
		public string ReferenceKey
		{
			get
			{
				if (string.IsNullOrEmpty(this.referenceKey))
				{
					if (this.reference != null)
					{
						this.referenceKey = this.reference.Key;
					}
					else
					{
						this.referenceKey = string.Empty;
					}
				}

				return this.referenceKey;
			}
			set
			{
				this.referenceKey = value;
			}
		}
        public OltsTestConfiguration TestConfiguration
		{
			get
			{
				if (this.testConfiguration == null)
				{
					this.testConfiguration = new OltsTestConfiguration();
				}
				return this.testConfiguration;
			}
			set
			{
				this.testConfiguration = value;
			}
		}

		public Acquisition LossAcquisition
		{
			get
			{
				if (this.lossAcquisition == null)
				{
					this.lossAcquisition = new Acquisition();
				}

				return this.lossAcquisition;
			}
			set
			{
				this.lossAcquisition = value;
			}
		}

		public Acquisition LengthAcquisition
		{
			get
			{
				if (this.lengthAcquisition == null)
				{
					this.lengthAcquisition = new Acquisition();
				}

				return this.lengthAcquisition;
			}
			set
			{
				this.lengthAcquisition = value;
			}
		}

		public Acquisition OrlAcquisition
		{
			get
			{
				if (this.orlAcquisition == null)
				{
					this.orlAcquisition = new Acquisition();
				}

				return this.orlAcquisition;
			}
			set
			{
				this.orlAcquisition = value;
			}
		}

		public OpticalCharacteristicsCollection OpticalCharacteristics
		{
			get
			{
				if (this.opticalCharacteristics == null)
				{
					this.opticalCharacteristics = new OpticalCharacteristicsCollection();
				}

				return this.opticalCharacteristics;
			}
			set
			{
				this.opticalCharacteristics = value;
			}
		}

        /// <summary>
        /// Reading OpticalCharacteristics creates an empty collection first if needed, so this
        /// lookup does not fail on a null collection.
        /// </summary>
        public PhysicalFiberCharacteristics PhysicalFiberCharacteristics(double wavelength)
        {
            return this.OpticalCharacteristics.PhysicalFiberCharacteristics(wavelength);
        }

		public LinkElementCollection ExpectedLinkElements
		{
			get
			{
				if (this.expectedLinkElements == null)
				{
					this.expectedLinkElements = new LinkElementCollection();
				}

				return this.expectedLinkElements;
			}
			set
			{
				this.expectedLinkElements = value;
			}
		}
		
		[XmlIgnore]
		public DiagnosticCollection Diagnostics
		{
			get
			{
				if (this.diagnostics == null)
				{
					this.diagnostics = new DiagnosticCollection();
				}

				return this.diagnostics;
			}
			set
			{
				this.diagnostics = value;
			}
		}

		/// <summary>
		/// XML form of Diagnostics, which the XML serializer ignores; it converts between the typed
		/// collection and a plain array.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlArray("Diagnostics"), XmlArrayItem("Diagnostics")]
		public Diagnostic[] XmlDiagnostics
		{
			get
			{
				var arr = new Diagnostic[this.Diagnostics.Count];
				DiagnosticCollection.CreateUntypedCollection(this.Diagnostics).CopyTo(arr, 0);

				return arr;
			}

			set
			{
				// A null or empty array from XML leaves the existing diagnostics unchanged.
				if (value != null && value.Length > 0)
				{
					this.diagnostics = DiagnosticCollection.CreateTypedCollection(value);
				}
			}
		}


		public CompletionStatus CompletionStatus
		{
			get
			{
				return this.completionStatus;
			}
			set
			{
				this.completionStatus = value;
			}
		}

		public string[] Errors
		{
			get
			{
				return this.errors;
			}
			set
			{
				this.errors = value;
			}
		}

		/// <summary>
		/// Each call copies the array into one element longer, so the first error creates a
		/// one-element array.
		/// </summary>
		public void AddError(string error)
		{
			if (this.errors == null)
			{
				this.errors = new string[] { error };
			}
			else
			{
				Array.Resize(ref this.errors, this.errors.Length + 1);
				this.errors[this.errors.Length - 1] = error;
			}
		}

		public double[] WavelengthsUsed
		{
			get
			{
				return this.wavelengthsUsed;
			}
			set
			{
				this.wavelengthsUsed = value;
			}
		}

		public bool OrlTesting
		{
			get
			{
				return this.orlTesting;
			}
			set
			{
				this.orlTesting = value;
			}
		}

		public AutoNamingSeparator Separator
		{
			get
			{
				return this.separator;
			}
			set
			{
				this.separator = value;
			}
		}

		public bool LossMeasurement
		{
			get
			{
				return this.lossMeasurement;
			}
			set
			{
				this.lossMeasurement = value;
			}
		}

		public bool LengthMeasurement
		{
			get
			{
				return this.lengthMeasurement;
			}
			set
			{
				this.lengthMeasurement = value;
			}
		}

		public bool SourceEmissionDisabled
		{
			get
			{
				return this.sourceEmissionDisabled;
			}
			set
			{
				this.sourceEmissionDisabled = value;
			}
		}

		/// <summary>
		/// The getter returns a new list on each call, so adding or removing items in it does not
		/// change the measurement, but changes to the items themselves do.
		/// </summary>
		public List<OltsCustomIDConfiguration> OltsCustomIDConfigurationList
		{
			get
			{
				if (this.CustomIDConfigurationList == null)
				{
					this.CustomIDConfigurationList = new CustomIDConfigurationCollection();
				}

				return this.CustomIDConfigurationList.OfType<OltsCustomIDConfiguration>().ToList();
			}
			set
			{
				// Assigning replaces the whole collection; assigning null leaves an empty
				// collection.
				this.CustomIDConfigurationList = new CustomIDConfigurationCollection();
				if (value != null)
				{
					foreach (OltsCustomIDConfiguration item in value)
					{
						this.CustomIDConfigurationList.Add(item);
					}
				}
			}
		}

		public List<OltsCustomID> OltsCustomIDList
		{
			get
			{
				if (this.CustomIDList == null)
				{
					this.CustomIDList = new CustomIDCollection();
				}

				return this.CustomIDList.OfType<OltsCustomID>().ToList();
			}
			set
			{
				this.CustomIDList = new CustomIDCollection();
				if (value != null)
				{
					foreach (OltsCustomID item in value)
					{
						this.CustomIDList.Add(item);
					}
				}

				// Setting the custom IDs always rebuilds configuration names and the test name.
				SynchronizeCustomIDNames();
			}
		}
		
		/// <summary>
		/// Copies each custom field's name from the custom ID with the same ID, or clears the name
		/// when none matches, then builds TestName from the custom ID values.
		/// </summary>
		public void SynchronizeCustomIDNames()
		{
			var ids = this.OltsCustomIDConfigurationList;
			var cs = this.OltsCustomIDList;

			foreach (var customIDConfig in ids)
			{
				if (customIDConfig.IsCustomField())
				{
					var item = cs.FirstOrDefault(x => x.ID == customIDConfig.ID);
					if (item != null)
					{
						// The configuration items in the list are the measurement's own objects,
						// so setting Name here changes the stored configuration.
						customIDConfig.Name = item.Name;
					}
					else
					{
						customIDConfig.Name = string.Empty;
					}
				}
			}

			// Sorts only the local list copy; it sets the order of values in the test name, not
			// the stored order.
			cs.Sort();

			var sb = new StringBuilder();
			foreach (var custom in cs)
			{
				// Empty values are skipped, so values "A", "" and "B" give "A", separator text,
				// "B".
				if (!string.IsNullOrEmpty(custom.Value))
				{
					if (sb.Length > 0)
					{
						sb.Append(this.separator.GetText());
					}

					sb.Append(custom.Value);
				}
			}

			this.TestName = sb.ToString();
		}

		/// <summary>
		/// True only when the reference is one of the four listed types.
		/// </summary>
		public bool IsPritalia930Measurement
		{
			get
			{
				if (this.reference != null)
				{
					if ((this.reference is Pritalia930SimplexLoopback) ||
						(this.reference is Pritalia930SimplexNoReference) ||
						(this.reference is Pritalia930SimplexSideBySideTwoCords) ||
						(this.reference is Pritalia930SimplexSideBySideThreeCords))
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// True when no reference is set, or when it is one of the two listed types.
		/// </summary>
		public bool IsSimulate930Allowed
		{
			get
			{
				if (this.reference != null)
				{
					if (this.reference is SimplexNoReference ||
						this.reference is ReferenceUsingMirror)
					{
						return true;
					}

				}
				else
				{
					return true;
				}

				return false;
			}
		}

		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				this.hidden = value;
			}
		}

		#endregion

	}
}
