#!/bin/bash
# Writes, into the folder given (default: the current one), iOLM files to open in the reporting program, all saved by 207's
# OlmStorage. Run from the repository root after the build.
# - link.iolmbdr: a bidirectional measurement (207's OlmBidirectionalMeasurement) over the OLM trial file
#   (tests/Olm.Tests/Data/link.iolm) taken as both its A->B and its B->A measurement;
# - link.iolmcfg: a test configuration, the OLM program's default setup (064's DefaultSetup: thresholds and identifiers,
#   no link elements) at 1550 and 1310 nm;
# - measured.iolm: tests/Olm.Tests/Data/simulated-link.iolm measured by 097's OlmInstrument on the simulator, with the raw
#   data (traces and acquisition steps) that loopback and bidirectional files are made from (about a minute and a half);
#   the measurement comes before the setup's power meter measure, as the OLM program (064 FileManager) saves it: the
#   plug-in reloads raw data by that order;
# - link.trcx: an OTDR file of the OLM kind (the OTDR plug-in's .trcx), the trial measurement with its reporting traces as
#   its traces, saved by 207's OtdrOlmStorage.
set -euo pipefail
out=$(cd "${1:-.}" && pwd)
d=tests/Olm.Tests/bin/Debug/net48
rm -f "$out/link.iolmbdr" "$out/link.iolmcfg" "$out/measured.iolm" "$out/link.trcx"
LD_LIBRARY_PATH=$PWD/stubs/native/bin MONO_PATH=$d csharp -r:$d/Ralsanex.Otdr.dll -r:$d/Ralsanex.Olm.dll -r:$d/Ralsanex.Olm.Instrument.dll -r:$d/Ralsanex.Kernos.dll <<EOF
using Ralsanex.Olm; using Ralsanex.Olm.Instrument; using System.Threading;
var ab = OlmStorage.Load("tests/Olm.Tests/Data/link.iolm").OlmMeasures[0]; var ba = OlmStorage.Load("tests/Olm.Tests/Data/link.iolm").OlmMeasures[0];
var bidir = new OlmData(); bidir.OlmBidirectionalMeasures.Add(new OlmBidirectionalMeasurement(ab, ba) { LinkLength = ab.LinkLength, MeasurementABFileName = "link.iolm", MeasurementBAFileName = "link.iolm" });
OlmStorage.Save(bidir, "$out/link.iolmbdr");
var config = OlmStorage.Load("064_RalsanexOlmCuifApplicationLayer/src/Properties/DefaultSetup.iolm"); config.OlmMeasures[0].WavelengthsUsed = new[] { 1550e-9, 1310e-9 };
OlmStorage.Save(config, "$out/link.iolmcfg");
var otdr = OlmStorage.Load("tests/Olm.Tests/Data/link.iolm").OlmMeasures[0]; foreach (Ralsanex.Otdr.SinglePulseTrace t in otdr.ReportingTraces) otdr.SinglePulseTraces.Add(t);
new OtdrOlmStorage().Otdr.SaveOlmMeasurement(otdr, "$out/link.trcx", true);
var data = OlmStorage.Load("tests/Olm.Tests/Data/simulated-link.iolm"); var instrument = new OlmInstrument("simulator:FTB-730", null, null);
var done = new ManualResetEvent(false); Exception error = null;
instrument.AsyncError += (s, e) => error = e.Error; instrument.AcquisitionCompleted += (s, e) => done.Set();
instrument.StartAcquisition(data.OlmMeasures[0]);
if (!done.WaitOne(600000)) throw new TimeoutException(); if (error != null) throw error;
var measured = instrument.Measurement; data.OlmMeasures.Clear(); data.Measures.Insert(0, measured); OlmStorage.Save(data, "$out/measured.iolm"); instrument.Dispose();
Console.WriteLine("measured: {0} elements, {1} traces, {2} acquisition steps", measured.LinkElements.Count, measured.SinglePulseTraces.Count, measured.MeasurementSteps.Count);
EOF
ls -l "$out/link.iolmbdr" "$out/link.iolmcfg" "$out/measured.iolm" "$out/link.trcx"
