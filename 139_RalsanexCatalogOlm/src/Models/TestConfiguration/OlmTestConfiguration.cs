/*
 * Wraps one optical link test setup: the measurement data (OlmData) loaded from a setup file or a
 * stream, plus metadata that can be serialized on its own. Loading runs a fixed chain: read the
 * file, migrate and fill defaults (UpdateOlmData), refresh the metadata, then check the setup
 * against the current instrument, options and test parameters. That check fills the load, import
 * and start message lists and sets the Available flag. Threshold properties read the first
 * measurement and, for bidirectional setups, write all three threshold sets so they stay in step.
 * Further methods handle saving, the transfer of custom identifiers to file naming, and default
 * custom element icon files, and static events report saves and data changes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Catalog.Olm.Models.PopupDocumentation;
using Ralsanex.Catalog.Olm.ResourceHelper;
using Ralsanex.Catalog.Olm.Tests;
using Ralsanex.Catalog.Optical.Errors;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Utilities;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Olm.Topology;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Helper;
using Ralsanex.Catalog.Otdr.Utilities;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Detection;
using Ralsanex.Kernos.Application;
using Ralsanex.Kernos.Device;
using Ralsanex.Kernos.IO;
using Ralsanex.Kernos.IO.Translation;
using System.IO;
using System.Drawing;
using Ralsanex.Olm.Instrument;
using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
using Context = Ralsanex.Catalog.Context;
using File = System.IO.File;

#endregion

namespace Ralsanex.Catalog.Olm.Models.TestConfiguration
{
	/// <summary>
	/// Only MetaData goes through GetObjectData; the measurement data is reloaded from the setup
	/// folder, keyed by MetadataID, on the first access to OlmData.
	/// </summary>
	[Serializable]
	public class OlmTestConfiguration : ISerializableInfo, ICloneable
	{
		#region Public Static Member Variable

		/// <summary>
		/// Raised by SaveOrOverwrite just before the file is written; being static, it reaches
		/// handlers for every configuration, so they must tell instances apart by the sender.
		/// </summary>
		public static event EventHandler ConfigurationSaving;

		/// <summary>
		/// Raised after the write and before the metadata status is refreshed from the saved file.
		/// </summary>
		public static event EventHandler ConfigurationSaved;

		/// <summary>
		/// Carries MetadataID; raised by the OlmData setter and when the lazy load in the OlmData
		/// getter finds data.
		/// </summary>
		public static event EventHandler<StringEventArgs> OlmDataConfigChanged;

		/// <summary>
		/// Raised with MetadataID when the lazy load in the OlmData getter finds no file; the
		/// getter then returns null.
		/// </summary>
		public static event EventHandler<StringEventArgs> OlmDataConfigMustBeDeleted;

		#endregion Public Static Member Variable

		#region OTDR Thresholds only

		/// <summary>
		/// In legacy mode, support means a bidirectional threshold set exists; otherwise the stored
		/// ApplyBidirSpecificThreshold flag decides. Bidirectional setups are read from the A-to-B
		/// direction, and a first measurement of any other type gives false.
		/// </summary>
		public bool SupportBidirThresholds { get
			{
				if (OlmData.FirstMeasure is OlmMeasurement)
				{
					if ((OlmData.FirstMeasure as OlmMeasurement).Thresholds.BidirLegacy)
					{
						return (OlmData.FirstMeasure as OlmMeasurement).Thresholds.Bidir.Count > 0;
					}
					return (OlmData.FirstMeasure as OlmMeasurement).Thresholds.ApplyBidirSpecificThreshold;
				}
				if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
				{
					if ((OlmData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementAB.Thresholds.BidirLegacy)
					{
						return (OlmData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementAB.Thresholds.Bidir.Count > 0;
					}
					return (OlmData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementAB.Thresholds.ApplyBidirSpecificThreshold;
				}
				return false;
			}
		}

		/// <summary>
		/// True when the first measurement (the A-to-B side for bidirectional setups) already holds
		/// at least one bidirectional threshold; InitBidirThresholds checks it so existing
		/// thresholds are not overwritten.
		/// </summary>
		public bool IsBidirThresholdsCreated
		{
			get
			{
				if (OlmData.FirstMeasure is OlmMeasurement)
				{
					return (OlmData.FirstMeasure as OlmMeasurement).Thresholds.Bidir.Count > 0;
				}
				if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
				{
					return (OlmData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementAB.Thresholds.Bidir.Count > 0;
				}
				return false;
			}
		}

		/// <summary>
		/// Without data, or with a first measurement of another type, a new empty collection is
		/// returned, so changes made to it are not kept.
		/// </summary>
		public BasicThresholdCollection BidirThresholds
		{
			get
			{
				if (OlmData != null)
				{
					if (OlmData.FirstMeasure is OlmMeasurement)
					{
						return ((OlmMeasurement)OlmData.FirstMeasure).Thresholds.Bidir;
					}
					if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
					{
						return ((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.Bidir;
					}

					return new BasicThresholdCollection();
				}
				return new BasicThresholdCollection();
			}
			// A bidirectional setup stores the collection at the top level and as the bidir
			// thresholds of both directions, so all three refer to one instance.
			set
			{
				// A single measurement holds one threshold set, so only that set is written.
				if (OlmData.FirstMeasure is OlmMeasurement)
				{
					((OlmMeasurement)OlmData.FirstMeasure).Thresholds.Bidir = value;
				}
				else if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
				{
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).Thresholds.Bidir = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.Bidir = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementBA.Thresholds.Bidir = value;
				}
			}
		}

		/// <summary>
		/// The getters in this region read the A-to-B thresholds of a bidirectional setup, so the
		/// setters write the top-level set and both direction sets to keep that read in line with
		/// the others. UpdateOlmData clears this flag on every load, so legacy mode only comes back
		/// through a later set to true.
		/// </summary>
		public bool BidirLegacy
		{
			get
			{
				if (OlmData != null)
				{
					if (OlmData.FirstMeasure is OlmMeasurement)
					{
						return ((OlmMeasurement)OlmData.FirstMeasure).Thresholds.BidirLegacy;
					}
					if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
					{
						return ((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.BidirLegacy;
					}
				}
				return false;
			}

			set
			{
				if (OlmData.FirstMeasure is OlmMeasurement)
				{
					((OlmMeasurement)OlmData.FirstMeasure).Thresholds.BidirLegacy = value;
				}
				else if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
				{
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).Thresholds.BidirLegacy = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.BidirLegacy = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementBA.Thresholds.BidirLegacy = value;
				}
			}
		}

		/// <summary>
		/// This is the flag that SupportBidirThresholds reads outside legacy mode; during legacy
		/// migration UpdateOlmData sets it from whether bidirectional thresholds exist.
		/// </summary>
		public bool ApplyBidirSpecificThreshold
		{
			get
			{
				if (OlmData != null)
				{
					if (OlmData.FirstMeasure is OlmMeasurement)
					{
						return ((OlmMeasurement)OlmData.FirstMeasure).Thresholds.ApplyBidirSpecificThreshold;
					}
					if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
					{
						return ((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.ApplyBidirSpecificThreshold;
					}
				}
				return false;
			}

			set
			{
				if (OlmData.FirstMeasure is OlmMeasurement)
				{
					((OlmMeasurement)OlmData.FirstMeasure).Thresholds.ApplyBidirSpecificThreshold = value;
				}
				else if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
				{
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).Thresholds.ApplyBidirSpecificThreshold = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.ApplyBidirSpecificThreshold = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementBA.Thresholds.ApplyBidirSpecificThreshold = value;
				}
			}
		}

		/// <summary>
		/// Reset to its settings default when UpdateOlmData migrates a legacy setup; the setter
		/// keeps the three sets of a bidirectional setup in step.
		/// </summary>
		public bool ApplyUnidirThreshold
		{
			get
			{
				if (OlmData != null)
				{
					if (OlmData.FirstMeasure is OlmMeasurement)
					{
						return ((OlmMeasurement)OlmData.FirstMeasure).Thresholds.ApplyUnidirThreshold;
					}
					if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
					{
						return ((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.ApplyUnidirThreshold;
					}
				}
				return false;
			}

			set
			{
				if (OlmData.FirstMeasure is OlmMeasurement)
				{
					((OlmMeasurement)OlmData.FirstMeasure).Thresholds.ApplyUnidirThreshold = value;
				}
				else if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
				{
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).Thresholds.ApplyUnidirThreshold = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.ApplyUnidirThreshold = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementBA.Thresholds.ApplyUnidirThreshold = value;
				}
			}
		}

		/// <summary>
		/// Like ApplyUnidirThreshold, reset to its settings default during legacy migration.
		/// </summary>
		public bool IgnoreUnidirElements
		{
			get
			{
				if (OlmData != null)
				{
					if (OlmData.FirstMeasure is OlmMeasurement)
					{
						return ((OlmMeasurement)OlmData.FirstMeasure).Thresholds.IgnoreUnidirElements;
					}
					if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
					{
						return ((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.IgnoreUnidirElements;
					}
				}
				return false;
			}

			set
			{
				if (OlmData.FirstMeasure is OlmMeasurement)
				{
					((OlmMeasurement)OlmData.FirstMeasure).Thresholds.IgnoreUnidirElements = value;
				}
				else if (OlmData.FirstMeasure is OlmBidirectionalMeasurement)
				{
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).Thresholds.IgnoreUnidirElements = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB.Thresholds.IgnoreUnidirElements = value;
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementBA.Thresholds.IgnoreUnidirElements = value;
				}
			}
		}

		#endregion OTDR Thresholds only

		#region Public MetaData

		/// <summary>
		/// Created on first read, so MetaData never returns null, even when deserialization found
		/// no stored metadata.
		/// </summary>
		public OlmTestConfigurationMetadata MetaData
		{
			get
			{
				if (this.metaData == null)
				{
					this.metaData = new OlmTestConfigurationMetadata();
				}
				return this.metaData;
			}
			set { this.metaData = value; }
		}

		#endregion Public MetaData

		#region Public Property

		/// <summary>
		/// Set true at the start of each RefreshCompatibilityAccordinglyToTheModuleAndOption run
		/// and cleared by any check that blocks loading;
		/// RefreshCompatibilityAccordingToTheTestParameters can only clear it.
		/// </summary>
		public bool Available { get; private set; }

		/// <summary>
		/// Reasons the setup can't be loaded; AddIncompatibleLoadMessage puts the "unable to load"
		/// text with MetadataID in front of each one.
		/// </summary>
		public List<OlmMessage> IncompatibleReasonLoad
		{
			get { return this.incompatibleReasonLoad; }
		}


		/// <summary>
		/// Reasons shown on import; cleared at the start of every compatibility refresh.
		/// </summary>
		public List<OlmMessage> IncompatibleReasonImport
		{
			get { return this.incompatibleReasonImport; }
		}

		/// <summary>
		/// Reasons that block starting an acquisition. Many start checks add here without clearing
		/// Available, so a setup can load and still be refused at start.
		/// </summary>
		public List<OlmMessage> IncompatibleReasonStart
		{
			get { return this.incompatibleReasonStart; }
		}

		/// <summary>
		/// Filled by UpdateOlmData: cleared before a required format conversion, and given an
		/// information message when thresholds were combined for setups without the certification
		/// option.
		/// </summary>
		public List<OlmMessage> ConversionWarning
		{
			get { return this.conversionWarning; }
		}

		/// <summary>
		/// While data is loaded, the getter recomputes the flag from MeasurementConfigAB and stores
		/// it in the metadata; with no data it returns the stored value. It tests the olmData field
		/// rather than the property, so reading it never starts a file load.
		/// </summary>
		public bool MetaDataHasCustomIdentifiers
		{
			get
			{
				if (olmData != null)
				{
					MetaData.MetaDataHasCustomIdentifiers = HasCustomIdentifiers(MeasurementConfigAB);
				}
				return MetaData.MetaDataHasCustomIdentifiers;
			}
			set
			{
				MetaData.MetaDataHasCustomIdentifiers = value;
			}
		}

		/// <summary>
		/// True when the measurement lists at least one custom identifier.
		/// </summary>
		public static bool HasCustomIdentifiers(OlmMeasurement olmMeasurement)
		{
			return olmMeasurement.CustomIDConfigurationList.Count > 0;
		}

		#endregion Public Property

		#region Private Member Variable

		/// <summary>
		/// Loaded lazily through the OlmData property and left out of GetObjectData, so a
		/// deserialized instance starts without it.
		/// </summary>
		private OlmData olmData;

		/// <summary>
		/// Load reasons accumulate: the compatibility refresh resets the import and start lists but
		/// not this one.
		/// </summary>
		[NonSerialized]
		private List<OlmMessage> incompatibleReasonLoad = new List<OlmMessage>();
		
        [NonSerialized]
        private List<OlmMessage> incompatibleReasonImport = new List<OlmMessage>();

        [NonSerialized]
        private List<OlmMessage> incompatibleReasonStart = new List<OlmMessage>();

		[NonSerialized]
		private List<OlmMessage> conversionWarning = new List<OlmMessage>();

        /// <summary>
        /// Used by the compatibility refresh to check the splitters of the short link close events
        /// measurement type.
        /// </summary>
        private readonly ShortLinkCloseEventValidator shortLinkCloseEventValidator = new ShortLinkCloseEventValidator();

        /// <summary>
        /// Checks the predefined port and wavelengths stored in the metadata against the
        /// instrument.
        /// </summary>
        private readonly PredefinedPortAndWavelengthValidator predefinedPortAndWavelengthValidator = new PredefinedPortAndWavelengthValidator();

		private OlmTestConfigurationMetadata metaData;

		/// <summary>
		/// Set when the binary load threw InvalidDataFormatException and the XML reader was used
		/// instead; passed to SaveConfiguration so the save knows the file was read as XML.
		/// </summary>
		private bool xmlFormatUsedOnDisk;

		/// <summary>
		/// Wavelengths in metres, 21 values from 1270 nm to 1650 nm. They are used to build the
		/// default power meter measure and to fill missing power meter thresholds on load.
		/// </summary>
		private static readonly double[] PmWavelengths = new[]
		{
			1.27e-6,
			1.29e-6,
			1.31e-6,
			1.33e-6,
			1.35e-6,
			1.37e-6,
			1.39e-6,
			1.41e-6,
			1.43e-6,
			1.45e-6,
			1.47e-6,
			1.49e-6,
			1.51e-6,
			1.53e-6,
			1.55e-6,
			1.57e-6,
			1.577e-6,
			1.59e-6,
			1.61e-6,
			1.625e-6,
			1.65e-6
		};

		#endregion Private Member Variable

		#region Protected/Private Constructors
		
		/// <summary>
		/// Leaves metadata and data empty with Available false; CreateEmptyConfiguration is the
		/// shown way to reach it.
		/// </summary>
		private OlmTestConfiguration()
		{
			Available = false;
		}

		public static OlmTestConfiguration CreateEmptyConfiguration()
		{
			return new OlmTestConfiguration();
		}

		/// <summary>
		/// Reads "&lt;id&gt;&lt;extension&gt;" from the setup folder; a missing file leaves the
		/// data null, and the next OlmData access tries again.
		/// </summary>
		public OlmTestConfiguration(string id)
			: this(id, SetupPath.Value)
		{
		}

		/// <summary>
		/// A null stream loads nothing, and the data is later looked for as a file named after id.
		/// </summary>
		public OlmTestConfiguration(string id, Stream olmDataStream)
		{
			MetaData.MetadataID = id;
			LoadOlmData(olmDataStream);
		}

		/// <summary>
		/// specificPath is the folder; the file name comes from id and the configuration extension.
		/// </summary>
		public OlmTestConfiguration(string id, string specificPath)
		{
			MetaData.MetadataID = id;
			LoadOlmData(specificPath);
		}

		/// <summary>
		/// Wraps data taken from a finished measurement: no file is read, and IsFromMeasurement is
		/// passed to the metadata update and makes SupportedWavelengths report the wavelengths
		/// actually used. The ID prefers the stored configuration name and falls back to the test
		/// name; for example, an empty ConfigurationName with TestName "Run 3" gives "Run 3".
		/// </summary>
		public OlmTestConfiguration(OlmData data)
		{
			IsFromMeasurement = true;

			if (data.HasOlmResult)
			{
				MetaData.MetadataID = string.IsNullOrEmpty(((OlmMeasurement)data.FirstMeasure).ConfigurationName)
										? data.FirstMeasure.TestName
										: ((OlmMeasurement)data.FirstMeasure).ConfigurationName;
			}
			else if (data.HasBidirResult)
			{
				MetaData.MetadataID = string.IsNullOrEmpty(((OlmBidirectionalMeasurement)data.FirstMeasure).MeasurementAB.ConfigurationName)
										? data.FirstMeasure.TestName
										: ((OlmBidirectionalMeasurement)data.FirstMeasure).MeasurementAB.ConfigurationName;
			}
			else
			{
				MetaData.MetadataID = data.FirstMeasure.TestName;
			}


			// Both names empty: the no-value symbol is used so the ID, and any file name built
			// from it, is never empty.
			if (string.IsNullOrEmpty(MetaData.MetadataID))
			{
				MetaData.MetadataID = Resources.INVARIANT_SYMBOL_NO_VALUE;
			}

			// Assigned through the field, so OlmDataConfigChanged is not raised here.
			olmData = data;
			Init();
		}

		#endregion Protected/Private Constructors 
		
		#region Public Object Member Methods

		/// <summary>
		/// MemberwiseClone shares every reference with the original; CloneReferenceMembers then
		/// replaces the data, metadata and import, start and warning lists so edits on the copy
		/// stay on the copy. The load reason list and the two validators remain shared.
		/// </summary>
		public virtual object Clone()
		{
			var c = (OlmTestConfiguration)MemberwiseClone();
			c.CloneReferenceMembers();
			return c;
		}

		protected virtual void CloneReferenceMembers()
		{
			if (olmData != null)
			{
				olmData = (OlmData)olmData.Clone();
			}

			if (incompatibleReasonImport != null)
			{
				// ToArray copies the items into a new array and the list is rebuilt from it, so
				// the clone gets its own list holding the same message objects.
				incompatibleReasonImport = ((OlmMessage[])incompatibleReasonImport.ToArray().Clone()).ToList();
			}

			if (incompatibleReasonStart != null)
			{
				incompatibleReasonStart = ((OlmMessage[])incompatibleReasonStart.ToArray().Clone()).ToList();
			}

			if (conversionWarning != null)
			{
				conversionWarning = ((OlmMessage[])conversionWarning.ToArray().Clone()).ToList();
			}

			if (metaData != null)
			{
				metaData = (OlmTestConfigurationMetadata)metaData.Clone();
			}
		}

		/// <summary>
		/// Shared tail of every load. It normalizes the measurement type, refreshes metadata from
		/// MeasurementConfigAB, runs the module and option checks with no remote bidirectional
		/// unit, syncs custom elements and clamps custom identifier ranges. The type is fixed first
		/// so that both the metadata and the checks see the canonical name.
		/// </summary>
		private void Init()
		{
			VerifyLegacyMeasurementIsTypePONLastMile();

			UpdateMetaData();

            RefreshCompatibilityAccordinglyToTheModuleAndOption(false);

			// Custom elements are synced only when the first measurement has some; a first
			// measurement that is not an OlmMeasurement is treated as bidirectional here.
			if ((OlmData.FirstMeasure is OlmMeasurement ? ((OlmMeasurement)OlmData.FirstMeasure).CustomElements : ((OlmBidirectionalMeasurement)OlmData.FirstMeasure).CustomElements).Count > 0)
			{
				if (OlmData.FirstMeasure is OlmMeasurement)
				{
					((OlmMeasurement)OlmData.FirstMeasure).PerformDataSync();
				}
				else
				{
					((OlmBidirectionalMeasurement)OlmData.FirstMeasure).PerformDataSync();
				}
			}

			// Out-of-range values fall back to defaults: start and stop accept 0 to 9999, step
			// accepts 1 to 9999. Example: start -5, stop 12000 and step 0 become 1, 999 and 1,
			// while start 20, stop 500 and step 5 stay unchanged.
			foreach (var customIdentifier in MeasurementConfigAB.CustomIDConfigurationList)
			{
				customIdentifier.IncrementStart = customIdentifier.IncrementStart < 0 || customIdentifier.IncrementStart > 9999 ? 1 : customIdentifier.IncrementStart;
				customIdentifier.IncrementStop = customIdentifier.IncrementStop < 0 || customIdentifier.IncrementStop > 9999 ? 999 : customIdentifier.IncrementStop;
				customIdentifier.IncrementStep = customIdentifier.IncrementStep < 1 || customIdentifier.IncrementStep > 9999 ? 1 : customIdentifier.IncrementStep;
			}
		}

		/// <summary>
		/// Only the metadata is restored. If none was stored, the getter creates fresh metadata,
		/// and a timestamp of -1 makes the up-to-date check see a mismatch for any existing file.
		/// Compatibility is refreshed only when the file on disk still matches; that refresh reads
		/// OlmData, which loads the file and runs Init.
		/// </summary>
		protected OlmTestConfiguration(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			try
			{
				metaData = (OlmTestConfigurationMetadata)info.GetValue("MetaData", typeof(OlmTestConfigurationMetadata));
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
				MetaData.MetadataLastModifiedTicks = -1;
			}

			if (IsOlmTestConfigurationIsUptodate())
			{
                RefreshCompatibilityAccordinglyToTheModuleAndOption(false);
			}
		}

		/// <summary>
		/// Writes only MetaData; the key must match the one read by the deserialization
		/// constructor.
		/// </summary>
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			info.AddValue("MetaData", MetaData);
		}

		/// <summary>
		/// The cached metadata is trusted only when three things hold: the file exists under the
		/// exact casing of its name, its last write time equals the stored ticks, and its editable
		/// status from ConfigAllowedPermission equals the stored status. Any difference counts as
		/// out of date.
		/// </summary>
		public bool IsOlmTestConfigurationIsUptodate()
		{
			var testConfigPath = FormatPathFileNameExtention(MetaData.MetadataID);

			if (!FileExistsCaseSensitive(testConfigPath) ||
				(MetaData.MetadataLastModifiedTicks != File.GetLastWriteTime(testConfigPath).ToFileTimeUtc()) ||
				(MetaData.MetadataLastReadOnlyStatus != ConfigAllowedPermission.IsConfigurationEditable(testConfigPath, false)))
			{
				return false;
			}
			return true;
		}

		private bool FileExistsCaseSensitive(string filename)
		{
			string name = Path.GetDirectoryName(filename);
			// Directory.GetFiles reports the real casing, and the ordinal comparison with the full
			// path treats "Link.x" and "link.x" as different; a null directory part gives false.
			return name != null && Directory.GetFiles(name).Any(f => f == Path.GetFullPath(filename));
		}

		#endregion Public Object Member Methods

		#region Public Configuration Method

		/// <summary>
		/// Lazy loading: the first read with no data loads "&lt;MetadataID&gt;&lt;extension&gt;"
		/// from the setup folder. A load that finds nothing raises OlmDataConfigMustBeDeleted and
		/// returns null, and every later read tries again. Loading also runs Init, so the first
		/// read refreshes the compatibility state as a side effect.
		/// </summary>
		public OlmData OlmData
		{
			get
			{
				if (olmData == null)
				{
					LoadOlmData(SetupPath.Value);
					if (olmData == null)
					{
						if (OlmDataConfigMustBeDeleted != null)
						{
							OlmDataConfigMustBeDeleted(this, new StringEventArgs(MetaData.MetadataID));
						}
					}
					else if (OlmDataConfigChanged != null)
					{
						OlmDataConfigChanged(this, new StringEventArgs(MetaData.MetadataID));
					}
				}
				return olmData;
			}
			// Replaces the data without running UpdateOlmData or Init; metadata and compatibility
			// stay as they were until they are refreshed explicitly.
			set
			{
				olmData = value;
				if (OlmDataConfigChanged != null)
				{
					OlmDataConfigChanged(this, new StringEventArgs(MetaData.MetadataID));
				}
			}
		}

		/// <summary>
		/// Available is captured before OlmData is read, because that first read may load the file
		/// and run the compatibility checks, which reset Available. Returns true when no data loads
		/// or the load changed Available; for example, false before and true after a compatible
		/// load gives true.
		/// </summary>
		public bool IsTheAvailableChangeOnFirstLoadRomToRam()
		{
			var oldReady = Available;
			if (OlmData == null || oldReady != Available)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The argument is a folder despite its name; the file name is built from MetadataID.
		/// </summary>
		private void LoadOlmData(string pathWithFileNameExtention)
		{
			var filename = FormatPathFileNameExtention(pathWithFileNameExtention, MetaData.MetadataID);
			LoadFile(filename);
		}

		/// <summary>
		/// Unlike LoadFile, this has no XML fallback and does not overwrite the configuration name;
		/// the metadata status is still taken from the setup-folder path for MetadataID.
		/// </summary>
		private void LoadOlmData(Stream olmDataStream)
		{
			if (olmDataStream == null) return;

			BenchmarkUtil.Start("Configuration", MetaData.MetadataID);
			olmData = OlmStorage.Load(olmDataStream);
			TrackingTests.AddTracking(@"Configuration '" + MetaData.MetadataID + @"' loaded.");
			UpdatingDataAfterLoading(FormatPathFileNameExtention(MetaData.MetadataID));
		}

		/// <summary>
		/// Order matters: UpdateOlmData migrates the data, the status is read from the file, and
		/// then Init refreshes metadata and compatibility from the migrated data.
		/// </summary>
		private void UpdatingDataAfterLoading(string filename)
		{
			UpdateOlmData();
			MetaData.UpdateMetaDataStatus(filename);
			Init(); 
		}

		/// <summary>
		/// A missing file is a silent no-op that leaves olmData as it was. Only
		/// InvalidDataFormatException triggers the XML fallback; other load errors propagate.
		/// </summary>
		private void LoadFile(string filename)
		{
			if (File.Exists(filename))
			{
				BenchmarkUtil.Start("Configuration", MetaData.MetadataID);
				try
				{
					olmData = OlmStorage.Load(filename);

					// The stored configuration name is replaced by MetadataID, which comes from
					// the file name, so a renamed file shows its new name; the XML branch keeps
					// the stored name.
					if (olmData.FirstMeasure is OlmMeasurement)
					{
						((OlmMeasurement)olmData.FirstMeasure).ConfigurationName = MetaData.MetadataID;
					}
					else if (olmData.FirstMeasure is OlmBidirectionalMeasurement)
					{
						((OlmBidirectionalMeasurement)olmData.FirstMeasure).MeasurementAB.ConfigurationName = MetaData.MetadataID;
						((OlmBidirectionalMeasurement)olmData.FirstMeasure).MeasurementBA.ConfigurationName = MetaData.MetadataID;
					}
				}
				catch (InvalidDataFormatException)
				{
					olmData = OlmStorage.XmlLoad(filename);
					xmlFormatUsedOnDisk = true;
				}

				TrackingTests.AddTracking(@"Configuration '" + MetaData.MetadataID + @"' loaded.");
				UpdatingDataAfterLoading(filename);
			}
		}

		/// <summary>
		/// Example: "D:\Cfg\Link A.ext" sets MetadataID to "Link A" and then loads that exact path.
		/// </summary>
		internal void Load(string fullFilename)
		{
			SaveMetadataIdFromFilename(fullFilename);
			LoadFile(fullFilename);
		}

		private void SaveMetadataIdFromFilename(string fullFilename)
		{
			MetaData.MetadataID = Path.GetFileNameWithoutExtension(fullFilename);
		}

		/// <summary>
		/// Brings loaded data up to the current model before use. It fills default settings,
		/// required OTDR parameters and power meter thresholds, converts old formats, and adapts
		/// thresholds to the certification option and to legacy bidirectional mode. It runs on
		/// every load, so its steps are repeated on data that already went through them.
		/// </summary>
		private void UpdateOlmData()
		{
			var optionService = Context.Get<IOlmOptionService>();
			var configService = Context.Get<IOlmTestConfigurationService>();
			DefaultValues defaultValues = configService.DefaultValues;

			foreach (var measurement in olmData.OlmMeasures)
			{
				// Default settings without thresholds are reset as a whole, not only their
				// thresholds.
				if (measurement.DefaultConfig.Thresholds == null)
				{
					measurement.DefaultConfig.ResetToDefaultSetup();
				}

				EnsureToHaveAllPossibleOtdrParameter(measurement.OtdrParameters);
				EnsureToHaveAllPossibleOtdrParameter(measurement.DefaultConfig.OtdrParameters);
			}

			// For bidirectional measures, only the default thresholds of each direction present
			// are ensured; their OTDR parameters are not filled here.
			foreach(var biDirMeasure in olmData.OlmBidirectionalMeasures)
			{
				if(biDirMeasure.MeasurementAB != null)
				{
					if(biDirMeasure.MeasurementAB.DefaultConfig.Thresholds == null)
					{
						biDirMeasure.MeasurementAB.DefaultConfig.ResetToDefaultSetup();
					}
				}

				if(biDirMeasure.MeasurementBA != null)
				{
					if(biDirMeasure.MeasurementBA.DefaultConfig.Thresholds == null)
					{
						biDirMeasure.MeasurementBA.DefaultConfig.ResetToDefaultSetup();
					}
				}
			}

			// A data set with no power meter measure gets one built from PmWavelengths.
			if (olmData.PMMeasures.Count == 0)
			{
				olmData.PMMeasures.Add(GetDefaultPM());
			}

			AddMissingPMThresholds();

			// Wavelengths for an empty measurement type, used by the conversion and the threshold
			// sync below.
			var wavelengths = Context.Get<IOlmInstrumentService>().SupportedWavelengths(string.Empty);

			// ConversionWarning is cleared only when a conversion runs.
			if (TestConfigurationConverter.UpdateRequired(MeasurementConfigAB))
			{
				ConversionWarning.Clear();
				TestConfigurationConverter.ConvertConfiguration(MeasurementConfigAB, defaultValues, wavelengths);
			}

			TestConfigurationConverter.AddThresholdsForWavelengthFiberTypes(MeasurementConfigAB, defaultValues, wavelengths);
			MeasurementConfigAB.PerformUnbalancedSplitterSync();

			TestConfigurationConverter.SynchronizeThresholdsCommonToAllWavelenths(MeasurementConfigAB.Thresholds.Otdr, wavelengths);

			// Without the certification option, thresholds are always enabled, and the information
			// message is added only when CombineThresholdsForNoniCERT returns true.
			if (!optionService.OlmOptionCertificationActivated)
			{
				if (TestConfigurationConverter.CombineThresholdsForNoniCERT(MeasurementConfigAB.Thresholds.Otdr, wavelengths))
				{
					ConversionWarning.Add(new OlmMessage(string.Format(Resources.MSG_TEST_CONFIGURATION_MULTIPLE_THRESHOLD_VALUES, this.MetaData.MetadataID), OlmMessage.MessageType.Information));
				}

				MeasurementConfigAB.Thresholds.Enabled = true;
			}

			// Migrates legacy bidirectional settings: the legacy flag is cleared,
			// bidirectional-specific thresholds apply only if a set exists, and the unidirectional
			// flags take the settings defaults. Only MeasurementConfigAB is changed here.
			if (MeasurementConfigAB.Thresholds.BidirLegacy)
			{
				MeasurementConfigAB.Thresholds.BidirLegacy = false;
				bool bidirCreated = MeasurementConfigAB.Thresholds.Bidir != null && MeasurementConfigAB.Thresholds.Bidir.Count > 0;
				MeasurementConfigAB.Thresholds.ApplyBidirSpecificThreshold = bidirCreated;
				MeasurementConfigAB.Thresholds.ApplyUnidirThreshold = Ralsanex.Olm.Settings.DefaultValues.DefaultApplyUnidirThreshold;
				MeasurementConfigAB.Thresholds.IgnoreUnidirElements = Ralsanex.Olm.Settings.DefaultValues.DefaultIgnoreUnidirElements;
			}
		}
		#endregion Public Configuration Method
		
		#region Public Configuration Property

		/// <summary>
		/// Refreshes the metadata from MeasurementConfigAB; Init and SaveOrOverwrite call it after
		/// the data changes.
		/// </summary>
		public void UpdateMetaData()
		{
			MetaData.UpdateMetaData(MeasurementConfigAB, IsFromMeasurement);
		}

		/// <summary>
		/// The measurement whose settings define the setup: the first measurement itself, or its
		/// A-to-B direction when it is bidirectional. Reading it may trigger the lazy file load,
		/// and it is null when no data loads.
		/// </summary>
		public OlmMeasurement MeasurementConfigAB
		{
			get
			{
				if (OlmData == null) return null;
				return OlmData.FirstMeasure is OlmMeasurement ? (OlmMeasurement)OlmData.FirstMeasure : ((OlmBidirectionalMeasurement)OlmData.FirstMeasure).MeasurementAB;
			}
		}

		/// <summary>
		/// Returns a new list on each call, so editing it does not change the measurement; a null
		/// measurement gives an empty list.
		/// </summary>
		public static List<LinkElement> GetSplittersElement(OlmMeasurement olmMeasurement)
		{
			if (olmMeasurement == null) { return new List<LinkElement>(); }
			return olmMeasurement.ExpectedLinkElements.Where(ele => ele.Type == LinkElementType.Splitter).ToList();
		}

		public List<LinkElement> SplittersElement
		{
			get { return GetSplittersElement(MeasurementConfigAB); }
			// Removes every current splitter, then appends the new ones, so splitters end up after
			// the other expected elements. The removal loop walks a fresh list from the getter, so
			// removing from ExpectedLinkElements does not disturb the loop.
			set
			{
				foreach (var element in SplittersElement)
				{
					MeasurementConfigAB.ExpectedLinkElements.Remove(element);
				}
				foreach (var element in value)
				{
					MeasurementConfigAB.ExpectedLinkElements.Add(element);
				}
			}
		}

		/// <summary>
		/// Makes sure there is an 850 nm entry with G652 and G655 fiber characteristics and a 1550
		/// nm entry with G653 (wavelengths in metres). Only what is missing is added, so repeated
		/// calls add nothing.
		/// </summary>
		private static void EnsureToHaveAllPossibleOtdrParameter(OtdrParametersCollection otdrParametersCollection)
		{
			var parametersWith850 = otdrParametersCollection.FindByWavelength(8.5e-7);

			if (parametersWith850 == null)
			{
				parametersWith850 = new OtdrParameters { Wavelength = 8.5e-7 };
				otdrParametersCollection.Add(parametersWith850);
			}

			var smOk = false;
			var mmOk = false;
			foreach (var fiberCharacteristics in parametersWith850.PhysicalFiberCharacteristics)
			{
				if (fiberCharacteristics.FiberCode == FiberCode.G652)
					smOk = true;
				if (fiberCharacteristics.FiberCode == FiberCode.G655)
					mmOk = true;
			}
			if (!smOk)
			{
				var fiberSM = new PhysicalFiberCharacteristics(8.5e-7, FiberCode.G652);
				parametersWith850.PhysicalFiberCharacteristics.Add(fiberSM);
			}
			if (!mmOk)
			{
				var fiberMM = new PhysicalFiberCharacteristics(8.5e-7, FiberCode.G655);
				parametersWith850.PhysicalFiberCharacteristics.Add(fiberMM);
			}

			var parametersWith1550 = otdrParametersCollection.FindByWavelength(1.55e-6);
			if (parametersWith1550 == null)
			{
				parametersWith1550 = new OtdrParameters { Wavelength = 1.55e-6 };
				otdrParametersCollection.Add(parametersWith1550);
			}

			var smOk1550 = false;
			foreach (var fiberCharacteristics in parametersWith1550.PhysicalFiberCharacteristics)
			{
				if (fiberCharacteristics.FiberCode == FiberCode.G653)
				{
					smOk1550 = true;
				}
			}
			if (!smOk1550)
			{
				var fiberSM = new PhysicalFiberCharacteristics(1.55e-6, FiberCode.G653);
				parametersWith1550.PhysicalFiberCharacteristics.Add(fiberSM);
			}
		}

		#endregion Public Configuration Property
		
		#region IsAvailable
		/// <summary>
		/// Can only clear Available, never set it, and adds no messages; a configuration that is
		/// already unavailable is left alone.
		/// </summary>
		public void RefreshCompatibilityAccordingToTheTestParameters()
		{
			if (!Available)
			{
				return;
			}

			if (IsMandatoryTestFibersWithConfigurationInvalid())
			{
				Available = false;
			}
		}

		/// <summary>
		/// True when any of the launch, loop or receive test fibers is mandatory but not enabled.
		/// </summary>
		private bool IsMandatoryTestFibersWithConfigurationInvalid()
		{
		    var olmLaunchTestFiber = Context.Get<IOlmTestParametersService>().TestParameters.SelectedLaunchTestFiber;
            var olmLoopTestFiber = Context.Get<IOlmTestParametersService>().TestParameters.SelectedLoopTestFiber;
            var olmReceiveTestFiber = Context.Get<IOlmTestParametersService>().TestParameters.SelectedReceiveTestFiber;

            var isMandatoryLaunchFiberEnabled = !olmLaunchTestFiber.FiberEnabled && olmLaunchTestFiber.FiberMandatory;
            var isMandatoryLoopFiberEnabled = !olmLoopTestFiber.FiberEnabled && olmLoopTestFiber.FiberMandatory;
            var isMandatoryReceiveFiberEnabled = !olmReceiveTestFiber.FiberEnabled && olmReceiveTestFiber.FiberMandatory;

            if (isMandatoryLaunchFiberEnabled || isMandatoryLoopFiberEnabled || isMandatoryReceiveFiberEnabled)
            {
                return true;
            }
			
			return false;
		}

		/// <summary>
		/// True when either rule holds: the PON last mile measurement type, or the rule in
		/// IsLaunchFiberLengthRequiredR42108.
		/// </summary>
		public bool IsLaunchFiberLengthRequired()
		{
			return this.IsLaunchFiberLengthRequiredR42064() || this.IsLaunchFiberLengthRequiredR42108();
		}

		private bool IsLaunchFiberLengthRequiredR42064()
		{
			return this.IsOptimodePONLastMile();
		}

		/// <summary>
		/// A mandatory launch fiber, or a certification setup without an unbalanced splitter
		/// topology, needs a launch fiber length.
		/// </summary>
		private bool IsLaunchFiberLengthRequiredR42108()
		{
			return Context.Get<IOlmTestParametersService>().TestParameters.SelectedLaunchTestFiber.FiberMandatory
						  || (IsTestConfigICert() && !this.IsUnbalanceSplitterSupported);
		}

		/// <summary>
		/// Always false; the loop fiber start check in the compatibility refresh depends on it.
		/// </summary>
		public bool IsLoopFiberLengthRequired()
		{
			return false;
		}

		/// <summary>
		/// A certification setup needs a receive fiber length unless one of the conditions in
		/// IsR42109Valid holds.
		/// </summary>
		public bool IsReceiveFiberLengthRequired()
		{
			return IsTestConfigICert() && !this.IsR42109Valid();
		}


		/// <summary>
		/// Any one condition is enough: a mandatory receive fiber, the PON last mile type, an
		/// unbalanced splitter topology, or at most two connectors plus splices with no applicable
		/// cabling standard. Example: one connector and one splice with only non-cabling standards
		/// gives true, while two connectors and one splice need one of the other conditions.
		/// </summary>
		private bool IsR42109Valid()
		{
			return Context.Get<IOlmTestParametersService>().TestParameters.SelectedReceiveTestFiber.FiberMandatory
						  || this.IsOptimodePONLastMile()
						  || this.IsUnbalanceSplitterSupported
						  || (this.IsSumOfConnectionAndSpliceInferiorOrEqualToTwo() &&
						      !this.IsTestConfigContainsCabling());
		}

		/// <summary>
		/// The counts come from the metadata, so they reflect the last UpdateMetaData call.
		/// </summary>
		private bool IsSumOfConnectionAndSpliceInferiorOrEqualToTwo()
		{
			return this.MetaData.MetadataNumberOfConnectors +
				   this.MetaData.MetadataNumberOfSplices <= 2;
		}

		/// <summary>
		/// Reads the type from the metadata; Init normalizes legacy "Pon Last Mile" spellings
		/// before the metadata is refreshed.
		/// </summary>
		private bool IsOptimodePONLastMile()
		{
			return OlmMeasurement.IsMeasurementType(MetaData.MetadataMeasurementType, @"PON Last Mile Certification");
		}
		private bool IsOptimodeFastShortLink()
		{
			return OlmMeasurement.IsMeasurementType(MetaData.MetadataMeasurementType, @"Fast Short Link");
		}

		private bool IsFastMediumRange()
		{
			return OlmMeasurement.IsMeasurementType(MetaData.MetadataMeasurementType, @"Fast Medium Range");
		}

		private bool IsOptimodeSfpSafeTroubleshooting()
		{
			return OlmMeasurement.IsMeasurementType(MetaData.MetadataMeasurementType, @"SFP-Safe Troubleshooting");
		}

		/// <summary>
		/// True once a selected standard known to the repository is in the cabling category and
		/// applies to the current port's fiber type and the selected wavelengths; unknown keys are
		/// skipped.
		/// </summary>
		private bool IsTestConfigContainsCabling()
		{
			var iOlmTestParameters = Context.Get<IOlmTestParametersService>();
			var hasCableStandard = false;
			foreach (var standardKey in MetaData.MetadataListOfSelectedStandard)
			{
				var standard = StandardsRepository.Instance.FindStandardByKey(standardKey);
				if (standard == null) continue;

				// The fiber type follows the selected port: the multimode types for the MM port,
				// the single-mode types otherwise.
				var fiberType = iOlmTestParameters.TestParameters.Port == Port.MM
						  ? iOlmTestParameters.TestParameters.FiberTypesMM
						  : iOlmTestParameters.TestParameters.FiberTypesSM;

				var selectedWavelengthsInfo = iOlmTestParameters.TestParameters.SelectedWavelengthsInfo;
				var wavelengths = new List<Ralsanex.Otdr.Value.Wavelength>();
				// Each selection adds its own wavelength, or all its channel wavelengths when it
				// has channels; for example, one plain wavelength plus one with two channels gives
				// three values.
				foreach (var wavelengthInfo in selectedWavelengthsInfo)
				{
					if (wavelengthInfo.Channels == null || wavelengthInfo.Channels.Count <= 0)
					{
						wavelengths.Add(new Ralsanex.Otdr.Value.Wavelength(wavelengthInfo.Wavelength));
						continue;
					}

					wavelengths.AddRange(wavelengthInfo.Channels.Select(c => new Ralsanex.Otdr.Value.Wavelength(c.Wavelength)));
				}

				var isAnyApplicable = standard.Values.IsAnyApplicable(fiberType, wavelengths.ToArray(), true);
				if (standard.Category == StandardCategory.Cabling && isAnyApplicable)
				{
					hasCableStandard = true;
					break;
				}
			}
			return hasCableStandard;
		}

		/// <summary>
		/// Port.Unknown is always listed first. SM, MM and SMLive follow their port wavelength
		/// lists, and SMPlusSMLive needs both live and dark single-mode wavelengths.
		/// </summary>
		private List<Port> AvailablePorts
		{
			get
			{
				Context.Get<IOlmTestParametersService>();
				IOlmInstrumentService olmInstrumentService = Context.Get<IOlmInstrumentService>();

				var isDualModule = (olmInstrumentService.LivePortWavelengths.Length != 0) && (olmInstrumentService.DarkPortWavelengths.Length != 0);
				var ports = new List<Port>();
				ports.Add(Port.Unknown);
				if (olmInstrumentService.DarkPortWavelengths.Length != 0)
				{
					ports.Add(Port.SM);
				}

				if (olmInstrumentService.MMDarkPortWavelengths.Length != 0)
				{
					ports.Add(Port.MM);
				}

				if (olmInstrumentService.LivePortWavelengths.Length != 0)
				{
					ports.Add(Port.SMLive);
				}
				if (isDualModule)
				{
					ports.Add(Port.SMPlusSMLive);
				}

				return ports;
			}
		}

		/// <summary>
		/// Recomputes Available and the import and start messages against the current instrument,
		/// options and test parameters. Checks that add load or import messages also clear
		/// Available; checks that add only start messages leave the setup loadable but block
		/// starting. automateBidirConnected adds the checks that apply when a remote bidirectional
		/// unit is connected, and Init passes false.
		/// </summary>
		public void RefreshCompatibilityAccordinglyToTheModuleAndOption(bool automateBidirConnected)
		{
			Available = true;

			IncompatibleReasonImport.Clear();
			IncompatibleReasonStart.Clear();

			IOlmInstrumentService olmTestInstrument = Context.Get<IOlmInstrumentService>();
			IOlmOptionService olmOptionService = Context.Get<IOlmOptionService>();
			var olmTestParametersService = Context.Get<IOlmTestParametersService>();

			// When the first OLM measure has a custom pulse table and wavelengths are selected,
			// each selected wavelength is matched within 1e-12 on every output port. A port
			// offering that wavelength but lacking the first table entry's pulse (within 1e-11)
			// blocks starting, unless that pulse is NaN.
			if (OlmData.OlmMeasures != null && OlmData.OlmMeasures.Count > 0 && OlmData.OlmMeasures[0].CustomSorPulseTable.Count > 0 && olmTestParametersService.CurrentWavelengthSelection != null)
			{
				var wavelengths = olmTestParametersService.CurrentWavelengthSelection.Wavelengths;
				foreach (var wavelength in wavelengths)
				{
					foreach (var outputPortInfo in olmTestInstrument.OlmInstrument.Instrument7000.SettingsValidator.OutputPorts)
					{
						foreach (var wavelengthInfo in outputPortInfo.Wavelengths.Where(x => Math.Abs(x.Wavelength - wavelength) < 1e-12))
						{
							if (wavelengthInfo.Pulses.Where(x => Math.Abs(x.Pulse - OlmData.OlmMeasures[0].CustomSorPulseTable[0].Pulse) < 1e-11).Count() == 0 && !double.IsNaN(OlmData.OlmMeasures[0].CustomSorPulseTable[0].Pulse))
							{
								AddIncompatibleStartMessage(Resources.MSG_START_MODULE_CANNOT_USE_SPECIFIED_CUSTOM_PULSE);
							}
						}
					}
				}
			}
			// Every custom pulse must be one the instrument offers; NaN, or a value within 1e-11
			// of zero, counts as compatible. Each incompatible pulse adds its own set of messages,
			// so several bad pulses give repeated messages.
			if (OlmData.OlmMeasures != null && OlmData.OlmMeasures.Count > 0)
			{
				foreach (var pulse in OlmData.OlmMeasures[0].CustomSorPulseTable)
				{
					var isCompatibleSorPulse = false;
					if (double.IsNaN(pulse.Pulse) || Math.Abs(pulse.Pulse) < 1e-11)
					{
						isCompatibleSorPulse = true;
					}
					else
					{
						foreach (var pulseValueInfo in olmTestInstrument.OlmInstrument.Pulses)
						{
							if (Math.Abs(pulseValueInfo - pulse.Pulse) < 1e-11)
							{
								isCompatibleSorPulse = true;
							}
						}
					}

					if (!isCompatibleSorPulse)
					{
						Available = false;
						AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE);
						AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE);
						AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE);
					}
				}
			}

			// An empty measurement type skips these checks. An unavailable type blocks loading;
			// otherwise only an incompatible wavelength selection blocks starting.
			if (!string.IsNullOrEmpty(MetaData.MetadataMeasurementType))
			{
				if (!olmTestInstrument.IsMeasurementTypeAvailable(MetaData.MetadataMeasurementType))
				{
					Available = false;
					AddIncompatibleLoadMessage(string.Format(Resources.MSG_LOAD_TEST_CONFIGURATION_OPTIMODE_NOT_COMPATIBLE, MetaData.MetadataMeasurementType));
					AddIncompatibleImportMessage(string.Format(Resources.MSG_IMPORT_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE, MetaData.MetadataMeasurementType));
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE, MetaData.MetadataMeasurementType));
				}
				else if (olmTestParametersService.CurrentWavelengthSelection != null)
				{
					if (!IsConfigurationCompatibleWithWavelengths(olmTestParametersService.CurrentWavelengthSelection.Wavelengths))
					{
						AddIncompatibleStartMessage(string.Format(Resources.MSG_START_OPTIMODE_TEST_WAVELENGTH_SELECTED_NOT_SUPPORTED,
						                                          MetaData.MetadataMeasurementType, "IADV"));
					}
				}
			}

			// Custom pulse wavelengths are checked first against the current selection, which only
			// blocks starting, and then against the module's default supported wavelengths, which
			// blocks loading. When they do fit the module, a CWDM or DWDM module still blocks
			// loading for custom pulses.
			if (OlmData.OlmMeasures != null && OlmData.OlmMeasures.Count > 0)
			{
				var wavelengthsWithCustomSorPulse = OlmData.OlmMeasures[0].CustomSorPulseTable.WavelengthList();

				if (olmTestParametersService.CurrentWavelengthSelection != null && wavelengthsWithCustomSorPulse.Count > 0
				  && !IsConfigurationSorCustomPulseCompatibleWithWavelengths(wavelengthsWithCustomSorPulse, new List<double>(olmTestParametersService.CurrentWavelengthSelection.Wavelengths)))
				{
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE));
				}

				if (wavelengthsWithCustomSorPulse.Count > 0 && !IsConfigurationSorCustomPulseCompatibleWithWavelengths(wavelengthsWithCustomSorPulse, olmTestInstrument.DefaultSupportedWavelengths))
				{
					Available = false;
					AddIncompatibleLoadMessage(string.Format(Resources.MSG_LOAD_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE));
					AddIncompatibleImportMessage(string.Format(Resources.MSG_IMPORT_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE));
				}
				else if (wavelengthsWithCustomSorPulse.Count > 0)
				{
					ModuleManifest moduleManifest = null;
					if (olmTestInstrument.OlmInstrument.Instrument7000 != null)
					{
						moduleManifest = olmTestInstrument.OlmInstrument.Instrument7000.ModuleManifest as ModuleManifest;
					}

					if (moduleManifest != null && (moduleManifest.IsCwdm || moduleManifest.IsDwdm))
					{
						Available = false;
						AddIncompatibleStartMessage(string.Format(Resources.MSG_START_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE));
						AddIncompatibleLoadMessage(string.Format(Resources.MSG_LOAD_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE));
						AddIncompatibleImportMessage(string.Format(Resources.MSG_IMPORT_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE));	
					}
				}
			}

			// The PON last mile type needs the option, then, in this order, a splitter with a
			// nonzero ratio, an enabled launch fiber and no enabled receive fiber; only the first
			// condition that fails is reported.
			if (IsOptimodePONLastMile())
			{
				if (!olmOptionService.iADVActivated)
				{
					Available = false;
					AddIncompatibleLoadMessage(string.Format(Resources.MSG_LOAD_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX,
													MetaData.MetadataMeasurementType,
													"IADV"));
					AddIncompatibleImportMessage(string.Format(Resources.MSG_IMPORT_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX,
													MetaData.MetadataMeasurementType,
													"IADV"));
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX,
													MetaData.MetadataMeasurementType,
													"IADV"));
				}
				else if (MetaData.MetadataSplitterRatioList.Count() <= 0 || MetaData.MetadataSplitterRatioList.Min() == 0)
				{
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_OPTIMODE_NEED_SPLITTER,
													MetaData.MetadataMeasurementType));
				}
				else if (!olmTestParametersService.TestParameters.SelectedLaunchTestFiber.FiberEnabled 
					&& this.IsLaunchFiberLengthRequiredR42064())
				{
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LAUNCH_FIBER));
				}
				else if (olmTestParametersService.TestParameters.SelectedReceiveTestFiber.FiberEnabled)
				{
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_NOT_NEED_RECEIVE_FIBER,
													MetaData.MetadataMeasurementType));
				}
			}

			// Fast short link, short link close events (through its validator) and, below, fast
			// medium range can start only without splitters; these checks never block loading.
			if (OlmMeasurement.IsMeasurementType(MetaData.MetadataMeasurementType, "Fast Short Link") 
				&& MetaData.MetadataSplitterRatioList.Count() > 0)
			{
				AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_OPTIMODE_WITH_SPLITTERS, "Fast Short Link"));
			}

			if (OlmMeasurement.IsMeasurementType(MetaData.MetadataMeasurementType, "Short Link Close Events") &&
				!this.shortLinkCloseEventValidator.AreSplittersCompatible(this.MetaData))
			{
				AddIncompatibleStartMessage(string.Format(Resources.MSG_START_OPTIMODE_NOT_ALLOWED_WITH_SPLITTERS_RATIO, "Short Link Close Events"));
			}
			
			// SFP-safe troubleshooting needs a single-mode port and the option before it can load.
			// With the option present, splitters, the MM port, or the MPO switch without loop
			// fiber each block starting, and only the first match is reported.
			if (OlmMeasurement.IsMeasurementType(MetaData.MetadataMeasurementType, "SFP-Safe Troubleshooting"))
			{
				var availablePorts = AvailablePorts;
				if (!(availablePorts.Contains(Port.SM) || availablePorts.Contains(Port.SMLive) || availablePorts.Contains(Port.SMPlusSMLive)))
				{
					Available = false;
					AddIncompatibleLoadMessage(string.Format(Resources.MSG_LOAD_TEST_CONFIGURATION_OPTIMODE_NOT_COMPATIBLE,
															"SFP-Safe Troubleshooting"));
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE, "SFP-Safe Troubleshooting"));
					AddIncompatibleImportMessage(string.Format(Resources.MSG_IMPORT_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE, "SFP-Safe Troubleshooting"));
				}

				if (!olmOptionService.iADVActivated)
				{
					Available = false;
					AddIncompatibleLoadMessage(string.Format(Resources.MSG_LOAD_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX,
													MetaData.MetadataMeasurementType,
													"IADV"));
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX,
													"SFP-Safe Troubleshooting"));
					AddIncompatibleImportMessage(string.Format(Resources.MSG_IMPORT_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX,
													MetaData.MetadataMeasurementType,
													"IADV"));
				}
				else if (MetaData.MetadataSplitterRatioList.Count() > 0)
				{
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_OPTIMODE_WITH_SPLITTERS,
													"SFP-Safe Troubleshooting"));
				}
				else if (olmTestParametersService.TestParameters.Port == Port.MM)
				{
					AddIncompatibleStartMessage(Resources.MSG_START_OPTIMODE_TEST_MM_PORT_SELECTED_NOT_SUPPORTED);
				}
				else if (olmTestParametersService.IsUseMpoSwitchChecked
					&& !olmTestParametersService.TestParameters.IsLoopFiberChecked)
				{
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE, "SFP-Safe Troubleshooting"));
				}
			}

			// Called for its messages and its effect on Available; see IsSplitterRatioSupported.
			this.IsSplitterRatioSupported(true);

			if (MetaData.MetadataIsTwoByNSplitter && !olmOptionService.iADVActivated)
			{
				Available = false;
				AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX);
				AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX);
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX);
			}

			// On the two listed instrument models, any splitter blocks loading outside the PON
			// last mile type, and ratios of 64 or more block loading for every type. Example:
			// ratios {8, 64} on such a model with another type add both sets of messages.
			if (MetaData.MetadataSplitterRatioList.Count() > 0 && olmTestInstrument.IsModel(OlmInstrumentModelEnum.MAX_715B, OlmInstrumentModelEnum.MODEL_715D)
				&& !IsOptimodePONLastMile())
			{
				Available = false;
				AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_SPLITTER_RATIOS_NOT_COMPATIBLE);		
				AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE);		
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE);
			}

			if (MetaData.MetadataSplitterRatioList.Count() > 0 && OlmMeasurement.IsMeasurementType(MetaData.MetadataMeasurementType, "Fast Medium Range"))
			{
				AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_OPTIMODE_WITH_SPLITTERS, "Fast Medium Range"));
			}

			if (MetaData.MetadataSplitterRatioList.Count() > 0	&& olmTestInstrument.IsModel(OlmInstrumentModelEnum.MAX_715B, OlmInstrumentModelEnum.MODEL_715D)
				&& MetaData.MetadataSplitterRatioList.Max() >= 64)
			{
				Available = false;
				AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_64_128_SPLITTERS);
				AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX);
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX);
			}

			// An unbalanced splitter topology blocks loading when the instrument lacks support for
			// it. It also blocks starting when any measurement type is set, with MPO cable
			// support, or, further down, with a connected remote unit.
			if (IsUnbalanceSplitterSupported && !olmTestInstrument.IsUnbalancedSplittersTopologySupported)
			{
				Available = false;
				AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_UNBALANCED_SPLITTERS);
				AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_UNBALANCED_SPLITTERS);
			}

			if (IsUnbalanceSplitterSupported && !MetaData.MetadataMeasurementType.Equals(string.Empty))
			{
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_UNBALANCED_SPLITTERS_MEASUREMENT_TYPE);
			}

			if (IsUnbalanceSplitterSupported && olmTestInstrument.IsMpoCableSupported)
			{
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE);
			}

			// A certification setup (one with standards, a fiber type or a loss budget) cannot
			// load without the certification option.
			if (!olmOptionService.OlmOptionCertificationActivated && IsTestConfigICert())
			{
				Available = false;
				AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_NEED_ICERT_OPTION);
				AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_NEED_ICERT_OPTION);
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_NEED_ICERT_OPTION);
			}

			// A missing enabled test fiber blocks starting only. IsLaunchFiberLengthRequiredR42108
			// is used here, while IsLaunchFiberLengthRequiredR42064 is used in the PON last mile
			// block.
			if (!olmTestParametersService.TestParameters.SelectedLaunchTestFiber.FiberEnabled && IsLaunchFiberLengthRequiredR42108())
			{
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LAUNCH_FIBER);
			}

			if (!olmTestParametersService.TestParameters.SelectedLoopTestFiber.FiberEnabled && IsLoopFiberLengthRequired())
			{
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LOOP_FIBER);
			}

			if (!olmTestParametersService.TestParameters.SelectedReceiveTestFiber.FiberEnabled && IsReceiveFiberLengthRequired())
			{
				AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_NEED_VALIDE_RECEIVE_FIBER);
			}

			// A single-mode fiber type needs single-mode dark or live wavelengths to load;
			// starting also needs a single-mode port and a matching selected single-mode fiber
			// type. The multimode block below does the same with the MM dark port.
			if (MetaData.MetadataFiberType != FiberTypes.AllFibers && MetaData.MetadataFiberType.IsSingleMode())
			{
				if (olmTestInstrument.DarkPortWavelengths.Length == 0 && olmTestInstrument.LivePortWavelengths.Length == 0)
				{
					Available = false;
					AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_BAD_FIBER_TYPES);
					AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_BAD_FIBER_TYPES);
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_BAD_FIBER_TYPES);
				}
				else if (olmTestParametersService.TestParameters.Port != Port.SM 
					&& olmTestParametersService.TestParameters.Port != Port.SMLive 
					&& olmTestParametersService.TestParameters.Port != Port.SMPlusSMLive)
				{
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT);
				}
				else if (MetaData.MetadataFiberType != olmTestParametersService.TestParameters.FiberTypesSM)
				{
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT);
				}
			}
			if (MetaData.MetadataFiberType != FiberTypes.AllFibers && MetaData.MetadataFiberType.IsMultiMode())
			{
				if (olmTestInstrument.MMDarkPortWavelengths.Length == 0)
				{
					Available = false;
					AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_BAD_FIBER_TYPES);
					AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_BAD_FIBER_TYPES);
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_BAD_FIBER_TYPES);
				}
				else if (olmTestParametersService.TestParameters.Port != Port.MM)
				{ 
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT);
				}
				else if (MetaData.MetadataFiberType != olmTestParametersService.TestParameters.FiberTypesMM)
				{
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT);
				}
			}

			// One unknown standard key is enough: the messages are added once and the loop stops.
			foreach (var standardKey in MetaData.MetadataListOfSelectedStandard)
			{
				if (!StandardsRepository.Instance.StandardKeyExists(standardKey))
				{
					this.Available = false;
					AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_BAD_STANDARDS);
					AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_BAD_STANDARDS);
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_BAD_STANDARDS);
					break;
				}
			}

			// Splitters are refused for loopback, whether through the loop fiber, a bidirectional
			// loop fiber without the MPO switch, or a connected remote unit without it.
			if (olmTestParametersService.TestParameters.IsLoopFiberChecked || (olmTestParametersService.IsBidirLoopFiberChecked && !olmTestParametersService.IsUseMpoSwitchChecked)
				|| (automateBidirConnected && !olmTestParametersService.IsUseMpoSwitchChecked))
			{
				if (this.MetaData.MetadataSplitterRatioList.Count() > 0)
				{
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_SPLITTERS);
				}
			}

			// These two messages use the remote title instead of the start subtitle.
			if (automateBidirConnected && olmTestParametersService.TestParameters.Port == Port.MM)
			{				
				AddIncompatibleStartMessage(Resources.MSG_START_REMOTE_OPTION_OR_PORT_INVALID, Resources.MSG_START_REMOTE_TITLE);
			}

			if (automateBidirConnected && IsUnbalanceSplitterSupported)
			{
				AddIncompatibleStartMessage(Resources.REMOTE_UNBALANCE_SPLITTER_UNSUPPORTED, Resources.MSG_START_REMOTE_TITLE);
			}

			// On CWDM or DWDM modules, a loop fiber test needs automatic coupler detection unless
			// the selected filter type tests macrobend.
			if (olmTestParametersService.TestParameters.IsLoopFiberChecked && !ChannelsManagerService.IsFilterTypeUsedToTestMacrobend(Context.Get<ChannelsManagerService>().SelectedFilterType))
			{
				ModuleManifest moduleManifest = null;
				if (olmTestInstrument.OlmInstrument.Instrument7000 != null)
				{
					moduleManifest = olmTestInstrument.OlmInstrument.Instrument7000.ModuleManifest as ModuleManifest;
				}

				if (moduleManifest != null)
				{
					if (moduleManifest.IsCwdm || moduleManifest.IsDwdm)
					{
						if (olmTestParametersService.TestParameters.CouplerDetectionType != CouplerDetectionType.Automatic)
						{
							AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_COUPLER_DETECTION);
						}
					}
				}
			}

            // Outside test flow mode, using the MPO switch without loop fiber refuses splitters.
            // Without MPO cable support, it also needs a calibrated launch fiber of positive
            // length, and a calibrated receive fiber of positive length when one is enabled.
            if (!IsTestFlowModeActivated && olmTestParametersService.IsUseMpoSwitchChecked && !olmTestParametersService.TestParameters.IsLoopFiberChecked)
			{
				if (this.MetaData.MetadataSplitterRatioList.Count() > 0)
				{
					AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_MPO_WITH_SPLITTERS);
				}
				else if (!olmTestInstrument.IsMpoCableSupported)
				{
					if (!olmTestParametersService.IsLaunchCalibrated || Mathematics.DoubleCompareThreeWay(olmTestParametersService.TestParameters.SelectedLaunchTestFiber.FiberLength, 0d) <= 0)
					{
						AddIncompatibleStartMessage(Resources.MSG_START_MPO_SWITCH_WITH_NO_CALIBRATED_TEST_FIBER);
					}
					else if (olmTestParametersService.TestParameters.SelectedReceiveTestFiber.FiberEnabled
							 && (!olmTestParametersService.IsReceiveCalibrated || Mathematics.DoubleCompareThreeWay(olmTestParametersService.TestParameters.SelectedReceiveTestFiber.FiberLength, 0d) <= 0))
					{
						AddIncompatibleStartMessage(Resources.MSG_START_MPO_SWITCH_WITH_NO_CALIBRATED_TEST_FIBER);
					}
				}
			}

			// A predefined port and wavelengths must fit the instrument, and a channel setup
			// allows only one wavelength. The port-channel wording is used when the port itself is
			// valid and the trace type is fixed continuous; otherwise the port wording is used.
			if (MetaData.MetadataWavelengths != null)
			{
				var configurationCommonService = Context.Get<IConfigurationCommonService>();
				if (!predefinedPortAndWavelengthValidator.IsPortValid(MetaData.MetadataPort, olmTestInstrument) ||
				    !predefinedPortAndWavelengthValidator.AreWavelengthsValid(MetaData.MetadataPort, MetaData.MetadataWavelengths, olmTestInstrument) ||
				    (configurationCommonService.IsChannelUsed && MetaData.MetadataWavelengths.Count > 1))
				{
					Available = false;

					if (predefinedPortAndWavelengthValidator.IsPortValid(MetaData.MetadataPort, olmTestInstrument) &&
					    MetaData.MetadataOtdrTraceType == OtdrTraceType.FixedContinuous)
					{
						AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL);
						AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL);
						AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL);
					}
					else
					{
						AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_PREDEFINED_PORT);
						AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIGURATION_PREDEFINED_PORT);
						AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIGURATION_PREDEFINED_PORT);
					}
				}
			}
			
			// With MPO and cable testing selected on an MPO-capable instrument, fast short link
			// and SFP-safe troubleshooting cannot start.
			if (olmTestInstrument.IsMpoCableSupported
				&& olmTestParametersService.TestParameters.MpoMultiFiberProcessingSelection == OlmMultiFiberProcessingEnum.MpoAndCableTesting)
			{
                if (this.IsOptimodeFastShortLink() || this.IsOptimodeSfpSafeTroubleshooting())
                {
					AddIncompatibleStartMessage(string.Format(Resources.MSG_START_TEST_CONFIGURATION_MPO_WITH_OPTIMODE, MetaData.MetadataMeasurementType));
				}
			}
		}

		/// <summary>
		/// Example: no standards and AllFibers, but an applicable loss budget, still gives true.
		/// </summary>
		public bool IsTestConfigICert()
		{
			return this.MetaData.MetadataListOfSelectedStandard.Count > 0
				   || this.MetaData.MetadataFiberType != FiberTypes.AllFibers
				   || this.MetaData.MetadataLossBudgetApplicable;
		}

		/// <summary>
		/// True only when the registered instrument service is the test-flow implementation.
		/// </summary>
		public static bool IsTestFlowModeActivated
		{
			get
			{
				OlmInstrumentServiceTestFlow olmInstrumentServiceTestFlow = Context.Get<IOlmInstrumentService>() as OlmInstrumentServiceTestFlow;
				return olmInstrumentServiceTestFlow != null;
			}
		}

		/// <summary>
		/// The first matching reason among channel use, no single-mode module, the MM port
		/// selected, or MPO cable support makes the result false. With addIncompatibleMessage, the
		/// first two also block loading and the last two only block starting. No splitter ratios
		/// gives true.
		/// </summary>
		public bool IsSplitterRatioSupported(bool addIncompatibleMessage)
		{
			IOlmInstrumentService olmInstrumentService = Context.Get<IOlmInstrumentService>();
			IOlmTestParametersService olmTestParametersService = Context.Get<IOlmTestParametersService>();
			IConfigurationCommonService configurationCommonService = Context.Get<IConfigurationCommonService>();
			bool isSplitterRatioSupported = true;
			if (MetaData.MetadataSplitterRatioList.Count() > 0)
			{
				if (configurationCommonService.IsChannelUsed)
				{
					if (addIncompatibleMessage)
					{
						Available = false;
						AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_SPLITTER_RATIOS_NOT_COMPATIBLE);
						AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE);
						AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE);
					}
					isSplitterRatioSupported = false;
				}
				else if (!olmInstrumentService.AtLeastOneSM)
				{
					if (addIncompatibleMessage)
					{
						Available = false;
						AddIncompatibleLoadMessage(Resources.MSG_LOAD_TEST_CONFIGURATION_SPLITTER_RATIOS_NOT_COMPATIBLE);
						AddIncompatibleImportMessage(Resources.MSG_IMPORT_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE);
						AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE);
					}
					isSplitterRatioSupported = false;
				}
				else if (olmTestParametersService.TestParameters.Port == Port.MM)
				{
					if (addIncompatibleMessage)
					{
						AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_WITH_SELECTED_PORT);
					}
					isSplitterRatioSupported = false;
				}
				else if (olmInstrumentService.IsMpoCableSupported)
				{
					if (addIncompatibleMessage)
					{
						AddIncompatibleStartMessage(Resources.MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE);
					}
					isSplitterRatioSupported = false;
				}
			}

			return isSplitterRatioSupported;
		}

		/// <summary>
		/// True when the topology of MeasurementConfigAB has link elements; an empty or absent
		/// topology gives false.
		/// </summary>
		public bool IsUnbalanceSplitterSupported
		{
			get
			{
				return this.MeasurementConfigAB.Topology != null
					&& this.MeasurementConfigAB.Topology.LinkElements.Count > 0;
			}
		}

		#region Helpers for messages

		/// <summary>
		/// Load messages get the formatted "unable to load" text with MetadataID in front, followed
		/// by one space; import and start messages carry the reason alone.
		/// </summary>
		public void AddIncompatibleLoadMessage(string message)
		{
            string globalMessage = string.Format(Resources.MSG_UNABLE_LOAD_TEST_CONFIGURATION, MetaData.MetadataID) + " " + message;
			IncompatibleReasonLoad.Add(new OlmMessage(globalMessage, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error, "DO_NOT_LOAD"));
		}

		private void AddIncompatibleImportMessage(string message)
		{
			IncompatibleReasonImport.Add(new OlmMessage(message, Resources.MSG_UNABLE_IMPORT_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error, "DO_NOT_LOAD"));
		}

		private void AddIncompatibleStartMessage(string message)
		{
			IncompatibleReasonStart.Add(new OlmMessage(message, Resources.MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error, "DO_NOT_LOAD"));
		}

		/// <summary>
		/// Public overload with a title chosen by the caller, used for the remote unit messages.
		/// </summary>
		public void AddIncompatibleStartMessage(string message, string title)
		{
			IncompatibleReasonStart.Add(new OlmMessage(message, title, Resources.INVARIANT_IOLM, OlmMessage.MessageType.Error, "DO_NOT_LOAD"));
		}

		#endregion Helpers for messages
		#endregion IsAvailable

		#region Private Method

		/// <summary>
		/// Uses the setup folder, so reading SetupPath.Value creates that folder when it is
		/// missing.
		/// </summary>
		public static string FormatPathFileNameExtention(string testConfigName)
		{
			return FormatPathFileNameExtention(SetupPath.Value, testConfigName);
		}

		/// <summary>
		/// Builds "&lt;path&gt;\&lt;name&gt;&lt;extension&gt;" with a literal backslash; for
		/// example, path "D:\Cfg" and name "Link" give "D:\Cfg\Link" followed by the configuration
		/// extension resource.
		/// </summary>
		public static string FormatPathFileNameExtention(string path, string testConfigName)
		{
			string fileExtension = Resources.INVARIANT_IOLM_CONFIG_EXTENSION_WITH_POINT;
			return string.Format("{0}\\{1}{2}", path, testConfigName, fileExtension);
		}
		#endregion Private Method

		#region isPonConfiguration
		/// <summary>
		/// Bidirectional setups are never PON setups; otherwise the first OLM measure must expect
		/// at least one splitter.
		/// </summary>
		public bool IsPonConfiguration
		{
			get
			{
				if (OlmData != null && OlmData.FirstMeasure is OlmBidirectionalMeasurement)
				{
					return false;
				}

				if (OlmData != null && OlmData.OlmMeasures != null && OlmData.OlmMeasures.Count > 0)
				{
					return OlmData.OlmMeasures[0].ExpectedLinkElements.Where(linkElement => linkElement.Type == LinkElementType.Splitter).Count() > 0;
				}
				return false;
			}
		}

		/// <summary>
		/// The test parameters service decides, based on the measurement type of
		/// MeasurementConfigAB.
		/// </summary>
		public bool IsConfigurationCompatibleWithWavelengths(double[] wavelengths)
		{
			if (!Context.Get<IOlmTestParametersService>().IsWavelengthSelectionCompatibleWithMeasurementType(MeasurementConfigAB.MeasurementType))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Every configured custom pulse wavelength must appear in the available list, compared
		/// with Mathematics.ContainsDouble; an empty custom list gives true.
		/// </summary>
		public bool IsConfigurationSorCustomPulseCompatibleWithWavelengths(List<double> sorWavelengthList, List<double> availableWavelengthList)
		{
			var isCompatible = true;
			foreach (double sorWavelength in sorWavelengthList)
			{
				if (!Mathematics.ContainsDouble(availableWavelengthList.ToArray(), sorWavelength))
				{
					isCompatible = false;
				}
			}
			return isCompatible;
		}
		#endregion

		#region isCompatibleWithReceive

		/// <summary>
		/// Only the PON last mile type is incompatible with a receive fiber, which matches the
		/// start check that refuses an enabled receive fiber for it.
		/// </summary>
		public bool IsConfigurationCompatibleWithReceiveFiber()
		{
			return !OlmMeasurement.IsMeasurementType(
				MeasurementConfigAB.MeasurementType,
				@"PON Last Mile Certification");
		}

		#endregion

		/// <summary>
		/// Set by the constructor that takes measured data.
		/// </summary>
		public bool IsFromMeasurement { get; set; }

		public bool IsPre20Measurement
		{
			get
			{
				return IsFromMeasurement && !TestConfigurationConverter.AreExtraFiberTypesPresent(MeasurementConfigAB);
			}
		}

		public bool Is20Measurement
		{
			get
			{
				return IsFromMeasurement && TestConfigurationConverter.AreWavelengthsZeroPresent(MeasurementConfigAB);
			}
		}

		/// <summary>
		/// Builds the default bidirectional thresholds once, copying each OTDR threshold of the
		/// first OLM measure. The value objects are cloned so later edits don't reach the
		/// unidirectional set, and the BidirThresholds setter then shares the new set across all
		/// levels. First throws when OlmMeasures is empty.
		/// </summary>
		public void InitBidirThresholds()
		{
			if (!IsBidirThresholdsCreated)
			{
				var defaultBidirThresholds = new BasicThresholdCollection();

				foreach (BasicThreshold thresh in olmData.OlmMeasures.First().Thresholds.Otdr)
				{
					var bidirThreshold = new BasicThreshold
					{
						Wavelength = thresh.Wavelength,
						FiberTypes = thresh.FiberTypes,
					};

					bidirThreshold.SpliceLoss = thresh.SpliceLoss.Clone() as ThresholdValue;
					bidirThreshold.ConnectorLoss = thresh.ConnectorLoss.Clone() as ThresholdValue;
					bidirThreshold.Reflectance = thresh.Reflectance.Clone() as ThresholdValue;

					bidirThreshold.FirstConnectorLoss = thresh.FirstConnectorLoss.Clone() as ThresholdValue;
					bidirThreshold.FirstConnectorReflectance = thresh.FirstConnectorReflectance.Clone() as ThresholdValue;
					bidirThreshold.LastConnectorLoss = thresh.LastConnectorLoss.Clone() as ThresholdValue;
					bidirThreshold.LastConnectorReflectance = thresh.LastConnectorReflectance.Clone() as ThresholdValue;

					bidirThreshold.DynamicLossBudget = thresh.DynamicLossBudget.Clone() as ThresholdValue;

					foreach (NamedThreshold namedSpliceLoss in thresh.NamedSpliceLoss)
					{
						bidirThreshold.NamedSpliceLoss.Add(namedSpliceLoss.Clone() as NamedThreshold);
					}

					foreach (NamedThreshold namedConnectorLoss in thresh.NamedConnectorLoss)
					{
						bidirThreshold.NamedConnectorLoss.Add(namedConnectorLoss.Clone() as NamedThreshold);
					}

					foreach (NamedThreshold namedReflectance in thresh.NamedReflectance)
					{
						bidirThreshold.NamedReflectance.Add(namedReflectance.Clone() as NamedThreshold);
					}

					bidirThreshold.FiberSectionAttenuation = thresh.FiberSectionAttenuation.Clone() as ThresholdValue;
					// These two are assigned, not cloned.
					bidirThreshold.FiberAttenuationDynamicLossBudget = thresh.FiberAttenuationDynamicLossBudget;
					bidirThreshold.IncludeFiberAttenuationInDynamicLossBudget = thresh.IncludeFiberAttenuationInDynamicLossBudget;

					bidirThreshold.MaximumSpanLength = thresh.MaximumSpanLength.Clone() as ThresholdValue;
					bidirThreshold.MaximumSpanLoss = thresh.MaximumSpanLoss.Clone() as ThresholdValue;
					bidirThreshold.MinimumSpanLength = thresh.MinimumSpanLength.Clone() as ThresholdValue;
					bidirThreshold.MinimumSpanLoss = thresh.MinimumSpanLoss.Clone() as ThresholdValue;

                    bidirThreshold.SpanOrl = thresh.SpanOrl.Clone() as ThresholdValue;

					defaultBidirThresholds.Add(bidirThreshold);
				}

				BidirThresholds = defaultBidirThresholds;
			}
		}

		/// <summary>
		/// Null when the topology is absent or of another type.
		/// </summary>
		public DistributedTapTopology DistributedTapTopology
		{
			get { return MeasurementConfigAB.Topology as DistributedTapTopology; }
		}

		public EditedUnbalancedSplitterCollection EditedUnbalancedSplitters
		{
			get { return MeasurementConfigAB != null ? MeasurementConfigAB.EditedUnbalancedSplitters : new EditedUnbalancedSplitterCollection(); }
		}

		/// <summary>
		/// Setups built from measurements report the wavelengths actually used; saved setups ask
		/// the instrument for its wavelengths for the measurement type. Null without data; the SM
		/// and MM list properties below then return empty lists.
		/// </summary>
		public List<double> SupportedWavelengths
		{
			get
			{
				if (MeasurementConfigAB != null)
				{
					return IsFromMeasurement ?
						MeasurementConfigAB.WavelengthsUsed.ToList()
						: Context.Get<IOlmInstrumentService>().SupportedWavelengths(MeasurementConfigAB.MeasurementType);
				}
				return null;
			}
		}

		public bool SupportsSMWavelengths
		{
			get
			{
				return SupportedWavelengths.Any(Wavelength.IsSingleMode);
			}
		}

		public bool SupportsMMWavelengths
		{
			get
			{
				return SupportedWavelengths.Any(wavelength => !Wavelength.IsSingleMode(wavelength));
			}
		}

		public List<double> SupportedSMWavelengths
		{
			get { return SupportedWavelengths != null ? SupportedWavelengths.FindAll(Wavelength.IsSingleMode) : new List<double>(); }
		}

		public List<double> SupportedMMWavelengths
		{
			get { return SupportedWavelengths != null ? SupportedWavelengths.FindAll(wavelength => !Wavelength.IsSingleMode(wavelength)) : new List<double>(); }
		}

		/// <summary>
		/// Returns the first measure's thresholds when they hold OTDR entries. Otherwise a
		/// validator is built over them, and the result is replaced by the certified set found by
		/// the thresholds' name.
		/// </summary>
		private Thresholds GetThresholds()
		{
			var thresholds = OlmData.FirstMeasure is OlmMeasurement
								? ((OlmMeasurement)OlmData.FirstMeasure).Thresholds
								: ((OlmBidirectionalMeasurement)OlmData.FirstMeasure).Thresholds;

			if (thresholds.Otdr != null && thresholds.Otdr.Count != 0)
			{
				return thresholds;
			}

			new ThresholdsValidator(thresholds, double.NaN, MeasurementConfigAB, true);

			thresholds = ThresholdsConfigHelper.GetCertifiedThresholdsFromName(thresholds.Name, TestConfigurationConverter.AreWavelengthsZeroPresent(MeasurementConfigAB));

			return thresholds;
		}

		/// <summary>
		/// Any type starting with "Pon Last Mile", in any casing, is rewritten to the exact name
		/// the PON checks compare against.
		/// </summary>
		private void VerifyLegacyMeasurementIsTypePONLastMile()
		{
			if(!string.IsNullOrEmpty(MeasurementConfigAB.MeasurementType) && MeasurementConfigAB.MeasurementType.StartsWith("Pon Last Mile", StringComparison.OrdinalIgnoreCase))
			{
				MeasurementConfigAB.MeasurementType = @"PON Last Mile Certification";
			}
		}

		/// <summary>
		/// Writes the data to "&lt;MetadataID&gt;&lt;extension&gt;" in the setup folder, raising
		/// ConfigurationSaving before and ConfigurationSaved after, then refreshes the metadata
		/// status and contents from the saved file.
		/// </summary>
		public void SaveOrOverwrite()
		{
			var filename = FormatPathFileNameExtention(MetaData.MetadataID);

			if (ConfigurationSaving != null)
			{
				ConfigurationSaving(this, EventArgs.Empty);
			}

			var fileInfo = new FileInfo(filename);
			// Hidden is remembered because setting Archive replaces all attributes, and it is
			// added back after the write. The >= 0 guards skip attribute changes when the
			// attributes read as -1, as for a file not yet on disk.
			var isHidden = (fileInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;

			if (fileInfo.Attributes >= 0)
			{
				fileInfo.Attributes = FileAttributes.Archive;
			}

			Context.Get<IOlmTestConfigurationService>().SaveConfiguration(OlmData, filename, xmlFormatUsedOnDisk);

			if (isHidden && fileInfo.Attributes >= 0)
			{
				fileInfo.Attributes |= FileAttributes.Hidden;
			}

			if (ConfigurationSaved != null)
			{
				ConfigurationSaved(this, EventArgs.Empty);
			}
			MetaData.UpdateMetaDataStatus(FormatPathFileNameExtention(MetaData.MetadataID));
			UpdateMetaData();
		}

		/// <summary>
		/// Each of the 21 PmWavelengths gets a threshold with the same applicable minimum and
		/// maximum power Fail values.
		/// </summary>
		private static PMMeasure GetDefaultPM()
		{
			var newPM = new PMMeasure { Thresholds = new BasicPMThresholdGroup { Elements = new BasicPMThresholdCollection() } };
			foreach (double wavelength in PmWavelengths)
			{
				var threshold = new BasicPMThreshold();
				newPM.Thresholds.Elements.Add(threshold);
				threshold.Wavelength = wavelength;
				threshold.MinimumPower = new ThresholdValue { Fail = 3.16227766016838e-08, Applicable = true };
				threshold.MaximumPower = new ThresholdValue { Fail = 0.03162277660168379, Applicable = true };
			}

			newPM.DetectorType = DetectorType.Physical;

			return newPM;
		}

		/// <summary>
		/// Only missing wavelengths are added, with the same values as GetDefaultPM; matching uses
		/// exact equality on the stored double.
		/// </summary>
		private void AddMissingPMThresholds()
		{
			foreach (var pm in olmData.PMMeasures)
			{
				foreach (double wavelength in PmWavelengths)
				{
					if (!pm.Thresholds.Elements.Any(x => x.Wavelength == wavelength))
					{
						var newThreshold = new BasicPMThreshold();
						newThreshold.Wavelength = wavelength;
						newThreshold.MinimumPower = new ThresholdValue { Fail = 3.16227766016838e-08, Applicable = true };
						newThreshold.MaximumPower = new ThresholdValue { Fail = 0.03162277660168379, Applicable = true };
						pm.Thresholds.Elements.Add(newThreshold);
					}
				}
			}
		}

		/// <summary>
		/// Clears the custom identifiers of MeasurementConfigAB only.
		/// </summary>
		public void RemoveCustomIdentifiers()
		{
			MeasurementConfigAB.CustomIDConfigurationList.Clear();
		}

		/// <summary>
		/// Copies this setup's custom identifiers, in order, onto the customizable name fields of
		/// the file-name repository, then saves the repository and marks the transfer as done in
		/// the preferences. Leftover fields in the entry being walked are reset to defaults, and
		/// the outer loop ends once all identifiers are placed. Example: two identifiers and a
		/// first entry with three customizable fields fill fields one and two, reset field three,
		/// and stop.
		/// </summary>
		public void TransferCustomIdentifiers()
		{
			int custIdConfigurationListIndex = 0;
			var identificationService = Context.Get<IOlmIdentificationService>();

			var filenameConfiguration = identificationService.GetRepository(new[] { ApplyMode.FileName });
			var iterations = filenameConfiguration.CustomIdConfigurationList.Count;

			for (int i = 0; i < iterations && custIdConfigurationListIndex < MeasurementConfigAB.CustomIDConfigurationList.Count; i++)
			{
				var autoNamingCustomIDConfigurations = filenameConfiguration.CustomIdConfigurationList[i].AutoNamingCustomIDConfigurations;
				var innerIterations = autoNamingCustomIDConfigurations.Count;

				for (int j = 0; j < innerIterations; j++)
				{
					var autoNamingCustomIDConfiguration = filenameConfiguration.CustomIdConfigurationList[i].AutoNamingCustomIDConfigurations[j];

					if (autoNamingCustomIDConfiguration.IsCustomizableNameField  &&
						custIdConfigurationListIndex < MeasurementConfigAB.CustomIDConfigurationList.Count)
					{
						autoNamingCustomIDConfiguration.CurrentIncrement = MeasurementConfigAB.CustomIDConfigurationList[custIdConfigurationListIndex].IncrementStart;
						autoNamingCustomIDConfiguration.IncludeInFileNameGeneration = true;
						// The stored Value is a format such as "{0:000}"; it becomes the padding
						// text for the increment, and the field's own Value is cleared.
						autoNamingCustomIDConfiguration.IncrementFormat =
							GetPaddingText(MeasurementConfigAB.CustomIDConfigurationList[custIdConfigurationListIndex].Value);
						autoNamingCustomIDConfiguration.CustomIDConfiguration.AutoIncrement =
							MeasurementConfigAB.CustomIDConfigurationList[custIdConfigurationListIndex].AutoIncrement;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.IncrementStart =
							MeasurementConfigAB.CustomIDConfigurationList[custIdConfigurationListIndex].IncrementStart;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.IncrementStep =
							MeasurementConfigAB.CustomIDConfigurationList[custIdConfigurationListIndex].IncrementStep;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.IncrementStop =
							MeasurementConfigAB.CustomIDConfigurationList[custIdConfigurationListIndex].IncrementStop;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.Name = MeasurementConfigAB.CustomIDConfigurationList[custIdConfigurationListIndex].Name;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.Value = "";
						custIdConfigurationListIndex++;
					}
					else if (autoNamingCustomIDConfiguration.IsCustomizableNameField)
					{
						autoNamingCustomIDConfiguration.CurrentIncrement = 1;
						autoNamingCustomIDConfiguration.IncludeInFileNameGeneration = false;
						autoNamingCustomIDConfiguration.IncrementFormat = @"#";
						autoNamingCustomIDConfiguration.IsCustomizableNameField = true;
						autoNamingCustomIDConfiguration.MaxNameLength = 15;
						autoNamingCustomIDConfiguration.MaxValueLength = 30;
						autoNamingCustomIDConfiguration.ReadOnlyIncludeInFilename = false;
						autoNamingCustomIDConfiguration.ReadOnlyIncrement = false;
						autoNamingCustomIDConfiguration.ReadOnlyName = false;
						autoNamingCustomIDConfiguration.ReadOnlyValue = false;
						autoNamingCustomIDConfiguration.SupportIncrement = true;
						autoNamingCustomIDConfiguration.Tag = null;
						autoNamingCustomIDConfiguration.UseComboBoxInValueField = false;
						autoNamingCustomIDConfiguration.ValueFieldObjectData = null;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.AutoIncrement = false;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.IncrementStart = 1;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.IncrementStep = 1;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.IncrementStop = 999;
						autoNamingCustomIDConfiguration.CustomIDConfiguration.Name = @"None";
						autoNamingCustomIDConfiguration.CustomIDConfiguration.Value = "";
					}
				}
			}

			identificationService.SaveRepository(filenameConfiguration);
			Context.Get<IOlmPreferencesService>().Preferences.IsConfigurationHasBeenAlreadyTransfered = true;
		}

		/// <summary>
		/// Compares the fields that TransferCustomIdentifiers copies, except the current increment
		/// and file-name inclusion.
		/// </summary>
		public static bool IsCustomIdAreEquals(AutoNamingCustomIDConfiguration customID, CustomIDConfiguration ConfigID)
		{
			return
				customID.IncrementFormat == GetPaddingText(ConfigID.Value)
				&& customID.CustomIDConfiguration.AutoIncrement == ConfigID.AutoIncrement
				&& customID.CustomIDConfiguration.IncrementStart == ConfigID.IncrementStart
				&& customID.CustomIDConfiguration.IncrementStep == ConfigID.IncrementStep
				&& customID.CustomIDConfiguration.IncrementStop == ConfigID.IncrementStop
				&& customID.CustomIDConfiguration.Name == ConfigID.Name;
		}

		/// <summary>
		/// Maps a zero-padded format to as many padding symbols as it has zeros: "{0:00}" gives
		/// two, "{0:000}" three and "{0:0000}" four. Any other format, including null, gives one.
		/// </summary>
		private static string GetPaddingText(string format)
		{
			switch (format)
			{
				case "{0:00}":
					return Resources.INVARIANT_SYMBOL_DIEZE + Resources.INVARIANT_SYMBOL_DIEZE;
				case "{0:000}":
					return Resources.INVARIANT_SYMBOL_DIEZE + Resources.INVARIANT_SYMBOL_DIEZE + Resources.INVARIANT_SYMBOL_DIEZE;
				case "{0:0000}":
					return Resources.INVARIANT_SYMBOL_DIEZE + Resources.INVARIANT_SYMBOL_DIEZE + Resources.INVARIANT_SYMBOL_DIEZE + Resources.INVARIANT_SYMBOL_DIEZE;
			}

			return Resources.INVARIANT_SYMBOL_DIEZE;
		}

		/// <summary>
		/// Holds the folder for setup files; ByPassDefault replaces the default.
		/// </summary>
		public static class SetupPath
		{
			private static string value;

			/// <summary>
			/// Runs before any member of SetupPath is used, so ByPassDefault always overrides this
			/// default instead of being overwritten by it.
			/// </summary>
			static SetupPath()
			{
				if (string.IsNullOrEmpty(value))
				{
					value = Path.Combine(EnvironmentHelper.GetPublicDocumentsFolderPath(), Constants.OLMFolderConfigurationWin8);
				}
			}

			public static void ByPassDefault(string byPassPath)
			{
				value = byPassPath;
			}

			/// <summary>
			/// Creates the folder on any read where it is missing, so callers can write into the
			/// returned path right away.
			/// </summary>
			public static string Value
			{
				get
				{
					if (!Directory.Exists(value))
					{
						Directory.CreateDirectory(value);
					}

					return value;
				}
			}
		}

		/// <summary>
		/// Decodes the image bytes and stores them as a default custom element icon called name;
		/// the bitmap is disposed after saving.
		/// </summary>
		public static void ProvideDefaultIcons(byte[] buffer, string name)
		{
			using (var stream = new MemoryStream(buffer))
			using (var icon = new Bitmap(stream))
			{
				ProvideDefaultIcons(icon, name);
			}
		}

		/// <summary>
		/// Errors are shown in a message box, not thrown.
		/// </summary>
		public static void ProvideDefaultIcons(Bitmap icon, string name)
		{
			try
			{
				AssureImageExists(AssureDefaultCustomElementsDirectoryExists(), name, icon);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Resources.UNKNOWN, WindowButtons.OK, WindowIcon.Information);
			}
		}

		/// <summary>
		/// A "Custom Elements" folder under the shared public documents folder.
		/// </summary>
		public static string GetDefaultCustomElementDirectory()
		{
			return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Custom Elements");
		}

		public static string AssureDefaultCustomElementsDirectoryExists()
		{
			var path = GetDefaultCustomElementDirectory();
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path;
		}

		/// <summary>
		/// No file yet: save it, retrying through a memory stream if the direct save fails. Same
		/// pixels: keep the file. Different pixels: the old file moves to the next free numbered
		/// name and the new image takes the original path. The comparison bitmap is disposed before
		/// the move because a Bitmap opened from a file keeps that file locked.
		/// </summary>
		private static void AssureImageExists(string folder, string name, Bitmap bmp)
		{
			const string extension = "png";
			var fileName = System.IO.Path.ChangeExtension(name, extension);
			var filePath = System.IO.Path.Combine(folder, fileName);
			if (!File.Exists(filePath))
			{
				try
				{
					bmp.Save(filePath, ImageFormat.Png);
				}
				catch
				{
					SaveImage(bmp, filePath);
				}
				return;
			}
			using (var image = new Bitmap(filePath))
			{
				if (EqualsImages(image, bmp))
				{
					return;
				}
			}

			var tempFileName = GetNextFileName(folder, name, extension);
			File.Move(filePath, tempFileName);
			SaveImage(bmp, filePath);
		}

		public static void SaveImage(Image image, string filePath)
		{
			try
			{
				image.Save(filePath, ImageFormat.Png);
			}
			catch
			{
				SaveImageStream(image, filePath);
			}
		}

		/// <summary>
		/// Encodes into memory first, then writes the bytes with FileMode.Create, replacing any
		/// existing file; errors are shown, not thrown.
		/// </summary>
		private static void SaveImageStream(Image image, string filePath)
		{
			try
			{
				using (var memory = new MemoryStream())
				{
					image.Save(memory, ImageFormat.Png);
					using (var fs = new FileStream(filePath, FileMode.Create))
					{
						memory.Position = 0;
						memory.WriteTo(fs);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Resources.UNKNOWN, WindowButtons.OK, WindowIcon.Error);
			}
		}

		/// <summary>
		/// Compares sizes, then every pixel with GetPixel; the first difference returns false.
		/// </summary>
		private static bool EqualsImages(Bitmap bmp1, Bitmap bmp2)
		{
			if (!bmp1.Size.Equals(bmp2.Size))
			{
				return false;
			}

			for (int x = 0; x < bmp1.Width; ++x)
			{
				for (int y = 0; y < bmp1.Height; ++y)
				{
					if (bmp1.GetPixel(x, y) != bmp2.GetPixel(x, y))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Example: with "icon.png" present, it tries "icon(1).png", then "icon(2).png", and so on
		/// until a name is free. If building a name fails, a temp file name plus the extension is
		/// used; because that name is rooted, Path.Combine returns it unchanged, outside folder.
		/// </summary>
		private static string GetNextFileName(string folder, string filename, string extension)
		{
			string path = string.Empty;
			try
			{
				path = System.IO.Path.Combine(folder, string.Format("{0}.{1}", filename, extension));

				for (int i = 1; File.Exists(path); i++)
				{
					path = System.IO.Path.Combine(folder, string.Format("{0}({1}).{2}", filename, i, extension));
				}
			}
			catch
			{
				path = System.IO.Path.Combine(folder, string.Format("{0}.{1}", System.IO.Path.GetTempFileName(), extension));
			}

			return path;
		}
	}
}
