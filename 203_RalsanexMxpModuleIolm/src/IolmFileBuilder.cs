/*
 * Turns IOLM measurement data into the artifacts the module publishes: an XML summary, link-view
 * and simulated-trace images, and optional split files that separate OLM measures from power-meter
 * measures. Data comes in as already-loaded OlmData lists, as raw bytes parsed by OlmStorage into
 * a single link, or as a bidir job read from JSON text or a file. The bidir path sets BidirJob and
 * WaveLengths and leaves OlmDataList null. In each output member, the Type entry of the metadata
 * dictionary and the report mode choose the branch. MeasureImages assigns pulsesList and may
 * create thresholdsValidator, and GetSummary passes whatever those fields hold when it is called.
 */
namespace Ralsanex.Mxp.Module.Iolm
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	using Ralsanex.Otdr;
	using Ralsanex.Kernos.Optical;
	using Ralsanex.Olm;
	using Ralsanex.Mxp.Module.Common.Artifacts;
	using Ralsanex.Mxp.Module.Common;
	using Ralsanex.Kernos;
	using Ralsanex.Mxp.Module.Common.Extensions;
	using Ralsanex.Otdr.Value;

	/// <summary>
	/// Class to manage IOLM Files
	/// </summary>
	public class IolmFileBuilder : ArtifactsBuilder, IDisposable
	{
		#region Fields

		/// <summary>
		/// OLM Data Stored
		/// </summary>
		private List<OlmData> olmDataList;

		/// <summary>
		/// Thresholds validator
		/// </summary>
		private ThresholdsValidator thresholdsValidator;

		/// <summary>
		/// Pulse values handed to the unidirectional summary. It is assigned only in the
		/// MeasureImages getter, so it stays null until that getter runs with GenerateSecondImage
		/// set.
		/// </summary>
		private List<double> pulsesList;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor using a OLM data
		/// </summary>
		/// <param name="olmDataList">OLM data</param>
		/// <param name="metadata">Metadata</param>
		/// <param name="filenameList">List of filename (for split)</param>
		public IolmFileBuilder(List<OlmData> olmDataList, ThresholdsValidator thresholdsValidator, Dictionary<string, string> metadata, List<string> filenameList)
			: base(metadata, filenameList)
		{
			// The setter also fills OlmFirstLink and OlmSecondLink from the first two entries.
			this.OlmDataList = olmDataList;
			this.thresholdsValidator = thresholdsValidator;
			this.MetaData = metadata;
		}

		/// <summary>
		/// Parses raw bytes into a single-link list. Any load failure is rethrown as
		/// NotSupportedException carrying the original message, and a load that yields no first
		/// link is rejected the same way.
		/// </summary>
		public IolmFileBuilder(byte[] rawData, ThresholdsValidator thresholdsValidator, Dictionary<string, string> metadata)
			: base(metadata)
		{
			this.thresholdsValidator = thresholdsValidator;
			this.MetaData = metadata;
			try
			{
				using (MemoryStream olmStream = new MemoryStream(rawData))
				{
					var olmData=OlmStorage.Load(olmStream);
					this.OlmDataList = new List<OlmData>() { olmData };
					olmStream.Flush();
				}
			}
			catch (Exception e)
			{
                throw new NotSupportedException("File not supported or corrupt: " + e.Message + ". " + e.StackTrace);
			}

			// Count cannot be zero here because the list was just built with one element, so this
			// rejects a null load result: that element is null, and the setter then leaves
			// OlmFirstLink null.
			if (this.OlmDataList == null || this.OlmDataList.Count == 0 || this.OlmFirstLink == null)
			{
                throw new NotSupportedException("File not supported or corrupt");
			}
		}


		/// <summary>
		/// Constructor using a OLM data
		/// </summary>
		/// <param name="olmDataList">OLM data</param>
		/// <param name="metadata">Metadata</param>
		/// <param name="filenameList">List of filename (for split)</param>
		public IolmFileBuilder(List<OlmData> olmDataList,Dictionary<string, string> metadata, List<string> filenameList)
			: base(metadata, filenameList)
		{
			// Leaves thresholdsValidator null; MeasureImages creates one from the first measure
			// the first time it runs.
			this.OlmDataList = olmDataList;
			this.MetaData = metadata;
		}

		/// <summary>
		/// Constructor using raw data
		/// </summary>
		/// <param name="rawData">Raw Data</param>
		/// <param name="metadata">Metadata</param>
		public IolmFileBuilder(byte[] rawData, Dictionary<string, string> metadata)
			: base(metadata)
		{
			// Same parsing and validation as the raw-data constructor above, without a thresholds
			// validator.
			this.MetaData = metadata;
			try
			{

				using (MemoryStream olmStream = new MemoryStream(rawData))
				{
					var olmData = OlmStorage.Load(olmStream);
					this.OlmDataList = new List<OlmData>() { olmData };
					olmStream.Flush();
				}
			}
			catch (Exception e)
			{
                throw new NotSupportedException("File not supported or corrupt: " + e.Message + ". " + e.StackTrace);
			}

			if (this.OlmDataList == null || this.OlmDataList.Count == 0 || this.OlmFirstLink == null)
			{
                throw new NotSupportedException("File not supported or corrupt");
			}
		}

		//for bidir iolm xmlもしくはjsonを読み込む
		public IolmFileBuilder(string bidirJobJson, Dictionary<string, string> metadata,string filePath)
			: base(metadata)
		{
			this.MetaData = metadata;
			// A non-null filePath wins: the job is loaded from that file and bidirJobJson is
			// ignored. Otherwise the JSON text is parsed. OlmDataList is never set on this path.
			BidirJob = (null != filePath) ?
            OlmStorage.Json.LoadFromFile(filePath, typeof(BidirJobModel)) as BidirJobModel :
            OlmStorage.Json.Load(bidirJobJson, typeof(BidirJobModel)) as BidirJobModel;
			WaveLengths = FindWavelengthsUsed(BidirJob);
		}

		/// <summary>
		/// Wavelength used within bidir
		/// </summary>
		/// <param name="bidirJob">bidir job</param>
		/// <returns>wavelength array</returns>
		private double[] FindWavelengthsUsed(BidirJobModel bidirJob)
		{
			// Collects the distinct integer wavelengths from every LinkLoss entry of the test
			// points that have a result, in first-seen order, then converts each through
			// Wavelength. Example: losses at 1310, 1550, 1310 give intArray [1310, 1550] and a
			// two-element result. No results give an empty array.
			List<int> intArray = new List<int>();
			List<double> doubleArray = new List<double>();
			foreach (var testPoint in bidirJob.TestPoints)
			{
				if (testPoint.Result != null)
				{
					foreach (BidirJobResultValue lossValue in testPoint.Result.LinkLoss)
					{
						if (!intArray.Contains(lossValue.Wavelength))
						{
							intArray.Add(lossValue.Wavelength);
						}
					}
				}
			}

			foreach (int intWavelength in intArray)
			{
				doubleArray.Add(new Wavelength(intWavelength).Value);
			}

			return doubleArray.ToArray();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Olm DataList
		/// </summary>
		public List<OlmData> OlmDataList
		{
			get
			{
				return this.olmDataList;
			}

			private set
			{
				this.olmDataList = value;
				// Links are overwritten only when the list is long enough, so a shorter or null
				// list leaves earlier link values in place.
				if (this.olmDataList != null && this.OlmDataList.Count > 0)
				{
					this.OlmFirstLink = olmDataList[0];
				}

				if (this.olmDataList != null && this.OlmDataList.Count > 1)
				{
					this.OlmSecondLink = olmDataList[1];
				}
			}
		}

        /// <summary>
        /// First Olm link
        /// </summary>
        private OlmData OlmFirstLink { get; set; }

        /// <summary>
        /// Second Olm link
        /// </summary>
        private OlmData OlmSecondLink { get; set; }

        /// <summary>
        /// BidirJob argument for bidir test.
        /// </summary>
        private BidirJobModel BidirJob { get; set; }

        /// <summary>
        /// WaveLengths for bidir test.
        /// </summary>
        private double[] WaveLengths { get; set; }

		private Dictionary<string, string> MetaData { get; set; }

		/// <summary>
		/// Return the calculated summary
		/// </summary>
		public override KeyValuePair<string, byte[]> GetSummary(SplitMeasures splitMeasures, MeasureImages measureImages) 
		{
			var summaryName = this.ArtifactNameBuilder.GetSummaryName();
            // The metadata dictionary must contain a Type key, or the indexer throws
            // KeyNotFoundException. The value jobolm selects the bidir-job summary built from
            // BidirJob and WaveLengths.
            if (this.MetaData["Type"] == "jobolm")
            {
                return new Summary.OlmBidirJobSummary(summaryName, this.OlmDataList, this.Metadata, measureImages, splitMeasures,
                    this.thresholdsValidator, this.WaveLengths, this.BidirJob).XmlSummary;
            }
            else if(this.IsStandardReport())
            {
                // A null list yields the default pair (null key and value). An empty list,
                // possible only through the list constructors, yields the empty summary.
                if (this.OlmDataList == null)
                {
                    return default(KeyValuePair<string, byte[]>);
                }

                if (this.OlmDataList.Count == 0)
                {
                    return this.GetEmptySummary(summaryName);
                }

                // Unidirectional measures on the first link take precedence over bidirectional
                // ones. If the first link has neither, control falls through to the default pair
                // at the end.
                if (this.OlmFirstLink.OlmMeasures != null && this.OlmFirstLink.OlmMeasures.Count > 0)
                {
                    return new Summary.OlmUnidirSummary(summaryName, this.OlmDataList, this.Metadata, measureImages, splitMeasures, this.FilenameList,
                        this.thresholdsValidator, this.pulsesList).XmlSummary;
                }
                if (this.OlmFirstLink.OlmBidirectionalMeasures != null && this.OlmFirstLink.OlmBidirectionalMeasures.Count > 0)
                {
                    return new Summary.OlmBidirSummary(summaryName, this.OlmDataList, this.Metadata, measureImages, splitMeasures, this.FilenameList,
                        this.thresholdsValidator).XmlSummary;
                }
            }
            else
            {
                // Every non-standard report mode builds the multi-cable summary.
                return new Summary.OlmMultiCableSummary(summaryName, this.OlmDataList, this.Metadata, this.FilenameList, this.thresholdsValidator).XmlSummary;
            }
            return default(KeyValuePair<string, byte[]>);

		}

		/// <summary>
		/// Return the split measures to be sent
		/// </summary>
		public override SplitMeasures SplitMeasures
		{
			get
			{
				// Split files are produced only for standard, non-job reports with
				// GenerateSplitMeasures set, and only when the first link has an OLM or bidir
				// result and more than one measure.
				if (this.MetaData["Type"] =="jobolm")
				{
					return null;
				}

				if (!this.IsStandardReport())
				{
					return null;
				}

				if (!this.Metadata.GenerateSplitMeasures ||
					(!this.OlmFirstLink.HasOlmResult && !this.OlmFirstLink.HasBidirResult) || this.OlmFirstLink.Measures.Count <= 1)
				{
					return null;
				}

				SplitMeasures retValue = new SplitMeasures();

				// Two containers are built from the first link. The OLM one holds the original OLM
				// and bidir measures. The OPM one holds cleaned clones of those plus every
				// PMMeasure, so only the OPM file carries the power-meter readings.
				var origineOlmData = new OlmData();
				var origineOpmData = new OlmData();
				foreach (var measure in this.OlmFirstLink.Measures)
				{
					if (measure is OlmMeasurement)
					{
						origineOlmData.Measures.Add(measure);
						origineOpmData.Measures.Add(((OlmMeasurement)measure).CloneAndClean());
					}

					if (measure is OlmBidirectionalMeasurement)
					{
						origineOlmData.Measures.Add(measure);
						origineOpmData.Measures.Add(((OlmBidirectionalMeasurement)measure).CloneAndClean());
					}
					else if (measure is PMMeasure)
					{
						origineOpmData.Measures.Add(measure);
					}
				}

				// Duration and unit info is copied onto the OPM side only when an OLM-type measure
				// and at least one PMMeasure both exist.
				if (origineOlmData.OlmMeasures.Count > 0 || origineOlmData.OlmBidirectionalMeasures.Count > 0)
				{
					if (origineOpmData.PMMeasures.Count > 0)
					{
						this.UpdateInfoFromOlmtoPm(origineOlmData, origineOpmData);
					}
				}

				// The post-increment gives the OLM split file index 0 and the OPM file index 1.
				int index = 0;
				var olmData = new SplitMeasure
				{
					FileName = this.ArtifactNameBuilder.GetSplitFileName("iolm"),
					Content = SaveMeasure(origineOlmData),
					Index = index++,
					ImageFilenameList = new List<string>()
				};

				// Only image names are recorded here. They come from the same ArtifactNameBuilder
				// calls MeasureImages uses for a single link.
				if (this.Metadata.GenerateImage)
				{
					olmData.ImageFilenameList.Add(this.ArtifactNameBuilder.GetImageName(this.Metadata.DistanceUnit));
				}

				// The simulated trace is rendered here only to test whether one exists, using a
				// throwaway pulses list so pulsesList is untouched.
				if (this.Metadata.GenerateSecondImage && GetTraceStream(this.OlmFirstLink, Metadata.DistanceUnit, new List<double>()) != null)
				{
					olmData.ImageFilenameList.Add(this.ArtifactNameBuilder.GetImageName("Trace", this.Metadata.DistanceUnit));
				}

				retValue.Add(olmData);

				var opmData = new SplitMeasure
				{
					FileName = this.ArtifactNameBuilder.GetSplitFileName("opm"),
					Content = SaveMeasure(origineOpmData),
					Index = index,
					ImageFilenameList = new List<string>()
				};
				retValue.Add(opmData);

				return retValue;
			}
		}

		/// <summary>
		/// Return the measure image
		/// </summary>
		public override MeasureImages MeasureImages
		{
			get
			{
				if (this.MetaData["Type"] == "jobolm")
				{
					return null;
				}

				if(!this.IsStandardReport())
				{
					return null;
				}

				// Each link is named through UpdateArtifactNameBuilder(index), and the builder is
				// reset to 0 on both exits so other members see the first link's names.
				var index = 0;
				var retValue = new MeasureImages();
				foreach (var olm in this.OlmDataList)
				{
					this.UpdateArtifactNameBuilder(index);
					// A single link without OLM or bidir results discards every image gathered so
					// far and returns null.
					if (!olm.HasOlmResult && !olm.HasBidirResult)
					{
						this.UpdateArtifactNameBuilder(0);
						return null;
					}

					// A missing validator is built once from the first measure of the current
					// link, preferring unidirectional measures. It is stored in the field, so
					// later links and GetSummary reuse it.
					if (this.thresholdsValidator == null)
					{
						if (olm.HasOlmResult)
						{
							var oneMeasure = olm.OlmMeasures[0];
							this.thresholdsValidator = new ThresholdsValidator(oneMeasure.Thresholds, Double.NaN, oneMeasure, true);
						}
						else
						{
							var biMeasure = olm.OlmBidirectionalMeasures[0];
							this.thresholdsValidator = new ThresholdsValidator(biMeasure.Thresholds, Double.NaN, biMeasure, true);
						}
					}

					if (this.Metadata.GenerateImage)
					{
						var stream = IolmLinkViewGenerator.GetLinkViewStream(olm, this.thresholdsValidator, this.Metadata.DistanceUnit.ToUnit());
						// With two or more links, names carry Link1 or Link2 through
						// GetGenericFilename. With one link, the plain image name is used,
						// matching the names SplitMeasures lists.
						retValue.AddImage(stream, this.OlmDataList.Count > 1 ? this.ArtifactNameBuilder.GetGenericImageName(GetGenericFilename(index), this.Metadata.DistanceUnit) : this.ArtifactNameBuilder.GetImageName(this.Metadata.DistanceUnit));
					}

					if (this.Metadata.GenerateSecondImage)
					{
						// A fresh list per link means that pulsesList, which GetSummary reads
						// later, reflects the last link processed.
						this.pulsesList = new List<double>() ;
						var stream = GetTraceStream(olm,this.Metadata.DistanceUnit, pulsesList);
						if (stream != null)
						{
							retValue.AddImage(stream, this.OlmDataList.Count > 1 ? this.ArtifactNameBuilder.GetGenericImageName(GetGenericFilename(index), "Trace", this.Metadata.DistanceUnit) : this.ArtifactNameBuilder.GetImageName("Trace", this.Metadata.DistanceUnit));
						}
					}

					index++;
				}

				this.UpdateArtifactNameBuilder(0);

				return retValue;
			}
		}

		#endregion

		#region Private
		private static string GetGenericFilename(int index)
		{
			// Index 1 maps to Link2, and every other index, including 0 and anything above 1, maps
			// to Link1.
			if (index == 1)
			{
				return "Link2";
			}

			return "Link1";
		}
		/// <summary>
		/// Return the simulated trace
		/// </summary>
		/// <param name="olmData">Olm Data</param>
		/// <param name="unit">The distance unit</param>
		private static byte[] GetTraceStream(OlmData olmData, EDistanceUnit unit, List<double> pulses)
		{
			// The image is disposed after conversion. A null image from the generator gives null
			// bytes, which both callers treat as no trace.
			using (var image = OtdrGraphicGenerator.CreateSimulatedTraces(olmData, unit.ToUnit(),pulses))
			{
				return image == null ? null : MeasureImages.ConvertImageToByteArray(image);
			}
		}

		/// <summary>
		/// Save the measurement
		/// </summary>
		/// <param name="data">Olm data</param>
		/// <returns>Byte of the SunOtdrMeasure</returns>
		private static byte[] SaveMeasure(OlmData data)
		{
			// Serializes the data with OlmStorage into an in-memory buffer and returns its bytes
			// for SplitMeasure.Content.
			using (MemoryStream sunStream = new MemoryStream())
			{
				OlmStorage.Save(data, sunStream);
				sunStream.Flush();
				return sunStream.ToArray();
			}
		}

		/// <summary>
		/// Test is standard report
		/// </summary>
		/// <returns>True if stabdard report otherwise false</returns>
		private bool IsStandardReport()
		{
			// Returns false when Metadata is null. That sends GetSummary to the multi-cable branch
			// and makes SplitMeasures and MeasureImages return null.
			return this.Metadata != null && this.Metadata.ReportMode == ReportMode.Standard;
		}

		/// <summary>
		/// Update info from Iolm to Opm
		/// </summary>
		/// <param name="olm">Olm information</param>
		/// <param name="pm">pm information</param>
		private void UpdateInfoFromOlmtoPm(OlmData olm, OlmData pm)
		{
			// Update info from Iolm to Opm
			if (olm.OlmMeasures.Count > 0)
			{
				// Unidirectional measures are the preferred source, and bidir ones are used only
				// when there are none. The first source measure's Duration is copied and
				// UnitA/UnitB are cloned, so the OPM side owns separate objects. A null source
				// unit leaves the target's unit as it was.
				if (pm.OlmMeasures.Count > 0)
				{
					pm.OlmMeasures[0].Duration = olm.OlmMeasures[0].Duration;
					if (olm.OlmMeasures[0].UnitA != null)
					{
						pm.OlmMeasures[0].UnitA = (UnitInformation)olm.OlmMeasures[0].UnitA.Clone();
					}

					if (olm.OlmMeasures[0].UnitB != null)
					{
						pm.OlmMeasures[0].UnitB = (UnitInformation)olm.OlmMeasures[0].UnitB.Clone();
					}
				}

				// Every PMMeasure, not just the first, gets the duration and units of the first
				// OLM measure.
				foreach (PMMeasure pmMeasure in pm.PMMeasures)
				{
					pmMeasure.Duration = olm.OlmMeasures[0].Duration;
					if (olm.OlmMeasures[0].UnitA != null)
					{
						pmMeasure.UnitA = (UnitInformation)olm.OlmMeasures[0].UnitA.Clone();
					}

					if (olm.OlmMeasures[0].UnitB != null)
					{
						pmMeasure.UnitB = (UnitInformation)olm.OlmMeasures[0].UnitB.Clone();
					}
				}
			}
			else if (olm.OlmBidirectionalMeasures.Count > 0)
			{
				// Mirrors the unidirectional branch for bidirectional measures.
				if (pm.OlmBidirectionalMeasures.Count > 0)
				{
					pm.OlmBidirectionalMeasures[0].Duration = olm.OlmBidirectionalMeasures[0].Duration;
					if (olm.OlmBidirectionalMeasures[0].UnitA != null)
					{
						pm.OlmBidirectionalMeasures[0].UnitA = (UnitInformation)olm.OlmBidirectionalMeasures[0].UnitA.Clone();
					}

					if (olm.OlmBidirectionalMeasures[0].UnitB != null)
					{
						pm.OlmBidirectionalMeasures[0].UnitB = (UnitInformation)olm.OlmBidirectionalMeasures[0].UnitB.Clone();
					}
				}

				foreach (PMMeasure pmMeasure in pm.PMMeasures)
				{
					pmMeasure.Duration = olm.OlmBidirectionalMeasures[0].Duration;
					if (olm.OlmBidirectionalMeasures[0].UnitA != null)
					{
						pmMeasure.UnitA = (UnitInformation)olm.OlmBidirectionalMeasures[0].UnitA.Clone();
					}

					if (olm.OlmBidirectionalMeasures[0].UnitB != null)
					{
						pmMeasure.UnitB = (UnitInformation)olm.OlmBidirectionalMeasures[0].UnitB.Clone();
					}
				}
			}
		}

		/// <summary>
		/// Return the summary where no measurement solution are available
		/// </summary>
		/// <param name="summaryName">Summary's name</param>
		/// <returns>Xml summary</returns>
		private KeyValuePair<string, byte[]> GetEmptySummary(string summaryName)
		{
			// The blob type comes from the extension of Metadata.FileName. One specific value
			// selects the first identifier set, and every other value selects the second.
			var fullName = new FileInfo(this.Metadata.FileName);
			var blobFileType = Summary.ResultsData.GetBlobFileType(fullName.Extension);
			Common.Summary.EmptySummary summaryBase;
			if (blobFileType == "123")
			{
				summaryBase = new Common.Summary.EmptySummary(summaryName, this.Metadata, "com.dorlerex.ECBiiOLM", "8", "2001", blobFileType);
			}
			else
			{
				summaryBase = new Common.Summary.EmptySummary(summaryName, this.Metadata, "com.dorlerex.ECiOLM", "9", "2001", blobFileType);
			}
		
			return summaryBase.XmlSummary;
		}

		/// <summary>
		/// Free memory resources
		/// </summary>
		public void Dispose()
		{
			// The list is stored by reference from the constructor argument, so clearing it also
			// empties a list the caller passed in. A builder created from a bidir job has no list
			// and returns here before base.Dispose.
			if (this.OlmDataList == null)
			{
				return;
			}

			this.OlmDataList.Clear();
			// Empties the measure collections of the first two links; any other holder of these
			// OlmData objects sees them emptied too.
			if (this.OlmFirstLink != null)
			{
				if (this.OlmFirstLink.Measures != null)
				{
					this.OlmFirstLink.Measures.Clear();
				}

				if (this.OlmFirstLink.OlmBidirectionalMeasures != null)
				{
					this.OlmFirstLink.OlmBidirectionalMeasures.Clear();
				}

				if (this.OlmFirstLink.OlmMeasures != null)
				{
					this.OlmFirstLink.OlmMeasures.Clear();
				}

				this.OlmFirstLink = null;
			}

			if (this.OlmSecondLink != null)
			{
				if (this.OlmSecondLink.Measures != null)
				{
					this.OlmSecondLink.Measures.Clear();
				}

				if (this.OlmSecondLink.OlmBidirectionalMeasures != null)
				{
					this.OlmSecondLink.OlmBidirectionalMeasures.Clear();
				}

				if (this.OlmSecondLink.OlmMeasures != null)
				{
					this.OlmSecondLink.OlmMeasures.Clear();
				}

				this.OlmSecondLink = null;
			}

			base.Dispose();
		}
		#endregion
	}
}
