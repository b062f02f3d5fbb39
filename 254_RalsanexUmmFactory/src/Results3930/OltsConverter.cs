/*
 * Turns 3930 OLTS result files into measure objects through the same three overrides as the HHDT
 * converter. The caller supplies the file format at construction, and it is stamped on each
 * measure. LoadCable reads through a registry file in a 64-bit process and through the Reader3930
 * reader in a 32-bit one. NewMeasure creates a PMMeasure, ORLMeasure or FasTestMeasure according
 * to the test type. ProcessProperties appends one data entry per key, plus a threshold, to that
 * measure, and casts it to the matching class without a check.
 */
using System;

namespace Ralsanex.Umm.Factory.Results3930
{
    using OltsConvertersLib;
    using global::Results3930;
    using RegistryFileFormat;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Kernos.Optical;

    /// <summary>
    /// Handles PowerMeter, PM, ORL and InsertionLoss tests; other test types get a null measure.
    /// </summary>
    public class OltsConverter : BaseResults3930Converter
    {
        /// <summary>
        /// Set once by the constructor; copied to each measure's OriginalFormat and exposed by
        /// SpecificFileFormat.
        /// </summary>
        private Ralsanex.Umm.FileFormat originalFileFormat;
        public OltsConverter(Ralsanex.Umm.FileFormat pOriginalFileFormat)
        {
            originalFileFormat = pOriginalFileFormat;
        }

        public Ralsanex.Umm.FileFormat SpecificFileFormat
        {
            get { return originalFileFormat; }
        }

        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. A 64-bit host therefore
        /// reads through the registry file, and a 32-bit host reads through Reader3930Class.
        /// </summary>
        protected override ICable2 LoadCable(Uri pUri)
        {
            if (IntPtr.Size == 8)
            {
                return this.LoadCable64(pUri);
            }
            else
            {
                return this.LoadCable32(pUri);
            }
        }

        protected ICable2 LoadCable64(Uri pUri)
        {
            ICable cable = new CableClass();

            // The same "OLTS3930" string is passed to cable.Load below.
            SerializationInfoRegistryFile serializationInfo = new SerializationInfoRegistryFile("OLTS3930");
            serializationInfo.RegistryFile.Load(pUri.LocalPath, true);
            // Marshal.CreateWrapperOfType wraps the COM object held by RegistryFile in a
            // RegistryFileClass, which is the type cable.Load receives. The call fails if
            // RegistryFile is not a COM object.
            RegistryFileClass registry = (RegistryFileClass)Marshal.CreateWrapperOfType(serializationInfo.RegistryFile, typeof(RegistryFileClass));

            cable.Load("OLTS3930", registry);

            return (ICable2)cable;
        }

        /// <summary>
        /// Same pattern as the HHDT reader: the out parameter replaces the CableClass created
        /// first, and the cast to ICable2 throws InvalidCastException if that interface is missing.
        /// </summary>
        protected ICable2 LoadCable32(Uri pUri)
        {
            ICable cable = new CableClass();

            global::OltsConvertersLib.IReader3930 reader = new global::OltsConvertersLib.Reader3930Class();
            reader.FileName = pUri.LocalPath;
            reader.Read(out cable);

            return (ICable2)cable;
        }

