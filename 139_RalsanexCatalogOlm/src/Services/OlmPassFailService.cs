namespace Ralsanex.Catalog.Olm.Services
{
    using System.Linq;
    using Ralsanex.Catalog.Olm.Models;
    using Ralsanex.Catalog.Optical;
    using Ralsanex.Catalog.Optical.Model.TestConfiguration;
    using Ralsanex.Kernos.Optical;
    using Context = Ralsanex.Catalog.Context;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Keeps one LinkStatusInformation per saveable measurement of the current test, rebuilt
    /// whenever the measurement, acquisition or identification changes.
    /// </summary>
    public class OlmPassFailService : Interfaces.IOlmPassFailService
    {
        private readonly IOlmPreferencesService preferencesService;
        private readonly IOlmMeasurementService measurementService;
        private readonly IOlmInstrumentService instrumentService;
        private readonly List<LinkStatusInformation> linkStatusInformations;
        private const int FIRST_MEASUREMENT_INDEX = 0;
        private const int SECOND_MEASUREMENT_INDEX = 1;

        /// <summary>
        /// Raised when the status of one of the link has been updated.
        /// </summary>
        public event EventHandler LinkStatusInformationUpdated;

        public OlmPassFailService()
        {
            this.preferencesService = Context.Get<IOlmPreferencesService>();
            this.measurementService = Context.Get<IOlmMeasurementService>();
            this.instrumentService = Context.Get<IOlmInstrumentService>();
            var identificationService = Context.Get<IOlmIdentificationService>();
            this.linkStatusInformations = new List<LinkStatusInformation>();

            // Each dependency comes from the IoC context and may be null; missing services simply
            // mean those events are not followed.
            if (this.measurementService != null)
            {
                this.measurementService.ElementModified += this.PassFailStateUpdated;
                this.measurementService.MeasurementUpdated += this.PassFailStateUpdated;
                this.measurementService.NewOlmData += this.PassFailStateUpdated;
                this.measurementService.MeasurementUpdating += this.PassFailStateUpdated;
            }

            if (this.instrumentService != null)
            {
                this.instrumentService.AcquisitionSequenceStepStarted += this.instrumentService_AcquisitionSequenceStepStarted;
                this.instrumentService.AcquisitionSequenceStepCompleted += this.instrumentService_AcquisitionSequenceStepCompleted;
            }

            if (identificationService != null)
            {
                identificationService.IdentificationChanged += this.IdentificationService_IdentificationChanged;
            }

            // Builds the initial list so callers see a state right after construction.
            this.UpdateState(false);
        }

        #region Event Handler

        public void RefreshLinkStatusInformation(bool refreshFromRemote)
        {
            this.UpdateState(refreshFromRemote);
        }

        /// <summary>
        /// Returns the live list, which is cleared and refilled on every update, so callers should
        /// not keep it across updates.
        /// </summary>
        public List<LinkStatusInformation> GetLinkStatusInformations()
        {
            return linkStatusInformations;
        }

        public LinkStatusInformation GetFirstLinkStatusInformation()
        {
            return linkStatusInformations.FirstOrDefault();
        }

        private void PassFailStateUpdated(object sender, EventArgs e)
        {
            this.UpdateState(false);
        }

        private void IdentificationService_IdentificationChanged(object sender, IdentificitionChangedEventArgs e)
        {
            // Only identification changes applied by load or by the user refresh the link names.
            if (e.ApplyMode == ApplyMode.Load || e.ApplyMode == ApplyMode.User)
            {
                this.UpdateState(false);
            }
        }

        private void instrumentService_AcquisitionSequenceStepCompleted(object sender, AcqCompletedEventArgs e)
        {
            this.UpdateState(false);
        }

        private void instrumentService_AcquisitionSequenceStepStarted(object sender, SequenceStepStartedEventArgs e)
        {
            // Clearing and notifying before the update makes listeners drop the old statuses even
            // if the new step has no valid measurement yet.
            this.linkStatusInformations.Clear();
            this.OnLinkStatusInformationUpdated();
            this.UpdateState(false);
        }
        #endregion Event Handler

        /// <summary>
        /// Update the current state.
        /// Only update the link name and the status.
        /// </summary>
        private void UpdateState(bool refreshFromRemote)
        {
            // With no valid measurement the previous list is kept, unless a remote refresh asks
            // for it to be emptied.
            if (!ContainAtleastOneMeasurement())
            {
                if (refreshFromRemote)
                {
                    this.linkStatusInformations.Clear();
                    this.OnLinkStatusInformationUpdated();
                }

                return;
            }

            this.linkStatusInformations.Clear();
            // Two or more saveable measurements get named per direction; a single one gets an
            // unnamed entry at index 0.
            if (GetNumberOfSaveableMeasurement() > 1)
            {
                UpdateAllLinkNameAndStatus();
            }
            else
            {
                UpdateSingleLinkStatus();
            }

            this.OnLinkStatusInformationUpdated();
        }

        private void OnLinkStatusInformationUpdated()
        {
            if (this.LinkStatusInformationUpdated != null)
            {
                this.LinkStatusInformationUpdated(this, null);
            }
        }

        private void UpdateSingleLinkStatus()
        {
            var olmDataMeasurement = GetSaveableMeasurement(FIRST_MEASUREMENT_INDEX);
            PassFailStatus linkStatus = olmDataMeasurement.GlobalStatus;
            // For an MPO sequence the overall status of the measurement service replaces the
            // status of the first measurement.
            if (instrumentService != null && instrumentService.AcquisitionSequence is MpoAcquisitionSequence)
            {
                linkStatus = measurementService.GlobalStatus;
            }
            else
            {
                linkStatus = olmDataMeasurement.GlobalStatus;
            }

            this.linkStatusInformations.Add(new LinkStatusInformation(string.Empty, linkStatus, FIRST_MEASUREMENT_INDEX));
        }

        /// <summary>
        /// Update the both link's name and status
        /// </summary>
        private void UpdateAllLinkNameAndStatus()
        {
            // Computed once so both links use the same inversion and the same identifier name.
            var isDirectionInverted = this.IsDirectionInverted();
            var highestLevelCustomIdName = this.GetHighestCustomIDLevel();

            this.UpdateLinkNameAndStatus(FIRST_MEASUREMENT_INDEX, isDirectionInverted, highestLevelCustomIdName);
            this.UpdateLinkNameAndStatus(SECOND_MEASUREMENT_INDEX, isDirectionInverted, highestLevelCustomIdName);
        }

        /// <summary>
        /// If the current measurement is a directional, and we are at step number two or we are waiting for the link B,
        /// So we are currently measuring direction B. Invert the name.
        /// </summary>
        private bool IsDirectionInverted()
        {
            var acqSeq = instrumentService != null ? instrumentService.AcquisitionSequence : null;
            var bidirAcqSeq = acqSeq as IBidirLoopbackAcquisitionSequence;
            if (bidirAcqSeq == null)
            {
                return false;
            }

            // Link B is being measured when the sequence is still running and the current test is
            // past step 1; the names swap only if that test was also acquired first.
            bool isMeasuringLinkB = (!acqSeq.StepsCompleted && bidirAcqSeq.GetStepNumber(measurementService.CurrentOlmMeasurementTest) > 1);
            var isAcquiredFirst = bidirAcqSeq.IsAcquiredFirst(measurementService.CurrentOlmMeasurementTest);

            return isMeasuringLinkB && isAcquiredFirst;
        }

        /// <summary>
        /// Update the link name and status.
        /// </summary>
        /// <param name="measurementIndex">SOR A or B</param>
        /// <param name="isDirectionInverted">If the name should be inverted (A->B or B->A)</param>
        /// <param name="highestLevelCustomIdName">Name of the highest level custom id. Used for the link name</param>
        private void UpdateLinkNameAndStatus(int measurementIndex, bool isDirectionInverted, string highestLevelCustomIdName)
        {
            var linkName = this.GetLinkName(measurementIndex, isDirectionInverted, highestLevelCustomIdName);
            var linkStatus = this.GetLinkStatus(measurementIndex);
            this.linkStatusInformations.Add(new LinkStatusInformation(linkName, linkStatus, measurementIndex));
        }

        /// <summary>
        /// Get the name of a link. Will return the default link name or if files are enabled it can return the identifier value
        /// </summary>
        /// <param name="measurementIndex">SOR A or B</param>
        /// <param name="isDirectionInverted">If the name should be inverted (A->B or B->A)</param>
        /// <param name="highestLevelCustomIdName">Name of the highest level custom id. Used for the link name</param>
        /// <returns>The link name</returns>
        private string GetLinkName(int measurementIndex, bool isDirectionInverted, string highestLevelCustomIdName)
        {
            var enableFile = this.preferencesService.Preferences.EnableFile;
            var identifierValue = this.GetIdentifierValue(measurementIndex, highestLevelCustomIdName);

            string linkName;
            if (this.measurementService.CurrentOlmMeasurementTest is OlmBidirLoopbackMeasurementTest)
            {
                // For a bidir loopback test a filled identifier replaces the L1/L2 name entirely,
                // with no direction suffix.
                linkName = (enableFile && !string.IsNullOrEmpty(identifierValue)) ? identifierValue : this.GetBidirLinkName(measurementIndex);
            }
            else
            {
                if (enableFile && !string.IsNullOrEmpty(identifierValue))
                {
                    // Example: an identifier value of "F12" on the second measurement gives "F12 "
                    // followed by the BA direction text.
                    linkName = string.Format("{0} {1}", identifierValue, this.GetLinkDirection(measurementIndex));
                }
                else
                {
                    linkName = this.GetDefaultLinkName(isDirectionInverted, measurementIndex);
                }
            }

            return linkName;
        }

        /// <summary>
        /// Retrieve the Bidir name.
        /// </summary>
        /// <param name="measurementIndex"> Measurement index, L1 or L2</param>
        /// <returns>L1 or L2</returns>
        private string GetBidirLinkName(int measurementIndex)
        {
            string linkName = string.Empty;

            // Only indexes 0 and 1 have names; any other index yields an empty string.
            if (measurementIndex == 0)
            {
                linkName = Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_L1_BIDIR;
            }
            else if (measurementIndex == 1)
            {
                linkName = Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_L2_BIDIR;
            }

            return linkName;
        }

        /// <summary>
        /// Retrieve the link direction: AB or BA
        /// </summary>
        /// <param name="measurementIndex">SOR A or B</param>
        /// <returns>AB or BA</returns>
        private string GetLinkDirection(int measurementIndex)
        {
            string linkName = string.Empty;

            if (measurementIndex == 0)
            {
                linkName = Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_AB;
            }
            else if (measurementIndex == 1)
            {
                linkName = Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_BA;
            }

            return linkName;
        }

        /// <summary>
        /// Retrive the link name from the sorIndex, if the direction is inverted, we invert the name
        /// </summary>
        /// <param name="isDirectionInverted">If the name should be inverted (A->B or B->A)</param>
        /// <param name="measurementIndex">SOR A or B</param>
        /// <returns>The AB link name for the first measurement and the BA link name for the second</returns>
        private string GetDefaultLinkName(bool isDirectionInverted, int measurementIndex)
        {
            string linkName = string.Empty;

            if (measurementIndex == 0)
            {
                // When inverted, index 0 takes the L2 name and index 1 the L1 name, while the AB
                // and BA parts stay tied to the index.
                linkName = isDirectionInverted ? Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_L2_AB : Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_L1_AB;
            }
            else if (measurementIndex == 1)
            {
                linkName = isDirectionInverted ? Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_L1_BA : Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_L2_BA;
            }

            return linkName;
        }

        /// <summary>
        /// Retrieve the global pass fail status for the specified measurement index
        /// </summary>
        /// <param name="measureIndex">The measurement index, 0 or 1</param>
        private PassFailStatus GetLinkStatus(int measureIndex)
        {
            var saveableMeasurement = this.measurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements;
            // The index must be within the saveable list; the caller only uses 0 and 1 when the
            // count is greater than 1.
            return saveableMeasurement[measureIndex].GlobalStatus;
        }

        /// <summary>
        /// Get the number of saveable measurement. 
        /// Will return 1 for an encapsulated test, 2 for a bidir or directional.
        /// </summary>
        private int GetNumberOfSaveableMeasurement()
        {
            return this.measurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements.Count;
        }

        /// <summary>
        /// Retrieve an identifier value for the specified SOR and identifier name.
        /// </summary>
        /// <param name="measurementIndex">SOR A or B</param>
        /// <param name="customIdName">The custom id name. Look in the measure.customIDConfigurationList. Default setting contain: Job, Fiber, Cord</param>
        /// <returns>Identifier value for the specified name</returns>
        private string GetIdentifierValue(int measurementIndex, string customIdName)
        {
            var olmDataMeasurement = this.GetSaveableMeasurement(measurementIndex);
            var value = string.Empty;
            var measure = olmDataMeasurement.FirstMeasure;
            // If several configured identifiers match the name, the last matching one in
            // configuration order wins; an empty name never matches a filled identifier here.
            foreach(var customIDConfiguration in measure.CustomIDConfigurationList)
            {
                var customID = measure.CustomIDList.FirstOrDefault(c => c.Name == customIDConfiguration.Name);
                if (customID != null && !string.IsNullOrEmpty(customID.Value) && string.CompareOrdinal(customID.Name, customIdName) == 0)
                {
                    value = customID.Value;
                }
            }

            return value;
        }

        /// <summary>
        /// Retrive the highest level custom Id which have a non empty value.
        /// </summary>
        /// <returns>The highest level custom Id name</returns>
        private string GetHighestCustomIDLevel()
        {
            var olmDataMeasurement = this.GetSaveableMeasurement(FIRST_MEASUREMENT_INDEX);
            int highestLevel = 0;
            string customIDName = string.Empty;

            // Loop all identifiers configuration
            foreach (var customIDConfiguration in olmDataMeasurement.CustomIDConfigurationList)
            {
                var customID = olmDataMeasurement.CustomIDList.FirstOrDefault(c => c.Name == customIDConfiguration.Name);
                // Only auto-increment identifiers with a value count, and the level must be
                // strictly higher, so on a tie the first one found is kept. Levels of 0 or below
                // are never chosen.
                if (customID != null && !string.IsNullOrEmpty(customID.Value) && customIDConfiguration.AutoIncrement && customIDConfiguration.Level > highestLevel)
                {
                    customIDName = customID.Name;
                    highestLevel = customIDConfiguration.Level;
                }

            }

            // Returns an empty string when no identifier qualifies, which leaves the default link
            // names in place.
            return customIDName;
        }

        /// <summary>
        /// Check for atleast one measurement
        /// </summary>
        private bool ContainAtleastOneMeasurement()
        {
            var measurementTest = this.measurementService != null ? this.measurementService.CurrentOlmMeasurementTest : null;

            // Every list and the current measurement must exist before any index is read elsewhere
            // in this class.
            if (measurementTest == null ||
                measurementTest.CurrentOlmDataMeasurement == null ||
                measurementTest.OlmDataMeasurementList == null ||
                measurementTest.SaveableOlmDataMeasurements == null)
            {
                return false;
            }

            return (measurementTest.SaveableOlmDataMeasurements.Any(olmDataMeasurement => olmDataMeasurement.OlmData.IsOlmDataValid));
        }

        /// <summary>
        /// Retrieve a saveable measurement based on it's index
        /// </summary>
        /// <param name="measurementIndex">SOR A or B</param>
        /// <returns>The measurement</returns>
        private OlmDataMeasurement GetSaveableMeasurement(int measurementIndex)
        {
            return this.measurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements[measurementIndex];
        }
    }
}
