/*
 * Converts OTDR traces between COM objects and managed trace objects, in both directions. Each
 * Convert overload copies scalar properties and rebuilds every child collection by calling the
 * matching element Convert overload, then probes optional versioned interfaces with "as" casts and
 * copies their members only when the cast succeeds. The COM-to-managed overloads release each COM
 * collection and the source trace with Marshal.FinalReleaseComObject once they are copied, so
 * callers must not touch those objects afterwards. The bidirectional overload converts both
 * directions first, then builds the paired event table and uses the two single-pulse traces to
 * fill in cursor positions that arrive as sample indices only.
 */
using System;
using Ralsanex.Kernos.Optical;
using ITrace = Ralsanex.Otdr.ConvertOtdrData.ITrace;
using ITrace2 = Ralsanex.Otdr.ConvertOtdrData.ITrace2;
using ITrace3 = Ralsanex.Otdr.ConvertOtdrData.ITrace3;
using ITrace4 = Ralsanex.Otdr.ConvertOtdrData.ITrace4;
using ITrace5 = Ralsanex.Otdr.ConvertOtdrData.ITrace5;
using ITrace6 = Ralsanex.Otdr.ConvertOtdrData.ITrace6;
using IBidirectionalTrace = Ralsanex.Otdr.ConvertOtdrData.IBidirectionalTrace;
using IBidirectionalTrace2 = Ralsanex.Otdr.ConvertOtdrData.IBidirectionalTrace2;
using IEvent = Ralsanex.Otdr.ConvertOtdrData.IEvent;
using IPhysicalEvent = Ralsanex.Otdr.ConvertOtdrData.IPhysicalEvent;
using IPhysicalEvent2 = Ralsanex.Otdr.ConvertOtdrData.IPhysicalEvent2;
using IBidirectionalPhysicalEvent = Ralsanex.Otdr.ConvertOtdrData.IBidirectionalPhysicalEvent;
using IFiber = Ralsanex.Otdr.ConvertOtdrData.IFiber;
using IFiber2 = Ralsanex.Otdr.ConvertOtdrData.IFiber2;
using IBidirectionalFiber = Ralsanex.Otdr.ConvertOtdrData.IBidirectionalFiber;

namespace Ralsanex.Otdr
{
    internal static partial class ConvertOtdrData
    {
        #region Convert