        /// <summary>
        /// Maps the test type to a container. PowerMeter and PM share PMMeasure, ORL gets
        /// ORLMeasure and InsertionLoss gets FasTestMeasure. Each gets an InGaAs detector and a
        /// threshold group and collection ready for ProcessProperties. Any other type returns null.
        /// </summary>
        override protected Measure NewMeasure(IFiberTest5 pFiberTest)
        {
            Measure measure = null;
            MeasureType measureType = Results3930Utils.GetMeasureType(pFiberTest);

            switch (measureType)
            {
                case MeasureType.PowerMeter:
                case MeasureType.PM:
                    {
                        PMMeasure pm = new PMMeasure();
                        pm.Thresholds = new BasicPMThresholdGroup();
                        pm.Thresholds.Elements = new BasicPMThresholdCollection();
                        pm.DetectorType = DetectorType.InGaAs;

                        measure = pm;
                    } break;
                case MeasureType.ORL:
                    {
                        ORLMeasure orl = new ORLMeasure();
                        orl.Thresholds = new BasicPMThresholdGroup();
                        orl.Thresholds.Elements = new BasicPMThresholdCollection();
                        orl.DetectorType = DetectorType.InGaAs;

                        measure = orl;
                    } break;
                case MeasureType.InsertionLoss:
                    {
                        FasTestMeasure fastest = new FasTestMeasure();
                        fastest.Thresholds = new BasicPMThresholdGroup();
                        fastest.Thresholds.Elements = new BasicPMThresholdCollection();
                        fastest.DetectorType = DetectorType.InGaAs;

                        measure = fastest;
                    } break;
            }

            if (measure != null)
            {
                measure.MeasureType = measureType;
                measure.JobInformation = new JobInformation();
                measure.CableInformation = new CableInformation();
                measure.FiberInformation = new FiberInformation();
                measure.UnitA = new UnitInformation();
                // UnitB is needed because the InsertionLoss case of ProcessProperties writes
                // UnitB.CloserToCO.
                measure.UnitB = new UnitInformation();

                measure.Converter = this.GetType().ToString();
                measure.ConverterVersion = this.GetType().Assembly.GetName().Version.ToString();
                measure.ConversionDate = DateTime.Now;
                // Unlike the HHDT converter, the format comes from the constructor.
                measure.OriginalFormat =  this.originalFileFormat;
            }

            return measure;
        }

        override protected void ProcessProperties(IThreshold3 pObj, Measure pMeasure)
        {
        }

