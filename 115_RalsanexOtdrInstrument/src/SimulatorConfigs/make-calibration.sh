#!/bin/bash
# Gives the simulator's calibration image (FTB-730-023B-04B-OPM2-EA-VFL.bin, read and written by 115's
# EepromBinaryFormatter) what a module's calibration lists and the OLM sequences (097) read: each laser the pulses
# 10 ns to 20 us (asked for by width: 10 ns, 30 ns, 1 us), made from its 100 ns pulse (kept first: the simulator's default configuration takes the first pulse), the incident APD power (the backscatter
# level the simulator starts its trace at) the fiber's backscatter of the laser's peak power over the width, less the laser-to-output and output-to-APD losses, in
# the image's steps of 1 pW (the laser driven at 1 A over a 50 mA threshold, at most 1 % of the time); each pulse a low gain mode (APD gain 3) beside its normal one, the APD that gain and the first
# position (1, where the receiver chain finds it; its lasers point there); each laser a Fresnel
# correction for its receiver chain (TZ 0, VAMP 0); the optics an internal fiber of 15 m (the section the
# connection check measures, the lasers' fiber to the output connector), within the 150 ns the pulse takes to the
# output connector and back (15 m is 147 ns of round trip: the simulator starts its link at that time); an acquisition memory of 2^19 samples (4 ms at its 125 MHz ADC,
# the 2.5 ms the link overview asks for). Run from the repository root after the build, then build 115 again.
set -euo pipefail
bin=115_RalsanexOtdrInstrument/src/SimulatorConfigs/FTB-730-023B-04B-OPM2-EA-VFL.bin
d=115_RalsanexOtdrInstrument/bin/Debug/net48
MONO_PATH=$d csharp -r:$d/Ralsanex.Otdr.Instrument.dll -r:$d/Ralsanex.Otdr.dll -r:$d/Ralsanex.Kernos.dll <<EOF
using Ralsanex.Otdr; using Ralsanex.Otdr.Instrument.Eeprom;
var formatter = new EepromBinaryFormatter(); Calibration cal; using (var s = System.IO.File.OpenRead("$bin")) cal = (Calibration)formatter.Deserialize(s);
cal.Numeric.MemoryDepth = 19; cal.Optical.InternalFiberMinimumLength = 15;
foreach (Tz tz in cal.RxSection.TzList) tz.ApdPositionUsed = 1;
foreach (Apd apd in cal.RxSection.ApdList) { apd.Position = 1; var normal = apd.ApdGainList.FindApdGain(10); apd.ApdGainList.Clear(); var low = (ApdGain)normal.Clone(); low.Gain = 3; apd.ApdGainList.Add(low); apd.ApdGainList.Add(normal); }
foreach (Pulsor pulsor in cal.TxSection.PulsorList) { var laser = pulsor.Laser; laser.Iop = 1; laser.Ith = 0.05; laser.MaxDutyCycle = 0.01; laser.ApdPosition = 1; pulsor.TimeToOutputConnector = 150e-9; var model = laser.Pulses.FindPulse(100e-9); var normal = model.RxGainModeList.FindRxGainMode(GainMode.Normal);
  model.RxGainModeList.Clear(); var low = (RxGainMode)normal.Clone(); low.GainMode = GainMode.Low; low.ApdGain = 3; model.RxGainModeList.Add(low); model.RxGainModeList.Add(normal); laser.Pulses.Clear();
  foreach (var width in new[] { 100e-9, 10e-9, 30e-9, 275e-9, 1e-6, 2.5e-6, 10e-6, 20e-6 }) { var pulse = (Pulse)model.Clone(); pulse.RxGainModeList = (RxGainModeCollection)model.RxGainModeList.Clone(); pulse.Width = width; var optical = cal.FindOptical(laser.OutputPort);
    pulse.IncidentApdPower = Math.Round(1e12 * laser.PeakPower * Math.Pow(10, (new PhysicalFiberCharacteristics(laser.ExactWavelength, Ralsanex.Kernos.Optical.FiberCode.G652).Rbs + 10 * Math.Log10(width / 1e-9) - optical.TypicalLaserToOutputLoss - optical.TypicalOutputToApdLoss) / 10)) / 1e12; laser.Pulses.Add(pulse); }
  laser.FresnelCorrectionList.Clear(); laser.FresnelCorrectionList.Add(new FresnelCorrection { TzCode = 0, VampCode = 0 }); }
using (var o = System.IO.File.Create("$bin")) formatter.Serialize(o, cal);
EOF
