/*
 * Converts OTDR measurement data in both directions between managed model objects (OtdrData,
 * BidirectionalTrace, BasicThreshold, ThresholdValue, CustomID, MacrobendDetectionThreshold) and
 * COM objects created by CLSID through Type.GetTypeFromCLSID and Activator.CreateInstance. The
 * COM-to-managed overloads copy values out and then call Marshal.FinalReleaseComObject on the
 * wrappers they read, so the caller gives up those inputs. The managed-to-COM overloads build new
 * COM objects and return them without releasing anything. Both directions route nested values
 * through the matching Convert overload, and optional interfaces (IBidirectionalTrace2,
 * IBasicThreshold2, IFiber2, IEventState, IVMobileData) are probed with "as" so that missing
 * capabilities are skipped rather than failing. FixEmptyBellcoreString rewrites single-space
 * strings in an existing COM tree in place, and IAcquisitionData declares a COM interface layout.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Otdr
{
    internal static partial class ConvertOtdrData
    {
        /// <summary>
        /// Builds a COM bidirectional trace from the managed one: it copies the header fields,
        /// converts both directional traces, rebuilds the event table entry by entry, and sets the
        /// thresholds and span flags only when the created object also implements
        /// IBidirectionalTrace2. A null trace returns null before any COM object is created.
        /// </summary>
        internal static IBidirectionalTrace Convert(BidirectionalTrace trace)
        {
            // CLSIDs of the COM classes this method instantiates; each is parsed into a Guid and
            // resolved with Type.GetTypeFromCLSID before Activator.CreateInstance.
            const string bidirectionalEventClsid = "50BC1105-D83F-449D-ACCB-7C5F02DD6F46";
            const string bidirectionalEventCollectionClsid = "A85C64E1-0FF3-427E-9502-694BFC6698B2";
            const string bidirectionalFiberSectionClsid = "6783BCCE-01EF-43FF-84FF-ECDE1F9788C4";
            const string bidirectionalTraceClsid = "26886978-92DC-4BFA-83DB-14CEBDA7A556";

            if (null == trace)
            {
                return null;
            }

            // The event and fiber-section types are resolved once, before the loop, so each table
            // entry only pays for Activator.CreateInstance.
            var t = Type.GetTypeFromCLSID(new Guid(bidirectionalTraceClsid));
            var obdBidirectionalEvent = Type.GetTypeFromCLSID(new Guid(bidirectionalEventClsid));
            var obdBidirectionalFiberSection = Type.GetTypeFromCLSID(new Guid(bidirectionalFiberSectionClsid));
            // The new object is cast straight to IBidirectionalTrace, so a class that does not
            // implement it fails here with an InvalidCastException.
            var i = (IBidirectionalTrace)Activator.CreateInstance(t);

            i.Date = trace.DateTime;
            i.Tolerance = trace.Tolerance;
            // Each direction goes through the single-direction Convert overload, so TraceAB and
            // TraceBA are converted independently and either may come back as whatever that
            // overload returns for a null input.
            i.TraceAB = Convert(trace.TraceAB);
            i.TraceBA = Convert(trace.TraceBA);

            var obdBidirectionalEventCollection = Type.GetTypeFromCLSID(new Guid(bidirectionalEventCollectionClsid));
            // The event collection is created and assigned before the loop, because each converted
            // event is added through i.EventTable.
            i.EventTable = (IBidirectionalEventCollection)Activator.CreateInstance(obdBidirectionalEventCollection);

            // Each entry is tested first as a physical event and then as a fiber section; an entry
            // that is neither is not copied into the COM table.
            foreach (var @event in trace.EventTable)
            {
                var physical = @event as BidirectionalPhysicalEvent;

                if (null != physical)
                {
                    // The newly created object must implement IBidirectionalPhysicalEvent for this
                    // cast, and later IBidirectionalEvent for the Add call.
                    var e = (IBidirectionalPhysicalEvent)Activator.CreateInstance(obdBidirectionalEvent);

                    e.Comment = physical.Comment;
                    e.EventAB = Convert(physical.EventAB);
                    e.EventBA = Convert(physical.EventBA);
                    // The managed Reflectance, Length, Loss and Position become the COM
                    // HighestReflectance and Mean* properties; no value is recalculated on the
                    // way.
                    e.HighestReflectance = physical.Reflectance;
                    e.MeanLength = physical.Length;
                    e.MeanLoss = physical.Loss;
                    e.MeanPosition = physical.Position;
                    // The COM Status is an int, so the managed status is stored as its underlying
                    // numeric value.
                    e.Status = (int)physical.Status;

                    // Type is only written if it's not default
                    if (physical.Type != default(EventType))
                    {
                        // default(EventType) is the enum's zero value, so with that value the Type
                        // property keeps whatever the new COM object starts with.
                        e.Type = physical.Type;
                    }

                    // The Changed flag is carried only when the COM event also exposes
                    // IEventState; otherwise it is dropped without error.
                    var state = e as IEventState;

                    if (null != state)
                    {
                        state.EventChanged = physical.Changed;
                    }

                    i.EventTable.Add((IBidirectionalEvent)e);
                    // The continue keeps a physical event from also being tested as a fiber
                    // section.
                    continue;
                }

                var fiber = @event as BidirectionalFiberSection;

                if (null != fiber)
                {
                    // A fiber section copies the same comment, directional events and mean length,
                    // loss and position as a physical event, but has no reflectance, status or
                    // type.
                    var f = (IBidirectionalFiberSection)Activator.CreateInstance(obdBidirectionalFiberSection);

                    f.Comment = fiber.Comment;
                    f.EventAB = Convert(fiber.EventAB);
                    f.EventBA = Convert(fiber.EventBA);
                    f.MeanLength = fiber.Length;
                    f.MeanLoss = fiber.Loss;
                    f.MeanPosition = fiber.Position;

                    var state = f as IEventState;

                    if (null != state)
                    {
                        state.EventChanged = fiber.Changed;
                    }

                    i.EventTable.Add((IBidirectionalEvent)f);
                    continue;
                }
            }

            // Thresholds and the IncludeSpanStart/IncludeSpanEnd flags exist only on
            // IBidirectionalTrace2; if the created object lacks it, these three values are not
            // transferred.
            var i2 = i as IBidirectionalTrace2;

            if (null != i2)
            {
                // Goes through Convert(BasicThreshold), which returns null for a null Thresholds
                // value and otherwise a new COM threshold object.
                i2.Thresholds = Convert(trace.Thresholds);
                i2.IncludeSpanStart = trace.IncludeSpanStart;
                i2.IncludeSpanEnd = trace.IncludeSpanEnd;
            }

            return i;
        }

        /// <summary>
        /// Flattens a COM OTDR data tree into a managed OtdrData whose Measures list holds every
        /// single-pulse trace first and then every bidirectional trace, in collection order. Each
        /// COM wrapper read here is fully released once it has been walked, so the input tree's
        /// wrappers must not be reused by the caller.
        /// </summary>
        internal static OtdrData Convert(IOtdrData otdrData)
        {
            if (null == otdrData)
            {
                return null;
            }

            var result = new OtdrData();
            // Fibers may be null, in which case the single-pulse region is skipped and only
            // bidirectional fibers and the software version are read.
            var obdFibers = otdrData.Fibers;

            #region Fibers

            if (null != obdFibers)
            {
                // Indexed access by Count on the COM collection; an empty collection simply adds
                // nothing to Measures.
                for (var i = 0; i < obdFibers.Count; ++i)
                {
                    var obdFiber = obdFibers[i];
                    var obdSinglePulseTraces = obdFiber.Traces;

                    if (null != obdSinglePulseTraces)
                    {
                        for (var j = 0; j < obdSinglePulseTraces.Count; ++j)
                        {
                            var obdSinglePulseTrace = obdSinglePulseTraces[j];
                            // The owning fiber is passed along with each trace, which is why
                            // obdFiber stays alive until all of its traces have been converted.
                            var singlePulseTrace = Convert(obdSinglePulseTrace, obdFiber);

                            result.Measures.Add(singlePulseTrace);
                        }

                        // Release order runs innermost first: the trace collection, then its
                        // fiber, then the fibers collection after the outer loop, so no wrapper is
                        // released while it is still in use.
                        Marshal.FinalReleaseComObject(obdSinglePulseTraces);
                    }

                    Marshal.FinalReleaseComObject(obdFiber);
                }

                Marshal.FinalReleaseComObject(obdFibers);
            }

            #endregion

            #region BidirectionalFibers

            // Mirrors the single-pulse region: each bidirectional trace is converted together with
            // its owning bidirectional fiber and appended after the single-pulse measures.
            var obdBidirectionalFibers = otdrData.BidirectionalFibers;

            if (null != obdBidirectionalFibers)
            {
                for (var i = 0; i < obdBidirectionalFibers.Count; ++i)
                {
                    var obdBidirectionalFiber = obdBidirectionalFibers[i];
                    var obdBidirectionalTraces = obdBidirectionalFiber.BidirectionalTraces;

                    if (null != obdBidirectionalTraces)
                    {
                        for (var j = 0; j < obdBidirectionalTraces.Count; ++j)
                        {
                            var obdBidirectionalTrace = obdBidirectionalTraces[j];
                            var bidirectionalTrace = Convert(obdBidirectionalTrace, obdBidirectionalFiber);

                            result.Measures.Add(bidirectionalTrace);
                        }

                        // As in the single-pulse region, the trace collection is released before
                        // its fiber, and the fiber collection only after all fibers are done.
                        Marshal.FinalReleaseComObject(obdBidirectionalTraces);
                    }

                    Marshal.FinalReleaseComObject(obdBidirectionalFiber);
                }

                Marshal.FinalReleaseComObject(obdBidirectionalFibers);
            }

            #endregion

            // Read last, after all collections have been walked and released.
            result.SaveSoftwareVersion = otdrData.SaveSoftwareVersion;

            return result;
        }

        /// <summary>
        /// Copies a COM threshold into a new managed BasicThreshold, converting each threshold
        /// value through Convert(IThresholdValue), which itself releases each value wrapper after
        /// copying it.
        /// </summary>
        internal static BasicThreshold Convert(IBasicThreshold basicThreshold)
        {
            if (null == basicThreshold)
            {
                return null;
            }

            var result = new BasicThreshold();

            result.FiberCode = Convert(basicThreshold.FiberCode);
            result.Wavelength = basicThreshold.Wavelength;
            result.ConnectorLoss = Convert(basicThreshold.ConnectorLoss);
            result.FiberSectionAttenuation = Convert(basicThreshold.FiberSectionAttenuation);
            result.MaximumSpanLength = Convert(basicThreshold.MaximumSpanLength);
            result.MinimumSpanLoss = Convert(basicThreshold.MinimumSpanLoss);
            result.Reflectance = Convert(basicThreshold.Reflectance);
            result.SpanLength = Convert(basicThreshold.SpanLength);
            result.SpanLoss = Convert(basicThreshold.SpanLoss);
            result.SpanOrl = Convert(basicThreshold.SpanOrl);
            result.SpliceLoss = Convert(basicThreshold.SpliceLoss);

            // MinimumFiberSectionLength and SpanAverageLoss are read only from IBasicThreshold2;
            // without it they keep the BasicThreshold defaults.
            var basicThreshold2 = basicThreshold as IBasicThreshold2;

            if (null != basicThreshold2)
            {
                result.MinimumFiberSectionLength = basicThreshold2.MinimumFiberSectionLength;
                result.SpanAverageLoss = Convert(basicThreshold2.SpanAverageLoss);
            }

            // The input is fully released after copying, so the caller must not touch
            // basicThreshold again after this call.
            Marshal.FinalReleaseComObject(basicThreshold);

            return result;
        }

        /// <summary>
        /// Builds a new COM threshold from a managed BasicThreshold; the returned object belongs to
        /// the caller and nothing is released here.
        /// </summary>
        internal static IBasicThreshold Convert(BasicThreshold basicThreshold)
        {
            if (null == basicThreshold)
            {
                return null;
            }

            // The CLSID is resolved on every call, so each conversion creates a fresh COM
            // instance.
            var type = Type.GetTypeFromCLSID(new Guid("24406758-CCE5-48A4-8E2E-824C2E3FC6CF"));
            var basicThreshold1 = (IBasicThreshold)Activator.CreateInstance(type);

            basicThreshold1.FiberCode = Convert(basicThreshold.FiberCode);
            basicThreshold1.Wavelength = basicThreshold.Wavelength;
            basicThreshold1.ConnectorLoss = Convert(basicThreshold.ConnectorLoss);
            basicThreshold1.FiberSectionAttenuation = Convert(basicThreshold.FiberSectionAttenuation);
            basicThreshold1.MaximumSpanLength = Convert(basicThreshold.MaximumSpanLength);
            basicThreshold1.MinimumSpanLoss = Convert(basicThreshold.MinimumSpanLoss);
            basicThreshold1.Reflectance = Convert(basicThreshold.Reflectance);
            basicThreshold1.SpanLength = Convert(basicThreshold.SpanLength);
            basicThreshold1.SpanLoss = Convert(basicThreshold.SpanLoss);
            basicThreshold1.SpanOrl = Convert(basicThreshold.SpanOrl);
            basicThreshold1.SpliceLoss = Convert(basicThreshold.SpliceLoss);

            // When the created object lacks IBasicThreshold2, MinimumFiberSectionLength and
            // SpanAverageLoss are silently not transferred.
            var basicThreshold2 = basicThreshold1 as IBasicThreshold2;

            if (null != basicThreshold2)
            {
                basicThreshold2.MinimumFiberSectionLength = basicThreshold.MinimumFiberSectionLength;
                basicThreshold2.SpanAverageLoss = Convert(basicThreshold.SpanAverageLoss);
            }

            return basicThreshold1;
        }

        /// <summary>
        /// Copies the four threshold fields into a managed ThresholdValue and then fully releases
        /// the COM value, which ends the caller's use of it.
        /// </summary>
        internal static ThresholdValue Convert(IThresholdValue thresholdValue)
        {
            if (null == thresholdValue)
            {
                return null;
            }

            ThresholdValue result = new ThresholdValue();

            result.Applicable = thresholdValue.Applicable;
            result.Fail = thresholdValue.Fail;
            // The COM property is named ID and the managed one Id; this pair and its reverse in
            // the next overload are the only place the two names are mapped.
            result.Id = thresholdValue.ID;
            result.Warning = thresholdValue.Warning;

            Marshal.FinalReleaseComObject(thresholdValue);

            return result;
        }

        /// <summary>
        /// Creates a new COM threshold value for each managed value; a null input gives null, which
        /// lets optional thresholds in BasicThreshold pass through as null.
        /// </summary>
        internal static IThresholdValue Convert(ThresholdValue thresholdValue)
        {
            if (null == thresholdValue)
            {
                return null;
            }

            var type = Type.GetTypeFromCLSID(new Guid("DECF14DA-701F-43BC-85DE-01D6162C07A1"));
            var thresholdValue1 = (IThresholdValue)Activator.CreateInstance(type);

            thresholdValue1.Applicable = thresholdValue.Applicable;
            thresholdValue1.Fail = thresholdValue.Fail;
            thresholdValue1.ID = thresholdValue.Id;
            thresholdValue1.Warning = thresholdValue.Warning;

            return thresholdValue1;
        }

        /// <summary>
        /// Copies Name, Value and Level into a managed CustomID, then fully releases the COM
        /// object, so the input is consumed.
        /// </summary>
        internal static CustomID Convert(ICustomID customID)
        {
            if (null == customID)
            {
                return null;
            }

            var result = new CustomID();

            result.Name = customID.Name;
            result.Value = customID.Value;
            result.Level = customID.Level;

            Marshal.FinalReleaseComObject(customID);

            return result;
        }

        /// <summary>
        /// Reverse of the previous overload: a new COM custom ID is created per call and returned
        /// unreleased to the caller.
        /// </summary>
        internal static ICustomID Convert(CustomID customID)
        {
            if (null == customID)
            {
                return null;
            }

            var type = Type.GetTypeFromCLSID(new Guid("89AF9661-8890-4331-86B6-3B7E7BF7916C"));
            var customID1 = (ICustomID)Activator.CreateInstance(type);

            customID1.Name = customID.Name;
            customID1.Value = customID.Value;
            customID1.Level = customID.Level;

            return customID1;
        }

        /// <summary>
        /// Copies both wavelengths and the threshold into a managed object and fully releases the
        /// COM input afterwards.
        /// </summary>
        internal static MacrobendDetectionThreshold Convert(IMacrobendDetectionThreshold macrobendDetectionThreshold)
        {
            if (null == macrobendDetectionThreshold)
            {
                return null;
            }

            var result = new MacrobendDetectionThreshold();

            result.FirstWavelength = macrobendDetectionThreshold.FirstWavelength;
            result.SecondWavelength = macrobendDetectionThreshold.SecondWavelength;
            result.Threshold = macrobendDetectionThreshold.Threshold;

            Marshal.FinalReleaseComObject(macrobendDetectionThreshold);

            return result;
        }

        /// <summary>
        /// Creates a fresh COM macrobend threshold and copies the same three fields into it;
        /// nothing is released.
        /// </summary>
        internal static IMacrobendDetectionThreshold Convert(MacrobendDetectionThreshold macrobendDetectionThreshold)
        {
            if (null == macrobendDetectionThreshold)
            {
                return null;
            }

            var type = Type.GetTypeFromCLSID(new Guid("3F4889E6-470B-4F92-BF9C-C8D01114770D"));
            var macrobendDetectionThreshold1 = (IMacrobendDetectionThreshold)Activator.CreateInstance(type);

            macrobendDetectionThreshold1.FirstWavelength = macrobendDetectionThreshold.FirstWavelength;
            macrobendDetectionThreshold1.SecondWavelength = macrobendDetectionThreshold.SecondWavelength;
            macrobendDetectionThreshold1.Threshold = macrobendDetectionThreshold.Threshold;

            return macrobendDetectionThreshold1;
        }

        /// <summary>
        /// Builds a COM OTDR data tree from a managed OtdrData. All single-pulse Trace items go
        /// into one fiber, and all bidirectional items into one bidirectional fiber. Each fiber's
        /// descriptive data is taken from the first matching trace only, and later traces are added
        /// to its collection without changing it.
        /// </summary>
        internal static IOtdrData Convert(OtdrData otdrData)
        {
            const string fiberClsid = "A1F50D25-CBAF-4C41-91F4-54FE625607D9";
            const string fiberCollectionClsid = "AA45F8BC-D91E-4BAB-975F-2E0C54CA4167";
            const string otdrDataClsid = "5BB57192-C16D-41AA-AAF3-013B35D09395";
            const string traceCollectionClsid = "F5F0D6B0-9F25-471F-B04C-753CB460EC3A";

            if (null == otdrData)
            {
                return null;
            }

            // All four types are resolved up front; fiberType is also reused in the bidirectional
            // region to build the FiberAB and FiberBA objects.
            var t = Type.GetTypeFromCLSID(new Guid(otdrDataClsid));
            var fiberCollectionType = Type.GetTypeFromCLSID(new Guid(fiberCollectionClsid));
            var fiberType = Type.GetTypeFromCLSID(new Guid(fiberClsid));
            var traceCollectionType = Type.GetTypeFromCLSID(new Guid(traceCollectionClsid));
            var result = (IOtdrData)Activator.CreateInstance(t);

            // With no single-pulse traces, result.Fibers is never assigned and keeps whatever the
            // new COM object starts with.
            if (0 < otdrData.SinglePulseTraces.Count)
            {
                // Stays null until the first Trace item; that item triggers creation of both the
                // fiber collection and the single fiber. For example, with three Trace items only
                // the first one's cable and fiber information is copied, and all three traces land
                // in fiber.Traces.
                IFiber fiber = null;

                foreach (var measure in otdrData.SinglePulseTraces)
                {
                    // Items that are not Trace are skipped; if none of them is a Trace, neither
                    // Fibers nor any fiber is created.
                    var singlePulseTrace = measure as Trace;

                    if (null != singlePulseTrace)
                    {
                        if (null == fiber)
                        {
                            result.Fibers = (IFiberCollection)Activator.CreateInstance(fiberCollectionType);

                            fiber = (IFiber)Activator.CreateInstance(fiberType);

                            // Cable and fiber information are each optional; a missing one leaves
                            // the corresponding fiber properties unset.
                            if (null != singlePulseTrace.CableInformation)
                            {
                                fiber.Cable = singlePulseTrace.CableInformation.Id;
                                fiber.CableManufacturer = singlePulseTrace.CableInformation.Manufacturer;
                            }

                            if (null != singlePulseTrace.FiberInformation)
                            {
                                fiber.Color = singlePulseTrace.FiberInformation.Color;
                                fiber.FiberCode = Convert(singlePulseTrace.FiberInformation.Code);
                                fiber.Identifier = singlePulseTrace.FiberInformation.Id;
                                fiber.LocationA = singlePulseTrace.FiberInformation.LocationA;
                                fiber.LocationB = singlePulseTrace.FiberInformation.LocationB;
                                fiber.Ribbon = singlePulseTrace.FiberInformation.Ribbon;
                                fiber.Type = singlePulseTrace.FiberInformation.Type;

                                // LocationsDirection needs IFiber2 on the COM fiber and is dropped
                                // if it is absent.
                                var fiber2 = fiber as IFiber2;

                                if (null != fiber2)
                                {
                                    fiber2.LocationsDirection = singlePulseTrace.FiberInformation.LocationsDirection;
                                }

                                // The Ipid and port values exist only on OtdrFiberInformation and
                                // are copied only when the COM fiber also implements IVMobileData;
                                // both conditions must hold.
                                var otdrFiberInformation = singlePulseTrace.FiberInformation as OtdrFiberInformation;

                                if (null != otdrFiberInformation)
                                {
                                    var mobileVFiber = fiber as IVMobileData;

                                    if (null != mobileVFiber)
                                    {
                                        mobileVFiber.Ipid1 = otdrFiberInformation.Ipid1;
                                        mobileVFiber.Ipid2 = otdrFiberInformation.Ipid2;
                                        mobileVFiber.PortNumber = otdrFiberInformation.PortNumber;
                                    }
                                }
                            }

                            // Origin is set outside the FiberInformation check, so it is copied
                            // even when fiber information is missing.
                            fiber.Origin = singlePulseTrace.DataOrigin;
                            // The trace collection must be assigned before the fiber is added and
                            // before the first fiber.Traces.Add below.
                            fiber.Traces = (ITraceCollection)Activator.CreateInstance(traceCollectionType);

                            result.Fibers.Add(fiber);
                        }

                        // Goes through the single-direction Convert overload for Trace; the result
                        // is added to the one shared fiber.
                        var trace = Convert(singlePulseTrace);

                        fiber.Traces.Add(trace);
                    }
                }
            }

            // Same one-fiber scheme as above, applied to bidirectional traces: the first
            // BidirectionalTrace item creates the collection and the fiber, and every item is then
            // converted and appended.
            if (0 < otdrData.BidirectionalTraces.Count)
            {
                // These CLSIDs are needed only when at least one bidirectional trace is present,
                // so they are resolved inside this block.
                const string bidirectionalFiberCollectionClsid = "F48FA9BD-4FE2-48DB-ADC3-5483D22B5348";
                const string bidirectionalFiberClsid = "7731DE79-8E28-4041-B042-9BD1FE4C8A60";
                const string bidirectionalTraceCollectionClsid = "F8BC0DEC-B22B-411E-9F33-3647A87A5454";

                var bidirectionalFiberCollectionType = Type.GetTypeFromCLSID(new Guid(bidirectionalFiberCollectionClsid));
                var bidirectionalFiberType = Type.GetTypeFromCLSID(new Guid(bidirectionalFiberClsid));
                var bidirectionalTraceCollectionType = Type.GetTypeFromCLSID(new Guid(bidirectionalTraceCollectionClsid));
                IBidirectionalFiber bidirectionalFiber = null;

                foreach (var measure in otdrData.BidirectionalTraces)
                {
                    var bidirectionalTrace = measure as BidirectionalTrace;

                    if (null != bidirectionalTrace)
                    {
                        if (null == bidirectionalFiber)
                        {
                            result.BidirectionalFibers = (IBidirectionalFiberCollection)Activator.CreateInstance(bidirectionalFiberCollectionType);
                            bidirectionalFiber = (IBidirectionalFiber)Activator.CreateInstance(bidirectionalFiberType);

                            // FiberAB and FiberBA are each built only when the first trace has the
                            // matching directional trace; a missing direction leaves that fiber
                            // unset on the bidirectional fiber.
                            if (null != bidirectionalTrace.TraceAB)
                            {
                                var fiberAB = (IFiber)Activator.CreateInstance(fiberType);

                                if (null != bidirectionalTrace.TraceAB.CableInformation)
                                {
                                    fiberAB.Cable = bidirectionalTrace.TraceAB.CableInformation.Id;
                                    fiberAB.CableManufacturer = bidirectionalTrace.TraceAB.CableInformation.Manufacturer;
                                }

                                // The AB fiber copies the same cable, fiber, LocationsDirection
                                // and mobile fields as the single-pulse fiber, using the same
                                // optional-interface checks.
                                var fiberInformation = bidirectionalTrace.TraceAB.FiberInformation;

                                if (null != fiberInformation)
                                {
                                    fiberAB.Color = fiberInformation.Color;
                                    fiberAB.FiberCode = Convert(fiberInformation.Code);
                                    fiberAB.Identifier = fiberInformation.Id;
                                    fiberAB.LocationA = fiberInformation.LocationA;
                                    fiberAB.LocationB = fiberInformation.LocationB;
                                    fiberAB.Ribbon = fiberInformation.Ribbon;
                                    fiberAB.Type = fiberInformation.Type;

                                    var fiber2 = fiberAB as IFiber2;

                                    if (null != fiber2)
                                    {
                                        fiber2.LocationsDirection = fiberInformation.LocationsDirection;
                                    }

                                    var otdrFiberInformation = fiberInformation as OtdrFiberInformation;

                                    if (null != otdrFiberInformation)
                                    {
                                        var mobileVFiber = fiberAB as IVMobileData;

                                        if (null != mobileVFiber)
                                        {
                                            mobileVFiber.Ipid1 = otdrFiberInformation.Ipid1;
                                            mobileVFiber.Ipid2 = otdrFiberInformation.Ipid2;
                                            mobileVFiber.PortNumber = otdrFiberInformation.PortNumber;
                                        }
                                    }
                                }

                                fiberAB.Origin = bidirectionalTrace.TraceAB.DataOrigin;
                                bidirectionalFiber.FiberAB = fiberAB;
                            }

                            // The BA fiber repeats the AB block on TraceBA, including a fresh
                            // IFiber created from the shared fiberType.
                            if (null != bidirectionalTrace.TraceBA)
                            {
                                var fiberBA = (IFiber)Activator.CreateInstance(fiberType);

                                if (null != bidirectionalTrace.TraceBA.CableInformation)
                                {
                                    fiberBA.Cable = bidirectionalTrace.TraceBA.CableInformation.Id;
                                    fiberBA.CableManufacturer = bidirectionalTrace.TraceBA.CableInformation.Manufacturer;
                                }

                                var fiberInformation = bidirectionalTrace.TraceBA.FiberInformation;

                                if (null != fiberInformation)
                                {
                                    fiberBA.Color = fiberInformation.Color;
                                    fiberBA.FiberCode = Convert(fiberInformation.Code);
                                    fiberBA.Identifier = fiberInformation.Id;
                                    fiberBA.LocationA = fiberInformation.LocationA;
                                    fiberBA.LocationB = fiberInformation.LocationB;
                                    fiberBA.Ribbon = fiberInformation.Ribbon;
                                    fiberBA.Type = fiberInformation.Type;

                                    var fiber2 = fiberBA as IFiber2;

                                    if (null != fiber2)
                                    {
                                        fiber2.LocationsDirection = fiberInformation.LocationsDirection;
                                    }

                                    var otdrFiberInformation = fiberInformation as OtdrFiberInformation;

                                    if (null != otdrFiberInformation)
                                    {
                                        var mobileVFiber = fiberBA as IVMobileData;

                                        if (null != mobileVFiber)
                                        {
                                            mobileVFiber.Ipid1 = otdrFiberInformation.Ipid1;
                                            mobileVFiber.Ipid2 = otdrFiberInformation.Ipid2;
                                            mobileVFiber.PortNumber = otdrFiberInformation.PortNumber;
                                        }
                                    }
                                }

                                fiberBA.Origin = bidirectionalTrace.TraceBA.DataOrigin;
                                bidirectionalFiber.FiberBA = fiberBA;
                            }

                            // The trace collection is created only after both directional fibers
                            // are set, and must exist before the first BidirectionalTraces.Add.
                            bidirectionalFiber.BidirectionalTraces = (IBidirectionalTraceCollection)Activator.CreateInstance(bidirectionalTraceCollectionType);
                            result.BidirectionalFibers.Add(bidirectionalFiber);
                        }

                        // Goes through Convert(BidirectionalTrace), which builds the COM trace
                        // with its event table and thresholds.
                        var trace = Convert(bidirectionalTrace);

                        bidirectionalFiber.BidirectionalTraces.Add(trace);
                    }
                }
            }

            // Copied after both regions, whether or not any fibers were created.
            result.SaveSoftwareVersion = otdrData.SaveSoftwareVersion;

            return result;
        }

        /// <summary>
        /// Walks an existing COM tree in place and passes each listed string through
        /// FixBellcoreString, so a value of a single space becomes empty. otdrData itself is not
        /// null-checked, unlike in the Convert overloads. Only Fibers and their single-pulse traces
        /// are visited; BidirectionalFibers are not touched.
        /// </summary>
        internal static void FixEmptyBellcoreString(IOtdrData otdrData)
        {
            // Each property is read, mapped and written back, so a value that is not a single
            // space is written back unchanged.
            otdrData.SaveSoftwareVersion = FixBellcoreString(otdrData.SaveSoftwareVersion);

            var obdFibers = otdrData.Fibers;

            if (null != obdFibers)
            {
                for (var i = 0; i < obdFibers.Count; ++i)
                {
                    var fiber = obdFibers[i];

                    // Color, Ribbon, Type and Origin are not rewritten on the fiber; only these
                    // five string properties are.
                    fiber.Cable = FixBellcoreString(fiber.Cable);
                    fiber.CableManufacturer = FixBellcoreString(fiber.CableManufacturer);
                    fiber.Identifier = FixBellcoreString(fiber.Identifier);
                    fiber.LocationA = FixBellcoreString(fiber.LocationA);
                    fiber.LocationB = FixBellcoreString(fiber.LocationB);

                    var obdTraces = fiber.Traces;

                    if (null != obdTraces)
                    {
                        for (var j = 0; j < obdTraces.Count; ++j)
                        {
                            var singlePulseTrace = obdTraces[j];

                            singlePulseTrace.Comment = FixBellcoreString(singlePulseTrace.Comment);

                            // JobInformation and ModuleInformation are optional on a trace and are
                            // skipped when null.
                            if (null != singlePulseTrace.JobInformation)
                            {
                                singlePulseTrace.JobInformation.UserNameA = FixBellcoreString(singlePulseTrace.JobInformation.UserNameA);
                                singlePulseTrace.JobInformation.CompanyName = FixBellcoreString(singlePulseTrace.JobInformation.CompanyName);
                            }

                            if (null != singlePulseTrace.ModuleInformation)
                            {
                                singlePulseTrace.ModuleInformation.SerialNumber = FixBellcoreString(singlePulseTrace.ModuleInformation.SerialNumber);
                                singlePulseTrace.ModuleInformation.ModelName = FixBellcoreString(singlePulseTrace.ModuleInformation.ModelName);
                                singlePulseTrace.ModuleInformation.ModelType = FixBellcoreString(singlePulseTrace.ModuleInformation.ModelType);
                            }

                            var events = singlePulseTrace.EventTable;

                            if (null != events)
                            {
                                for (var e = 0; e < events.Count; ++e)
                                {
                                    var @event = events[e];

                                    @event.Comment = FixBellcoreString(@event.Comment);
                                }

                                // The event collection is released after its events have been
                                // updated, and before moving on to the custom IDs of the same
                                // trace.
                                Marshal.FinalReleaseComObject(events);
                            }

                            // Custom IDs are reachable only through ISinglePulseTrace3; traces
                            // without it keep their custom ID strings as they are.
                            var singlePulseTrace3 = singlePulseTrace as ISinglePulseTrace3;

                            if (null != singlePulseTrace3)
                            {
                                var customIDs = singlePulseTrace3.CustomIDList;

                                if (null != customIDs)
                                {
                                    for (var c = 0; c < customIDs.Count; ++c)
                                    {
                                        var customId = customIDs[c];

                                        customId.Name = FixBellcoreString(customId.Name);
                                        customId.Value = FixBellcoreString(customId.Value);
                                    }

                                    Marshal.FinalReleaseComObject(customIDs);
                                }
                            }
                        }

                        // Releases follow the same inner-to-outer order as in Convert(IOtdrData):
                        // traces collection, then fiber, then the fibers collection after the
                        // loop.
                        Marshal.FinalReleaseComObject(obdTraces);
                    }

                    Marshal.FinalReleaseComObject(fiber);
                }

                Marshal.FinalReleaseComObject(obdFibers);
            }
        }

        /// <summary>
        /// Maps a value that is exactly one space to an empty string and returns any other value
        /// unchanged. For example, " " becomes "", while "  " (two spaces), "A " and null come back
        /// as given, because the ordinal comparison needs an exact single-space match.
        /// </summary>
        internal static string FixBellcoreString(string value)
        {
            if (StringComparer.Ordinal.Equals(value, " "))
            {
                return string.Empty;
            }

            return value;
        }

        /// <summary>
        /// The members have implicit values in declaration order, so FiberB is 0, FiberC 1, FiberD
        /// 2, FiberE 3, FiberF 4 and FiberA 5; inserting or moving a member changes the numbers of
        /// the ones after it.
        /// </summary>
        internal enum EFiberCode
        {
            FiberB, // B
            FiberC, // C
            FiberD, // D
            FiberE, // E
            FiberF, // F
            FiberA  // A
        };

        /// <summary>
        /// Because the interface is declared as InterfaceIsIUnknown, the CLR calls its members by
        /// vtable slot in declaration order, with each get and set accessor taking its own slot.
        /// Reordering, inserting or removing a member, or adding or dropping a setter, shifts the
        /// slots after it and makes calls reach the wrong native method.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("BB34A9CA-EA71-4e7a-B5D1-72B4FA0B082A")]
        internal interface IAcquisitionData
        {
            int GainMode { get; set; }

            /// <summary>
            /// Array properties are marshaled by the interop layer, so each get returns a managed
            /// array separate from the COM object's own storage.
            /// </summary>
            float[] SummedOffsetSamples { get; set; }

            float[] SummedSamples { get; set; }

            double RangeStart { get; set; }

            double RangeEnd { get; set; }

            double BaseClockPeriod { get; set; }

            double NominalPulseWidth { get; set; }

            double CalibratedPulseWidth { get; set; }

            double PulseRiseTime { get; set; }

            double PulseFallTime { get; set; }

            double Bandwidth { get; set; }

            double TypicalApdGain { get; set; }

            double TypicalAnalogGain { get; set; }

            double NominalWavelength { get; set; }

            double ExactWavelength { get; set; }

            double InternalModuleReflection { get; set; }

            int NumberOfAverages { get; set; }

            int BaseSumBits { get; set; }

            double NormalizationExponent { get; set; }

            double NormalizationGainAppliedForStitch { get; set; }

            double TimeToOutputConnector { get; set; }

            double UsedPortionStart { get; set; }

            double UsedPortionEnd { get; set; }

            double UnfilteredRawDataRmsNoise { get; set; }

            double HighBandwidthFilteredRawDataRmsNoise { get; set; }

            double LowBandwidthFilteredRawDataRmsNoise { get; set; }

            double FresnelCorrection { get; set; }

            double SaturationLevelLinear { get; set; }

            double PulseSamplingDelay { get; set; }

            int NumberOfPhases { get; set; }

            int NumberOfAddedSamplesDecimation { get; set; }

            double HighBandwidthFilter { get; set; }

            double LowBandwidthFilter { get; set; }

            double FilterTransitionPosition { get; set; }

            double StitchComputationStart { get; set; }

            double StitchComputationEnd { get; set; }

            double ExpectedInjectionLinear { get; set; }

            double SpeckleNoiseFor10nsPulse { get; set; }

            /// <summary>
            /// The getter-only properties here, such as DeltaT, NormalizationFactor,
            /// SaturationLevel and ExpectedInjection, have a single get slot in the vtable; adding
            /// a setter would change the layout for every later member.
            /// </summary>
            double DeltaT { get; }

            double NormalizationFactor { get; }

            double SaturationLevel { get; }

            double ExpectedInjection { get; }

            double RepetitionPeriod { get; set; }

            int ExcludedOffsetZoneStart { get; set; }

            int ExcludedOffsetZoneEnd { get; set; }

            double HighBandwidthFilteredRmsNoise { get; }

            double LowBandwidthFilteredRmsNoise { get; }

            double UnfilteredRmsNoise { get; }

            double TimeFromLaserToOutputConnector { get; set; }

            double AnalysisDynamicRange { get; set; }

            double TransitionLevelForRecoveryCheck { get; set; }

            /// <summary>
            /// Last slot of the interface; new members can be appended after it without shifting
            /// existing slots, as long as the COM class declares them in the same order.
            /// </summary>
            IAdcPatch AdcPatch { get; set; }
        }
    }
}
