/*
 * Keeps the OLM measurement tests the catalog is showing, with one current test picked from a
 * list, and builds those tests through the factory from instrument results, loaded files or a pair
 * of loopback tests. The SetMeasurement overloads and SetOlmData replace or patch the list. They
 * then move event subscriptions onto the current test, rebuild the thresholds validator and mark
 * the measurement modified before raising events so listeners refresh. Alongside this, the service
 * stores instrument wavelength and channel selections, tracks unsaved changes through a flag,
 * per-measurement dirty marks and a version counter, and folds pass/fail statuses. Events from the
 * current test and the static loopback split-error events are re-raised as this service's own
 * events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ralsanex.Catalog.Optical;
using Ralsanex.Catalog.Optical.Extensions;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Iocs;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr;
using Sdt = Ralsanex.TestFlow.NG.Optical.Plugin;
using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.Catalog.Olm
{
    internal class OlmMeasurementService : IOlmMeasurementService
    {
        /// <summary>
        /// Backing field for the lazily resolved OlmAllowedSplittersService property; stays null
        /// until Clear first needs it.
        /// </summary>
        private IOlmAllowedSplittersService olmAllowedSplittersService;

        /// <summary>
        /// PM measures stored by SetPMMeasuresSnapshot; PostSetMeasurement merges them into the
        /// current data measurement and drops them only after a completed measurement has been
        /// posted.
        /// </summary>
        private PMMeasureCollection pmMeasuresSnapshot;
        private List<OlmMeasurementTest> olmMeasurementTests;
        /// <summary>
        /// The test whose SelectedElementChanged, CurrentOlmDataMeasurementChanged and
        /// FilenameChanged events are re-raised; the setter and SetMeasurement move those
        /// subscriptions whenever it changes.
        /// </summary>
        private OlmMeasurementTest currentOlmMeasurementTest;
        /// <summary>
        /// Explicit modified flag written by the MeasurementModified setter; when false, the getter
        /// falls back to the per-measurement dirty marks.
        /// </summary>
        private bool measurementModified;
        /// <summary>
        /// Incremented on every MeasurementModified write and on every accepted change of current
        /// test, so a caller can keep the last value it saw and compare to detect any change.
        /// </summary>
        private int measurementModifiedVersion;
        private readonly IOlmMeasurementTestFactory olmMeasurementTestFactory;
        private BidirFileDirection currentSelectedDirection;
        public event EventHandler CurrentSelectedDirectionUpdated;

        public event EventHandler OlmDataUpdated;
        public event EventHandler NewOlmData;
        public event EventHandler OlmDataCleared;

        public event EventHandler InstrumentCompletedWaveLengthChanged;
        public event EventHandler InstrumentSelectedWaveLengthChanged;
        public event EventHandler InstrumentSelectedPMWaveLengthChanged;

        public event EventHandler SelectedElementUpdated;
        public event EventHandler MeasurementWasModified;
        public event EventHandler ElementModified;
        public event EventHandler<CancelEventArgs> MeasurementModifying;
        public event EventHandler MeasurementUpdating;
        public event EventHandler MeasurementUpdated;
        public event EventHandler PMonlyMeasurementLoaded;

        /// <summary>
        /// Lock taken while copying the completed-wavelength list into or out of a temporary list.
        /// </summary>
        private readonly object sync = new object();

        public event EventHandler<EventArgs<string>> SplitLoopbackError;
        public event EventHandler<EventArgs<string>> SplitBidirLoopbackError;
        public event EventHandler OlmMeasurementTestFilenameChanged;

        public OlmMeasurementService(IOlmMeasurementTestFactory olmMeasurementTestFactory)
        {
            this.olmMeasurementTestFactory = olmMeasurementTestFactory;
            // These are static events on the loopback test types, so this instance hears split
            // errors raised by any loopback test, not only the ones it holds.
            OlmLoopbackMeasurementTest.SplitLoopbackError += OlmLoopbackMeasurementTest_SplitLoopbackError;
            OlmBidirLoopbackMeasurementTest.SplitBidirectionalLoopbackError += OlmBidirLoopbackMeasurementTest_SplitBidirectionalLoopbackError;
        }

        /// <summary>
        /// Never returns an empty array: when the list is null or empty, a default test is created
        /// by the factory and subscribed. The getter hands out a copy, so callers cannot add to or
        /// remove from the internal list. The setter copies the sequence but does not subscribe to
        /// the new tests or change the current test.
        /// </summary>
        public OlmMeasurementTest[] OlmMeasurementTests
        {
            get
            {
                if (olmMeasurementTests == null || olmMeasurementTests.Count == 0)
                {
                    olmMeasurementTests = new List<OlmMeasurementTest> {olmMeasurementTestFactory.Create()};
                    SubscribeToOlmMeasurementTestEvents(olmMeasurementTests[0]);
                }
                return olmMeasurementTests.ToArray();
            }
            set
            {
                olmMeasurementTests = new List<OlmMeasurementTest>(value);
            }
        }

        public OlmMeasurementTest CurrentOlmMeasurementTest
        {
            get
            {
                // Falls back to the first test when there is no current test or the current one is
                // no longer in the list; calling OlmMeasurementTests here may itself create the
                // default test.
                if (currentOlmMeasurementTest == null || !OlmMeasurementTests.Contains(currentOlmMeasurementTest))
                {
                    currentOlmMeasurementTest = OlmMeasurementTests[0];
                }
                // Reached only when the first entry of the list is itself null; a fresh test is
                // then created and subscribed, though it is not added to the list.
                if (currentOlmMeasurementTest == null)
                {
                    currentOlmMeasurementTest = olmMeasurementTestFactory.Create();
                    SubscribeToOlmMeasurementTestEvents(currentOlmMeasurementTest);
                }

                return currentOlmMeasurementTest;
            }
            set
            {
                // A change is accepted only for a non-null test that differs from the current one
                // and is already in the list. For an accepted change, subscriptions move from the
                // old test to the new one and the version is bumped. CreateThresholdsValidator
                // reads the first test in the list, not the new current one.
                if (value != null && !ReferenceEquals(value, currentOlmMeasurementTest) &&
                    olmMeasurementTests.Contains(value))
                {
                    UnSubscribeToOlmMeasurementTestEvents(currentOlmMeasurementTest);
                    currentOlmMeasurementTest = value;
                    CreateThresholdsValidator();
                    SubscribeToOlmMeasurementTestEvents(currentOlmMeasurementTest);

                    measurementModifiedVersion++;
                }
                // Raised on every assignment, including rejected or unchanged values.
                OnMeasurementUpdated();
            }
        }

        public bool IsMeasurementUpdating { get; private set; }

        /// <summary>
        /// Stores the snapshot, then rebuilds the measurement with no OLM data and as not
        /// completed. With index -1 the whole list is cleared and IsMeasurementUpdating becomes
        /// true. With a valid index only that slot is replaced. In both cases PostSetMeasurement
        /// merges the snapshot into the new test.
        /// </summary>
        public void SetPMMeasuresSnapshot(PMMeasureCollection pmMeasuresSnapshot, int measurementIndex)
        {
            this.pmMeasuresSnapshot = pmMeasuresSnapshot;
            SetMeasurement(null, false, measurementIndex);
        }

        /// <summary>
        /// Returns a new list built under the lock, so callers can iterate or change it without
        /// touching the stored list.
        /// </summary>
        public List<double> InstrumentCompletedWavelengths
        {
            get
            {
                var temp = new List<double>();
                lock (sync)
                {
                    foreach (var item in instrumentCompletedWaveLengths)
                    {
                        temp.Add(item);
                    }
                }
                return temp;
            }
            set
            {
                // The incoming values are copied so later edits to the caller's list do not reach
                // the stored one; the copy then replaces the stored reference and the change event
                // fires.
                var temp = new List<double>();
                lock (sync)
                {
                    foreach (var item in value)
                    {
                        temp.Add(item);
                    }
                }
                instrumentCompletedWaveLengths = temp;
                    
                if (InstrumentCompletedWaveLengthChanged != null)
                {
                    InstrumentCompletedWaveLengthChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Unlike the instrument list, this stores and returns the same list reference with no
        /// copying and raises no event.
        /// </summary>
        public List<double> PowerMeterCompletedWavelengths {
            get => powerMeterCompletedWaveLengths;
            set => powerMeterCompletedWaveLengths = value;
        }

        public WavelengthSelection InstrumentSelectedWavelength
        {
            get { return instrumentSelectedWaveLength; }
        }

        public ChannelCollection InstrumentSelectedChannels
        {
            get { return instrumentSelectedChannels; }
        }

        /// <summary>
        /// Both selections are stored first, so handlers of the single change event see the
        /// wavelength and channels together.
        /// </summary>
        public void SetSelectedWavelengthAndChannels(WavelengthSelection wavelengthSelection, ChannelCollection channelCollection)
        {
            instrumentSelectedWaveLength = wavelengthSelection;
            instrumentSelectedChannels = channelCollection;
            if (InstrumentSelectedWaveLengthChanged != null)
            {
                InstrumentSelectedWaveLengthChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stores the array reference as given; the setter raises
        /// InstrumentSelectedPMWaveLengthChanged even when the same array is assigned again.
        /// </summary>
        public double[] PowerMeterSelectedWavelengths
        {
            get { return powerMeterSelectedWaveLengths; }
            set
            {
                powerMeterSelectedWaveLengths = value;
                if (InstrumentSelectedPMWaveLengthChanged != null)
                {
                    InstrumentSelectedPMWaveLengthChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Resolved from Context on first use and cached for later calls.
        /// </summary>
        private IOlmAllowedSplittersService OlmAllowedSplittersService
        {
            get
            {
                if (olmAllowedSplittersService == null)
                {
                    olmAllowedSplittersService = Context.Get<IOlmAllowedSplittersService>();
                }

                return olmAllowedSplittersService;
            }
        }

        /// <summary>
        /// These defaults are empty but non-null, so the getters return usable values before
        /// anything has been set.
        /// </summary>
        private WavelengthSelection instrumentSelectedWaveLength = new WavelengthSelection();
        private ChannelCollection instrumentSelectedChannels = new ChannelCollection();
        private List<double> instrumentCompletedWaveLengths = new List<double>();
        private double[] powerMeterSelectedWaveLengths = new double[] { };
        private List<double> powerMeterCompletedWaveLengths = new List<double>();

        /// <summary>
        /// Set true by VerifyLastMPOMeasurementHasBeenSaved and reset only in Clear when a current
        /// test existed; while true, MeasurementModified reports false.
        /// </summary>
        private bool LastMPOMeasurementSaved { get; set; }

        /// <summary>
        /// The getter returns false unless the current test has saveable measurements that include
        /// at least one Measure, at least one OlmData, and at least one OLM or bidirectional
        /// result. It also returns false once the last MPO run has stopped or completed. Otherwise
        /// the explicit flag wins, and if the flag is off any dirty measurement counts. Example:
        /// with the flag false and three saveable measurements, one of them dirty, the result is
        /// true.
        /// </summary>
        public bool MeasurementModified
        {
            get
            {
                // check that the olmMeasurement is not null and contains at least one element
                if (CurrentOlmMeasurementTest == null || CurrentOlmMeasurementTest.SaveableOlmDataMeasurements == null || CurrentOlmMeasurementTest.SaveableOlmDataMeasurements.Count == 0
                    || CurrentOlmMeasurementTest.SaveableOlmDataMeasurements.Count(m => m.Measure != null) == 0
                    || CurrentOlmMeasurementTest.SaveableOlmDataMeasurements.Count(m => m.OlmData != null) == 0
                    || CurrentOlmMeasurementTest.SaveableOlmDataMeasurements.Count(m => m.OlmData.HasOlmResult || m.OlmData.HasBidirResult) == 0)
                {
                    return false;
                }

                // check that the mpo measurement as started is saved, it means, was stopped or completed
                // this is for checking the content acquired when is aborted
                if (LastMPOMeasurementSaved)
                {
                    return false;
                }

                // check that one of the measure is dirty
                if (!measurementModified)
                {
                    return CurrentOlmMeasurementTest.SaveableOlmDataMeasurements.Count(m => m.IsDirty) > 0;
                }
                else
                {
                    return true;
                }
            }

            // Setting the value also writes it into every saveable measurement's IsDirty, so
            // assigning false clears all dirty marks. The version is bumped and
            // MeasurementWasModified is raised even when the value does not change.
            set
            {
                measurementModified = value;
                measurementModifiedVersion++;
                if(CurrentOlmMeasurementTest != null && CurrentOlmMeasurementTest.SaveableOlmDataMeasurements != null)
                {
                    foreach(var olmDataMeasurement in CurrentOlmMeasurementTest.SaveableOlmDataMeasurements)
                    {
                        olmDataMeasurement.IsDirty = measurementModified;
                    }
                }
                OnMeasurementWasModified();
            }
        }

        public int MeasurementModifiedVersion
        {
            get
            {
                return measurementModifiedVersion;
            }
        }

        /// <summary>
        /// Starts from a fixed cast value and folds every test in the list through
        /// ExtractWorstStatus, keeping the worse status at each step; with an empty list the
        /// starting value is returned unchanged.
        /// </summary>
        public PassFailStatus GlobalStatus
        {
            get
            {
                var worst = (PassFailStatus)99;
                foreach (var item in olmMeasurementTests)
                {
                    worst = ExtractWorstStatus(worst, item);
                }
                return worst;
            }
        }

        /// <summary>
        /// Export is always offered and is placed first. Save is added only when the current data
        /// measurement holds an OLM, bidirectional, PON or CWDM result. Example: a PON-only result
        /// gives Export then Save, while no OlmData gives Export alone.
        /// </summary>
        public ApplyMode[] ApplyModes
        {
            get
            {
                var availableModes = new List<ApplyMode>();

                if (CurrentOlmMeasurementTest != null && CurrentOlmMeasurementTest.CurrentOlmDataMeasurement != null &&
                    CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData != null)
                {
                    if (CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.HasOlmResult
                        || CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.HasBidirResult
                        || currentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.HasPonResult
                        || currentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.HasCwdmResult)
                    {
                        availableModes.Add(ApplyMode.Save);
                    }
                }
                availableModes.Insert(0, ApplyMode.Export);

                return availableModes.ToArray();
            }
        }

        public bool IsMeasureFromQuickSavePowerMeter { get; set; }

        public ThresholdsValidator ThresholdsValidator { get; private set; }

        /// <summary>
        /// Teardown runs only when a current test exists. All listed tests are unsubscribed, the
        /// current test is disposed, and the list is dropped so that the next read builds a new
        /// one. The splitter service is reset in every case. IsMeasurementUpdating becomes true for
        /// an incomplete clear and false for a completed one.
        /// </summary>
        public void Clear(bool completed)
        {
            if (currentOlmMeasurementTest != null)
            {
                // This overload iterates the OlmMeasurementTests property, which first creates and
                // subscribes a default test if the list is empty; that test is then unsubscribed
                // here.
                UnSubscribeToOlmMeasurementTestEvents();
                currentOlmMeasurementTest.Dispose();
                currentOlmMeasurementTest = null;
                LastMPOMeasurementSaved = false;

                if (olmMeasurementTests != null)
                {
                    olmMeasurementTests.Clear();
                    olmMeasurementTests = null;
                }
            }

            OlmAllowedSplittersService.Initialize(null);

            IsMeasurementUpdating = !completed;
        }

        /// <summary>
        /// Replaces everything with a single test built from the given files. Clear(true) leaves
        /// IsMeasurementUpdating false, and the instrument's acquisition sequence is cleaned. An
        /// empty file list still produces a test but only raises OlmDataCleared. A non-empty list
        /// marks the measurement modified and raises the new-data, data-updated and filename events
        /// in that order.
        /// </summary>
        public void SetOlmData(List<OlmDataFile> newOlmDataFileList)
        {
            Clear(true);
            Context.Get<IOlmInstrumentService>().CleanAcquisitionSequence();
            // Assigning the field directly skips the property setter, so
            // InstrumentCompletedWaveLengthChanged is not raised here.
            instrumentCompletedWaveLengths = new List<double>();
            olmMeasurementTests = new List<OlmMeasurementTest> { olmMeasurementTestFactory.Create(newOlmDataFileList) };

            CreateThresholdsValidator();
            // Clear left the current test null, so the getter picks the newly built first test
            // before subscribing.
            SubscribeToOlmMeasurementTestEvents(CurrentOlmMeasurementTest);

            if (newOlmDataFileList.Count > 0)
            {
                MeasurementModified = true;

                OnNewOlmData();
                OnOlmDataUpdated();
                OnOlmMeasurementTestFilenameChanged();

                var olmData = CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData;
                // A file with a PON result but no OLM or bidirectional result is reported
                // separately through PMonlyMeasurementLoaded.
                if (olmData.HasPonResult && !olmData.HasOlmResult && !olmData.HasBidirResult)
                {
                    OnPMonlyMeasurementLoaded();
                }
            }
            else
            {
                OnClearOlmData();
            }
        }

        /// <summary>
        /// Builds the validator from the Measure of the first test's current data measurement and
        /// gives it the current OTDR formatter; when that Measure is null, the previous validator
        /// stays in place.
        /// </summary>
        private void CreateThresholdsValidator()
        {
            var measure = olmMeasurementTests[0].CurrentOlmDataMeasurement.Measure;
            if (measure != null)
            {
                ThresholdsValidator = ThresholdsValidator.Create(measure);

                ThresholdsValidator.OtdrFormatter = OtdrFormatter.CurrentFormatter;
            }
        }

        /// <summary>
        /// Uses an incomplete clear, so IsMeasurementUpdating is left true, and then tells
        /// listeners that the data is gone.
        /// </summary>
        public void ClearCurrentMeasure()
        {
            Clear(false);
            OnClearOlmData();
        }

        private void OnClearOlmData()
        {
            if (OlmDataCleared != null)
            {
                OlmDataCleared(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Index -1 selects the branch that replaces the whole list.
        /// </summary>
        public OlmMeasurementTest SetMeasurement(OlmMeasurement olmMeasurement, bool completed)
        {
            return SetMeasurement(olmMeasurement, completed, -1);
        }

        public OlmMeasurementTest SetMeasurement(OlmMeasurement olmMeasurement, bool completed, int index)
        {
            OlmMeasurementTest olmMeasurementTest;

            // A negative index, or no list yet, clears everything and starts a one-element list;
            // the current test stays null, so PostSetMeasurement picks this test through the
            // property. Otherwise only the slot at the index is replaced and made current.
            // Example: with two tests, index 1 replaces and selects the second test, while index 2
            // returns null and changes nothing.
            if (index < 0 || olmMeasurementTests == null)
            {
                Clear(completed);
                olmMeasurementTest = olmMeasurementTestFactory.Create(olmMeasurement, completed);
                olmMeasurementTests = new List<OlmMeasurementTest> { olmMeasurementTest };
            }
            else
            {
                // index out of range. Unexpected situation.
                if(index > olmMeasurementTests.Count - 1)
                {
                    return null;
                }

                if (olmMeasurementTests[index] != null)
                {
                    // The old occupant of the slot is detached and disposed before the factory's
                    // new test takes its place.
                    UnSubscribeToOlmMeasurementTestEvents(olmMeasurementTests[index]);
                    olmMeasurementTests[index].Dispose();
                }

                olmMeasurementTest = olmMeasurementTestFactory.Create(olmMeasurement, completed);
                olmMeasurementTests[index] = olmMeasurementTest;
                // The previous current test loses its subscriptions here; PostSetMeasurement
                // subscribes the new one.
                UnSubscribeToOlmMeasurementTestEvents(currentOlmMeasurementTest);
                currentOlmMeasurementTest = olmMeasurementTest;
            }

            PostSetMeasurement(completed);

            return olmMeasurementTest;
        }

        /// <summary>
        /// Combines two loopback tests into a single bidirectional loopback test that replaces the
        /// whole list.
        /// </summary>
        public OlmMeasurementTest SetMeasurement(OlmLoopbackMeasurementTest olmLoopbackMeasurementTest1, OlmLoopbackMeasurementTest olmLoopbackMeasurementTest2, bool completed)
        {
            Clear(completed);
            olmMeasurementTests = new List<OlmMeasurementTest>
            {
                olmMeasurementTestFactory.CreateBidirLoopbackMeasurementTest(olmLoopbackMeasurementTest1, olmLoopbackMeasurementTest2, completed)
            };
            PostSetMeasurement(completed);
            return olmMeasurementTests[0];
        }

        /// <summary>
        /// Shared finishing step for every SetMeasurement overload; it expects the new test to
        /// already be in the list. It subscribes the current test and processes each of its data
        /// measurements. It then rebuilds the validator and sets MeasurementModified, which bumps
        /// the version, marks every measurement dirty and raises MeasurementWasModified.
        /// </summary>
        private void PostSetMeasurement(bool completed)
        {
            SubscribeToOlmMeasurementTestEvents(CurrentOlmMeasurementTest);
            var snapshotAdded = false;
            foreach (var olmDataMeasurement in CurrentOlmMeasurementTest.OlmDataMeasurementList)
            {
                if(completed) {
                    // Only a completed measurement is stamped with the product version.
                    olmDataMeasurement.SetProductVersion();
                }

                // The snapshot goes into the current data measurement, whichever entry the loop is
                // on. If the list has no entries, the snapshot is not merged at all.
                if(pmMeasuresSnapshot != null && !snapshotAdded) {
                    snapshotAdded = true;
                    foreach(var pmMeasure in pmMeasuresSnapshot) {
                        // Snapshot entries go into the current data measurement once, during the
                        // first pass of the loop.
                        CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.PMMeasures.Add(pmMeasure);
                    }
                }

                // Every PM measure of this data measurement is tagged with the configuration name
                // of its first OLM measure. Failing that, it takes the name of the first
                // bidirectional measure's MeasurementAB, and otherwise an empty name.
                string confName = string.Empty;
                if(olmDataMeasurement.OlmData.HasOlmResult)
                {
                    confName = olmDataMeasurement.OlmData.OlmMeasures[0].ConfigurationName;
                }
                else if(olmDataMeasurement.OlmData.HasBidirResult)
                {
                    confName = olmDataMeasurement.OlmData.OlmBidirectionalMeasures[0].MeasurementAB.ConfigurationName;
                }
                
                foreach(var pmMeasure in olmDataMeasurement.OlmData.PMMeasures)
                {
                    pmMeasure.TestName = confName;
                }
            }

            CreateThresholdsValidator();

            MeasurementModified = true;

            // While acquisition is incomplete the snapshot is kept, so each test built during the
            // same acquisition receives it again; a completed post raises MeasurementUpdated and
            // then discards the snapshot.
            if (!completed)
            {
                OnMeasurementUpdating();
            }
            else
            {
                OnMeasurementUpdated();
                pmMeasuresSnapshot = null;
            }
        }

        /// <summary>
        /// Acts only when the instrument's sequence has exactly the MpoAcquisitionSequence type,
        /// since subclasses fail the GetType comparison. The flag is set once the sequence has
        /// stopped or completed all steps. This method never sets it back to false; only Clear
        /// does.
        /// </summary>
        public void VerifyLastMPOMeasurementHasBeenSaved()
        {
            var acqSeq = Context.Get<IOlmInstrumentService>().AcquisitionSequence;
            if (acqSeq == null || acqSeq.GetType() != typeof(MpoAcquisitionSequence))
            {
                return;
            }

            if (acqSeq.Stopped || acqSeq.StepsCompleted)
            {
                LastMPOMeasurementSaved = true;
            }
        }

        /// <summary>
        /// Builds the link view from the current data measurement's OlmData and the validator last
        /// created by CreateThresholdsValidator.
        /// </summary>
        public Catalog.Olm.LinkViewData.LinkViewModel CreateLinkViewModel()
        {
            return new Catalog.Olm.LinkViewData.LinkViewModel(CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData, ThresholdsValidator);
        }

        /// <summary>
        /// Returns true without asking anyone when there are no subscribers or the EnableFile
        /// preference is off. Otherwise every handler receives the same CancelEventArgs, and the
        /// Cancel value left after the last handler decides the result: true means the change may
        /// go ahead.
        /// </summary>
        public bool NotifyMeasurementModifying()
        {
            if (MeasurementModifying != null)
            {
                var enableFile = Context.Get<IOlmPreferencesService>().Preferences.EnableFile;

                if (enableFile)
                {
                    var args = new CancelEventArgs();

                    MeasurementModifying(this, args);

                    return !args.Cancel;
                }
            }

            return true;
        }

        public void NotifyElementModified()
        {
            OnElementModified();
        }

        public void NotifyMeasurementUpdated()
        {
            OnMeasurementUpdated();
        }

        /// <summary>
        /// Scans only saveable measurements whose global status is Fail and returns the first link
        /// element that fails, either on its own or through any of its sub-elements. Example: if
        /// measurement 0 passes and the third element of measurement 1 fails, the method returns
        /// that element with indexMeasurement 1 and linkElementIndex 2. When nothing is found the
        /// indexes keep their last counted values, so callers should rely on the null return.
        /// </summary>
        public LinkElement GetFirstElementFail(out int indexMeasurement, out int linkElementIndex)
        {
            linkElementIndex = -1;
            indexMeasurement = -1;
            if (CurrentOlmMeasurementTest == null || CurrentOlmMeasurementTest.SaveableOlmDataMeasurements == null)
            {
                return null;
            }

            foreach (var olmDataMeasurement in CurrentOlmMeasurementTest.SaveableOlmDataMeasurements)
            {
                // Incremented for every measurement, including those skipped as non-failing, so
                // the out index matches the measurement's position in SaveableOlmDataMeasurements.
                indexMeasurement++;
                if (olmDataMeasurement.GlobalStatus != PassFailStatus.Fail)
                {
                    continue;
                }
                
                linkElementIndex = -1;
                foreach (var linkElement in olmDataMeasurement.LinkElements)
                {
                    linkElementIndex++;
                    if (ThresholdsValidator.ValidateLinkElement(linkElement) == MeasureState.Fail)
                    {
                        return linkElement;
                    }
                    foreach (var item in linkElement.SubLinkElements)
                    {
                        if (ThresholdsValidator.ValidateSubLinkElement(linkElement, item) == MeasureState.Fail)
                        {
                            return linkElement;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A null test, or one with no saveable measurements, folds Unknown into the running
        /// status. Otherwise each saveable measurement's GlobalStatus is folded in through
        /// GetWorst.
        /// </summary>
        private static PassFailStatus ExtractWorstStatus(PassFailStatus first, OlmMeasurementTest measurement)
        {
            if (measurement == null)
            {
                return first.GetWorst(PassFailStatus.Unknown);
            }

        
            var olmDataMeasurementList = measurement.SaveableOlmDataMeasurements;
            if (olmDataMeasurementList.Count == 0)
            {
                return first.GetWorst(PassFailStatus.Unknown);
            }

            var globalStatus = first;
            foreach (var item in olmDataMeasurementList)
            {
                globalStatus = globalStatus.GetWorst(item.GlobalStatus);
            }

            return globalStatus;
        }

        /// <summary>
        /// Attaches the three handlers that re-raise the test's events; a null test is ignored.
        /// </summary>
        private void SubscribeToOlmMeasurementTestEvents(OlmMeasurementTest olmMeasurementTest)
        {
            if (olmMeasurementTest != null)
            {
                olmMeasurementTest.SelectedElementChanged += olmMeasurementTest_SelectedElementChanged;
                olmMeasurementTest.CurrentOlmDataMeasurementChanged += olmMeasurementTest_CurrentOlmDataMeasurementChanged;
                olmMeasurementTest.FilenameChanged += olmMeasurementTest_FilenameChanged;
            }
        }

        /// <summary>
        /// Detaches every listed test; nothing happens when the list is null.
        /// </summary>
        private void UnSubscribeToOlmMeasurementTestEvents()
        {
            if (olmMeasurementTests == null)
            {
                return;
            }
            foreach (var olmMeasurementTest in OlmMeasurementTests)
            {
                UnSubscribeToOlmMeasurementTestEvents(olmMeasurementTest);
            }
        }

        private void UnSubscribeToOlmMeasurementTestEvents(OlmMeasurementTest olmMeasurementTest)
        {
            if (olmMeasurementTest == null)
            {
                return;
            }
            olmMeasurementTest.SelectedElementChanged -= olmMeasurementTest_SelectedElementChanged;
            olmMeasurementTest.CurrentOlmDataMeasurementChanged -= olmMeasurementTest_CurrentOlmDataMeasurementChanged;
            olmMeasurementTest.FilenameChanged -= olmMeasurementTest_FilenameChanged;
        }

        private void olmMeasurementTest_SelectedElementChanged(object sender, EventArgs e)
        {
            OnSelectedElementUpdated();
        }

        /// <summary>
        /// A change of current data measurement raises both the data-updated and the
        /// filename-changed events.
        /// </summary>
        private void olmMeasurementTest_CurrentOlmDataMeasurementChanged(object sender, EventArgs e)
        {
            OnOlmDataUpdated();
            OnOlmMeasurementTestFilenameChanged();
        }

        private void olmMeasurementTest_FilenameChanged(object sender, EventArgs e)
        {
            OnOlmMeasurementTestFilenameChanged();
        }

        /// <summary>
        /// A loopback split error forces the next save to go through Save As before the message is
        /// relayed to subscribers.
        /// </summary>
        private void OlmLoopbackMeasurementTest_SplitLoopbackError(object sender, EventArgs<string> e)
        {
            Context.Get<IOlmStorageService>().ForceSaveAs = true;
            OnSplitLoopbackError(e);
        }

        private void OlmBidirLoopbackMeasurementTest_SplitBidirectionalLoopbackError(object sender, EventArgs<string> e)
        {
            Context.Get<IOlmStorageService>().ForceSaveAs = true;
            OnSplitBidirLoopbackError(e);
        }
        
        /// <summary>
        /// Like the other On* helpers below, this checks for subscribers first, so raising an event
        /// with no listeners does nothing.
        /// </summary>
        private void OnOlmDataUpdated()
        {
            if (OlmDataUpdated != null)
            {
                OlmDataUpdated(this, EventArgs.Empty);
            }
        }

        private void OnNewOlmData()
        {
            if (NewOlmData != null)
            {
                NewOlmData(this, EventArgs.Empty);
            }
        }

        private void OnSplitLoopbackError(EventArgs<string> e)
        {
            if (SplitLoopbackError != null)
            {
                SplitLoopbackError(this, e);
            }
        }

        private void OnSplitBidirLoopbackError(EventArgs<string> e)
        {
            if (SplitBidirLoopbackError != null)
            {
                SplitBidirLoopbackError(this, e);
            }
        }

        private void OnSelectedElementUpdated()
        {
            if (SelectedElementUpdated != null)
            {
                SelectedElementUpdated(this, EventArgs.Empty);
            }
        }

        private void OnElementModified()
        {
            if (ElementModified != null)
            {
                ElementModified(this, EventArgs.Empty);
            }
        }

        private void OnPMonlyMeasurementLoaded()
        {
            if (PMonlyMeasurementLoaded != null)
            {
                PMonlyMeasurementLoaded(this, EventArgs.Empty);
            }
        }

        private void OnMeasurementUpdating()
        {
            if (MeasurementUpdating != null)
            {
                MeasurementUpdating(this, EventArgs.Empty);
            }
        }

        private void OnMeasurementUpdated()
        {
            if (MeasurementUpdated != null)
            {
                MeasurementUpdated(this, EventArgs.Empty);
            }
        }

        private void OnCurrentSelectedDirectionUpdated()
        {
            if (CurrentSelectedDirectionUpdated != null)
                CurrentSelectedDirectionUpdated(this, EventArgs.Empty);
        }
        
        private void OnOlmMeasurementTestFilenameChanged()
        {
            if (OlmMeasurementTestFilenameChanged != null)
            {
                OlmMeasurementTestFilenameChanged(this, EventArgs.Empty);
            }
        }

        private void OnMeasurementWasModified()
        {
            if(MeasurementWasModified != null)
            {
                MeasurementWasModified(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads the field rather than the property, so no fallback test is created; a current test
        /// must already exist.
        /// </summary>
        public OlmData GetCurrentOlmData()
        {
            return currentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData;
        }

         /// <summary>
         /// The setter raises CurrentSelectedDirectionUpdated on every assignment, including an
         /// unchanged value.
         /// </summary>
         public Ralsanex.Catalog.Olm.Models.BidirFileDirection CurrentSelectedDirection
        {
            get { return currentSelectedDirection; }
            set
            {
                currentSelectedDirection = value;
                OnCurrentSelectedDirectionUpdated();
            }
        }
         /// <summary>
         /// Goes through the property, so listeners are told about the reset to BIDIR.
         /// </summary>
         public void ResetSelectedDirection()
        {
            CurrentSelectedDirection = Ralsanex.Catalog.Olm.Models.BidirFileDirection.BIDIR;
        }
    }
}
