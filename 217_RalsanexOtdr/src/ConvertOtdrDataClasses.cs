/*
 * Converts OTDR metadata in both directions between the managed model classes and the COM
 * interfaces of an acquisition and analysis component. To go from managed to COM, each overload
 * looks up a fixed CLSID, creates the object with Activator.CreateInstance and copies the
 * properties across. It then probes numbered interface versions with `as` and fills their extra
 * fields only when the object implements them. To go from COM to managed, each overload reads the
 * properties, probes the same way, and then calls FinalReleaseComObject on its argument. Nested
 * values such as FiberCode, AdcPatch and TailingCorrection go through other Convert overloads,
 * chosen by parameter type. A null argument returns null.
 */
using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.SignalProcessing.Recovery;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr
{
    static partial class ConvertOtdrData
    {
        #region AcquisitionData Conversions

        /// <summary>
        /// Builds a COM acquisition-data object from the managed one. The direct cast to
        /// IAcquisitionData4 makes that version the required baseline, and the created class must
        /// implement it. Versions 5 to 11 are optional: when the object lacks one, its fields are
        /// skipped with no error. The result is handed back as the base IAcquisitionData interface,
        /// so callers needing newer fields must probe it again.
        /// </summary>
        internal static IAcquisitionData Convert(AcquisitionData acqData)
        {
            if (acqData == null)
                return null;

            // The CLSID names the concrete COM class. That class must be registered on the
            // machine, or the CreateInstance call below cannot create it.
            Type dataType = Type.GetTypeFromCLSID(new Guid("AF57CF8D-055C-4561-AE65-8A3C2CE11D35"));
            IAcquisitionData4 data = (IAcquisitionData4)Activator.CreateInstance(dataType);
            // These are plain one-to-one copies with identical names on both sides. Values are
            // transferred as they are, with no range checks or unit conversion.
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
            // The ADC patch is a nested object. It is converted by the overload that matches its
            // type, not copied by reference.
            data.AdcPatch = Convert(acqData.AdcPatch);
            data.MaximumPowerBeforeOscillationLinear = acqData.MaximumPowerBeforeOscillationLinear;

            // The list is read without a null check, so it must not be null. An empty list leaves
            // the COM object's MinimumRecoveryTimeList at whatever the created object starts with,
            // instead of assigning an empty collection.
            if (acqData.MinimumRecoveryTimeList.Count > 0)
            {
                // The collection has its own CLSID. Each element is converted one at a time and
                // added in source order, so the order of the managed list is kept.
                Type listType = Type.GetTypeFromCLSID(new Guid("7553AD18-8317-4C23-939F-EF836E2BF67A"));
                IMinimumRecoveryTimeCollection list = (IMinimumRecoveryTimeCollection)Activator.CreateInstance(listType);
                foreach (MinimumRecoveryTime mrt in acqData.MinimumRecoveryTimeList)
                {
                    list.Add(Convert(mrt));
                }
                data.MinimumRecoveryTimeList = list;
            }

            // The source and target property names differ here. The managed
            // SummedAdditionalSamples value fills the COM SummedAddedEPForRepRateAnalysisSamples
            // field.
            data.SummedAddedEPForRepRateAnalysisSamples = acqData.SummedAdditionalSamples;
            data.TailingCorrection = Convert(acqData.TailingCorrection);

            // From here on, each block probes one newer interface on the same COM object. A null
            // result means that version is not implemented, and its fields are silently not
            // transferred.
            IAcquisitionData5 data5 = data as IAcquisitionData5;
            if (data5 != null)
            {
                data5.FresnelSaturationLevelLinear = acqData.FresnelSaturationLevelLinear;

                // As with the minimum recovery times, an empty list leaves the COM property
                // unassigned. The list must be non-null.
                if (acqData.PonTailingCorrectionList.Count > 0)
                {
                    // Both CLSIDs are resolved once, before the loop. A new correction object is
                    // then created for each entry, so no COM instance is shared between list
                    // items.
                    Type ponTailingCorrectionListType = Type.GetTypeFromCLSID(new Guid("905F9835-651F-4D74-84B0-0CE3D7BF5755"));
                    Type correctionType = Type.GetTypeFromCLSID(new Guid("C81C081E-6B36-4638-988B-A76AEF210CCF"));
                    IPonTailingCorrectionCollection ponTailingCorrections = (IPonTailingCorrectionCollection)Activator.CreateInstance(ponTailingCorrectionListType);

                    foreach (PonTailingCorrection ptc in acqData.PonTailingCorrectionList)
                    {
                        IPonTailingCorrection ponTailingCorrection = (IPonTailingCorrection)Activator.CreateInstance(correctionType);
                        ponTailingCorrection.Pole = ptc.Pole;
                        ponTailingCorrection.Gain = ptc.Gain;
                        // RxStage exists only on the second correction interface. On an object
                        // without it, only Pole and Gain are carried over.
                        IPonTailingCorrection2 ponTailingCorrection2 = ponTailingCorrection as IPonTailingCorrection2;
                        if (ponTailingCorrection2 != null)
                        {
                            ponTailingCorrection2.RxStage = ptc.RxStage;
                        }

                        ponTailingCorrections.Add(ponTailingCorrection);
                    }
                    data5.PonTailingCorrectionList = ponTailingCorrections;
                }
            }

            IAcquisitionData6 data6 = data as IAcquisitionData6;
            if (data6 != null)
            {
                data6.ApdLinearisationApplied = acqData.ApdLinearisationApplied;
                data6.LocalErrorType = acqData.LocalErrorType;
            }

            IAcquisitionData7 data7 = data as IAcquisitionData7;
            if (data7 != null)
            {
                data7.OffsetMean = acqData.OffsetMean;
                data7.TzCode = acqData.TzCode;
                data7.VampCode = acqData.VampCode;
                data7.SummedInternalSamples = acqData.SummedInternalSamples;
                data7.TimeToOutputConnectorInternalSamples = acqData.TimeToOutputConnectorInternalSamples;
                data7.SaturationMaskingDuration = acqData.SaturationMaskingDuration;
                data7.SaturationMaskingRatio = acqData.SaturationMaskingRatio;
            }

            IAcquisitionData8 data8 = data as IAcquisitionData8;
            if (data8 != null)
            {
                data8.ReflectanceOscillationDuration = acqData.ReflectanceOscillationDuration;
                data8.ReflectanceOscillationRatio = acqData.ReflectanceOscillationRatio;
            }

            IAcquisitionData9 data9 = data as IAcquisitionData9;
            if (data9 != null)
            {
                data9.ApdVbr = acqData.ApdVbr;
                data9.ApdGainCurveConstant = acqData.ApdGainCurveConstant;
                data9.ApdRs = acqData.ApdRs;
                data9.ApdId = acqData.ApdId;
            }

            IAcquisitionData10 data10 = data as IAcquisitionData10;
            if (data10 != null)
            {
                data10.AcquisitionFilterType = acqData.AcquisitionFilterType;
            }

            IAcquisitionData11 data11 = data as IAcquisitionData11;
            if (data11 != null)
            {
                data11.ApdTemperature = acqData.ApdTemperature;
            }
            // The object was created as IAcquisitionData4, and this cast narrows it to the base
            // interface for the return type.
            return data as IAcquisitionData;
        }

        #endregion

        #region JobInformation Conversions

        /// <summary>
        /// Reads job data from COM into a new JobInformation. The two operator names are written
        /// into the supplied measure, not into the returned object, so measure must be non-null.
        /// After this call the measure's OperatorA and OperatorB are overwritten.
        /// </summary>
        internal static JobInformation Convert(IJobInformation jobInfo, Measure measure)
        {
            if (jobInfo == null)
                return null;

            JobInformation info = new JobInformation();
            info.Id = jobInfo.Identifier;
            info.MaintenanceReason = jobInfo.MaintenanceReason;
            info.CustomerName = jobInfo.CustomerName;
            info.CompanyName = jobInfo.CompanyName;
            measure.OperatorA = jobInfo.UserNameA;
            measure.OperatorB = jobInfo.UserNameB;
            // FinalReleaseComObject drops the runtime wrapper's reference count to zero. Any other
            // managed reference to the same COM object becomes unusable after this, so the caller
            // must not touch jobInfo again.
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(jobInfo);
            return info;
        }

        /// <summary>
        /// This is the reverse direction. The operator names come from measure, which must be
        /// non-null, while the other fields come from jobInfo, mirroring the split in the overload
        /// above.
        /// </summary>
        internal static IJobInformation Convert(JobInformation jobInfo, Measure measure)
        {
            if (jobInfo == null)
                return null;

            Type jobType = Type.GetTypeFromCLSID(new Guid("C9BAF547-AF51-47D9-992D-EAB2FD36864D"));
            IJobInformation data = (IJobInformation)Activator.CreateInstance(jobType);
            data.Identifier = jobInfo.Id;
            data.MaintenanceReason = jobInfo.MaintenanceReason;
            data.CustomerName = jobInfo.CustomerName;
            data.CompanyName = jobInfo.CompanyName;
            data.UserNameA = measure.OperatorA;
            data.UserNameB = measure.OperatorB;

            return data;
        }

        #endregion

        #region ModuleInformation Conversions

        /// <summary>
        /// Picks the most specific managed subtype that the COM object supports. The 7000D
        /// interface is tested before the 7000 one, so an object that implements both becomes
        /// Module7000DInformation. An object that implements neither becomes a plain
        /// ModuleInformation.
        /// </summary>
        internal static ModuleInformation Convert(IModuleInformation moduleInfo)
        {
            if (moduleInfo == null)
                return null;

            ModuleInformation info;

            IModule7000DInformation info7000D = moduleInfo as IModule7000DInformation;
            if (info7000D != null)
            {
                Module7000DInformation info2 = new Module7000DInformation();
                info2.FpgaVersion = info7000D.FpgaVersion;
                info2.PcbVersion = info7000D.PcbVersion;
                info2.PcbSerialNumber = info7000D.PcbSerialNumber;
                info2.ProductVersion = info7000D.ProductVersion;
                DateTime calDate = info7000D.LastCalibrationDate;
                // ToOADate returns 0 both for DateTime.MinValue and for the OLE Automation base
                // date, 1899-12-30. Either value is treated as "no date", and the managed property
                // keeps its default. The same test guards the user calibration date and the
                // manufacturing date.
                if (calDate.ToOADate() != 0)
                {
                    info2.LastCalibrationDate = calDate;
                }
                // Versions 2 to 4 of the 7000D interface are each probed on the original
                // moduleInfo. They fill only the fields their version adds.
                IModule7000DInformation2 info72 = moduleInfo as IModule7000DInformation2;
                if (info72 != null)
                {
                    info2.CpuPcbVersion = info72.CpuPcbVersion;
                    info2.CpuPcbSerialNumber = info72.CpuPcbSerialNumber;
                    info2.PowerMeterVersion = info72.PowerMeterVersion;
                    info2.PowerMeterSerialNumber = info72.PowerMeterSerialNumber;
                }
                IModule7000DInformation3 info73 = moduleInfo as IModule7000DInformation3;
                if (info73 != null)
                {
                    DateTime userCalDate = info73.UserLastCalibrationDate;
                    if (userCalDate.ToOADate() != 0)
                    {
                        info2.UserLastCalibrationDate = userCalDate;
                    }
                }
                IModule7000DInformation4 info74 = moduleInfo as IModule7000DInformation4;
                if (info74 != null)
                {
                    info2.PowerLevel = info74.PowerLevel;
                    info2.OtdrFamily = info74.OtdrFamily;
                }
                info = info2;
            }
            else
            {
                // This branch runs only when the 7000D probe failed. It copies the four fields
                // specific to 7000.
                IModule7000Information info7000 = moduleInfo as IModule7000Information;
                if (info7000 != null)
                {
                    Module7000Information info2 = new Module7000Information();
                    info2.AnalogPcbNumber = info7000.AnalogPcbNumber;
                    info2.ModelNumber = info7000.ModelNumber;
                    info2.PcbRevision = info7000.PcbRevision;
                    info2.HardwareRevision = info7000.HardwareRevision;

                    info = info2;
                }
                else
                {
                    info = new ModuleInformation();
                }
            }

            // These base fields are copied for every branch, after the concrete subtype has been
            // chosen. The local `info` is therefore always assigned by this point.
            info.ModelName = moduleInfo.ModelName;
            info.ModelType = moduleInfo.ModelType;
            info.SerialNumber = moduleInfo.SerialNumber;
            DateTime manuDate = moduleInfo.ManufacturingDate;
            if (manuDate.ToOADate() != 0)
            {
                info.ManufacturingDate = manuDate;
            }
            // The fiber code is converted while moduleInfo is still live. Moving this line below
            // the release would read from a released COM object.
            info.FiberCode = Convert(moduleInfo.FiberCode);

            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(moduleInfo);

            return info;
        }

        /// <summary>
        /// Maps a managed UnitInformation to a COM module object. It checks the managed subtype in
        /// this order: 7000D, then 7000, then 5600, then any other UnitInformation. Both CLSIDs are
        /// resolved up front, even though each call uses only one of them.
        /// </summary>
        internal static IModuleInformation Convert(UnitInformation moduleInfo)
        {
            if (moduleInfo == null)
                return null;

            Type info7000Type = Type.GetTypeFromCLSID(new Guid("BD1922CF-417F-4BA3-8AB4-11E00EEFBC88"));
            Type info7000DType = Type.GetTypeFromCLSID(new Guid("D99C330B-6B52-4044-BF18-572B3435B4D4"));
            IModuleInformation info;

            Module7000DInformation modInfo7000D = moduleInfo as Module7000DInformation;
            if (modInfo7000D != null)
            {
                // The hard cast requires the created class to implement IModule7000DInformation.
                // Versions 2 to 4 are then probed on that new object, not on the managed input.
                IModule7000DInformation info7000D = (IModule7000DInformation)Activator.CreateInstance(info7000DType);
                info7000D.FpgaVersion = modInfo7000D.FpgaVersion;
                info7000D.PcbVersion = modInfo7000D.PcbVersion;
                info7000D.PcbSerialNumber = modInfo7000D.PcbSerialNumber;
                info7000D.ProductVersion = modInfo7000D.ProductVersion;
                // Unlike the COM-to-managed direction, dates are written without the zero OLE-date
                // test. A default date on the managed side is passed through unchanged.
                info7000D.LastCalibrationDate = modInfo7000D.LastCalibrationDate;
                IModule7000DInformation2 info72 = info7000D as IModule7000DInformation2;
                if (info72 != null)
                {
                    info72.CpuPcbVersion = modInfo7000D.CpuPcbVersion;
                    info72.CpuPcbSerialNumber = modInfo7000D.CpuPcbSerialNumber;
                    info72.PowerMeterVersion = modInfo7000D.PowerMeterVersion;
                    info72.PowerMeterSerialNumber = modInfo7000D.PowerMeterSerialNumber;
                }
                IModule7000DInformation3 info73 = info7000D as IModule7000DInformation3;
                if (info73 != null)
                {
                    info73.UserLastCalibrationDate = modInfo7000D.UserLastCalibrationDate;
                }
                IModule7000DInformation4 info74 = info7000D as IModule7000DInformation4;
                if (info74 != null)
                {
                    info74.PowerLevel = modInfo7000D.PowerLevel;
                    info74.OtdrFamily = modInfo7000D.OtdrFamily;
                }
                // The base module fields are set last in this branch. The fiber code is converted
                // recursively, and the result is then narrowed to IModuleInformation.
                info7000D.ModelName = modInfo7000D.ModelName;
                info7000D.ModelType = modInfo7000D.ModelType;
                info7000D.SerialNumber = modInfo7000D.SerialNumber;
                info7000D.ManufacturingDate = modInfo7000D.ManufacturingDate;
                info7000D.FiberCode = Convert(modInfo7000D.FiberCode);
                info = (IModuleInformation)info7000D;
            }
            else
            {
                Module7000Information modInfo7000 = moduleInfo as Module7000Information;
                if (modInfo7000 != null)
                {
                    // A 7000 unit gets its own COM class. Both the model-specific fields and the
                    // base fields are copied in this one block.
                    IModule7000Information info7000 = (IModule7000Information)Activator.CreateInstance(info7000Type);
                    info7000.AnalogPcbNumber = modInfo7000.AnalogPcbNumber;
                    info7000.ModelNumber = modInfo7000.ModelNumber;
                    info7000.PcbRevision = modInfo7000.PcbRevision;
                    info7000.HardwareRevision = modInfo7000.HardwareRevision;
                    info7000.ModelName = modInfo7000.ModelName;
                    info7000.ModelType = modInfo7000.ModelType;
                    info7000.SerialNumber = modInfo7000.SerialNumber;
                    info7000.ManufacturingDate = modInfo7000.ManufacturingDate;
                    info7000.FiberCode = Convert(modInfo7000.FiberCode);
                    info = (IModuleInformation)info7000;
                }
                else
                {
                    // A 5600 unit has no COM class of its own and is stored in a 7000D object. Its
                    // CalibrationDate fills LastCalibrationDate. ModelType and the PCB, CPU and
                    // power-meter fields are not set.
                    Module5600Information modInfo5600 = moduleInfo as Module5600Information;
                    if (modInfo5600 != null)
                    {
                        IModule7000DInformation info7000D = (IModule7000DInformation)Activator.CreateInstance(info7000DType);
                        info7000D.FpgaVersion = modInfo5600.FpgaVersion;
                        info7000D.LastCalibrationDate = modInfo5600.CalibrationDate;
                        info7000D.ModelName = modInfo5600.ModelName;
                        info7000D.SerialNumber = modInfo5600.SerialNumber;
                        info7000D.ManufacturingDate = modInfo5600.ManufacturingDate;
                        info7000D.FiberCode = Convert(modInfo5600.FiberCode);
                        info = (IModuleInformation)info7000D;
                    }
                    else if(moduleInfo != null)
                    {
                        // Any other UnitInformation also becomes a 7000D object, carrying only
                        // ModelName and SerialNumber.
                        IModule7000DInformation info7000D = (IModule7000DInformation)Activator.CreateInstance(info7000DType);
                        info7000D.ModelName = moduleInfo.ModelName;
                        info7000D.SerialNumber = moduleInfo.SerialNumber;
                        info = (IModuleInformation)info7000D;
                    }
                    else
                        return null;
                }
            }

            return info;
        }

        #endregion

        #region PhysicalFiberCharacteristics Conversions

        /// <summary>
        /// Copies one fiber section's characteristics from COM into a managed object. The three
        /// attenuation values go through a single ChangeFiberAttenuation call with the order
        /// minimum, maximum, typical. The reverse overload keeps the same order. FiberCode is read
        /// only when the object implements the second interface version.
        /// </summary>
        internal static PhysicalFiberCharacteristics Convert(IPhysicalFiberSectionCharacteristics fiberCharac)
        {
            if (fiberCharac == null)
                return null;

            PhysicalFiberCharacteristics physFiber = new PhysicalFiberCharacteristics();
            physFiber.StartPosition = fiberCharac.StartPosition;
            physFiber.Ior = fiberCharac.Ior;
            physFiber.Rbs = fiberCharac.Rbs;
            physFiber.HelixFactor = fiberCharac.HelixFactor;
            physFiber.ChangeFiberAttenuation(fiberCharac.MinimumFiberAttenuation,
                fiberCharac.MaximumFiberAttenuation, fiberCharac.TypicalFiberAttenuation);
            IPhysicalFiberSectionCharacteristics2 fiberCharac2 = fiberCharac as IPhysicalFiberSectionCharacteristics2;
            if (fiberCharac2 != null)
            {
                physFiber.FiberCode = ConvertOtdrData.Convert(fiberCharac2.FiberCode);
            }
            // The input is released after every field, including the nested fiber code, has been
            // read.
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(fiberCharac);
            return physFiber;
        }

        /// <summary>
        /// The created class must implement IPhysicalFiberSectionCharacteristics2, because the cast
        /// is direct. For that reason FiberCode is always written here, unlike the reading
        /// direction, where it is optional.
        /// </summary>
        internal static IPhysicalFiberSectionCharacteristics Convert(PhysicalFiberCharacteristics fiberCharac)
        {
            if (fiberCharac == null)
                return null;

            Type charType = Type.GetTypeFromCLSID(new Guid("CCAACA4A-9453-4829-AF1E-23CBC5D58C84"));
            IPhysicalFiberSectionCharacteristics2 physChar = (IPhysicalFiberSectionCharacteristics2)Activator.CreateInstance(charType);

            physChar.StartPosition = fiberCharac.StartPosition;
            physChar.Ior = fiberCharac.Ior;
            physChar.Rbs = fiberCharac.Rbs;
            physChar.HelixFactor = fiberCharac.HelixFactor;
            // The argument order must match the minimum, maximum, typical order used when reading,
            // or the three attenuation values would swap between round trips.
            physChar.ChangeFiberAttenuation(fiberCharac.MinimumFiberAttenuation,
                fiberCharac.MaximumFiberAttenuation, fiberCharac.TypicalFiberAttenuation);
            physChar.FiberCode = Convert(fiberCharac.FiberCode);

            return (IPhysicalFiberSectionCharacteristics)physChar;
        }
        #endregion

        #region SoftwareContext Conversions

        /// <summary>
        /// Reads version strings and optional display state from one COM object. The
        /// graphic-context interfaces are probed on that same object. Cursor and zoom values are
        /// copied only when it implements them, and they otherwise keep the managed defaults.
        /// </summary>
        internal static SoftwareContext Convert(ISoftwareContext softContext)
        {
            if (softContext == null)
                return null;

            SoftwareContext context = new SoftwareContext();
            context.AnalysisVersion = softContext.AnalysisVersion;
            context.InstrumentVersion = softContext.InstrumentVersion;
            context.AcquisitionVersion = softContext.AcquisitionVersion;
            context.AcquisitionSoftwareVersion = softContext.AcquisitionSoftwareVersion;

            IGraphicContext gc = softContext as IGraphicContext;
            if (gc != null)
            {
                context.SubCursorA = gc.SubCursorA;
                context.CursorA = gc.CursorA;
                context.CursorB = gc.CursorB;
                context.SubCursorB = gc.SubCursorB;
                context.HorizontalZoomFactor = gc.HorizontalZoomFactor;
                context.VerticalZoomFactor = gc.VerticalZoomFactor;
                context.HorizontalOffset = gc.HorizontalOffset;
                context.VerticalOffset = gc.VerticalOffset;
            }

            // IGraphicContext2 is probed on its own. An object implementing only it still has its
            // zoom-on-event and manual-zoom fields copied, even when IGraphicContext is absent.
            IGraphicContext2 gc2 = softContext as IGraphicContext2;
            if (gc2 != null)
            {
                context.ZoomOnEvent = gc2.ZoomOnEvent;
                context.EventTableSelectedItemIndex = gc2.EventTableSelectedItemIndex;
                context.ManualZoomXMin = gc2.ManualZoomXMin;
                context.ManualZoomXMax = gc2.ManualZoomXMax;
                context.ManualZoomYMin = gc2.ManualZoomYMin;
                context.ManualZoomYMax = gc2.ManualZoomYMax;
            }

            // The input is released only after both interface probes are finished. The probes
            // return references to the same object, and those become unusable once it is released.
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(softContext);
            return context;
        }

        /// <summary>
        /// This is the reverse direction. The COM context is created, its version strings are set,
        /// and then the same two optional interfaces are probed on the new object to receive the
        /// display state.
        /// </summary>
        internal static ISoftwareContext Convert(SoftwareContext softContext)
        {
            if (softContext == null)
                return null;

            Type contType = Type.GetTypeFromCLSID(new Guid("7A2009CA-B867-41C7-983F-1EA1060465DD"));
            ISoftwareContext context = (ISoftwareContext)Activator.CreateInstance(contType);

            context.AnalysisVersion = softContext.AnalysisVersion;
            context.InstrumentVersion = softContext.InstrumentVersion;
            context.AcquisitionVersion = softContext.AcquisitionVersion;
            context.AcquisitionSoftwareVersion = softContext.AcquisitionSoftwareVersion;

            IGraphicContext gc = context as IGraphicContext;
            if (gc != null)
            {
                gc.SubCursorA = softContext.SubCursorA;
                gc.CursorA = softContext.CursorA;
                gc.CursorB = softContext.CursorB;
                gc.SubCursorB = softContext.SubCursorB;
                gc.HorizontalZoomFactor = softContext.HorizontalZoomFactor;
                gc.VerticalZoomFactor = softContext.VerticalZoomFactor;
                // Each offset is assigned Double.MinValue just before its stored value. The setter
                // runs for both writes, and only the second value remains on the property.
                gc.HorizontalOffset = Double.MinValue;
                gc.HorizontalOffset = softContext.HorizontalOffset;
                gc.VerticalOffset = Double.MinValue;
                gc.VerticalOffset = softContext.VerticalOffset;
            }

            IGraphicContext2 gc2 = context as IGraphicContext2;
            if (gc2 != null)
            {
                // These fields are written only when the created class implements
                // IGraphicContext2. Otherwise the managed values are dropped.
                gc2.ZoomOnEvent = softContext.ZoomOnEvent;
                gc2.EventTableSelectedItemIndex = softContext.EventTableSelectedItemIndex;
                gc2.ManualZoomXMin = softContext.ManualZoomXMin;
                gc2.ManualZoomXMax = softContext.ManualZoomXMax;
                gc2.ManualZoomYMin = softContext.ManualZoomYMin;
                gc2.ManualZoomYMax = softContext.ManualZoomYMax;
            }

            return context;
        }

        #endregion
    }
}
