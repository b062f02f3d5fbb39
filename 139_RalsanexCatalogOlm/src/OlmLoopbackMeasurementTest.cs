using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Optical;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Olm.Models.Identification;
using Ralsanex.Catalog.Olm.Models.Report;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Olm.SignalProcessing;

using Ralsanex.Kernos.Optical;

using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Represents an OLM loopback test.
    /// </summary>
    public sealed class OlmLoopbackMeasurementTest : OlmMeasurementTest
    {
        #region Variables

        /// <summary>
        /// The olm instrument service.
        /// </summary>
        private readonly IOlmInstrumentService olmInstrumentSvc;

        /// <summary>
        /// Whether the instance is used to generate file name previews only.
        /// </summary>
        private bool isForFileNamePreview;

        /// <summary>
        /// Whether the instance has been disposed.
        /// </summary>
        private bool disposed;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the original measurement.
        /// </summary>
        private OlmDataMeasurement OriginalMeasurement { get; set; }

        /// <summary>
        /// Gets or sets the first link measurement.
        /// </summary>
        private OlmDataMeasurement Link1 { get; set; }

        /// <summary>
        /// Gets or sets the second link measurement.
        /// </summary>
        private OlmDataMeasurement Link2 { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a <see cref="SplitLoopbackException"/> has to be raised.
        /// </summary>
        public static event EventHandler<EventArgs<string>> SplitLoopbackError;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmLoopbackMeasurementTest"/> class.
        /// </summary>
        public OlmLoopbackMeasurementTest()
        {
            olmInstrumentSvc = Context.Get<IOlmInstrumentService>();
            if (olmInstrumentSvc == null)
            {
                throw new ArgumentNullException("olmInstrumentSvc");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmLoopbackMeasurementTest"/> class.
        /// </summary>
        /// <param name="newOlmDataFileList">The <see cref="List{T}"/> of <see cref="OlmDataFile"/> to initialize the 
        /// <see cref="OlmLoopbackMeasurementTest"/>.</param>
        public OlmLoopbackMeasurementTest(List<OlmDataFile> newOlmDataFileList)
            : this()
        {
            Initialize(newOlmDataFileList);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmLoopbackMeasurementTest"/> class.
        /// </summary>
        /// <param name="originalOlmMeasurement">The <see cref="OlmMeasurement"/> used to initialize the
        /// <see cref="OlmLoopbackMeasurementTest"/>.</param>
        /// <param name="completed">Whether the measurement has to be declared as completed.</param>
        public OlmLoopbackMeasurementTest(OlmMeasurement originalOlmMeasurement, bool completed)
            : this(originalOlmMeasurement, completed, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmLoopbackMeasurementTest"/> class.
        /// </summary>
        /// <param name="originalOlmMeasurement">The <see cref="OlmMeasurement"/> used to initialize the
        /// <see cref="OlmLoopbackMeasurementTest"/>.</param>
        /// <param name="completed">Whether the measurement has to be declared as completed.</param>
        /// <param name="isForFileNamePreview">Whether the instance is used to generate file name previews only.</param>
        public OlmLoopbackMeasurementTest(OlmMeasurement originalOlmMeasurement, bool completed, bool isForFileNamePreview)
            : this()
        {
            // Preview and real use both need the loopback option; GetFilenamePreviews catches this
            // exact message to return an empty preview list when the option is off.
            if (!Context.Get<IOlmOptionService>().iLOOPActivated)
            {
                throw new ArgumentException("OlmOptionLoopbackActivated");
            }

            if (originalOlmMeasurement == null)
            {
                throw new ArgumentException("originalOlmMeasurement");
            }

            if (originalOlmMeasurement.LoopbackExtract)
            {
                throw new ArgumentException("originalOlmMeasurement.LoopbackExtract");
            }

            // A preview may be built from a configuration measure that was never acquired, so
            // completion is only enforced for real tests.
            if (!isForFileNamePreview && originalOlmMeasurement.CompletionStatus != CompletionStatus.Completed)
            {
                throw new ArgumentException("originalOlmMeasurement.CompletionStatus");
            }

            // Only completed tests are accepted; passing false always throws, whatever the
            // measurement holds.
            if (!completed)
            {
                throw new ArgumentException("completed");
            }

            // The loop length must be a number because the split analysis needs it; previews set
            // it to 0 so they pass this check.
            if (double.IsNaN(originalOlmMeasurement.LoopLength))
            {
                throw new ArgumentException("originalOlmMeasurement.LoopLength");
            }

            this.isForFileNamePreview = isForFileNamePreview;

            Exception splitLoopbackException = null;
            var loopbackMeasurements = new OlmMeasurementCollection();
            if (isForFileNamePreview)
            {
                GenerateFakeSplitMeasurements(originalOlmMeasurement, loopbackMeasurements);
            }
            else
            {
                try
                {
                    var analysisLoopback = new LoopbackLinkAnalysis(originalOlmMeasurement);
                    if (!analysisLoopback.IsAllowed())
                    {
                        // The analysis refused the split for these lengths; the exception carries
                        // both lengths so its message can be shown to the user.
                        throw new LoopbackAnalysisException(originalOlmMeasurement.LoopLength, originalOlmMeasurement.LinkLength);
                    }

                    loopbackMeasurements = analysisLoopback.SplitLoopbackMeasurement();
                }
                catch (LoopbackAnalysisException seLoopbackAnalysisException)
                {
                    // The collection is cleared before the two clones are added, so anything a
                    // partial split left in it is discarded.
                    GenerateFakeSplitMeasurements(originalOlmMeasurement, loopbackMeasurements);
                    splitLoopbackException = seLoopbackAnalysisException;
                }
            }

            // The list is always built in this order: the original measurement first, then each
            // extracted link, which is the three-file shape Initialize accepts as a multi-loopback
            // measure.
            var olmDataFileList = new List<OlmDataFile>();

            var olmData = new OlmData();
            olmData.Measures.Add(originalOlmMeasurement);
            olmDataFileList.Add(new OlmDataFile(olmData));

            // One online naming repository is shared by both links, so the identification counter
            // advances across them within a single test.
            AutoNamingRepository autoNamingRepository = olmIdentificationSvc.GetRepository(new[] { ApplyMode.Online });
            foreach (OlmMeasurement loopbackMeasurement in loopbackMeasurements)
            {
                olmData = new OlmData();
                olmData.Measures.Add(loopbackMeasurement);
                olmDataFileList.Add(new OlmDataFile(olmData));

                // Attention la modification de LocationsDirection est effectué pour que la génération
                // du nom de fichier fonctionne et le rétablissement de la valeur d'origine est nécessaire pour
                // que la sauvegarde du fichier (qui est faite en dehors de OlmLoopbackMeasurementTest) se passe bien.
                LocationsDirection locationsDirectionBackup =
                    loopbackMeasurement.FiberInformation.LocationsDirection;
                // The counter is incremented before naming the BA link, so the two links get
                // successive identifiers instead of the same one.
                if (locationsDirectionBackup == LocationsDirection.BToA)
                {
                    olmIdentificationSvc.Increment(autoNamingRepository.CustomIdConfigurationList[0]);
                }

                // Naming may change LocationsDirection on the measurement; the value saved above
                // is written back right after.
                olmIdentificationSvc.ApplyIdentification(
                    autoNamingRepository.CustomIdConfigurationList[0], loopbackMeasurement);

                loopbackMeasurement.FiberInformation.LocationsDirection = locationsDirectionBackup;
            }

            // InitializeFileList affecte la propriété Saveable or il faut qu'elle soit une fois
            // que le Formula Engine a ressorti ses résultats.
            Initialize(olmDataFileList);

            if (splitLoopbackException != null && !isForFileNamePreview)
            {
                OnSplitLoopbackError(new EventArgs<string>(splitLoopbackException.Message));

                // While a bidirectional sequence still has steps left, no merged file name is
                // passed; only when the steps are done, or no such sequence runs, does the
                // exception carry the merged name.
                var bidirLoopbackSequence = olmInstrumentSvc.AcquisitionSequence as BidirLoopbackAcquisitionSequence;
                throw new SplitLoopbackException(bidirLoopbackSequence != null && !bidirLoopbackSequence.StepsCompleted
                    ? null : GetMergedFilename(true));
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets the current <see cref="OlmDataMeasurement"/> selected.
        /// </summary>
        public override OlmDataMeasurement CurrentOlmDataMeasurement
        {
            get
            {
                return currentOlmDataMeasurement;
            }

            set
            {
                currentOlmDataMeasurement = value;

                // The allowed-splitters service is reinitialised from the newly selected data; a
                // selection whose OlmData is null is passed through as it is.
                Context.Get<IOlmAllowedSplittersService>().Initialize(currentOlmDataMeasurement.OlmData);

                OnCurrentOlmDataMeasurementChanged();
            }
        }

        /// <summary>
        /// Gets the list of created <see cref="OlmDataMeasurement"/>.
        /// </summary>
        public override List<OlmDataMeasurement> OlmDataMeasurementList
        {
            get
            {
                var olmDataMeasurementList = new List<OlmDataMeasurement>();

                // The list always keeps the order original, link 1, link 2, and leaves out only
                // the members that are null.
                if (OriginalMeasurement != null)
                {
                    olmDataMeasurementList.Add(OriginalMeasurement);
                }

                if (Link1 != null)
                {
                    olmDataMeasurementList.Add(Link1);
                }

                if (Link2 != null)
                {
                    olmDataMeasurementList.Add(Link2);
                }

                return olmDataMeasurementList;
            }
        }

        /// <summary>
        /// Gets the list of file of the <see cref="OlmMeasurementTest"/> to save.
        /// </summary>
        public override List<OlmDataMeasurement> SaveableOlmDataMeasurements
        {
            get
            {
                var olmDataMeasurementList = new List<OlmDataMeasurement>();

                // On retourne seulement les mesures de liens.
                if (Link1 != null && Link1.OlmData != null)
                {
                    olmDataMeasurementList.Add(Link1);
                }

                if (Link2 != null && Link2.OlmData != null)
                {
                    olmDataMeasurementList.Add(Link2);
                }

                return olmDataMeasurementList;
            }
        }

        /// <summary>
        /// Selects the specified <see cref="OlmDataMeasurement"/>.
        /// </summary>
        /// <param name="olmDataMeasurementToSelect">The <see cref="OlmDataMeasurement"/> to select.</param>
        public override void SelectOlmDataMeasurement(OlmDataMeasurement olmDataMeasurementToSelect)
        {
            // Any measurement not owned by this test is ignored silently, and the current
            // selection stays as it was.
            if (olmDataMeasurementToSelect == OriginalMeasurement
                    || olmDataMeasurementToSelect == Link1 || olmDataMeasurementToSelect == Link2)
            {
                CurrentOlmDataMeasurement = olmDataMeasurementToSelect;
            }
        }

        /// <summary>
        /// Indicates whether the next filename will be generated from the specified <see cref="OlmDataMeasurement"/>.
        /// </summary>
        /// <param name="olmDataMeasurement">The <see cref="OlmDataMeasurement"/> from which to determine whether the 
        /// filename will be generated.</param>
        /// <returns>true if the next filename will be generated from the specified <see cref="OlmDataMeasurement"/>;
        /// otherwise, false.</returns>
        public override bool IsNextFilename(OlmDataMeasurement olmDataMeasurement)
        {
            bool nextFilename = base.IsNextFilename(olmDataMeasurement);

            // Si on est dans le cas du ILOOP et qu'on a la mesure originale sélectionné et
            // qu'il y a déjà un filename de définit sur la mesure de lien 1, alors on s'assure que nous ne pouvons jamais
            // enregistrer ce nouveau filename peu importe s'il ne respectait pas les règles de nommages. Le cas se produit en
            // ILOOP, car le processus d'analyse découpe automatiquement le fichier d'origine en deux liens et que
            // ce nouveau fichier (qui sera sauvergardé de façon séparé) doit avoir le même nom que les liens crées.
            if (nextFilename && olmDataMeasurement == OriginalMeasurement && !string.IsNullOrEmpty(Link1.Filename))
            {
                nextFilename = false;
            }

            return nextFilename;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Releases the unmanaged resources and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Dispose can be called more than once; handlers are detached only on the first call.
            if (disposed)
            {
                return;
            }

            // The same two handlers were attached to all three measurements in Initialize, so each
            // is detached from each one here.
            if (disposing)
            {
                if (OriginalMeasurement != null)
                {
                    OriginalMeasurement.SelectedElementChanged -= OlmLoopbackMeasurementTestSelectedElementChanged;
                    OriginalMeasurement.FilenameChanged -= OlmLoopbackMeasurementTestFilenameChanged;
                }

                if (Link1 != null)
                {
                    Link1.SelectedElementChanged -= OlmLoopbackMeasurementTestSelectedElementChanged;
                    Link1.FilenameChanged -= OlmLoopbackMeasurementTestFilenameChanged;
                }

                if (Link2 != null)
                {
                    Link2.SelectedElementChanged -= OlmLoopbackMeasurementTestSelectedElementChanged;
                    Link2.FilenameChanged -= OlmLoopbackMeasurementTestFilenameChanged;
                }
            }

            this.disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the next filename for the specified <see cref="OlmDataMeasurement"/>.
        /// </summary>
        /// <param name="olmDataMeasurement">The <see cref="OlmDataMeasurement"/> for which the next filename has to
        /// be generated.</param>
        /// <param name="useMeasureInfo">Whether measure information has to be use for file naming.</param>
        /// <returns>The next measurement filename.</returns>
        protected override string GetNextFilename(OlmDataMeasurement olmDataMeasurement, bool useMeasureInfo)
        {
            var bidirLoopbackSequence = olmInstrumentSvc.AcquisitionSequence as IBidirLoopbackAcquisitionSequence;
            // Splitting means a bidirectional loopback sequence is running and still has steps
            // left; naming then uses fixed link labels instead of the naming repository.
            bool isSplitting = bidirLoopbackSequence != null && !((AcquisitionSequence)bidirLoopbackSequence).StepsCompleted;

            List<OlmDataMeasurement> savableOlmDataMeasurements = SaveableOlmDataMeasurements;
            // Outside of a split the original is never saved, so it gets the no-value symbol in
            // place of a file name.
            if (olmDataMeasurement == OriginalMeasurement && !isSplitting)
            {
                // Même si la mesure originale est bonne pour l'enregistrement, on ne la sauvegardera jamais dans un iLOOP.
                return Resources.INVARIANT_SYMBOL_NO_VALUE;
            }
            
            // A measurement that cannot be saved is named as Link1; if Link1 is not up for a new
            // name, its current file name is returned as it is.
            if (!savableOlmDataMeasurements.Contains(olmDataMeasurement) && !isSplitting)
            {
                olmDataMeasurement = Link1;

                if (!IsNextFilename(olmDataMeasurement))
                {
                    return olmDataMeasurement.Filename;
                }
            }

            // The result here is only the extension with its dot.
            if (olmDataMeasurement == null)
            {
                return string.Empty + FileExtensionWithPoint;
            }

            AutoNamingRepository autoNamingRepository;
            if (useMeasureInfo)
            {
                // Measure info brings this test and the measurement into the repository lookup, so
                // the generated name can depend on the measurement's own fields.
                autoNamingRepository =
                    olmIdentificationSvc.GetRepository(new[] { ApplyMode.Downloaded }, this, olmDataMeasurement, isForFileNamePreview);
            }
            else
            {
                autoNamingRepository = olmIdentificationSvc.GetRepository(new[] { ApplyMode.Online });
            }

            string result = string.Empty;
            if (isSplitting)
            {
                int stepNumber = bidirLoopbackSequence.GetStepNumber(this);
                // A step number of 0 or less gives no fixed label, so the name falls through to
                // the repository below.
                if (stepNumber > 0)
                {
                    bool isAcquiredFirst = bidirLoopbackSequence.IsAcquiredFirst(this);
                    if (olmDataMeasurement == OriginalMeasurement)
                    {
                        // For the first step acquired first, the labels are link 1 AB and link 2
                        // BA; in every other case the two link numbers swap. For example, step 2
                        // gives "link 2 AB + link 1 BA" for the original.
                        if (stepNumber == 1 && isAcquiredFirst)
                        {
                            result = Resources.INVARIANT_LINK_1 + " " + Resources.INVARIANT_AB + " + "
                                     + Resources.INVARIANT_LINK_2 + " " + Resources.INVARIANT_BA + FileExtensionWithPoint;
                        }
                        else
                        {
                            result = Resources.INVARIANT_LINK_2 + " " + Resources.INVARIANT_AB + " + "
                                     + Resources.INVARIANT_LINK_1 + " " + Resources.INVARIANT_BA + FileExtensionWithPoint;
                        }
                    }
                    else if (olmDataMeasurement == Link1)
                    {
                        if (stepNumber == 1 && isAcquiredFirst)
                        {
                            result = Resources.INVARIANT_LINK_1 + " " + Resources.INVARIANT_AB + FileExtensionWithPoint;
                        }
                        else
                        {
                            result = Resources.INVARIANT_LINK_2 + " " + Resources.INVARIANT_AB + FileExtensionWithPoint;
                        }
                    }
                    else if (olmDataMeasurement == Link2)
                    {
                        if (stepNumber == 1 && isAcquiredFirst)
                        {
                            result = Resources.INVARIANT_LINK_2 + " " + Resources.INVARIANT_BA + FileExtensionWithPoint;
                        }
                        else
                        {
                            result = Resources.INVARIANT_LINK_1 + " " + Resources.INVARIANT_BA + FileExtensionWithPoint;
                        }
                    }
                }
            }
            else if (autoNamingRepository != null && autoNamingRepository.CustomIdConfigurationList != null &&
                autoNamingRepository.CustomIdConfigurationList.Count > 0)
            {
                // Fixed link labels are used only when no custom ID field takes part in file name
                // generation; with at least one such field, the repository builds the name.
                int includedInFileNameGenerationCount =
                    (from c in autoNamingRepository.CustomIdConfigurationList[0].AutoNamingCustomIDConfigurations
                     where c.IncludeInFileNameGeneration
                     select c).Count();
                if (includedInFileNameGenerationCount == 0)
                {
                    if (olmDataMeasurement == Link1)
                    {
                        result = Resources.INVARIANT_LINK_1 + FileExtensionWithPoint;
                    }
                    else if (olmDataMeasurement == Link2)
                    {
                        result = Resources.INVARIANT_LINK_2 + FileExtensionWithPoint;
                    }
                }
            }

            // This fallback indexes the repository's first configuration; it expects a repository
            // with at least one configuration whenever no fixed label applied.
            if (string.IsNullOrEmpty(result))
            {
                result = olmIdentificationSvc.GetNextFileName(autoNamingRepository.CustomIdConfigurationList[0]);
            }

            return result;
        }

        #endregion

        #region Static public methods

        /// <summary>
        /// Gets the filename previews.
        /// </summary>
        /// <returns>The list of filename previews for the loopback file name pattern.</returns>
        public static string[] GetFilenamePreviews()
        {
            var result = new List<string>();
            // A clone of the first configured measure is used so the preview never changes the
            // current configuration.
            var loopbackMeasure = ((OlmMeasurement)Context.Get<IOlmTestConfigurationService>().CurrentConfiguration.OlmData.OlmMeasures[0]).
                Clone() as OlmMeasurement;
            // A loop length of 0 clears the NaN check in the constructor; the preview skips the
            // analysis, so the value is never used to split.
            loopbackMeasure.LoopLength = 0;
            try
            {
                // Attention, c'est une instance temporaire! On ne peut pas utiliser cette instance pour manipuler les fichiers dans Save!
                using (var fakeOlmLoopbackMeasurementTest = new OlmLoopbackMeasurementTest(loopbackMeasure, true, true))
                {
                    foreach (OlmDataMeasurement saveableOlmDataMeasurement in
                        fakeOlmLoopbackMeasurementTest.SaveableOlmDataMeasurements)
                    {
                        result.Add(fakeOlmLoopbackMeasurementTest.GetFilename(saveableOlmDataMeasurement, true));
                    }
                }
            }
            catch (ArgumentException exception)
            {
                // Only a disabled loopback option is swallowed, which gives an empty array; any
                // other argument error still propagates.
                if (exception.Message != "OlmOptionLoopbackActivated")
                {
                    throw;
                }
            }

            return result.ToArray();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initializes the <see cref="OlmLoopbackMeasurementTest"/>.
        /// </summary>
        /// <param name="newOlmDataFileList">The <see cref="List{T}"/> of <see cref="OlmDataFile"/> to initialize the <see cref="OlmLoopbackMeasurementTest"/>.</param>
        private void Initialize(List<OlmDataFile> newOlmDataFileList)
        {
            // The input must be either three files with exactly two extracts or one single extract
            // file, and each file must hold at least one measure; anything else throws.
            if (newOlmDataFileList == null || !newOlmDataFileList.All(x => x.OlmData.OlmMeasures.Count > 0) ||
                (!IsMultiLoopbackMeasure(newOlmDataFileList) && !IsSingleLoopbackMeasure(newOlmDataFileList)))
            {
                throw new ArgumentException();
            }

            // Comme la séquence d'acquisition bi direction a un état commun.
            bool isSplitting = false;
            int bidirLoopbackStepNumber = 0;

            var bidirLoopbackSequence = olmInstrumentSvc.AcquisitionSequence as IBidirLoopbackAcquisitionSequence;
            if (bidirLoopbackSequence != null)
            {
                isSplitting = !olmInstrumentSvc.AcquisitionSequence.StepsCompleted;
                bidirLoopbackStepNumber = bidirLoopbackSequence.CurrentBidirLoopbackStepNumber;
            }

            // When no match is found, an empty OlmDataFile is used, so single-extract input gives
            // members whose OlmData may be null; the selection logic at the end relies on this.
            OlmDataFile olmDataFile = newOlmDataFileList.FirstOrDefault(x => !x.OlmData.OlmMeasures[0].LoopbackExtract)
                                   ?? new OlmDataFile();
            OriginalMeasurement =
                new OlmDataMeasurement(olmDataFile.OlmData, OlmDataMeasurement.EditionPermission.None)
                {
                    Icon = bidirLoopbackStepNumber == 2
                        ? OlmDataMeasurement.IconName.LoopbackLink2ABLink1BA
                        : OlmDataMeasurement.IconName.LoopbackLink1ABLink2BA,
                    GlobalStatus = PassFailStatus.Unknown,
                    Filename = olmDataFile.Filename
                };
            OriginalMeasurement.SelectedElementChanged += OlmLoopbackMeasurementTestSelectedElementChanged;
            OriginalMeasurement.FilenameChanged += OlmLoopbackMeasurementTestFilenameChanged;

            // Link1 is always the AB extract and Link2 always the BA extract; at step 2 only their
            // icons swap.
            olmDataFile = newOlmDataFileList.FirstOrDefault(x => x.OlmData.OlmMeasures[0].LoopbackExtract &&
                x.OlmData.OlmMeasures[0].FiberInformation.LocationsDirection == LocationsDirection.AToB)
                    ?? new OlmDataFile();
            // While splitting, the links cannot be edited.
            Link1 = new OlmDataMeasurement(olmDataFile.OlmData,
                                              isSplitting ? OlmDataMeasurement.EditionPermission.None : OlmDataMeasurement.EditionPermission.All)
            {
                Icon = bidirLoopbackStepNumber == 2 ? OlmDataMeasurement.IconName.Link2AB : OlmDataMeasurement.IconName.Link1AB,
                Filename = olmDataFile.Filename
            };

            Link1.SelectedElementChanged += OlmLoopbackMeasurementTestSelectedElementChanged;
            Link1.FilenameChanged += OlmLoopbackMeasurementTestFilenameChanged;

            olmDataFile = newOlmDataFileList.FirstOrDefault(x => x.OlmData.OlmMeasures[0].LoopbackExtract &&
                x.OlmData.OlmMeasures[0].FiberInformation.LocationsDirection == LocationsDirection.BToA)
                ?? new OlmDataFile();
            Link2 = new OlmDataMeasurement(olmDataFile.OlmData,
                                              isSplitting ? OlmDataMeasurement.EditionPermission.None : OlmDataMeasurement.EditionPermission.All)
            {
                Icon = bidirLoopbackStepNumber == 2 ? OlmDataMeasurement.IconName.Link1BA : OlmDataMeasurement.IconName.Link2BA,
                Filename = olmDataFile.Filename
            };

            Link2.SelectedElementChanged += OlmLoopbackMeasurementTestSelectedElementChanged;
            Link2.FilenameChanged += OlmLoopbackMeasurementTestFilenameChanged;

            // Si le résultat de tirage de la bobine a été interrompu dans la séquence bi-direction, c'est 
            // un fichier de lien qui doit être sélectionné et non le fichier d'origine.
            if (Link1 != null && Link1.OlmData == null)
            {
                CurrentOlmDataMeasurement = Link2;
            }
            else if (Link2 != null && Link2.OlmData == null)
            {
                CurrentOlmDataMeasurement = Link1;
            }
            else
            {
                // With both links present, the failed one is preferred; Link1 wins a tie and is
                // also the default when neither failed.
                CurrentOlmDataMeasurement = GetFirstFailedMeasurement();
            }
        }

        /// <summary>
        /// Determines whether the specified list of <see cref="OlmDataFile"/> contains a multi-loopback measurement.
        /// </summary>
        /// <param name="newOlmDataFileList">The list of <see cref="OlmDataFile"/> in which to find a multi-loopback measurement.</param>
        /// <returns><c>true</c> if the specified list of <see cref="OlmDataFile"/> contains a multi-loopback measurement; otherwise, <c>false</c>.</returns>
        private bool IsMultiLoopbackMeasure(List<OlmDataFile> newOlmDataFileList)
        {
            // A multi-loopback input is exactly the original plus two extracts; three extracts or
            // a single extract do not qualify.
            if (newOlmDataFileList.Count == 3)
            {
                return newOlmDataFileList.Count(x => x.OlmData.OlmMeasures[0].LoopbackExtract) == 2;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified list of <see cref="OlmDataFile"/> contains a single-loopback measurement.
        /// </summary>
        /// <param name="newOlmDataFileList">The list of <see cref="OlmDataFile"/> in which to find a single-loopback measurement.</param>
        /// <returns><c>true</c> if the specified list of <see cref="OlmDataFile"/> contains a single-loopback measurement; otherwise, <c>false</c>.</returns>
        private bool IsSingleLoopbackMeasure(List<OlmDataFile> newOlmDataFileList)
        {
            if (newOlmDataFileList.Count == 1)
            {
                return newOlmDataFileList.All(x => x.OlmData.OlmMeasures[0].LoopbackExtract);
            }

            return false;
        }

        /// <summary>
        /// Raises the <see cref="OlmLoopbackMeasurementTest.SplitLoopbackError"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs{T}"/> that contains the event data.</param>
        private void OnSplitLoopbackError(EventArgs<string> e)
        {
            // The event is static, so one subscriber receives split errors from every instance;
            // the null check avoids calling an event that has no handlers.
            if (SplitLoopbackError != null)
            {
                SplitLoopbackError(this, e);
            }
        }

        /// <summary>
        /// Raised when the SelectedElement property of the OlmDataMeasurement changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OlmLoopbackMeasurementTestSelectedElementChanged(object sender, EventArgs e)
        {
            OnSelectedElementChanged();
        }

        /// <summary>
        /// Raised when the Filename property of the OlmDataMeasurement changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OlmLoopbackMeasurementTestFilenameChanged(object sender, EventArgs e)
        {
            OnFilenameChanged();
        }

        /// <summary>
        /// Gets the first failed measurement.
        /// </summary>
        /// <returns>The first failed measurement.</returns>
        private OlmDataMeasurement GetFirstFailedMeasurement()
        {
            // Si Link2 a échoué.
            if (Link2 != null && Link2.GlobalStatus == PassFailStatus.Fail)
            {
                // Et que Link1 a échoué.
                if (Link1 != null && Link1.GlobalStatus == PassFailStatus.Fail)
                {
                    // Link1 est sélectionnée.
                    return Link1;
                }

                // Link2 est sélectionnée.
                return Link2;
            }

            // Link1 est sélectionnée.
            return Link1;
        }

        /// <summary>
        /// Generates a list of fake split <see cref="OlmMeasurement"/> based on the specified one.
        /// </summary>
        /// <param name="originalOlmMeasurement">The <see cref="OlmMeasurement"/> from which the list of fake split
        /// <see cref="OlmMeasurement"/> has to be generated.</param>
        /// <param name="loopbackMeasurements">The <see cref="OlmMeasurementCollection"/> that contain the list of fake
        /// split <see cref="OlmMeasurement"/> generated.</param>
        private void GenerateFakeSplitMeasurements(OlmMeasurement originalOlmMeasurement, OlmMeasurementCollection loopbackMeasurements)
        {
            // The AB direction is set only when FiberInformation is missing, so a clone that
            // already has one keeps its own direction for this first link.
            Context.Get<IOlmIdentificationService>();
            loopbackMeasurements.Clear();
            loopbackMeasurements.Add(originalOlmMeasurement.Clone() as OlmMeasurement);
            loopbackMeasurements[0].LoopbackExtract = true;
            if (loopbackMeasurements[0].FiberInformation == null)
            {
                loopbackMeasurements[0].FiberInformation = new FiberInformation { LocationsDirection = LocationsDirection.AToB };
            }

            loopbackMeasurements.Add(originalOlmMeasurement.Clone() as OlmMeasurement);
            loopbackMeasurements[1].LoopbackExtract = true;
            if (loopbackMeasurements[1].FiberInformation == null)
            {
                loopbackMeasurements[1].FiberInformation = new FiberInformation();
            }

            // The second clone is always forced to BA, so the pair always contains a BA link;
            // whether it also holds an AB link depends on the original's direction.
            loopbackMeasurements[1].FiberInformation.LocationsDirection = LocationsDirection.BToA;
        }

        #endregion
    }
}