        /// <summary>
        /// Builds a managed trace from a COM trace and, optionally, the COM fiber record that goes
        /// with it. A single-pulse COM trace becomes a SinglePulseTrace; any other kind becomes a
        /// plain Trace that only gets the common members. A null trace returns null and the fiber
        /// is ignored. The COM trace is finally released, so the caller's reference is dead on
        /// return.
        /// </summary>
        internal static Trace Convert(ITrace trace, IFiber fiber)
        {
            if (trace == null)
                return null;

            Trace trace2;
            ISinglePulseTrace traceSpt = trace as ISinglePulseTrace;
            // Stays null for non-single-pulse traces; later steps test it to skip the
            // single-pulse-only work.
            SinglePulseTrace traceSpt2 = null;
            if (traceSpt != null)
            {
                // Both locals point to the same object: trace2 is used for the common members,
                // traceSpt2 for the single-pulse ones.
                trace2 = traceSpt2 = new SinglePulseTrace();
                traceSpt2.SamplingPeriod = traceSpt.SamplingPeriod;
                traceSpt2.RawSamples = ((IRawSamples)traceSpt).RawSamples;
                IAcquisitionDataCollection acquisitionDatas = traceSpt.AcquisitionDatas;
                if (acquisitionDatas != null)
                {
                    for (int i = 0; i < acquisitionDatas.Count; i++)
                        traceSpt2.AcquisitionDatas.Add(Convert(acquisitionDatas[i]));
                    // Drops the runtime callable wrapper's references at once instead of waiting
                    // for garbage collection; the collection must not be read after this.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(acquisitionDatas);
                }
                traceSpt2.ExpectedInjection = traceSpt.ExpectedInjection;
                traceSpt2.InjectionCorrection = traceSpt.InjectionCorrection;
                traceSpt2.CalibratedFrontEndConnectorLoss = traceSpt.CalibratedFrontEndConnectorLoss;
                traceSpt2.RangeStart = traceSpt.RangeStart;
                traceSpt2.RangeEnd = traceSpt.RangeEnd;
                traceSpt2.SaturationLevel = traceSpt.SaturationLevel;
                // The acquisition settings come through a separate optional interface; without it,
                // wavelength, range, pulse and the other settings keep their defaults.
                IAcquisitionSettings ias = trace as IAcquisitionSettings;
                if (ias != null)
                {
                    traceSpt2.Wavelength = ias.Wavelength;
                    traceSpt2.Range = ias.Range;
                    traceSpt2.Pulse = ias.Pulse;
                    // The COM duration is a whole number of seconds, for example 30 becomes a
                    // TimeSpan of 30 seconds.
                    traceSpt2.Duration = new TimeSpan(0, 0, ias.Duration);
                    traceSpt2.RealTime = ias.RealTime;
                    traceSpt2.HighResolution = ias.HighResolution;
                    // Read after the acquisition data list has been filled above, so the lookup
                    // sees the copied entries; when it yields null the acquisition offset stays
                    // unset.
                    AcquisitionData ad = traceSpt2.AcquisitionDataAtInjection;
                    if (ad != null)
                        traceSpt2.AcquisitionOffset = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(ad.PulseSamplingDelay);
                }
                ISinglePulseTrace2 isp2 = trace as ISinglePulseTrace2;
                if (isp2 != null)
                {
                    // The COM scale factor is stored as the raw samples factor.
                    traceSpt2.RawSamplesFactor = isp2.ScaleFactor;
                }
                ISinglePulseTrace3 isp3 = trace as ISinglePulseTrace3;
                if (isp3 != null)
                {
                    ICustomIDCollection customIDList = isp3.CustomIDList;
                    if (customIDList != null)
                    {
                        for (int i = 0; i < customIDList.Count; i++)
                            traceSpt2.CustomIDList.Add(Convert(customIDList[i]));
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(customIDList);
                    }
                    // The thresholds are converted through their own overload.
                    traceSpt2.Thresholds = Convert(isp3.Thresholds);
                    traceSpt2.IncludeSpanStart = isp3.IncludeSpanStart;
                    traceSpt2.IncludeSpanEnd = isp3.IncludeSpanEnd;
                    traceSpt2.ReflectiveEndOfFiber = isp3.ReflectiveEndOfFiber;
                    // This assigns the whole flag set from the COM object, so no earlier flag on
                    // MissingData survives.
                    traceSpt2.MissingData = isp3.MissingData;
                }
                else
                {
                    // Without the version 3 interface no thresholds were copied, so the Thresholds
                    // flag is added to MissingData to record that.
                    traceSpt2.MissingData |= SinglePulseTrace.MissingDataFlags.Thresholds;
                }
                ISinglePulseTrace4 isp4 = trace as ISinglePulseTrace4;
                if (isp4 != null)
                {
                    IEventCollection eventCollection = isp4.InternalModuleReflectances;
                    if (eventCollection != null)
                    {
                        for (int i = 0; i < eventCollection.Count; i++)
                        {
                            // Entries whose converted form is not a PhysicalEvent, such as a fiber
                            // section, are dropped from the internal module reflectances.
                            PhysicalEvent physicalEvent = Convert(eventCollection[i]) as PhysicalEvent;
                            if (physicalEvent != null)
                                traceSpt2.InternalModuleReflectances.Add(physicalEvent);
                        }
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(eventCollection);
                    }
                }
                ISinglePulseTrace5 isp5 = trace as ISinglePulseTrace5;
                if (isp5 != null)
                {
                    traceSpt2.LoopbackExtract = isp5.LoopbackExtract;
                    traceSpt2.LoopLength = isp5.LoopLength;
                }
            }
            else
            {
                //Null object
                trace2 = new Trace();
            }

            // Becomes true once any converted physical event or fiber section has CursorA
            // different from Position; after that the remaining events are still added but no
            // longer checked.
            bool eventChanged = false;
            IEventCollection ec = trace.EventTable;
            if (ec != null)
            {
                // Every converted event is added in the COM order, whatever its type.
                for (int i = 0; i < ec.Count; i++)
                {
                    Event e = Convert(ec[i]);
                    if (!eventChanged)
                    {
                        PhysicalEvent pe = e as PhysicalEvent;
                        if (pe != null)
                        {
                            if (pe.CursorA != pe.Position)
                                eventChanged = true;
                        }
                        else
                        {
                            FiberSection fs = e as FiberSection;
                            if (fs != null)
                            {
                                if (fs.CursorA != fs.Position)
                                    eventChanged = true;
                            }
                        }
                    }
                    trace2.EventTable.Add(e);
                }
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(ec);
            }
            trace2.DisplayRange = trace.DisplayRange;
            trace2.InjectionLevel = trace.InjectionLevel;
            trace2.Comment = trace.Comment;
            // The job information conversion is given the new managed trace as well as the COM
            // data.
            trace2.JobInformation = Convert(trace.JobInformation, trace2);
            // Marks the COM date as UTC without shifting its clock value, for example 10:00 stays
            // 10:00 with Kind set to Utc.
            trace2.DateTime = DateTime.SpecifyKind(trace.Date, DateTimeKind.Utc);
            // The converted module information is cast to UnitInformation; a null result stays
            // null, while a result of any other type throws.
            trace2.UnitA = (UnitInformation)Convert(trace.ModuleInformation);
            // Each fiber section characteristic is converted and appended, then the COM collection
            // is released.
            IPhysicalFiberSectionCharacteristicsCollection pfsc = trace.PhysicalFiberCharacteristics;
            if (pfsc != null)
            {
                for (int i = 0; i < pfsc.Count; i++)
                    trace2.PhysicalFiberCharacteristics.Add(Convert(pfsc[i]));
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(pfsc);
            }
            trace2.SoftwareContext = Convert(trace.SoftwareContext);
            trace2.RmsNoise = trace.RmsNoise;
            trace2.SpansLoss = trace.SpansLoss;
            trace2.SpansLength = trace.SpansLength;
            // The COM total ORL maps to the managed spans ORL.
            trace2.SpansOrl = trace.TotalOrl;
            // Each later trace interface version adds members; when the COM object lacks a
            // version, those members keep their managed defaults.
            ITrace2 t2 = trace as ITrace2;
            if (t2 != null)
            {
                trace2.RbsInternalModuleFiber = t2.RbsInternalModuleFiber;
                trace2.FiberCInjectionLevelCorrection = t2.FiberCInjectionLevelCorrection;
            }
            ITrace3 t3 = trace as ITrace3;
            if (t3 != null)
            {
                trace2.ModuleTemperature = t3.ModuleTemperature;
            }
            ITrace4 t4 = trace as ITrace4;
            if (t4 != null)
            {
                trace2.ApdTemperature = t4.ApdTemperature;
            }
            ITrace5 t5 = trace as ITrace5;
            if (t5 != null)
            {
                trace2.LiveFiberPower = t5.LiveFiberPower;
            }
            ITrace6 t6 = trace as ITrace6;
            if (t6 != null)
            {
                // Permissions is only copied here, and the recalculation check below reads it, so
                // a trace without ITrace6 relies on the default value.
                trace2.Permissions = t6.Permissions;
            }
            // Macrobend thresholds need the version 3 interface, tested only inside this block, so
            // a COM trace with that interface but not the base one gets no thresholds at all.
            ConvertOtdrData.IEventDetectionThresholds edt = trace as ConvertOtdrData.IEventDetectionThresholds;
            if (edt != null)
            {
                trace2.EventDetectionThresholds.SpliceLoss = edt.SpliceLoss;
                trace2.EventDetectionThresholds.Reflectance = edt.Reflectance;
                trace2.EventDetectionThresholds.EndOfFiber = edt.EndOfFiber;
                trace2.EventDetectionThresholds.EndOfFiberWDM = edt.EndOfFiberWDM;
                ConvertOtdrData.IEventDetectionThresholds3 edt3 = trace as ConvertOtdrData.IEventDetectionThresholds3;
                if (edt3 != null)
                {
                    trace2.EventDetectionThresholds.MacrobendDetection = edt3.MacrobendDetection;
                    IMacrobendDetectionThresholdCollection edtc = edt3.MacrobendDetectionThresholds;
                    if (edtc != null)
                    {
                        for (int i = 0; i < edtc.Count; i++)
                            trace2.EventDetectionThresholds.MacrobendDetectionThresholds.Add(Convert(edtc[i]));
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(edtc);
                    }
                }
            }
            ConvertOtdrData.ITemplateInformation ti = trace as ConvertOtdrData.ITemplateInformation;
            if (ti != null)
            {
                trace2.TemplateComment = ti.TemplateComment;
                trace2.UsedAsReference = ti.UsedAsReference;
                trace2.ReferenceFileName = ti.ReferenceFileName;
                trace2.RemovedUnmatchedEvents = ti.RemovedUnmatchedEvents;
                trace2.TemplateSuccess = ti.TemplateSuccess;
            }
            ConvertOtdrData.IBinaryBlock bi = trace as ConvertOtdrData.IBinaryBlock;
            if (bi != null)
            {
                trace2.BinaryBlock = bi.BinaryBlock;
            }

			// Positions are recalculated only for single-pulse traces whose events had been moved
			// away from their CursorA and whose permissions are not None.
			if (eventChanged && traceSpt2 != null && traceSpt2.Permissions != TracePermission.None)
			{
				traceSpt2.RecalculatePositions();
			}

			// The fiber details are written through traceSpt2, which is null when the COM trace is
			// not a single-pulse trace. A fiber passed with any other trace kind is therefore
			// skipped here.
			if (fiber != null && traceSpt2 != null)
            {
                // The cable identifier and manufacturer go into a new CableInformation.
                CableInformation ci = new CableInformation();
                ci.Id = fiber.Cable;
                ci.Manufacturer = fiber.CableManufacturer;
                traceSpt2.CableInformation = ci;
                OtdrFiberInformation fi = new OtdrFiberInformation();
                fi.Code = Convert(fiber.FiberCode);
                fi.Color = fiber.Color;
                fi.Id = fiber.Identifier;
                fi.LocationA = fiber.LocationA;
                fi.LocationB = fiber.LocationB;
                fi.Ribbon = fiber.Ribbon;
                fi.Type = fiber.Type;
                // The extra identifiers and port number come from an optional interface on the
                // fiber; without it they stay unset.
                IVMobileData mvd = fiber as IVMobileData;
                if (mvd != null)
                {
                    fi.Ipid1 = mvd.Ipid1;
                    fi.Ipid2 = mvd.Ipid2;
                    fi.PortNumber = mvd.PortNumber;
                }
				IFiber2 fiber2 = fiber as IFiber2;
				if (fiber2 != null)
				{
					fi.LocationsDirection = fiber2.LocationsDirection;
				}
				traceSpt2.FiberInformation = fi;
                // The fiber's origin becomes the trace's data origin.
                traceSpt2.DataOrigin = fiber.Origin;
            }

            // Releases the source COM trace itself; it must be the last use of the object.
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(trace);
            return trace2;
        }

