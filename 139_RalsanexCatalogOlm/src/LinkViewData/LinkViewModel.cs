using System;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    /// <summary>
    /// The presentation Model used to display 
    /// This class is to be used when the result is an OLM or a Bidirectional measurement
    /// Can also be used for an IOlm measurement or a PM
    /// </summary>
    public class LinkViewModel
    {
        /// <summary>
        /// Source of every result; never null after construction, because the public constructor
        /// rejects null.
        /// </summary>
        private readonly OlmData olmData; 
        private readonly ThresholdsValidator thresholdsValidator;

        /// <summary>
        /// Gives every result property an empty holder first, so sections that CreateModel skips
        /// still read as empty objects rather than null.
        /// </summary>
        private LinkViewModel() 
        {
            LinkLength = new ResultData();

            Wavelength = new ResultCollection();
            LinkLoss = new ResultCollection();
            LinkOrl = new ResultCollection();

            OpmLoss = new ResultCollection();
            PropagationDelay = new ResultCollection();
        }

        public LinkViewModel(OlmData olmData, ThresholdsValidator thresholdsValidator)
            : this()
        {
            if (olmData == null)
            { 
                throw new ArgumentNullException("olmData");
            }

            this.olmData = olmData;
            // Stored without a null check, yet it is dereferenced whenever an OLM or bidirectional
            // result exists, so callers with such data must supply one.
            this.thresholdsValidator = thresholdsValidator;
            // All results are computed once here; later changes to olmData are not reflected
            // unless the properties are set again.
            CreateModel();
        }

        public ResultData LinkLength { get; set; }
        public ResultCollection Wavelength { get; set; }
        public ResultCollection LinkLoss { get; set; }
        public ResultCollection LinkOrl { get; set; }

        /// <summary>
        /// This property will contains the power meter measurements loss.
        /// It will display the value only if the pm measuement type is a loss.
        /// </summary>
        public ResultCollection OpmLoss { get; set; }

        public ResultCollection PropagationDelay { get; set; }
        
        public string MeasurementType { get; set; }

        /// <summary>
        /// Order matters: when data has both OLM and bidirectional results, CreateBidirOlmResults
        /// runs second and overwrites the Wavelength, LinkLoss and LinkOrl slots it fills.
        /// PropagationDelay and LinkLength stay from the OLM side.
        /// </summary>
        private void CreateModel()
        {
            CreateLinkLengthResult();
            CreateOlmResults();
            CreateBidirOlmResults();
            CreateOpmResults();
            CreateMeasurementType();
        }

        private void CreateMeasurementType()
        {
            // Depends only on HasBidirResult, so data holding only OLM or only power meter results
            // is labelled with the IOLM text.
            MeasurementType = olmData.HasBidirResult ? Ralsanex.Otdr.Globalization.Properties.Resources.OLM_BIDIRECTIONAL : Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_IOLM;
        }

        private void CreateLinkLengthResult()
        {
            // With neither result kind, LinkLength stays the empty ResultData created by the
            // private constructor.
            if (!olmData.HasOlmResult && !olmData.HasBidirResult)
                return;

            LinkLength.Value = OtdrFormatter.CurrentFormatter.FormatDistance(GetLinkLength(), true);
            // The state is validated against FirstMeasure, not against the measure the length
            // value was read from.
            LinkLength.State = thresholdsValidator.ValidateLinkLength(olmData.FirstMeasure);
        }

        /// <summary>
        /// Reads only the first measure, preferring OLM over bidirectional; NaN is returned when
        /// neither exists, a case CreateLinkLengthResult already filters out.
        /// </summary>
        private double GetLinkLength()
        {
            var linkLength = Double.NaN;
            if (olmData.HasOlmResult)
            {
                linkLength = olmData.OlmMeasures[0].LinkLength;
            }
            else if (olmData.HasBidirResult)
            {
                linkLength = olmData.OlmBidirectionalMeasures[0].LinkLength;
            }
            return linkLength;
        }

        private void CreateOlmResults()
        {
            if (!olmData.HasOlmResult)
                return;
 
            // Sorted by ascending wavelength, and the first four fill Result1 to Result4 while any
            // further ones are ignored: wavelengths 1550, 1310 and 1625 give Result1 1310, Result2
            // 1550, Result3 1625, and Result4 untouched.
            var orderedLinkResults = olmData.OlmMeasures[0].LinkResults.OrderBy(linkResult => linkResult.Wavelength).ToArray();
 
            if (orderedLinkResults.Length > 0)
            {
                Wavelength.Result1 = CreateLinkWavelengthResult(orderedLinkResults[0]);
                LinkLoss.Result1 = CreateLinkLossResult(orderedLinkResults[0]);
                LinkOrl.Result1 = CreateLinkOrlResult(orderedLinkResults[0]);
                // A propagation delay is produced only when Wavelength.IsSingleMode reports false;
                // for other wavelengths that slot keeps its empty holder.
                if (!Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(orderedLinkResults[0].Wavelength))
                {
                    PropagationDelay.Result1 = CreatePropagationDelayResult(orderedLinkResults[0]);
                }
            }

            if (orderedLinkResults.Length > 1)
            {
                Wavelength.Result2 = CreateLinkWavelengthResult(orderedLinkResults[1]);
                LinkLoss.Result2 = CreateLinkLossResult(orderedLinkResults[1]);
                LinkOrl.Result2 = CreateLinkOrlResult(orderedLinkResults[1]);
                if (!Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(orderedLinkResults[1].Wavelength))
                {
                    PropagationDelay.Result2 = CreatePropagationDelayResult(orderedLinkResults[1]);
                }
            }

            if (orderedLinkResults.Length > 2)
            {
                Wavelength.Result3 = CreateLinkWavelengthResult(orderedLinkResults[2]);
                LinkLoss.Result3 = CreateLinkLossResult(orderedLinkResults[2]);
                LinkOrl.Result3 = CreateLinkOrlResult(orderedLinkResults[2]);
                if (!Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(orderedLinkResults[2].Wavelength))
                {
                    PropagationDelay.Result3 = CreatePropagationDelayResult(orderedLinkResults[2]);
                }
            }

            if (orderedLinkResults.Length > 3)
            {
                Wavelength.Result4 = CreateLinkWavelengthResult(orderedLinkResults[3]);
                LinkLoss.Result4 = CreateLinkLossResult(orderedLinkResults[3]);
                LinkOrl.Result4 = CreateLinkOrlResult(orderedLinkResults[3]);
                if (!Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(orderedLinkResults[3].Wavelength))
                {
                    PropagationDelay.Result4 = CreatePropagationDelayResult(orderedLinkResults[3]);
                }
            }
        }

        /// <summary>
        /// Mirrors CreateOlmResults for the first bidirectional measure, with the same
        /// ascending-wavelength mapping to at most four slots but no propagation delay.
        /// </summary>
        private void CreateBidirOlmResults()
        {
            if (!olmData.HasBidirResult)
                return;

            // As on the OLM path, Result1 is filled only when at least one result exists.
            var bidirectionalResults = olmData.OlmBidirectionalMeasures[0].BidirectionalResults.OrderBy(linkResult => linkResult.Wavelength).ToArray();
          
            if (bidirectionalResults.Length > 0)
            {
                Wavelength.Result1 = CreateLinkWavelengthResult(bidirectionalResults[0]);
                LinkLoss.Result1 = CreateLinkLossResult(bidirectionalResults[0]);
                LinkOrl.Result1 = CreateLinkOrlResult(bidirectionalResults[0]);
            }

            if (bidirectionalResults.Length > 1)
            {
                Wavelength.Result2 = CreateLinkWavelengthResult(bidirectionalResults[1]);
                LinkLoss.Result2 = CreateLinkLossResult(bidirectionalResults[1]);
                LinkOrl.Result2 = CreateLinkOrlResult(bidirectionalResults[1]);
            }

            if (bidirectionalResults.Length > 2)
            {
                Wavelength.Result3 = CreateLinkWavelengthResult(bidirectionalResults[2]);
                LinkLoss.Result3 = CreateLinkLossResult(bidirectionalResults[2]);
                LinkOrl.Result3 = CreateLinkOrlResult(bidirectionalResults[2]);
            }

            if (bidirectionalResults.Length > 3)
            {
                Wavelength.Result4 = CreateLinkWavelengthResult(bidirectionalResults[3]);
                LinkLoss.Result4 = CreateLinkLossResult(bidirectionalResults[3]);
                LinkOrl.Result4 = CreateLinkOrlResult(bidirectionalResults[3]);
            }
        }

        /// <summary>
        /// Create the opm result (loss)
        /// </summary>
        private void CreateOpmResults()
        {
            // Zero power meter measures leave OpmLoss empty; only the first two are shown, as
            // Result1 and Result2.
            if (olmData.PMMeasures.Count == 0)
                return;

            OpmLoss.Result1 = CreateOpmLossResult(olmData.PMMeasures[0]);

            if (olmData.PMMeasures.Count > 1)
            {
                OpmLoss.Result2 = CreateOpmLossResult(olmData.PMMeasures[1]);
            }
        }

        private ResultData CreateOpmLossResult(PMMeasure pmMeasure)
        {
            return new ResultData()
            {
                State = GetPMMeasureState(pmMeasure),
                Value = GetPMMeasureValue(pmMeasure)
            };
        }

        /// <summary>
        /// Reads the channel name and trace type from OlmMeasures[0], so it is only valid on the
        /// OLM path; a CWDL trace is shown as a frequency in GHz, and any other trace as a
        /// wavelength in nm with the frequency passed as 0.
        /// </summary>
        private ResultData CreateLinkWavelengthResult(LinkResult orderedLinkResult)
        {
            // The wavelength itself is not validated, so its state is always Unknown.
            return new ResultData()
            {
                State = MeasureState.Unknown,
                Value = OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty,
                                                                          olmData.OlmMeasures[0].ChannelName,
                                                                          (double)(olmData.OlmMeasures[0].OtdrTraceType == OtdrTraceType.CWDL ? orderedLinkResult.Frequency : (Frequency)0d),
                                                                          orderedLinkResult.Wavelength,
                                                                          olmData.OlmMeasures[0].OtdrTraceType == OtdrTraceType.CWDL ? OtdrFormatter.WavelengthFormat.GHz : OtdrFormatter.WavelengthFormat.nm,
                                                                          FiberCode.Unknown, true)
            };
        }

        private ResultData CreateLinkLossResult(LinkResult orderedLinkResult)
        {
            // Thresholds are picked per wavelength, so each slot is judged against the limits for
            // its own wavelength.
            var validatorPerWavelength = thresholdsValidator.GetValidator(orderedLinkResult.Wavelength);

            return new ResultData()
            {
                State = validatorPerWavelength.ValidateLinkLoss(olmData.FirstMeasure, orderedLinkResult.Wavelength),
                Value = CreateLinkLossValue(orderedLinkResult)
            };
        }

        /// <summary>
        /// Bidirectional results have no channel or trace type to consult, so only the wavelength
        /// is formatted.
        /// </summary>
        private ResultData CreateLinkWavelengthResult(BidirectionalResult bidirectionalResult)
        {
            return new ResultData()
            {
                State = MeasureState.Unknown,
                Value = OtdrFormatter.CurrentFormatter.FormatWavelength(bidirectionalResult.Wavelength, true)
            };
        }   

        private ResultData CreateLinkLossResult(BidirectionalResult bidirectionalResult)
        {
            var validatorPerWavelength = thresholdsValidator.GetValidator(bidirectionalResult.Wavelength);

            return new ResultData()
            {
                State = validatorPerWavelength.ValidateLinkLoss(olmData.FirstMeasure, bidirectionalResult.Wavelength),
                Value = CreateLinkLossValue(bidirectionalResult)
            };
        }

        private ResultData CreateLinkOrlResult(LinkResult orderedLinkResult)
        {
            var validatorPerWavelength = thresholdsValidator.GetValidator(orderedLinkResult.Wavelength);

            return new ResultData()
            {
                State = validatorPerWavelength.ValidateLinkOrl(orderedLinkResult.Orl),
                Value = OtdrFormatter.CurrentFormatter.FormatOrl(orderedLinkResult.Orl, true)
            };
        }

        private ResultData CreateLinkOrlResult(BidirectionalResult bidirectionalResult)
        {
            var validatorPerWavelength = thresholdsValidator.GetValidator(bidirectionalResult.Wavelength);

            return new ResultData()
            {
                State = validatorPerWavelength.ValidateLinkOrl(bidirectionalResult.Orl),
                Value = OtdrFormatter.CurrentFormatter.FormatOrl(bidirectionalResult.Orl, true)
            };
        }

        /// <summary>
        /// The unit chosen by the formatter is returned through the out parameter but not used;
        /// only the formatted text is kept.
        /// </summary>
        private ResultData CreatePropagationDelayResult(LinkResult orderedLinkResult)
        {
            Unit unit;
            return new ResultData()
            {
                State = MeasureState.Unknown,
                Value = OtdrFormatter.CurrentFormatter.FormatPropagationDelay(orderedLinkResult.PropagationDelay, true, out unit)
            };
        }

        private string CreateLinkLossValue(LinkResult orderedLinkResult)
        {
            // An underestimated loss is passed to the formatter as Uncertain, so the text can mark
            // it; otherwise no status is given.
            return OtdrFormatter.CurrentFormatter.FormatLoss(orderedLinkResult.Loss, orderedLinkResult.UnderEstimatedLoss ? EventStatus.Uncertain : EventStatus.None, true);
        }

        private string CreateLinkLossValue(BidirectionalResult orderedLinkResult)
        {
            // Same rule for the bidirectional path, but uncertainty comes from LossAccuracy
            // instead of an underestimation flag.
            return OtdrFormatter.CurrentFormatter.FormatLoss(orderedLinkResult.Loss, orderedLinkResult.LossAccuracy == ValueAccuracy.Uncertain ?  EventStatus.Uncertain : EventStatus.None, true);
        }

        /// <summary>
        /// Only the first reading of the measure is judged, against thresholds built for its
        /// wavelength and detector type. TooLow from either check wins over Low, e.g. minimum
        /// TooLow with maximum Low gives TooLow. Any other pair of results leaves Unknown.
        /// </summary>
        private MeasureState GetPMMeasureState(PMMeasure pmMeasure)
        { 
            MeasureState state = MeasureState.Unknown;

            if (pmMeasure != null && pmMeasure.Measures.Count > 0)
            {
                var measureData = pmMeasure.Measures[0];
                var validator = new Kernos.Threshold.PMThresholdsValidator(pmMeasure.Thresholds.Elements, measureData.Wavelength, pmMeasure.DetectorType);
                var stateMax = validator.ValidateMaximumPower(measureData.Power);
                var stateMin = validator.ValidateMinimumPower(measureData.Power);

                if (stateMin == MeasureState.TooLow || stateMax == MeasureState.TooLow)
                {
                    state = MeasureState.TooLow;
                }
                else if (stateMin == MeasureState.Low || stateMax == MeasureState.Low)
                {
                    state = MeasureState.Low;
                }
            }

            return state;
        }

        private string GetPMMeasureValue(PMMeasure pmMeasure)
        {
            // A null measure or one without readings shows an empty string, matching the Unknown
            // state from GetPMMeasureState.
            if (pmMeasure != null && pmMeasure.Measures.Count > 0)
            {
                var measureData = pmMeasure.Measures[0];
                return PMFormatter.CurrentFormatter.FormatPower(measureData.Power, pmMeasure.DetectorType, true);
            }

            return string.Empty;
        }
    }
}
