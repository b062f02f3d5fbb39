/*
 * Turns one or two photocurrent readings from a power meter into OpmResult power values, either
 * for a single broadband reading or for a filtered plus broadband pair. GetPowerMeterResults sorts
 * the pair by the FilteredChannel flag of each ValueLink tag. It then either labels the readings
 * from PonStandard tags on the raw data or calls one of two private helpers, for a shared detector
 * or separate detectors, which build the filtered and corrected results. The instance keeps state
 * between calls: the helpers read the broadband wavelength, calibration wavelength and detection
 * mode from fields, so these must be set before a helper runs. Three hysteresis ratios changed by
 * one detection call shift the thresholds of the next, and results come back broadband first,
 * filtered second.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.PowerValue
{
    /// <summary>
    /// Represents a PON measurement.
    /// </summary>
    public class PonMeasurement
    {
        /// <summary>
        /// Divides the RF video power threshold and ratio. Detection sets it to 1.26 after RF video
        /// and 0.794 after XGS-PON, so the 79.4E-6 threshold drops to about 63.0E-6 or rises to
        /// 100E-6, which makes the last classification harder to leave.
        /// </summary>
        private double rfVideoThresholdHysteresisRatio = 1.0;
        /// <summary>
        /// Multiplies minimumValidPowerForPonDetection: 1.0 while GPON is found on the filtered
        /// channel and 1.58 otherwise, giving a floor of 31.6E-9 or 49.928E-9.
        /// </summary>
        private double minimumPowerThresholdHysteresisRatio = 1.0;
        /// <summary>
        /// Multiplies interferenceRatioThreshold when the single-detector F2BB isolation ratio is
        /// computed; detection sets it to 1.26, 1 or 0.794, giving 15.876, 12.6 or about 10.0.
        /// </summary>
        private double interferenceThresholdHysteresisRatio = 1.0;
        /// <summary>
        /// Ratio of filtered to corrected photocurrent below which a single-detector corrected
        /// value is marked OverEstimated; also the base of the single-detector F2BB isolation
        /// ratio.
        /// </summary>
        private const double interferenceRatioThreshold = 12.6;
        /// <summary>
        /// The filtered value must be at least the broadband or notched value divided by this;
        /// below it the filtered reading is marked OverEstimated and, with a single detector,
        /// clamped.
        /// </summary>
        private const double isolationRatioThreshold = 3160.0;
        /// <summary>
        /// The broadband side must reach the filtered value divided by this; it also caps the
        /// single-detector ratio.
        /// </summary>
        private const double isolationRatioF2BBThreshold = 100.0;
        /// <summary>
        /// Power floor compared directly with result powers during PON detection, scaled by
        /// minimumPowerThresholdHysteresisRatio.
        /// </summary>
        private const double minimumValidPowerForPonDetection = 31.6E-9;
        /// <summary>
        /// Corrected power at or above this, divided by rfVideoThresholdHysteresisRatio, sets
        /// isXgsPonSignal, which drives the RF video only case.
        /// </summary>
        private const double rfVideoMinPowerThreshold = 79.4E-6;

        // RfVideo threshold signal relative to GPON signal
        private const double rfVideoMinPowerRatio = 12.59;
        private const double maxPowerRatioBetweenPonSignals = 100.0;
        /// <summary>
        /// NaN until a call sets it; it holds the wavelength at which the broadband photocurrent is
        /// scaled and converted: 1550E-9 in detection mode, or 1577E-9 once XGS-PON is found.
        /// </summary>
        private double calibrationWavelength = Double.NaN;
        /// <summary>
        /// True when GetPowerMeterResults got a NaN broadband wavelength. The helpers then convert
        /// corrected power at the calibration wavelength and leave its wavelength to the decision
        /// table, except for the zero-power single-detector result.
        /// </summary>
        private bool ponDetectionMode;
        /// <summary>
        /// Stored by GetPowerMeterResults so the helpers can use it outside detection mode.
        /// </summary>
        private Value.Wavelength wavelenghtUsedForBroadbandPowerMeasure;
        /// <summary>
        /// When true, the helpers skip the isolation clamps and OverEstimated marks. The
        /// single-detector case is the exception: readings below the limit keep their value but are
        /// still marked OverEstimated.
        /// </summary>
        private bool removeIsolationLimit;

        /// <summary>
        /// Gets or sets a boolean value indicating whether user removes the isolation limits
        /// </summary>
        public bool RemoveIsolationLimits
        {
            get { return this.removeIsolationLimit; }
            set { this.removeIsolationLimit = value; }
        }

        /// <summary>
        /// Gets the powermeter results associated to the Broadband measurement.
        /// </summary>
        /// <param name="photocurrents">The list of photocurrents obtained from the measurement.</param>
        /// <param name="userWavelenghtForBroadbandPowerMeasure">The wavelength selected by users.</param>
        /// <returns>The associated powermeter results</returns>
        public OpmResult GetPowerMeterBroadbandResult(IList<Photocurrent> photocurrents, Value.Wavelength userWavelenghtForBroadbandPowerMeasure)
        {
            // Some instrument can contain two broadband channel to measure the back-reflexion.
            if (photocurrents.Count == 2)
            {
                // Unsupported configuration; give unexpected power results and not understood by usage
                if (double.IsNaN(userWavelenghtForBroadbandPowerMeasure) || userWavelenghtForBroadbandPowerMeasure.IsAny)
                {
                    // Two readings need a real wavelength; NaN or the any-wavelength value is
                    // rejected.
                    throw new Exception("Not supported");
                }

                // Index 0 is taken as broadband only when its tag is a ValueLink with
                // FilteredChannel set; otherwise index 1 is, and the other index becomes the
                // back-reflection reading.
                Photocurrent broadbandPhotocurrent = (photocurrents[(!(photocurrents[0].Tag is ValueLink)) || (!(photocurrents[0].Tag as ValueLink).FilteredChannel) ? 1 : 0]);
                Photocurrent backreflexionPhotocurrent = (photocurrents[(!(photocurrents[0].Tag is ValueLink)) || (!(photocurrents[0].Tag as ValueLink).FilteredChannel) ? 0 : 1]);

                // Without a tag on the back-reflection reading there is no scale data, so the
                // first reading is converted alone below.
                if (backreflexionPhotocurrent.Tag != null)
                {
                    ValueLink broadbandChannel = broadbandPhotocurrent.Tag as ValueLink;
                    ValueLink backreflexionChannel = backreflexionPhotocurrent.Tag as ValueLink;

                    // Only readings from different channels are combined; on the same channel, or
                    // when the broadband tag is not a ValueLink, the first reading is converted
                    // alone below.
                    if (broadbandChannel != null && (broadbandChannel.ChannelIndex != backreflexionChannel.ChannelIndex))
                    {
                        // At least on some unit (e.g.: MAX-735CP-USB/320L), the two broadband photocurrents range must be adjusted; for safety, use wavelength from tag
                        double bbPhotocurrentMax = broadbandPhotocurrent.Value / broadbandChannel.ScaleData.FindOpticalConstant(broadbandChannel.FilteredWavelength).Constant;

                        // The user wavelength also becomes the stored calibration wavelength,
                        // which GetPowerMeterResults overwrites before its own use.
                        this.calibrationWavelength = userWavelenghtForBroadbandPowerMeasure;
                        // Within 1E-12 m of the broadband channel's filtered wavelength, the
                        // back-reflection reading is scaled at 1550E-9 instead; for example, a
                        // user choice of 1490E-9 on a channel tagged 1490E-9 is scaled at 1550E-9.
                        if (Math.Abs(this.calibrationWavelength - broadbandChannel.FilteredWavelength) < 1E-12) // User chooses same wavelength that the broadband wavelength tag
                        {
                            this.calibrationWavelength = 1550E-9;
                        }

                        // Dividing by the optical constant brings each reading to a common scale
                        // so the two can be added.
                        double bfPhotocurrentMax = backreflexionPhotocurrent.Value / backreflexionChannel.ScaleData.FindOpticalConstant(this.calibrationWavelength).Constant;

                        // The sum of both scaled readings is converted back to photocurrent with
                        // the back-reflection channel's constant at the user wavelength; for
                        // example, scaled values 2 and 3 with a constant of 0.9 give 4.5.
                        double correctedPhotocurrentMax = (bbPhotocurrentMax + bfPhotocurrentMax) * backreflexionChannel.ScaleData.FindOpticalConstant(userWavelenghtForBroadbandPowerMeasure).Constant;

                        // Tagged with the back-reflection channel so ToPower uses that channel's
                        // scale.
                        Photocurrent correctedPhotocurrent = new Photocurrent(correctedPhotocurrentMax, ValueAccuracy.Normal, backreflexionChannel);

                        OpmResult singlePowerResult = new OpmResult()
                        {
                            Power = correctedPhotocurrent.ToPower(userWavelenghtForBroadbandPowerMeasure),
                            Wavelength = userWavelenghtForBroadbandPowerMeasure,
                            PonStandard = PonStandard.None
                        };

                        return singlePowerResult;
                    }   
                }
            }

            // For a single reading, a same-channel pair or an untagged back-reflection, only the
            // first reading is converted, at the user wavelength and with no PON standard.
            Photocurrent photocurrent = photocurrents[0];

            OpmResult powerResult = new OpmResult()
            {
                Power = photocurrent.ToPower(userWavelenghtForBroadbandPowerMeasure),
                Wavelength = userWavelenghtForBroadbandPowerMeasure,
                PonStandard = PonStandard.None
            };

            return powerResult;
        }

        /// <summary>
        /// Gets the powermeter results associated to the measurement.
        /// </summary>
        /// <param name="photocurrents">The list of photocurrents obtained from the measurement.</param>
        /// <param name="userWavelenghtForBroadbandPowerMeasure">The wavelength selected by users.</param>
        /// <returns>The associated powermeter results</returns>
        public OpmResultCollection GetPowerMeterResults(IList<Photocurrent> photocurrents, Value.Wavelength userWavelenghtForBroadbandPowerMeasure)
        {
            // Stored first so the private helpers read this call's wavelength.
            this.wavelenghtUsedForBroadbandPowerMeasure = userWavelenghtForBroadbandPowerMeasure;

            // Unsupported configuration; give unexpected power results and not understood by usage
            if (photocurrents.Count != 2)
            {
                // Exactly two readings are required: one filtered and one broadband.
                throw new NotSupportedException("A maximum of two Photocurrent values is supported.");
            }

            // NaN is allowed and turns on PON detection below; only the any-wavelength value is
            // refused.
            if (userWavelenghtForBroadbandPowerMeasure.IsAny)
            {
                throw new NotSupportedException("Unsupported wavelength value. The wavelength for broadband channel must be a real wavelength or NaN for PON detection feature.");
            }

            // Result to return
            OpmResultCollection results = new OpmResultCollection();

            // Identify Broadband and FilteredWavelenght power based on Tag.FilteredChannel property
            Photocurrent broadbandPhotocurrent = new Photocurrent();
            // The default readings stay if the loop finds no match, and the null links then lead
            // to the NotSupportedException at the end.
            Photocurrent filteredPhotocurrent = new Photocurrent();
            ValueLink filteredLink = null;
            ValueLink broadbandLink = null;
            // PON standards attached to the filtered raw data; when present, they replace
            // detection.
            PonStandard[] ponStandards = null;

            foreach (Photocurrent currentPhotocurrent in photocurrents)
            {
                // Find link that contains valuable tag used to process back-reflexion correction of the filtered wavelength and constants
                ValueLink currentLink = currentPhotocurrent.Tag as ValueLink;
                // A reading whose tag is a ValueLink flagged FilteredChannel counts as filtered;
                // if both are flagged, the later one wins and broadbandLink stays null.
                if (currentLink != null && currentLink.FilteredChannel)
                {
                    filteredPhotocurrent = currentPhotocurrent;
                    filteredLink = currentLink;
                    if (filteredLink.RawData != null)
                    {
                        // A tag that is not a PonStandard array leaves this null, and detection
                        // runs instead.
                        ponStandards = (filteredLink.RawData.Tag as PonStandard[]);
                    }
                }
                else
                {
                    // No need to check specifically for broadband Link
                    broadbandPhotocurrent = currentPhotocurrent;
                    // May be null when the tag is not a ValueLink, which fails the check below.
                    broadbandLink = currentLink;
                }
            }

            // Both links and their scale data are needed; otherwise the call ends in
            // NotSupportedException.
            if (filteredLink != null && filteredLink.ScaleData != null && broadbandLink != null && broadbandLink.ScaleData != null)
            {
                if (ponStandards != null)
                {
                    OpmResult result = new OpmResult();

                    // Only NaN can reach here because IsAny was refused. The first standard then
                    // sets the broadband wavelength: XGS_PON gives 1577E-9, RF_VIDEO gives
                    // 1550E-9, and anything else gives the filtered reading's wavelength.
                    if (double.IsNaN(this.wavelenghtUsedForBroadbandPowerMeasure) || this.wavelenghtUsedForBroadbandPowerMeasure.IsAny)
                    {
                        switch (ponStandards[0])
                        {
                            case PonStandard.XGS_PON:
                                result.Wavelength = 1577E-9;
                                break;
                            case PonStandard.RF_VIDEO:
                                result.Wavelength = 1550E-9;
                                break;
                            default:
                                result.Wavelength = filteredPhotocurrent.FilteredWavelength;
                                break;
                        }

                        result.PonStandard = ponStandards[0];
                    }
                    else
                    {
                        // With a real user wavelength, the broadband result carries no standard.
                        result.Wavelength = (double)this.wavelenghtUsedForBroadbandPowerMeasure;
                    }

                    // Broadband power is converted at the wavelength chosen above.
                    result.Power = broadbandPhotocurrent.ToPower(result.Wavelength);
                    results.Add(result);

                    result = new OpmResult();
                    // The filtered result always uses the reading's own filtered wavelength.
                    result.Wavelength = filteredPhotocurrent.FilteredWavelength;
                    result.Power = filteredPhotocurrent.ToPower(result.Wavelength);

                    // In detection mode the filtered result is GPON unless a second standard is
                    // given; for example, {XGS_PON, RF_VIDEO} labels it RF_VIDEO.
                    if (double.IsNaN(this.wavelenghtUsedForBroadbandPowerMeasure))
                    {
                        result.PonStandard = PonStandard.GPON;

                        if (ponStandards.Length > 1)
                        {
                            result.PonStandard = ponStandards[1];
                        }
                    }

                    results.Add(result);

                    // The tagged path skips the decision table and leaves the hysteresis ratios
                    // unchanged.
                    return results;
                }

                // Both fields must be set before the helpers run, because the helpers read them.
                this.ponDetectionMode = false;
                this.calibrationWavelength = (double)this.wavelenghtUsedForBroadbandPowerMeasure;

                if (double.IsNaN(this.wavelenghtUsedForBroadbandPowerMeasure))
                {
                    this.ponDetectionMode = true;
                    // Detection first scales the broadband reading at 1550E-9; finding XGS-PON may
                    // switch it to 1577E-9.
                    this.calibrationWavelength = 1550E-9;
                }

                // Two detectors keep 100; the single-detector branch lowers it.
                double isolationRatioF2BB = isolationRatioF2BBThreshold;
                Photocurrent correctedPhotocurrent;
                OpmResult filteredPowerResult;
                OpmResult correctedPowerResult;

                // The same channel index means one detector sees both signals, so the broadband
                // reading also contains the filtered one.
                if (filteredLink.ChannelIndex == broadbandLink.ChannelIndex) // Here we consider having only two channels; compare with the first one is enough.
                {
                    this.ComputePowerFromSingleDetectorDesign(filteredPhotocurrent, broadbandPhotocurrent, out correctedPhotocurrent, out filteredPowerResult, out correctedPowerResult);

                    // For example, interference hysteresis 1.26 gives min(100, 15.876) = 15.876;
                    // for any ratio up to about 7.9, the interference term is the smaller one.
                    isolationRatioF2BB = Math.Min(isolationRatioF2BBThreshold, interferenceRatioThreshold * this.interferenceThresholdHysteresisRatio);
                }
                else
                {
                    this.ComputePowerFromTwoDetectorsDesign(filteredPhotocurrent, broadbandPhotocurrent, out correctedPhotocurrent, out filteredPowerResult, out correctedPowerResult);
                }

                // For example, 31.6E-9 × 1.58 = 49.928E-9 after a call that found no GPON.
                double minPowerThresholdForPonDetection = minimumValidPowerForPonDetection * this.minimumPowerThresholdHysteresisRatio;

                if (this.ponDetectionMode)
                {
                    // Take hysteresis 1, a single detector, filtered 1E-6 and corrected 20E-6.
                    // GPON and valid GPON hold; 20E-6 < 79.4E-6 makes isXgsPonSignal false; valid
                    // XGS-PON holds; 20E-6 ≥ 12.59E-6 makes isRfVideoSignal true; and 20E-6 ≥
                    // 1E-6/12.6 makes valid RF video true, which selects case 5.
                    bool isGPONSignal = (filteredPowerResult.Power >= minPowerThresholdForPonDetection);
                    bool isValidGPONSignal = (filteredPowerResult.Power >= (correctedPowerResult.Power.Value / isolationRatioThreshold));
                    bool isXgsPonSignal = (correctedPowerResult.Power >= (rfVideoMinPowerThreshold / this.rfVideoThresholdHysteresisRatio));
                    bool isValidXgsPonSignal = (correctedPowerResult.Power >= minPowerThresholdForPonDetection);
                    bool isRfVideoSignal = (correctedPowerResult.Power >= (filteredPowerResult.Power.Value * rfVideoMinPowerRatio / this.rfVideoThresholdHysteresisRatio));
                    bool isValidRfVideoSignal = (correctedPowerResult.Power >= filteredPowerResult.Power.Value / isolationRatioF2BB);

                    // Decision table
                    bool case1_GPON_Only_Signal = isGPONSignal && (!(isValidXgsPonSignal && isValidRfVideoSignal));
                    // Corrected power lies between the floor and the RF video threshold, without a
                    // valid GPON signal.
                    bool case2_XgsPon_Only_Signal       = !(isGPONSignal && isValidGPONSignal) && isValidXgsPonSignal && !isXgsPonSignal;
                    // Corrected power is at or above the RF video threshold, without a valid GPON
                    // signal; cases 2 and 3 exclude each other through isXgsPonSignal.
                    bool case3_RfVideo_Only_Signal      = !(isGPONSignal && isValidGPONSignal) && isXgsPonSignal;

                    // Same as case 5, but with corrected power below filtered × 12.59 /
                    // hysteresis; for example, filtered 1E-6 and corrected 5E-6 selects this case.
                    bool case4_GPON_XgsPON_Signals      = isGPONSignal && isValidGPONSignal && isValidXgsPonSignal && isValidRfVideoSignal && !isRfVideoSignal;
                    bool case5_GPON_XgsPON_RfVideo_Signals      = isGPONSignal && isValidGPONSignal && isValidXgsPonSignal && isValidRfVideoSignal && isRfVideoSignal;

                    filteredPowerResult.PonStandard = PonStandard.Unknown;

                    // Any case with a GPON signal labels the filtered result GPON and resets the
                    // floor ratio to 1.0.
                    if (case1_GPON_Only_Signal || case4_GPON_XgsPON_Signals || case5_GPON_XgsPON_RfVideo_Signals)
                    {
                        filteredPowerResult.PonStandard = PonStandard.GPON;
                        this.minimumPowerThresholdHysteresisRatio = 1.0;
                    }
                    else
                    {
                        // Without a GPON case, the floor rises by 1.58 for the next call; the
                        // filtered result stays Unknown only for the XGS-PON only or RF video only
                        // cases.
                        this.minimumPowerThresholdHysteresisRatio = 1.58;
                        if (!(case2_XgsPon_Only_Signal || case3_RfVideo_Only_Signal))
                        {
                            filteredPowerResult.PonStandard = PonStandard.GPON;
                        }
                    }

                    // The XGS-PON cases recompute broadband power at 1577E-9 from the corrected
                    // photocurrent and retune both hysteresis ratios; the stored calibration
                    // wavelength stays 1577E-9 until the next call resets it.
                    if (case2_XgsPon_Only_Signal || case4_GPON_XgsPON_Signals)
                    {
                        this.calibrationWavelength = 1577E-9;
                        correctedPowerResult.Power = correctedPhotocurrent.ToPower(this.calibrationWavelength);
                        correctedPowerResult.Wavelength = this.calibrationWavelength;
                        correctedPowerResult.PonStandard = PonStandard.XGS_PON;
                        this.rfVideoThresholdHysteresisRatio = 0.794;
                        this.interferenceThresholdHysteresisRatio = 1.26;
                    }
                    else if (case3_RfVideo_Only_Signal || case5_GPON_XgsPON_RfVideo_Signals)
                    {
                        // RF video keeps the power already computed at the calibration wavelength,
                        // which is 1550E-9 here.
                        correctedPowerResult.Wavelength = this.calibrationWavelength;
                        correctedPowerResult.PonStandard = PonStandard.RF_VIDEO;
                        this.rfVideoThresholdHysteresisRatio = 1.26;
                        this.interferenceThresholdHysteresisRatio = 1.26;
                    }
                    else
                    {
                        // No broadband signal was identified; case 1 lowers the interference
                        // hysteresis to 0.794, otherwise it is 1.
                        correctedPowerResult.PonStandard = PonStandard.Unknown;
                        correctedPowerResult.Wavelength = this.calibrationWavelength;
                        this.interferenceThresholdHysteresisRatio = 1;
                        if (case1_GPON_Only_Signal)
                        {
                            this.interferenceThresholdHysteresisRatio = 0.794;
                        }
                    }
                }

                // Both results must carry a real wavelength; a NaN from the reading or the stored
                // value stops the call.
                if (double.IsNaN(correctedPowerResult.Wavelength))
                {
                    throw new InvalidDataException("Broadband wavelength is invalid");
                }

                if (double.IsNaN(filteredPowerResult.Wavelength))
                {
                    throw new InvalidDataException("Filtered wavelength is invalid");
                }

                // Add results in order...
                results.Add(correctedPowerResult);
                // Same order as the tagged path: broadband result first, filtered second.
                results.Add(filteredPowerResult);

                return results;
            }

             // Unsupported configuration for now
            throw new NotSupportedException("Not a PPM switch measurement condition");
        }

        /// <summary>
        /// In the single-detector design the broadband reading includes the filtered signal, so the
        /// filtered value is subtracted after being clamped to the isolation limit. The helper sets
        /// all three out values and reads calibrationWavelength, ponDetectionMode and the stored
        /// broadband wavelength.
        /// </summary>
        private void ComputePowerFromSingleDetectorDesign(Photocurrent filteredPhotocurrant, Photocurrent broadbandPhotocurrent, out Photocurrent correctedPhotocurrent, out OpmResult filteredPowerResult, out OpmResult correctedPowerResult)
        {
            ValueLink filteredLink = filteredPhotocurrant.Tag as ValueLink;
            ValueLink broadbandLink = broadbandPhotocurrent.Tag as ValueLink;

            double filteredPhotocurrantValue = filteredPhotocurrant.Value;
            double filteredPhotocurrentOnScale = filteredPhotocurrant.Value / filteredLink.ScaleData.FindOpticalConstant(filteredLink.FilteredWavelength).Constant;
            // Both on-scale values use the filtered link's scale data; the broadband one is scaled
            // at the calibration wavelength.
            double broadbandPhotocurrentOnScale = broadbandPhotocurrent.Value / filteredLink.ScaleData.FindOpticalConstant(this.calibrationWavelength).Constant;

            double scaleMinimumPhotocurrentValue = filteredLink.ScaleData.MinimumPowerDisplay;

            // A zero display minimum becomes negative infinity, so the floor tests below never
            // trigger.
            if (scaleMinimumPhotocurrentValue == 0.0)
            {
                scaleMinimumPhotocurrentValue = Double.NegativeInfinity;
            }

            // Entered when filtered falls under broadband/3160, or when either scaled value is
            // under the display minimum.
            if (filteredPhotocurrant.Value < (broadbandPhotocurrent.Value / isolationRatioThreshold) ||
                filteredPhotocurrentOnScale < scaleMinimumPhotocurrentValue ||
                broadbandPhotocurrentOnScale < scaleMinimumPhotocurrentValue)
            {
                if (!this.removeIsolationLimit)
                {
                    // With broadband on scale, the filtered value is raised to broadband/3160 (for
                    // example, broadband 3.16E-3 gives 1E-6); otherwise it becomes 0.
                    if (broadbandPhotocurrentOnScale >= scaleMinimumPhotocurrentValue && filteredPhotocurrant.Value < (broadbandPhotocurrent.Value / isolationRatioThreshold))
                    {
                        filteredPhotocurrantValue = broadbandPhotocurrent.Value / isolationRatioThreshold;
                    }
                    else
                    {
                        filteredPhotocurrantValue = 0.0;
                    }
                }

                // Replaced even when limits are removed, so the reading is marked OverEstimated
                // with its value unchanged.
                filteredPhotocurrant = new Photocurrent(filteredPhotocurrantValue, ValueAccuracy.OverEstimated, filteredLink);
            }

            filteredPowerResult = new OpmResult();
            filteredPowerResult.Power = filteredPhotocurrant.ToPower(filteredPhotocurrant.FilteredWavelength);
            filteredPowerResult.Wavelength = filteredPhotocurrant.FilteredWavelength;
            if (this.ponDetectionMode)
            {
                filteredPowerResult.PonStandard = PonStandard.GPON;
            }

            correctedPowerResult = null;
            // Broadband under the display minimum yields a zero OverEstimated result at the
            // calibration wavelength, but correctedPhotocurrent is still built, and the caller may
            // reconvert it for XGS-PON.
            if (broadbandPhotocurrentOnScale < scaleMinimumPhotocurrentValue)
            {
                correctedPowerResult = new OpmResult();
                correctedPowerResult.Power = new Power(0, ValueAccuracy.OverEstimated);
                correctedPowerResult.Wavelength = this.calibrationWavelength;

                if (this.ponDetectionMode)
                {
                    correctedPowerResult.PonStandard = PonStandard.Unknown;
                }
            }

            double correctedPhotocurrantValue = broadbandPhotocurrent.Value - filteredPhotocurrantValue;

            // Compute accuracy
            ValueAccuracy accuracy = ValueAccuracy.Normal;

            // For example, filtered 1E-6 and broadband 1.05E-6 leave 5E-8, which is below
            // 1E-6/12.6 ≈ 7.94E-8, so the result is OverEstimated.
            if (correctedPhotocurrantValue < (filteredPhotocurrant.Value / interferenceRatioThreshold))
            {
                accuracy = ValueAccuracy.OverEstimated;
            }

            correctedPhotocurrent = new Photocurrent(correctedPhotocurrantValue, accuracy, broadbandLink);

            if (correctedPowerResult == null)
            {
                correctedPowerResult = new OpmResult();

                // In detection mode, power uses the calibration wavelength and the wavelength is
                // left for GetPowerMeterResults to set.
                if (this.ponDetectionMode)
                {
                    correctedPowerResult.Power = correctedPhotocurrent.ToPower(this.calibrationWavelength);
                }
                else
                {
                    correctedPowerResult.Power = correctedPhotocurrent.ToPower(this.wavelenghtUsedForBroadbandPowerMeasure);
                    correctedPowerResult.Wavelength = (double)this.wavelenghtUsedForBroadbandPowerMeasure;
                }
            }
        }

        /// <summary>
        /// In the two-detector design the broadband side has its own notched detector, so its
        /// reading becomes the corrected photocurrent directly; the isolation checks only mark
        /// readings OverEstimated and never change their values.
        /// </summary>
        private void ComputePowerFromTwoDetectorsDesign(Photocurrent filteredPhotocurrant, Photocurrent notchedPhotocurrent, out Photocurrent correctedPhotocurrent, out OpmResult filteredPowerResult, out OpmResult correctedPowerResult)
        {
            ValueLink filteredLink = filteredPhotocurrant.Tag as ValueLink;
            ValueLink broadbandLink = notchedPhotocurrent.Tag as ValueLink;

            double filteredPhotocurrentOnScale = filteredPhotocurrant.Value / filteredLink.ScaleData.FindOpticalConstant(filteredLink.FilteredWavelength).Constant;
            // The notched value is scaled with the filtered link's scale data at the calibration
            // wavelength.
            double notchedPhotocurrentOnScale = notchedPhotocurrent.Value / filteredLink.ScaleData.FindOpticalConstant(this.calibrationWavelength).Constant;

            // Make sure photocurrent are over the Isolation threshold
            if (!this.removeIsolationLimit)
            {
                // For example, a notched on-scale value of 3.16E-3 needs a filtered value of at
                // least 1E-6.
                if (filteredPhotocurrentOnScale < (notchedPhotocurrentOnScale / isolationRatioThreshold))
                {
                    filteredPhotocurrant = new Photocurrent(filteredPhotocurrant.Value, ValueAccuracy.OverEstimated, filteredLink);
                }

                // The notched side must reach filtered/100; for example, filtered 1E-4 needs
                // notched of at least 1E-6.
                if (notchedPhotocurrentOnScale < (filteredPhotocurrentOnScale / isolationRatioF2BBThreshold))
                {
                    notchedPhotocurrent = new Photocurrent(notchedPhotocurrent.Value, ValueAccuracy.OverEstimated, broadbandLink);
                }
            }

            filteredPowerResult = new OpmResult();
            filteredPowerResult.Power = filteredPhotocurrant.ToPower(filteredPhotocurrant.FilteredWavelength);
            filteredPowerResult.Wavelength = filteredPhotocurrant.FilteredWavelength;
            if (this.ponDetectionMode)
            {
                filteredPowerResult.PonStandard = PonStandard.GPON;
            }

            correctedPowerResult = null;
            // No subtraction here, unlike the single-detector design.
            correctedPhotocurrent = notchedPhotocurrent;

            if (correctedPowerResult == null)
            {
                correctedPowerResult = new OpmResult();

                // As in the single-detector helper, detection mode leaves the wavelength for the
                // caller.
                if (this.ponDetectionMode)
                {
                    correctedPowerResult.Power = correctedPhotocurrent.ToPower(this.calibrationWavelength);
                }
                else
                {
                    correctedPowerResult.Power = correctedPhotocurrent.ToPower(this.wavelenghtUsedForBroadbandPowerMeasure);
                    correctedPowerResult.Wavelength = (double)this.wavelenghtUsedForBroadbandPowerMeasure;
                }
            }
        }
    }
}
