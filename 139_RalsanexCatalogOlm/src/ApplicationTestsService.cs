/*
 * Holds test-option switches that other code reads and sets, and forwards the optical-switch
 * simulation flag to the optical switch instrument service. Three of the flags raise their own
 * change event, and only when the stored value actually changes; the rest are plain
 * auto-properties with no notification. The switch service is looked up once at construction and
 * reused for every read and write of SimulateOpticalSwitch. When automatic saving is on,
 * SaveCalibrationResults writes one measurement to a desktop file whose name is built from the
 * fiber type and the switch port numbers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Olm
{
    public class ApplicationTestsService
    {
        private readonly IOpticalSwitchInstrumentService opticalSwitchInstrumentService;

        #region Constructor
        public ApplicationTestsService()
        {
            // The lookup happens at construction, so IOpticalSwitchInstrumentService must already
            // be in Context when this object is created; Registration registers it before building
            // this service.
            this.opticalSwitchInstrumentService = Context.Get<IOpticalSwitchInstrumentService>();
        }
        #endregion

        #region Properties
        public CultureInfo CultureInfo { get; set; } 
        #endregion

        #region Public UI Methods

        private bool olmTreeViewEnabled;

        public bool OlmTreeViewEnabled
        {
            get
            {
                return this.olmTreeViewEnabled;
            }
            set
            {
                // Assigning the current value returns early, so no event is raised and listeners
                // do no work for a non-change.
                if (this.olmTreeViewEnabled == value)
                {
                    return;
                }
                this.olmTreeViewEnabled = value;
                if(this.OlmTreeViewEnableChanged != null)
                {
                    // Handlers always receive null as EventArgs and must not read it; the same
                    // holds for the other two events.
                    this.OlmTreeViewEnableChanged(this, null);
                }
            }
        }

        private bool allowApplyTestConfigEnabled;

        public bool AllowApplyTestConfigEnabled
        {
            get
            {
                return this.allowApplyTestConfigEnabled;
            }
            set
            {
                if (this.allowApplyTestConfigEnabled == value)
                {
                    return;
                }
                this.allowApplyTestConfigEnabled = value;
                if (this.AllowApplyTestConfigChanged != null)
                {
                    this.AllowApplyTestConfigChanged(this, null);
                }
            }
        }

        private bool useEditedUnbalancedSplitterCSVEnabled;

        public bool UseEditedUnbalancedSplitterCSVEnabled
        {
            get
            {
                return this.useEditedUnbalancedSplitterCSVEnabled;
            }
            set
            {
                if (this.useEditedUnbalancedSplitterCSVEnabled == value)
                {
                    return;
                }
                this.useEditedUnbalancedSplitterCSVEnabled = value;
                if (this.UseEditedUnbalancedSplitterCSVChanged != null)
                {
                    this.UseEditedUnbalancedSplitterCSVChanged(this, null);
                }
            }
        }

        public bool AutomateBidirAutoTestEnable { get; set; }

        public int AutomateBidirAutoTestDelay { get; set; }

        public bool BoolFlagState { get; set; }

        public bool IsSavingFileInXmlFormat { get; set; }

        public event EventHandler OlmTreeViewEnableChanged;

        public event EventHandler AllowApplyTestConfigChanged;

        public event EventHandler UseEditedUnbalancedSplitterCSVChanged;

        /// <summary>
        /// There is no backing field here, so the value lives in the switch service and is shared
        /// with every other user of that service.
        /// </summary>
        public bool SimulateOpticalSwitch
        {
            get
            {
                return this.opticalSwitchInstrumentService.Simulated;
            }
            set
            {
                this.opticalSwitchInstrumentService.Simulated = value;
            }
        }

        public bool PauseBetweenMpoAcquisitions { get; set; }

        public bool MpoCalibrationAutomaticSave { get; set; }

        public bool FakeMpoCalibrationData { get; set; }

        public void SaveCalibrationResults(OlmMeasurement olmMeasurement, TestFiberType testFiberType)
        {
            // Saving does nothing unless MpoCalibrationAutomaticSave is true, so callers can
            // invoke this after every calibration.
            if (!this.MpoCalibrationAutomaticSave)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(testFiberType.ToString());
            sb.Append("Calibration");

            foreach (var opticalSwitch in olmMeasurement.OpticalSwitches)
            {
                // Each port number is padded to at least two digits. For example, fiber type name
                // T with ports 3 and 12 gives "TCalibration_03_12.iolm", and with no switches the
                // name is just "TCalibration.iolm".
                sb.AppendFormat("_{0:00}", opticalSwitch.PortNumber);
            }

            sb.Append(".iolm");

            // The single measurement is wrapped in a new OlmData holding one entry, so it goes
            // through the same storage save as a full data file.
            var olmData = new OlmData();
            olmData.OlmMeasures.Add(olmMeasurement);

            OlmStorage.Save(olmData, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), sb.ToString()), true);
        } 
        #endregion
    }
}
