/*
 * Turns a file in the HHDT format into PMMeasure objects through three overrides of the shared
 * Results3930 converter. LoadCable reads the file into a cable object. NewMeasure creates an empty
 * PMMeasure for each PowerMeter or PM fiber test. ProcessProperties adds one data entry and an
 * optional threshold per key to the measure that NewMeasure made. ProcessProperties relies on
 * NewMeasure having created the threshold group and its collection, and it casts the measure to
 * PMMeasure without a check.
 */
using System;

namespace Ralsanex.Umm.Factory.Results3930
{
    using OltsConvertersLib;
    using global::Results3930;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Kernos.Optical;

    /// <summary>
    /// Supports only the PowerMeter and PM measure types; any other test type gets a null measure
    /// from NewMeasure.
    /// </summary>
    public class HhdtConverter : BaseResults3930Converter
    {
        /// <summary>
        /// Reads the file at the URI's local path with the HHDT reader. The reader hands back the
        /// cable through its out parameter, replacing the CableClass created first. The cast to
        /// ICable2 throws InvalidCastException if the returned object lacks that interface.
        /// </summary>
        protected override ICable2 LoadCable(Uri pUri)
        {
            ICable myCable = new CableClass();

            IReaderHhdt reader = new ReaderHhdtClass();
            reader.FileName = pUri.LocalPath;
            reader.Read(out myCable);

            return (ICable2)myCable;
        }

        /// <summary>
        /// Creates the empty container for one fiber test. PowerMeter and PM share the same
        /// PMMeasure with an InGaAs detector, and ProcessProperties applies the difference between
        /// them later from MeasureType. Other types fall through the switch, and null is returned.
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
                        PMMeasure meas = new PMMeasure();
                        // The group and its element collection are created here because
                        // ProcessProperties adds thresholds to Thresholds.Elements without
                        // creating them.
                        meas.Thresholds = new BasicPMThresholdGroup();
                        meas.Thresholds.Elements = new BasicPMThresholdCollection();
                        meas.DetectorType = DetectorType.InGaAs;

