/*
 * Builds OLM measurement test objects from data files or single measurements. It tries the most
 * specific kind first and falls back whenever a constructor throws ArgumentException: a
 * bidirectional loopback test, then a loopback test, then a standard single-file test. A
 * SplitLoopbackException instead produces a standard test whose measurement is given the
 * exception's merged filename. The standard test wraps exactly one OlmDataMeasurement, forwards
 * that measurement's selection and filename events, and sets edit permissions from the results the
 * data holds. Assigning the current measurement initializes the allowed-splitters service taken
 * from Context, so that service must be registered before a standard test is built.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Catalog.Olm.Models.Identification;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.Identification;
using Ralsanex.Kernos.Optical.Identification.NotUsed;
using Ralsanex.Kernos.Services;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Report.Module.IOlm;
using Ralsanex.Catalog.Optical.Model.Wavelengths;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Otdr.Models;
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Olm
{
	public class OlmMeasurementTestFactory : IOlmMeasurementTestFactory
	{
		/// <summary>
		/// Starts from one empty OlmData file, which then goes through the same fallback chain as
		/// any other file list.
		/// </summary>
		public OlmMeasurementTest Create()
		{
			return Create(new List<OlmDataFile>() { new OlmDataFile(new OlmData()) });
		}

		public OlmMeasurementTest Create(List<OlmDataFile> newOlmDataFileList)
		{
			try
			{
				return new OlmBidirLoopbackMeasurementTest(newOlmDataFileList);
			}
			catch (ArgumentException)
			{
				try
				{
					return new OlmLoopbackMeasurementTest(newOlmDataFileList);
				}
				catch (ArgumentException)
				{
					// Only the first file is kept, and an empty list would throw here when index 0
					// is read.
					return new OlmStandardMeasurementTest(newOlmDataFileList[0]);
				}
			}
		}

		public OlmMeasurementTest Create(OlmMeasurement olmMeasurement, bool completed)
		{
			try
			{
				return new OlmLoopbackMeasurementTest(olmMeasurement, completed);
			}
			catch (ArgumentException)
			{
				// An ArgumentException means the measurement is not a loopback, so it is wrapped
				// alone in a fresh OlmData.
				OlmData newOlmData = new OlmData();
				newOlmData.Measures.Add(olmMeasurement);
				return new OlmStandardMeasurementTest(newOlmData);
			}
			catch (SplitLoopbackException e)
			{
				// A split loopback still becomes a standard test, but with its filename forced to
				// the merged name carried by the exception.
				return CreateStandardMeasurementTest(e, olmMeasurement);
			}
		}

		/// <summary>
		/// Each test contributes only the first measurement of its list. If one test is null, the
		/// other's measurement goes through Create(measurement, completed), and if both are null an
		/// empty default test is returned.
		/// </summary>
		public OlmMeasurementTest CreateBidirLoopbackMeasurementTest(OlmLoopbackMeasurementTest olmLoopbackMeasurementTest1, OlmLoopbackMeasurementTest olmLoopbackMeasurementTest2, bool completed)
		{
			if (olmLoopbackMeasurementTest1 == null && olmLoopbackMeasurementTest2 == null)
			{
				return Create();
			}

			if (olmLoopbackMeasurementTest1 == null)
			{
				return Create(olmLoopbackMeasurementTest2.OlmDataMeasurementList[0].Measure as OlmMeasurement, completed);
			}

			if (olmLoopbackMeasurementTest2 == null)
			{
				return Create(olmLoopbackMeasurementTest1.OlmDataMeasurementList[0].Measure as OlmMeasurement, completed);
			}

			OlmMeasurementTest result;
			try
			{
				result = new OlmBidirLoopbackMeasurementTest(
						olmLoopbackMeasurementTest1.OlmDataMeasurementList[0].Measure as OlmMeasurement,
						olmLoopbackMeasurementTest2.OlmDataMeasurementList[0].Measure as OlmMeasurement);
			}
			catch (ArgumentException)
			{
				// When the pair is not a valid bidirectional loopback, only the first test's
				// measurement is kept and the second is dropped.
				return Create(olmLoopbackMeasurementTest1.OlmDataMeasurementList[0].Measure as OlmMeasurement, completed);
			}
			catch (SplitLoopbackException e)
			{
				// On a split loopback only the second measurement is kept: it is unsplit and its
				// loop elements are removed before it is wrapped as a standard test.
				OlmMeasurement olmMeasurement = olmLoopbackMeasurementTest2.OlmDataMeasurementList[0].Measure as OlmMeasurement;
				LoopbackLinkAnalysis loopbackLinkAnalysis = new LoopbackLinkAnalysis(olmMeasurement);
				loopbackLinkAnalysis.UnsplitLoopbackMeasurement();
				loopbackLinkAnalysis.RemoveLoopElements();
				
				result = CreateStandardMeasurementTest(e, olmMeasurement);
			}
			
			return result;
		}

		private OlmStandardMeasurementTest CreateStandardMeasurementTest(SplitLoopbackException splitLoopbackException, OlmMeasurement olmMeasurement)
		{
			OlmData newOlmData = new OlmData();
			newOlmData.Measures.Add(olmMeasurement);
			OlmStandardMeasurementTest olmStandardMeasurementTest = new OlmStandardMeasurementTest(newOlmData);
			// This must run after construction, because the wrapper's single list entry only
			// exists once the test has been built.
			olmStandardMeasurementTest.OlmDataMeasurementList[0].ForcedFilename = splitLoopbackException.MergedFilename;
			return olmStandardMeasurementTest;
        }
	}

	public sealed class OlmStandardMeasurementTest : OlmMeasurementTest
	{
		/// <summary>
		/// This is the only measurement the test owns. Its events are subscribed in the constructor
		/// and unsubscribed in Dispose.
		/// </summary>
		private readonly OlmDataMeasurement olmDataMeasurement;
		private bool disposed;

		/// <summary>
		/// Leaves olmDataMeasurement null. GetFilenamePreview uses an instance built this way only
		/// to compute a name.
		/// </summary>
		public OlmStandardMeasurementTest()
		{
		}

		public OlmStandardMeasurementTest(OlmData olmData)
			: this(new OlmDataFile(olmData))
		{
		}

		public OlmStandardMeasurementTest(OlmDataFile olmDataFile)
		{
			// Permissions are worked out from the data before the measurement is created, and the
			// file's name is copied onto it.
			olmDataMeasurement = new OlmDataMeasurement(olmDataFile.OlmData, GetOlmDataPermissions(olmDataFile.OlmData))
			{
				Filename = olmDataFile.Filename
			};
			olmDataMeasurement.SelectedElementChanged += OlmDataMeasurementSelectedElementChanged;
			olmDataMeasurement.FilenameChanged += OlmDataMeasurementFilenameChanged;
			// The assignment goes through the property, not the field, so that the splitter
			// service is initialized and the change event is raised.
			CurrentOlmDataMeasurement = olmDataMeasurement;
		}

		public override OlmDataMeasurement CurrentOlmDataMeasurement
		{
			get
			{
				return currentOlmDataMeasurement;
			}
			set
			{
				currentOlmDataMeasurement = value;
				Context.Get<IOlmAllowedSplittersService>().Initialize(currentOlmDataMeasurement.OlmData);
				OnCurrentOlmDataMeasurementChanged();
			}
		}

		public override List<OlmDataMeasurement> OlmDataMeasurementList
		{
			get
			{
				// A new list is built on every call, so adding to or removing from it never
				// changes the test.
				return new List<OlmDataMeasurement>()
					{
						olmDataMeasurement
					};
			}
		}

		public override List<OlmDataMeasurement> SaveableOlmDataMeasurements
		{
			get
			{
				return OlmDataMeasurementList;
			}
		}

		/// <summary>
		/// With only one measurement there is nothing to switch to, so the selection never changes.
		/// </summary>
		public override void SelectOlmDataMeasurement(OlmDataMeasurement olmDataMeasurementToSelect)
		{
			//Nothing to do in this sub class
		}

		protected override void Dispose(bool disposing)
		{
			// A second Dispose returns here and skips both the event removal and base.Dispose.
			if (disposed)
			{
				return;
			}
			if (disposing && olmDataMeasurement != null)
			{
				olmDataMeasurement.SelectedElementChanged -= OlmDataMeasurementSelectedElementChanged; 
				olmDataMeasurement.FilenameChanged -= OlmDataMeasurementFilenameChanged;
			}
			disposed = true;
			base.Dispose(disposing);
		}

		public override string FileExtensionWithPoint
		{
			get
			{
				AcquisitionSequence acquisitionSequence = Context.Get<IOlmInstrumentService>().AcquisitionSequence;

				bool isBidirLoopackAcquisitionSequence = acquisitionSequence is IBidirLoopbackAcquisitionSequence;
                bool acquisitionSequenceCompleted = isBidirLoopackAcquisitionSequence && acquisitionSequence.StepsCompleted;

                string result;
				// While a bidirectional loopback sequence is still unfinished, the bidirectional
				// extension is used. Any other sequence, and a finished one, uses the base
				// extension.
				if (isBidirLoopackAcquisitionSequence && !acquisitionSequenceCompleted)
				{
					result = Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT;	
				}
				else
				{
					result = base.FileExtensionWithPoint;
				}
				return result;
			}
		}

		protected override string GetNextFilename(OlmDataMeasurement olmDataMeasurement, bool useMeasureInfo)
        {
            // With measure information, the repository comes from the final configuration of this
            // measurement. Without it, the setup configuration is used, which is the path the
            // preview takes.
            AutoNamingRepository autoNaming = useMeasureInfo
                ? olmIdentificationSvc.GetRepository(new[] { ApplyMode.FinalConfiguration }, this, olmDataMeasurement, false)
                : olmIdentificationSvc.GetRepository(new[] { ApplyMode.ConfigurationSetup });

			// Only the first custom identification configuration is used.
			var nextFilename = olmIdentificationSvc.GetNextFileName(autoNaming.CustomIdConfigurationList[0]);
			
			if (useMeasureInfo)
			{
				var fixePart = System.IO.Path.GetFileNameWithoutExtension(nextFilename);

				var olmMeasurement = olmDataMeasurement.Measure as OlmMeasurement;
				if (olmMeasurement != null)
				{
					foreach (var opticalSwitch in olmMeasurement.OpticalSwitches)
					{
						// For example, stem "Fiber" with switches on ports 3 and 12 becomes
						// "Fiber_03_12".
						fixePart += string.Format("_{0:00}", opticalSwitch.PortNumber);
					}
				}

				// If the stem is empty, the generated name is kept unchanged. Otherwise the
				// extension is chosen by whether the data holds a bidirectional result.
				if (!string.IsNullOrEmpty(fixePart))
				{
					var extension = string.Format(".{0}", olmDataMeasurement.OlmData.HasBidirResult ? Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_IOLM_BIDIR_EXTENSION : Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_IOLM_EXTENSION);
					nextFilename = fixePart + extension;
				}
			}

			return nextFilename;
		}

		public static string GetFilenamePreview()
		{
			// The temporary test is disposed as soon as the name has been read.
			using (OlmStandardMeasurementTest olmMeasurementTest = new OlmStandardMeasurementTest())
			{
                return olmMeasurementTest.GetFilename(false);
			}
		}

		private void OlmDataMeasurementSelectedElementChanged(object sender, EventArgs e)
		{
			OnSelectedElementChanged();
		}

		private void OlmDataMeasurementFilenameChanged(object sender, EventArgs e)
		{
			OnFilenameChanged();
		}

		private OlmDataMeasurement.EditionPermission GetOlmDataPermissions(OlmData olmData)
		{
			// Data with neither an OLM nor a bidirectional result gets no edit permission at all.
			OlmDataMeasurement.EditionPermission permissions = OlmDataMeasurement.EditionPermission.None;
			OlmDataMeasurement.EditionPermission limitedEditionPermissions = OlmDataMeasurement.EditionPermission.AddElement |
																			 OlmDataMeasurement.EditionPermission.ChangeElementType |
																			 OlmDataMeasurement.EditionPermission.DeleteElement;
			if (olmData.HasOlmResult || olmData.HasBidirResult)
			{
				// For example, an OLM result with no single-pulse traces allows only add,
				// change-type and delete. With at least one trace, every permission is granted.
				permissions = (HasLimitedPermission(olmData)) ? limitedEditionPermissions : OlmDataMeasurement.EditionPermission.All;
			}
			return permissions;
		}

		private bool HasLimitedPermission(OlmData olmData)
		{
			// No LoopElmtWL pulse trace
			bool result = false;
			if (olmData.HasOlmResult)
			{
				// Only the first measure is checked, for both the OLM case and the bidirectional
				// case.
				result = olmData.OlmMeasures[0].SinglePulseTraces.Count == 0;
			}
			else if (olmData.HasBidirResult)
			{
				result = olmData.OlmBidirectionalMeasures[0].MeasurementAB.SinglePulseTraces.Count == 0;
			}
			return result;
		}
	}
}
