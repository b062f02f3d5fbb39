using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// The iOLM test parameters the OlmTestParametersService prepares acquisitions and calibrations
    /// from: the port, the fiber types and core sizes, the test fibers (launch, loop, receive) and
    /// their calibration, the MPO switch and multi-fiber processing, the coupler detection and the
    /// wavelengths selected for the port. Changing the port, the MPO switch or the bidirectional
    /// loopback raises its event.
    /// </summary>
    public class OlmTestParameters
    {
        private const string TestParametersFolder = "iOLM";

        private Port port = Port.SM;
        private bool useMpoSwitch;
        private bool bidirLoopback;

        public OlmTestParameters()
        {
            SelectedLaunchTestFiber = new OlmTestFiber();
            SelectedLoopTestFiber = new OlmTestFiber();
            SelectedReceiveTestFiber = new OlmTestFiber();
            SelectedWavelengthsInfo = new List<WavelengthInfo>();
            SelectedWavelengthsSMDarkPort = new WavelengthSelection();
            SelectedWavelengthsSMLivePort = new WavelengthSelection();
            MpoMultiFiberPortsSelection = new int[0];
            ChannelsList = new ChannelCollection();
            IncompatibleParametersReason = new OlmMessage[0];
        }

        public event EventHandler PortChanged;

        public event EventHandler UseMpoSwitchChanged;

        public event EventHandler BidirLoopbackChanged;

        public Port Port
        {
            get { return port; }
            set
            {
                if (value == port) { return; }
                port = value;
                SelectedWavelengthsInfo = GetPortWavelengths(port);
                if (PortChanged != null) { PortChanged(this, EventArgs.Empty); }
            }
        }

        public bool UseMpoSwitch
        {
            get { return useMpoSwitch; }
            set
            {
                if (value == useMpoSwitch) { return; }
                useMpoSwitch = value;
                RefreshValidationOnMultiFiberProcessingParameters();
                if (UseMpoSwitchChanged != null) { UseMpoSwitchChanged(this, EventArgs.Empty); }
            }
        }

        public bool BidirLoopback
        {
            get { return bidirLoopback; }
            set
            {
                if (value == bidirLoopback) { return; }
                bidirLoopback = value;
                if (BidirLoopbackChanged != null) { BidirLoopbackChanged(this, EventArgs.Empty); }
            }
        }

        public bool IsLoopFiberChecked
        {
            get { return SelectedLoopTestFiber.FiberEnabled; }
            set { SelectedLoopTestFiber.FiberEnabled = value; }
        }

        public FiberTypes FiberTypesMM { get; set; }

        public FiberTypes FiberTypesSM { get; set; }

        public FiberCode FiberCoreSizeMM { get; set; }

        public FiberCode FiberCoreSizeSM { get; set; }

        public CouplerDetectionType CouplerDetectionType { get; set; }

        public OlmMultiFiberProcessingEnum MpoMultiFiberProcessingSelection { get; set; }

        public OlmCalibration OlmCalibration { get; set; }

        public OlmTestFiber SelectedLaunchTestFiber { get; private set; }

        public OlmTestFiber SelectedLoopTestFiber { get; private set; }

        public OlmTestFiber SelectedReceiveTestFiber { get; private set; }

        public List<WavelengthInfo> SelectedWavelengthsInfo { get; private set; }

        /// <summary>
        /// The wavelengths selected on the single-mode dark and live ports (the acquisition sequences count them).
        /// </summary>
        public WavelengthSelection SelectedWavelengthsSMDarkPort { get; set; }

        public WavelengthSelection SelectedWavelengthsSMLivePort { get; set; }

        /// <summary>
        /// The MPO fibers (port indexes from 0) an independent multi-fiber acquisition goes through.
        /// </summary>
        public int[] MpoMultiFiberPortsSelection { get; set; }

        /// <summary>
        /// The channels of a tunable module, the favorite ones marked; favorites are tested in turn when
        /// AutomateFavoriteChannels is set and allowed.
        /// </summary>
        public ChannelCollection ChannelsList { get; set; }

        public bool AutomateFavoriteChannels { get; set; }

        public bool AllowAutomateFavoriteChannels { get; set; }

        /// <summary>
        /// The step (from 0) the bidirectional loopback acquisition is at.
        /// </summary>
        public int BidirLoopbackCurrentStepNumber { get; set; }

        /// <summary>
        /// A loop fiber is shown as in use even when its test fiber is not enabled.
        /// </summary>
        public bool IsLoopFiberIndicatorActivated { get; set; }

        /// <summary>
        /// Why the multi-fiber processing does not go with the other parameters; empty when it does.
        /// </summary>
        public IEnumerable<OlmMessage> IncompatibleParametersReason { get; private set; }

        /// <summary>
        /// The folder of the stored test parameters and calibrations, ending with a separator (the
        /// calibration file name is appended to it).
        /// </summary>
        public static string GetTestParametersPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Ralsanex", TestParametersFolder);
            Directory.CreateDirectory(path);
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// No part of the tree stores test parameters, so loading starts from the defaults, with the
        /// wavelengths of the instrument for the port.
        /// </summary>
        public void Load()
        {
            SetDefaultValues(true, true);
        }

        /// <summary>
        /// Puts the parameters back to their defaults: a single-mode port, no MPO switch or
        /// bidirectional loopback, automatic coupler detection, undefined fiber types; the test
        /// fibers are reset when resetTestFibers is set, and the wavelengths taken from the
        /// instrument when resetWavelengths is set.
        /// </summary>
        public void SetDefaultValues(bool resetTestFibers, bool resetWavelengths)
        {
            port = Port.SM;
            useMpoSwitch = false;
            bidirLoopback = false;
            CouplerDetectionType = CouplerDetectionType.Automatic;
            FiberTypesMM = FiberTypes.Unspecified;
            FiberTypesSM = FiberTypes.Unspecified;
            FiberCoreSizeMM = FiberCode.Unknown;
            FiberCoreSizeSM = FiberCode.Unknown;
            MpoMultiFiberProcessingSelection = OlmMultiFiberProcessingEnum.NotAvailable;
            if (resetTestFibers)
            {
                SelectedLaunchTestFiber = new OlmTestFiber();
                SelectedLoopTestFiber = new OlmTestFiber();
                SelectedReceiveTestFiber = new OlmTestFiber();
            }
            if (resetWavelengths)
            {
                SelectedWavelengthsInfo = GetPortWavelengths(port);
            }
            RefreshValidationOnMultiFiberProcessingParameters();
        }

        /// <summary>
        /// The MPO switch and a multi-fiber processing exclude each other.
        /// </summary>
        public void RefreshValidationOnMultiFiberProcessingParameters()
        {
            IncompatibleParametersReason = useMpoSwitch && MpoMultiFiberProcessingSelection != OlmMultiFiberProcessingEnum.NotAvailable
                ? new[] { new OlmMessage("The MPO switch cannot be used with a multi-fiber processing.", OlmMessage.MessageType.Error) }
                : new OlmMessage[0];
        }

        private static List<WavelengthInfo> GetPortWavelengths(Port port)
        {
            var wavelengths = new List<WavelengthInfo>();
            IOlmInstrumentService instrumentService = Context.Get<IOlmInstrumentService>();
            if (instrumentService == null)
            {
                return wavelengths;
            }

            var portWavelengths = new List<double>();
            switch (port)
            {
                case Port.MM:
                    portWavelengths.AddRange(instrumentService.MMDarkPortWavelengths ?? new double[0]);
                    break;
                case Port.SMLive:
                    portWavelengths.AddRange(instrumentService.LivePortWavelengths ?? new double[0]);
                    break;
                case Port.SMPlusSMLive:
                    portWavelengths.AddRange(instrumentService.DarkPortWavelengths ?? new double[0]);
                    portWavelengths.AddRange(instrumentService.LivePortWavelengths ?? new double[0]);
                    break;
                default:
                    portWavelengths.AddRange(instrumentService.DarkPortWavelengths ?? new double[0]);
                    break;
            }

            FiberCode fiberCode = port == Port.MM ? FiberCode.Multimode : FiberCode.SingleMode;
            foreach (double wavelength in portWavelengths)
            {
                wavelengths.Add(new WavelengthInfo(wavelength, fiberCode, null));
            }
            return wavelengths;
        }
    }
}