                        measure = meas;
                    } break;
            }

            if (measure != null)
            {
                measure.MeasureType = measureType;
                measure.JobInformation = new JobInformation();
                measure.CableInformation = new CableInformation();
                measure.FiberInformation = new FiberInformation();
                // Only UnitA is created; ProcessProperties in this converter never touches UnitB.
                measure.UnitA = new UnitInformation();

                // Provenance stamp: the full type name, this assembly's version, the local
                // conversion time and the fixed HHDT format.
                measure.Converter = this.GetType().ToString();
                measure.ConverterVersion = this.GetType().Assembly.GetName().Version.ToString();
                measure.ConversionDate = DateTime.Now;
                measure.OriginalFormat =  Ralsanex.Umm.FileFormat.HHDT;
            }

            return measure;
        }

        /// <summary>
        /// Left empty, so threshold objects in the file add nothing to the measure; here thresholds
        /// come only from the per-key result values.
        /// </summary>
        override protected void ProcessProperties(IThreshold3 pObj, Measure pMeasure)
        {
        }

        /// <summary>
        /// Adds one data entry for the result at pKey to the measure made by NewMeasure. pObj is
        /// read through IResult8; if it does not implement that interface, result is null and the
        /// first getter throws NullReferenceException. Types other than PowerMeter and PM are
        /// ignored.
        /// </summary>
        override protected void ProcessProperties(IFiberTest5 pObj, int pKey, Measure pMeasure)
        {
            MeasureType measureType = pMeasure.MeasureType;
            IResult8 result = pObj as IResult8;
            switch (measureType)
            {
                case MeasureType.PowerMeter:
                    {
                        // Both resolutions are converted once and shared by every value of this
                        // entry; the loss values reuse the dBm resolution as their dB resolution.
                        decimal resolutionDbm = Results3930Utils.ConvertToResolution(result.get_PowerdBmResolution(pKey));
                        decimal resolutionWatt = Results3930Utils.ConvertToResolution(result.get_PowerWattResolution(pKey));
                        PMMeasureData2 meas = new PMMeasureData2();
                        meas.Power = new PMMeasureValue();
                        meas.MinPower = new PMMeasureValue();
                        meas.MaxPower = new PMMeasureValue();
                        meas.MinLoss = new PMMeasureValue();
                        meas.MaxLoss = new PMMeasureValue();
                        meas.MeasurementMode = PMMeasurementMode.AbsolutePower;
                        meas.MeasurementUnit = Results3930Utils.GetUnitOfMeasure(pObj, Unit.dBm);
                        meas.Wavelength = result.get_DisplayWavelength(pKey);
                        // The correction factor is copied only when the file marks it active;
                        // otherwise the entry keeps the value PMMeasureData2 starts with.
                        if (result.get_CorrectionFactorActive(pKey))
                        {
                            meas.CorrectionFactor = result.get_CorrectionFactor(pKey);
                        }
                        meas.Power.Value = result.get_Power(pKey);
                        meas.MinPower.Value = result.get_MinPowerValue(pKey);
                        meas.MaxPower.Value = result.get_MaxPowerValue(pKey);
                        meas.MinLoss.Value = result.get_MinLossValue(pKey);
                        meas.MaxLoss.Value = result.get_MaxLossValue(pKey);
                        meas.Power.ResolutionDBm = resolutionDbm;
                        meas.Power.ResolutionWatt = resolutionWatt;
                        meas.MinPower.ResolutionDBm = resolutionDbm;
                        meas.MinPower.ResolutionWatt = resolutionWatt;
                        meas.MaxPower.ResolutionDBm = resolutionDbm;
                        meas.MaxPower.ResolutionWatt = resolutionWatt;
                        meas.MinLoss.ResolutionDB = resolutionDbm;
                        meas.MaxLoss.ResolutionDB = resolutionDbm;
                        // Called after every value and the correction factor are assigned, so it
                        // works on the final inputs of this entry.
                        meas.ApplyCorrectionFactor();

                        // Only the power threshold is passed; the other four value and flag pairs
                        // are NaN and false. A null return means no threshold, and the check below
                        // skips it.
                        BasicPMThreshold threshold = Results3930Utils.GetBasicPMThreshold(meas.Wavelength,
                            result.get_ThresholdPower(pKey), result.get_ThresholdPowerActive(pKey),
                            double.NaN, false, double.NaN, false, double.NaN, false, double.NaN, false);

                        // The cast needs a PMMeasure, which NewMeasure creates for both types; any
                        // other measure throws InvalidCastException.
                        PMMeasure pm = (PMMeasure)pMeasure;
                        pm.Measures.Add(meas);
                        if (threshold != null)
                        {
                            pm.Thresholds.Elements.Add(threshold);
                        }
                    }break;
                // Relative mode adds a reference power, the dB unit, and the loss, attenuation and
                // referenced-power thresholds on top of the PowerMeter case.
                case MeasureType.PM:
                    {
                        decimal resolutionDbm = Results3930Utils.ConvertToResolution(result.get_PowerdBmResolution(pKey));
                        decimal resolutionWatt = Results3930Utils.ConvertToResolution(result.get_PowerWattResolution(pKey));
                        PMMeasureData2 meas = new PMMeasureData2();
                        meas.Power = new PMMeasureValue();
                        meas.ReferencePower = new PMMeasureValue();
                        meas.MinPower = new PMMeasureValue();
                        meas.MaxPower = new PMMeasureValue();
                        meas.MinLoss = new PMMeasureValue();
                        meas.MaxLoss = new PMMeasureValue();
                        meas.MeasurementMode = PMMeasurementMode.RelativePower;
                        meas.MeasurementUnit = Results3930Utils.GetUnitOfMeasure(pObj, Unit.dB);
                        meas.Wavelength = result.get_DisplayWavelength(pKey);
                        if (result.get_CorrectionFactorActive(pKey))
                        {
                            meas.CorrectionFactor = result.get_CorrectionFactor(pKey);
                        }
                        meas.Power.Value = result.get_Power(pKey);
                        meas.ReferencePower.Value = result.get_Reference(pKey);
                        meas.MinPower.Value = result.get_MinPowerValue(pKey);
                        meas.MaxPower.Value = result.get_MaxPowerValue(pKey);
                        meas.MinLoss.Value = result.get_MinLossValue(pKey);
                        meas.MaxLoss.Value = result.get_MaxLossValue(pKey);
                        meas.Power.ResolutionDBm = resolutionDbm;
                        meas.Power.ResolutionWatt = resolutionWatt;
                        meas.ReferencePower.ResolutionDBm = resolutionDbm;
                        meas.ReferencePower.ResolutionWatt = resolutionWatt;
                        meas.MinPower.ResolutionDBm = resolutionDbm;
                        meas.MinPower.ResolutionWatt = resolutionWatt;
                        meas.MaxPower.ResolutionDBm = resolutionDbm;
                        meas.MaxPower.ResolutionWatt = resolutionWatt;
                        // ReferencedPower and InsertionLoss are not created in this method; only
                        // their dB resolution is set here.
                        meas.ReferencedPower.ResolutionDB = resolutionDbm;
                        meas.InsertionLoss.ResolutionDB = resolutionDbm;
                        meas.MinLoss.ResolutionDB = resolutionDbm;
                        meas.MaxLoss.ResolutionDB = resolutionDbm;
                        meas.ApplyCorrectionFactor();

                        // Thresholds in order: power, loss, attenuation and referenced power, each
                        // with its active flag. The fifth slot, which the OLTS converter uses for
                        // ORL, gets NaN and false.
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
            }
        }
    }
}
