/*
 * Translates OTDR data between legacy COM interfaces and managed .NET classes, in both directions,
 * through overloads of Convert. The legacy-to-.NET overloads copy fields into a new managed object
 * and probe for newer versioned interfaces to pick up optional fields. They then call
 * Marshal.FinalReleaseComObject on the source, so the caller's COM reference is unusable
 * afterwards. The .NET-to-legacy overloads create a fresh COM object from a fixed CLSID with
 * Activator.CreateInstance, fill it, and return it unreleased to the caller. Events and
 * acquisition data call the smaller overloads for their nested subevents, ADC patches, recovery
 * times and tailing corrections.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Helper functions for converting data and objects between nouveau and legacy code.
    /// </summary>
    internal static partial class ConvertOtdrData
    {
        /// <summary>
        /// Converts a legacy fiber code to a .NET fiber code.
        /// </summary>
        /// <param name="fiberCode">Legacy fiber code.</param>
        /// <returns>.NET fiber code.</returns>
        internal static FiberCode Convert(EFiberCode fiberCode)
        {
            // Unmapped legacy values, including any future fiber codes, collapse to FiberCode.Unknown
            // rather than throwing.
            switch (fiberCode)
            {
                // Each legacy value maps to the same-named .NET value except FiberC, which becomes
                // G652. The reverse overload maps G652 back to FiberC, so these six values survive
                // a round trip unchanged.
                case EFiberCode.FiberA:
                    return FiberCode.FiberA;
                case EFiberCode.FiberB:
                    return FiberCode.FiberB;
                case EFiberCode.FiberC:
                    return FiberCode.G652;
                case EFiberCode.FiberD:
                    return FiberCode.FiberD;
                case EFiberCode.FiberE:
                    return FiberCode.FiberE;
                case EFiberCode.FiberF:
                    return FiberCode.FiberF;
                default:
                    return FiberCode.Unknown;
            }
        }

        /// <summary>
        /// Converts a .NET fiber code to a legacy fiber code.
        /// </summary>
        /// <param name="fiberCode">.NET fiber code.</param>
        /// <returns>Legacy fiber code.</returns>
        internal static EFiberCode Convert(FiberCode fiberCode)
        {
            switch (fiberCode)
            {
                case FiberCode.FiberA:
                    return EFiberCode.FiberA;
                case FiberCode.FiberB:
                    return EFiberCode.FiberB;
                // G652 is the one value whose name differs between the two enums. It is sent back
                // to legacy FiberC so that it pairs with the forward mapping.
                case FiberCode.G652:
                    return EFiberCode.FiberC;
                case FiberCode.FiberD:
                    return EFiberCode.FiberD;
                case FiberCode.FiberE:
                    return EFiberCode.FiberE;
                case FiberCode.FiberF:
                    return EFiberCode.FiberF;
                default:
                    // Unmapped values, including FiberCode.Unknown, fall back to FiberB, so
                    // converting Unknown to legacy and back yields B, not Unknown.
                    return EFiberCode.FiberB;
            }
        }

        /// <summary>
        /// Converts a legacy subevent to its .NET representation.
        /// </summary>
        /// <param name="subEvent">Legacy subevent to convert.</param>
        /// <returns>.NET representation of the subevent to convert.</returns>
        internal static SubEvent Convert(ISubEvent subEvent)
        {
            // Null passes straight through as null, so callers can convert optional members
            // without checking first. The same rule holds for every overload below.
            if (subEvent == null)
                return null;

            SubEvent newSubEvent;
            // The as-cast yields null when the COM object does not implement ISubEvent2. In that
            // case PeakPosition keeps whatever value a new SubEvent starts with.
            ISubEvent2 subEvent2 = subEvent as ISubEvent2;
            newSubEvent = new SubEvent();
            newSubEvent.Position = subEvent.Position;
            newSubEvent.Type = subEvent.Type;
            // The legacy status is converted through uint before the cast to EventStatus. The
            // reverse overload writes it back with an int cast.
            newSubEvent.Status = (EventStatus)(uint)subEvent.Status;
            newSubEvent.PositionIndex = subEvent.PositionIndex;
            newSubEvent.PeakPositionIndex = subEvent.PeakPositionIndex;
            newSubEvent.Loss = subEvent.Loss;
            newSubEvent.Reflectance = subEvent.Reflectance;
            if (subEvent2 != null)
                newSubEvent.PeakPosition = subEvent2.PeakPositionIndexPosition;

            // This fully releases the runtime callable wrapper, which subEvent2 shares, so neither
            // reference may be touched after this point. That is why every field, including the
            // optional peak position, is read before the call.
            Marshal.FinalReleaseComObject(subEvent);

            return newSubEvent;
        }

        /// <summary>
        /// Converts a .NET subevent to its legacy representation.
        /// </summary>
        /// <param name="subEvent">.NET representation of the subevent to convert.</param>
        /// <returns>Legacy subevent.</returns>
        internal static ISubEvent Convert(SubEvent subEvent)
        {
            if (subEvent == null)
                return null;

            Type type = Type.GetTypeFromCLSID(new Guid("417FB4CD-1F11-4937-B1AC-D106BAE52E37"));
            // The new object is cast straight to ISubEvent2 so that PeakPositionIndexPosition can
            // be written. If the created class lacks that interface, the cast throws
            // InvalidCastException. The object is returned to the caller without being released,
            // so the caller owns it.
            ISubEvent2 subEvent2 = (ISubEvent2)Activator.CreateInstance(type);

            subEvent2.Position = subEvent.Position;
            // EventType.Unknown is not written, which leaves the type that the freshly created COM
            // object starts with. Converting a subevent of unknown type therefore does not force
            // Unknown onto the legacy side.
            if (subEvent.Type != EventType.Unknown)
                subEvent2.Type = subEvent.Type;
            // This is the reverse of the uint-based status conversion in the legacy-to-.NET
            // overload.
            subEvent2.Status = (int)subEvent.Status;
            subEvent2.PositionIndex = subEvent.PositionIndex;
            subEvent2.PeakPositionIndex = subEvent.PeakPositionIndex;
            subEvent2.Loss = subEvent.Loss;
            subEvent2.Reflectance = subEvent.Reflectance;
            // ISubEvent2 is guaranteed by the cast at creation, so the peak position is always
            // copied here. In the other direction it is copied only when the source implements
            // ISubEvent2.
            subEvent2.PeakPositionIndexPosition = subEvent.PeakPosition;

            return subEvent2 as ISubEvent;
        }

        /// <summary>
        /// Converts a legacy event to its .NET representation.
        /// </summary>
        /// <param name="otdrEvent">Legacy otdr event.</param>
        /// <returns>.NET otdr event.</returns>
        internal static Event Convert(IEvent otdrEvent)
        {
            if (otdrEvent == null)
                return null;

            Event newEvent;
            // The .NET class is chosen by probing the COM object. IPhysicalEvent produces a
            // PhysicalEvent; otherwise IFiberSection produces a FiberSection; otherwise the result
            // is a plain Event carrying only the common fields set further down.
            IPhysicalEvent physicalEvent = otdrEvent as IPhysicalEvent;
            if (physicalEvent != null)
            {
                // Versions 2 to 4 are probed once, up front. Any that come back null leave their
                // fields at the values a new PhysicalEvent starts with.
                IPhysicalEvent2 physicalEvent2 = otdrEvent as IPhysicalEvent2;
                IPhysicalEvent3 physicalEvent3 = otdrEvent as IPhysicalEvent3;
                IPhysicalEvent4 physicalEvent4 = otdrEvent as IPhysicalEvent4;
                // The subevent collection is fetched before conversion begins. It is a separate
                // COM object, so it gets its own release below.
                ISubEventCollection subEventCollection = physicalEvent.SubEvents;
                newEvent = new PhysicalEvent();
                // The index cursors come from the base interface. The matching positions come
                // later from IPhysicalEvent2, and both sets are kept.
                newEvent.Type = physicalEvent.Type;
                newEvent.Status = (EventStatus)(uint)physicalEvent.Status;
                ((PhysicalEvent)newEvent).SubCursorAIndex = physicalEvent.SubCursorA;
                ((PhysicalEvent)newEvent).CursorAIndex = physicalEvent.CursorA;
                ((PhysicalEvent)newEvent).CursorBIndex = physicalEvent.CursorB;
                ((PhysicalEvent)newEvent).SubCursorBIndex = physicalEvent.SubCursorB;
                ((PhysicalEvent)newEvent).Loss = physicalEvent.Loss;
                ((PhysicalEvent)newEvent).CurveLevel = physicalEvent.CurveLevel;
                ((PhysicalEvent)newEvent).LocalNoise = physicalEvent.LocalNoise;
                ((PhysicalEvent)newEvent).Reflectance = physicalEvent.Reflectance;
                ((PhysicalEvent)newEvent).PeakReflectionToRbs = physicalEvent.PeakReflectionToRbs;
                // A null collection leaves SubEvents as the new PhysicalEvent created it.
                // Otherwise each item goes through the ISubEvent overload, which releases that
                // item, and then the collection itself is released after the loop.
                if (subEventCollection != null)
                {
                    for (int i = 0; i < subEventCollection.Count; ++i)
                        ((PhysicalEvent)newEvent).SubEvents.Add(Convert(subEventCollection[i]));

                    Marshal.FinalReleaseComObject(subEventCollection);
                }
                // IPhysicalEvent2 adds position values next to the index cursors that were read
                // from the base interface above.
                if (physicalEvent2 != null)
                {
                    ((PhysicalEvent)newEvent).SubCursorA = physicalEvent2.SubCursorAPosition;
                    ((PhysicalEvent)newEvent).CursorA = physicalEvent2.CursorAPosition;
                    ((PhysicalEvent)newEvent).CursorB = physicalEvent2.CursorBPosition;
                    ((PhysicalEvent)newEvent).SubCursorB = physicalEvent2.SubCursorBPosition;
                }
                // SplitterRatio and ReflectanceType are copied only from sources that implement
                // the third and fourth interface versions.
                if (physicalEvent3 != null)
                    ((PhysicalEvent)newEvent).SplitterRatio = physicalEvent3.SplitterRatio;
                if (physicalEvent4 != null)
                    ((PhysicalEvent)newEvent).ReflectanceType = physicalEvent4.ReflectanceType;
          }
          else
          {
              IFiberSection fiberSection = otdrEvent as IFiberSection;
              if (fiberSection != null)
              {
                  // A fiber section has only two cursors and a loss. As with physical events,
                  // positions are added only when the second interface version is present.
                  IFiberSection2 fiberSection2 = otdrEvent as IFiberSection2;
                  newEvent = new FiberSection();
                  ((FiberSection)newEvent).CursorAIndex = fiberSection.CursorA;
                  ((FiberSection)newEvent).CursorBIndex = fiberSection.CursorB;
                  ((FiberSection)newEvent).Loss = fiberSection.Loss;
                  if (fiberSection2 != null)
                  {
                      ((FiberSection)newEvent).CursorA = fiberSection2.CursorAPosition;
                      ((FiberSection)newEvent).CursorB = fiberSection2.CursorBPosition;
                  }
              }
              else
                  newEvent = new Event();
          }

            // The common fields are set after the type-specific block so that they apply to all
            // three result classes. IEventState is optional; without it, Changed keeps its default
            // value.
            IEventState eventState = otdrEvent as IEventState;
            if (eventState != null)
                newEvent.Changed = eventState.EventChanged;
            newEvent.Position = otdrEvent.Position;
            newEvent.Length = otdrEvent.Length;
            newEvent.Comment = otdrEvent.Comment;

            // The release must come last because otdrEvent and every interface alias cast from it
            // share one wrapper. Reading any of them after this call would fail.
            Marshal.FinalReleaseComObject(otdrEvent);

            return newEvent;
        }

        /// <summary>
        /// Converts a .NET event to its legacy representation.
        /// </summary>
        /// <param name="otdrEvent">.NET otdr event.</param>
        /// <returns>Legacy otdr event.</returns>
        internal static IEvent Convert(Event otdrEvent)
        {
            if (otdrEvent == null)
                return null;

            IEvent newEvent;
            // Only PhysicalEvent and FiberSection have legacy counterparts. Any other Event,
            // including the plain Event that the reverse overload produces for an unrecognized
            // legacy event, reaches the final else and returns null.
            PhysicalEvent physicalEvent = otdrEvent as PhysicalEvent;
            if (physicalEvent != null)
            {
                Type type = Type.GetTypeFromCLSID(new Guid("A0E0A4D5-B667-47CE-B637-4724B5F72732"));
                // The new object is cast straight to IPhysicalEvent2 so that the cursor positions
                // can be written. Versions 3 and 4 are probed further down instead of being
                // assumed.
                IPhysicalEvent2 physicalEvent2 = (IPhysicalEvent2)Activator.CreateInstance(type);

                // As with subevents, an Unknown type is not written, which leaves the type the new
                // COM object starts with.
                if (physicalEvent.Type != EventType.Unknown)
                    physicalEvent2.Type = physicalEvent.Type;
                physicalEvent2.Status = (int)physicalEvent.Status;
                // The four cursor indexes are narrowed to the legacy properties with explicit int
                // casts.
                physicalEvent2.SubCursorA = (int)physicalEvent.SubCursorAIndex;
                physicalEvent2.CursorA = (int)physicalEvent.CursorAIndex;
                physicalEvent2.CursorB = (int)physicalEvent.CursorBIndex;
                physicalEvent2.SubCursorB = (int)physicalEvent.SubCursorBIndex;
                physicalEvent2.Loss = physicalEvent.Loss;
                physicalEvent2.CurveLevel = physicalEvent.CurveLevel;
                physicalEvent2.LocalNoise = physicalEvent.LocalNoise;
                physicalEvent2.Reflectance = physicalEvent.Reflectance;
                physicalEvent2.PeakReflectionToRbs = physicalEvent.PeakReflectionToRbs;
                // A subevent collection is created and assigned only when there is at least one
                // subevent. With none, the new COM object's SubEvents is left as the object
                // created it. Each item is converted by the SubEvent overload, and the resulting
                // COM objects are added to the collection.
                if (physicalEvent.SubEvents.Count > 0)
                {
                    type = Type.GetTypeFromCLSID(new Guid("6FA66E44-7E9B-48C1-9141-EA413AD3672A"));
                    physicalEvent2.SubEvents = (ISubEventCollection)Activator.CreateInstance(type);
                    foreach (SubEvent subEvent in physicalEvent.SubEvents)
                        physicalEvent2.SubEvents.Add(Convert(subEvent));
                }
                // The positions are written unconditionally because IPhysicalEvent2 is already
                // guaranteed by the cast at creation.
                physicalEvent2.SubCursorAPosition = physicalEvent.SubCursorA;
                physicalEvent2.CursorAPosition = physicalEvent.CursorA;
                physicalEvent2.CursorBPosition = physicalEvent.CursorB;
                physicalEvent2.SubCursorBPosition = physicalEvent.SubCursorB;
                // If the registered class does not implement version 3 or 4, SplitterRatio and
                // ReflectanceType are dropped without any error.
                IPhysicalEvent3 physicalEvent3 = physicalEvent2 as IPhysicalEvent3;
                if (physicalEvent3 != null)
                    physicalEvent3.SplitterRatio = physicalEvent.SplitterRatio;
                IPhysicalEvent4 physicalEvent4 = physicalEvent2 as IPhysicalEvent4;
                if (physicalEvent4 != null)
                    physicalEvent4.ReflectanceType = physicalEvent.ReflectanceType;

                newEvent = physicalEvent2 as IEvent;
            }
            else
            {
                FiberSection fiberSection = otdrEvent as FiberSection;
                if (fiberSection != null)
                {
                    Type type = Type.GetTypeFromCLSID(new Guid("4D850691-93FA-4246-9A49-A91636CF9888"));
                    // The fiber section is created as IFiberSection2, so both the index cursors
                    // and the position cursors are always written.
                    IFiberSection2 fiberSection2 = (IFiberSection2)Activator.CreateInstance(type);
                    fiberSection2.CursorA = fiberSection.CursorAIndex;
                    fiberSection2.CursorB = fiberSection.CursorBIndex;
                    fiberSection2.Loss = fiberSection.Loss;
                    fiberSection2.CursorAPosition = fiberSection.CursorA;
                    fiberSection2.CursorBPosition = fiberSection.CursorB;

                    newEvent = fiberSection2 as IEvent;
                }
                else
                    return null;
            }

            // This shared tail runs for both physical events and fiber sections. Changed is copied
            // only if the created object supports IEventState. Nothing is released, so the caller
            // owns the returned object.
            IEventState eventState = newEvent as IEventState;
            if (eventState != null)
                eventState.EventChanged = otdrEvent.Changed;
            newEvent.Position = otdrEvent.Position;
            newEvent.Length = otdrEvent.Length;
            newEvent.Comment = otdrEvent.Comment;

            return newEvent;
        }

        /// <summary>
        /// Converts a legacy ADC patch to its .NET representation.
        /// </summary>
        /// <param name="adcPatch">Legacy ADC patch data.</param>
        /// <returns>.NET ADC patch.</returns>
        internal static AdcPatch Convert(IAdcPatch adcPatch)
        {
            if (adcPatch == null)
                return null;

            AdcPatch newAdcPatch;
            // The relative glitch amplitude and the distortion limit exist only on IAdcPatch2.
            // Without that interface they keep the values a new AdcPatch starts with.
            IAdcPatch2 adcPatch2 = adcPatch as IAdcPatch2;
            newAdcPatch = new AdcPatch();
            newAdcPatch.AdcPipelinePatchDurationToApply = adcPatch.AdcPipelinePatchDurationToApply;
            newAdcPatch.AdcPipelinePatchFilterBandwidth = adcPatch.AdcPipelinePatchFilterBandwidth;
            newAdcPatch.AdcPipelinePatchTriggerLevel = adcPatch.AdcPipelinePatchTriggerLevel;
            newAdcPatch.AdcModel = adcPatch.AdcModel;
            if (adcPatch2 != null)
            {
                newAdcPatch.RelativeGlitchAmplitude = adcPatch2.RelativeGlitchAmplitude;
                newAdcPatch.HighSnrMaximumTraceDistortion =
                    adcPatch2.HighSnrMaximumTraceDistortion;
            }

            // The release comes after all reads, since adcPatch2 is an alias of the same wrapper.
            Marshal.FinalReleaseComObject(adcPatch);

            return newAdcPatch;
        }

        /// <summary>
        /// Converts a .NET ADC patch to its legacy representation.
        /// </summary>
        /// <param name="adcPatch">.NET ADC patch data.</param>
        /// <returns>Legacy ADC patch.</returns>
        internal static IAdcPatch Convert(AdcPatch adcPatch)
        {
            if (adcPatch == null)
                return null;

            Type type = Type.GetTypeFromCLSID(new Guid("D5FAE84B-D242-461A-8D5E-6A71B2EDCC7D"));
            // All six fields are always written, including the two from version 2, because the
            // object is cast to IAdcPatch2 when it is created.
            IAdcPatch2 adcPatch2 = (IAdcPatch2)Activator.CreateInstance(type);

            adcPatch2.AdcPipelinePatchDurationToApply = adcPatch.AdcPipelinePatchDurationToApply;
            adcPatch2.AdcPipelinePatchFilterBandwidth = adcPatch.AdcPipelinePatchFilterBandwidth;
            adcPatch2.AdcPipelinePatchTriggerLevel = adcPatch.AdcPipelinePatchTriggerLevel;
            adcPatch2.AdcModel = adcPatch.AdcModel;
            adcPatch2.RelativeGlitchAmplitude = adcPatch.RelativeGlitchAmplitude;
            adcPatch2.HighSnrMaximumTraceDistortion = adcPatch.HighSnrMaximumTraceDistortion;

            return adcPatch2 as IAdcPatch;
        }

        /// <summary>
        /// Converts the legacy minimum recovery time to its .NET representation.
        /// </summary>
        /// <param name="minRecoveryTime">Legacy minimum recovery time</param>
        /// <returns>.NET minimum recovery time.</returns>
        internal static MinimumRecoveryTime Convert(IMinimumRecoveryTime minRecoveryTime)
        {
            if (minRecoveryTime == null)
                return null;

            MinimumRecoveryTime newMinRecoveryTime;
            newMinRecoveryTime = new MinimumRecoveryTime();
            newMinRecoveryTime.PeakToRbs = minRecoveryTime.PeakToRbs;
            // The legacy property is named MinimumRecoveryTime, while the .NET class stores the
            // same value as Value. The reverse overload maps it back the same way.
            newMinRecoveryTime.Value = minRecoveryTime.MinimumRecoveryTime;

            // Each recovery time is released after its two fields are read. This is also how the
            // list items in the acquisition data conversion get released.
            Marshal.FinalReleaseComObject(minRecoveryTime);

            return newMinRecoveryTime;
        }

        /// <summary>
        /// Converts the .NET minimum recovery time representation to its legacy representation.
        /// </summary>
        /// <param name="minRecoveryTime">.NET minmimum recovery time acquisition data.</param>
        /// <returns>Legacy min recovery time.</returns>
        internal static IMinimumRecoveryTime Convert(MinimumRecoveryTime minRecoveryTime)
        {
            if (minRecoveryTime == null)
                return null;

            Type type = Type.GetTypeFromCLSID(new Guid("A55078BF-B5B7-434B-803D-DE0441935882"));
            // The created object is returned unreleased, and the collection that holds it, or the
            // caller, owns it.
            IMinimumRecoveryTime minTimeRec = (IMinimumRecoveryTime)Activator.CreateInstance(type);

            minTimeRec.PeakToRbs = minRecoveryTime.PeakToRbs;
            minTimeRec.MinimumRecoveryTime = minRecoveryTime.Value;

            return minTimeRec;
        }

        /// <summary>
        /// Converts a legacy tailing correction to its .NET representation.
        /// </summary>
        /// <param name="tailingCorrection">Legacy tailing correction.</param>
        /// <returns>.NET tailing correction.</returns>
        internal static TailingCorrection Convert(ITailingCorrection tailingCorrection)
        {
            if (tailingCorrection == null)
                return null;

            TailingCorrection newTailingCorrection;
            newTailingCorrection = new TailingCorrection();
            // The three correction terms are copied one to one in both directions, with no
            // interface versions to probe.
            newTailingCorrection.OffsetCorrection = tailingCorrection.OffsetCorrection;
            newTailingCorrection.OrdinateCorrection = tailingCorrection.OrdinateCorrection;
            newTailingCorrection.SlopeCorrection = tailingCorrection.SlopeCorrection;

            // The caller's reference, which may come straight from an acquisition data property,
            // is unusable after this call.
            Marshal.FinalReleaseComObject(tailingCorrection);

            return newTailingCorrection;
        }

        /// <summary>
        /// Converts a .NET tailing correction to its legacy representation.
        /// </summary>
        /// <param name="tailingCorrection">.NET tailing correction.</param>
        /// <returns>Legacy tailing correction.</returns>
        internal static ITailingCorrection Convert(TailingCorrection tailingCorrection)
        {
            if (tailingCorrection == null)
                return null;

            Type type = Type.GetTypeFromCLSID(new Guid("0E4E0849-3A80-4664-A554-A2F8F96A0E99"));
            // The caller receives a new COM object and is responsible for it.
            ITailingCorrection corr = (ITailingCorrection)Activator.CreateInstance(type);

            corr.OffsetCorrection = tailingCorrection.OffsetCorrection;
            corr.OrdinateCorrection = tailingCorrection.OrdinateCorrection;
            corr.SlopeCorrection = tailingCorrection.SlopeCorrection;

            return corr;
        }

        /// <summary>
        /// Converts the legacy acquisition data set to its .NET representation.
        /// </summary>
        /// <param name="acqData">Saved legacy acquisition data.</param>
        /// <returns>.NET acquisition data.</returns>
        internal static AcquisitionData Convert(IAcquisitionData acqData)
        {
            if (acqData == null)
                return null;

            AcquisitionData newAcqData;
            // Ten newer interface versions are probed up front, and each block below copies only
            // the fields that version adds. The checks are independent: an object that implements
            // IAcquisitionData9 but not IAcquisitionData8 still gets its APD fields, while its
            // reflectance oscillation fields stay at defaults.
            IAcquisitionData2 acqData2 = acqData as IAcquisitionData2;
            IAcquisitionData3 acqData3 = acqData as IAcquisitionData3;
            IAcquisitionData4 acqData4 = acqData as IAcquisitionData4;
            IAcquisitionData5 acqData5 = acqData as IAcquisitionData5;
            IAcquisitionData6 acqData6 = acqData as IAcquisitionData6;
            IAcquisitionData7 acqData7 = acqData as IAcquisitionData7;
            IAcquisitionData8 acqData8 = acqData as IAcquisitionData8;
            IAcquisitionData9 acqData9 = acqData as IAcquisitionData9;
            IAcquisitionData10 acqData10 = acqData as IAcquisitionData10;
            IAcquisitionData11 acqData11 = acqData as IAcquisitionData11;
            newAcqData = new AcquisitionData();
            // These fields come from the base interface and are always copied. Many are converted
            // with an explicit cast to double, and the rest are assigned directly.
            newAcqData.GainMode = acqData.GainMode;
            newAcqData.SummedOffsetSamples = acqData.SummedOffsetSamples;
            newAcqData.SummedSamples = acqData.SummedSamples;
            newAcqData.RangeStart = acqData.RangeStart;
            newAcqData.RangeEnd = acqData.RangeEnd;
            newAcqData.BaseClockPeriod = (double)acqData.BaseClockPeriod;
            newAcqData.NominalPulseWidth = (double)acqData.NominalPulseWidth;
            newAcqData.CalibratedPulseWidth = (double)acqData.CalibratedPulseWidth;
            newAcqData.PulseRiseTime = (double)acqData.PulseRiseTime;
            newAcqData.PulseFallTime = (double)acqData.PulseFallTime;
            newAcqData.Bandwidth = (double)acqData.Bandwidth;
            newAcqData.TypicalApdGain = (double)acqData.TypicalApdGain;
            newAcqData.TypicalAnalogGain = (double)acqData.TypicalAnalogGain;
            newAcqData.NominalWavelength = (double)acqData.NominalWavelength;
            newAcqData.ExactWavelength = (double)acqData.ExactWavelength;
            newAcqData.InternalModuleReflection = (double)acqData.InternalModuleReflection;
            newAcqData.NumberOfAverages = acqData.NumberOfAverages;
            newAcqData.BaseSumBits = acqData.BaseSumBits;
            newAcqData.NormalizationExponent = acqData.NormalizationExponent;
            newAcqData.NormalizationGainAppliedForStitch =
                acqData.NormalizationGainAppliedForStitch;
            newAcqData.TimeToOutputConnector = (double)acqData.TimeToOutputConnector;
            newAcqData.UsedPortionStart = acqData.UsedPortionStart;
            newAcqData.UsedPortionEnd = acqData.UsedPortionEnd;
            newAcqData.UnfilteredRawDataRmsNoise = (double)acqData.UnfilteredRawDataRmsNoise;
            newAcqData.HighBandwidthFilteredRawDataRmsNoise =
                (double)acqData.HighBandwidthFilteredRawDataRmsNoise;
            newAcqData.LowBandwidthFilteredRawDataRmsNoise =
                (double)acqData.LowBandwidthFilteredRawDataRmsNoise;
            newAcqData.FresnelCorrection = (double)acqData.FresnelCorrection;
            newAcqData.SaturationLevelLinear = (double)acqData.SaturationLevelLinear;
            newAcqData.PulseSamplingDelay = (double)acqData.PulseSamplingDelay;
            newAcqData.NumberOfPhases = acqData.NumberOfPhases;
            newAcqData.NumberOfAddedSamplesDecimation = acqData.NumberOfAddedSamplesDecimation;
            newAcqData.HighBandwidthFilter = acqData.HighBandwidthFilter;
            newAcqData.LowBandwidthFilter = acqData.LowBandwidthFilter;
            newAcqData.FilterTransitionPosition = (double)acqData.FilterTransitionPosition;
            newAcqData.StitchComputationStart = (double)acqData.StitchComputationStart;
            newAcqData.StitchComputationEnd = (double)acqData.StitchComputationEnd;
            newAcqData.ExpectedInjectionLinear = (double)acqData.ExpectedInjectionLinear;
            newAcqData.SpeckleNoiseFor10nsPulse = (double)acqData.SpeckleNoiseFor10nsPulse;
            newAcqData.RepetitionPeriod = acqData.RepetitionPeriod;
            newAcqData.ExcludedOffsetZoneStart = acqData.ExcludedOffsetZoneStart;
            newAcqData.ExcludedOffsetZoneEnd = acqData.ExcludedOffsetZoneEnd;
            newAcqData.TimeFromLaserToOutputConnector = acqData.TimeFromLaserToOutputConnector;
            newAcqData.AnalysisDynamicRange = acqData.AnalysisDynamicRange;
            newAcqData.TransitionLevelForRecoveryCheck = acqData.TransitionLevelForRecoveryCheck;
            // The nested ADC patch is converted, and released, by the IAdcPatch overload. A null
            // patch gives a null AdcPatch.
            newAcqData.AdcPatch = Convert(acqData.AdcPatch);
            if (acqData2 != null)
                newAcqData.MaximumPowerBeforeOscillationLinear =
                    acqData2.MaximumPowerBeforeOscillationLinear;
            if (acqData3 != null)
            {
                // The list property is cast to the collection interface before it is iterated.
                // Each item is cast to IMinimumRecoveryTime and handed to that overload, which
                // releases it. The collection is released after the loop.
                IMinimumRecoveryTimeCollection minTimeRecs = (IMinimumRecoveryTimeCollection)acqData3.MinimumRecoveryTimeList;
                if (minTimeRecs != null)
                {
                    for (int i = 0; i < minTimeRecs.Count; ++i)
                        newAcqData.MinimumRecoveryTimeList.Add(Convert((IMinimumRecoveryTime)minTimeRecs[i]));

                    Marshal.FinalReleaseComObject(minTimeRecs);
                }
            }
            if (acqData4 != null)
            {
                // On the legacy side the property is named SummedAddedEPForRepRateAnalysisSamples;
                // on the .NET side the same value is stored as SummedAdditionalSamples.
                newAcqData.SummedAdditionalSamples =
                    acqData4.SummedAddedEPForRepRateAnalysisSamples;
                // The tailing correction goes through its own overload, which returns null for a
                // missing correction and releases the source otherwise.
                newAcqData.TailingCorrection = Convert(acqData4.TailingCorrection);
            }
            if (acqData5 != null)
            {
                newAcqData.FresnelSaturationLevelLinear =
                    acqData5.FresnelSaturationLevelLinear;
                // A null PON list leaves PonTailingCorrectionList as the new AcquisitionData
                // created it.
                IPonTailingCorrectionCollection ponTailingCorrs = (IPonTailingCorrectionCollection)acqData5.PonTailingCorrectionList;
                if (ponTailingCorrs != null)
                {
                    for (int i = 0; i < ponTailingCorrs.Count; ++i)
                    {
                        // The PON items are copied field by field here and each is released once
                        // its fields have been read.
                        IPonTailingCorrection ponTailingCorrection = (IPonTailingCorrection)ponTailingCorrs[i];
                        PonTailingCorrection newCorr = new PonTailingCorrection();
                        newCorr.Pole = ponTailingCorrection.Pole;
                        newCorr.Gain = ponTailingCorrection.Gain;
                        // RxStage is present only on IPonTailingCorrection2. Items without it keep
                        // the default stage.
                        IPonTailingCorrection2 ponTailingCorrection2 = ponTailingCorrection as IPonTailingCorrection2;
                        if (ponTailingCorrection2 != null)
                            newCorr.RxStage = ponTailingCorrection2.RxStage;
                        newAcqData.PonTailingCorrectionList.Add(newCorr);
                        Marshal.FinalReleaseComObject(ponTailingCorrection);
                    }

                    // The collection is released only after every item has been read and released.
                    Marshal.FinalReleaseComObject(ponTailingCorrs);
                }
            }
            // Versions 6 to 11 each add a small group of scalar fields, copied as plain
            // assignments with no conversion.
            if (acqData6 != null)
            {
                newAcqData.ApdLinearisationApplied = acqData6.ApdLinearisationApplied;
                newAcqData.LocalErrorType = acqData6.LocalErrorType;
            }
            if (acqData7 != null)
            {
                newAcqData.OffsetMean = acqData7.OffsetMean;
                newAcqData.TzCode = acqData7.TzCode;
                newAcqData.VampCode = acqData7.VampCode;
                newAcqData.SummedInternalSamples = acqData7.SummedInternalSamples;
                newAcqData.TimeToOutputConnectorInternalSamples =
                    acqData7.TimeToOutputConnectorInternalSamples;
                newAcqData.SaturationMaskingDuration = acqData7.SaturationMaskingDuration;
                newAcqData.SaturationMaskingRatio = acqData7.SaturationMaskingRatio;
            }
            if (acqData8 != null)
            {
                newAcqData.ReflectanceOscillationDuration =
                    acqData8.ReflectanceOscillationDuration;
                newAcqData.ReflectanceOscillationRatio = acqData8.ReflectanceOscillationRatio;
            }
            if (acqData9 != null)
            {
                newAcqData.ApdVbr = acqData9.ApdVbr;
                newAcqData.ApdGainCurveConstant = acqData9.ApdGainCurveConstant;
                newAcqData.ApdRs = acqData9.ApdRs;
                newAcqData.ApdId = acqData9.ApdId;
            }
            if (acqData10 != null)
                newAcqData.AcquisitionFilterType = acqData10.AcquisitionFilterType;
            if (acqData11 != null)
            {
                newAcqData.ApdTemperature = acqData11.ApdTemperature;
            }

            // The release must come last because acqData and all ten versioned aliases share one
            // wrapper. Every nested object was already released by its own conversion.
            Marshal.FinalReleaseComObject(acqData);

            return newAcqData;
        }
    }
}
