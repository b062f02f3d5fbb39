/*
 * Defines the service that holds the OLM measurement tests, the selected bidirectional direction
 * and the instrument and power-meter wavelength state, and that signals changes through many plain
 * events. Data comes in through SetOlmData, SetPMMeasuresSnapshot or one of three SetMeasurement
 * overloads. Each SetMeasurement overload returns the resulting OlmMeasurementTest. Results go out
 * through GlobalStatus, GetCurrentOlmData, GetFirstElementFail and CreateLinkViewModel. Edits are
 * announced through NotifyMeasurementModifying, which returns a bool, and through
 * NotifyElementModified and NotifyMeasurementUpdated.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Ralsanex.Catalog.Optical;
    using Ralsanex.Catalog.Optical.Model.TestConfiguration;
    using Ralsanex.Catalog.Otdr.Configurations;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Olm;
    using Ralsanex.Olm.Instrument;

    #region ----------- IOlmMeasurementService -----------
    public interface IOlmMeasurementService
    {
        /// <summary>
        /// Typed as BidirFileDirection, whose default value is BIDIR;
        /// CurrentSelectedDirectionUpdated is the event named for changes to it.
        /// </summary>
        Models.BidirFileDirection CurrentSelectedDirection { get; set; }
        OlmMeasurementTest[] OlmMeasurementTests { get; set; }
        OlmMeasurementTest CurrentOlmMeasurementTest { get; set; }
        PassFailStatus GlobalStatus { get; }

        void Clear(bool complete);

        bool IsMeasurementUpdating { get; }
        List<double> InstrumentCompletedWavelengths { get; set; }
        List<double> PowerMeterCompletedWavelengths { get; }
        WavelengthSelection InstrumentSelectedWavelength { get; }
        ChannelCollection InstrumentSelectedChannels { get; }

        void SetSelectedWavelengthAndChannels(WavelengthSelection wavelengthSelection, ChannelCollection channelCollection);

        double[] PowerMeterSelectedWavelengths { get; set; }
        bool MeasurementModified { get; set; }
        int MeasurementModifiedVersion { get; }
        ApplyMode[] ApplyModes { get; }
        bool IsMeasureFromQuickSavePowerMeter { get; set; }
        ThresholdsValidator ThresholdsValidator { get; }

        void SetPMMeasuresSnapshot(PMMeasureCollection pmMeasuresSnapshot, int measurementIndex);
        void SetOlmData(List<OlmDataFile> newOlmDataFileList);
        void ClearCurrentMeasure();
        OlmMeasurementTest SetMeasurement(OlmMeasurement olmMeasurement, bool completed);
        /// <summary>
        /// This overload adds an int named index next to the measurement and completed flag; the
        /// two-argument overload takes no position.
        /// </summary>
        OlmMeasurementTest SetMeasurement(OlmMeasurement olmMeasurement, bool completed, int index);
        /// <summary>
        /// Takes the same three parameters as
        /// IOlmMeasurementTestFactory.CreateBidirLoopbackMeasurementTest: two loopback tests and a
        /// completed flag.
        /// </summary>
        OlmMeasurementTest SetMeasurement(OlmLoopbackMeasurementTest olmLoopbackMeasurementTest1, OlmLoopbackMeasurementTest olmLoopbackMeasurementTest2, bool completed);
        bool NotifyMeasurementModifying();
        void NotifyElementModified();
        void NotifyMeasurementUpdated();
        /// <summary>
        /// Returns the element and fills two out ints in one call. C# requires an implementation to
        /// assign both before it returns normally, including when it returns no element.
        /// </summary>
        LinkElement GetFirstElementFail(out int indexMeasurement, out int linkElementIndex);

        event EventHandler CurrentSelectedDirectionUpdated;
        event EventHandler OlmDataUpdated;
        event EventHandler NewOlmData;
        event EventHandler OlmDataCleared;
        /// <summary>
        /// This is the only event here typed with CancelEventArgs, so a subscriber can set Cancel
        /// on the args it receives.
        /// </summary>
        event EventHandler<CancelEventArgs> MeasurementModifying;
        event EventHandler MeasurementUpdating;
        event EventHandler MeasurementUpdated;
        event EventHandler SelectedElementUpdated;
        event EventHandler MeasurementWasModified;
        event EventHandler ElementModified;
        event EventHandler InstrumentCompletedWaveLengthChanged;
        event EventHandler InstrumentSelectedWaveLengthChanged;
        event EventHandler InstrumentSelectedPMWaveLengthChanged;
        event EventHandler PMonlyMeasurementLoaded;
        /// <summary>
        /// Both split-loopback error events carry a string through EventArgs&lt;string&gt;, unlike
        /// the plain EventHandler events above.
        /// </summary>
        event EventHandler<EventArgs<string>> SplitLoopbackError;
        event EventHandler<EventArgs<string>> SplitBidirLoopbackError;
        event EventHandler OlmMeasurementTestFilenameChanged;

        void VerifyLastMPOMeasurementHasBeenSaved();
        LinkViewData.LinkViewModel CreateLinkViewModel();
        OlmData GetCurrentOlmData();
        void ResetSelectedDirection();
    }
    #endregion
}
