/*
 * Converts CmaxV2 fiber inspection data into JSON V2 OpticalMeasurement data-contract objects, and
 * packs the measurement's images into a gzip-compressed tar archive. ToV2DataContractMeasurement
 * picks between the three-image multi-fiber form and a single measure. It then fills the header,
 * identification, hardware, versions, fibers, test configuration, zones and verdicts through
 * private Create helpers, each writing into the shared OpticalMeasurement or its FipMeasurement.
 * CreateVersions must run before CreateFibers, because CreateFibers copies the AnalysisAnalytics
 * array that CreateVersions left and appends date entries to it. CreateTestConfiguration must run
 * before the connector layout step and before CreateZones, since both read objects it creates.
 * GetTarGzImagesBytes makes the same branch choice and names each image fiber-N-C.png for the
 * capture or fiber-N-R.png for the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Models.TestConfiguration;
using Ralsanex.Fip.Serialization.JsonV2.Models;
using Ralsanex.Fip.Serialization.JsonV2.Models.Core;
using static Ralsanex.Fip.Serialization.JsonV2.Models.Core.Enums;
using Ralsanex.Fip.Serialization.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Tar;
using static Ralsanex.Fip.Serialization.JsonV2.Models.Enums;
using Ralsanex.Kernos.Optical;
using AnalysisError = Ralsanex.Fip.Models.AnalysisError;
using PolarityType = Ralsanex.Fip.Models.Polarity;
using Zone = Ralsanex.Fip.Models.Zone;
using ConnectorType = Ralsanex.Fip.Models.ConnectorType;
using ConnectorSubType = Ralsanex.Fip.Serialization.JsonV2.Models.Core.Enums.ConnectorSubType;
using FiberInformation = Ralsanex.Fip.Serialization.JsonV2.Models.Core.FiberInformation;

namespace Ralsanex.Fip.Serialization
{
	/// <summary>
	///     Represents an static extension for the serialization of CmaxV2 data to JSON.
	/// </summary>
	public static class CmaxV2StorageExtension
	{
		#region Private Constants

		/// <summary>
		/// Marker text that ConvertThresholdToInt turns into int.MaxValue; ConvertThreshold maps
		/// int.MaxValue back to -1 for the JSON form.
		/// </summary>
		private const string Any = "Any";
		/// <summary>
		/// Written into the header of every OpticalMeasurement built here, whichever branch runs.
		/// </summary>
		private const string JsonVersion = "2.0";

		#endregion

		#region Public
		/// <summary>
		///     Represents an instance of a <c>OpticalMeasurement</c> object contained inside a <c>OpticalData</c> object.
		/// </summary>
		/// <param name="opticalData">Represents an instance of a <c>MFOpticalData</c> object.</param>
		/// <returns>Returns an instance of a <c>OpticalMeasurement</c>object.</returns>
		public static OpticalMeasurement ToV2DataContractMeasurement(this OpticalData opticalData, bool supportIdentification, bool supportImage)
		{
			// The measurement object is created by the OpticalMeasurement constructor. Per-fiber
			// data, versions and test configuration go into it, while header, identification,
			// hardware and standards go onto jsonMeasure itself.
			var jsonMeasure = new OpticalMeasurement();

			// Explicit cast: if Measurement is some other type the cast throws
			// InvalidCastException, so both branches rely on it being a FipMeasurement.
			var measurement = (FipMeasurement)jsonMeasure.Measurement;

			// The name and id are always empty strings, so only the version and the
			// branch-specific fields below carry data.
			jsonMeasure.JsonVersion = JsonVersion;
			jsonMeasure.MeasurementName = string.Empty;
			jsonMeasure.MeasurementId = string.Empty;

			// The three-image multi-fiber form is checked first. The single-measure branch below
			// handles exactly one measure. Data with no or more measures returns only the header
			// fields set above.
			if (opticalData.IsCmaxV2MultiMeasures3Images())
			{
				// The first measure carries the whole multi-fiber result, including every
				// FiberResult, the images and the connector info.
				var cmaxMeasure = opticalData.Measures[0] as CmaxV2MultiMeasures3Images;

				// GlobalResult is a nullable flag: true gives Pass, false gives Fail, and null
				// gives Unknown.
				if (cmaxMeasure.GlobalResult != null)
				{
					jsonMeasure.GlobalVerdict = cmaxMeasure.GlobalResult == true ? Verdict.Pass : Verdict.Fail;
				}
				else
				{
					jsonMeasure.GlobalVerdict = Verdict.Unknown;
				}

				if (supportIdentification)
				{
					// CreateBaseIdentification replaces Identification with a new object, so Frame
					// has to be set after it and not before.
					CreateBaseIdentification(jsonMeasure, cmaxMeasure);
					jsonMeasure.Identification.Frame = cmaxMeasure.Frame;

					CreateIdentifiers(jsonMeasure, cmaxMeasure);
				}

				if (cmaxMeasure.FiberInformation != null)
				{
					// The direction is remapped, not copied: AToB and BToA keep their meaning and
					// any other value becomes Unspecified.
					jsonMeasure.FiberInformation = new FiberInformation();
					jsonMeasure.FiberInformation.LocationsDirection = ToJsonLocationsDirection(cmaxMeasure.FiberInformation.LocationsDirection);
				}


				// Hardware is left unset when the measure has no probe information.
				CreateHardware(jsonMeasure, cmaxMeasure);

				// Fills AnalysisAnalytics, which CreateFibers reads and extends on the next call;
				// swapping these two calls would leave CreateFibers without the version entry.
				CreateVersions(measurement, cmaxMeasure);

				// Information for Multi Fibers
				// Go through fibers and create Fiber measurement
				CreateFibers(measurement, cmaxMeasure, supportImage);

				// Gives TestConfiguration a value before the setup check, so the no-setup branch
				// below can attach a TestSetup to it.
				measurement.TestConfiguration = new TestConfiguration();

				if (cmaxMeasure.AnalysisSetup != null)
				{
					measurement.TestConfiguration = new TestConfiguration();
					measurement.TestConfiguration.TestSetup = new TestSetup();

					// Passing false keeps CreateTestConfiguration from writing the single-fiber
					// layout; RowLayouts is set below from the multi-fiber connector type instead.
					CreateTestConfiguration(measurement, cmaxMeasure.AnalysisSetup, false);

					// CreateTestConfiguration has just stored exactly one connector, so First
					// picks that one connector.
					var connector = measurement.TestConfiguration.TestSetup.ExpectedConnector.Connectors.First();

					if (connector != null)
					{
						// The key orientation comes from the connector info: IsUp gives KeyUp,
						// otherwise KeyDown.
						connector.KeyOrientation = cmaxMeasure.MFConnectorInfo.IsUp
							? KeyOrientation.KeyUp
							: KeyOrientation.KeyDown;

						// A connector type not listed in the switch leaves this empty string,
						// which is still stored as the single layout entry.
						var rowLayout = string.Empty;

						switch (cmaxMeasure.MFConnectorInfo.Type)
						{
							case MFConnectorType.MPO8:
								rowLayout = "1[11111111]";
								break;
							case MFConnectorType.MPO12:
								rowLayout = "1[011111111110]";
								break;
							case MFConnectorType.MPO12Male:
								rowLayout = "1[001111111100]";
								break;
							case MFConnectorType.MPO12PM:
								rowLayout = "1[111100001111]";
								break;
							case MFConnectorType.MPO12Universal:
								rowLayout = "1[111111111111]";
								break;
							case MFConnectorType.MPO16:
								rowLayout = "1[1111111111111111]";
								break;
							case MFConnectorType.MTP16:
								rowLayout = "2[011111111110]";
								break;
							case MFConnectorType.MTP16PM:
								rowLayout = "2[111100001111]";
								break;
							case MFConnectorType.MTP16Universal:
								rowLayout = "2[111111111111]";
								break;
							case MFConnectorType.MTP32:
								rowLayout = "2[1111111111111111]";
								break;
							case MFConnectorType.ELITE:
								rowLayout = "4[111111111111]";
								break;
							case MFConnectorType.MTP32_1:
								rowLayout = "2[001111111100]";
								break;
						}

						connector.RowLayouts = new[] { rowLayout };
					}

					// Builds the threshold sets from the same setup; it writes into the
					// TestConfiguration created above.
					CreateZones(measurement, cmaxMeasure.AnalysisSetup);

					// A setup that is not custom counts as a standard, and it is recorded with the
					// global verdict worked out at the top.
					measurement.TestConfiguration.IsStandard = !cmaxMeasure.AnalysisSetup.IsCustom;

					if (!cmaxMeasure.AnalysisSetup.IsCustom)
					{
						var standards = new List<StandardInfo>();
						standards.Add(new StandardInfo
						{
							Name = cmaxMeasure.AnalysisSetup.Name,
							Verdict = jsonMeasure.GlobalVerdict
						});

						jsonMeasure.Standards = standards.ToArray();
					}


					// Inspection analysis is marked active as soon as any one fiber has zone
					// analysis results; the loop stops at the first such fiber.
					foreach (var fiberResult in cmaxMeasure.FiberResults)
					{
						if (fiberResult.MFAnalysisResults != null && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
						{
							measurement.TestConfiguration.TestSetup.IsInspectionAnalysisActive = true;
							break;
						}
					}
					// Numeric cast: the expected polarity keeps its underlying integer value in
					// the JSON enum.
					measurement.TestConfiguration.TestSetup.ExpectedConnector.PolarityType = (JsonV2.Models.Core.Enums.PolarityType)cmaxMeasure.MFConnectorInfo.PolarityExpected;


					jsonMeasure.TestConfigName = cmaxMeasure.AnalysisSetup.Name;
				}
				else
				{
					// With no setup there is a bare TestSetup with inspection inactive, and no
					// ExpectedConnector or threshold sets.
					measurement.TestConfiguration.TestSetup = new TestSetup();
					measurement.TestConfiguration.TestSetup.IsInspectionAnalysisActive = false;
				}

				// Sets the measurement-level verdict from the per-fiber results, separately from
				// GlobalVerdict, which came from GlobalResult.
				CreateMpoVerdict(measurement, cmaxMeasure);

				jsonMeasure.TestDateTime = cmaxMeasure.DateTime;
			}
			else if (opticalData.GetAllCmaxV2().Count == 1)
			{
				// This branch runs only when exactly one CmaxV2 measure is present; it is treated
				// as fiber 1.
				var cmaxMeasure = opticalData.Measures[0] as CmaxV2Measure;

				// When the result is not valid, the verdict is Unknown and
				// measurement.InspectionVerdict is left untouched; otherwise Pass or Fail is
				// copied to both.
				if (!cmaxMeasure.HasValidResult())
				{
					jsonMeasure.GlobalVerdict = Verdict.Unknown;
				}
				else
				{
					if (cmaxMeasure.AnalysisSetup.Result.Pass)
					{
						jsonMeasure.GlobalVerdict = Verdict.Pass;
					}
					else
					{
						jsonMeasure.GlobalVerdict = Verdict.Fail;
					}

					measurement.InspectionVerdict = jsonMeasure.GlobalVerdict;
				}

				// Same identification steps as the multi-fiber branch, including setting Frame
				// after the Identification object is replaced.
				if (supportIdentification)
				{
					CreateBaseIdentification(jsonMeasure, cmaxMeasure);
					jsonMeasure.Identification.Frame = cmaxMeasure.Frame;

					CreateIdentifiers(jsonMeasure, cmaxMeasure);
				}

				if (cmaxMeasure.FiberInformation != null)
				{
					jsonMeasure.FiberInformation = new FiberInformation();
					jsonMeasure.FiberInformation.LocationsDirection = ToJsonLocationsDirection(cmaxMeasure.FiberInformation.LocationsDirection);
				}

				CreateHardware(jsonMeasure, cmaxMeasure);

				CreateVersions(measurement, cmaxMeasure);

				// Unlike the multi-fiber path, no TestConfiguration is created beforehand, so
				// without a setup it stays whatever the FipMeasurement holds.
				CreateFibers(measurement, cmaxMeasure, supportImage);

				if (cmaxMeasure.AnalysisSetup != null)
				{
					measurement.TestConfiguration = new TestConfiguration();
					measurement.TestConfiguration.TestSetup = new TestSetup();

					// In the single-fiber form, having a setup alone marks inspection analysis
					// active, with no check of the zone results.
					measurement.TestConfiguration.TestSetup.IsInspectionAnalysisActive = true;

					// Passing true gives the connector the single row layout "1".
					CreateTestConfiguration(measurement, cmaxMeasure.AnalysisSetup, true);

					CreateZones(measurement, cmaxMeasure.AnalysisSetup);

					measurement.TestConfiguration.IsStandard = !cmaxMeasure.AnalysisSetup.IsCustom;

					if (!cmaxMeasure.AnalysisSetup.IsCustom)
					{
						var standards = new List<StandardInfo>();
						standards.Add(new StandardInfo
						{
							Name = cmaxMeasure.AnalysisSetup.Name,
							Verdict = jsonMeasure.GlobalVerdict
						});

						jsonMeasure.Standards = standards.ToArray();
					}

					jsonMeasure.TestConfigName = cmaxMeasure.AnalysisSetup.Name;
				}

				// Without a recognised measure form, none of the blocks above run and TestDateTime
				// is not set either.
				jsonMeasure.TestDateTime = cmaxMeasure.DateTime;
			}

			return jsonMeasure;
		}

		/// <summary>
		///     Represents an instance of a Tarball inside a Gzip file which contains all the images taken during a measurement.
		/// </summary>
		/// <param name="opticalData">Represents an instance of a <c>MFOpticalData</c> object.</param>
		/// <returns>Returns an instance of a gzip stream containing the ImageStorage object.</returns>
		public static byte[] GetTarGzImagesBytes(this OpticalData opticalData)
		{
			// The tar archive is written into ms. After it is closed, its bytes are compressed
			// through a GZipStream into gzipStream, whose contents are returned.
			using (var gzipStream = new MemoryStream())
			using (var ms = new MemoryStream())
			using (var tar = new TarOutputStream(ms, System.Text.Encoding.Default))
			{
				// The same branch choice as ToV2DataContractMeasurement: the three-image form
				// first, then a single measure. Any other count produces an archive with no
				// entries.
				var measures = opticalData.GetAllCmaxV2();

				if (opticalData.IsCmaxV2MultiMeasures3Images())
				{
					var cmaxMeasure = opticalData.Measures[0] as CmaxV2MultiMeasures3Images;

					if (cmaxMeasure != null)
					{
						// Names use the list position plus one, not FiberResult.Index. For
						// example, the third entry gives fiber-3-C.png and fiber-3-R.png.
						for (var i = 0; i < cmaxMeasure.FiberResults.Count; i++)
						{
							if (cmaxMeasure.FiberResults[i].CapturedImage != null)
							{
								AddImageBytesToArchive(cmaxMeasure.FiberResults[i].CapturedImage.GetBytes(),
									"fiber-" + (i + 1) + "-C.png", tar);
							}

							if (cmaxMeasure.FiberResults[i].ResultImage != null)
							{
								AddImageBytesToArchive(cmaxMeasure.FiberResults[i].ResultImage.GetBytes(),
									"fiber-" + (i + 1) + "-R.png", tar);
							}
						}
					}
				}
				else if (measures.Count == 1)
				{
					// A single measure always uses the fixed names fiber-1-C.png and
					// fiber-1-R.png, each written only when that image exists.
					var cmaxMeasure = opticalData.Measures[0] as CmaxV2Measure;

					if (cmaxMeasure != null)
					{
						if (cmaxMeasure.HasCapturedImage())
						{
							AddImageBytesToArchive(cmaxMeasure.CapturedImageBytes, "fiber-1-C.png", tar);
						}

						if (cmaxMeasure.HasResultImage())
						{
							AddImageBytesToArchive(cmaxMeasure.ResultImageBytes, "fiber-1-R.png", tar);
						}
					}
				}

				// Stops Close from disposing ms, because the finished tar bytes are read from ms
				// right after; Close still completes the archive.
				tar.IsStreamOwner = false;
				tar.Close();

				// The GZipStream is disposed at the end of this block, which flushes the
				// compressed data into gzipStream. That is why ToArray is called only after the
				// block.
				using (var tarGzMemoryStream = new MemoryStream(ms.ToArray()))
				using (var gzipArchive = new GZipStream(gzipStream, CompressionMode.Compress))
				{
					// Rewinds the copy source so CopyTo reads the tar data from its first byte.
					tarGzMemoryStream.Position = 0;

					tarGzMemoryStream.CopyTo(gzipArchive);
				}

				return gzipStream.ToArray();
			}
		}

		/// <summary>
		/// Decodes the image bytes with System.Drawing and encodes them again as PNG, so the entry
		/// is PNG whatever format the input was. Bytes that are not a valid image make the Bitmap
		/// constructor throw.
		/// </summary>
		private static void AddImageBytesToArchive(byte[] imageBytes, string imageName, TarOutputStream tar)
		{
			using (var memoryStream = new MemoryStream(imageBytes))
			using (var png = new MemoryStream())
			{
				using (var bitmap = new Bitmap(memoryStream))
				{
					bitmap.Save(png, ImageFormat.Png);
				}

				// GetByteArrayFromStream rewinds the PNG stream first; after Save its position is
				// at the end, and a copy from there would be empty.
				var pixelData = GetByteArrayFromStream(png);
				var tarEntry = TarEntry.CreateTarEntry(imageName);
				// The tar header records the entry size, so it is set from the PNG length before
				// PutNextEntry writes that header.
				tarEntry.Size = pixelData.Length;

				tar.PutNextEntry(tarEntry);

				tar.Write(pixelData, 0, pixelData.Length);
				tar.CloseEntry();
			}
		}

		/// <summary>
		///     Represents the conversion of a Stream object to a byte[] object.
		/// </summary>
		/// <param name="stream">Stream object which contains the data to be converted.</param>
		/// <returns>Returns an instance of an array of bytes which represents data inside the Stream object.</returns>
		public static byte[] GetByteArrayFromStream(Stream stream)
		{
			// Copies from the start of the stream no matter where its position was, so the stream
			// must support seeking and setting Position.
			using (var bytes = new MemoryStream())
			{
				stream.Position = 0;

				stream.CopyTo(bytes);

				return bytes.ToArray();
			}
		}

		/// <summary>
		///     Represents the serialization of an OpticalMeasurement object to a byte[] object.
		/// </summary>
		/// <param name="opticalMeasurement">Represents the OpticalMeasurement object to be serialized to an array of bytes.</param>
		/// <returns>Returns an instance of an array of bytes which represents the serialized values of the OpticalMeasurement.</returns>
		public static byte[] OpticalMeasurementAsBytes(this OpticalMeasurement opticalMeasurement)
		{
			// DataContractSerializer writes the object as XML, so the returned bytes are the XML
			// form of the measurement.
			var serializer = new DataContractSerializer(typeof(OpticalMeasurement));

			using (var ms = new MemoryStream())
			{
				serializer.WriteObject(ms, opticalMeasurement);
				return ms.ToArray();
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Only UnitA is filled, with the probe's serial number and name; with no probe information
		/// Hardware keeps its previous value.
		/// </summary>
		private static void CreateHardware(OpticalMeasurement opticalMeasurement, CmaxV2Measure measure)
		{
			if (measure.UnitInformationProbe != null)
			{
				opticalMeasurement.Hardware = new Hardware();

				opticalMeasurement.Hardware.UnitA = new UnitInfo();

				opticalMeasurement.Hardware.UnitA.SerialNumber = measure.UnitInformationProbe.ProbeSerialNumber;
				opticalMeasurement.Hardware.UnitA.ModelName = measure.UnitInformationProbe.ProbeName;
			}
		}

		/// <summary>
		/// Same mapping as the single-measure overload, for the three-image multi-fiber measure.
		/// </summary>
		private static void CreateHardware(OpticalMeasurement opticalMeasurement, CmaxV2MultiMeasures3Images measure)
		{
			if (measure.UnitInformationProbe != null)
			{
				opticalMeasurement.Hardware = new Hardware();

				opticalMeasurement.Hardware.UnitA = new UnitInfo();

				opticalMeasurement.Hardware.UnitA.SerialNumber = measure.UnitInformationProbe.ProbeSerialNumber;
				opticalMeasurement.Hardware.UnitA.ModelName = measure.UnitInformationProbe.ProbeName;
			}
		}

		/// <summary>
		/// AnalysisAnalytics always ends up set, as an empty array when there is no analysis
		/// software version and otherwise with a single AnalysisVersion entry.
		/// </summary>
		private static void CreateVersions(FipMeasurement measurement, CmaxV2Measure measure)
		{
			var analysisAnalytics = new List<AnalysisAnalytics>();

			if (measure.AnalysisSoftwareVersion != null)
			{
				analysisAnalytics.Add(new AnalysisAnalytics { Key = "AnalysisVersion", Value = measure.AnalysisSoftwareVersion });
				measurement.AnalysisAnalytics = analysisAnalytics.ToArray();
			}

			measurement.AnalysisAnalytics = analysisAnalytics.ToArray();

			// The probe firmware version is copied only when probe information exists.
			if (measure.UnitInformationProbe != null)
			{
				measurement.ProbeFirmwareVersion = measure.UnitInformationProbe.ProbeFirmwareVersion;
			}
		}

		private static void CreateVersions(FipMeasurement measurement, CmaxV2MultiMeasures3Images measure)
		{
			// Same as the single-measure overload: at most one AnalysisVersion entry, and the
			// array is always assigned.
			var analysisAnalytics = new List<AnalysisAnalytics>();

			if (measure.AnalysisSoftwareVersion != null)
			{
				analysisAnalytics.Add(new AnalysisAnalytics { Key = "AnalysisVersion", Value = measure.AnalysisSoftwareVersion });
			}

			measurement.AnalysisAnalytics = analysisAnalytics.ToArray();

			if (measure.UnitInformationProbe != null)
			{
				measurement.ProbeFirmwareVersion = measure.UnitInformationProbe.ProbeFirmwareVersion;
			}
		}

		/// <summary>
		/// Builds exactly one fiber numbered 1 from a single measure, with its focus level, images
		/// and zone results.
		/// </summary>
		private static void CreateFibers(FipMeasurement measurement, CmaxV2Measure measure, bool supportImage)
		{
			var fibers = new List<Fiber>();

			var fiber = new Fiber();

			fiber.FocusLevel = measure.FocusLevel;
			fiber.FiberNumber = 1;

			if (measure.AnalysisSetup != null && measure.AnalysisSetup.Result != null)
			{
				var analysisAnalytics = new List<AnalysisAnalytics>();
				// Reads the array left by CreateVersions, skipping null entries, then appends
				// three date entries. It runs only when the setup has a result.
				foreach (var analysisAnalytic in measurement.AnalysisAnalytics)
				{
					if (analysisAnalytic != null)
					{
						analysisAnalytics.Add(analysisAnalytic);
					}
				}

				// SpecifyKind changes only the Kind flag and not the clock value, so Date and
				// Local Time both show AnalysisDate's own date and time without any zone shift.
				analysisAnalytics.Add(new AnalysisAnalytics { Key = "Date", Value = DateTime.SpecifyKind(measure.AnalysisDate, DateTimeKind.Utc).ToShortDateString() });
				analysisAnalytics.Add(new AnalysisAnalytics { Key = "Local Time", Value = DateTime.SpecifyKind(measure.AnalysisDate, DateTimeKind.Local).ToShortTimeString() });
				analysisAnalytics.Add(new AnalysisAnalytics { Key = "AnalysisTimeStamp", Value = measure.AnalysisDate.ToLongDateString() });

				measurement.AnalysisAnalytics = analysisAnalytics.ToArray();
			}

			// With supportImage the images are embedded as Base64 text. Otherwise they are file
			// references from SharedFilenames for fiber 1. The result image appears in either form
			// only when a result drawing exists.
			if (supportImage)
			{
				fiber.CaptureImage = Convert.ToBase64String(measure.CapturedDrawingImage.GetBytes());

				if (measure.ResultDrawingImage != null)
				{
					fiber.ResultImage = Convert.ToBase64String(measure.ResultDrawingImage.GetBytes());
				}
			}
			else
			{
				fiber.CaptureImage = SharedFilenames.FiberImageUri(1);

				if (measure.ResultDrawingImage != null)
				{
					fiber.ResultImage = SharedFilenames.FiberOverlayUri(1);
				}
			}

			// Starting with an empty ZoneResults array keeps the list non-null when there is no
			// setup or no result.
			var result = new Result { ZoneResults = new ZoneResult[0] };

			if (measure.AnalysisSetup != null)
			{
				if (measure.AnalysisSetup.Result != null)
				{
					// Numeric cast of the analysis error. The Pass or Fail verdict is set only
					// when that error maps to OK, so a failed analysis leaves InspectionVerdict
					// unset.
					result.AnalysisError = (JsonV2.Models.Enums.AnalysisError)measure.AnalysisSetup.Result.AnalysisError;

					if (result.AnalysisError == JsonV2.Models.Enums.AnalysisError.OK)
					{
						result.InspectionVerdict = measure.AnalysisSetup.Result.Pass ? Verdict.Pass : Verdict.Fail;
					}

					var zoneResultList = new List<ZoneResult>();
					// Each setup zone becomes one ZoneResult with its verdict, completion flag and
					// zone letter, plus one CriteriaResult per defect criterion and per scratch
					// criterion.
					foreach (Zone zone in measure.AnalysisSetup.Zones)
					{
						var zoneResult = new ZoneResult();
						zoneResult.ZoneVerdict = zone.Result.Pass ? Verdict.Pass : Verdict.Fail;
						zoneResult.AnalysisCompleted = zone.Result.AnalysisCompleted;
						zoneResult.Name = GetZoneIdentification(zone.Name);

						var criterialList = new List<CriteriaResult>();
						// Indices count from 0 and restart for scratches. For example, two defect
						// criteria and one scratch criterion give defect indices 0 and 1 and
						// scratch index 0; Count is the number of imperfections found for that
						// criterion.
						uint index = 0;
						foreach (Criterion<Defect> defect in zone.DefectsCriteria)
						{
							criterialList.Add(new CriteriaResult { Index = index++, CriteriaVerdict = defect.Results.Pass ? Verdict.Pass : Verdict.Fail, Count = defect.Results.Imperfections.Count });
						}
						zoneResult.Defects = criterialList.ToArray();
						// ToArray has already copied the entries, so clearing the list lets it be
						// reused for the scratch criteria.
						criterialList.Clear();

						index = 0;
						foreach (Criterion<Scratch> scratch in zone.ScratchesCriteria)
						{
							criterialList.Add(new CriteriaResult
							{
								Index = index++,
								CriteriaVerdict = scratch.Results.Pass ? Verdict.Pass : Verdict.Fail,
								Count = scratch.Results.Imperfections.Count
							});
						}

						zoneResult.Scratches = criterialList.ToArray();
						criterialList.Clear();

						zoneResultList.Add(zoneResult);
					}

					result.ZoneResults = zoneResultList.ToArray();
				}
				else
				{
					// A setup without a result gives Unknown, with no zone results beyond the
					// empty array.
					result.InspectionVerdict = Verdict.Unknown;
				}
			}

			fiber.Result = result;

			fibers.Add(fiber);
			measurement.Fibers = fibers.ToArray();
		}

		/// <summary>
		/// Builds one fiber per FiberResult, in list order. The focus level comes from the image
		/// (Left, Middle or Right) whose position matches the fiber.
		/// </summary>
		private static void CreateFibers(FipMeasurement measurement, CmaxV2MultiMeasures3Images measure, bool supportImage)
		{
			var fibers = new List<Fiber>();

			// Each lookup returns null when no image has that position. A fiber in that position
			// would then fail on FocusLevel.
			var mfImageLeft = measure.MFImages.FirstOrDefault(mfImage => mfImage.ImgPosition == ImagePosition.Left);
			var mfImageCenter = measure.MFImages.FirstOrDefault(mfImage => mfImage.ImgPosition == ImagePosition.Middle);
			var mfImageRight = measure.MFImages.FirstOrDefault(mfImage => mfImage.ImgPosition == ImagePosition.Right);

			if (measure.AnalysisSetup != null && measure.AnalysisSetup.Result != null)
			{
				var analysisAnalytics = new List<AnalysisAnalytics>();
				// Same analytics handling as the single-measure overload; CreateVersions must have
				// set AnalysisAnalytics first.
				foreach (var analysisAnalytic in measurement.AnalysisAnalytics)
				{
					if (analysisAnalytic != null)
					{
						analysisAnalytics.Add(analysisAnalytic);
					}
				}

				analysisAnalytics.Add(new AnalysisAnalytics { Key = "Date", Value = DateTime.SpecifyKind(measure.AnalysisDate, DateTimeKind.Utc).ToShortDateString() });
				analysisAnalytics.Add(new AnalysisAnalytics { Key = "Local Time", Value = DateTime.SpecifyKind(measure.AnalysisDate, DateTimeKind.Local).ToShortTimeString() });
				analysisAnalytics.Add(new AnalysisAnalytics { Key = "AnalysisTimeStamp", Value = measure.AnalysisDate.ToLongDateString() });

				measurement.AnalysisAnalytics = analysisAnalytics.ToArray();
			}

			foreach (FiberResult fiberResult in measure.FiberResults)
			{
				var fiber = new Fiber();

				if (fiberResult.ImgPosition == ImagePosition.Left)
				{
					fiber.FocusLevel = mfImageLeft.FocusLevel;
				}
				else if (fiberResult.ImgPosition == ImagePosition.Middle)
				{
					fiber.FocusLevel = mfImageCenter.FocusLevel;
				}
				else
				{
					fiber.FocusLevel = mfImageRight.FocusLevel;
				}

				// The fiber number and the SharedFilenames references use FiberResult.Index, not
				// the list position used in the tar archive names.
				fiber.FiberNumber = fiberResult.Index;

				if (supportImage)
				{
					fiber.CaptureImage = Convert.ToBase64String(fiberResult.CapturedImage.GetBytes());

					if (fiberResult.ResultImage != null)
					{
						fiber.ResultImage = Convert.ToBase64String(fiberResult.ResultImage.GetBytes());
					}
				}
				else
				{
					fiber.CaptureImage = SharedFilenames.FiberImageUri(fiberResult.Index);

					if (fiberResult.ResultImage != null)
					{
						fiber.ResultImage = SharedFilenames.FiberOverlayUri(fiberResult.Index);
					}
				}

				// ZoneResults is not preset here, so a fiber without analysis results keeps the
				// Result defaults.
				var result = new Result();

				if (fiberResult.MFAnalysisResults != null)
				{
					result.AnalysisError = (JsonV2.Models.Enums.AnalysisError)fiberResult.MFAnalysisResults.AnalysisError;

					// The Pass or Fail verdict needs both an OK analysis error and at least one
					// zone result; otherwise InspectionVerdict is not set.
					if (result.AnalysisError == JsonV2.Models.Enums.AnalysisError.OK)
					{
						if (fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
						{
							result.InspectionVerdict = fiberResult.MFAnalysisResults.Pass ? Verdict.Pass : Verdict.Fail;
						}
					}

					var zoneResultList = new List<ZoneResult>();
					// Zone and criteria mapping matches the single-measure overload, but reads the
					// per-fiber zone results and their Defects and Scratches lists.
					foreach (FiberZoneAnalysisResult zone in fiberResult.MFAnalysisResults.FiberZoneAnalysisResults)
					{
						var zoneResult = new ZoneResult();

						zoneResult.ZoneVerdict = zone.Pass ? Verdict.Pass : Verdict.Fail;
						zoneResult.AnalysisCompleted = zone.AnalysisCompleted;
						zoneResult.Name = GetZoneIdentification(zone.Name);

						var criterialList = new List<CriteriaResult>();
						uint index = 0;
						foreach (Criterion<Defect> defect in zone.Defects)
						{
							criterialList.Add(new CriteriaResult { Index = index++, CriteriaVerdict = defect.Results.Pass ? Verdict.Pass : Verdict.Fail, Count = defect.Results.Imperfections.Count });
						}
						zoneResult.Defects = criterialList.ToArray();
						criterialList.Clear();

						index = 0;
						foreach (Criterion<Scratch> scratch in zone.Scratches)
						{
							criterialList.Add(new CriteriaResult
							{
								Index = index++,
								CriteriaVerdict = scratch.Results.Pass ? Verdict.Pass : Verdict.Fail,
								Count = scratch.Results.Imperfections.Count
							});
						}

						zoneResult.Scratches = criterialList.ToArray();
						criterialList.Clear();

						zoneResultList.Add(zoneResult);
					}

					result.ZoneResults = zoneResultList.ToArray();
				}

				fiber.Result = result;

				fibers.Add(fiber);
			}

			measurement.Fibers = fibers.ToArray();
		}

		/// <summary>
		/// The file's direction in the JSON numbering, where 0 is unspecified.
		/// </summary>
		private static JsonV2.Models.Core.Enums.LocationsDirection ToJsonLocationsDirection(Ralsanex.Kernos.Optical.LocationsDirection direction)
		{
			// Maps by enum member, not by number, so a value added to either enum falls to
			// Unspecified unless it is listed here.
			switch (direction)
			{
				case Ralsanex.Kernos.Optical.LocationsDirection.AToB:
					return JsonV2.Models.Core.Enums.LocationsDirection.AtoB;
				case Ralsanex.Kernos.Optical.LocationsDirection.BToA:
					return JsonV2.Models.Core.Enums.LocationsDirection.BtoA;
				default:
					return JsonV2.Models.Core.Enums.LocationsDirection.Unspecified;
			}
		}

		/// <summary>
		/// Only the first letter counts, case-insensitive. For example, "B cladding" gives
		/// B_Cladding and "Zone A" gives Undetermined. An empty name makes Substring throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static JsonV2.Models.Enums.ZoneIdentification GetZoneIdentification(string zoneName)
		{
			switch (zoneName.ToLower().Substring(0, 1))
			{
				case "a":
					return JsonV2.Models.Enums.ZoneIdentification.A_Core;

				case "b":
					return JsonV2.Models.Enums.ZoneIdentification.B_Cladding;

				case "c":
					return JsonV2.Models.Enums.ZoneIdentification.C_Adhesive;

				case "d":
					return JsonV2.Models.Enums.ZoneIdentification.D_Contact;

				default:
					return JsonV2.Models.Enums.ZoneIdentification.Undetermined;
			}
		}

		/// <summary>
		/// One Identifier per CustomID, in list order; an empty list gives an empty array rather
		/// than null.
		/// </summary>
		private static void CreateIdentifiers(OpticalMeasurement jsonMeasure, Measure measure)
		{
			var identifiers = new List<Identifier>();
			foreach (CustomID id in measure.CustomIDList)
			{
				identifiers.Add(new Identifier { Level = id.Level, Name = id.Name, Value = id.Value });
			}

			jsonMeasure.Identifiers = identifiers.ToArray();
		}

		/// <summary>
		/// Always replaces any existing Identification. Job fields are copied only when
		/// JobInformation exists, and the geolocation is stored as its ToString text.
		/// </summary>
		private static void CreateBaseIdentification(OpticalMeasurement opticalMeasurement, Measure measure)
		{
			opticalMeasurement.Identification = new Identification();

			if (measure.JobInformation != null)
			{
				opticalMeasurement.Identification.JobId = measure.JobInformation.Id;
				opticalMeasurement.Identification.CompanyName = measure.JobInformation.CompanyName;
				opticalMeasurement.Identification.CustomerName = measure.JobInformation.CustomerName;
			}

			opticalMeasurement.Identification.OperatorA = measure.OperatorA;
			opticalMeasurement.Identification.OperatorB = measure.OperatorB;

			opticalMeasurement.Identification.Comment = measure.Comment;

			if (measure.GeoPosition != null)
			{
				opticalMeasurement.Identification.Geolocation = measure.GeoPosition.ToString();
			}
		}

		/// <summary>
		/// Expects TestConfiguration and its TestSetup to exist already. It replaces
		/// ExpectedConnector with a new CableAssembly holding exactly one connector built from the
		/// setup.
		/// </summary>
		private static void CreateTestConfiguration(FipMeasurement measurement, AnalysisSetup analysisSetup, bool isSingleFiber)
		{
			measurement.TestConfiguration.TestSetup.CladdingSize = analysisSetup.CladdingSize;

			measurement.TestConfiguration.TestConfigName = analysisSetup.Name;
			measurement.TestConfiguration.Id = analysisSetup.Key;

			var connectors = new List<JsonV2.Models.Core.Connector>();
			var connector = new JsonV2.Models.Core.Connector();

			var connectorSubType = ConnectorSubType.Unspecified;

			// Single-fiber and fiber-stub types map to Simplex. The three multi-fiber kinds map to
			// Multifiber with a mapped subtype, and any other sub-type stays Unspecified. A
			// connector type not listed throws ArgumentOutOfRangeException.
			switch (analysisSetup.ConnectorType)
			{
				case ConnectorType.NotDefined:
					connector.ConnectorType = JsonV2.Models.Core.Enums.ConnectorType.NotDefined;
					break;
				case ConnectorType.SingleFiber:
				case ConnectorType.FiberStub:
					connector.ConnectorType = JsonV2.Models.Core.Enums.ConnectorType.Simplex;
					break;
				case ConnectorType.MultipleFiber:
				case ConnectorType.ThreeCapturesMultipleFibers:
				case ConnectorType.MultiFiberStub:
					switch (analysisSetup.ConnectorSubType)
					{
						case Ralsanex.Fip.Models.ConnectorSubType.MpoMtp:
							connectorSubType = ConnectorSubType.MPO;
							break;
						case Ralsanex.Fip.Models.ConnectorSubType.Optitip:
							connectorSubType = ConnectorSubType.OptiTip;
							break;
						case Ralsanex.Fip.Models.ConnectorSubType.QOdc:
							connectorSubType = ConnectorSubType.Qodc;
							break;
					}
					connector.ConnectorType = JsonV2.Models.Core.Enums.ConnectorType.Multifiber;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			connector.ConnectorSubType = connectorSubType;

			// Numeric casts: fiber type and polishing keep their underlying integer values in the
			// JSON enums.
			connector.FiberType = (JsonV2.Models.Core.Enums.FiberType)analysisSetup.FiberType;
			connector.Polishing = (JsonV2.Models.Core.Enums.Polishing)analysisSetup.PolishingType;
			// Both stub kinds are reported as a fiber stub transceiver interface; every other type
			// is reported as a plain connector.
			connector.InterfaceType = (analysisSetup.ConnectorType == ConnectorType.MultiFiberStub
										  || analysisSetup.ConnectorType == ConnectorType.FiberStub) ? JsonV2.Models.Core.Enums.InterfaceType.FiberStubTransceiver : JsonV2.Models.Core.Enums.InterfaceType.Connector;
			// When this is false, RowLayouts is left for the caller to set.
			if (isSingleFiber)
			{
				connector.RowLayouts = new[] { "1" };
			}

			connectors.Add(connector);
			measurement.TestConfiguration.TestSetup.ExpectedConnector = new CableAssembly();
			measurement.TestConfiguration.TestSetup.ExpectedConnector.Connectors = connectors.ToArray();
		}

		/// <summary>
		/// Produces a single threshold set named after the setup, with an empty standard name. It
		/// holds one JSON zone per setup zone with its size criteria, diameters and active flags.
		/// </summary>
		private static void CreateZones(FipMeasurement measurement, AnalysisSetup analysisSetup)
		{
			var fipThresholdSets = new List<FipThresholdSet>();

			var zones = new List<JsonV2.Models.Zone>();

			foreach (var zone in analysisSetup.Zones)
			{
				var jsonZone = new JsonV2.Models.Zone();

				// Defects
				var sizeCriteria = new List<SizeCriterion>();
				// Criteria indices count from 0 in each list and restart for scratches.
				// AllowedCount maps int.MaxValue to -1 and keeps any other tolerance, for example
				// 3 stays 3.
				uint criteriaIndex = 0;
				foreach (Criterion<Defect> criterion in zone.DefectsCriteria)
				{
					sizeCriteria.Add(new SizeCriterion 
					{
						Index = criteriaIndex++,
						MaximumSize = criterion.MaximumSize,
						MinimumSize = criterion.MinimumSize,
						AllowedCount = ConvertThreshold(criterion.ToleranceCount),
						FormattedMaxSize = GetFormattedMaxSize(criterion.MaximumSize),
						FormattedMinSize = GetFormattedMinSize(criterion.MinimumSize),
					});
				}
				jsonZone.DefectsCriteria = sizeCriteria.ToArray();
				sizeCriteria.Clear();
				criteriaIndex = 0;

				jsonZone.ExternalDiameter = zone.ExternalDiameter;
				jsonZone.InternalDiameter = zone.InternalDiameter;

				// The diameters are stored both raw and in the form given by ConvertToMicroMeter.
				jsonZone.FormattedExternalDiameter = zone.ExternalDiameter.ConvertToMicroMeter();
				jsonZone.FormattedInternalDiameter = zone.InternalDiameter.ConvertToMicroMeter();

				jsonZone.IsDefectsActive = zone.IsDefectsAnalysisActive;
				jsonZone.IsScratchesActive = zone.IsScratchesAnalysisActive;

				jsonZone.Name = GetZoneIdentification(zone.Name);

				// Scratches
				foreach (Criterion<Scratch> criterion in zone.ScratchesCriteria)
				{
					sizeCriteria.Add(new SizeCriterion
					{
						Index = criteriaIndex++,
						MaximumSize = criterion.MaximumSize,
						MinimumSize = criterion.MinimumSize,
						AllowedCount = ConvertThreshold(criterion.ToleranceCount),
						FormattedMaxSize = GetFormattedMaxSize(criterion.MaximumSize),
						FormattedMinSize = GetFormattedMinSize(criterion.MinimumSize),
					});
				}
				jsonZone.ScratchesCriteria = sizeCriteria.ToArray();
				sizeCriteria.Clear();
				criteriaIndex = 0;

				zones.Add(jsonZone);
			}

			fipThresholdSets.Add(new FipThresholdSet
			{
				Name = analysisSetup.Name,
				StandardName = string.Empty,
				Id = analysisSetup.Key,
				Zones = zones.ToArray()
			});

			// Writes into the TestConfiguration that the caller created before calling this
			// method.
			measurement.TestConfiguration.ThresholdSets = fipThresholdSets.ToArray();
		}

		/// <summary>
		/// Scans fibers in order. The first fiber with zone results sets Pass, and a fiber with
		/// NoError, a failed result and zone results sets Fail and stops the scan. For example, a
		/// pass, then an errored fail, then a clean fail gives Pass, Pass, Fail. With no zone
		/// results anywhere, the verdict is untouched.
		/// </summary>
		private static void CreateMpoVerdict(FipMeasurement measurement, CmaxV2MultiMeasures3Images measure)
		{
			if (measure.AnalysisSetup != null)
			{
				foreach (var fiberResult in measure.FiberResults)
				{
					if (fiberResult.MFAnalysisResults != null && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
					{
						measurement.InspectionVerdict = Verdict.Pass;

						if (fiberResult.MFAnalysisResults.AnalysisError == AnalysisError.NoError
							&& !fiberResult.MFAnalysisResults.Pass && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
						{
							measurement.InspectionVerdict = Verdict.Fail;
							break;
						}
					}
				}
			}
		}

		private static int ConvertThreshold(int value)
		{
			// int.MaxValue stands for an unlimited count and becomes -1; every other value passes
			// through unchanged.
			return value == int.MaxValue ? -1 : value;
		}

		private static int ConvertThresholdToInt(string value)
		{
			// The Any text gives int.MaxValue; any other text goes to int.Parse, which throws
			// FormatException when it is not a whole number.
			return value == Any ? int.MaxValue : int.Parse(value);
		}

		private static string GetFormattedMinSize(double meterValue)
		{
			// No infinity check here, unlike GetFormattedMaxSize, so an infinite minimum is
			// formatted like any other number.
			return string.Format("{0} µm", meterValue.ConvertToMicroMeter());
		}

		private static string GetFormattedMaxSize(double meterValue)
		{
			// An infinite maximum, positive or negative, is shown as the infinity sign; any other
			// value is shown in µm using ConvertToMicroMeter.
			return double.IsInfinity(meterValue) ? "∞" : string.Format("{0} µm", meterValue.ConvertToMicroMeter());
		}

		#endregion
	}
}
