/*
 * Holds an OLM calibration: an optional calibration for each of the launch, loop and receive test
 * fibres, kept in a dictionary keyed by CalibrationType, plus optical switches, the selected port
 * and diagnostic and daisy-chain flags. The three fibre properties read and write that dictionary,
 * so the dictionary, not their backing fields, holds the values. An instance built with the port
 * constructor is filled by CreateNewOlmTestFiberCalibrationCollectionList from the available fibre
 * types. Calibrations are saved and loaded as an XML file named after the instrument serial
 * number, and round-trip through the custom serialization constructor and GetObjectData, with
 * OnDeserialized filling in missing parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Olm.Models
{
	[Serializable]
	[DataContract(Name = "OlmCalibration")]
	[XmlType(TypeName = "OlmCalibration")]
	public class OlmCalibration : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Raised by Load, with a null sender and null event data, when an existing calibration
		/// file fails to load; being static, one handler list serves every instance.
		/// </summary>
		public static EventHandler ErrorOnLoadCalibration;

		/// <summary>
		/// Holds the three test-fibre calibrations; a key may be absent or map to null, and
		/// GetOlmTestFiberCalibration treats both as no calibration.
		/// </summary>
		private Dictionary<CalibrationType, OlmTestFiberCalibration> olmTestFiberCalibrationDictionary;
		private OpticalSwitchCollection opticalSwitches = new OpticalSwitchCollection();
		/// <summary>
		/// Each of these three fields only mirrors the last value read or written through its
		/// property; the dictionary holds the value that counts.
		/// </summary>
		private OlmTestFiberCalibration launchFiberCalibration;
		private OlmTestFiberCalibration loopFiberCalibration;
		private OlmTestFiberCalibration receiveFiberCalibration;
		private bool failOnDiagnostic;
		private bool daisyChained;
		private bool isDaisyChainedModifiable;
		private Port selectedPort;
		
		/// <summary>
		/// Leaves AvailableTestFiberTypes null, so CreateNewOlmTestFiberCalibrationCollectionList
		/// cannot run on an instance made this way; Load uses it as its empty fallback.
		/// </summary>
		public OlmCalibration()
		{
			olmTestFiberCalibrationDictionary = new Dictionary<CalibrationType, OlmTestFiberCalibration>();
		}

		public OlmCalibration(Port port, List<OlmTestFiber> availableTestFiberTypes, bool isDaisyChainedModifiable)
			: this(port, availableTestFiberTypes, false, isDaisyChainedModifiable)
		{
		}

		public OlmCalibration(Port port, List<OlmTestFiber> availableTestFiberTypes, bool failOnDiagnostic, bool isDaisyChainedModifiable)
		{
			IsDaisyChainedModifiable = isDaisyChainedModifiable;
			FailOnDiagnostic = failOnDiagnostic;
			AvailableTestFiberTypes = availableTestFiberTypes;
			SelectedPort = port;
			olmTestFiberCalibrationDictionary = new Dictionary<CalibrationType, OlmTestFiberCalibration>();
		}

		/// <summary>
		/// Fields are read in the order GetObjectData writes them; a SerializationException stops
		/// reading and leaves the later fields at their defaults. The dictionary is created first
		/// because the fibre setters write into it.
		/// </summary>
		protected OlmCalibration(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			olmTestFiberCalibrationDictionary = new Dictionary<CalibrationType, OlmTestFiberCalibration>();

			try
			{
				failOnDiagnostic = info.GetBoolean("failOnDiagnostic");
				daisyChained = info.GetBoolean("daisyChained");
				isDaisyChainedModifiable = info.GetBoolean("isDaisyChainedModifiable");
				// GetObjectData stores the port as its int value, so it is cast back to Port here.
				selectedPort = (Port)info.GetInt32("selectedPort");
				// Setting through the property adds a dictionary entry even when the stored value
				// is null.
				LaunchFiberCalibration = (OlmTestFiberCalibration)info.GetValue("launchFiberCalibration", typeof(OlmTestFiberCalibration));
				LoopFiberCalibration = (OlmTestFiberCalibration)info.GetValue("loopFiberCalibration", typeof(OlmTestFiberCalibration));
				ReceiveFiberCalibration = (OlmTestFiberCalibration)info.GetValue("receiveFiberCalibration", typeof(OlmTestFiberCalibration));
				OpticalSwitches = (OpticalSwitchCollection) info.GetValue("opticalSwitches", typeof(OpticalSwitchCollection));
			}
			catch (SerializationException)
			{
				// Ignore it
			}
		}

		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			info.AddValue("failOnDiagnostic", failOnDiagnostic);
			info.AddValue("daisyChained", daisyChained);
			info.AddValue("isDaisyChainedModifiable", isDaisyChainedModifiable);
			info.AddValue("selectedPort", (int)selectedPort);
			info.AddValue("launchFiberCalibration", LaunchFiberCalibration);
			info.AddValue("loopFiberCalibration", LoopFiberCalibration);
			info.AddValue("receiveFiberCalibration", ReceiveFiberCalibration);
			info.AddValue("opticalSwitches", OpticalSwitches);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			// The getters return null for a missing or null entry, so any fibre type absent from
			// the data gets an empty calibration here.
			if (LaunchFiberCalibration == null)
			{
				LaunchFiberCalibration = new OlmTestFiberCalibration();
			}

			if (LoopFiberCalibration == null)
			{
				LoopFiberCalibration = new OlmTestFiberCalibration();
			}

			if (ReceiveFiberCalibration == null)
			{
				ReceiveFiberCalibration = new OlmTestFiberCalibration();
			}

			if (OpticalSwitches == null)
			{
				OpticalSwitches = new OpticalSwitchCollection();
			}
		}

		public virtual object Clone()
		{
			// MemberwiseClone copies references, so until CloneReferenceMembers runs the copy
			// shares the dictionary, fibre calibrations and switches with this instance;
			// AvailableTestFiberTypes stays shared afterwards too.
			OlmCalibration c = (OlmCalibration)MemberwiseClone();

			c.CloneReferenceMembers();

			return c;
		}

		/// <summary>
		/// Runs on the copy, so "this" here is the clone. Missing test-fibre calibrations are
		/// skipped; the switches must be non-null, which OnDeserialized guarantees after deserialization.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Must come first: the setters below write into the dictionary, and without a fresh
			// copy they would overwrite the original's entries with the clones.
			olmTestFiberCalibrationDictionary = new Dictionary<CalibrationType, OlmTestFiberCalibration>(olmTestFiberCalibrationDictionary);
			if (this.LaunchFiberCalibration != null)
			{
				LaunchFiberCalibration = (OlmTestFiberCalibration)this.LaunchFiberCalibration.Clone();
			}
			if (this.LoopFiberCalibration != null)
			{
				LoopFiberCalibration = (OlmTestFiberCalibration)this.LoopFiberCalibration.Clone();
			}
			if (this.ReceiveFiberCalibration != null)
			{
				ReceiveFiberCalibration = (OlmTestFiberCalibration)this.ReceiveFiberCalibration.Clone();
			}
			OpticalSwitches = (OpticalSwitchCollection) this.OpticalSwitches.Clone();
		}

		[DataMember(IsRequired = false)]
		public OpticalSwitchCollection OpticalSwitches
		{
			get { return opticalSwitches; }
			set { opticalSwitches = value; }
		}

		[DataMember(IsRequired = false)]
		public bool FailOnDiagnostic
		{
			get { return failOnDiagnostic; }
			set { failOnDiagnostic = value; }
		}

		[DataMember(IsRequired = false)]
		public bool DaisyChained
		{
			get { return daisyChained; }
			set { daisyChained = value; }
		}

		[DataMember(IsRequired = false)]
		public bool IsDaisyChainedModifiable
		{
			get { return isDaisyChainedModifiable; }
			set { isDaisyChainedModifiable = value; }
		}

		[XmlIgnore]
		public List<OlmTestFiber> AvailableTestFiberTypes { get; private set; }

		[DataMember(IsRequired = false)]
		public Port SelectedPort
		{
			get { return selectedPort; }
			set { selectedPort = value; }
		}

		[DataMember(IsRequired = false)]
		public OlmTestFiberCalibration LaunchFiberCalibration
		{
			get 
			{
                // Reading refreshes the backing field from the dictionary, so a value replaced by
                // SetOlmTestFiberCalibration or CreateNewOlmTestFiberCalibrationCollectionList
                // shows up here.
                launchFiberCalibration = GetOlmTestFiberCalibration(CalibrationType.LaunchFiber);
                return launchFiberCalibration;
            }
			set 
			{
                launchFiberCalibration = value;
                // Replaces or adds the entry, so assigning null keeps a key that maps to null.
                if (olmTestFiberCalibrationDictionary.ContainsKey(CalibrationType.LaunchFiber))
                { olmTestFiberCalibrationDictionary[CalibrationType.LaunchFiber] = launchFiberCalibration; }
                else
                { olmTestFiberCalibrationDictionary.Add(CalibrationType.LaunchFiber, launchFiberCalibration); }
			}
		}

		[DataMember(IsRequired = false)]
		public OlmTestFiberCalibration LoopFiberCalibration
		{
			get 
            {
                loopFiberCalibration = GetOlmTestFiberCalibration(CalibrationType.Loop);
                return loopFiberCalibration;
            }
			set 
            {
                loopFiberCalibration = value;
                if (olmTestFiberCalibrationDictionary.ContainsKey(CalibrationType.Loop))
                { olmTestFiberCalibrationDictionary[CalibrationType.Loop] = loopFiberCalibration; }
                else
                { olmTestFiberCalibrationDictionary.Add(CalibrationType.Loop, loopFiberCalibration); }
			}
		}

		[DataMember(IsRequired = false)]
		public OlmTestFiberCalibration ReceiveFiberCalibration
		{
			get 
			{
                receiveFiberCalibration = GetOlmTestFiberCalibration(CalibrationType.ReceiveFiber);
                return receiveFiberCalibration;
            }
			set 
			{
                receiveFiberCalibration = value;
                if (olmTestFiberCalibrationDictionary.ContainsKey(CalibrationType.ReceiveFiber))
                { olmTestFiberCalibrationDictionary[CalibrationType.ReceiveFiber] = receiveFiberCalibration; }
                else
                { olmTestFiberCalibrationDictionary.Add(CalibrationType.ReceiveFiber, receiveFiberCalibration); }
			}
		}

        public OlmTestFiberCalibration GetOlmTestFiberCalibration(CalibrationType calibrationType)
        {
            // An absent key, a null value and a null dictionary all yield null, so callers need
            // only one null check.
            if (olmTestFiberCalibrationDictionary == null || !olmTestFiberCalibrationDictionary.ContainsKey(calibrationType) || olmTestFiberCalibrationDictionary[calibrationType] == null)
            {
                return null;
            }

            return olmTestFiberCalibrationDictionary[calibrationType];
        }

        public void SetOlmTestFiberCalibration(OlmTestFiberCalibration olmTestFiberCalibration)
        {
            // Only replaces an existing non-null entry under the calibration's own Type; it never
            // adds a fibre type, which must come from
            // CreateNewOlmTestFiberCalibrationCollectionList or a fibre property setter.
            if (olmTestFiberCalibrationDictionary == null || !olmTestFiberCalibrationDictionary.ContainsKey(olmTestFiberCalibration.Type) || olmTestFiberCalibrationDictionary[olmTestFiberCalibration.Type] == null)
            {
                throw new InvalidOperationException();
            }

            olmTestFiberCalibrationDictionary[olmTestFiberCalibration.Type] = olmTestFiberCalibration;
        }

        public void ClearOlmTestFiberCalibrationCollectionList()
        {
            olmTestFiberCalibrationDictionary.Clear();
        }

        public void CreateNewOlmTestFiberCalibrationCollectionList(int count)
        {
            // Clearing first drops every earlier calibration, so fibre types no longer available
            // do not survive.
            ClearOlmTestFiberCalibrationCollectionList();

            // Each fibre type found in AvailableTestFiberTypes gets a fresh calibration with a new
            // TestFiber, the current FailOnDiagnostic and the FiberEnabled of the first matching
            // entry; with Launch and Receive available, for example, the dictionary ends with
            // LaunchFiber and ReceiveFiber and LoopFiberCalibration reads null.
            if (AvailableTestFiberTypes.FirstOrDefault(x => x.TestFiberType == TestFiberType.Launch) != null)
            {
                olmTestFiberCalibrationDictionary.Add(CalibrationType.LaunchFiber, new OlmTestFiberCalibration(new TestFiber(), CalibrationType.LaunchFiber, FailOnDiagnostic, AvailableTestFiberTypes.First(x => x.TestFiberType == TestFiberType.Launch).FiberEnabled));
            }

            if (AvailableTestFiberTypes.FirstOrDefault(x => x.TestFiberType == TestFiberType.Loop) != null)
            {
                olmTestFiberCalibrationDictionary.Add(CalibrationType.Loop, new OlmTestFiberCalibration(new TestFiber(), CalibrationType.Loop, FailOnDiagnostic, AvailableTestFiberTypes.First(x => x.TestFiberType == TestFiberType.Loop).FiberEnabled));
            }

            if (AvailableTestFiberTypes.FirstOrDefault(x => x.TestFiberType == TestFiberType.Receive) != null)
            {
                olmTestFiberCalibrationDictionary.Add(CalibrationType.ReceiveFiber, new OlmTestFiberCalibration(new TestFiber(), CalibrationType.ReceiveFiber, FailOnDiagnostic, AvailableTestFiberTypes.First(x => x.TestFiberType == TestFiberType.Receive).FiberEnabled)); 
            }
        }

        public OlmTestFiberCalibration GetSelectedOlmTestFiberCalibrationCollection(CalibrationType calibrationType)
        {
            // An empty dictionary returns null at once; otherwise the result is the same as
            // GetOlmTestFiberCalibration.
            if (olmTestFiberCalibrationDictionary.Count > 0)
            {
                return GetOlmTestFiberCalibration(calibrationType);
            }
            return null;
        }


        /// <summary>
        /// Returns a new object and leaves this instance unchanged; the result is an empty
        /// calibration when the file is missing, fails to load, or loads as null.
        /// </summary>
        public OlmCalibration Load(string path)
	    {
	        OlmCalibration c = null;
            // The parts are joined with no separator, so path must already end with one.
            string calibrationFile = string.Format("{0}{1}{2}{3}", path, Context.Get<IOlmInstrumentService>().SerialNumber, Resources.INVARIANT_CALIBRATION, Resources.INVARIANT_XML_EXTENSION_WITH_POINT);
	        if (System.IO.File.Exists(calibrationFile))
	        {
	            try
	            {
	                c = OlmCalibrationStorage.XmlLoad(calibrationFile);
	            }
	            catch
	            {
	                if (ErrorOnLoadCalibration != null)
                    {
                        ErrorOnLoadCalibration(null, null);
                    }
	                // The unreadable file is renamed in its own directory with a year-month-day
	                // and hour-minute-second prefix, so the next Load finds no file and returns an
	                // empty calibration instead of failing again.
	                System.IO.FileInfo fileInfo = new System.IO.FileInfo(calibrationFile);
	                System.IO.File.Move(calibrationFile, fileInfo.DirectoryName + @"\" + DateTime.Now.ToString("yyyy-MM-dd - HH-mm-ss - ") + fileInfo.Name);
	            }
	        }
            if (c == null)
            {
                c = new OlmCalibration();
            }
            return c;
	    }

        public void Save(string path)
        {
            var instrument = Context.Get<IOlmInstrumentService>();
            // Without an instrument service there is no serial number for the file name, so
            // nothing is written.
            if (instrument != null)
            {
                string calibrationFile = string.Format("{0}{1}{2}{3}", path, instrument.SerialNumber, Resources.INVARIANT_CALIBRATION, Resources.INVARIANT_XML_EXTENSION_WITH_POINT);
                OlmCalibrationStorage.XmlSave(this, calibrationFile);
            }
        }
	}
}