        /// <summary>
        /// Builds a COM trace from a managed one. Only a SinglePulseTrace is converted; a plain
        /// Trace or any other subclass returns null, as does a null input. COM collections are
        /// created and assigned only when the managed list has entries, so an empty list leaves the
        /// COM property untouched.
        /// </summary>
        internal static ITrace Convert(Trace trace)
        {
            if (ReferenceEquals(trace, null))
                return null;

            ITrace5 trace2;
            SinglePulseTrace tracesp = trace as SinglePulseTrace;
            if (tracesp != null)
            {
                // The COM class is located by its CLSID and instantiated through Activator; the
                // direct cast to ISinglePulseTrace2 throws if the object lacks that interface.
                Type typeSpt = Type.GetTypeFromCLSID(new Guid(0x949F99B4U, 0x1484, 0x4614, 0xBC, 0x77, 0x33, 0x9C, 0x26, 0xBC, 0x1C, 0x64));
                ISinglePulseTrace2 spt = (ISinglePulseTrace2)Activator.CreateInstance(typeSpt);
                spt.SamplingPeriod = tracesp.SamplingPeriod;
                ((IRawSamples)spt).RawSamples = tracesp.RawSamples;
                if (tracesp.AcquisitionDatas.Count > 0)
                {
                    // Collections are COM objects too, created by CLSID and filled one converted
                    // element at a time before being assigned.
                    Type typeAd = Type.GetTypeFromCLSID(new Guid(0x0DEC2415U, 0xC7FA, 0x4393, 0x87, 0xD1, 0x1E, 0xFB, 0x71, 0xD1, 0xCE, 0xAB));
                    IAcquisitionDataCollection acquisitionDatas = (IAcquisitionDataCollection)Activator.CreateInstance(typeAd);
                    foreach (AcquisitionData ad in tracesp.AcquisitionDatas)
                        acquisitionDatas.Add(Convert(ad));
                    spt.AcquisitionDatas = acquisitionDatas;
                }
                spt.ExpectedInjection = tracesp.ExpectedInjection;
                spt.InjectionCorrection = tracesp.InjectionCorrection;
                spt.CalibratedFrontEndConnectorLoss = tracesp.CalibratedFrontEndConnectorLoss;
                spt.RangeStart = tracesp.RangeStart;
                spt.RangeEnd = tracesp.RangeEnd;
                spt.SaturationLevel = tracesp.SaturationLevel;
                IAcquisitionSettings ias = spt as IAcquisitionSettings;
                if (ias != null)
                {
                    ias.Wavelength = tracesp.Wavelength;
                    ias.Range = tracesp.Range;
                    ias.Pulse = tracesp.Pulse;
                    // Only whole seconds reach COM: a duration of 90.7 seconds is truncated to 90.
                    ias.Duration = (Int32)tracesp.Duration.TotalSeconds;
                    ias.RealTime = tracesp.RealTime;
                    ias.HighResolution = tracesp.HighResolution;
                }
                // Written unconditionally because spt is already typed as ISinglePulseTrace2.
                spt.ScaleFactor = tracesp.RawSamplesFactor;
                ISinglePulseTrace3 isp3 = spt as ISinglePulseTrace3;
                if (isp3 != null)
                {
                    // An empty custom ID list creates no COM collection.
                    if (tracesp.CustomIDList.Count > 0)
                    {
                        Type typeCustomId = Type.GetTypeFromCLSID(new Guid(0xE9610FFEU, 0xBA75, 0x432E, 0xB1, 0x23, 0xF5, 0x0F, 0x1E, 0xCF, 0x6D, 0x5D));
                        ICustomIDCollection customId = (ICustomIDCollection)Activator.CreateInstance(typeCustomId);
                        foreach (CustomID ci in tracesp.CustomIDList)
                            customId.Add(Convert(ci));
                        isp3.CustomIDList = customId;
                    }
                    // Thresholds and MissingData are written only when the COM object supports
                    // version 3, so a lower version drops them.
                    isp3.Thresholds = Convert(tracesp.Thresholds);
                    isp3.MissingData = tracesp.MissingData;
                    isp3.IncludeSpanStart = tracesp.IncludeSpanStart;
                    isp3.IncludeSpanEnd = tracesp.IncludeSpanEnd;
                    isp3.ReflectiveEndOfFiber = tracesp.ReflectiveEndOfFiber;
                }
                ISinglePulseTrace4 isp4 = spt as ISinglePulseTrace4;
                if (isp4 != null)
                {
                    if (tracesp.InternalModuleReflectances.Count > 0)
                    {
                        Type typePhysicalEvent = Type.GetTypeFromCLSID(new Guid(0x67676352U, 0xE47F, 0x4ED7, 0x8D, 0x08, 0x4E, 0x46, 0xD7, 0x19, 0x0B, 0x63));
                        // Only events converted from the managed list are added; the collection is
                        // assigned only when that list is non-empty.
                        ConvertOtdrData.IEventCollection internalModuleReflectances = (ConvertOtdrData.IEventCollection)Activator.CreateInstance(typePhysicalEvent);
                        foreach (Event pe in tracesp.InternalModuleReflectances)
                            internalModuleReflectances.Add(Convert(pe));
                        isp4.InternalModuleReflectances = internalModuleReflectances;
                    }
                }
                ISinglePulseTrace5 isp5 = spt as ISinglePulseTrace5;
                if (isp5 != null)
                {
                    isp5.LoopbackExtract = tracesp.LoopbackExtract;
                    isp5.LoopLength = tracesp.LoopLength;
                }
                // The cast throws if the COM object does not implement ITrace5; all common members
                // below are written through this reference.
                trace2 = (ITrace5)spt;
            }
            else
            {
                return null;
            }

            if (trace.EventTable.Count > 0)
            {
                Type typeEvent = Type.GetTypeFromCLSID(new Guid(0x67676352U, 0xE47F, 0x4ED7, 0x8D, 0x08, 0x4E, 0x46, 0xD7, 0x19, 0x0B, 0x63));
                IEventCollection eventTable = (IEventCollection)Activator.CreateInstance(typeEvent);
                foreach (Event ev in trace.EventTable)
                    eventTable.Add(Convert(ev));
                trace2.EventTable = eventTable;
            }
            trace2.DisplayRange = trace.DisplayRange;
            trace2.InjectionLevel = trace.InjectionLevel;
            trace2.Comment = trace.Comment;
            // Job information is converted with the managed trace passed alongside it.
            trace2.JobInformation = Convert(trace.JobInformation, trace);
            // The managed DateTime is written as is, whatever its Kind.
            trace2.Date = trace.DateTime;
            // A null UnitA leaves the COM module information untouched.
            if (!ReferenceEquals(trace.UnitA, null))
                trace2.ModuleInformation = Convert(trace.UnitA);
            if (trace.PhysicalFiberCharacteristics.Count > 0)
            {
                Type typePhysicalFiberCharacteristics = Type.GetTypeFromCLSID(new Guid(0x37BAA8C7U, 0x2FD7, 0x4ED8, 0xB8, 0xF7, 0xFC, 0x80, 0xEC, 0xC9, 0xAE, 0x95));
                IPhysicalFiberSectionCharacteristicsCollection pfc = (IPhysicalFiberSectionCharacteristicsCollection)Activator.CreateInstance(typePhysicalFiberCharacteristics);
                foreach (PhysicalFiberCharacteristics pfc2 in trace.PhysicalFiberCharacteristics)
                    pfc.Add(Convert(pfc2));
                trace2.PhysicalFiberCharacteristics = pfc;
            }
            trace2.SoftwareContext = Convert(trace.SoftwareContext);
            trace2.RmsNoise = trace.RmsNoise;
            trace2.SpansLoss = trace.SpansLoss;
            trace2.SpansLength = trace.SpansLength;
            // The managed spans ORL maps back to the COM total ORL.
            trace2.TotalOrl = trace.SpansOrl;
            // These members are written with no interface check, since trace2 is already an
            // ITrace5.
            trace2.RbsInternalModuleFiber = trace.RbsInternalModuleFiber;
            trace2.FiberCInjectionLevelCorrection = trace.FiberCInjectionLevelCorrection;
            trace2.ModuleTemperature = trace.ModuleTemperature;
            trace2.ApdTemperature = trace.ApdTemperature;
            trace2.LiveFiberPower = trace.LiveFiberPower;
            ITrace6 t6 = trace2 as ITrace6;
            if (t6 != null)
            {
                t6.Permissions = trace.Permissions;
            }
            ConvertOtdrData.IEventDetectionThresholds edt = trace2 as ConvertOtdrData.IEventDetectionThresholds;
            if (edt != null)
            {
                edt.SpliceLoss = trace.EventDetectionThresholds.SpliceLoss;
                edt.Reflectance = trace.EventDetectionThresholds.Reflectance;
                edt.EndOfFiber = trace.EventDetectionThresholds.EndOfFiber;
                edt.EndOfFiberWDM = trace.EventDetectionThresholds.EndOfFiberWDM;
                ConvertOtdrData.IEventDetectionThresholds3 edt3 = trace2 as ConvertOtdrData.IEventDetectionThresholds3;
                if (edt3 != null)
                {
                    edt3.MacrobendDetection = trace.EventDetectionThresholds.MacrobendDetection;
                    // Unlike the other collections, the macrobend threshold collection is created
                    // and assigned even when the managed list is empty.
                    Type typeMacrobendDetectionThreshold = Type.GetTypeFromCLSID(new Guid(0x496D4A69U, 0x1C06, 0x44EE, 0x8D, 0x92, 0xB8, 0x41, 0x5F, 0x7E, 0x33, 0x48));
                    ConvertOtdrData.IMacrobendDetectionThresholdCollection edtc = (ConvertOtdrData.IMacrobendDetectionThresholdCollection)Activator.CreateInstance(typeMacrobendDetectionThreshold);
                    foreach (MacrobendDetectionThreshold mdt in trace.EventDetectionThresholds.MacrobendDetectionThresholds)
                        edtc.Add(Convert(mdt));
                    edt3.MacrobendDetectionThresholds = edtc;
                }
            }
            ConvertOtdrData.ITemplateInformation ti = trace2 as ConvertOtdrData.ITemplateInformation;
            if (ti != null)
            {
                ti.TemplateComment = trace.TemplateComment;
                ti.UsedAsReference = trace.UsedAsReference;
                ti.ReferenceFileName = trace.ReferenceFileName;
                ti.RemovedUnmatchedEvents = trace.RemovedUnmatchedEvents;
                ti.TemplateSuccess = trace.TemplateSuccess;
            }
            ConvertOtdrData.IBinaryBlock bi = trace2 as ConvertOtdrData.IBinaryBlock;
            if (bi != null)
            {
                bi.BinaryBlock = trace.BinaryBlock;
            }

            // The ITrace5 reference is returned as the base ITrace interface.
            return (ITrace)trace2;
        }

