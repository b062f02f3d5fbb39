/*
 * Represents a bidirectional loopback OLM test as two link measurements, BidirLink1 and
 * BidirLink2. It is built from saved files, which Initialize checks and wraps. It can also be
 * built from a pair of raw loopback measurements taken from sides A and B: the constructor
 * validates them, splits them through the loopback link analysis, stamps them with identification
 * from the session repository, and passes them to Initialize as in-memory files. When the split
 * fails, or when only file-name previews are wanted, the two raw measurements are paired unsplit
 * instead. Setting the current measurement reinitializes the shared allowed-splitters service, so
 * GetFilenamePreviews restores that service afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Optical;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Catalog.Olm.Models.Identification;
using Ralsanex.Catalog.Olm.Models;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// After Initialize both links always exist; when only one file is given, the second link is
    /// built from an empty file entry.
    /// </summary>
    public sealed class OlmBidirLoopbackMeasurementTest : OlmMeasurementTest
    {
        #region Nested private properties

        /// <summary>
        /// Gets/sets the input measurement of the first side of the bidirectional link.
        /// </summary>
        private OlmDataMeasurement BidirLink1 { get; set; }

        /// <summary>
        /// Gets/sets the input measurement on the second side of the bidirectional link.
        /// </summary>
        private OlmDataMeasurement BidirLink2 { get; set; }

        #endregion

        #region Nested public events

        /// <summary>
        /// Occurs when the split operation of a bidirectional loopback wasn't successful.
        /// </summary>
        public static event EventHandler<EventArgs<string>> SplitBidirectionalLoopbackError;

        #endregion

        #region Nested public properties

        /// <summary>
        /// Gets or Sets the test's current OlmDataMeasurement.
        /// </summary>
        public override OlmDataMeasurement CurrentOlmDataMeasurement
        {
            get { return this.currentOlmDataMeasurement; }
            set
            {
                this.currentOlmDataMeasurement = value;
                // The allowed-splitters service is reinitialized with the new measurement's data
                // before listeners are notified, so change handlers see the matching state; a null
                // value fails here because its OlmData is read.
                Context.Get<IOlmAllowedSplittersService>().Initialize(this.currentOlmDataMeasurement.OlmData);
                this.OnCurrentOlmDataMeasurementChanged();
            }
        }

        /// <summary>
        /// Lists the links that exist, with link 1 first; the list is empty on an instance made by
        /// the parameterless constructor.
        /// </summary>
        public override List<OlmDataMeasurement> OlmDataMeasurementList
        {
            get
            {
                List<OlmDataMeasurement> result = new List<OlmDataMeasurement>();
                
                if (this.BidirLink1 != null)
                {
                    result.Add(this.BidirLink1);
                }

                if (this.BidirLink2 != null)
                {
                    result.Add(this.BidirLink2);
                }

                return result;
            }
        }

        /// <summary>
        /// Unlike OlmDataMeasurementList, this also leaves out links whose OlmData is null, and
        /// GetNextFilename uses it to detect links it cannot name.
        /// </summary>
        public override List<OlmDataMeasurement> SaveableOlmDataMeasurements
        {
            get
            {
                List<OlmDataMeasurement> result = new List<OlmDataMeasurement>();

                if (this.BidirLink1 != null && this.BidirLink1.OlmData != null)
                {
                    result.Add(this.BidirLink1);
                }

                if (this.BidirLink2 != null && this.BidirLink2.OlmData != null)
                {
                    result.Add(this.BidirLink2);
                }

                return result;
            }
        }

        public override string FileExtensionWithPoint
        {
            get { return Resources.INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT; }
        }

        #endregion

        #region Nested fields
        /// <summary>
        /// Set only by the pair constructor; when true, completion checks and the real split are
        /// skipped, the BA side gets no identification, and GetNextFilename passes the flag to the
        /// file-name repository.
        /// </summary>
        private bool isForFileNamePreview = false;

        /// <summary>
        /// Guards Dispose so handlers are removed and the base is disposed only on the first call.
        /// </summary>
        private bool disposed = false;
        #endregion

        #region Nested public constructors
        /// <summary>
        /// Leaves both links null, so both list properties return empty lists.
        /// </summary>
        public OlmBidirLoopbackMeasurementTest()
        {
        }

        /// <summary>
        /// Constructs an object from a list of olm data files.
        /// </summary>
        /// <param name="newOlmDataFileList">A list of olm filename and olm data object containing the measurement.</param>
        /// <exception cref="ArgumentException">The list does not hold bidirectional loopback measurements.</exception>
        public OlmBidirLoopbackMeasurementTest(List<OlmDataFile> newOlmDataFileList)
        {
            // Throws ArgumentException unless the list holds either one or two files whose first
            // AB side is a loopback extract.
            this.Initialize(newOlmDataFileList);
        }

        /// <summary>
        /// Takes the full path: all checks, the real split, and the error event and exception on
        /// failure.
        /// </summary>
        public OlmBidirLoopbackMeasurementTest(OlmMeasurement olmMeasurementAB, OlmMeasurement olmMeasurementBA)
            : this(olmMeasurementAB, olmMeasurementBA, false)
        { }

        public OlmBidirLoopbackMeasurementTest(OlmMeasurement originalLoopbackOlmMeasurementAB, OlmMeasurement originalLoopbackOlmMeasurementBA, bool isForFileNamePreview)
        {
            // GetFilenamePreviews matches this exact message and swallows only this
            // ArgumentException, so the text must stay in step with that check.
            if (!Context.Get<IOlmOptionService>().iLOOPActivated)
            {
                throw new ArgumentException("OlmOptionLoopbackActivated");
            }

            if (originalLoopbackOlmMeasurementAB == null)
            { throw new ArgumentException("originalLoopbackOlmMeasurementAB"); }
            if (originalLoopbackOlmMeasurementBA == null)
            { throw new ArgumentException("originalLoopbackOlmMeasurementBA"); }
            // Inputs must be raw loopbacks; GenerateFakeSplitMeasurements sets LoopbackExtract on
            // the objects it receives, so a pair that has already been through it is rejected
            // here.
            if (originalLoopbackOlmMeasurementAB.LoopbackExtract)
            { throw new ArgumentException("originalLoopbackOlmMeasurementAB.LoopbackExtract"); }
            if (originalLoopbackOlmMeasurementBA.LoopbackExtract)
            { throw new ArgumentException("originalLoopbackOlmMeasurementBA.LoopbackExtract"); }
            // A NaN loop length is rejected; the split below uses the loop length of side A.
            if (double.IsNaN(originalLoopbackOlmMeasurementAB.LoopLength))
            { throw new ArgumentException("originalLoopbackOlmMeasurementAB.LoopLength"); }
            if (double.IsNaN(originalLoopbackOlmMeasurementBA.LoopLength))
            { throw new ArgumentException("originalLoopbackOlmMeasurementBA.LoopLength"); }
            // Preview measurements are unfinished clones, so completion is only required for a
            // real split.
            if (!isForFileNamePreview && originalLoopbackOlmMeasurementAB.CompletionStatus != CompletionStatus.Completed)
            { throw new ArgumentException("originalLoopbackOlmMeasurementAB.CompletionStatus"); }
            if (!isForFileNamePreview && originalLoopbackOlmMeasurementBA.CompletionStatus != CompletionStatus.Completed)
            { throw new ArgumentException("originalLoopbackOlmMeasurementBA.CompletionStatus"); }

            if ((null == originalLoopbackOlmMeasurementAB && !double.IsNaN(originalLoopbackOlmMeasurementAB.LoopLength))
            || (null == originalLoopbackOlmMeasurementBA && !double.IsNaN(originalLoopbackOlmMeasurementBA.LoopLength)))
            {
                throw new ArgumentException();
            }
            this.isForFileNamePreview = isForFileNamePreview;
            Exception exception = null;

            OlmBidirectionalMeasurementCollection bidirLoopbackMeasurements = new OlmBidirectionalMeasurementCollection();
            if (isForFileNamePreview)
            {
                // In preview the analysis is skipped and the raw measurements are paired directly,
                // which still yields the two files Initialize expects.
                this.GenerateFakeSplitMeasurements(originalLoopbackOlmMeasurementAB, originalLoopbackOlmMeasurementBA, bidirLoopbackMeasurements);
            }
            else
            {
                try
                {
                    // The returned collection replaces the empty one; the loop length of side A
                    // alone is passed to the split.
                    bidirLoopbackMeasurements = new BidirectionalLoopbackLinkAnalysis().SplitLoopbackMeasurement(originalLoopbackOlmMeasurementAB, originalLoopbackOlmMeasurementBA, originalLoopbackOlmMeasurementAB.LoopLength);
                }
                catch (LoopbackAnalysisException lae)
                {
                    // The assignment above never happened, so the empty collection is filled with
                    // the unsplit pair; because exception is then set outside preview, the code
                    // below raises the event and throws, but the input measurements have already
                    // been changed in place.
                    this.GenerateFakeSplitMeasurements(originalLoopbackOlmMeasurementAB, originalLoopbackOlmMeasurementBA, bidirLoopbackMeasurements);
                    exception = lae;
                }
                catch (BidirectionalAnalysisException be)
                {
                    this.GenerateFakeSplitMeasurements(originalLoopbackOlmMeasurementAB, originalLoopbackOlmMeasurementBA, bidirLoopbackMeasurements);
                    exception = be;
                }
            }

            if (exception != null && !isForFileNamePreview)
            {
                // Subscribers get the analysis message through the static event, and then
                // SplitLoopbackException ends construction with the links unset.
                this.OnSplitBidirectionalLoopbackError(new EventArgs<string>(exception.Message));
                throw new SplitLoopbackException(null);
            }

            List<OlmDataFile> newOlmDataFileList = new List<OlmDataFile>();

            // Identification always comes from the first custom ID configuration of the session
            // repository, whatever mode GetNextFilename uses later.
            var repository = this.olmIdentificationSvc.GetRepository(new[] { ApplyMode.Session });
            foreach (var bidirMeasurement in bidirLoopbackMeasurements)
            {
                // The configuration is incremented once before the second measurement, so link 2
                // is identified after link 1; a single result gets no increment.
                if (bidirLoopbackMeasurements.Count > 1 && bidirMeasurement == bidirLoopbackMeasurements[1])
                {
                    this.olmIdentificationSvc.Increment(repository.CustomIdConfigurationList[0]);
                }

                // The bidirectional measurement and its AB side are always identified; the BA side
                // is identified only outside preview.
                this.olmIdentificationSvc.ApplyIdentification(repository.CustomIdConfigurationList[0], bidirMeasurement);
                this.olmIdentificationSvc.ApplyIdentification(repository.CustomIdConfigurationList[0], bidirMeasurement.MeasurementAB);
                if (!isForFileNamePreview)
                {
                    this.olmIdentificationSvc.ApplyIdentification(repository.CustomIdConfigurationList[0], bidirMeasurement.MeasurementBA);
                }

                // Each bidirectional measurement becomes its own in-memory file, so two results
                // give the two files that Initialize's two-file check accepts.
                OlmData olmData = new OlmData();
                olmData.Measures.Add(bidirMeasurement);
                newOlmDataFileList.Add(new OlmDataFile(olmData));
            }

            // Throws ArgumentException if the resulting files are not one or two with a
            // loopback-extract AB side.
            this.Initialize(newOlmDataFileList);
        }

        #endregion

        #region Nested public methods

        /// <summary>
        /// Changes the currently used olmData measurement by searching the olmdatameasurement referencing the specified olm data.
        /// </summary>
        /// <param name="olmDataMeasurementToSelect">The olm data to set as current.</param>
        public override void SelectOlmDataMeasurement(OlmDataMeasurement olmDataMeasurementToSelect)
        {
            // Anything other than the two links, including null, is ignored and the current
            // measurement stays as it was.
            if (olmDataMeasurementToSelect == this.BidirLink1 || olmDataMeasurementToSelect == this.BidirLink2)
            {
                this.CurrentOlmDataMeasurement = olmDataMeasurementToSelect;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

             // Handlers are detached only when disposing is true; the flag is still set and the
             // base disposed on the first call either way.
             if (disposing)
            {
                if (this.BidirLink1 != null)
                {
                    this.BidirLink1.SelectedElementChanged -= this.OlmLoopbackMeasurementTestSelectedElementChanged;
                    this.BidirLink1.FilenameChanged -= this.OlmLoopbackMeasurementTestFilenameChanged;
                }
                if (this.BidirLink2 != null)
                {
                    this.BidirLink2.SelectedElementChanged -= this.OlmLoopbackMeasurementTestSelectedElementChanged;
                    this.BidirLink2.FilenameChanged -= this.OlmLoopbackMeasurementTestFilenameChanged;
                }
            }

            this.disposed = true;

            base.Dispose(disposing);
        }

        protected override string GetNextFilename(OlmDataMeasurement olmDataMeasurement, bool useMeasureInfo)
        {
            // A measurement that is not saveable, such as a stale reference or a link without
            // data, is replaced by link 1; if IsNextFilename then reports false, link 1's stored
            // file name is returned unchanged.
            if (!this.SaveableOlmDataMeasurements.Contains(olmDataMeasurement))
            {
                // default to link 1 if unknown (can occur when you have changed the split parameters)
                olmDataMeasurement = this.BidirLink1;

                // return last name if no measurement available for selected link (can occur when you have changed the split parameters)
                if (!this.IsNextFilename(olmDataMeasurement))
                {
                    return olmDataMeasurement.Filename;
                }
            }

            // Null here only when link 1 itself is null and IsNextFilename allowed it; the result
            // is then just the extension.
            if (olmDataMeasurement == null)
            {
                return string.Empty + FileExtensionWithPoint;
            }

            string result = string.Empty;

            // With useMeasureInfo the file-name repository is queried for this test and
            // measurement, with the preview flag; otherwise the session repository is used.
            var repository = useMeasureInfo ? olmIdentificationSvc.GetRepository(new[] { ApplyMode.FileName }, this, olmDataMeasurement, this.isForFileNamePreview) : olmIdentificationSvc.GetRepository(new[] { ApplyMode.Session });
            // When the first configuration marks no custom ID for file-name generation, fixed link
            // names are used, for example the link 2 resource name followed by the bidirectional
            // extension.
            if (repository != null && repository.CustomIdConfigurationList != null && repository.CustomIdConfigurationList.Count > 0 && repository.CustomIdConfigurationList[0].AutoNamingCustomIDConfigurations.Where(c => c.IncludeInFileNameGeneration).Count() == 0)
            {
                if (olmDataMeasurement == this.BidirLink1)
                {
                    result = Resources.INVARIANT_LINK_1 + FileExtensionWithPoint;
                }
                else if (olmDataMeasurement == this.BidirLink2)
                {
                    result = Resources.INVARIANT_LINK_2 + FileExtensionWithPoint;
                }
            }
            
            // Otherwise the name comes from the identification service, using the repository's
            // first configuration.
            if (string.IsNullOrEmpty(result))
            {
                result = olmIdentificationSvc.GetNextFileName(repository.CustomIdConfigurationList[0]);
            }
            return result;
        }

        public static string[] GetFilenamePreviews()
        {
            List<string> result = new List<string>();
            // The current measurement's data is captured first because building the preview test
            // reinitializes the shared allowed-splitters service.
            OlmData currentMeasurement = Context.Get<IOlmMeasurementService>().CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData;
            // Both sides are separate clones of the first measure in the current test
            // configuration.
            OlmMeasurement olmMeasurementAB = Context.Get<IOlmTestConfigurationService>().CurrentConfiguration.OlmData.OlmMeasures[0].Clone() as OlmMeasurement;
            OlmMeasurement olmMeasurementBA = Context.Get<IOlmTestConfigurationService>().CurrentConfiguration.OlmData.OlmMeasures[0].Clone() as OlmMeasurement;
            // Zero, unlike NaN, passes the constructor's loop-length check.
            olmMeasurementAB.LoopLength = 0; // Emulating an unfinished measurement.
            olmMeasurementBA.LoopLength = 0; // Emulating an unfinished measurement.
            try
            {
                // Preview mode skips the completion checks and the split, so this test holds the
                // unsplit pair; the using block disposes it, which detaches its handlers.
                using (OlmBidirLoopbackMeasurementTest loopbackMeasurementHandler = new OlmBidirLoopbackMeasurementTest(olmMeasurementAB, olmMeasurementBA, true))
                {
                    foreach (var measurement in loopbackMeasurementHandler.SaveableOlmDataMeasurements)
                    {
                        // Each saveable link contributes one preview name, in link order.
                        result.Add(loopbackMeasurementHandler.GetFilename(measurement, true));
                    }
                }

                // restore olm allowed splitter initialization
                Context.Get<IOlmAllowedSplittersService>().Initialize(currentMeasurement);
            }
            catch (ArgumentException ae)
            {
                // With the loopback option off the result stays empty and any other
                // ArgumentException is rethrown; the splitter restore is skipped then, but the
                // constructor threw before touching that service.
                if (ae.Message != "OlmOptionLoopbackActivated")
                {
                    throw;
                }
            }

            return result.ToArray();
        }

        #endregion

        #region Nested private methods

        /// <summary>
        /// True only for exactly two files whose first bidirectional measure has a loopback-extract
        /// AB side; indexing [0] relies on Initialize having checked that every file has at least
        /// one.
        /// </summary>
        private bool IsMultiBidirLoopbackMeasure(List<OlmDataFile> newOlmDataFileList)
        {
            return newOlmDataFileList.Count == 2 ? newOlmDataFileList.Count(x => x.OlmData.OlmBidirectionalMeasures[0].MeasurementAB.LoopbackExtract) == newOlmDataFileList.Count : false;
        }

        private bool IsSingleBidirLoopbackMeasure(List<OlmDataFile> newOlmDataFileList)
        {
            // The same test for exactly one file.
            return newOlmDataFileList.Count == 1 ? newOlmDataFileList.All(x => x.OlmData.OlmBidirectionalMeasures[0].MeasurementAB.LoopbackExtract) : false;
        }

        private void OnSplitBidirectionalLoopbackError(EventArgs<string> e)
        {
            // Raised with this instance as sender; with no subscribers nothing happens.
            if (SplitBidirectionalLoopbackError != null)
            {
                SplitBidirectionalLoopbackError(this, e);
            }
        }

        /// <summary>
        /// Occurs when the selected element in a olmDataMeasurement is changed.
        /// </summary>
        /// <param name="sender">The object sending messages.</param>
        /// <param name="e">The event message.</param>
        private void OlmLoopbackMeasurementTestSelectedElementChanged(object sender, EventArgs e)
        {
            // Relays a selection change in either link as a change of the whole test.
            OnSelectedElementChanged();
        }

        /// <summary>
        /// Occurs when the displayed file is changed in a olmDataMeasurement.
        /// </summary>
        /// <param name="sender">The object sending messages.</param>
        /// <param name="e">The event message.</param>
        private void OlmLoopbackMeasurementTestFilenameChanged(object sender, EventArgs e)
        {
            OnFilenameChanged();
        }

        private void Initialize(List<OlmDataFile> newOlmDataFileList)
        {
            // The per-file count check runs before the two shape checks because both index the
            // first bidirectional measure; short-circuiting keeps that order.
            if (newOlmDataFileList == null || !newOlmDataFileList.All(x => x.OlmData.OlmBidirectionalMeasures.Count > 0) ||
                !(this.IsMultiBidirLoopbackMeasure(newOlmDataFileList) || this.IsSingleBidirLoopbackMeasure(newOlmDataFileList)))
            {
                throw new ArgumentException();
            }

            // Link 1 comes from the first entry, or from an empty file if that entry is null.
            OlmDataFile olmDataFile = newOlmDataFileList[0] ?? new OlmDataFile();
            this.BidirLink1 = new OlmDataMeasurement(olmDataFile.OlmData, OlmDataMeasurement.EditionPermission.All) { Icon = OlmDataMeasurement.IconName.LinkRepresentationLink1Bidir, Filename = olmDataFile.Filename };
            this.BidirLink1.SelectedElementChanged += this.OlmLoopbackMeasurementTestSelectedElementChanged;
            this.BidirLink1.FilenameChanged += this.OlmLoopbackMeasurementTestFilenameChanged;

            // With a single file, link 2 is built from an empty OlmDataFile, so both links always
            // exist after this point.
            olmDataFile = (newOlmDataFileList.Count > 1 ? newOlmDataFileList[1] : null) ?? new OlmDataFile();
            this.BidirLink2 = new OlmDataMeasurement(olmDataFile.OlmData, OlmDataMeasurement.EditionPermission.All) { Icon = OlmDataMeasurement.IconName.LinkRepresentationLink2Bidir, Filename = olmDataFile.Filename };
            this.BidirLink2.SelectedElementChanged += this.OlmLoopbackMeasurementTestSelectedElementChanged;
            this.BidirLink2.FilenameChanged += this.OlmLoopbackMeasurementTestFilenameChanged;

            // If one link has no data the other becomes current; only when both have data does
            // GetFirstFailedMeasurement decide.
            if (this.BidirLink1 != null && this.BidirLink1.OlmData == null)
            {
                this.CurrentOlmDataMeasurement = this.BidirLink2;
            }
            else
            {
                if (this.BidirLink2 != null && this.BidirLink2.OlmData == null)
                {
                    this.CurrentOlmDataMeasurement = this.BidirLink1;
                }
                else
                {
                    this.CurrentOlmDataMeasurement = this.GetFirstFailedMeasurement();
                }
            }
        }

        /// <summary>
        /// Returns link 2 only when link 2 fails and link 1 does not; in every other case,
        /// including both failing or neither failing, link 1 is returned.
        /// </summary>
        private OlmDataMeasurement GetFirstFailedMeasurement()
        {
            if (this.BidirLink2 != null && (this.BidirLink2.GlobalStatus) == PassFailStatus.Fail)
            {
                if (this.BidirLink1 != null && (this.BidirLink1.GlobalStatus) == PassFailStatus.Fail)
                {
                    return this.BidirLink1;
                }
                else
                {
                    return this.BidirLink2;
                }
            }
            return this.BidirLink1;
        }

        /// <summary>
        /// Generates bidirectional measurements without splitting the loopback.
        /// These measurements are used for file name previews and for storage of the loopback measurement when the split fails.
        /// </summary>
        /// <param name="olmMeasurementAB">The loopback measurement taken from side A.</param>
        /// <param name="olmMeasurementBA">The loopback measurement taken from side B.</param>
        /// <param name="bidirLoopbackMeasurements">The collection receiving the generated measurements.</param>
        private void GenerateFakeSplitMeasurements(OlmMeasurement olmMeasurementAB, OlmMeasurement olmMeasurementBA, OlmBidirectionalMeasurementCollection bidirLoopbackMeasurements)
        {
            var inst = Context.Get<IOlmIdentificationService>();
            // The collection is emptied first so it ends with exactly these two entries.
            bidirLoopbackMeasurements.Clear();
            // Both raw measurements are changed in place: custom IDs are cleared, they are marked
            // as loopback extracts so Initialize accepts the resulting files, and they get
            // opposite location directions.
            olmMeasurementAB.CustomIDList.Clear();
            olmMeasurementAB.LoopbackExtract = true;
            olmMeasurementAB.FiberInformation = new FiberInformation() { LocationsDirection = LocationsDirection.AToB };
           
            olmMeasurementBA.CustomIDList.Clear();
            olmMeasurementBA.LoopbackExtract = true;
            olmMeasurementBA.FiberInformation = new FiberInformation() { LocationsDirection = LocationsDirection.BToA };
            // The pair is added twice with the sides swapped, giving one bidirectional measurement
            // per link.
            bidirLoopbackMeasurements.Add(new OlmBidirectionalMeasurement(olmMeasurementAB, olmMeasurementBA));
            bidirLoopbackMeasurements.Add(new OlmBidirectionalMeasurement(olmMeasurementBA, olmMeasurementAB));
        }
        #endregion
    }
}
