#!/bin/bash
# Writes the analyser's trial files: the one-way traces of one 800 m link, A to B and B to A (a 1.2/0.8 dB splice
# 300 m from A, a reflective end), acquired from 115's 7000 simulator at each of its wavelengths (1550 and 1310 nm, set
# in its configuration), their events measured by 219's EventAnalysis; the 1550 nm ones saved by 217's FileConverter as
# Bellcore files (a2b.sor, b2a.sor; a Bellcore file holds one wavelength); and the bidirectional file of both
# directions at both wavelengths (link.mbd, 219's BidirectionalAnalysis, 217's native format). The simulator leaves the trace's display range
# (the graph's dB height) unset: it is given as 219's BuildTraceFromGainModes gives it (saturation + 10 dB, up to 5 dB
# steps, at least 40 dB). Run from the repository root after the build.
set -euo pipefail
out=${1:-tests/OtdrF200.Tests/Data}
d=115_RalsanexOtdrInstrument/bin/Debug/net48; f=217_RalsanexOtdr/bin/Debug/net48
LD_LIBRARY_PATH=$PWD/stubs/native/bin MONO_PATH=$d:$f csharp -r:$d/Ralsanex.Otdr.Instrument.dll -r:$d/Ralsanex.Otdr.dll -r:$d/Ralsanex.Otdr.SignalProcessing.dll -r:$d/Ralsanex.Kernos.dll -r:$f/Ralsanex.Otdr.FileConverter.dll <<EOF
using Ralsanex.Otdr; using Ralsanex.Otdr.Instrument; using Ralsanex.Otdr.SignalProcessing;
Func<double, double, double, SinglePulseTrace> Acquire = (wavelength, splice, spliceLoss) => { var otdr = new Instrument7000("simulator:FTB-730", null); var config = otdr.OtdrCurrentConfiguration; config.Wavelength = wavelength; config.PhysicalEvents.Add(new PhysicalEvent { Position = splice, Loss = spliceLoss, Reflectance = double.NaN }); config.PhysicalEvents.Add(new PhysicalEvent { Position = 800, Loss = 60, Reflectance = -35 }); otdr.OtdrCurrentConfiguration = config; var done = new System.Threading.ManualResetEvent(false); otdr.OtdrAcquisitionCompleted += delegate { done.Set(); }; otdr.StartOtdrAcquisition(); if (!done.WaitOne(60000)) throw new TimeoutException(); var trace = (SinglePulseTrace)otdr.Trace; otdr.Dispose(); trace.DisplayRange = Math.Max(Math.Ceiling((trace.SaturationLevel + 10) / 5.0), 8) * 5; var analysis = new EventAnalysis(trace); analysis.SetSpans(0, 800, true); analysis.InsertEvent(new PhysicalEvent { Position = splice, CursorA = splice, CursorB = splice, SubCursorA = splice, SubCursorB = splice }); return trace; };
var ab = new OtdrData(); var ba = new OtdrData(); var bidir = new OtdrData();
foreach (var wavelength in new[] { 1550e-9, 1310e-9 }) { var a = Acquire(wavelength, 300, 1.2); var b = Acquire(wavelength, 500, 0.8); if (wavelength == 1550e-9) { ab.Measures.Add(a); ba.Measures.Add(b); } bidir.Measures.Add(new BidirectionalAnalysis().BuildBidirectionalTrace((SinglePulseTrace)a.Clone(), (SinglePulseTrace)b.Clone())); }
var converter = new FileConverter();
converter.Save(ab, "$out/a2b.sor", FileFormat.DorlerexBellcore200, true); converter.Save(ba, "$out/b2a.sor", FileFormat.DorlerexBellcore200, true);
converter.Save(bidir, "$out/link.mbd", FileFormat.Dorlerex, true);
foreach (BidirectionalTrace t in bidir.BidirectionalTraces) { Console.WriteLine("{0:F0} nm:", t.Wavelength * 1e9); foreach (var e in t.BidirectionalPhysicalEvents) Console.WriteLine("  {0,6:F1} m  loss {1,6:F2} dB  reflectance {2,6:F1} dB", e.Position, e.Loss, e.Reflectance); }
EOF