        /// <summary>
        /// Builds a managed bidirectional trace from a COM one, handing each direction the matching
        /// fiber record when one is given. Both directional traces are converted first because the
        /// event pairing below uses them to fill in missing positions. A null trace returns null,
        /// and the COM trace and its events are released before returning.
        /// </summary>
        internal static BidirectionalTrace Convert(IBidirectionalTrace trace, IBidirectionalFiber bidirFiber)
        {
            if (trace == null)
                return null;

            BidirectionalTrace trace2 = new BidirectionalTrace();
            trace2.DateTime = trace.Date;
            trace2.Tolerance = trace.Tolerance;
            if (bidirFiber == null)
            {
                // With no bidirectional fiber, both directions are converted without fiber
                // details.
                trace2.TraceAB = Convert(trace.TraceAB, null);
                trace2.TraceBA = Convert(trace.TraceBA, null);
            }
            else
            {
                trace2.TraceAB = Convert(trace.TraceAB, bidirFiber.FiberAB);
                trace2.TraceBA = Convert(trace.TraceBA, bidirFiber.FiberBA);
            }
            // Either of these is null when its direction is missing or is not single-pulse; the
            // position helpers then return without changing anything.
            SinglePulseTrace tabt = trace2.TraceAB as SinglePulseTrace;
            SinglePulseTrace tbat = trace2.TraceBA as SinglePulseTrace;

            IBidirectionalEventCollection ec = trace.EventTable;
            if (ec != null)
            {
                for (int i = 0; i < ec.Count; i++)
                {
                    IBidirectionalEvent e = ec[i];
                    IBidirectionalPhysicalEvent pe = e as IBidirectionalPhysicalEvent;
                    if (pe != null)
                    {
                        BidirectionalPhysicalEvent bpe = new BidirectionalPhysicalEvent();
                        bpe.Comment = pe.Comment;
                        bpe.EventAB = Convert(pe.EventAB);
                        bpe.EventBA = Convert(pe.EventBA);
                        // The paired event takes the highest reflectance and the mean length, loss
                        // and position of the two directions.
                        bpe.Reflectance = pe.HighestReflectance;
                        bpe.Length = pe.MeanLength;
                        bpe.Loss = pe.MeanLoss;
                        bpe.Position = pe.MeanPosition;
                        // The COM status is converted through uint before the cast to EventStatus.
                        bpe.Status = (EventStatus)(uint)pe.Status;
                        bpe.Type = pe.Type;
                        ConvertOtdrData.IEventState eventState = pe as ConvertOtdrData.IEventState;
                        if (eventState != null)
                            bpe.Changed = eventState.EventChanged;
                        // The cursors span the mean position and length, for example Position 1200
                        // with Length 0.5 gives CursorA 1200 and CursorB 1200.5.
                        bpe.CursorA = bpe.Position;
                        bpe.CursorB = bpe.Position + bpe.Length;
                        // Each directional event gets positions from its own trace's sample
                        // indices when all its cursors came across as zero.
                        ReplacePhysicalEventPosition(tabt, bpe.EventAB as PhysicalEvent);
                        ReplacePhysicalEventPosition(tbat, bpe.EventBA as PhysicalEvent);
                        trace2.EventTable.Add(bpe);
                    }
                    else
                    {
                        // Events that are neither physical events nor fiber sections are skipped
                        // but still released.
                        IBidirectionalFiberSection fs = e as IBidirectionalFiberSection;
                        if (fs != null)
                        {
                            BidirectionalFiberSection bfs = new BidirectionalFiberSection();
                            bfs.Comment = fs.Comment;
                            bfs.EventAB = Convert(fs.EventAB);
                            bfs.EventBA = Convert(fs.EventBA);
                            bfs.Length = fs.MeanLength;
                            bfs.Loss = fs.MeanLoss;
                            bfs.Position = fs.MeanPosition;
                            ConvertOtdrData.IEventState eventState = fs as ConvertOtdrData.IEventState;
                            if (eventState != null)
                                bfs.Changed = eventState.EventChanged;
                            bfs.CursorA = bfs.Position;
                            bfs.CursorB = bfs.Position + bfs.Length;
                            ReplaceFiberSectionPosition(tabt, bfs.EventAB as FiberSection);
                            ReplaceFiberSectionPosition(tbat, bfs.EventBA as FiberSection);
                            trace2.EventTable.Add(bfs);
                        }
                    }
                    // Each COM event is released after use, whichever branch handled it.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(e);
                }
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(ec);

                // When the table lacks a span start or a span end, the span flags are rebuilt from
                // scratch: cleared on every bidirectional physical event, then SpanStart is set on
                // the first and SpanEnd on the last. With three events, index 0 gets SpanStart and
                // index 2 gets SpanEnd; a single event gets both; with none, nothing changes.
                if (trace2.EventTable.SpanStartEvent == null || trace2.EventTable.SpanEndEvent == null)
				{
                    for (int i = 0; i < trace2.BidirectionalPhysicalEvents.Count; i++)
                    {
                        PhysicalEvent pe = trace2.BidirectionalPhysicalEvents[i];
                        // XOR clears the bit here only because the test above shows it is set.
                        if ((pe.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                            pe.Status = pe.Status ^ EventStatus.SpanStart;
                        if ((pe.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                            pe.Status = pe.Status ^ EventStatus.SpanEnd;
                        if (i == 0)
                            pe.Status = pe.Status | EventStatus.SpanStart;
                        if (i == trace2.BidirectionalPhysicalEvents.Count - 1)
                            pe.Status = pe.Status | EventStatus.SpanEnd;
                    }
                }
            }

            // Thresholds, the span-inclusion flags and MissingData come only from the version 2
            // interface.
            IBidirectionalTrace2 trace3 = trace as IBidirectionalTrace2;
            if (trace3 != null)
            {
                trace2.Thresholds = Convert(trace3.Thresholds);
                trace2.IncludeSpanStart = trace3.IncludeSpanStart;
                trace2.IncludeSpanEnd = trace3.IncludeSpanEnd;
                trace2.MissingData = trace3.MissingData;
            }
            else
            {
                // Without that interface the missing thresholds are recorded by adding the
                // Thresholds flag.
                trace2.MissingData |= SinglePulseTrace.MissingDataFlags.Thresholds;
            }

            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(trace);
            return trace2;
        }

        /// <summary>
        /// Fills in the cursor positions of a directional physical event from its sample indices,
        /// using the trace that owns those samples. It acts only when all four cursors are exactly
        /// 0.0, which it takes to mean no positions were supplied; any non-zero cursor leaves the
        /// event as it is.
        /// </summary>
        private static void ReplacePhysicalEventPosition(SinglePulseTrace singlePulseTrace, PhysicalEvent physicalEvent)
        {
            if (singlePulseTrace == null || physicalEvent == null)
                return;
            if (physicalEvent.SubCursorA == 0.0 && physicalEvent.CursorA == 0.0 && physicalEvent.CursorB == 0.0 && physicalEvent.SubCursorB == 0.0)
            {
                physicalEvent.SubCursorA = singlePulseTrace.ConvertSampleIndexToPosition(physicalEvent.SubCursorAIndex);
                physicalEvent.CursorA = singlePulseTrace.ConvertSampleIndexToPosition(physicalEvent.CursorAIndex);
                physicalEvent.CursorB = singlePulseTrace.ConvertSampleIndexToPosition(physicalEvent.CursorBIndex);
                physicalEvent.SubCursorB = singlePulseTrace.ConvertSampleIndexToPosition(physicalEvent.SubCursorBIndex);
                // Position and Length are derived from the new main cursors, for example CursorA
                // 100.0 and CursorB 100.3 give Position 100.0 and Length 0.3; the sub-cursors do
                // not affect them.
                physicalEvent.Position = physicalEvent.CursorA;
                physicalEvent.Length = physicalEvent.CursorB - physicalEvent.CursorA;
            }
        }

        /// <summary>
        /// Does the same for a fiber section, which has only the two main cursors; both must be
        /// exactly 0.0 for the indices to be converted.
        /// </summary>
        private static void ReplaceFiberSectionPosition(SinglePulseTrace singlePulseTrace, FiberSection fiberSection)
        {
            if (singlePulseTrace == null || fiberSection == null)
                return;
            if (fiberSection.CursorA == 0.0 && fiberSection.CursorB == 0.0)
            {
                fiberSection.CursorA = singlePulseTrace.ConvertSampleIndexToPosition(fiberSection.CursorAIndex);
                fiberSection.CursorB = singlePulseTrace.ConvertSampleIndexToPosition(fiberSection.CursorBIndex);
                // The section starts at CursorA and its length is the distance between the two
                // cursors.
                fiberSection.Position = fiberSection.CursorA;
                fiberSection.Length = fiberSection.CursorB - fiberSection.CursorA;
            }
        }
        #endregion
    }
}