        /// <summary>
        /// Builds one data entry from the IResult8 values at pKey and adds it, with a threshold if
        /// one is made, to the measure from NewMeasure. If pObj does not implement IResult8, result
        /// is null and the first getter throws NullReferenceException. The power cases use
        /// PMMeasureData with only power and reference values, without the minimum and maximum
        /// values of the HHDT converter.
        /// </summary>
        override protected void ProcessProperties(IFiberTest5 pObj, int pKey, Measure pMeasure)
        {
            MeasureType measureType = pMeasure.MeasureType;
            IResult8 result = pObj as IResult8;
            switch (measureType)
            {
                case MeasureType.PowerMeter:
                    {
                        decimal resolutionDbm = Results3930Utils.ConvertToResolution(result.get_PowerdBmResolution(pKey));
                        decimal resolutionWatt = Results3930Utils.ConvertToResolution(result.get_PowerWattResolution(pKey));
                        PMMeasureData meas = new PMMeasureData();
                        meas.Power = new PMMeasureValue();
                        meas.MeasurementMode = PMMeasurementMode.AbsolutePower;
                        meas.MeasurementUnit = Results3930Utils.GetUnitOfMeasure(pObj, Unit.dBm);
                        meas.Wavelength = result.get_DisplayWavelength(pKey);
                        // The correction factor is copied whether or not the file marks it active,
                        // unlike the HHDT converter.
                        meas.CorrectionFactor = result.get_CorrectionFactor(pKey);
                        meas.Power.Value = result.get_Power(pKey);
                        meas.Power.ResolutionDBm = resolutionDbm;
                        meas.Power.ResolutionWatt = resolutionWatt;
                        meas.ApplyCorrectionFactor();

                        BasicPMThreshold threshold = Results3930Utils.GetBasicPMThreshold(meas.Wavelength,
                            result.get_ThresholdPower(pKey), result.get_ThresholdPowerActive(pKey),
                            double.NaN, false, double.NaN, false, double.NaN, false, double.NaN, false);

                        PMMeasure pm = (PMMeasure)pMeasure;
                        pm.Measures.Add(meas);
                        if (threshold != null)
                        {
                            pm.Thresholds.Elements.Add(threshold);
                        }
                    }break;
                case MeasureType.PM:
                    {
                        decimal resolutionDbm = Results3930Utils.ConvertToResolution(result.get_PowerdBmResolution(pKey));
                        decimal resolutionWatt = Results3930Utils.ConvertToResolution(result.get_PowerWattResolution(pKey));
                        PMMeasureData meas = new PMMeasureData();
                        meas.Power = new PMMeasureValue();
                        meas.ReferencePower = new PMMeasureValue();
                        meas.MeasurementMode = PMMeasurementMode.RelativePower;
                        // Relative mode adds the reference power and passes dB instead of dBm when
                        // choosing the unit.
                        meas.MeasurementUnit = Results3930Utils.GetUnitOfMeasure(pObj, Unit.dB);
                        meas.Wavelength = result.get_DisplayWavelength(pKey);
                        meas.CorrectionFactor = result.get_CorrectionFactor(pKey);
                        meas.Power.Value = result.get_Power(pKey);
                        meas.ReferencePower.Value = result.get_Reference(pKey);
                        meas.Power.ResolutionDBm = resolutionDbm;
                        meas.Power.ResolutionWatt = resolutionWatt;
                        meas.ReferencePower.ResolutionDBm = resolutionDbm;
                        meas.ReferencePower.ResolutionWatt = resolutionWatt;
                        meas.ReferencedPower.ResolutionDB = resolutionDbm;
                        meas.InsertionLoss.ResolutionDB = resolutionDbm;                        
                        meas.ApplyCorrectionFactor();

                        BasicPMThreshold threshold = Results3930Utils.GetBasicPMThreshold(meas.Wavelength,
                            result.get_ThresholdPower(pKey), result.get_ThresholdPowerActive(pKey),
                            result.get_ThresholdLoss(pKey), result.get_ThresholdLossActive(pKey),
                            result.get_ThresholdAttenuation(pKey), result.get_ThresholdAttenuationActive(pKey),
                            result.get_ThresholdReferencedPower(pKey), result.get_ThresholdReferencedPowerActive(pKey),
                            double.NaN, false);

                        PMMeasure pm = (PMMeasure)pMeasure;
                        pm.Measures.Add(meas);
                        if (threshold != null)
                        {
                            pm.Thresholds.Elements.Add(threshold);
                        }
                    } break;
                // ORL uses a fixed dB unit and a fixed 0.01 resolution instead of a resolution
                // read from the file. Its threshold carries only the ORL value, in the fifth slot.
                case MeasureType.ORL:
                    {
                        ORLMeasureData meas = new ORLMeasureData();
                        meas.ORLParasiticPower = new PMMeasureValue();
                        meas.ORLReflectPower = new PMMeasureValue();
                        meas.ORLEmittedPower = new PMMeasureValue();
                        meas.ORLReference = new PMMeasureValue();
                        meas.MeasurementUnit = Unit.dB;
                        meas.Wavelength = result.get_DisplayWavelength(pKey);
                        meas.CorrectionFactor = result.get_CorrectionFactor(pKey);
                        meas.ORLParasiticPower.Value = result.get_OrlParasiticPower(pKey);
                        meas.ORLReflectPower.Value = result.get_OrlReflectPower(pKey);
                        meas.ORLEmittedPower.Value = result.get_OrlEmittedPower(pKey);
                        meas.ORLReference.Value = result.get_OrlReference(pKey);
                        // Orl and ORLSensitivity are not created here; only their resolution is
                        // set.
                        meas.Orl.ResolutionDB = 0.01M;
                        meas.ORLSensitivity.ResolutionDB = 0.01M;
                        meas.ApplyCorrectionFactor();

                        BasicPMThreshold threshold = Results3930Utils.GetBasicPMThreshold(meas.Wavelength,
                            double.NaN, false,
                            double.NaN, false, 
                            double.NaN, false, 
                            double.NaN, false,
                            result.get_ThresholdOrl(pKey), result.get_ThresholdOrlActive(pKey));

                        // NewMeasure creates an ORLMeasure for this type, so the cast matches.
                        ORLMeasure orl = (ORLMeasure)pMeasure;
                        orl.Measures.Add(meas);
                        if (threshold != null)
                        {
                            orl.Thresholds.Elements.Add(threshold);
                        }
                    } break;
                // Fiber length and unit roles are stored on the shared measure, not on the entry,
                // so each call for this test writes them again.
                case MeasureType.InsertionLoss:
                    if (pObj.HasLength)
                    {
                        pMeasure.FiberInformation.Length = Results3930Utils.GetFiberLength(pObj);
                        // A length taken from the test is given the Otdr length mode.
                        pMeasure.FiberInformation.LengthMode = LengthMeasurementMode.Otdr;
                    }
                    if (pObj.IsFTTx)
                    {
                        // UnitB is always the opposite of UnitA. Because the value depends on pKey
                        // and is kept on the measure, the call processed last decides it.
                        pMeasure.UnitA.CloserToCO = Results3930Utils.GetUnitAIsCloserToCO(pObj, pKey);
                        pMeasure.UnitB.CloserToCO = !pMeasure.UnitA.CloserToCO;
                    }

                    MeasureDirection direction = Results3930Utils.GetDirection(pObj, pKey);
                    double wavelength = result.get_DisplayWavelength(pKey);

                    {
                        FasTestMeasure meas = (FasTestMeasure)pMeasure;
                        FasTestMeasureData mes = new FasTestMeasureData();
                        mes.ORLParasiticPower = new PMMeasureValue();
                        mes.ORLReflectPower = new PMMeasureValue();
                        mes.ORLEmittedPower = new PMMeasureValue();
                        mes.ORLReference = new PMMeasureValue();
                        mes.FasTestEmittedPower = new PMMeasureValue();
                        mes.FasTestReceivedPower = new PMMeasureValue();
                        mes.FasTestOffset = new PMMeasureValue();
                        mes.MeasurementUnit = Unit.dB;
                        mes.MeasureDirection = direction;
                        mes.Wavelength = wavelength;
                        mes.FasTestOffset.PowerUnit = PowerUnit.dB;
                        // Fixed 0.01 resolutions, as in the ORL case, instead of resolutions read
                        // from the file.
                        mes.FasTestInsertionLoss.ResolutionDB = 0.01M;
                        mes.FasTestReference.ResolutionDB = 0.01M;
                        mes.Orl.ResolutionDB = 0.01M;
                        mes.ORLSensitivity.ResolutionDB = 0.01M;

                        // The requested-measurement value is a bit set: 4 asks for loss data and 2
                        // asks for ORL data. For example, 6 fills both groups and sets both flags,
                        // and 4 fills only the loss values. A value of 0 leaves every value as
                        // newly created and sets neither flag here.
                        int request = result.get_RequestedMeasurement(pKey);
                        mes.CorrectionFactor = result.get_CorrectionFactor(pKey);
                        if ((request & 4) != 0)
                        {
                            mes.FasTestEmittedPower.Value = result.get_IlEmitted(pKey);
                            mes.FasTestReceivedPower.Value = result.get_IlReceivedPower(pKey);
                            mes.FasTestOffset.Value = result.get_IlOffset(pKey);
                            mes.HasLossData = true;
                        }
                        if ((request & 2) != 0)
                        {
                            mes.ORLParasiticPower.Value = result.get_OrlParasiticPower(pKey);
                            mes.ORLReflectPower.Value = result.get_OrlReflectPower(pKey);
                            mes.ORLEmittedPower.Value = result.get_OrlEmittedPower(pKey);
                            // The ORL reference here comes from get_OrlOffset, whereas the ORL
                            // case reads get_OrlReference.
                            mes.ORLReference.Value = result.get_OrlOffset(pKey);
                            mes.HasOrlData = true;
                        }
                        // Applied after both optional groups are filled, so only the groups the
                        // request asked for carry file values.
                        mes.ApplyCorrectionFactor();

                        // Loss, attenuation and ORL thresholds are passed; the power and
                        // referenced-power slots get NaN and false.
                        BasicPMThreshold threshold = Results3930Utils.GetBasicPMThreshold(mes.Wavelength,
                            double.NaN, false,
                            result.get_ThresholdLoss(pKey), result.get_ThresholdLossActive(pKey),
                            result.get_ThresholdAttenuation(pKey), result.get_ThresholdAttenuationActive(pKey),
                            double.NaN, false,
                            result.get_ThresholdOrl(pKey), result.get_ThresholdOrlActive(pKey));

                        meas.Measures.Add(mes);
                        if (threshold != null)
                        {
                            // A threshold is added only when none exists yet for this wavelength.
                            // If two keys both report 1310, the threshold from the first one is
                            // kept and the second one's threshold is dropped.
                            if (((IMeasure)meas).FindThresholdElements(new Predicate<IThresholdElement>(ThresholdPredicate.Create(mes.Wavelength).MatchElement)).Count == 0)
                            {
                                meas.Thresholds.Elements.Add(threshold);
                            }
                        }
                    } break;
            }
        }
    }
}
