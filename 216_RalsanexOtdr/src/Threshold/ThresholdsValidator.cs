using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Threshold {

    /// <summary>
    /// Calculates the state of OTDR data according to some thresholds.
    /// </summary>
    public class ThresholdsValidator {
        /// <summary>
        /// Shared by all calls on this instance and overwritten by each span loss check.
        /// </summary>
        readonly ThresholdValues usedThresholdValues = new ThresholdValues();

        #region ThresholdValues class

        /// <summary>
        /// Holds the limits actually applied by the most recent validation, at displayed precision.
        /// </summary>
        public class ThresholdValues {
            double? maximumSpanLoss;
            public double? MaximumSpanLoss {
                get { return maximumSpanLoss; }
                set { maximumSpanLoss = value; }
            }
        }

        #endregion

        #region Private members

        private OtdrFormatter userOtdrFormatter;
        private BasicThresholdCollection otdrThresholdsList;
        private MacrobendThresholdCollection macrobendThresholdsList;
        private BasicThreshold otdrThreshold;
        private SinglePulseTrace trace;
        private BidirectionalTrace bidirTrace;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the ThresholdsValidator class.
        /// </summary>
        /// <param name="otdrThresholdsList">The thresholds list.</param>
        /// <param name="wavelength">The wavelength.</param>
        public ThresholdsValidator(BasicThresholdCollection otdrThresholdsList, MacrobendThresholdCollection macrobendThresholdsList, [Unit(Unit.m)] double wavelength) : this(otdrThresholdsList, macrobendThresholdsList, wavelength, FiberTypes.None) { }

        /// <summary>
        /// When the list is null or holds no entry for this wavelength and fiber type,
        /// otdrThreshold stays null and every validation returns None.
        /// </summary>
        public ThresholdsValidator(BasicThresholdCollection otdrThresholdsList, MacrobendThresholdCollection macrobendThresholdsList, [Unit(Unit.m)] double wavelength, FiberTypes fiberTypes) {
            this.otdrThresholdsList = otdrThresholdsList;
            this.macrobendThresholdsList = macrobendThresholdsList;

            if (this.otdrThresholdsList != null) {
                otdrThreshold = this.otdrThresholdsList.FindByWavelength(wavelength, fiberTypes);
            }
        }

        /// <summary>
        /// The fiber type used for the lookup comes from the trace's first physical fiber. Without
        /// a trace it is FiberTypes.None.
        /// </summary>
        public ThresholdsValidator(BasicThresholdCollection otdrThresholdsList, [Unit(Unit.m)] double wavelength, SinglePulseTrace trace) {
            this.otdrThresholdsList = otdrThresholdsList;
            this.trace = trace;

            if (this.otdrThresholdsList != null) {
                FiberTypes fiberTypes = FiberTypes.None;
                if (trace != null) {
                    fiberTypes = trace.FirstPhysicalFiberCharacteristics.FiberTypes;
                }
                otdrThreshold = this.otdrThresholdsList.FindByWavelength(wavelength, fiberTypes);
            }
        }

        /// <summary>
        /// Only the A-to-B trace supplies the fiber type. A missing TraceAB falls back to
        /// FiberTypes.None.
        /// </summary>
        public ThresholdsValidator(BasicThresholdCollection otdrThresholdsList, [Unit(Unit.m)] double wavelength, BidirectionalTrace trace) {
            this.otdrThresholdsList = otdrThresholdsList;
            bidirTrace = trace;

            if (this.otdrThresholdsList != null) {
                FiberTypes fiberTypes = FiberTypes.None;
                if (trace != null && trace.TraceAB != null) {
                    fiberTypes = trace.TraceAB.FirstPhysicalFiberCharacteristics.FiberTypes;
                }
                otdrThreshold = this.otdrThresholdsList.FindByWavelength(wavelength, fiberTypes);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the list of OTDR thresholds.
        /// </summary>
        public BasicThresholdCollection OtdrThresholdsList {
            get { return otdrThresholdsList; }
        }

        /// <summary>
        /// Gets the list of macrobend thresholds.
        /// </summary>
        public MacrobendThresholdCollection MacrobendThresholdsList {
            get { return macrobendThresholdsList; }
        }

        /// <summary>
        /// Gets the OTDR threshold associate to the wavelength.
        /// </summary>
        public BasicThreshold OtdrThreshold {
            get { return otdrThreshold; }
        }

        /// <summary>
        /// The OTDR format settings
        /// </summary>
        public OtdrFormatter OtdrFormatter {
            // Without a formatter of its own, the instance follows the current global formatter at
            // each access. The threshold values and the measured values must use the same
            // formatter to compare at the same precision.
            get {
                if (userOtdrFormatter == null) {
                    return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter;
                }
                return userOtdrFormatter;
            }

            set {
                userOtdrFormatter = value;
            }
        }

        /// <summary>
        /// Gets or sets the trace to validate.
        /// </summary>
        public SinglePulseTrace Trace {
            get { return trace; }
            set { trace = value; }
        }

        /// <summary>
        /// Gets or sets the bidirectional trace to validate.
        /// </summary>
        public BidirectionalTrace BidirectionalTrace {
            get { return bidirTrace; }
            set { bidirTrace = value; }
        }

        /// <summary>
        /// Gets the threshold values used by the last validation.
        /// </summary>
        public ThresholdValues UsedThresholdValues {
            get { return usedThresholdValues; }
        }

        public MeasureState ValidateConnectorLoss([Unit(Unit.dB)] double loss) {
            return ValidateConnectorLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false), string.Empty);
        }

        public MeasureState ValidateConnectorLoss([Unit(Unit.dB)] double loss, string thresholdName) {
            return ValidateConnectorLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false), thresholdName);
        }

        public MeasureState ValidateConnectorLoss([Unit(Unit.dB)] double loss, EventStatus eventStatus) {
            // Coupler ports are not rated by the connector limit; they have their own coupler
            // validators.
            if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            return ValidateConnectorLoss(OtdrFormatter.FormatLoss(loss, eventStatus, false), string.Empty);
        }

        public MeasureState ValidateConnectorLoss([Unit(Unit.dB)] double loss, EventStatus eventStatus, string thresholdName) {
            return ValidateConnectorLoss(loss, eventStatus, thresholdName, 0d);
        }

        public MeasureState ValidateConnectorLoss([Unit(Unit.dB)] double loss, EventStatus eventStatus, string thresholdName, double error) {
            if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            return ValidateConnectorLoss(OtdrFormatter.FormatLoss(loss, eventStatus, false), thresholdName, error, eventStatus);
        }

        public MeasureState ValidateConnectorLoss(string loss) {
            return ValidateConnectorLoss(loss, string.Empty);
        }

        public MeasureState ValidateConnectorLoss(string loss, string thresholdName) {
            return ValidateConnectorLoss(loss, thresholdName, 0d);
        }

        public MeasureState ValidateConnectorLoss(string loss, string thresholdName, double error) {
            return ValidateConnectorLoss(loss, thresholdName, error, EventStatus.None);
        }

        /// <summary>
        /// Validates the connector loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the connector loss.</returns>
        public MeasureState ValidateConnectorLoss(string loss, string thresholdName, double error, EventStatus eventStatus) {
            ThresholdValue lossThreshold;
            MeasureState state = MeasureState.None;

            // Empty text, no threshold for the wavelength, an inactive limit or a "---" value all
            // give None.
            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(lossThreshold = otdrThreshold.GetConnectorLoss(thresholdName, eventStatus))) {
                        ValueAccuracy lossAccuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out lossAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(lossThreshold.Fail), OtdrFormatter.Loss);

                            // Above the limit is Out unless the value is marked "<", since the
                            // real loss might then be within the limit. At or below the limit is
                            // Good unless the value is marked ">". A marked value that cannot be
                            // decided stays None.
                            if (result > value) {
                                if (lossAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;

                                    // error defines a marginal band around the limit, and 0
                                    // disables it. With a limit of 0.50 and an error of 0.10, 0.55
                                    // gives Out|Marginal and 0.45 gives Good|Marginal. A value
                                    // exactly at 0.60 or 0.40 is not marginal.
                                    if (error != 0d && result < value + error) {
                                        state |= MeasureState.Marginal;
                                    }
                                }
                            }
                            else {
                                if (lossAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;

                                    if (error != 0d && result > value - error) {
                                        state |= MeasureState.Marginal;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the fiber section attenuation according to the equipment thresholds.
        /// </summary>
        /// <param name="attenuation">The attenuation to validate.</param>
        /// <returns>The state associated to the attenuation.</returns>
        public MeasureState ValidateAttenuation(double attenuation) {
            return ValidateAttenuation(OtdrFormatter.FormatAttenuation(attenuation, false));
        }

        /// <summary>
        /// Validates the span attenuation according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="attenuation">The attenuation to validate.</param>
        /// <returns>The state associated to the attenuation.</returns>
        public MeasureState ValidateAttenuation(string attenuation) {
            ThresholdValue attenuationThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(attenuation)) {
                if (otdrThreshold != null) {
                    // Attenuation carries no accuracy mark, so any parsed value gives Good or Out.
                    if (IsApplicable(attenuationThreshold = otdrThreshold.GetFiberSectionAttenuation())) {
                        double result = ParseValue(attenuation, OtdrFormatter.Attenuation);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatAttenuation(attenuationThreshold.Fail), OtdrFormatter.Attenuation);

                            if (result > value) {
                                state = MeasureState.Out;
                            }
                            else {
                                state = MeasureState.Good;
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the span maximum length according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="length">The length to validate.</param>
        /// <returns>The state associated to the length.</returns>
        public MeasureState ValidateMaximumSpanLength([Unit(Unit.m)] double length) {
            return ValidateMaximumSpanLength(OtdrFormatter.FormatDistance(length, false));
        }

        /// <summary>
        /// Validates the span maximum length according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="length">The length to validate.</param>
        /// <returns>The state associated to the length.</returns>
        public MeasureState ValidateMaximumSpanLength(string length) {
            bool globalPassNotAllowed = false;
            return ValidateMaximumSpanLength(length, ref globalPassNotAllowed);
        }

        /// <summary>
        /// A length that cannot be parsed, under an active limit, blocks the overall pass through
        /// the ref flag. Lengths above the limit are Out.
        /// </summary>
        private MeasureState ValidateMaximumSpanLength(string length, ref bool globalPassNotAllowed) {
            ThresholdValue lengthThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(length)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(lengthThreshold = otdrThreshold.GetMaximumSpanLength())) {
                        double result = ParseValue(length, OtdrFormatter.Distance);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatDistance(lengthThreshold.Fail), OtdrFormatter.Distance);

                            if (result > value) {
                                state = MeasureState.Out;
                            }
                            else {
                                state = MeasureState.Good;
                            }
                        }
                        else {
                            globalPassNotAllowed = true;
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the span minimum length according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="length">The length to validate.</param>
        /// <returns>The state associated to the length.</returns>
        public MeasureState ValidateMinimumSpanLength([Unit(Unit.m)] double length) {
            return ValidateMinimumSpanLength(OtdrFormatter.FormatDistance(length, false));
        }

        /// <summary>
        /// Validates the span minimum length according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="length">The length to validate.</param>
        /// <returns>The state associated to the length.</returns>
        public MeasureState ValidateMinimumSpanLength(string length) {
            bool globalPassNotAllowed = false;
            return ValidateMinimumSpanLength(length, ref globalPassNotAllowed);
        }

        /// <summary>
        /// The minimum limit runs the other way: a length below it is Out, and equal or above is
        /// Good.
        /// </summary>
        private MeasureState ValidateMinimumSpanLength(string length, ref bool globalPassNotAllowed) {
            ThresholdValue lengthThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(length)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(lengthThreshold = otdrThreshold.GetMinimumSpanLength())) {
                        double result = ParseValue(length, OtdrFormatter.Distance);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatDistance(lengthThreshold.Fail), OtdrFormatter.Distance);

                            if (result < value) {
                                state = MeasureState.Out;
                            }
                            else {
                                state = MeasureState.Good;
                            }
                        }
                        else {
                            globalPassNotAllowed = true;
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the span loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="spanLoss">The span loss to validate.</param>
        /// <param name="underEstimated">True if loss accuracy is under estimated.</param>
        /// <returns>The state associated to the span loss.</returns>
        public MeasureState ValidateSpanLoss([Unit(Unit.m)] double spanLoss, bool underEstimated) {
            bool globalPassNotAllowed = false;
            return ValidateSpanLoss(OtdrFormatter.FormatLoss(spanLoss, underEstimated ? EventStatus.UnderEstimatedLoss : 0, false), ref globalPassNotAllowed);
        }

        /// <summary>
        /// The maximum limit is checked first. If it gives Out, the minimum limit is not checked,
        /// so UsedThresholdValues reflects only the maximum. A Good from either check makes the
        /// result Good.
        /// </summary>
        private MeasureState ValidateSpanLoss(string spanLoss, ref bool globalPassNotAllowed) {
            MeasureState state = MeasureState.None;

            MeasureState currentState = ValidateMaximumSpanLoss(spanLoss, ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            currentState = ValidateMinimumSpanLoss(spanLoss, ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            return state;
        }

        /// <summary>
        /// Validates the span minimum loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateMinimumSpanLoss([Unit(Unit.dB)] double loss) {
            return ValidateMinimumSpanLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false));
        }

        /// <summary>
        /// Validates the span minimum loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateMinimumSpanLoss([Unit(Unit.dB)] double loss, bool underEstimated) {
            return ValidateMinimumSpanLoss(OtdrFormatter.FormatLoss(loss, underEstimated ? EventStatus.UnderEstimatedLoss : 0, false));
        }

        /// <summary>
        /// Validates the span minimum loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateMinimumSpanLoss(string loss) {
            bool globalPassNotAllowed = false;
            return ValidateMinimumSpanLoss(loss, ref globalPassNotAllowed);
        }

        /// <summary>
        /// A loss below the minimum is Out regardless of accuracy. At or above the minimum is Good
        /// unless the value is marked "&lt;".
        /// </summary>
        private MeasureState ValidateMinimumSpanLoss(string loss, ref bool globalPassNotAllowed) {
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(otdrThreshold.MinimumSpanLoss)) {
                        ValueAccuracy accuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out accuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(otdrThreshold.MinimumSpanLoss.Fail), OtdrFormatter.Loss);

                            if (result < value) {
                                state = MeasureState.Out;
                            }
                            else {
                                if (accuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                        else {
                            globalPassNotAllowed = true;
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the span maximum loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateMaximumSpanLoss([Unit(Unit.dB)] double loss) {
            return ValidateMaximumSpanLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false));
        }

        /// <summary>
        /// Validates the span maximum loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateMaximumSpanLoss([Unit(Unit.dB)] double loss, bool underEstimated) {
            return ValidateMaximumSpanLoss(OtdrFormatter.FormatLoss(loss, underEstimated ? EventStatus.UnderEstimatedLoss : 0, false));
        }

        /// <summary>
        /// Validates the span maximum loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateMaximumSpanLoss(string loss) {
            bool globalPassNotAllowed = false;
            return ValidateMaximumSpanLoss(loss, ref globalPassNotAllowed);
        }

        private MeasureState ValidateMaximumSpanLoss(string loss, ref bool globalPassNotAllowed) {
            ThresholdValue lossThreshold;
            MeasureState state = MeasureState.None;

            // Cleared first, so after a call where the limit was not applied,
            // UsedThresholdValues.MaximumSpanLoss is null rather than a stale value.
            usedThresholdValues.MaximumSpanLoss = null;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(lossThreshold = otdrThreshold.GetMaximumSpanLoss())) {
                        ValueAccuracy accuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out accuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(lossThreshold.Fail), OtdrFormatter.Loss);
                            // Records the limit at displayed precision, only when both the value
                            // and the limit were read.
                            usedThresholdValues.MaximumSpanLoss = value;

                            if (result > value) {
                                if (accuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (accuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }

                            // An underestimated span loss blocks a global pass even when it came
                            // out Out or None here.
                            if (accuracy == ValueAccuracy.UnderEstimated) {
                                globalPassNotAllowed = true;
                            }
                        }
                        else {
                            globalPassNotAllowed = true;
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the cumulated loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="cumulatedLoss">The cumulated loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateCumulatedLoss(string cumulatedLoss) {
            bool globalPassNotAllowed = false;
            return ValidateCumulatedLoss(cumulatedLoss, ref globalPassNotAllowed);
        }

        /// <summary>
        /// Same rules as ValidateMaximumSpanLoss, without recording the limit used.
        /// </summary>
        private MeasureState ValidateCumulatedLoss(string cumulatedLoss, ref bool globalPassNotAllowed) {
            ThresholdValue cumulatedLossThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(cumulatedLoss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(cumulatedLossThreshold = otdrThreshold.GetCumulatedLoss())) {
                        ValueAccuracy accuracy;
                        double result = ParseAccuracyValue(cumulatedLoss, OtdrFormatter.Loss, out accuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(cumulatedLossThreshold.Fail), OtdrFormatter.Loss);

                            if (result > value) {
                                if (accuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (accuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }

                            if (accuracy == ValueAccuracy.UnderEstimated) {
                                globalPassNotAllowed = true;
                            }
                        }
                        else {
                            globalPassNotAllowed = true;
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the average splice loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="averageSpliceLoss">The average splice loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateAverageSpliceLoss(string averageSpliceLoss) {
            bool globalPassNotAllowed = false;
            return ValidateAverageSpliceLoss(averageSpliceLoss, ref globalPassNotAllowed);
        }

        private MeasureState ValidateAverageSpliceLoss(string averageSpliceLoss, ref bool globalPassNotAllowed) {
            ThresholdValue averageSpliceLossThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(averageSpliceLoss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(averageSpliceLossThreshold = otdrThreshold.GetAverageSpliceLoss())) {
                        ValueAccuracy accuracy;
                        double result = ParseAccuracyValue(averageSpliceLoss, OtdrFormatter.Loss, out accuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(averageSpliceLossThreshold.Fail), OtdrFormatter.Loss);

                            if (result > value) {
                                if (accuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (accuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }

                            if (accuracy == ValueAccuracy.UnderEstimated) {
                                globalPassNotAllowed = true;
                            }
                        }
                        else {
                            globalPassNotAllowed = true;
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <param name="underEstimated">True if loss accuracy is under estimated.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance([Unit(Unit.dB)] double reflectance, bool underEstimated) {
            return ValidateReflectance(OtdrFormatter.FormatReflectance(reflectance, underEstimated, false), string.Empty);
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <param name="underEstimated">True if loss accuracy is under estimated.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance([Unit(Unit.dB)] double reflectance, bool underEstimated, string thresholdName) {
            return ValidateReflectance(OtdrFormatter.FormatReflectance(reflectance, underEstimated, false), thresholdName);
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance([Unit(Unit.dB)] double reflectance, EventStatus eventStatus) {
            if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            return ValidateReflectance(OtdrFormatter.FormatReflectance(reflectance, eventStatus, false), string.Empty);
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance([Unit(Unit.dB)] double reflectance, EventStatus eventStatus, string thresholdName) {
            if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            return ValidateReflectance(OtdrFormatter.FormatReflectance(reflectance, eventStatus, false), thresholdName, eventStatus);
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance(string reflectance) {
            return ValidateReflectance(reflectance, string.Empty);
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance(string reflectance, string thresholdName) {
            return ValidateReflectance(reflectance, thresholdName, EventStatus.None);
        }

        /// <summary>
        /// Validates the reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance(string reflectance, string thresholdName, EventStatus eventStatus) {
            ThresholdValue reflectanceThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(reflectance)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(reflectanceThreshold = otdrThreshold.GetReflectance(thresholdName, eventStatus))) {
                        ValueAccuracy reflectanceAccuracy;
                        double result = ParseAccuracyValue(reflectance, OtdrFormatter.Reflectance, out reflectanceAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatReflectance(reflectanceThreshold.Fail, false), OtdrFormatter.Reflectance);

                            if (result > value) {
                                if (reflectanceAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (reflectanceAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <param name="underEstimated">True if loss accuracy is under estimated.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateSplitterReflectance([Unit(Unit.dB)] double reflectance, bool underEstimated) {
            return ValidateSplitterReflectance(OtdrFormatter.FormatReflectance(reflectance, underEstimated, false), string.Empty);
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateSplitterReflectance([Unit(Unit.dB)] double reflectance, EventStatus eventStatus) {
            return ValidateSplitterReflectance(OtdrFormatter.FormatReflectance(reflectance, eventStatus, false), string.Empty);
        }

        /// <summary>
        /// Validates the reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateSplitterReflectance(string reflectance, string name) {
            ThresholdValue threshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(reflectance)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(threshold = otdrThreshold.GetSplitterReflectance(name))) {
                        ValueAccuracy accuracy;
                        double result = ParseAccuracyValue(reflectance, OtdrFormatter.Reflectance, out accuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatReflectance(threshold.Fail, false), OtdrFormatter.Reflectance);

                            if (result > value) {
                                if (accuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (accuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the unbalanced splitter reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <param name="underEstimated">True if loss accuracy is under estimated.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateUnbalancedSplitterReflectance([Unit(Unit.dB)] double reflectance, bool underEstimated) {
            return ValidateUnbalancedSplitterReflectance(OtdrFormatter.FormatReflectance(reflectance, underEstimated, false), string.Empty);
        }

        /// <summary>
        /// Validates the unbalanced splitter reflectance according to the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateUnbalancedSplitterReflectance(string reflectance, string name) {
            ThresholdValue threshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(reflectance)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(threshold = otdrThreshold.GetUnbalancedSplitterReflectance(name))) {
                        ValueAccuracy accuracy;
                        double result = ParseAccuracyValue(reflectance, OtdrFormatter.Reflectance, out accuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatReflectance(threshold.Fail, false), OtdrFormatter.Reflectance);

                            if (result > value) {
                                if (accuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (accuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the span minimum ORL according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="orl">The minimum ORL to validate.</param>
        /// <returns>The state associated to the minimum ORL.</returns>
        public MeasureState ValidateSpanOrl([Unit(Unit.dB)] double orl) {
            return ValidateSpanOrl(OtdrFormatter.FormatOrl(orl, false));
        }

        /// <summary>
        /// Validates the span minimum ORL according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="orl">The minimum ORL to validate.</param>
        /// <returns>The state associated to the minimum ORL.</returns>
        public MeasureState ValidateSpanOrl(string orl) {
            bool globalPassNotAllowed = false;
            return ValidateSpanOrl(orl, ref globalPassNotAllowed);
        }

        /// <summary>
        /// Validates the span minimum ORL according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="orl">The minimum ORL to validate.</param>
        /// <returns>The state associated to the minimum ORL.</returns>
        public MeasureState ValidateSpanOrl(string orl, ref bool globalPassNotAllowed) {
            ThresholdValue litThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(orl)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(litThreshold = otdrThreshold.GetSpanOrl())) {
                        // Goes through the Orl type rather than ParseValue, so the accuracy comes
                        // from Orl.Parse.
                        IFormatProvider formatProvider = OtdrFormatter.Orl;
                        Orl result = Orl.Parse(orl, formatProvider);
                        if (!double.IsNaN((double)result)) {
                            string value = new Orl(litThreshold.Fail).ToString(null, formatProvider);
                            Orl s = Orl.Parse(value, formatProvider);

                            // Below the limit but marked "<", the real ORL may be higher, so the
                            // result is left None and a global pass is blocked instead of
                            // reporting Out.
                            if (result.Value < s.Value) {
                                if (result.Accuracy == ValueAccuracy.OverEstimated) {
                                    globalPassNotAllowed = true;
                                }
                                else {
                                    state = MeasureState.Out;
                                }
                            }
                            else if (result.Accuracy == ValueAccuracy.Normal || result.Accuracy == ValueAccuracy.OverEstimated) {
                                state = MeasureState.Good;
                            }
                            else {
                                globalPassNotAllowed = true;
                            }
                        }
                        else {
                            globalPassNotAllowed = true;
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the splice loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splice loss.</returns>
        public MeasureState ValidateSpliceLoss([Unit(Unit.dB)] double loss) {
            return ValidateSpliceLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false), string.Empty);
        }

        /// <summary>
        /// Validates the splice loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splice loss.</returns>
        public MeasureState ValidateSpliceLoss([Unit(Unit.dB)] double loss, string thresholdName) {
            return ValidateSpliceLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false), thresholdName);
        }

        /// <summary>
        /// Validates the splice loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splice loss.</returns>
        public MeasureState ValidateSpliceLoss([Unit(Unit.dB)] double loss, EventStatus eventStatus) {
            if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            return ValidateSpliceLoss(OtdrFormatter.FormatLoss(loss, eventStatus, false), string.Empty);
        }

        /// <summary>
        /// Validates the splice loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splice loss.</returns>
        public MeasureState ValidateSpliceLoss([Unit(Unit.dB)] double loss, EventStatus eventStatus, string thresholdName) {
            return ValidateSpliceLoss(loss, eventStatus, thresholdName, 0d);
        }

        /// <summary>
        /// Validates the splice loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splice loss.</returns>
        public MeasureState ValidateSpliceLoss([Unit(Unit.dB)] double loss, EventStatus eventStatus, string thresholdName, double error) {
            if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            return ValidateSpliceLoss(OtdrFormatter.FormatLoss(loss, eventStatus, false), thresholdName, error);
        }

        /// <summary>
        /// Validates the splice loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splice loss.</returns>
        public MeasureState ValidateSpliceLoss(string loss) {
            return ValidateSpliceLoss(loss, string.Empty);
        }

        /// <summary>
        /// Validates the splice loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splice loss.</returns>
        public MeasureState ValidateSpliceLoss(string loss, string thresholdName) {
            return ValidateSpliceLoss(loss, thresholdName, 0d);
        }

        /// <summary>
        /// Validates the splice loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splice loss.</returns>
        public MeasureState ValidateSpliceLoss(string loss, string thresholdName, double error) {
            ThresholdValue avgSpliceLossThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(avgSpliceLossThreshold = otdrThreshold.GetSpliceLoss(thresholdName))) {
                        ValueAccuracy avgSpliceLossAccuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out avgSpliceLossAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(avgSpliceLossThreshold.Fail), OtdrFormatter.Loss);

                            // Same marginal-band rule as ValidateConnectorLoss, applied to the
                            // splice limit.
                            if (result > value) {
                                if (avgSpliceLossAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;

                                    if (error != 0d && result < value + error) {
                                        state |= MeasureState.Marginal;
                                    }
                                }
                            }
                            else {
                                if (avgSpliceLossAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;

                                    if (error != 0d && result > value - error) {
                                        state |= MeasureState.Marginal;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the splitter loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter loss.</returns>
        public MeasureState ValidateSplitterLoss([Unit(Unit.dB)] double loss, int splitterRatio) {
            return ValidateSplitterLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false), splitterRatio, false, string.Empty);
        }

        /// <summary>
        /// Validates the splitter loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter loss.</returns>
        public MeasureState ValidateSplitterLoss([Unit(Unit.dB)] double loss, int splitterRatio, bool twoByNSplitter) {
            return ValidateSplitterLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false), splitterRatio, twoByNSplitter, string.Empty);
        }

        /// <summary>
        /// Validates the splitter loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter loss.</returns>
        public MeasureState ValidateSplitterLoss([Unit(Unit.dB)] double loss, int splitterRatio, EventStatus eventStatus) {
            return ValidateSplitterLoss(OtdrFormatter.FormatLoss(loss, eventStatus, false), splitterRatio, false, string.Empty);
        }

        /// <summary>
        /// Validates the splitter loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter loss.</returns>
        public MeasureState ValidateSplitterLoss(string loss, int splitterRatio) {
            return ValidateSplitterLoss(loss, splitterRatio, false, string.Empty);
        }

        /// <summary>
        /// Validates the splitter loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter loss.</returns>
        public MeasureState ValidateSplitterLoss(string loss, int splitterRatio, bool twoByNSplitter, string name) {
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    // A missing splitter threshold for this ratio, 2xN flag and name leaves the
                    // loss None.
                    SplitterThreshold splitterThreshold = otdrThreshold.GetSplitter(splitterRatio, twoByNSplitter, name);

                    if (splitterThreshold != null && IsApplicable(splitterThreshold.Loss)) {
                        ValueAccuracy splitterLossAccuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out splitterLossAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(splitterThreshold.Loss.Fail), OtdrFormatter.Loss);

                            if (result > value) {
                                if (splitterLossAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (splitterLossAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the tap loss of an unbalanced splitter according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter tap loss.</returns>
        public MeasureState ValidateUnbalancedSplitterTapLoss(string loss, float ratio, int splitterRatio, string name) {
            return ValidateUnbalancedSplitterTapLoss(loss, ratio, splitterRatio, string.Empty, name);
        }

        /// <summary>
        /// Validates the tap loss of an unbalanced splitter according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter tap loss.</returns>
        public MeasureState ValidateUnbalancedSplitterTapLoss(string loss, float ratio, int splitterRatio, string tag, string name) {
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    // Tap and thru losses share one unbalanced splitter threshold, selected by
                    // ratio, split ratio, tag and name.
                    UnbalancedSplitterThreshold splitterThreshold = otdrThreshold.GetUnbalancedSplitter(ratio, splitterRatio, tag, name);

                    if (splitterThreshold != null && IsApplicable(splitterThreshold.TapLoss)) {
                        ValueAccuracy splitterTapLossAccuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out splitterTapLossAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(splitterThreshold.TapLoss.Fail), OtdrFormatter.Loss);

                            if (result > value) {
                                if (splitterTapLossAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (splitterTapLossAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the thru loss of an unbalanced splitter according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter thru loss.</returns>
        public MeasureState ValidateUnbalancedSplitterThruLoss(string loss, float ratio, int splitterRatio, string name) {
            return ValidateUnbalancedSplitterThruLoss(loss, ratio, splitterRatio, string.Empty, name);
        }

        /// <summary>
        /// Validates the thru loss of an unbalanced splitter according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the splitter thru loss.</returns>
        public MeasureState ValidateUnbalancedSplitterThruLoss(string loss, float ratio, int splitterRatio, string tag, string name) {
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    UnbalancedSplitterThreshold splitterThreshold = otdrThreshold.GetUnbalancedSplitter(ratio, splitterRatio, tag, name);

                    if (splitterThreshold != null && IsApplicable(splitterThreshold.ThruLoss)) {
                        ValueAccuracy splitterThruLossAccuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out splitterThruLossAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(splitterThreshold.ThruLoss.Fail), OtdrFormatter.Loss);

                            if (result > value) {
                                if (splitterThruLossAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (splitterThruLossAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the switch loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the switch loss.</returns>
        public MeasureState ValidateSwitchLoss([Unit(Unit.dB)] double loss) {
            return ValidateSwitchLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false));
        }

        /// <summary>
        /// Validates the switch loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the switch loss.</returns>
        public MeasureState ValidateSwitchLoss([Unit(Unit.dB)] double loss, EventStatus eventStatus) {
            return ValidateSwitchLoss(OtdrFormatter.FormatLoss(loss, eventStatus, false));
        }

        /// <summary>
        /// Validates the switch loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the switch loss.</returns>
        public MeasureState ValidateSwitchLoss(string loss) {
            ThresholdValue switchLossThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(switchLossThreshold = otdrThreshold.GetSwitchLoss())) {
                        ValueAccuracy switchLossAccuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out switchLossAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(switchLossThreshold.Fail), OtdrFormatter.Loss);

                            if (result > value) {
                                if (switchLossAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (switchLossAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the TAM loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the TAM loss.</returns>
        public MeasureState ValidateTamLoss([Unit(Unit.dB)] double loss) {
            return ValidateTamLoss(OtdrFormatter.FormatLoss(loss, EventStatus.None, false));
        }

        /// <summary>
        /// Validates the TAM loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the TAM loss.</returns>
        public MeasureState ValidateTamLoss([Unit(Unit.dB)] double loss, EventStatus eventStatus) {
            return ValidateTamLoss(OtdrFormatter.FormatLoss(loss, eventStatus, false));
        }

        /// <summary>
        /// Validates the TAM loss according to the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the TAM loss.</returns>
        public MeasureState ValidateTamLoss(string loss) {
            ThresholdValue tamLossThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(tamLossThreshold = otdrThreshold.GetTamLoss())) {
                        ValueAccuracy tamLossAccuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out tamLossAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(tamLossThreshold.Fail), OtdrFormatter.Loss);

                            if (result > value) {
                                if (tamLossAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (tamLossAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the SinglePulseTrace according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="traceToValidate">The SinglePulseTrace to validate</param> 
        /// <returns>The state associated to the SinglePulseTrace.</returns>
        public MeasureState Validate(SinglePulseTrace traceToValidate) {
            if (traceToValidate == null)
                return MeasureState.None;

            // Checks run in a fixed order: span length, span loss, span ORL, span average loss,
            // then events. The first Out returns at once and later checks do not run. Any Good
            // makes the result Good unless a step raised globalPassNotAllowed, in which case it
            // becomes None.
            MeasureState state = MeasureState.None;
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;

            // Check the span length
            MeasureState currentState = ValidateSpanLength(OtdrFormatter.FormatDistance(traceToValidate.SpansLength, false), ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            // Check the span loss
            currentState = ValidateSpanLoss(OtdrFormatter.FormatLoss(traceToValidate.SpansLoss, traceToValidate.UnderEstimatedSpansLoss ? EventStatus.UnderEstimatedLoss : 0, false), ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            // Check the span ORL
            currentState = ValidateSpanOrl(OtdrFormatter.FormatOrl(traceToValidate.SpansOrl, false), ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            // Check the span average loss
            currentState = ValidateSpanAverageLoss(OtdrFormatter.FormatAverageLoss(traceToValidate.SpansAttenuation, false), ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            // Check the events
            currentState = ValidateEvents(traceToValidate, passNotAllowed, ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            // An undetermined value anywhere, such as an underestimated span loss or an unparsable
            // length, turns an otherwise passing trace into None rather than Good.
            if (state == MeasureState.Good & globalPassNotAllowed) {
                state = MeasureState.None;
            }

            return state;
        }

        /// <summary>
        /// Precedence is: any Out, then any undetermined reading that has usable limits, then any
        /// Good. Otherwise the incoming OTDR state is kept. Only the first measure of each reading
        /// is looked at, so every reading needs at least one measure.
        /// </summary>
        public static MeasureState ValidateOpmResultStatus(PMMeasureCollection pmMeasures, MeasureState state) {
            if (pmMeasures.Any(pm => pm.Measures[0].MeasureState == MeasureState.Out)) {
                return MeasureState.Out;
            }

            if (pmMeasures.Any(pm => pm.Measures[0].MeasureState == MeasureState.None && HasValidThresholds(pm))) {
                return MeasureState.None;
            }

            if (pmMeasures.Any(pm => pm.Measures[0].MeasureState == MeasureState.Good)) {
                return MeasureState.Good;
            }

            return state;
        }

        /// <summary>
        /// A wavelength of 0 is treated as unknown and means no usable limits. Limits count when
        /// either the maximum or the minimum power limit is in force.
        /// </summary>
        public static bool HasValidThresholds(PMMeasure pm) {
            double wavelength = pm.Measures.FirstOrDefault().Wavelength;
            if (wavelength != 0) {
                BasicPMThreshold threshold = pm.Thresholds.Elements.FindByWavelength(wavelength);
                if (threshold != null) {
                    return IsApplicable(threshold.MaximumPower) || IsApplicable(threshold.MinimumPower);
                }
            }
            return false;
        }

        /// <summary>
        /// Validates the BidirectionalTrace according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="traceToValidate">The BidirectionalTrace to validate</param> 
        /// <returns>The state associated to the BidirectionalTrace.</returns>
        public MeasureState Validate(BidirectionalTrace traceToValidate) {
            // Goes straight over the event table with a null single trace, so IsBetweenSpans uses
            // the bidirectional trace's span flags. No span-level checks are made here.
            if (traceToValidate == null)
                return MeasureState.None;

            MeasureState state = MeasureState.None;
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;

            // Check the events
            foreach (Event e in traceToValidate.EventTable) {
                PhysicalEvent physicalEvent = e as PhysicalEvent;
                if (physicalEvent != null) {
                    PhysicalEventState currentState = ValidatePhysicalEvent(null, traceToValidate, physicalEvent, passNotAllowed, ref globalPassNotAllowed);
                    if (currentState.State == MeasureState.Out) {
                        return MeasureState.Out;
                    }
                    else if (currentState.State == MeasureState.Good) {
                        state = MeasureState.Good;
                    }
                }
                else {
                    FiberSection fiberSection = e as FiberSection;
                    if (fiberSection != null) {
                        FiberSectionState currentState = ValidateFiberSection(null, traceToValidate, fiberSection, passNotAllowed, ref globalPassNotAllowed);
                        if (currentState.State == MeasureState.Out) {
                            return MeasureState.Out;
                        }
                        else if (currentState.State == MeasureState.Good) {
                            state = MeasureState.Good;
                        }
                    }
                }
            }

            if (state == MeasureState.Good & globalPassNotAllowed) {
                state = MeasureState.None;
            }

            return state;
        }

        /// <summary>
        /// True when any OTDR limit is in force. A trace that comes out None despite such a limit
        /// counts as undetermined rather than as having no criteria.
        /// </summary>
        static bool HasOtdrThresholdApplicable(BasicThreshold threshold) {
            if (threshold.SpliceLoss != null && threshold.SpliceLoss.Applicable) {
                return true;
            }

            if (threshold.ConnectorLoss != null && threshold.ConnectorLoss.Applicable) {
                return true;
            }

            if (threshold.SplitterTypes != null) {
                foreach (SplitterThreshold splitterTypeValues in threshold.SplitterTypes) {
                    if (splitterTypeValues.Loss != null && splitterTypeValues.Loss.Applicable) {
                        return true;
                    }
                }
            }

            if (threshold.Reflectance != null && threshold.Reflectance.Applicable) {
                return true;
            }

            if (threshold.FiberSectionAttenuation != null && threshold.FiberSectionAttenuation.Applicable) {
                return true;
            }

            if (threshold.SpanLoss != null && threshold.SpanLoss.Applicable) {
                return true;
            }

            if (threshold.SpanLength != null && threshold.SpanLength.Applicable) {
                return true;
            }

            if (threshold.SpanOrl != null && threshold.SpanOrl.Applicable) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validates the otdrdata according to the usage of the Thresholds contains in OtdrData.
        /// </summary>
        /// <param name="otdrData">The data</param> 
        public static MeasureState Validate(OtdrData otdrData) {
            // Each trace is validated against only its own stored thresholds, through a
            // one-element collection and a new validator. Traces without thresholds are skipped.
            // The first Out across all traces returns Out at once.
            if (otdrData == null)
                return MeasureState.None;

            MeasureState state = MeasureState.None;
            MeasureState reportState = MeasureState.None;
            bool resultApplied = false;

            foreach (SinglePulseTrace currentTrace in otdrData.SinglePulseTraces) {
                if (currentTrace.Thresholds != null) {
                    BasicThresholdCollection thresholdCollection = new BasicThresholdCollection();
                    thresholdCollection.Add(currentTrace.Thresholds);

                    ThresholdsValidator thresholdValidat = new ThresholdsValidator(thresholdCollection, currentTrace.Wavelength, currentTrace);
                    reportState = thresholdValidat.Validate(currentTrace);
                    if (reportState == MeasureState.Out) {
                        return MeasureState.Out;
                    }
                    else {
                        // A trace with active limits that still came out None blocks a final Good.
                        // A None from a trace with no active limits is ignored.
                        if (reportState == MeasureState.None && HasOtdrThresholdApplicable(currentTrace.Thresholds)) {
                            resultApplied = true;
                        }
                        else if (reportState == MeasureState.Good) {
                            state = MeasureState.Good;
                        }
                    }
                }
            }

            foreach (BidirectionalTrace currentTrace in otdrData.BidirectionalTraces) {
                if (currentTrace.Thresholds != null) {
                    BasicThresholdCollection thresholdCollection = new BasicThresholdCollection();
                    thresholdCollection.Add(currentTrace.Thresholds);

                    ThresholdsValidator thresholdValidat = new ThresholdsValidator(thresholdCollection, currentTrace.Wavelength, currentTrace);
                    reportState = thresholdValidat.Validate(currentTrace);
                    if (reportState == MeasureState.Out) {
                        return MeasureState.Out;
                    }
                    else {
                        if (reportState == MeasureState.None && HasOtdrThresholdApplicable(currentTrace.Thresholds)) {
                            resultApplied = true;
                        }
                        else if (reportState == MeasureState.Good) {
                            state = MeasureState.Good;
                        }
                    }
                }
            }

            // Power meter results are folded in after the OTDR traces, and they can raise the
            // result to Out, None or Good.
            state = ValidateOpmResultStatus(otdrData.PMMeasures, state);

            // Applied after the power meter step, so an undetermined OTDR trace still demotes a
            // Good that came from the power meter.
            if (state == MeasureState.Good & resultApplied) {
                state = MeasureState.None;
            }

            return state;
        }

        /// <summary>
        /// Validates the SinglePulseTrace events according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <returns>The state associated to the events.</returns>
        public MeasureState ValidateEvents(SinglePulseTrace traceToValidate) {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            return ValidateEvents(traceToValidate, passNotAllowed, ref globalPassNotAllowed);
        }

        /// <summary>
        /// Physical events are checked first, then fiber sections. An Out in either returns at
        /// once.
        /// </summary>
        internal MeasureState ValidateEvents(SinglePulseTrace traceToValidate, bool passNotAllowed, ref bool globalPassNotAllowed) {
            if (traceToValidate == null)
                return MeasureState.None;

            MeasureState state = MeasureState.None;

            // Check the physical events
            MeasureState currentState = ValidatePhysicalEvents(traceToValidate, passNotAllowed, ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            // Check the fiber sections
            currentState = ValidateFiberSections(traceToValidate, passNotAllowed, ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            if (state == MeasureState.Good & globalPassNotAllowed) {
                state = MeasureState.None;
            }

            return state;
        }

        /// <summary>
        /// Validates the SinglePulseTrace physical events according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <returns>The state associated to the physical events.</returns>
        public MeasureState ValidatePhysicalEvents(SinglePulseTrace traceToValidate) {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            return ValidatePhysicalEvents(traceToValidate, passNotAllowed, ref globalPassNotAllowed);
        }

        /// <summary>
        /// Each event gets a fresh value passNotAllowed, so one event's block does not demote
        /// another event. Only globalPassNotAllowed accumulates.
        /// </summary>
        internal MeasureState ValidatePhysicalEvents(SinglePulseTrace traceToValidate, bool passNotAllowed, ref bool globalPassNotAllowed) {
            if (traceToValidate == null)
                return MeasureState.None;

            MeasureState state = MeasureState.None;

            foreach (Event e in traceToValidate.EventTable) {
                PhysicalEvent physicalEvent = e as PhysicalEvent;
                if (physicalEvent != null) {
                    PhysicalEventState currentState = ValidatePhysicalEvent(traceToValidate, null, physicalEvent, passNotAllowed, ref globalPassNotAllowed);

                    if (currentState.State == MeasureState.Out) {
                        return MeasureState.Out;
                    }
                    else if (currentState.State == MeasureState.Good) {
                        state = MeasureState.Good;
                    }
                }
            }

            if (state == MeasureState.Good & globalPassNotAllowed) {
                state = MeasureState.None;
            }

            return state;
        }

        /// <summary>
        /// Validates the SinglePulseTrace fiber sections according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <returns>The state associated to the fiber sections.</returns>
        public MeasureState ValidateFiberSections(SinglePulseTrace traceToValidate) {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            return ValidateFiberSections(traceToValidate, passNotAllowed, ref globalPassNotAllowed);
        }

        internal MeasureState ValidateFiberSections(SinglePulseTrace traceToValidate, bool passNotAllowed, ref bool globalPassNotAllowed) {
            if (traceToValidate == null)
                return MeasureState.None;

            MeasureState state = MeasureState.None;

            foreach (Event e in traceToValidate.EventTable) {
                FiberSection fiberSection = e as FiberSection;
                if (fiberSection != null) {
                    FiberSectionState currentState = ValidateFiberSection(traceToValidate, null, fiberSection, passNotAllowed, ref globalPassNotAllowed);

                    if (currentState.State == MeasureState.Out) {
                        return MeasureState.Out;
                    }
                    else if (currentState.State == MeasureState.Good) {
                        state = MeasureState.Good;
                    }
                }
            }

            if (state == MeasureState.Good & globalPassNotAllowed) {
                state = MeasureState.None;
            }

            return state;
        }

        /// <summary>
        /// Validates the span length according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="spanLength">The span length to validate.</param>
        /// <returns>The state associated to the span length.</returns>
        public MeasureState ValidateSpanLength([Unit(Unit.m)] double spanLength) {
            bool globalPassNotAllowed = false;
            return ValidateSpanLength(OtdrFormatter.FormatDistance(spanLength, false), ref globalPassNotAllowed);
        }

        /// <summary>
        /// Same order and short-circuit as ValidateSpanLoss: maximum first, then minimum.
        /// </summary>
        private MeasureState ValidateSpanLength(string spanLength, ref bool globalPassNotAllowed) {
            MeasureState state = MeasureState.None;

            MeasureState currentState = ValidateMaximumSpanLength(spanLength, ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            currentState = ValidateMinimumSpanLength(spanLength, ref globalPassNotAllowed);
            if (currentState == MeasureState.Out) {
                return MeasureState.Out;
            }
            else if (currentState == MeasureState.Good) {
                state = MeasureState.Good;
            }

            return state;
        }

        /// <summary>
        /// Validates the trace physical event according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="physicalEvent">The physical event.</param>
        /// <returns>The state associated with the physical event.</returns>
        public PhysicalEventState ValidatePhysicalEvent(PhysicalEvent physicalEvent) {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            return ValidatePhysicalEvent(trace, bidirTrace, physicalEvent, passNotAllowed, ref globalPassNotAllowed);
        }

        /// <summary>
        /// A null event, an event outside the counted span range or a coupler port returns an empty
        /// state. That empty state is treated as undetermined by callers.
        /// </summary>
        internal PhysicalEventState ValidatePhysicalEvent(SinglePulseTrace trace, BidirectionalTrace bidirTrace, PhysicalEvent physicalEvent, bool passNotAllowed, ref bool globalPassNotAllowed) {
            PhysicalEventState eventState = new PhysicalEventState();
            if (physicalEvent == null) {
                return eventState;
            }

            // The "Check loss" step below must run before the NaN-loss check and the reflectance
            // step. Those later steps can only demote a Good or raise an Out; they never create a
            // Good on their own.
            if (!IsBetweenSpans(trace, bidirTrace, physicalEvent)) {
                return eventState;
            }

            // coupler port specific
            if ((physicalEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return eventState;
            }

            bool eventPassNotAllowed = false;

            // Check loss
            eventState.Loss = ValidateLoss(trace, physicalEvent, OtdrFormatter.FormatLoss(physicalEvent.Loss, physicalEvent.Status, false), passNotAllowed, ref eventPassNotAllowed);
            if (eventState.Loss == MeasureState.Good) {
                eventState.State = MeasureState.Good;
            }

            // A missing loss on an event that has a loss limit makes this event undetermined
            // rather than Good. Launch level events are exempt. Only the local flag is set here,
            // so the overall result is not blocked by this step alone.
            if (double.IsNaN(physicalEvent.Loss) && (physicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel) {
                if (otdrThreshold != null) {
                    ThresholdValue lossThreshold;
                    switch (physicalEvent.Type) {
                        case EventType.PositiveSplice:
                            lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            break;
                        case EventType.NegativeSplice:
                            lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            break;
                        case EventType.Reflection:
                            lossThreshold = otdrThreshold.GetConnectorLoss(null, physicalEvent.Status);
                            break;
                        default:
                            lossThreshold = null;
                            break;
                    }

                    if (IsApplicable(lossThreshold)) {
                        passNotAllowed = true;
                    }
                }
            }

            // Check reflectance
            bool reflectanceNotCalculable = ((physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated || (physicalEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance);
            eventState.Reflectance = ValidateReflectance(trace, physicalEvent, OtdrFormatter.FormatReflectance(physicalEvent.Reflectance, reflectanceNotCalculable, false));
            if (eventState.Reflectance == MeasureState.Good) {
                eventState.State = MeasureState.Good;
            }

            // An uncalculable reflectance under an active reflectance limit blocks both this
            // event's pass and the global pass.
            if (reflectanceNotCalculable && otdrThreshold != null && IsApplicable(otdrThreshold.GetReflectance(null))) {
                globalPassNotAllowed = true;
                passNotAllowed = true;
            }

            if (eventPassNotAllowed) {
                globalPassNotAllowed = true;
                passNotAllowed = true;
            }

            // Out on either loss or reflectance beats a Good set earlier.
            if (eventState.Loss == MeasureState.Out || eventState.Reflectance == MeasureState.Out) {
                eventState.State = MeasureState.Out;
            }

            // & on bools evaluates both sides; the result is the same as with &&.
            if (eventState.State == MeasureState.Good & passNotAllowed) {
                eventState.State = MeasureState.None;
            }

            return eventState;
        }

        /// <summary>
        /// Validates the trace sub physical event according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="physicalEvent">The physical event.</param>
        /// <param name="subEvent">The sub event.</param>
        /// <returns>The state associated with the physical event.</returns>
        public PhysicalEventState ValidateSubEvent(PhysicalEvent physicalEvent, SubEvent subEvent) {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            return ValidateSubEvent(trace, bidirTrace, physicalEvent, subEvent, passNotAllowed, ref globalPassNotAllowed);
        }

        /// <summary>
        /// The parent's span position decides whether the sub event counts. The coupler port flag
        /// on either the parent or the sub event excludes it.
        /// </summary>
        internal PhysicalEventState ValidateSubEvent(SinglePulseTrace trace, BidirectionalTrace bidirTrace, PhysicalEvent physicalEvent, SubEvent subEvent, bool passNotAllowed, ref bool globalPassNotAllowed) {
            PhysicalEventState eventState = new PhysicalEventState();

            if (subEvent == null) {
                return eventState;
            }

            if (!IsBetweenSpans(trace, bidirTrace, physicalEvent)) {
                return eventState;
            }

            // coupler port specific
            if ((physicalEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort ||
                (subEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return eventState;
            }

            bool eventPassNotAllowed = false;

            // Check loss
            eventState.Loss = ValidateLoss(trace, physicalEvent, subEvent, OtdrFormatter.FormatLoss(subEvent.Loss, subEvent.Status, false), passNotAllowed, ref eventPassNotAllowed);
            if (eventState.Loss == MeasureState.Good) {
                eventState.State = MeasureState.Good;
            }

            // Unlike the single-event path, a null physicalEvent is tolerated here. The NaN check
            // uses the parent's loss, but the connector limit is looked up with the sub event's
            // status.
            if (physicalEvent != null && double.IsNaN(physicalEvent.Loss) && (physicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel) {
                if (otdrThreshold != null) {
                    ThresholdValue lossThreshold;
                    switch (physicalEvent.Type) {
                        case EventType.PositiveSplice:
                            lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            break;
                        case EventType.NegativeSplice:
                            lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            break;
                        case EventType.Reflection:
                            lossThreshold = otdrThreshold.GetConnectorLoss(null, subEvent.Status);
                            break;
                        default:
                            lossThreshold = null;
                            break;
                    }

                    if (IsApplicable(lossThreshold)) {
                        passNotAllowed = true;
                    }
                }
            }

            // Check reflectance
            bool reflectanceNotCalculable = ((subEvent.Status & EventStatus.Saturated) == EventStatus.Saturated || (subEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance);
            eventState.Reflectance = ValidateReflectance(trace, physicalEvent, subEvent, OtdrFormatter.FormatReflectance(subEvent.Reflectance, reflectanceNotCalculable, false));
            if (eventState.Reflectance == MeasureState.Good) {
                eventState.State = MeasureState.Good;
            }

            if (reflectanceNotCalculable && otdrThreshold != null && IsApplicable(otdrThreshold.GetReflectance(null))) {
                globalPassNotAllowed = true;
                passNotAllowed = true;
            }

            if (eventPassNotAllowed) {
                globalPassNotAllowed = true;
                passNotAllowed = true;
            }

            if (eventState.Loss == MeasureState.Out || eventState.Reflectance == MeasureState.Out) {
                eventState.State = MeasureState.Out;
            }

            if (eventState.State == MeasureState.Good & passNotAllowed) {
                eventState.State = MeasureState.None;
            }

            return eventState;
        }

        /// <summary>
        /// Validates the trace fiber section according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <returns>The state associated with the fiber section.</returns>
        public FiberSectionState ValidateFiberSection(FiberSection fiberSection) {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            return ValidateFiberSection(trace, bidirTrace, fiberSection, passNotAllowed, ref globalPassNotAllowed);
        }

        /// <summary>
        /// The ref flag is accepted for the same signature as the event checks. Only attenuation
        /// decides the section's state.
        /// </summary>
        internal FiberSectionState ValidateFiberSection(SinglePulseTrace trace, BidirectionalTrace bidirTrace, FiberSection fiberSection, bool passNotAllowed, ref bool globalPassNotAllowed) {
            FiberSectionState fiberSectionState = new FiberSectionState();

            if (fiberSection == null) {
                return fiberSectionState;
            }

            if (!IsBetweenSpans(trace, bidirTrace, fiberSection)) {
                return fiberSectionState;
            }

            bool fiberSectionPassNotAllowed = false;

            // Check attenuation
            if (!double.IsNaN(fiberSection.Length) && otdrThreshold != null && fiberSection.Length >= otdrThreshold.MinimumFiberSectionLength) {
                fiberSectionState.Attenuation = ValidateAttenuation(OtdrFormatter.FormatAttenuation(fiberSection.Attenuation, false));
            }
            else {
                fiberSectionState.Attenuation = MeasureState.None;
            }

            if (fiberSectionState.Attenuation == MeasureState.Good) {
                fiberSectionState.State = MeasureState.Good;
            }

            if (fiberSectionPassNotAllowed) {
                globalPassNotAllowed = true;
                passNotAllowed = true;
            }

            if (fiberSectionState.Attenuation == MeasureState.Out) {
                fiberSectionState.State = MeasureState.Out;
            }

            if (fiberSectionState.State == MeasureState.Good & passNotAllowed) {
                fiberSectionState.State = MeasureState.None;
            }

            return fiberSectionState;
        }

        /// <summary>
        /// Validates the physical event (reflection or splice) loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="physicalEvent">The event containing the loss to validate.</param>
        /// <returns>The state associated with the event loss.</returns>
        public MeasureState ValidateLoss(PhysicalEvent physicalEvent) {
            // Coupler ports are skipped before formatting, so their loss is never parsed.
            if (physicalEvent == null) {
                return MeasureState.None;
            }

            // coupler port specific
            if ((physicalEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            return ValidateLoss(physicalEvent, OtdrFormatter.FormatLoss(physicalEvent.Loss, physicalEvent.Status, false));
        }

        /// <summary>
        /// Validates the physical event (reflection or splice) loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated with the event loss.</returns>
        public MeasureState ValidateLoss(PhysicalEvent physicalEvent, string loss) {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            return ValidateLoss(trace, physicalEvent, loss, passNotAllowed, ref globalPassNotAllowed);
        }

        /// <summary>
        /// Validates the sub physical event (reflection or splice) loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="subEvent">The sub event containing the loss to validate.</param>
        /// <returns>The state associated with the event loss.</returns>
        public MeasureState ValidateLoss(PhysicalEvent physicalEvent, SubEvent subEvent) {
            if (subEvent == null) {
                return MeasureState.None;
            }

            return ValidateLoss(physicalEvent, subEvent, OtdrFormatter.FormatLoss(subEvent.Loss, subEvent.Status, false));
        }

        /// <summary>
        /// Validates the sub physical event (reflection or splice) loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param> 
        /// <returns>The state associated with the event loss.</returns>         
        public MeasureState ValidateLoss(PhysicalEvent physicalEvent, SubEvent subEvent, string loss) {
            bool passNotAllowed = false;
            bool globalPassNotAllowed = false;
            return ValidateLoss(trace, physicalEvent, subEvent, loss, passNotAllowed, ref globalPassNotAllowed);
        }

        internal MeasureState ValidateLoss(SinglePulseTrace trace, PhysicalEvent physicalEvent, string loss, bool passNotAllowed, ref bool globalPassNotAllowed) {
            MeasureState state = MeasureState.None;

            if (physicalEvent != null && otdrThreshold != null) {
                // coupler port specific
                if ((physicalEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                    return MeasureState.None;
                }

                // With no sub events, the event's own type picks a single limit: splitter, splice
                // or connector.
                if (physicalEvent.SubEvents.Count == 0) {
                    switch (physicalEvent.Type) {
                        case EventType.PositiveSplice:
                        case EventType.NegativeSplice:
                            if ((physicalEvent.Status & EventStatus.Splitter) == EventStatus.Splitter) {
                                state = ValidateSplitterLoss(loss, physicalEvent.SplitterRatio);
                            }
                            else {
                                state = ValidateSpliceLoss(loss);
                            }
                            break;
                        case EventType.Reflection:
                            if ((physicalEvent.Status & EventStatus.Splitter) == EventStatus.Splitter) {
                                state = ValidateSplitterLoss(loss, physicalEvent.SplitterRatio);
                            }
                            else {
                                state = ValidateConnectorLoss(loss);
                            }
                            break;
                        // Event types other than splices and reflections have no loss limit and
                        // are not rated.
                        default:
                            return MeasureState.None;
                    }
                }
                else {
                    // Sums the fail values of every sub event. A splitter sub event uses its
                    // splitter limit; the others use the connector or splice limit.
                    double maximumLoss = 0;
                    ThresholdValue maximumLossThreshold = null;
                    bool suchEventWasNotCalculable = false;

                    foreach (SubEvent subEvent in physicalEvent.SubEvents) {
                        SplitterThreshold splitterThreshold = null;
                        if ((subEvent.Status & EventStatus.Splitter) == EventStatus.Splitter) {
                            splitterThreshold = otdrThreshold.GetSplitter(physicalEvent.SplitterRatio, false, null);
                        }

                        if (subEvent.Type == EventType.Reflection) {
                            ThresholdValue lossThreshold;
                            if (splitterThreshold != null) {
                                lossThreshold = splitterThreshold.Loss;
                            }
                            else {
                                lossThreshold = otdrThreshold.GetConnectorLoss(null, subEvent.Status);
                            }

                            if (IsApplicable(lossThreshold)) {
                                maximumLossThreshold = lossThreshold;
                                maximumLoss += lossThreshold.Fail;
                            }
                            else {
                                suchEventWasNotCalculable = true;
                            }
                        }
                        else if (subEvent.Type == EventType.NegativeSplice || subEvent.Type == EventType.PositiveSplice) {
                            ThresholdValue lossThreshold;
                            if (splitterThreshold != null) {
                                lossThreshold = splitterThreshold.Loss;
                            }
                            else {
                                lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            }

                            if (IsApplicable(lossThreshold)) {
                                maximumLossThreshold = lossThreshold;
                                maximumLoss += lossThreshold.Fail;
                            }
                            else {
                                suchEventWasNotCalculable = true;
                            }
                        }
                        else {
                            // A sub event that is neither a reflection nor a splice makes the
                            // whole event undetermined, with no further checks.
                            return MeasureState.None;
                        }
                    }

                    // Reached when there are no sub events with limits, which leaves nothing to
                    // sum.
                    if (maximumLossThreshold == null) {
                        return MeasureState.None;
                    }

                    // If even one sub event has no usable limit, the sum would be too low to judge
                    // against. The event is left undetermined and a global pass is blocked.
                    if (suchEventWasNotCalculable) {
                        globalPassNotAllowed = true;
                        return MeasureState.None;
                    }

                    // Use the connector threshold for the cumulated ones.
                    ThresholdValue cumulatedLossThreshold = otdrThreshold.ConnectorLoss;
                    // The original fail value and the Applicable flag are saved before patching.
                    // maximumLossThreshold is whichever member limit was seen last, and it is the
                    // object that gets patched.
                    double maximumLoss2 = maximumLossThreshold.Fail;
                    bool applicable = maximumLossThreshold.Applicable;

                    // A multi-event loss is judged against the sum of the member limits. The
                    // shared threshold object is patched for the length of one
                    // ValidateConnectorLoss call and restored in finally, so the configured limits
                    // are back even if validation throws. For example, a connector limit of 0.50
                    // dB and a splice limit of 0.30 dB give a combined fail of 0.80 dB.
                    try {
                        // Forced on so that IsApplicable accepts the patched limit inside
                        // ValidateConnectorLoss.
                        maximumLossThreshold.Applicable = true;
                        otdrThreshold.ConnectorLoss = maximumLossThreshold;

                        maximumLossThreshold.Fail = maximumLoss;
                        state = ValidateConnectorLoss(loss);
                    }
                    finally {
                        maximumLossThreshold.Fail = maximumLoss2;
                        maximumLossThreshold.Applicable = applicable;
                        otdrThreshold.ConnectorLoss = cumulatedLossThreshold;
                    }
                }

                // An underestimated loss (">" value) cannot prove a pass. When a matching limit is
                // in force, both this event and the overall result lose their Good.
                if ((physicalEvent.Status & EventStatus.UnderEstimatedLoss) == EventStatus.UnderEstimatedLoss) {
                    ThresholdValue lossThreshold;
                    switch (physicalEvent.Type) {
                        case EventType.PositiveSplice:
                            lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            break;
                        case EventType.NegativeSplice:
                            lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            break;
                        case EventType.Reflection:
                            lossThreshold = otdrThreshold.GetConnectorLoss(null, physicalEvent.Status);
                            break;
                        default:
                            lossThreshold = null;
                            break;
                    }

                    if (IsApplicable(lossThreshold)) {
                        globalPassNotAllowed = true;
                        passNotAllowed = true;
                    }
                }
            }

            // passNotAllowed is a value parameter, so setting it here demotes only this result.
            // globalPassNotAllowed is by reference and carries the block to the caller.
            if (state == MeasureState.Good & passNotAllowed) {
                state = MeasureState.None;
            }

            return state;
        }

        /// <summary>
        /// Rates a single sub event against the default splice or connector limit, selected by a
        /// null threshold name. The coupler port flag on either the parent or the sub event skips
        /// the check. This overload dereferences physicalEvent without a null check once a sub
        /// event and a threshold exist.
        /// </summary>
        internal MeasureState ValidateLoss(SinglePulseTrace trace, PhysicalEvent physicalEvent, SubEvent subEvent, string loss, bool passNotAllowed, ref bool globalPassNotAllowed) {
            MeasureState state = MeasureState.None;

            if (subEvent != null && otdrThreshold != null) {
                // coupler port specific
                if ((physicalEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                    return MeasureState.None;
                }

                // coupler port specific
                if ((subEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                    return MeasureState.None;
                }

                switch (subEvent.Type) {
                    case EventType.PositiveSplice:
                    case EventType.NegativeSplice:
                        state = ValidateSpliceLoss(loss, null);
                        break;
                    case EventType.Reflection:
                        state = ValidateConnectorLoss(loss, null);
                        break;
                    default:
                        return MeasureState.None;
                }

                // Same rule as for whole events: an underestimated sub event loss blocks a pass
                // whenever its limit applies.
                if ((subEvent.Status & EventStatus.UnderEstimatedLoss) == EventStatus.UnderEstimatedLoss) {
                    ThresholdValue lossThreshold;
                    switch (subEvent.Type) {
                        case EventType.PositiveSplice:
                            lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            break;
                        case EventType.NegativeSplice:
                            lossThreshold = otdrThreshold.GetSpliceLoss(null);
                            break;
                        case EventType.Reflection:
                            lossThreshold = otdrThreshold.GetConnectorLoss(null, subEvent.Status);
                            break;
                        default:
                            lossThreshold = null;
                            break;
                    }

                    if (IsApplicable(lossThreshold)) {
                        globalPassNotAllowed = true;
                        passNotAllowed = true;
                    }
                }
            }

            if (state == MeasureState.Good & passNotAllowed) {
                state = MeasureState.None;
            }

            return state;
        }

        /// <summary>
        /// Validates the physical event reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="physicalEvent">The event containing the reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance(PhysicalEvent physicalEvent) {
            if (physicalEvent == null) {
                return MeasureState.None;
            }

            return ValidateReflectance(physicalEvent, OtdrFormatter.FormatReflectance(physicalEvent.Reflectance, (physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated || (physicalEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance, false));
        }

        /// <summary>
        /// Validates the physical event reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance(PhysicalEvent physicalEvent, string reflectance) {
            return ValidateReflectance(trace, physicalEvent, reflectance);
        }

        /// <summary>
        /// Validates the sub physical event reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="subEvent">The sub event containing the reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance(PhysicalEvent physicalEvent, SubEvent subEvent) {
            if (subEvent == null) {
                return MeasureState.None;
            }

            return ValidateReflectance(physicalEvent, subEvent, OtdrFormatter.FormatReflectance(subEvent.Reflectance, (subEvent.Status & EventStatus.Saturated) == EventStatus.Saturated || (subEvent.Status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance, false));
        }

        /// <summary>
        /// Validates the sub physical event reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateReflectance(PhysicalEvent physicalEvent, SubEvent subEvent, string reflectance) {
            return ValidateReflectance(trace, physicalEvent, subEvent, reflectance);
        }

        /// <summary>
        /// Validates the physical event reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        internal MeasureState ValidateReflectance(SinglePulseTrace trace, PhysicalEvent physicalEvent, string reflectance) {
            // A coupler port event is excluded. Otherwise the default reflectance limit is used,
            // selected by an empty threshold name, whatever the event type.
            if (physicalEvent == null) {
                return MeasureState.None;
            }

            // coupler port specific
            if ((physicalEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            MeasureState state = ValidateReflectance(reflectance);
            return state;
        }

        /// <summary>
        /// Validates the sub physical event reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        internal MeasureState ValidateReflectance(SinglePulseTrace trace, PhysicalEvent physicalEvent, SubEvent subEvent, string reflectance) {
            // Only the sub event's coupler port flag is checked here; the parent's flag is not
            // looked at.
            if (subEvent == null) {
                return MeasureState.None;
            }

            // coupler port specific
            if ((subEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort) {
                return MeasureState.None;
            }

            MeasureState state = ValidateReflectance(reflectance);
            return state;
        }

        /// <summary>
        /// Validates the span average loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The average loss to validate.</param>
        /// <returns>The state associated to the average loss.</returns>
        public MeasureState ValidateSpanAverageLoss(double loss) {
            return ValidateSpanAverageLoss(OtdrFormatter.FormatAverageLoss(loss, false));
        }

        /// <summary>
        /// Validates the span average loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The average loss to validate.</param>
        /// <returns>The state associated to the average loss.</returns>
        public MeasureState ValidateSpanAverageLoss(string loss) {
            bool globalPassNotAllowed = false;
            return ValidateSpanAverageLoss(loss, ref globalPassNotAllowed);
        }

        /// <summary>
        /// Validates the coupler port loss according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="loss">The loss to validate.</param>
        /// <returns>The state associated to the loss.</returns>
        public MeasureState ValidateCouplerLoss(string loss, string thresholdName) {
            ThresholdValue lossThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(lossThreshold = otdrThreshold.GetCouplerLoss(thresholdName))) {
                        ValueAccuracy lossAccuracy;
                        double result = ParseAccuracyValue(loss, OtdrFormatter.Loss, out lossAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatLoss(lossThreshold.Fail), OtdrFormatter.Loss);

                            if (result > value) {
                                if (lossAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (lossAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Validates the coupler port reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateCouplerReflectance([Unit(Unit.dB)] double reflectance, bool underEstimated, string thresholdName) {
            return ValidateCouplerReflectance(OtdrFormatter.FormatReflectance(reflectance, underEstimated, false), thresholdName);
        }

        /// <summary>
        /// Validates the coupler port reflectance according to the usage of this formatter instance and the equipment thresholds.
        /// </summary>
        /// <param name="reflectance">The reflectance to validate.</param>
        /// <returns>The state associated to the reflectance.</returns>
        public MeasureState ValidateCouplerReflectance(string reflectance, string thresholdName) {
            ThresholdValue reflectanceThreshold;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(reflectance)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(reflectanceThreshold = otdrThreshold.GetCouplerReflectance(thresholdName))) {
                        ValueAccuracy reflectanceAccuracy;
                        double result = ParseAccuracyValue(reflectance, OtdrFormatter.Reflectance, out reflectanceAccuracy);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatReflectance(reflectanceThreshold.Fail, false), OtdrFormatter.Reflectance);

                            if (result > value) {
                                if (reflectanceAccuracy != ValueAccuracy.OverEstimated) {
                                    state = MeasureState.Out;
                                }
                            }
                            else {
                                if (reflectanceAccuracy != ValueAccuracy.UnderEstimated) {
                                    state = MeasureState.Good;
                                }
                            }
                        }
                    }
                }
            }

            return state;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The average loss is a minimum limit, read with the attenuation format. A value below it
        /// is Out, and an unparsable value blocks a global pass.
        /// </summary>
        private MeasureState ValidateSpanAverageLoss(string loss, ref bool globalPassNotAllowed) {
            ThresholdValue averageLoss;
            MeasureState state = MeasureState.None;

            if (!string.IsNullOrEmpty(loss)) {
                if (otdrThreshold != null) {
                    if (IsApplicable(averageLoss = otdrThreshold.GetSpanAverageLoss())) {
                        double result = ParseValue(loss, OtdrFormatter.Attenuation);
                        if (!double.IsNaN(result)) {
                            double value = ParseValue(OtdrFormatter.FormatAverageLoss(averageLoss.Fail), OtdrFormatter.Attenuation);

                            if (result < value) {
                                state = MeasureState.Out;
                            }
                            else {
                                state = MeasureState.Good;
                            }
                        }
                        else {
                            globalPassNotAllowed = true;
                        }
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Decides whether an event counts for validation, based on where it sits relative to the
        /// span start and span end markers in the event table. With no trace at all, every event
        /// counts. When both traces are given, the bidirectional trace's table and flags win. An
        /// event that is not found in the table does not count.
        /// </summary>
        private static bool IsBetweenSpans(SinglePulseTrace trace, BidirectionalTrace bidirTrace, Event eventToCheck) {
            if (trace == null && bidirTrace == null) {
                return true;
            }

            bool currentSpanStartIncluded = true;
            bool currentSpanEndIncluded = true;
            EventCollection events = null;
            if (trace != null) {
                currentSpanStartIncluded = trace.IncludeSpanStart;
                currentSpanEndIncluded = trace.IncludeSpanEnd;
                events = trace.EventTable;
            }

            if (bidirTrace != null) {
                currentSpanStartIncluded = bidirTrace.IncludeSpanStart;
                currentSpanEndIncluded = bidirTrace.IncludeSpanEnd;
                events = bidirTrace.EventTable;
            }

            bool spanStartFound = false;
            foreach (Event currentEvent in events) {
                PhysicalEvent currentPhysicalEvent = currentEvent as PhysicalEvent;
                if (currentPhysicalEvent != null) {
                    // The span start event itself counts only when the trace includes the span
                    // start. Any later event counts only once a span start has been passed.
                    if ((currentPhysicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart) {
                        if (currentEvent == eventToCheck) {
                            return currentSpanStartIncluded;
                        }
                        else {
                            spanStartFound = true;
                        }
                    }

                    // The span end event itself counts only when the trace includes the span end.
                    if ((currentPhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd) {
                        if (currentEvent == eventToCheck) {
                            return currentSpanEndIncluded;
                        }
                    }
                }

                // An ordinary event counts only if a span start came before it. Events before the
                // start are left out.
                if (currentEvent == eventToCheck) {
                    return spanStartFound;
                }

                // Once the span end has been passed, no later event can count, so the walk stops
                // here.
                if (currentPhysicalEvent != null && (currentPhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd) {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads back a formatted value. If the whole text is not a number, everything from the
        /// last space on is dropped as a unit suffix before parsing. Only one suffix is stripped;
        /// for example "1.25 dB" becomes "1.25". "---" is the formatter's placeholder for no value
        /// and gives NaN. Any other unparsable text throws from double.Parse.
        /// </summary>
        internal static double ParseValue(string value, IFormatProvider formatProvider) {
            int index = value.LastIndexOf(' ');

            if (index != -1) {
                double temp;
                // A value that parses as a whole, spaces included, is returned as is, so only
                // non-numeric text has its last word removed.
                bool valueIsNumeric = double.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, formatProvider, out temp);

                if (!valueIsNumeric) {
                    value = value.Remove(index);
                }
                else {
                    return temp;
                }
            }

            // Checked after the suffix is stripped, so "--- dB" also gives NaN.
            if (value.Equals("---")) {
                return Double.NaN;
            }

            return double.Parse(value, formatProvider);
        }

        /// <summary>
        /// Like ParseValue, but also reads a leading "&gt;" or "&lt;" accuracy mark. A "&gt;"
        /// prefix yields UnderEstimated, meaning the real value may be higher. A "&lt;" prefix
        /// yields OverEstimated, meaning the real value may be lower. The mark is removed before
        /// parsing, so "&gt;0.80 dB" gives 0.80 with UnderEstimated.
        /// </summary>
        internal static double ParseAccuracyValue(string value, IFormatProvider formatProvider, out ValueAccuracy accuray) {
            accuray = ValueAccuracy.Normal;
            int index = value.LastIndexOf(' ');

            if (index != -1) {
                double temp;
                bool valueIsNumeric = double.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, formatProvider, out temp);

                if (!valueIsNumeric) {
                    value = value.Remove(index);
                }
                else {
                    return temp;
                }
            }

            ValueAccuracy localAccuracy;
            if (value.StartsWith(">", StringComparison.Ordinal)) {
                localAccuracy = ValueAccuracy.UnderEstimated;
            }
            else if (value.StartsWith("<", StringComparison.Ordinal)) {
                localAccuracy = ValueAccuracy.OverEstimated;
            }
            else {
                localAccuracy = ValueAccuracy.Normal;
            }

            // The sign is stripped only when the text does not already parse as a number. In that
            // case the accuracy is set at the same moment.
            if (localAccuracy != ValueAccuracy.Normal) {
                double temp;
                bool valueIsNumeric = double.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, formatProvider, out temp);

                if (!valueIsNumeric) {
                    accuray = localAccuracy;
                    value = value.Remove(0, 1);
                }
                else {
                    return temp;
                }
            }

            if (value.Equals("---")) {
                return Double.NaN;
            }

            return double.Parse(value, formatProvider);
        }

        /// <summary>
        /// A limit takes part only when it exists, is switched on and has a finite fail value. A
        /// NaN or infinite fail counts the same as no limit, and the check then returns None.
        /// </summary>
        internal static bool IsApplicable(ThresholdValue thresholdValue) {
            return thresholdValue != null && thresholdValue.Applicable && !double.IsNaN(thresholdValue.Fail) && !double.IsInfinity(thresholdValue.Fail);
        }

        #endregion
    }

}
