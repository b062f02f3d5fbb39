/*
 * Translates OTDR measurement data between a COM interop object model, reached through the
 * OtdrDataInterop extern alias, and the managed Ralsanex.Kernos.Optical types. The static Convert
 * overloads form a tree. The OtdrData overload walks fibers and their traces. The Trace overload
 * calls the event, job, module, fiber-characteristics, software-context and acquisition overloads,
 * and acquisition data in turn converts its ADC patch, recovery times and tailing correction.
 * Optional fields are copied only when the COM object answers to a newer numbered interface, so
 * older objects leave those fields at their defaults. COM-to-managed overloads call
 * Marshal.FinalReleaseComObject on each object once its values are copied, so it must be fully
 * read before that call. Managed-to-COM overloads create new coclass instances and release
 * nothing.
 */
extern alias OtdrDataInterop;
using System;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// The fixed Guid gives COM clients a stable class identifier across builds. ComVisible(true)
    /// lets them create the class and call its public instance method, while the internal static
    /// overloads stay hidden from COM.
    /// </summary>
    [Guid("C62C50B2-6DD7-4DB1-A643-7D1E263C3326")]
    [ComVisible(true)]
    [CLSCompliant(false)]
    public class ConvertOtdrData
    {
        #region FiberCode
        /// <summary>
        /// Maps the six named COM fiber codes onto their managed counterparts one to one. The
        /// reverse overload below mirrors this table exactly, so a pair edited here must be edited
        /// there too, or a round trip will change the code.
        /// </summary>
        static internal Ralsanex.Kernos.Optical.FiberCode Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode fiberCode)
        {
            switch (fiberCode)
            {
                case OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eTeraLightTm:
                    return Ralsanex.Kernos.Optical.FiberCode.CornellinCsfX;
                case OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eAllwaveTM:
                    return Ralsanex.Kernos.Optical.FiberCode.Gel;
                case OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eSmf28eTM:
                    return Ralsanex.Kernos.Optical.FiberCode.SmartspeedE;
                case OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eSmf28eCpcTM:
                    return Ralsanex.Kernos.Optical.FiberCode.SmartspeedE2;
                case OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eFreeLightTM:
                    return Ralsanex.Kernos.Optical.FiberCode.SmartspeedElrc;
                case OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eXeedTM:
                    return Ralsanex.Kernos.Optical.FiberCode.SmartspeedEbw;
                // Catches every COM value without a case, e0 included, so a code added to the COM
                // enum arrives as Unknown rather than failing.
                default:
                    return Ralsanex.Kernos.Optical.FiberCode.Unknown;
            }
        }

        /// <summary>
        /// Inverse of the table above. Round trip example: SmartspeedE2 goes to eSmf28eCpcTM and
        /// back to SmartspeedE2. Unknown goes to e0, and since e0 has no case in the first
        /// overload, it comes back as Unknown.
        /// </summary>
        internal static OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode Convert(Ralsanex.Kernos.Optical.FiberCode fiberCode)
        {
            switch (fiberCode)
            {
                case Ralsanex.Kernos.Optical.FiberCode.CornellinCsfX:
                    return OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eTeraLightTm;
                case Ralsanex.Kernos.Optical.FiberCode.Gel:
                    return OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eAllwaveTM;
                case Ralsanex.Kernos.Optical.FiberCode.SmartspeedE:
                    return OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eSmf28eTM;
                case Ralsanex.Kernos.Optical.FiberCode.SmartspeedE2:
                    return OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eSmf28eCpcTM;
                case Ralsanex.Kernos.Optical.FiberCode.SmartspeedElrc:
                    return OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eFreeLightTM;
                case Ralsanex.Kernos.Optical.FiberCode.SmartspeedEbw:
                    return OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.eXeedTM;
                // Any managed code outside the six pairs, Unknown included, is written as e0.
                default:
                    return OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EFiberCode.e0;
            }
        }
        #endregion
        #region Trace Data
        #region Event
        /// <summary>
        /// Copies a COM sub-event into a new managed SubEvent and then releases the COM object, so
        /// the caller must not use subEvent after this returns. A null input gives null.
        /// </summary>
        internal static SubEvent Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISubEvent subEvent)
        {
            if (subEvent == null) return null;

            SubEvent temp = new SubEvent();

            temp.Position = subEvent.Position;

            temp.Type = subEvent.Type;

            // The status is converted by number, not by name: the COM value is cast to uint and
            // then to EventStatus. A COM status with value 2 becomes the EventStatus member with
            // value 2, so the two enums must keep matching numbers.
            temp.Status = (EventStatus)(uint)subEvent.Status;

            temp.PositionIndex = subEvent.PositionIndex;

            temp.PeakPositionIndex = subEvent.PeakPositionIndex;

            temp.Loss = subEvent.Loss;

            temp.Reflectance = subEvent.Reflectance;

            // The peak position exists only on the newer ISubEvent2 interface. The 'is' test
            // queries the COM object for it, and when that interface is absent PeakPosition keeps
            // whatever default SubEvent gives it.
            if (subEvent is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISubEvent2)
            {
                (temp as SubEvent).PeakPosition = (subEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISubEvent2).PeakPositionIndexPosition;
            }
            // The release comes last because every property read above is a call into the COM
            // object. Reading one after this point would throw InvalidComObjectException.
            Marshal.FinalReleaseComObject(subEvent);
            return temp;
        }

        /// <summary>
        /// Builds the most specific managed event the COM object supports: IPhysicalEvent gives a
        /// PhysicalEvent, otherwise IFiberSection gives a FiberSection, otherwise a plain Event.
        /// Fields shared by all kinds are filled after the subtype branch, and the COM object is
        /// released at the very end.
        /// </summary>
        internal static Event Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IEvent otdrEvent)
        {
            if (otdrEvent == null) return null;

            Event temp;

            if (otdrEvent is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent)
            {
                // Cursor values from IPhysicalEvent are stored as indexes. The matching positions
                // come only from IPhysicalEvent2 further down, so an object without that interface
                // yields a PhysicalEvent with indexes but default cursor positions.
                temp = new PhysicalEvent();
                (temp as PhysicalEvent).Type = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).Type;
                (temp as PhysicalEvent).Status = (EventStatus)(uint)(otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).Status;

                (temp as PhysicalEvent).SubCursorAIndex = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).SubCursorA;
                (temp as PhysicalEvent).CursorAIndex = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).CursorA;
                (temp as PhysicalEvent).CursorBIndex = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).CursorB;
                (temp as PhysicalEvent).SubCursorBIndex = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).SubCursorB;
                (temp as PhysicalEvent).Loss = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).Loss;
                (temp as PhysicalEvent).CurveLevel = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).CurveLevel;
                (temp as PhysicalEvent).LocalNoise = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).LocalNoise;

                (temp as PhysicalEvent).Reflectance = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).Reflectance;
                (temp as PhysicalEvent).PeakReflectionToRbs = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).PeakReflectionToRbs;

                // Each sub-event is converted and released inside the SubEvent overload, and the
                // collection itself is released after the loop. A null collection leaves SubEvents
                // as the new PhysicalEvent holds it.
                OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISubEventCollection subEventCollection = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent).SubEvents;
                if (subEventCollection != null)
                {
                    // Count is re-read from the COM collection on every pass. Items are fetched by
                    // zero-based index in order, so the managed sub-events keep the COM ordering.
                    for (int i = 0; i < subEventCollection.Count; i++)
                    {
                        (temp as PhysicalEvent).SubEvents.Add(Convert(subEventCollection[i]));
                    }
                    Marshal.FinalReleaseComObject(subEventCollection);
                }

                // Positions of the four cursors, present only on the newer interface.
                if (otdrEvent is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent2)
                {
                    (temp as PhysicalEvent).SubCursorA = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent2).SubCursorAPosition;
                    (temp as PhysicalEvent).CursorA = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent2).CursorAPosition;
                    (temp as PhysicalEvent).CursorB = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent2).CursorBPosition;
                    (temp as PhysicalEvent).SubCursorB = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalEvent2).SubCursorBPosition;
                }
            }
            else
            {
                // A fiber section carries two cursors and a loss. As with physical events, indexes
                // come from IFiberSection and positions only from IFiberSection2.
                if (otdrEvent is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiberSection)
                {
                    temp = new FiberSection();
                    (temp as FiberSection).CursorAIndex = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiberSection).CursorA;
                    (temp as FiberSection).CursorBIndex = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiberSection).CursorB;

                    (temp as FiberSection).Loss = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiberSection).Loss;

                    if (otdrEvent is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiberSection2)
                    {
                        (temp as FiberSection).CursorA = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiberSection2).CursorAPosition;
                        (temp as FiberSection).CursorB = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiberSection2).CursorBPosition;
                    }

                }
                else
                {
                    // Fallback for an event that is neither physical nor a fiber section: only the
                    // shared fields below are set.
                    temp = new Event();
                }
            }
            // The changed flag is queried separately from the subtype, so any of the three kinds
            // can carry it.
            if (otdrEvent is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IEventState)
            {
                temp.Changed = (otdrEvent as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IEventState).EventChanged;
            }
            // Common IEvent fields are read after the subtype-specific ones, and all of them must
            // be read before the release below.
            temp.Position = otdrEvent.Position;
            temp.Length = otdrEvent.Length;
            temp.Comment = otdrEvent.Comment;

            // After this call otdrEvent can no longer be used by the caller.
            Marshal.FinalReleaseComObject(otdrEvent);
            return temp;
        }
        #endregion
        #region AcquisitionData
        /// <summary>
        /// Copies an ADC patch out of COM and then releases it. The two IAdcPatch2 fields are
        /// copied only when the object supports that interface.
        /// </summary>
        internal static AdcPatch Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch adcPatch)
        {
            if (adcPatch == null) return null;

            AdcPatch temp = new AdcPatch();

            temp.AdcPipelinePatchDurationToApply = adcPatch.AdcPipelinePatchDurationToApply;
            temp.AdcPipelinePatchFilterBandwidth = adcPatch.AdcPipelinePatchFilterBandwidth;
            temp.AdcPipelinePatchTriggerLevel = adcPatch.AdcPipelinePatchTriggerLevel;
            temp.AdcModel = adcPatch.AdcModel;

            if (adcPatch is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch2)
            {
                (temp as AdcPatch).RelativeGlitchAmplitude = (adcPatch as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch2).RelativeGlitchAmplitude;
                (temp as AdcPatch).HighSnrMaximumTraceDistortion = (adcPatch as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch2).HighSnrMaximumTraceDistortion;
            }
            Marshal.FinalReleaseComObject(adcPatch);
            return temp;
        }

        /// <summary>
        /// Reverse direction: creates a new AdcPatchClass COM object, fills it from the managed
        /// patch and returns it unreleased, because the caller stores it. A null managed patch
        /// gives null.
        /// </summary>
        internal static OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch Convert(AdcPatch adcPatch)
        {
            if (adcPatch == null) return null;

            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch temp = new OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.AdcPatchClass();

            temp.AdcPipelinePatchDurationToApply = adcPatch.AdcPipelinePatchDurationToApply;
            temp.AdcPipelinePatchFilterBandwidth = adcPatch.AdcPipelinePatchFilterBandwidth;
            temp.AdcPipelinePatchTriggerLevel = adcPatch.AdcPipelinePatchTriggerLevel;
            temp.AdcModel = adcPatch.AdcModel;

            // The newly created COM object is tested for IAdcPatch2, not the managed input. The
            // extra fields are therefore written only when the COM class in use supports them.
            if (temp is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch2)
            {
                (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch2).RelativeGlitchAmplitude = (adcPatch as AdcPatch).RelativeGlitchAmplitude;
                (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAdcPatch2).HighSnrMaximumTraceDistortion = (adcPatch as AdcPatch).HighSnrMaximumTraceDistortion;
            }

            return temp;
        }

        /// <summary>
        /// Copies PeakToRbs and the recovery time, with the COM property MinimumRecoveryTime
        /// landing in the managed Value, and then releases the COM object.
        /// </summary>
        internal static MinimumRecoveryTime Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IMinimumRecoveryTime minRecoveryTime)
        {
            if (minRecoveryTime == null) return null;

            MinimumRecoveryTime temp = new MinimumRecoveryTime();

            temp.PeakToRbs = minRecoveryTime.PeakToRbs;
            temp.Value = minRecoveryTime.MinimumRecoveryTime;
            Marshal.FinalReleaseComObject(minRecoveryTime);

            return temp;
        }

        /// <summary>
        /// Creates a MinimumRecoveryTimeClass and writes both values through IMinimumRecoveryTime.
        /// Value goes back into the COM MinimumRecoveryTime property, mirroring the overload above,
        /// and the object is returned unreleased so the caller can add it to a collection.
        /// </summary>
        internal static OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.MinimumRecoveryTime Convert(MinimumRecoveryTime minRecoveryTime)
        {
            if (minRecoveryTime == null) return null;

            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.MinimumRecoveryTime temp = new OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.MinimumRecoveryTimeClass();

            (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IMinimumRecoveryTime).PeakToRbs = minRecoveryTime.PeakToRbs;
            (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IMinimumRecoveryTime).MinimumRecoveryTime = minRecoveryTime.Value;

            return temp;
        }

        /// <summary>
        /// The three correction terms are copied unchanged, and then the COM object is released.
        /// </summary>
        internal static TailingCorrection Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITailingCorrection tailingCorrection)
        {
            if (tailingCorrection == null) return null;

            TailingCorrection temp = new TailingCorrection();

            temp.OffsetCorrection = tailingCorrection.OffsetCorrection;
            temp.OrdinateCorrection = tailingCorrection.OrdinateCorrection;
            temp.SlopeCorrection = tailingCorrection.SlopeCorrection;

            Marshal.FinalReleaseComObject(tailingCorrection);
            return temp;
        }

        /// <summary>
        /// Mirror of the overload above, creating a TailingCorrectionClass. Null maps to null, and
        /// the IAcquisitionData4 branch further down assigns that null as it is.
        /// </summary>
        internal static OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.TailingCorrection Convert(TailingCorrection tailingCorrection)
        {
            if (tailingCorrection == null) return null;

            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.TailingCorrection temp = new OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.TailingCorrectionClass();

            (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITailingCorrection).OffsetCorrection = tailingCorrection.OffsetCorrection;
            (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITailingCorrection).OrdinateCorrection = tailingCorrection.OrdinateCorrection;
            (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITailingCorrection).SlopeCorrection = tailingCorrection.SlopeCorrection;

            return temp;
        }

        /// <summary>
        /// Copies the parameters of one acquisition. The flat block below is matched field for
        /// field by the reverse overload, so a field added to one should be added to the other to
        /// keep a round trip lossless. Nested objects are converted by their own overloads, and
        /// each of those releases its COM object.
        /// </summary>
        internal static AcquisitionData Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData acqData)
        {
            if (acqData == null) return null;

            AcquisitionData temp = new AcquisitionData();

            // GainMode travels as its numeric value: the COM enum becomes an int here and is cast
            // back to EGainMode in the reverse overload.
            temp.GainMode = (int)acqData.GainMode;
            temp.SummedOffsetSamples = acqData.SummedOffsetSamples;
            temp.SummedSamples = acqData.SummedSamples;
            temp.RangeStart = acqData.RangeStart;
            temp.RangeEnd = acqData.RangeEnd;
            temp.BaseClockPeriod = acqData.BaseClockPeriod;
            temp.NominalPulseWidth = acqData.NominalPulseWidth;
            temp.CalibratedPulseWidth = acqData.CalibratedPulseWidth;
            temp.PulseRiseTime = acqData.PulseRiseTime;
            temp.PulseFallTime = acqData.PulseFallTime;
            temp.Bandwidth = acqData.Bandwidth;
            temp.TypicalApdGain = acqData.TypicalApdGain;
            temp.TypicalAnalogGain = acqData.TypicalAnalogGain;
            temp.NominalWavelength = acqData.NominalWavelength;
            temp.ExactWavelength = acqData.ExactWavelength;
            temp.InternalModuleReflection = acqData.InternalModuleReflection;
            temp.NumberOfAverages = acqData.NumberOfAverages;
            temp.BaseSumBits = acqData.BaseSumBits;
            temp.NormalizationExponent = acqData.NormalizationExponent;
            temp.NormalizationGainAppliedForStitch = acqData.NormalizationGainAppliedForStitch;
            temp.TimeToOutputConnector = acqData.TimeToOutputConnector;
            temp.UsedPortionStart = acqData.UsedPortionStart;
            temp.UsedPortionEnd = acqData.UsedPortionEnd;
            temp.UnfilteredRawDataRmsNoise = acqData.UnfilteredRawDataRmsNoise;
            temp.HighBandwidthFilteredRawDataRmsNoise = acqData.HighBandwidthFilteredRawDataRmsNoise;
            temp.LowBandwidthFilteredRawDataRmsNoise = acqData.LowBandwidthFilteredRawDataRmsNoise;
            temp.FresnelCorrection = acqData.FresnelCorrection;
            temp.SaturationLevelLinear = acqData.SaturationLevelLinear;
            temp.PulseSamplingDelay = acqData.PulseSamplingDelay;
            temp.NumberOfPhases = acqData.NumberOfPhases;
            temp.NumberOfAddedSamplesDecimation = acqData.NumberOfAddedSamplesDecimation;
            temp.HighBandwidthFilter = acqData.HighBandwidthFilter;
            temp.LowBandwidthFilter = acqData.LowBandwidthFilter;
            temp.FilterTransitionPosition = acqData.FilterTransitionPosition;
            temp.StitchComputationStart = acqData.StitchComputationStart;
            temp.StitchComputationEnd = acqData.StitchComputationEnd;
            temp.ExpectedInjectionLinear = acqData.ExpectedInjectionLinear;
            temp.SpeckleNoiseFor10nsPulse = acqData.SpeckleNoiseFor10nsPulse;
            temp.RepetitionPeriod = acqData.RepetitionPeriod;
            temp.ExcludedOffsetZoneStart = acqData.ExcludedOffsetZoneStart;
            temp.ExcludedOffsetZoneEnd = acqData.ExcludedOffsetZoneEnd;
            temp.TimeFromLaserToOutputConnector = acqData.TimeFromLaserToOutputConnector;
            temp.AnalysisDynamicRange = acqData.AnalysisDynamicRange;
            temp.TransitionLevelForRecoveryCheck = acqData.TransitionLevelForRecoveryCheck;

            // The nested ADC patch is converted and released by its own overload. A null patch
            // gives a null managed patch.
            temp.AdcPatch = Convert(acqData.AdcPatch);

            // The numbered interfaces are tested independently rather than as a chain, so each
            // newer set of fields is copied whenever the object answers to that interface.
            if (acqData is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData2)
            {
                (temp as AcquisitionData).MaximumPowerBeforeOscillationLinear = (acqData as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData2).MaximumPowerBeforeOscillationLinear;
            }
            if (acqData is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData3)
            {
                // Each recovery time is converted and released by its overload, and the collection
                // is released afterwards. A null list leaves the managed list as AcquisitionData
                // holds it.
                OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IMinimumRecoveryTimeCollection minimumRecoveryTimeList = (acqData as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData3).MinimumRecoveryTimeList;
                if (minimumRecoveryTimeList != null)
                {
                    for (int i = 0; i < minimumRecoveryTimeList.Count; i++)
                    {
                        (temp as AcquisitionData).MinimumRecoveryTimeList.Add(Convert(minimumRecoveryTimeList[i]));
                    }
                    Marshal.FinalReleaseComObject(minimumRecoveryTimeList);
                }
            }
            // The COM name SummedAddedEPForRepRateAnalysisSamples maps to the managed
            // SummedAdditionalSamples. The tailing correction goes through its own overload, which
            // also releases it.
            if (acqData is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData4)
            {
                (temp as AcquisitionData).SummedAdditionalSamples = (acqData as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData4).SummedAddedEPForRepRateAnalysisSamples;
                (temp as AcquisitionData).TailingCorrection = Convert((acqData as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData4).TailingCorrection);
            }

            // acqData is released after the nested objects, because their properties are read from
            // it above.
            Marshal.FinalReleaseComObject(acqData);
            return temp;
        }

        /// <summary>
        /// Builds a new AcquisitionDataClass from managed data, setting every field the
        /// COM-to-managed overload reads. Nothing is released, because the new object and its
        /// children are handed to the caller.
        /// </summary>
        internal static OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData Convert(AcquisitionData acqData)
        {
            if (acqData == null) return null;

            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData temp = new OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.AcquisitionDataClass();

            temp.GainMode = (OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.EGainMode)acqData.GainMode;
            temp.SummedOffsetSamples = acqData.SummedOffsetSamples;
            temp.SummedSamples = acqData.SummedSamples;
            temp.RangeStart = acqData.RangeStart;
            temp.RangeEnd = acqData.RangeEnd;
            temp.BaseClockPeriod = acqData.BaseClockPeriod;
            temp.NominalPulseWidth = acqData.NominalPulseWidth;
            temp.CalibratedPulseWidth = acqData.CalibratedPulseWidth;
            temp.PulseRiseTime = acqData.PulseRiseTime;
            temp.PulseFallTime = acqData.PulseFallTime;
            temp.Bandwidth = acqData.Bandwidth;
            temp.TypicalApdGain = acqData.TypicalApdGain;
            temp.TypicalAnalogGain = acqData.TypicalAnalogGain;
            temp.NominalWavelength = acqData.NominalWavelength;
            temp.ExactWavelength = acqData.ExactWavelength;
            temp.InternalModuleReflection = acqData.InternalModuleReflection;
            temp.NumberOfAverages = acqData.NumberOfAverages;
            temp.BaseSumBits = acqData.BaseSumBits;
            temp.NormalizationExponent = acqData.NormalizationExponent;
            temp.NormalizationGainAppliedForStitch = acqData.NormalizationGainAppliedForStitch;
            temp.TimeToOutputConnector = acqData.TimeToOutputConnector;
            temp.UsedPortionStart = acqData.UsedPortionStart;
            temp.UsedPortionEnd = acqData.UsedPortionEnd;
            temp.UnfilteredRawDataRmsNoise = acqData.UnfilteredRawDataRmsNoise;
            temp.HighBandwidthFilteredRawDataRmsNoise = acqData.HighBandwidthFilteredRawDataRmsNoise;
            temp.LowBandwidthFilteredRawDataRmsNoise = acqData.LowBandwidthFilteredRawDataRmsNoise;
            temp.FresnelCorrection = acqData.FresnelCorrection;
            temp.SaturationLevelLinear = acqData.SaturationLevelLinear;
            temp.PulseSamplingDelay = acqData.PulseSamplingDelay;
            temp.NumberOfPhases = acqData.NumberOfPhases;
            temp.NumberOfAddedSamplesDecimation = acqData.NumberOfAddedSamplesDecimation;
            temp.HighBandwidthFilter = acqData.HighBandwidthFilter;
            temp.LowBandwidthFilter = acqData.LowBandwidthFilter;
            temp.FilterTransitionPosition = acqData.FilterTransitionPosition;
            temp.StitchComputationStart = acqData.StitchComputationStart;
            temp.StitchComputationEnd = acqData.StitchComputationEnd;
            temp.ExpectedInjectionLinear = acqData.ExpectedInjectionLinear;
            temp.SpeckleNoiseFor10nsPulse = acqData.SpeckleNoiseFor10nsPulse;
            temp.RepetitionPeriod = acqData.RepetitionPeriod;
            temp.ExcludedOffsetZoneStart = acqData.ExcludedOffsetZoneStart;
            temp.ExcludedOffsetZoneEnd = acqData.ExcludedOffsetZoneEnd;
            temp.TimeFromLaserToOutputConnector = acqData.TimeFromLaserToOutputConnector;
            temp.AnalysisDynamicRange = acqData.AnalysisDynamicRange;
            temp.TransitionLevelForRecoveryCheck = acqData.TransitionLevelForRecoveryCheck;

            // The managed ADC patch becomes a new COM patch, or null when absent.
            temp.AdcPatch = Convert(acqData.AdcPatch);

            if (temp is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData2)
            {
                (temp  as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData2).MaximumPowerBeforeOscillationLinear = (acqData as AcquisitionData).MaximumPowerBeforeOscillationLinear;
            }
            // A COM list is built only when the managed list has at least one entry. With zero
            // entries, the COM MinimumRecoveryTimeList property is never assigned. The managed
            // list itself must be non-null here, because its Count is read.
            if (temp is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData3 
                && (acqData as AcquisitionData).MinimumRecoveryTimeList.Count > 0)
            {
                // Each managed entry becomes a new COM object, added in the same order as the
                // managed list.
                OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.MinimumRecoveryTimeCollection minimumRecoveryTimeList = new OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.MinimumRecoveryTimeCollectionClass();
                for (int i = 0; i < (acqData as AcquisitionData).MinimumRecoveryTimeList.Count; i++)
                {
                    (minimumRecoveryTimeList as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IMinimumRecoveryTimeCollection).Add(Convert((acqData as AcquisitionData).MinimumRecoveryTimeList[i]));
                }
                (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData3).MinimumRecoveryTimeList = minimumRecoveryTimeList;
            }
            // The tailing correction is assigned even when it is null, because its overload maps
            // null to null.
            if (temp is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData4)
            {
                (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData4).SummedAddedEPForRepRateAnalysisSamples = (acqData as AcquisitionData).SummedAdditionalSamples;
                (temp as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData4).TailingCorrection = Convert((acqData as AcquisitionData).TailingCorrection);
            }
            return temp;
        }
        #endregion

        /// <summary>
        /// Besides returning the job fields, this writes the two operator names straight onto the
        /// passed measure, so measure must be non-null whenever jobInfo is. The Trace overload
        /// passes the trace it is building. Identifier maps to Id, and UserNameA and UserNameB go
        /// to OperatorA and OperatorB.
        /// </summary>
        internal static Ralsanex.Kernos.Optical.JobInformation Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IJobInformation jobInfo, Measure measure)
        {
            if (jobInfo == null) return null;

            JobInformation temp = new JobInformation();

            temp.Id = jobInfo.Identifier;

            temp.MaintenanceReason = jobInfo.MaintenanceReason;

            temp.CustomerName = jobInfo.CustomerName;

            temp.CompanyName = jobInfo.CompanyName;

            measure.OperatorA = jobInfo.UserNameA;
            measure.OperatorB = jobInfo.UserNameB;

            // Released only after the operator names have been copied onto the measure.
            Marshal.FinalReleaseComObject(jobInfo);

            return temp;
        }

        /// <summary>
        /// Chooses the managed module type by the interfaces the COM object answers to.
        /// IModule7000DInformation is tested before IModule7000Information, so an object supporting
        /// both becomes a Module7000DInformation and the 7000 fields are not copied. Shared fields
        /// are set after the branch, and then the object is released.
        /// </summary>
        internal static ModuleInformation Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModuleInformation moduleInfo)
        {
            if (moduleInfo == null) return null;

            ModuleInformation temp;

            if (moduleInfo is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation)
            {
                temp = new Module7000DInformation();
                (temp as Module7000DInformation).FpgaVersion = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation).FpgaVersion;
                (temp as Module7000DInformation).PcbVersion = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation).PcbVersion;
                (temp as Module7000DInformation).PcbSerialNumber = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation).PcbSerialNumber;
                (temp as Module7000DInformation).ProductVersion = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation).ProductVersion;
                (temp as Module7000DInformation).LastCalibrationDate = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation).LastCalibrationDate;

                // The CPU board and power meter fields come only from the second-version
                // interface.
                if (moduleInfo is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation2)
                {
                    (temp as Module7000DInformation).CpuPcbVersion = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation2).CpuPcbVersion;
                    (temp as Module7000DInformation).CpuPcbSerialNumber = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation2).CpuPcbSerialNumber;
                    (temp as Module7000DInformation).PowerMeterVersion = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation2).PowerMeterVersion;
                    (temp as Module7000DInformation).PowerMeterSerialNumber = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000DInformation2).PowerMeterSerialNumber;
                }
            }
            else if (moduleInfo is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000Information)
            {
                temp = new Module7000Information();
                (temp as Module7000Information).AnalogPcbNumber = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000Information).AnalogPcbNumber;
                (temp as Module7000Information).ModelNumber = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000Information).ModelNumber;
                (temp as Module7000Information).PcbRevision = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000Information).PcbRevision;
                (temp as Module7000Information).HardwareRevision = (moduleInfo as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IModule7000Information).HardwareRevision;
            }
            else
            {
                // Neither module interface matched, so only the shared fields below are filled.
                temp = new ModuleInformation();
            }
            temp.ModelName = moduleInfo.ModelName;

            temp.ModelType = moduleInfo.ModelType;

            temp.SerialNumber = moduleInfo.SerialNumber;

            temp.ManufacturingDate = moduleInfo.ManufacturingDate;

            // The module's fiber code goes through the first FiberCode table, so an unmatched code
            // becomes Unknown.
            temp.FiberCode = ConvertOtdrData.Convert(moduleInfo.FiberCode);

            Marshal.FinalReleaseComObject(moduleInfo);

            return temp;
        }

        /// <summary>
        /// Copies one fiber section's physical parameters. The three attenuation values are passed
        /// together to ChangeFiberAttenuation in the order minimum, maximum, typical, rather than
        /// being set one by one.
        /// </summary>
        internal static PhysicalFiberCharacteristics Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalFiberSectionCharacteristics fiberCharac)
        {
            if (fiberCharac == null) return null;

            PhysicalFiberCharacteristics temp = new PhysicalFiberCharacteristics();

            temp.StartPosition = fiberCharac.StartPosition;

            temp.Ior = fiberCharac.Ior;

            temp.Rbs = fiberCharac.Rbs;

            temp.HelixFactor = fiberCharac.HelixFactor;

            temp.ChangeFiberAttenuation(fiberCharac.MinimumFiberAttenuation, fiberCharac.MaximumFiberAttenuation, fiberCharac.TypicalFiberAttenuation);

            // The fiber code exists only on the second interface. Without it, FiberCode keeps its
            // default.
            if (fiberCharac is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalFiberSectionCharacteristics2)
            {
                temp.FiberCode = ConvertOtdrData.Convert((fiberCharac as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalFiberSectionCharacteristics2).FiberCode);
            }
            Marshal.FinalReleaseComObject(fiberCharac);
            return temp;
        }

        /// <summary>
        /// The four version values are copied, and then the COM object is released.
        /// </summary>
        internal static SoftwareContext Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISoftwareContext softContext)
        {
            if (softContext == null) return null;

            SoftwareContext temp = new SoftwareContext();

            temp.AnalysisVersion = softContext.AnalysisVersion;

            temp.InstrumentVersion = softContext.InstrumentVersion;

            temp.AcquisitionVersion = softContext.AcquisitionVersion;

            temp.AcquisitionSoftwareVersion = softContext.AcquisitionSoftwareVersion;

            Marshal.FinalReleaseComObject(softContext);
            return temp;
        }

        /// <summary>
        /// Converts one trace. A COM ISinglePulseTrace becomes a SinglePulseTrace with its samples,
        /// acquisitions and settings, and any other trace becomes a plain Trace. Both then receive
        /// events, job and module data, fiber characteristics, software context, and the fields of
        /// whichever optional interfaces the object supports. Each nested COM object is released by
        /// its own overload, and the trace itself is released last.
        /// </summary>
        internal static Trace Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace trace)
        {
            if (trace == null) return null;

            Trace temp;

            if (trace is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace)
            {
                temp = new SinglePulseTrace();
                (temp as SinglePulseTrace).SamplingPeriod = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace).SamplingPeriod;
                (temp as SinglePulseTrace).RawSamples = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IRawSamples).RawSamples;
                // Each acquisition is converted and released by its overload, and the collection
                // afterwards. The list is filled before the settings block below reads
                // AcquisitionDataAtInjection.
                OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionDataCollection acquisitionDatas = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace).AcquisitionDatas;
                if (acquisitionDatas != null)
                {
                    for (int i = 0; i < acquisitionDatas.Count; i++)
                    {
                        (temp as SinglePulseTrace).AcquisitionDatas.Add(Convert(acquisitionDatas[i]));
                    }
                    Marshal.FinalReleaseComObject(acquisitionDatas);
                }

                (temp as SinglePulseTrace).ExpectedInjection = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace).ExpectedInjection;
                (temp as SinglePulseTrace).InjectionCorrection = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace).InjectionCorrection;
                (temp as SinglePulseTrace).CalibratedFrontEndConnectorLoss = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace).CalibratedFrontEndConnectorLoss;
                (temp as SinglePulseTrace).RangeStart = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace).RangeStart;
                (temp as SinglePulseTrace).RangeEnd = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace).RangeEnd;
                (temp as SinglePulseTrace).SaturationLevel = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace).SaturationLevel;

                // Settings are copied only when the trace also implements IAcquisitionSettings.
                // Duration arrives as a count of seconds and is built with TimeSpan(0, 0,
                // seconds), which carries into minutes: 90 becomes 00:01:30.
                if (trace is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionSettings)
                {
                    (temp as SinglePulseTrace).Wavelength = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionSettings).Wavelength;
                    (temp as SinglePulseTrace).Range = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionSettings).Range;
                    (temp as SinglePulseTrace).Pulse = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionSettings).Pulse;
                    (temp as SinglePulseTrace).Duration = new TimeSpan(0, 0, (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionSettings).Duration);
                    (temp as SinglePulseTrace).RealTime = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionSettings).RealTime;
                    (temp as SinglePulseTrace).HighResolution = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionSettings).HighResolution;

                    // Read only after the acquisitions above are in the list. When it is null,
                    // AcquisitionOffset is not set.
                    AcquisitionData acquisitionDataAtInjection = (temp as SinglePulseTrace).AcquisitionDataAtInjection;
                    if (acquisitionDataAtInjection != null)
                    {
                        // A scratch characteristics object with Ior set to 1.468 converts the
                        // pulse sampling delay from time of flight to a distance. It is then
                        // discarded and is independent of the trace's own fiber characteristics,
                        // which are converted further down.
                        PhysicalFiberCharacteristics fiberCharacs = new PhysicalFiberCharacteristics();
                        fiberCharacs.Ior = 1.468;
                        (temp as SinglePulseTrace).AcquisitionOffset = fiberCharacs.ConvertTimeOfFlightToDistance(acquisitionDataAtInjection.PulseSamplingDelay);
                    }

                }

                // The COM ScaleFactor maps to RawSamplesFactor.
                if (trace is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace2)
                {
                    (temp as SinglePulseTrace).RawSamplesFactor = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ISinglePulseTrace2).ScaleFactor;
                }
            }
            else
            {
                // A trace that is not single-pulse receives only the shared fields below.
                temp = new Trace();
            }

            // Events are converted in COM order, each released by the event overload, and then the
            // collection is released.
            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IEventCollection eventTable = trace.EventTable;
            if (eventTable != null)
            {
                for (int i = 0; i < eventTable.Count; i++)
                {
                    temp.EventTable.Add(Convert(eventTable[i]));
                }
                Marshal.FinalReleaseComObject(eventTable);
            }
            temp.DisplayRange = trace.DisplayRange;

            temp.InjectionLevel = trace.InjectionLevel;

            temp.Comment = trace.Comment;

            // Passes the trace being built, so the job overload can write the operator names onto
            // it.
            temp.JobInformation = ConvertOtdrData.Convert(trace.JobInformation, temp);

            // SpecifyKind labels the COM date as UTC without shifting it, so the clock value is
            // kept exactly as read.
            temp.DateTime = DateTime.SpecifyKind(trace.Date, DateTimeKind.Utc);

            // The module information is stored as UnitA.
            temp.UnitA = ConvertOtdrData.Convert(trace.ModuleInformation);

            // Each fiber section's characteristics are converted and released in order, and then
            // the collection is released.
            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IPhysicalFiberSectionCharacteristicsCollection physFiberCharacCollection = trace.PhysicalFiberCharacteristics;
            if (physFiberCharacCollection != null)
            {
                for (int i = 0; i < physFiberCharacCollection.Count; i++)
                {
                    temp.PhysicalFiberCharacteristics.Add(ConvertOtdrData.Convert(physFiberCharacCollection[i]));
                }
                Marshal.FinalReleaseComObject(physFiberCharacCollection);
            }

            temp.SoftwareContext = ConvertOtdrData.Convert(trace.SoftwareContext);

            temp.RmsNoise = trace.RmsNoise;

            temp.SpansLoss = trace.SpansLoss;

            temp.SpansLength = trace.SpansLength;

            // The ITrace2, ITrace3 and ITrace4 fields are each copied only when that interface is
            // present. Any that are missing keep Trace's defaults.
            if (trace is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace2)
            {
                temp.RbsInternalModuleFiber = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace2).RbsInternalModuleFiber;
                temp.FiberCInjectionLevelCorrection = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace2).FiberCInjectionLevelCorrection;
            }

            if (trace is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace3)
            {
                temp.ModuleTemperature = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace3).ModuleTemperature;
            }

            if (trace is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace4)
            {
                temp.ApdTemperature = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace4).ApdTemperature;
            }

            // The three thresholds are written into the EventDetectionThresholds object the trace
            // already holds, so that property must be non-null on a new Trace.
            if (trace is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IEventDetectionThresholds)
            {
                temp.EventDetectionThresholds.SpliceLoss = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IEventDetectionThresholds).SpliceLoss;
                temp.EventDetectionThresholds.Reflectance = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IEventDetectionThresholds).Reflectance;
                temp.EventDetectionThresholds.EndOfFiber = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IEventDetectionThresholds).EndOfFiber;

            }
            // The template fields are copied as a group when the trace supports
            // ITemplateInformation.
            if (trace is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITemplateInformation)
            {
                temp.TemplateComment = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITemplateInformation).TemplateComment;
                temp.UsedAsReference = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITemplateInformation).UsedAsReference;
                temp.ReferenceFileName = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITemplateInformation).ReferenceFileName;
                temp.RemovedUnmatchedEvents = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITemplateInformation).RemovedUnmatchedEvents;
                temp.TemplateSuccess = (trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITemplateInformation).TemplateSuccess;
            }
            // Uses 'as' with a null check, which queries the COM object once instead of testing
            // and casting separately.
            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IBinaryBlock binaryBlock = trace as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IBinaryBlock;
            if (binaryBlock != null)
            {
                temp.BinaryBlock = binaryBlock.BinaryBlock;
            }
            // Released last, after every property of the trace has been read.
            Marshal.FinalReleaseComObject(trace);
            return temp;
        }

        /// <summary>
        /// Flattens the fiber hierarchy into one list: every trace of every fiber becomes one entry
        /// in Measures, tagged with its fiber's cable and fiber details. For example, two fibers
        /// holding three traces and one trace give four measures. The first three carry the first
        /// fiber's values, each in its own CableInformation and FiberInformation objects.
        /// </summary>
        internal static OtdrData Convert(OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IOtdrData otdrData)
        {
            if (otdrData == null) return null;

            OtdrData temp = new OtdrData();

            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiberCollection fiberCollection = otdrData.Fibers;

            if (fiberCollection != null)
            {
                for (int i = 0; i < fiberCollection.Count; i++)
                {
                    OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IFiber fiber = fiberCollection[i];
                    // A fiber whose Traces is null adds no measures but is still released below.
                    OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITraceCollection traceCollection = fiber.Traces;

                    if (traceCollection != null)
                    {
                        for (int j = 0; j < traceCollection.Count; j++)
                        {
                            OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace trace = traceCollection[j];
                            Trace measure = ConvertOtdrData.Convert(trace);
                            // New info objects are created for each trace, so measures of the same
                            // fiber do not share instances.
                            Ralsanex.Kernos.Optical.CableInformation info = new Ralsanex.Kernos.Optical.CableInformation();
                            info.Id = fiber.Cable;
                            info.Manufacturer = fiber.CableManufacturer;

                            measure.CableInformation = info;

                            Ralsanex.Kernos.Optical.FiberInformation info2 = new Ralsanex.Kernos.Optical.FiberInformation();
                            // The fiber code goes through the COM-to-managed table, so unmatched
                            // codes become Unknown.
                            info2.Code = ConvertOtdrData.Convert(fiber.FiberCode);
                            info2.Color = fiber.Color;
                            info2.Id = fiber.Identifier;
                            info2.LocationA = fiber.LocationA;
                            info2.LocationB = fiber.LocationB;
                            info2.Ribbon = fiber.Ribbon;
                            info2.Type = fiber.Type;

                            measure.FiberInformation = info2;

                            temp.Measures.Add(measure);
                        }
                        Marshal.FinalReleaseComObject(traceCollection);
                    }
                    // The fiber is released only after its trace loop, because its properties are
                    // read once per trace inside that loop.
                    Marshal.FinalReleaseComObject(fiber);
                }
                Marshal.FinalReleaseComObject(fiberCollection);
            }

            // Read after the loop. This overload does not release the root otdrData object, so the
            // caller's reference to it stays usable.
            temp.SaveSoftwareVersion = otdrData.SaveSoftwareVersion;

            return temp;
        }

        /// <summary>
        /// Public COM entry point: accepts any IDispatch object and returns the converted managed
        /// object as IDispatch. Tests run in the order IOtdrData, ITrace, IAcquisitionData, so an
        /// object answering to several is converted by the first match. Anything else, null
        /// included, returns null. An ITrace or IAcquisitionData argument is finally released by
        /// its conversion, so the caller's reference to it is unusable afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public object ConvertComOtdrData([MarshalAs(UnmanagedType.IDispatch)] Object comOtdrData)
        {
            if (comOtdrData is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IOtdrData)
            {
                return ConvertOtdrData.Convert(comOtdrData as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IOtdrData);
            }
            else if (comOtdrData is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace)
            {
                return ConvertOtdrData.Convert(comOtdrData as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.ITrace);
            }
            else if (comOtdrData is OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData)
            {
                return ConvertOtdrData.Convert(comOtdrData as OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop.IAcquisitionData);
            }
            else
                return null;
        }
        #endregion
    }
}
