#!/bin/bash
# Writes the OLM trial file link.iolm: the program's default setup (064's DefaultSetup resource: thresholds,
# identifiers) holding a completed measurement of one 800 m link (a 1.2 dB splice 300 m from its start, a reflective
# end) at 1550 and 1310 nm. Each wavelength's trace comes from 115's 7000 simulator, its events measured by 219's
# EventAnalysis; the link elements (start, splice, end), their events and fiber sections at each wavelength, and the
# link loss of each wavelength (its splice plus its fiber) are taken from those traces, which the measurement keeps as its
# reporting traces (the ones 064's Bellcore export and OTDR graph read). Saved by 207's OlmStorage. Run from the repository
# root after the build.
set -euo pipefail
out=${1:-tests/Olm.Tests/Data/link.iolm}
d=064_RalsanexOlmCuifApplicationLayer/bin/Debug/net48
rm -f "$out"
LD_LIBRARY_PATH=$PWD/stubs/native/bin MONO_PATH=$d csharp -r:$d/Ralsanex.Otdr.Instrument.dll -r:$d/Ralsanex.Otdr.dll -r:$d/Ralsanex.Otdr.SignalProcessing.dll -r:$d/Ralsanex.Kernos.dll -r:$d/Ralsanex.Olm.dll <<EOF
using Ralsanex.Otdr; using Ralsanex.Otdr.Instrument; using Ralsanex.Otdr.SignalProcessing; using Ralsanex.Olm;
Func<double, SinglePulseTrace> Acquire = wavelength => { var otdr = new Instrument7000("simulator:FTB-730", null); var config = otdr.OtdrCurrentConfiguration; config.Wavelength = wavelength; config.PhysicalEvents.Add(new PhysicalEvent { Position = 300, Loss = 1.2, Reflectance = double.NaN }); config.PhysicalEvents.Add(new PhysicalEvent { Position = 800, Loss = 60, Reflectance = -35 }); otdr.OtdrCurrentConfiguration = config; var done = new System.Threading.ManualResetEvent(false); otdr.OtdrAcquisitionCompleted += delegate { done.Set(); }; otdr.StartOtdrAcquisition(); if (!done.WaitOne(60000)) throw new TimeoutException(); var trace = (SinglePulseTrace)otdr.Trace; otdr.Dispose(); var analysis = new EventAnalysis(trace); analysis.SetSpans(0, 800, true); analysis.InsertEvent(new PhysicalEvent { Position = 300, CursorA = 300, CursorB = 300, SubCursorA = 300, SubCursorB = 300 }); return trace; };
var data = OlmStorage.Load("064_RalsanexOlmCuifApplicationLayer/src/Properties/DefaultSetup.iolm"); var measure = data.OlmMeasures[0];
var wavelengths = new[] { 1550e-9, 1310e-9 }; measure.WavelengthsUsed = wavelengths; measure.LinkLength = 800; measure.CompletionStatus = CompletionStatus.Completed;
foreach (var wavelength in wavelengths) { var trace = Acquire(wavelength); trace.FiberInformation.LocationsDirection = measure.FiberInformation.LocationsDirection; measure.ReportingTraces.Add(trace); var events = trace.PhysicalEvents; double loss = 0, previous = 0;
  for (int i = 0; i < events.Count; i++) { var e = events[i]; if (e.Position > 800.5) break; if (i > 0 && e.Position < 790) loss += e.Loss; loss += (e.Position - previous) * trace.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation; previous = e.Position;
    LinkElement element = null; foreach (LinkElement le in measure.LinkElements) if (Math.Abs(le.Position - e.Position) < 5) element = le;
    if (element == null) { element = new LinkElement { Position = e.Position, Type = e.Type == EventType.NegativeSplice ? LinkElementType.Splice : LinkElementType.Connector, Status = i == 0 ? LinkElementStatus.LinkStart : e.Position > 790 ? LinkElementStatus.LinkEnd : LinkElementStatus.None }; if (measure.LinkElements.Count > 0) element.PreviousFiberSection = new OlmFiberSection { Length = e.Position - measure.LinkElements[measure.LinkElements.Count - 1].Position }; measure.LinkElements.Add(element); }
    element.PhysicalEvents.Add(new OlmPhysicalEvent { Wavelength = wavelength, PhysicalEvent = e }); }
  measure.LinkResults.Add(new LinkResult { Wavelength = wavelength, Loss = loss }); Console.WriteLine("{0:F0} nm: link loss {1:F2} dB", wavelength * 1e9, loss); }
OlmStorage.Save(data, "$out");
foreach (LinkElement le in OlmStorage.Load("$out").OlmMeasures[0].LinkElements) { Console.Write("{0,6:F1} m", le.Position); foreach (OlmPhysicalEvent pe in le.PhysicalEvents) Console.Write("  {0:F0} nm loss {1:F2} dB refl {2:F1} dB", pe.Wavelength * 1e9, pe.PhysicalEvent.Loss, pe.PhysicalEvent.Reflectance); Console.WriteLine(); }
EOF
ls -l "$out"
# simulated-link.iolm: the default setup holding only the link the simulator is to measure (097's OlmInstrument simulates
# the elements of the measurement it is started on): a 0.5 dB splice at 300 m and a reflective fiber end at 800 m, at
# both wavelengths. Opened in the window and started, it gives a complete measurement on the simulator.
sim=$(dirname "$out")/simulated-link.iolm
rm -f "$sim"
LD_LIBRARY_PATH=$PWD/stubs/native/bin MONO_PATH=$d csharp -r:$d/Ralsanex.Otdr.dll -r:$d/Ralsanex.Olm.dll <<EOF
using Ralsanex.Otdr; using Ralsanex.Olm;
var data = OlmStorage.Load("064_RalsanexOlmCuifApplicationLayer/src/Properties/DefaultSetup.iolm"); var measure = data.OlmMeasures[0]; measure.WavelengthsUsed = new[] { 1550e-9, 1310e-9 };
foreach (var position in new[] { 300.0, 800.0 }) { var element = new LinkElement { Position = position }; foreach (var wavelength in measure.WavelengthsUsed) element.PhysicalEvents.Add(new OlmPhysicalEvent { Wavelength = wavelength, PhysicalEvent = new PhysicalEvent { Position = position, Loss = position < 800 ? 0.5 : 60, Reflectance = position < 800 ? double.NaN : -40 } }); measure.LinkElements.Add(element); }
OlmStorage.Save(data, "$sim");
EOF
ls -l "$sim"
