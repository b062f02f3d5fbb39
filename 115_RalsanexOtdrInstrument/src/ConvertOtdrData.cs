/*
 * Copies OTDR trace data both ways between COM interop objects and managed model classes. It does
 * this through overloads of Convert that call one another for nested parts: a trace pulls in its
 * acquisition data, module information, fiber sections and software context, and acquisition data
 * pulls in its ADC patch, recovery times and tailing corrections. The COM-to-managed overloads
 * read the fields and probe newer interface versions with 'as' casts. They then call
 * Marshal.FinalReleaseComObject on the source, so a COM reference passed in must not be used after
 * the call. The managed-to-COM overloads create fresh COM objects from fixed CLSIDs through
 * Activator.CreateInstance and fill them, and they create a COM collection only when the managed
 * list has entries. Every overload that takes an object returns null for null input.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.IO;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Instrument.Interop;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// Convert the OTDR data to the Com interfaces and the other way round
    /// </summary>
    internal static partial class ConvertOtdrData
    {
        #region Fibercode

        /// <summary>
        /// Maps the COM fiber code onto the managed enum case by case; any value not listed becomes
        /// FiberCode.Unknown instead of throwing.
        /// </summary>
        internal static FiberCode Convert(EFiberCode fiberCode)
        {
            switch (fiberCode)
            {
                case EFiberCode.FiberA:
                    return FiberCode.FiberA;
                case EFiberCode.FiberB:
                    return FiberCode.FiberB;
                case EFiberCode.FiberC:
                    return FiberCode.FiberC;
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
        /// Unknown and any unlisted value fall back to EFiberCode.FiberB, so a round trip is lossy:
        /// an unlisted COM code becomes Unknown in the overload above and then FiberB when it is
        /// written back.
        /// </summary>
        internal static EFiberCode Convert(FiberCode fiberCode)
        {
            switch (fiberCode)
            {
                case FiberCode.FiberA:
                    return EFiberCode.FiberA;
                case FiberCode.FiberB:
                    return EFiberCode.FiberB;
                case FiberCode.FiberC:
                    return EFiberCode.FiberC;
                case FiberCode.FiberD:
                    return EFiberCode.FiberD;
                case FiberCode.FiberE:
                    return EFiberCode.FiberE;
                case FiberCode.FiberF:
                    return EFiberCode.FiberF;
                default:
                    return EFiberCode.FiberB;
            }
        }

        #endregion Fibercode

        #region AcquisitionData

        #region Conversion methods for data of interface IAcquisitionData

        /// <summary>
        /// Copies the four base patch fields, then the two extended ones only when the object
        /// answers to IAdcPatch2; otherwise those two stay as new AdcPatch() sets them.
        /// </summary>
        internal static AdcPatch Convert(IAdcPatch adcPatch)
        {
            if (null == adcPatch)
            {
                return null;
            }

            AdcPatch data = new AdcPatch();
            data.AdcPipelinePatchDurationToApply = adcPatch.AdcPipelinePatchDurationToApply;
            data.AdcPipelinePatchFilterBandwidth = adcPatch.AdcPipelinePatchFilterBandwidth;
            data.AdcPipelinePatchTriggerLevel = adcPatch.AdcPipelinePatchTriggerLevel;
            data.AdcModel = adcPatch.AdcModel;

            // An 'as' cast on a COM wrapper queries the object for the interface and yields null
            // when it is not implemented, so objects lacking the newer interface are still
            // accepted.
            IAdcPatch2 adcPatch2 = adcPatch as IAdcPatch2;
            if (null != adcPatch2)
            {
                data.RelativeGlitchAmplitude = adcPatch2.RelativeGlitchAmplitude;
                data.HighSnrMaximumTraceDistortion = adcPatch2.HighSnrMaximumTraceDistortion;
            }

            // Runs after every property has been read, because the wrapper is unusable once
            // released; any read moved below this line would fail. Parents pass the property value
            // they just fetched, so that reference must not be reused.
            Marshal.FinalReleaseComObject(adcPatch);
            return data;
        }

        /// <summary>
        /// The created object is cast straight to IAdcPatch2, so all six fields are always written,
        /// and the cast throws InvalidCastException if the class lacks that interface.
        /// </summary>
        internal static IAdcPatch Convert(AdcPatch adcPatch)
        {
            if (null == adcPatch)
            {
                return null;
            }

            Type typeC = Type.GetTypeFromCLSID(new Guid("D5FAE84B-D242-461A-8D5E-6A71B2EDCC7D"));
            IAdcPatch2 result = (IAdcPatch2)Activator.CreateInstance(typeC);
            result.AdcPipelinePatchDurationToApply = adcPatch.AdcPipelinePatchDurationToApply;
            result.AdcPipelinePatchFilterBandwidth = adcPatch.AdcPipelinePatchFilterBandwidth;
            result.AdcPipelinePatchTriggerLevel = adcPatch.AdcPipelinePatchTriggerLevel;
            result.AdcModel = adcPatch.AdcModel;
            result.RelativeGlitchAmplitude = adcPatch.RelativeGlitchAmplitude;
            result.HighSnrMaximumTraceDistortion = adcPatch.HighSnrMaximumTraceDistortion;

            return (IAdcPatch)result;
        }

        internal static MinimumRecoveryTime Convert(IMinimumRecoveryTime minRecoveryTime)
        {
            if (null == minRecoveryTime)
            {
                return null;
            }

            MinimumRecoveryTime data = new MinimumRecoveryTime();
            data.PeakToRbs = minRecoveryTime.PeakToRbs;
            // The managed Value and the COM MinimumRecoveryTime property hold the same quantity
            // under different names; the overload below maps it back.
            data.Value = minRecoveryTime.MinimumRecoveryTime;

            Marshal.FinalReleaseComObject(minRecoveryTime);
            return data;
        }

        internal static IMinimumRecoveryTime Convert(MinimumRecoveryTime minRecoveryTime)
        {
            if (null == minRecoveryTime)
            {
                return null;
            }
            
            // A new COM object per call; the caller receives sole use of it.
            Type typeC = Type.GetTypeFromCLSID(new Guid("A55078BF-B5B7-434B-803D-DE0441935882"));
            IMinimumRecoveryTime result = (IMinimumRecoveryTime)Activator.CreateInstance(typeC);
            result.PeakToRbs = minRecoveryTime.PeakToRbs;
            result.MinimumRecoveryTime = minRecoveryTime.Value;
            return result;
        }

        internal static TailingCorrection Convert(ITailingCorrection tailingCorrection)
        {
            if (null == tailingCorrection)
            {
                return null;
            }

            // The three correction terms are copied one to one, and the overload below writes the
            // same three back.
            TailingCorrection data = new TailingCorrection();
            data.OffsetCorrection = tailingCorrection.OffsetCorrection;
            data.OrdinateCorrection = tailingCorrection.OrdinateCorrection;
            data.SlopeCorrection = tailingCorrection.SlopeCorrection;

            Marshal.FinalReleaseComObject(tailingCorrection);
            return data;
        }

        internal static ITailingCorrection Convert(TailingCorrection tailingCorrection)
        {
            if (null == tailingCorrection)
            {
                return null;
            }
            Type typeC = Type.GetTypeFromCLSID(new Guid("0E4E0849-3A80-4664-A554-A2F8F96A0E99"));
            ITailingCorrection result = (ITailingCorrection)Activator.CreateInstance(typeC);
            result.OffsetCorrection = tailingCorrection.OffsetCorrection;
            result.OrdinateCorrection = tailingCorrection.OrdinateCorrection;
            result.SlopeCorrection = tailingCorrection.SlopeCorrection;

            return result;
        }

        #endregion Conversion methods for data of interface IAcquisitionData

        /// <summary>
        /// Copies the base IAcquisitionData fields unconditionally, then adds each newer interface
        /// version (2 to 6) the object supports. Fields of unsupported versions are left at the
        /// AcquisitionData defaults. Nested COM objects are converted and released by the overloads
        /// above, and the source wrapper itself is released last.
        /// </summary>
        internal static AcquisitionData Convert(IAcquisitionData acqData)
        {
            if (null == acqData)
            {
                return null;
            }

            AcquisitionData data = new AcquisitionData();
            data.GainMode = acqData.GainMode;
            data.SummedOffsetSamples = acqData.SummedOffsetSamples;
            data.SummedSamples = acqData.SummedSamples;
            data.RangeStart = acqData.RangeStart;
            data.RangeEnd = acqData.RangeEnd;
            data.BaseClockPeriod = acqData.BaseClockPeriod;
            data.NominalPulseWidth = acqData.NominalPulseWidth;
            data.CalibratedPulseWidth = acqData.CalibratedPulseWidth;
            data.PulseRiseTime = acqData.PulseRiseTime;
            data.PulseFallTime = acqData.PulseFallTime;
            data.Bandwidth = acqData.Bandwidth;
            data.TypicalApdGain = acqData.TypicalApdGain;
            data.TypicalAnalogGain = acqData.TypicalAnalogGain;
            data.NominalWavelength = acqData.NominalWavelength;
            data.ExactWavelength = acqData.ExactWavelength;
            data.InternalModuleReflection = acqData.InternalModuleReflection;
            data.NumberOfAverages = acqData.NumberOfAverages;
            data.BaseSumBits = acqData.BaseSumBits;
            data.NormalizationExponent = acqData.NormalizationExponent;
            data.NormalizationGainAppliedForStitch = acqData.NormalizationGainAppliedForStitch;
            data.TimeToOutputConnector = acqData.TimeToOutputConnector;
            data.UsedPortionStart = acqData.UsedPortionStart;
            data.UsedPortionEnd = acqData.UsedPortionEnd;
            data.UnfilteredRawDataRmsNoise = acqData.UnfilteredRawDataRmsNoise;
            data.HighBandwidthFilteredRawDataRmsNoise = acqData.HighBandwidthFilteredRawDataRmsNoise;
            data.LowBandwidthFilteredRawDataRmsNoise = acqData.LowBandwidthFilteredRawDataRmsNoise;
            data.FresnelCorrection = acqData.FresnelCorrection;
            data.SaturationLevelLinear = acqData.SaturationLevelLinear;
            data.PulseSamplingDelay = acqData.PulseSamplingDelay;
            data.NumberOfPhases = acqData.NumberOfPhases;
            data.NumberOfAddedSamplesDecimation = acqData.NumberOfAddedSamplesDecimation;
            data.HighBandwidthFilter = acqData.HighBandwidthFilter;
            data.LowBandwidthFilter = acqData.LowBandwidthFilter;
            data.FilterTransitionPosition = acqData.FilterTransitionPosition;
            data.StitchComputationStart = acqData.StitchComputationStart;
            data.StitchComputationEnd = acqData.StitchComputationEnd;
            data.ExpectedInjectionLinear = acqData.ExpectedInjectionLinear;
            data.SpeckleNoiseFor10nsPulse = acqData.SpeckleNoiseFor10nsPulse;
            data.RepetitionPeriod = acqData.RepetitionPeriod;
            data.ExcludedOffsetZoneStart = acqData.ExcludedOffsetZoneStart;
            data.ExcludedOffsetZoneEnd = acqData.ExcludedOffsetZoneEnd;
            data.TimeFromLaserToOutputConnector = acqData.TimeFromLaserToOutputConnector;
            data.AnalysisDynamicRange = acqData.AnalysisDynamicRange;
            data.TransitionLevelForRecoveryCheck = acqData.TransitionLevelForRecoveryCheck;
            // The fetched patch is handed to Convert(IAdcPatch), which releases it; a null patch
            // gives a null AdcPatch.
            data.AdcPatch = Convert(acqData.AdcPatch);

            IAcquisitionData2 acqData2 = acqData as IAcquisitionData2;
            if (null != acqData2)
            {
                data.MaximumPowerBeforeOscillationLinear = acqData2.MaximumPowerBeforeOscillationLinear;
            }

            IAcquisitionData3 acqData3 = acqData as IAcquisitionData3;
            if (null != acqData3)
            {
                // Each element fetched by index goes to Convert(IMinimumRecoveryTime), which
                // releases it, and the results are appended to data's list in index order before
                // the collection wrapper is released.
                IMinimumRecoveryTimeCollection minRecoveryTimeCollectionC = acqData3.MinimumRecoveryTimeList;

                if (null != minRecoveryTimeCollectionC)
                {
                    for (int i = 0; i < minRecoveryTimeCollectionC.Count; i++)
                    {
                        data.MinimumRecoveryTimeList.Add(Convert(minRecoveryTimeCollectionC[i]));
                    }
                    Marshal.FinalReleaseComObject(minRecoveryTimeCollectionC);
                }
            }

            IAcquisitionData4 acqData4 = acqData as IAcquisitionData4;
            if (null != acqData4)
            {
                // The managed SummedAdditionalSamples corresponds to
                // SummedAddedEPForRepRateAnalysisSamples on the COM side; the reverse overload
                // maps it back the same way.
                data.SummedAdditionalSamples = acqData4.SummedAddedEPForRepRateAnalysisSamples;
                data.TailingCorrection = Convert(acqData4.TailingCorrection);
            }

            IAcquisitionData5 acqData5 = acqData as IAcquisitionData5;
            if (null != acqData5)
            {
                data.FresnelSaturationLevelLinear = acqData5.FresnelSaturationLevelLinear;

                // As with the recovery time list, each item and then the collection are released
                // once copied.
                IPonTailingCorrectionCollection ponTailingCorrectionCollectionC = acqData5.PonTailingCorrectionList;

                if (null != ponTailingCorrectionCollectionC)
                {
                    for (int i = 0; i < ponTailingCorrectionCollectionC.Count; ++i)
                    {
                        // A fresh managed correction per element; RxStage is copied only when that
                        // element supports IPonTailingCorrection2, so elements of one list can
                        // differ.
                        PonTailingCorrection ponTailingCorrection = new PonTailingCorrection();
                        IPonTailingCorrection correction = ponTailingCorrectionCollectionC[i];

                        ponTailingCorrection.Pole = correction.Pole;
                        ponTailingCorrection.Gain = correction.Gain;

                        IPonTailingCorrection2 correction2 = correction as IPonTailingCorrection2;
                        if (correction2 != null)
                        {
                            ponTailingCorrection.RxStage = correction2.RxStage;
                        }
                        data.PonTailingCorrectionList.Add(ponTailingCorrection);
                        Marshal.FinalReleaseComObject(correction);
                    }
                    Marshal.FinalReleaseComObject(ponTailingCorrectionCollectionC);
                }
            }

            IAcquisitionData6 acqData6 = acqData as IAcquisitionData6;
            if (null != acqData6)
            {
                // Both version-6 fields come together; an object without IAcquisitionData6 leaves
                // both at their defaults.
                data.ApdLinearisationApplied = acqData6.ApdLinearisationApplied;
                data.LocalErrorType = acqData6.LocalErrorType;
            }

            // Released only after all the versioned casts above, which all share this one wrapper.
            Marshal.FinalReleaseComObject(acqData);
            return data;
        }

        /// <summary>
        /// The created object is cast straight to IAcquisitionData4, so the fields of versions 2 to
        /// 4 are always written. Versions 5 and 6 are probed, and their fields are dropped when the
        /// created class lacks them.
        /// </summary>
        internal static IAcquisitionData Convert(AcquisitionData acqData)
        {
            if (null == acqData)
            {
                return null;
            }

            Type typeC = Type.GetTypeFromCLSID(new Guid("AF57CF8D-055C-4561-AE65-8A3C2CE11D35"));
            IAcquisitionData4 acqDataC = (IAcquisitionData4)Activator.CreateInstance(typeC);
            acqDataC.GainMode = acqData.GainMode;
            acqDataC.SummedOffsetSamples = acqData.SummedOffsetSamples;
            acqDataC.SummedSamples = acqData.SummedSamples;
            acqDataC.RangeStart = acqData.RangeStart;
            acqDataC.RangeEnd = acqData.RangeEnd;
            acqDataC.BaseClockPeriod = acqData.BaseClockPeriod;
            acqDataC.NominalPulseWidth = acqData.NominalPulseWidth;
            acqDataC.CalibratedPulseWidth = acqData.CalibratedPulseWidth;
            acqDataC.PulseRiseTime = acqData.PulseRiseTime;
            acqDataC.PulseFallTime = acqData.PulseFallTime;
            acqDataC.Bandwidth = acqData.Bandwidth;
            acqDataC.TypicalApdGain = acqData.TypicalApdGain;
            acqDataC.TypicalAnalogGain = acqData.TypicalAnalogGain;
            acqDataC.NominalWavelength = acqData.NominalWavelength;
            acqDataC.ExactWavelength = acqData.ExactWavelength;
            acqDataC.InternalModuleReflection = acqData.InternalModuleReflection;
            acqDataC.NumberOfAverages = acqData.NumberOfAverages;
            acqDataC.BaseSumBits = acqData.BaseSumBits;
            acqDataC.NormalizationExponent = acqData.NormalizationExponent;
            acqDataC.NormalizationGainAppliedForStitch = acqData.NormalizationGainAppliedForStitch;
            acqDataC.TimeToOutputConnector = acqData.TimeToOutputConnector;
            acqDataC.UsedPortionStart = acqData.UsedPortionStart;
            acqDataC.UsedPortionEnd = acqData.UsedPortionEnd;
            acqDataC.UnfilteredRawDataRmsNoise = acqData.UnfilteredRawDataRmsNoise;
            acqDataC.HighBandwidthFilteredRawDataRmsNoise = acqData.HighBandwidthFilteredRawDataRmsNoise;
            acqDataC.LowBandwidthFilteredRawDataRmsNoise = acqData.LowBandwidthFilteredRawDataRmsNoise;
            acqDataC.FresnelCorrection = acqData.FresnelCorrection;
            acqDataC.SaturationLevelLinear = acqData.SaturationLevelLinear;
            acqDataC.PulseSamplingDelay = acqData.PulseSamplingDelay;
            acqDataC.NumberOfPhases = acqData.NumberOfPhases;
            acqDataC.NumberOfAddedSamplesDecimation = acqData.NumberOfAddedSamplesDecimation;
            acqDataC.HighBandwidthFilter = acqData.HighBandwidthFilter;
            acqDataC.LowBandwidthFilter = acqData.LowBandwidthFilter;
            acqDataC.FilterTransitionPosition = acqData.FilterTransitionPosition;
            acqDataC.StitchComputationStart = acqData.StitchComputationStart;
            acqDataC.StitchComputationEnd = acqData.StitchComputationEnd;
            acqDataC.ExpectedInjectionLinear = acqData.ExpectedInjectionLinear;
            acqDataC.SpeckleNoiseFor10nsPulse = acqData.SpeckleNoiseFor10nsPulse;
            acqDataC.RepetitionPeriod = acqData.RepetitionPeriod;
            acqDataC.ExcludedOffsetZoneStart = acqData.ExcludedOffsetZoneStart;
            acqDataC.ExcludedOffsetZoneEnd = acqData.ExcludedOffsetZoneEnd;
            acqDataC.TimeFromLaserToOutputConnector = acqData.TimeFromLaserToOutputConnector;
            acqDataC.AnalysisDynamicRange = acqData.AnalysisDynamicRange;
            acqDataC.TransitionLevelForRecoveryCheck = acqData.TransitionLevelForRecoveryCheck;
            // A null AdcPatch converts to null, which is assigned as is.
            acqDataC.AdcPatch = Convert(acqData.AdcPatch);
            acqDataC.MaximumPowerBeforeOscillationLinear = acqData.MaximumPowerBeforeOscillationLinear;
            
            // A COM collection is created only for a non-empty list; with zero entries the
            // property keeps whatever the created object provides. Each entry becomes its own new
            // COM object through Convert(MinimumRecoveryTime).
            if (acqData.MinimumRecoveryTimeList.Count > 0)
            {
                Type minRecoveryTimeCollectionTypeC = Type.GetTypeFromCLSID(new Guid("7553AD18-8317-4C23-939F-EF836E2BF67A"));
                IMinimumRecoveryTimeCollection minRecoveryTimeCollectionTypeCC = (IMinimumRecoveryTimeCollection)Activator.CreateInstance(minRecoveryTimeCollectionTypeC);

                foreach (MinimumRecoveryTime minRecoveryTime in acqData.MinimumRecoveryTimeList)
                {
                    minRecoveryTimeCollectionTypeCC.Add(Convert(minRecoveryTime));
                }
                
                acqDataC.MinimumRecoveryTimeList = minRecoveryTimeCollectionTypeCC;
            }
            
            // Inverse of the name mapping used when reading: SummedAdditionalSamples goes to
            // SummedAddedEPForRepRateAnalysisSamples.
            acqDataC.SummedAddedEPForRepRateAnalysisSamples = acqData.SummedAdditionalSamples;
            acqDataC.TailingCorrection = Convert(acqData.TailingCorrection);

            IAcquisitionData5 acqDataC5 = acqDataC as IAcquisitionData5;

            if (null != acqDataC5)
            {
                acqDataC5.FresnelSaturationLevelLinear = acqData.FresnelSaturationLevelLinear;

                if (acqData.PonTailingCorrectionList.Count > 0)
                {
                    // Both CLSIDs are resolved once before the loop, and each correction then gets
                    // its own COM instance.
                    Type ponTailingCorrectionCollectionTypeC = Type.GetTypeFromCLSID(new Guid("905F9835-651F-4D74-84B0-0CE3D7BF5755"));
                    Type ponTailingCorrectionTypeC = Type.GetTypeFromCLSID(new Guid("C81C081E-6B36-4638-988B-A76AEF210CCF"));
                    IPonTailingCorrectionCollection ponTailingCorrectionCollectionTypeCC = (IPonTailingCorrectionCollection)Activator.CreateInstance(ponTailingCorrectionCollectionTypeC);

                    foreach (PonTailingCorrection ponTailingCorrection in acqData.PonTailingCorrectionList)
                    {
                        IPonTailingCorrection item = (IPonTailingCorrection)Activator.CreateInstance(ponTailingCorrectionTypeC);
                        item.Pole = ponTailingCorrection.Pole;
                        item.Gain = ponTailingCorrection.Gain;
                        // Whether RxStage is written depends on the created item class, not the
                        // collection; without IPonTailingCorrection2 the value is dropped.
                        IPonTailingCorrection2 itemV2 = item as IPonTailingCorrection2;
                        if (null != itemV2)
                        {
                            itemV2.RxStage = ponTailingCorrection.RxStage;
                        }
                        ponTailingCorrectionCollectionTypeCC.Add(item);
                    }

                    acqDataC5.PonTailingCorrectionList = ponTailingCorrectionCollectionTypeCC;
                }
            }

            IAcquisitionData6 acqDataC6 = acqDataC as IAcquisitionData6;
            if (null != acqDataC6)
            {
                acqDataC6.ApdLinearisationApplied = acqData.ApdLinearisationApplied;
                acqDataC6.LocalErrorType = acqData.LocalErrorType;
            }

            // The same object is returned through its base interface; callers can query it for the
            // newer versions.
            return (IAcquisitionData)acqDataC;
        }

        #endregion AcquisitionData

        #region Module Information

        /// <summary>
        /// Picks the most specific managed type the COM object supports. IModule7000DInformation is
        /// tested first, so an object implementing both device interfaces becomes
        /// Module7000DInformation. An object with neither becomes a plain ModuleInformation
        /// carrying only the common fields.
        /// </summary>
        internal static ModuleInformation Convert(IModuleInformation moduleInfo)
        {
            if (null == moduleInfo)
            {
                return null;
            }
            ModuleInformation moduleInformation;

            IModule7000DInformation module7000DInfo = moduleInfo as IModule7000DInformation;
            if (null != module7000DInfo)
            {
                Module7000DInformation module7000D = new Module7000DInformation();
                module7000D.FpgaVersion = module7000DInfo.FpgaVersion;
                module7000D.PcbVersion = module7000DInfo.PcbVersion;
                module7000D.PcbSerialNumber = module7000DInfo.PcbSerialNumber;
                module7000D.ProductVersion = module7000DInfo.ProductVersion;
                module7000D.LastCalibrationDate = module7000DInfo.LastCalibrationDate;
                // The extension is queried on the same moduleInfo wrapper; the CPU and power meter
                // fields stay at their defaults without it.
                IModule7000DInformation2 module7000DInfo2 = moduleInfo as IModule7000DInformation2;
                if (null != module7000DInfo2)
                {
                    module7000D.CpuPcbVersion = module7000DInfo2.CpuPcbVersion;
                    module7000D.CpuPcbSerialNumber = module7000DInfo2.CpuPcbSerialNumber;
                    module7000D.PowerMeterVersion = module7000DInfo2.PowerMeterVersion;
                    module7000D.PowerMeterSerialNumber = module7000DInfo2.PowerMeterSerialNumber;
                }
                moduleInformation = module7000D;
            }
            else
            {
                IModule7000Information module7000Info = moduleInfo as IModule7000Information;
                if (null != module7000Info)
                {
                    moduleInformation = new Module7000Information()
                    {
                        AnalogPcbNumber = module7000Info.AnalogPcbNumber,
                        ModelNumber = module7000Info.ModelNumber,
                        PcbRevision = module7000Info.PcbRevision,
                        HardwareRevision = module7000Info.HardwareRevision
                    };
                }
                else
                {
                    moduleInformation = new ModuleInformation();
                }
            }

            // The common fields are set after the branch because each branch produces a
            // ModuleInformation. FiberCode passes through the enum mapping, so an unlisted COM
            // code becomes FiberCode.Unknown.
            moduleInformation.ModelName = moduleInfo.ModelName;
            moduleInformation.ModelType = moduleInfo.ModelType;
            moduleInformation.SerialNumber = moduleInfo.SerialNumber;
            moduleInformation.ManufacturingDate = moduleInfo.ManufacturingDate;
            moduleInformation.FiberCode = Convert(moduleInfo.FiberCode);

            // Released after the shared fields, since the device-specific casts above share this
            // wrapper.
            Marshal.FinalReleaseComObject(moduleInfo);
            return moduleInformation;
        }

        /// <summary>
        /// Builds a COM object only for Module7000DInformation or Module7000Information and returns
        /// null for any other UnitInformation. That includes the plain ModuleInformation the
        /// reading direction creates for unrecognised modules, so such module data does not survive
        /// a round trip.
        /// </summary>
        internal static IModuleInformation Convert(UnitInformation moduleInfo)
        {
            if (null == moduleInfo)
            {
                return null;
            }

            IModuleInformation result;
            Module7000DInformation module7000D = moduleInfo as Module7000DInformation;
            if (null != module7000D)
            {
                Type typeC = Type.GetTypeFromCLSID(new Guid("D99C330B-6B52-4044-BF18-572B3435B4D4"));
                IModule7000DInformation module2CC = (IModule7000DInformation)Activator.CreateInstance(typeC);
                module2CC.FpgaVersion = module7000D.FpgaVersion;
                module2CC.PcbVersion = module7000D.PcbVersion;
                module2CC.PcbSerialNumber = module7000D.PcbSerialNumber;
                module2CC.ProductVersion = module7000D.ProductVersion;
                module2CC.LastCalibrationDate = module7000D.LastCalibrationDate;
                // The CPU and power meter fields are written only if the created class supports
                // IModule7000DInformation2.
                IModule7000DInformation2 module2CCV5 = module2CC as IModule7000DInformation2;
                if (null != module2CCV5)
                {
                    module2CCV5.CpuPcbVersion = module7000D.CpuPcbVersion;
                    module2CCV5.CpuPcbSerialNumber = module7000D.CpuPcbSerialNumber;
                    module2CCV5.PowerMeterVersion = module7000D.PowerMeterVersion;
                    module2CCV5.PowerMeterSerialNumber = module7000D.PowerMeterSerialNumber;
                }
                module2CC.ModelName = module7000D.ModelName;
                module2CC.ModelType = module7000D.ModelType;
                module2CC.SerialNumber = module7000D.SerialNumber;
                module2CC.ManufacturingDate = module7000D.ManufacturingDate;
                // A FiberCode of Unknown is written as EFiberCode.FiberB by the enum mapping.
                module2CC.FiberCode = Convert(module7000D.FiberCode);
                result = (IModuleInformation)module2CC;
            }
            else
            {
                Module7000Information module7000 = moduleInfo as Module7000Information;
                if (null != module7000)
                {
                    Type typeC = Type.GetTypeFromCLSID(new Guid("BD1922CF-417F-4BA3-8AB4-11E00EEFBC88"));
                    IModule7000Information module2CC = (IModule7000Information)Activator.CreateInstance(typeC);
                    module2CC.AnalogPcbNumber = module7000.AnalogPcbNumber;
                    module2CC.ModelNumber = module7000.ModelNumber;
                    module2CC.PcbRevision = module7000.PcbRevision;
                    module2CC.HardwareRevision = module7000.HardwareRevision;
                    module2CC.ModelName = module7000.ModelName;
                    module2CC.ModelType = module7000.ModelType;
                    module2CC.SerialNumber = module7000.SerialNumber;
                    module2CC.ManufacturingDate = module7000.ManufacturingDate;
                    module2CC.FiberCode = Convert(module7000.FiberCode);
                    result = (IModuleInformation)module2CC;
                }
                else
                {
                    return null;
                }
            }

            return result;
        }

        #endregion Module Information

        #region Physical Fiber Characteristics

        /// <summary>
        /// Attenuation goes through one ChangeFiberAttenuation call taking minimum, maximum and
        /// typical in that order, not through separate setters. FiberCode is read only from version
        /// 2 and otherwise keeps the managed default.
        /// </summary>
        internal static PhysicalFiberCharacteristics Convert(IPhysicalFiberSectionCharacteristics fiberCharac)
        {
            if (null == fiberCharac)
            {
                return null;
            }

            PhysicalFiberCharacteristics fiberCharacteristic = new PhysicalFiberCharacteristics();
            fiberCharacteristic.StartPosition = fiberCharac.StartPosition;
            fiberCharacteristic.Ior = fiberCharac.Ior;
            fiberCharacteristic.Rbs = fiberCharac.Rbs;
            fiberCharacteristic.HelixFactor = fiberCharac.HelixFactor;
            fiberCharacteristic.ChangeFiberAttenuation(fiberCharac.MinimumFiberAttenuation, fiberCharac.MaximumFiberAttenuation, fiberCharac.TypicalFiberAttenuation);
            
            IPhysicalFiberSectionCharacteristics2 phyFiberSecCharc2 = fiberCharac as IPhysicalFiberSectionCharacteristics2;
            if (null != phyFiberSecCharc2)
            {
                fiberCharacteristic.FiberCode = Convert(phyFiberSecCharc2.FiberCode);
            }
            
            Marshal.FinalReleaseComObject(fiberCharac);
            return fiberCharacteristic;
        }

        internal static IPhysicalFiberSectionCharacteristics Convert(PhysicalFiberCharacteristics fiberCharac)
        {
            if (null == fiberCharac)
            {
                return null;
            }
            // Cast straight to IPhysicalFiberSectionCharacteristics2, so FiberCode is always
            // written, with Unknown becoming FiberB.
            Type typeC = Type.GetTypeFromCLSID(new Guid("CCAACA4A-9453-4829-AF1E-23CBC5D58C84"));
            IPhysicalFiberSectionCharacteristics2 result = (IPhysicalFiberSectionCharacteristics2)Activator.CreateInstance(typeC);
            result.StartPosition = fiberCharac.StartPosition;
            result.Ior = fiberCharac.Ior;
            result.Rbs = fiberCharac.Rbs;
            result.HelixFactor = fiberCharac.HelixFactor;
            result.ChangeFiberAttenuation(fiberCharac.MinimumFiberAttenuation, fiberCharac.MaximumFiberAttenuation, fiberCharac.TypicalFiberAttenuation);
            result.FiberCode = Convert(fiberCharac.FiberCode);
            
            return (IPhysicalFiberSectionCharacteristics)result;
        }

        #endregion Physical Fiber Characteristics

        #region Software Context

        internal static SoftwareContext Convert(ISoftwareContext softContext)
        {
            if (null == softContext)
            {
                return null;
            }

            SoftwareContext data = new SoftwareContext();
            // The four version fields are copied as they are, and the overload below writes the
            // same four back.
            data.AnalysisVersion = softContext.AnalysisVersion;
            data.InstrumentVersion = softContext.InstrumentVersion;
            data.AcquisitionVersion = softContext.AcquisitionVersion;
            data.AcquisitionSoftwareVersion = softContext.AcquisitionSoftwareVersion;

            Marshal.FinalReleaseComObject(softContext);
            return data;
        }

        internal static ISoftwareContext Convert(SoftwareContext softContext)
        {
            if (null == softContext)
            {
                return null;
            }
            Type typeC = Type.GetTypeFromCLSID(new Guid("7A209CCA-B867-41C7-983F-1EA1060465DD"));
            ISoftwareContext result = (ISoftwareContext)Activator.CreateInstance(typeC);
            result.AnalysisVersion = softContext.AnalysisVersion;
            result.InstrumentVersion = softContext.InstrumentVersion;
            result.AcquisitionVersion = softContext.AcquisitionVersion;
            result.AcquisitionSoftwareVersion = softContext.AcquisitionSoftwareVersion;

            return result;
        }

        #endregion Software Context

        #region SinglePulseTrace

        /// <summary>
        /// Builds a SinglePulseTrace when the COM trace supports ISinglePulseTrace, else a bare
        /// Trace. Both paths then copy the shared properties and nested objects, and the trace
        /// wrapper is released at the end.
        /// </summary>
        internal static Trace Convert(ITrace trace)
        {
            if (null == trace)
            {
                return null;
            }
            Trace data;

            ISinglePulseTrace sPulseTrace = trace as ISinglePulseTrace;
            if (null != sPulseTrace)
            {
                SinglePulseTrace singlePulseTrace = new SinglePulseTrace();
                singlePulseTrace.SamplingPeriod = sPulseTrace.SamplingPeriod;
                // A hard cast: a single-pulse trace must also implement IRawSamples, or
                // InvalidCastException is thrown.
                singlePulseTrace.RawSamples = ((IRawSamples)sPulseTrace).RawSamples;

                // Each element is converted, and released, by Convert(IAcquisitionData) and
                // appended in index order; the collection wrapper is released after the loop.
                IAcquisitionDataCollection accDataCollectionC = sPulseTrace.AcquisitionDatas;
                if (null != accDataCollectionC)
                {
                    for (int i = 0; i < accDataCollectionC.Count; i++)
                    {
                        singlePulseTrace.AcquisitionDatas.Add(Convert(accDataCollectionC[i]));
                    }
                    Marshal.FinalReleaseComObject(accDataCollectionC);
                }

                singlePulseTrace.ExpectedInjection = sPulseTrace.ExpectedInjection;
                singlePulseTrace.InjectionCorrection = sPulseTrace.InjectionCorrection;
                singlePulseTrace.CalibratedFrontEndConnectorLoss = sPulseTrace.CalibratedFrontEndConnectorLoss;
                singlePulseTrace.RangeStart = sPulseTrace.RangeStart;
                singlePulseTrace.RangeEnd = sPulseTrace.RangeEnd;
                singlePulseTrace.SaturationLevel = sPulseTrace.SaturationLevel;

                // Settings are queried on the trace itself. Duration arrives in whole seconds, so
                // 90 becomes a TimeSpan of 00:01:30.
                IAcquisitionSettings accSettings = trace as IAcquisitionSettings;
                if (null != accSettings)
                {
                    singlePulseTrace.Wavelength = accSettings.Wavelength;
                    singlePulseTrace.Range = accSettings.Range;
                    singlePulseTrace.Pulse = accSettings.Pulse;
                    singlePulseTrace.Duration = TimeSpan.FromSeconds(accSettings.Duration);
                    singlePulseTrace.RealTime = accSettings.RealTime;
                    singlePulseTrace.HighResolution = accSettings.HighResolution;
                    // AcquisitionDataAtInjection is read from the managed trace after its
                    // acquisition list was filled above; when it yields null, AcquisitionOffset
                    // keeps its default.
                    AcquisitionData accData = singlePulseTrace.AcquisitionDataAtInjection;
                    if (null != accData)
                    {
                        //Offset is computed from information for time of flight in fibers
                        singlePulseTrace.AcquisitionOffset = 
                            PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(accData.PulseSamplingDelay);
                    }
                }

                ISinglePulseTrace2 sPulseTrace2 = trace as ISinglePulseTrace2;
                if (null != sPulseTrace2)
                {
                    // The COM ScaleFactor is stored as RawSamplesFactor and is written back to
                    // ScaleFactor in the reverse overload.
                    singlePulseTrace.RawSamplesFactor = sPulseTrace2.ScaleFactor;
                }
                data = singlePulseTrace;
            }
            else
            {
                data = new Trace();
            }
                        
            data.DisplayRange = trace.DisplayRange;
            data.InjectionLevel = trace.InjectionLevel;
            data.Comment = trace.Comment;
            // SpecifyKind only relabels the value as UTC without shifting it: 10:00 stays 10:00,
            // now with Kind Utc.
            data.DateTime = DateTime.SpecifyKind(trace.Date, DateTimeKind.Utc);
            // The module wrapper is converted and released by Convert(IModuleInformation), and the
            // resulting managed object is stored as UnitA.
            data.UnitA = Convert(trace.ModuleInformation);

            // Each fiber section is converted and released individually, then the collection
            // wrapper is released.
            IPhysicalFiberSectionCharacteristicsCollection physicalFiberCharacteristicsColl = trace.PhysicalFiberCharacteristics;
            if (null != physicalFiberCharacteristicsColl)
            {
                for (int i = 0; i < physicalFiberCharacteristicsColl.Count; i++)
                {
                    data.PhysicalFiberCharacteristics.Add(Convert(physicalFiberCharacteristicsColl[i]));
                }
                Marshal.FinalReleaseComObject(physicalFiberCharacteristicsColl);
            }
            data.SoftwareContext = Convert(trace.SoftwareContext);
            data.RmsNoise = trace.RmsNoise;
            data.SpansLoss = trace.SpansLoss;
            data.SpansLength = trace.SpansLength;
            // The COM TotalOrl is stored as SpansOrl, and the reverse overload maps it back.
            data.SpansOrl = trace.TotalOrl;

            ITrace2 trace2 = trace as ITrace2;
            if (null != trace2)
            {
                data.RbsInternalModuleFiber = trace2.RbsInternalModuleFiber;
                data.FiberCInjectionLevelCorrection = trace2.FiberCInjectionLevelCorrection;
            }

            ITrace3 trace3 = trace as ITrace3;
            if (null != trace3)
            {
                data.ModuleTemperature = trace3.ModuleTemperature;
            }

            ITrace4 trace4 = trace as ITrace4;
            if (null != trace4)
            {
                data.ApdTemperature = trace4.ApdTemperature;
            }

            // Released last, once every nested wrapper fetched from it has been converted and
            // released by its own overload.
            Marshal.FinalReleaseComObject(trace);
            return data;
        }

        /// <summary>
        /// Only a SinglePulseTrace can be written back; any other Trace returns null. The created
        /// object is cast to ISinglePulseTrace2 and then ITrace4, so the fields of all four trace
        /// versions are written unconditionally.
        /// </summary>
        internal static ITrace Convert(Trace trace)
        {
            if (null == trace)
            {
                return null;
            }
            ITrace4 result;

            SinglePulseTrace singlePulseTrace = trace as SinglePulseTrace;
            if (null != singlePulseTrace)
            {
                Type typeC = Type.GetTypeFromCLSID(new Guid("949F99B4-1484-4614-BC77-339C26BC1C64"));
                ISinglePulseTrace2 singleTraceCC = (ISinglePulseTrace2)Activator.CreateInstance(typeC);
                singleTraceCC.SamplingPeriod = singlePulseTrace.SamplingPeriod;
                ((IRawSamples)singleTraceCC).RawSamples = singlePulseTrace.RawSamples;

                // An empty acquisition list leaves AcquisitionDatas on the new COM trace
                // untouched; otherwise each entry becomes a new IAcquisitionData through
                // Convert(AcquisitionData).
                if (singlePulseTrace.AcquisitionDatas.Count > 0)
                {
                    Type accDataCollectionTypeC = Type.GetTypeFromCLSID(new Guid("0DEC2415-C7FA-4393-87D1-1EFB71D1CEAB"));
                    IAcquisitionDataCollection accDataCollectionTypeCC = (IAcquisitionDataCollection)Activator.CreateInstance(accDataCollectionTypeC);
                    foreach (AcquisitionData accData in singlePulseTrace.AcquisitionDatas)
                    {
                        accDataCollectionTypeCC.Add(Convert(accData));
                    }
                    singleTraceCC.AcquisitionDatas = accDataCollectionTypeCC;
                }

                singleTraceCC.ExpectedInjection = singlePulseTrace.ExpectedInjection;
                singleTraceCC.InjectionCorrection = singlePulseTrace.InjectionCorrection;
                singleTraceCC.CalibratedFrontEndConnectorLoss = singlePulseTrace.CalibratedFrontEndConnectorLoss;
                singleTraceCC.RangeStart = singlePulseTrace.RangeStart;
                singleTraceCC.RangeEnd = singlePulseTrace.RangeEnd;
                singleTraceCC.SaturationLevel = singlePulseTrace.SaturationLevel;
                {
                    // Acquisition settings are written only if the created class implements
                    // IAcquisitionSettings; otherwise wavelength, range, pulse, duration and modes
                    // are dropped.
                    IAcquisitionSettings accSettings = singleTraceCC as IAcquisitionSettings;
                    if (null != accSettings)
                    {
                        accSettings.Wavelength = singlePulseTrace.Wavelength;
                        accSettings.Range = singlePulseTrace.Range;
                        accSettings.Pulse = singlePulseTrace.Pulse;
                        // The cast truncates toward zero: a Duration of 90.7 seconds is written as
                        // 90 and reads back as 00:01:30.
                        accSettings.Duration = (int)singlePulseTrace.Duration.TotalSeconds;
                        accSettings.RealTime = singlePulseTrace.RealTime;
                        accSettings.HighResolution = singlePulseTrace.HighResolution;
                    }

                    singleTraceCC.ScaleFactor = singlePulseTrace.RawSamplesFactor;
                    result = (ITrace4)singleTraceCC;
                }
            }
            else
            {
                return null;
            }

            result.DisplayRange = trace.DisplayRange;
            result.InjectionLevel = trace.InjectionLevel;
            result.Comment = trace.Comment;
            // Written without time-zone conversion; the reading direction only relabels the value
            // as UTC.
            result.Date = trace.DateTime;
            // A null UnitA leaves ModuleInformation unset. A non-null UnitA of an unsupported type
            // converts to null, and that null is still assigned.
            if (null != trace.UnitA)
            {
                result.ModuleInformation = Convert(trace.UnitA);
            }

            // As with acquisition data, the COM collection is created only when the managed list
            // has sections.
            if (trace.PhysicalFiberCharacteristics.Count > 0)
            {
                Type physicalFiberCharacteristicsColltypeC = Type.GetTypeFromCLSID(new Guid("37BAA8C7-2FD7-4ED8-B8F7-FC80ECC9AE95"));
                IPhysicalFiberSectionCharacteristicsCollection physicalFiberCharacteristicsCollTypeCC = (IPhysicalFiberSectionCharacteristicsCollection)Activator.CreateInstance(physicalFiberCharacteristicsColltypeC);
                foreach (PhysicalFiberCharacteristics physicalFiberCharac in trace.PhysicalFiberCharacteristics)
                {
                    physicalFiberCharacteristicsCollTypeCC.Add(Convert(physicalFiberCharac));
                }
                result.PhysicalFiberCharacteristics = physicalFiberCharacteristicsCollTypeCC;
            }

            // A null SoftwareContext converts to null and is assigned as is.
            result.SoftwareContext = Convert(trace.SoftwareContext);
            result.RmsNoise = trace.RmsNoise;
            result.SpansLoss = trace.SpansLoss;
            result.SpansLength = trace.SpansLength;
            // SpansOrl goes back to the COM TotalOrl, the inverse of the reading direction.
            result.TotalOrl = trace.SpansOrl;
            result.RbsInternalModuleFiber = trace.RbsInternalModuleFiber;
            result.FiberCInjectionLevelCorrection = trace.FiberCInjectionLevelCorrection;
            result.ModuleTemperature = trace.ModuleTemperature;
            result.ApdTemperature = trace.ApdTemperature;

            // The same object is returned through its base interface; callers can query it for the
            // newer versions.
            return (ITrace)result;
        }
        #endregion SinglePulseTrace
    }
}
