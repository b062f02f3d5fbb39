using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// The pass/fail thresholds of an OTDR trace at one wavelength and fiber: event losses and
    /// reflectance (dB), fiber section attenuation (dB/m), span length (m), loss and ORL, and the
    /// splitter losses by split ratio. A threshold left null is not checked.
    /// </summary>
    /// <remarks>
    /// The Get methods give the threshold a validator checks a value against. A name selects among
    /// named thresholds where a kind has them; this set holds one threshold per kind, so every name
    /// gets that one. Kinds this set holds no threshold for (couplers, switches, TAMs, cumulated
    /// loss, splitter reflectance) give null.
    /// </remarks>
    [Serializable]
    public class BasicThreshold : OtdrThreshold, ICloneable, ISerializableInfo
    {
        // The thresholds a settings file (the analyser's setup, 042) or an .iolm file keeps, by the names it keeps them under.
        private static readonly string[] StoredThresholds =
        {
            "ConnectorLoss", "Reflectance", "SpliceLoss", "FiberSectionAttenuation", "SpanLength", "SpanLoss", "SpanOrl",
            "MinimumSpanLoss", "MaximumSpanLoss", "MinimumSpanLength", "MaximumSpanLength"
        };

        public BasicThreshold()
        {
        }

        /// <summary>A set read from a settings file; a threshold it does not hold stays null.</summary>
        protected BasicThreshold(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            this.nominalWavelength = info.GetDouble("nominalWavelength");
            this.Wavelength = info.GetDouble("wavelength");
            this.FiberCode = (FiberCode)info.GetInt32("fiberCode");
            foreach (string name in StoredThresholds)
            {
                try
                {
                    typeof(BasicThreshold).GetProperty(name).SetValue(this, info.GetValue(name, typeof(ThresholdValue)), null);
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                }
            }
            try
            {
                this.splitterTypes = (SplitterThresholdCollection)info.GetValue("splitterTypes", typeof(SplitterThresholdCollection));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            info.AddValue("wavelength", this.Wavelength);
            info.AddValue("nominalWavelength", this.NominalWavelength);
            info.AddValue("fiberCode", (int)this.FiberCode);
            foreach (string name in StoredThresholds)
            {
                object value = typeof(BasicThreshold).GetProperty(name).GetValue(this, null);
                if (value != null)
                {
                    info.AddValue(name, value);
                }
            }
            info.AddValue("splitterTypes", this.splitterTypes);
        }

        private SplitterThresholdCollection splitterTypes = new SplitterThresholdCollection();

        public FiberCode FiberCode { get; set; }

        public ThresholdValue ConnectorLoss { get; set; }
        public ThresholdValue FirstConnectorLoss { get; set; }
        public ThresholdValue LastConnectorLoss { get; set; }
        public ThresholdValue Reflectance { get; set; }
        public ThresholdValue FirstConnectorReflectance { get; set; }
        public ThresholdValue LastConnectorReflectance { get; set; }
        public ThresholdValue SpliceLoss { get; set; }
        public ThresholdValue AverageSpliceLoss { get; set; }
        public ThresholdValue FiberSectionAttenuation { get; set; }
        public ThresholdValue SpanLength { get; set; }
        public ThresholdValue MaximumSpanLength { get; set; }
        public ThresholdValue SpanLoss { get; set; }
        public ThresholdValue MinimumSpanLoss { get; set; }
        public ThresholdValue SpanOrl { get; set; }
        public ThresholdValue SpanAverageLoss { get; set; }
        public ThresholdValue MaximumSpanLoss { get; set; }
        public ThresholdValue MinimumSpanLength { get; set; }

        /// <summary>Fiber attenuation (dB) the dynamic loss budget allows, and whether the budget counts it.</summary>
        public double FiberAttenuationDynamicLossBudget { get; set; }
        public bool IncludeFiberAttenuationInDynamicLossBudget { get; set; }

        /// <summary>Sections shorter than this (m) get no attenuation verdict.</summary>
        public double MinimumFiberSectionLength { get; set; }

        public SplitterThresholdCollection SplitterTypes
        {
            get { return this.splitterTypes; }
            set { this.splitterTypes = value; }
        }

        // The thresholds the OLM model (207) keeps beside these: the fiber types they apply to, the dynamic loss budget,
        // the cumulated loss, the splitter, coupler, switch and TAM limits, the 2:N and unbalanced splitters, and the
        // thresholds of the named (custom) elements, each found by the element's name.
        public FiberTypes FiberTypes { get; set; }
        public ThresholdValue DynamicLossBudget { get; set; }
        public ThresholdValue CumulatedLoss { get; set; }
        public ThresholdValue SplitterReflectance { get; set; }
        public ThresholdValue UnbalancedSplitterReflectance { get; set; }
        public ThresholdValue SwitchLoss { get; set; }
        public ThresholdValue TamLoss { get; set; }
        public SplitterThresholdCollection TwoByNSplitterTypes { get; set; } = new SplitterThresholdCollection();
        public UnbalancedSplitterThresholdCollection UnbalancedSplitterTypes { get; set; } = new UnbalancedSplitterThresholdCollection();
        public NamedThresholdCollection NamedConnectorLoss { get; set; } = new NamedThresholdCollection();
        public NamedThresholdCollection NamedReflectance { get; set; } = new NamedThresholdCollection();
        public NamedThresholdCollection NamedSpliceLoss { get; set; } = new NamedThresholdCollection();
        public NamedThresholdCollection NamedCouplerLoss { get; set; } = new NamedThresholdCollection();
        public NamedThresholdCollection NamedCouplerReflectance { get; set; } = new NamedThresholdCollection();
        public NamedThresholdCollection NamedSplitterLoss { get; set; } = new NamedThresholdCollection();
        public NamedThresholdCollection NamedSplitterReflectance { get; set; } = new NamedThresholdCollection();
        public NamedThresholdCollection NamedUnbalancedSplitterLoss { get; set; } = new NamedThresholdCollection();
        public NamedThresholdCollection NamedUnbalancedSplitterReflectance { get; set; } = new NamedThresholdCollection();

        /// <summary>
        /// Whether IncludeFiberAttenuationInDynamicLossBudget was given: true for a set made here, false for one read
        /// from a file written before the flag existed (an optional field a file may lack reads as false).
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private bool isIncludeFiberAttenuationInDynamicLossBudgetLoaded = true;

        public bool IsIncludeFiberAttenuationInDynamicLossBudgetLoaded
        {
            get { return this.isIncludeFiberAttenuationInDynamicLossBudgetLoaded; }
            set { this.isIncludeFiberAttenuationInDynamicLossBudgetLoaded = value; }
        }

        public ThresholdValue GetDynamicLossBudget() { return this.DynamicLossBudget; }
        public ThresholdValue GetFirstConnectorLoss() { return this.FirstConnectorLoss; }
        public ThresholdValue GetLastConnectorLoss() { return this.LastConnectorLoss; }
        public NamedThresholdCollection GetNamedConnectorLoss() { return this.NamedConnectorLoss ?? new NamedThresholdCollection(); }
        public NamedThresholdCollection GetNamedSpliceLoss() { return this.NamedSpliceLoss ?? new NamedThresholdCollection(); }
        public NamedThresholdCollection GetNamedCouplerLoss() { return this.NamedCouplerLoss ?? new NamedThresholdCollection(); }
        public NamedThresholdCollection GetNamedSplitterLoss() { return this.NamedSplitterLoss ?? new NamedThresholdCollection(); }
        public NamedThresholdCollection GetNamedUnbalancedSplitterLoss() { return this.NamedUnbalancedSplitterLoss ?? new NamedThresholdCollection(); }
        public ThresholdValue GetFirstConnectorReflectance() { return this.FirstConnectorReflectance; }
        public ThresholdValue GetLastConnectorReflectance() { return this.LastConnectorReflectance; }
        public NamedThresholdCollection GetNamedReflectance() { return this.NamedReflectance ?? new NamedThresholdCollection(); }
        public NamedThresholdCollection GetNamedCouplerReflectance() { return this.NamedCouplerReflectance ?? new NamedThresholdCollection(); }
        public NamedThresholdCollection GetNamedSplitterReflectance() { return this.NamedSplitterReflectance ?? new NamedThresholdCollection(); }
        public NamedThresholdCollection GetNamedUnbalancedSplitterReflectance() { return this.NamedUnbalancedSplitterReflectance ?? new NamedThresholdCollection(); }
        public SplitterThresholdCollection GetSplitterTypes() { return this.SplitterTypes; }
        public SplitterThresholdCollection GetTwoByNSplitterTypes() { return this.TwoByNSplitterTypes; }

        /// <summary>
        /// Keeps in target the lower of the two limits (the stricter of two maximums); an absent or not applicable limit
        /// gives way to the other.
        /// </summary>
        public static void CombineMin(ref ThresholdValue target, ThresholdValue other)
        {
            Combine(ref target, other, true);
        }

        /// <summary>Keeps in target the higher of the two limits (the stricter of two minimums).</summary>
        public static void CombineMax(ref ThresholdValue target, ThresholdValue other)
        {
            Combine(ref target, other, false);
        }

        /// <summary>Whether the limit of that name is a minimum (the value must reach it), not a maximum.</summary>
        internal static bool IsMinimumLimit(string thresholdName)
        {
            return thresholdName == "MinimumSpanLength" || thresholdName == "MinimumSpanLoss" || thresholdName == "SpanOrl";
        }

        private static void Combine(ref ThresholdValue target, ThresholdValue other, bool lower)
        {
            if (other == null || !other.Applicable)
                return;
            if (target == null || !target.Applicable)
            {
                target = (ThresholdValue)other.Clone();
                return;
            }
            if (lower ? other.Fail < target.Fail : other.Fail > target.Fail)
                target.Fail = other.Fail;
            if (lower ? other.Warning < target.Warning : other.Warning > target.Warning)
                target.Warning = other.Warning;
        }

        /// <summary>Combines the other set into this one so that the stricter limit wins (see the overload below).</summary>
        public void Combine(BasicThreshold other)
        {
            this.Combine(other, false);
        }

        /// <summary>
        /// Combines the other set (another standard's, or a generic one for any wavelength) into this one: of each limit
        /// the stricter wins (the higher of two minimums: span length and loss, ORL; the lower of the others), a limit
        /// this set lacks is taken from the other, and so is each named threshold it has no entry for and each splitter
        /// list it leaves empty. With copyFromSimpleMode the dynamic loss budget settings are copied too when this set
        /// was read without them.
        /// </summary>
        public void Combine(BasicThreshold other, bool copyFromSimpleMode)
        {
            if (other == null)
                return;
            foreach (var property in typeof(BasicThreshold).GetProperties())
            {
                if (property.PropertyType == typeof(ThresholdValue) && property.CanWrite)
                {
                    var target = (ThresholdValue)property.GetValue(this, null);
                    if (target != null)
                        target = (ThresholdValue)target.Clone();
                    if (IsMinimumLimit(property.Name))
                        CombineMax(ref target, (ThresholdValue)property.GetValue(other, null));
                    else
                        CombineMin(ref target, (ThresholdValue)property.GetValue(other, null));
                    property.SetValue(this, target, null);
                }
                else if (property.PropertyType == typeof(NamedThresholdCollection) && property.CanWrite)
                {
                    var mine = (NamedThresholdCollection)property.GetValue(this, null);
                    var theirs = (NamedThresholdCollection)property.GetValue(other, null);
                    if (theirs == null)
                        continue;
                    if (mine == null)
                        property.SetValue(this, mine = new NamedThresholdCollection(), null);
                    foreach (NamedThreshold named in theirs)
                    {
                        if (mine.FindThreshold(named.Name) == null)
                            mine.Add((NamedThreshold)named.Clone());
                    }
                }
            }
            if ((this.splitterTypes == null || this.splitterTypes.Count == 0) && other.splitterTypes != null)
                this.splitterTypes = (SplitterThresholdCollection)other.splitterTypes.Clone();
            if ((this.TwoByNSplitterTypes == null || this.TwoByNSplitterTypes.Count == 0) && other.TwoByNSplitterTypes != null)
                this.TwoByNSplitterTypes = (SplitterThresholdCollection)other.TwoByNSplitterTypes.Clone();
            if ((this.UnbalancedSplitterTypes == null || this.UnbalancedSplitterTypes.Count == 0) && other.UnbalancedSplitterTypes != null)
                this.UnbalancedSplitterTypes = (UnbalancedSplitterThresholdCollection)other.UnbalancedSplitterTypes.Clone();
            if (copyFromSimpleMode && !this.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded && other.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
            {
                this.IncludeFiberAttenuationInDynamicLossBudget = other.IncludeFiberAttenuationInDynamicLossBudget;
                this.FiberAttenuationDynamicLossBudget = other.FiberAttenuationDynamicLossBudget;
                this.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded = true;
            }
        }

        /// <summary>The connector loss limit; the span start and span end connectors have their own when set.</summary>
        public ThresholdValue GetConnectorLoss(string name)
        {
            return Named(this.NamedConnectorLoss, name, this.ConnectorLoss);
        }

        public ThresholdValue GetConnectorLoss(string name, Ralsanex.Otdr.EventStatus status)
        {
            ThresholdValue named = Named(this.NamedConnectorLoss, name, null);
            if (named != null)
                return named;
            if ((status & Ralsanex.Otdr.EventStatus.SpanStart) == Ralsanex.Otdr.EventStatus.SpanStart && this.FirstConnectorLoss != null)
                return this.FirstConnectorLoss;
            if ((status & Ralsanex.Otdr.EventStatus.SpanEnd) == Ralsanex.Otdr.EventStatus.SpanEnd && this.LastConnectorLoss != null)
                return this.LastConnectorLoss;
            return this.ConnectorLoss;
        }

        /// <summary>The reflectance limit; the span start and span end connectors have their own when set.</summary>
        public ThresholdValue GetReflectance(string name, Ralsanex.Otdr.EventStatus status)
        {
            if ((status & Ralsanex.Otdr.EventStatus.SpanStart) == Ralsanex.Otdr.EventStatus.SpanStart && this.FirstConnectorReflectance != null)
                return this.FirstConnectorReflectance;
            if ((status & Ralsanex.Otdr.EventStatus.SpanEnd) == Ralsanex.Otdr.EventStatus.SpanEnd && this.LastConnectorReflectance != null)
                return this.LastConnectorReflectance;
            return this.Reflectance;
        }

        public ThresholdValue GetReflectance(string name)
        {
            return Named(this.NamedReflectance, name, this.Reflectance);
        }

        public ThresholdValue GetSpliceLoss(string name)
        {
            return Named(this.NamedSpliceLoss, name, this.SpliceLoss);
        }

        public ThresholdValue GetAverageSpliceLoss()
        {
            return this.AverageSpliceLoss;
        }

        public ThresholdValue GetFiberSectionAttenuation()
        {
            return this.FiberSectionAttenuation;
        }

        /// <summary>The longest span accepted. SpanLength is the shortest (the reporting program grades it so), not this.</summary>
        public ThresholdValue GetMaximumSpanLength()
        {
            return this.MaximumSpanLength;
        }

        /// <summary>The shortest span accepted; SpanLength when no other is set.</summary>
        public ThresholdValue GetMinimumSpanLength()
        {
            return this.MinimumSpanLength ?? this.SpanLength;
        }

        /// <summary>The largest span loss accepted; SpanLoss when no other is set.</summary>
        public ThresholdValue GetMaximumSpanLoss()
        {
            return this.MaximumSpanLoss ?? this.SpanLoss;
        }

        public ThresholdValue GetSpanOrl()
        {
            return this.SpanOrl;
        }

        public ThresholdValue GetSpanAverageLoss()
        {
            return this.SpanAverageLoss;
        }

        public ThresholdValue GetCumulatedLoss()
        {
            return this.CumulatedLoss;
        }

        public ThresholdValue GetCouplerLoss(string name)
        {
            return Named(this.NamedCouplerLoss, name, null);
        }

        public ThresholdValue GetCouplerReflectance(string name)
        {
            return Named(this.NamedCouplerReflectance, name, null);
        }

        public ThresholdValue GetSwitchLoss()
        {
            return this.SwitchLoss;
        }

        public ThresholdValue GetTamLoss()
        {
            return this.TamLoss;
        }

        public ThresholdValue GetSplitterReflectance(string name)
        {
            return Named(this.NamedSplitterReflectance, name, this.SplitterReflectance);
        }

        public ThresholdValue GetUnbalancedSplitterReflectance(string name)
        {
            return Named(this.NamedUnbalancedSplitterReflectance, name, this.UnbalancedSplitterReflectance);
        }

        // The threshold of the named element when the collection holds one, else the plain one.
        private static ThresholdValue Named(NamedThresholdCollection named, string name, ThresholdValue plain)
        {
            ThresholdValue value = string.IsNullOrEmpty(name) || named == null ? null : named.FindThreshold(name);
            return value ?? plain;
        }

        /// <summary>The splitter loss limit of the split ratio, or null.</summary>
        public SplitterThreshold GetSplitter(int splitterRatio, bool twoByNSplitter, string name)
        {
            return this.splitterTypes == null ? null : this.splitterTypes.FindByRatio(splitterRatio);
        }

        public UnbalancedSplitterThreshold GetUnbalancedSplitter(float ratio, int splitterRatio, string tag, string name)
        {
            return null;
        }

        public override object Clone()
        {
            BasicThreshold clone = (BasicThreshold)this.MemberwiseClone();
            clone.ConnectorLoss = Copy(this.ConnectorLoss);
            clone.FirstConnectorLoss = Copy(this.FirstConnectorLoss);
            clone.LastConnectorLoss = Copy(this.LastConnectorLoss);
            clone.Reflectance = Copy(this.Reflectance);
            clone.FirstConnectorReflectance = Copy(this.FirstConnectorReflectance);
            clone.LastConnectorReflectance = Copy(this.LastConnectorReflectance);
            clone.SpliceLoss = Copy(this.SpliceLoss);
            clone.AverageSpliceLoss = Copy(this.AverageSpliceLoss);
            clone.FiberSectionAttenuation = Copy(this.FiberSectionAttenuation);
            clone.SpanLength = Copy(this.SpanLength);
            clone.MaximumSpanLength = Copy(this.MaximumSpanLength);
            clone.SpanLoss = Copy(this.SpanLoss);
            clone.MinimumSpanLoss = Copy(this.MinimumSpanLoss);
            clone.SpanOrl = Copy(this.SpanOrl);
            clone.SpanAverageLoss = Copy(this.SpanAverageLoss);
            clone.MaximumSpanLoss = Copy(this.MaximumSpanLoss);
            clone.MinimumSpanLength = Copy(this.MinimumSpanLength);
            clone.splitterTypes = this.splitterTypes == null ? null : (SplitterThresholdCollection)this.splitterTypes.Clone();
            clone.DynamicLossBudget = Copy(this.DynamicLossBudget);
            clone.CumulatedLoss = Copy(this.CumulatedLoss);
            clone.SplitterReflectance = Copy(this.SplitterReflectance);
            clone.UnbalancedSplitterReflectance = Copy(this.UnbalancedSplitterReflectance);
            clone.SwitchLoss = Copy(this.SwitchLoss);
            clone.TamLoss = Copy(this.TamLoss);
            clone.TwoByNSplitterTypes = this.TwoByNSplitterTypes == null ? null : (SplitterThresholdCollection)this.TwoByNSplitterTypes.Clone();
            clone.UnbalancedSplitterTypes = this.UnbalancedSplitterTypes == null ? null : (UnbalancedSplitterThresholdCollection)this.UnbalancedSplitterTypes.Clone();
            foreach (var property in typeof(BasicThreshold).GetProperties())
            {
                if (property.PropertyType == typeof(NamedThresholdCollection) && property.CanWrite && property.GetValue(this, null) != null)
                    property.SetValue(clone, ((NamedThresholdCollection)property.GetValue(this, null)).Clone(), null);
            }
            return clone;
        }

        private static ThresholdValue Copy(ThresholdValue value)
        {
            return value == null ? null : (ThresholdValue)value.Clone();
        }
    
        private double nominalWavelength;

        /// <summary>
        /// The nominal wavelength (nm, e.g. 1550) of a threshold set kept for a band rather than an exact
        /// wavelength, else the set's wavelength in whole nanometres (0 for a set of any wavelength); setting it
        /// to a wavelength sets the set's wavelength (m) to it, while 0 (no nominal wavelength, as a set of an
        /// exact wavelength is read back) leaves the set's wavelength.
        /// </summary>
        public double NominalWavelength
        {
            get { return this.nominalWavelength > 0 || !(this.Wavelength > 0) ? this.nominalWavelength : Math.Round(this.Wavelength * 1e9); }
            set
            {
                this.nominalWavelength = value;
                if (value > 0)
                {
                    this.Wavelength = value * 1e-9;
                }
            }
        }

        /// <summary>The wavelength (nm) the set stands for: its exact one, else its nominal one.</summary>
        internal double WavelengthInNanometers
        {
            get { return double.IsNaN(this.Wavelength) || this.Wavelength <= 0 ? this.NominalWavelength : this.Wavelength * 1e9; }
        }

        // The verdict of a value against a threshold, both rounded to the decimals shown: a threshold that is
        // not applicable, or a value that is not a number, is not tested; higherFails chooses whether a value
        // over the threshold (a loss) or under it (a return loss) fails.
        private static MeasureState Validate(ThresholdValue threshold, double value, int decimals, bool higherFails, out double measurement, out double thresholdValue)
        {
            measurement = value;
            thresholdValue = threshold == null ? double.NaN : threshold.Fail;
            if (threshold == null || !threshold.Applicable || double.IsNaN(value) || double.IsInfinity(value))
            {
                return MeasureState.NotTested;
            }
            double rounded = Math.Round(value, Math.Max(0, Math.Min(15, decimals)));
            double limit = Math.Round(threshold.Fail, Math.Max(0, Math.Min(15, decimals)));
            bool fails = higherFails ? rounded > limit : rounded < limit;
            return fails ? MeasureState.Fail : MeasureState.Pass;
        }

        private static Trace[] TracesOf(Measure measure)
        {
            BidirectionalTrace bidirectionalTrace = measure as BidirectionalTrace;
            if (bidirectionalTrace != null)
            {
                return new Trace[] { bidirectionalTrace.TraceAB, bidirectionalTrace.TraceBA };
            }
            return new Trace[] { measure as Trace };
        }

        // A span value of the measure: the trace's own, or the mean of both directions of a bidirectional trace.
        private static double SpanValue(Measure measure, Func<Trace, double> value)
        {
            double sum = 0;
            int count = 0;
            foreach (Trace trace in TracesOf(measure))
            {
                if (trace != null)
                {
                    sum += value(trace);
                    count++;
                }
            }
            return count == 0 ? double.NaN : sum / count;
        }

        // Whether the event is a span end that the loss checks leave out.
        private static bool IsExcludedSpanEnd(Measure measure, PhysicalEvent physicalEvent, bool includeSpanStart, bool includeSpanEnd)
        {
            if (!includeSpanStart && (physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
            {
                return true;
            }
            return !includeSpanEnd && (physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd;
        }

        public MeasureState ValidateSpanLoss(Measure measure, bool includeSpanStart, bool includeSpanEnd, int decimals)
        {
            double measurement, threshold;
            return this.ValidateSpanLoss(measure, includeSpanStart, includeSpanEnd, decimals, out measurement, out threshold);
        }

        /// <summary>The span loss (dB) of the measure against the span loss threshold: over it fails.</summary>
        public MeasureState ValidateSpanLoss(Measure measure, bool includeSpanStart, bool includeSpanEnd, int decimals, out double measurement, out double threshold)
        {
            return Validate(this.SpanLoss, SpanValue(measure, trace => trace.SpansLoss), decimals, true, out measurement, out threshold);
        }

        public MeasureState ValidateSpanLength(Measure measure, Unit distanceUnit, int decimals)
        {
            double measurement, threshold;
            return this.ValidateSpanLength(measure, distanceUnit, decimals, out measurement, out threshold);
        }

        /// <summary>The span length of the measure against the span length threshold, both in the distance unit shown: longer fails.</summary>
        public MeasureState ValidateSpanLength(Measure measure, Unit distanceUnit, int decimals, out double measurement, out double threshold)
        {
            ThresholdValue converted = null;
            if (this.SpanLength != null)
            {
                converted = new ThresholdValue();
                converted.Applicable = this.SpanLength.Applicable;
                converted.Fail = Ralsanex.Kernos.Convert.ToUnit(this.SpanLength.Fail, Unit.m, distanceUnit);
            }
            double length = SpanValue(measure, trace => trace.SpansLength);
            return Validate(converted, Ralsanex.Kernos.Convert.ToUnit(length, Unit.m, distanceUnit), decimals, true, out measurement, out threshold);
        }

        public MeasureState ValidateSpanOrl(Measure measure, int decimals)
        {
            double measurement, threshold;
            return this.ValidateSpanOrl(measure, decimals, out measurement, out threshold);
        }

        /// <summary>The optical return loss (dB) of the measure against the span ORL threshold: under it fails.</summary>
        public MeasureState ValidateSpanOrl(Measure measure, int decimals, out double measurement, out double threshold)
        {
            return Validate(this.SpanOrl, SpanValue(measure, trace => trace.SpansOrl), decimals, false, out measurement, out threshold);
        }

        public MeasureState ValidateFiberSectionAttenuation(Measure measure, Event fiberSection, Unit unit, int decimals)
        {
            double measurement, threshold;
            return this.ValidateFiberSectionAttenuation(measure, fiberSection, unit, decimals, out measurement, out threshold);
        }

        /// <summary>
        /// The attenuation of a fiber section (dB/m) against the attenuation threshold (dB/m): over it fails. With
        /// DBPerKm, or m (the metric distance unit, whose attenuation is shown per km), both are compared and answered
        /// in dB/km, rounded to the decimals shown.
        /// </summary>
        public MeasureState ValidateFiberSectionAttenuation(Measure measure, Event fiberSection, Unit unit, int decimals, out double measurement, out double threshold)
        {
            FiberSection section = fiberSection as FiberSection;
            double factor = unit == Unit.DBPerKm || unit == Unit.m ? 1000.0 : 1.0;
            ThresholdValue converted = null;
            if (this.FiberSectionAttenuation != null)
            {
                converted = new ThresholdValue();
                converted.Applicable = this.FiberSectionAttenuation.Applicable;
                converted.Fail = this.FiberSectionAttenuation.Fail * factor;
            }
            double attenuation = section == null || section.InvalidAttenuation ? double.NaN : section.Attenuation * factor;
            return Validate(converted, attenuation, factor == 1000.0 ? decimals : 15, true, out measurement, out threshold);
        }

        public MeasureState ValidateConnectorLoss(Measure measure, Event measuredEvent, bool includeSpanStart, bool includeSpanEnd, int decimals)
        {
            double measurement, threshold;
            return this.ValidateConnectorLoss(measure, measuredEvent, includeSpanStart, includeSpanEnd, decimals, out measurement, out threshold);
        }

        /// <summary>The loss (dB) of a reflective event against the connector loss threshold: over it fails; another event, or a span end left out of the loss, is not tested.</summary>
        public MeasureState ValidateConnectorLoss(Measure measure, Event measuredEvent, bool includeSpanStart, bool includeSpanEnd, int decimals, out double measurement, out double threshold)
        {
            PhysicalEvent physicalEvent = measuredEvent as PhysicalEvent;
            double loss = physicalEvent == null || physicalEvent.Type != EventType.Reflection || IsExcludedSpanEnd(measure, physicalEvent, includeSpanStart, includeSpanEnd) ? double.NaN : physicalEvent.Loss;
            return Validate(this.ConnectorLoss, loss, decimals, true, out measurement, out threshold);
        }

        public MeasureState ValidateSpliceLoss(Measure measure, Event measuredEvent, bool includeSpanStart, bool includeSpanEnd, int decimals)
        {
            double measurement, threshold;
            return this.ValidateSpliceLoss(measure, measuredEvent, includeSpanStart, includeSpanEnd, decimals, out measurement, out threshold);
        }

        /// <summary>The loss (dB, a gain by its size) of a non-reflective or positive event against the splice loss threshold: over it fails; another event is not tested.</summary>
        public MeasureState ValidateSpliceLoss(Measure measure, Event measuredEvent, bool includeSpanStart, bool includeSpanEnd, int decimals, out double measurement, out double threshold)
        {
            PhysicalEvent physicalEvent = measuredEvent as PhysicalEvent;
            bool splice = physicalEvent != null && (physicalEvent.Type == EventType.NegativeSplice || physicalEvent.Type == EventType.PositiveSplice);
            double loss = !splice || IsExcludedSpanEnd(measure, physicalEvent, includeSpanStart, includeSpanEnd) ? double.NaN : Math.Abs(physicalEvent.Loss);
            return Validate(this.SpliceLoss, loss, decimals, true, out measurement, out threshold);
        }

        public MeasureState ValidateReflectance(Measure measure, Event measuredEvent, bool includeSpanStart, bool includeSpanEnd, int decimals)
        {
            double measurement, threshold;
            return this.ValidateReflectance(measure, measuredEvent, includeSpanStart, includeSpanEnd, decimals, out measurement, out threshold);
        }

        /// <summary>The reflectance (dB) of an event against the reflectance threshold: over it (less negative) fails.</summary>
        public MeasureState ValidateReflectance(Measure measure, Event measuredEvent, bool includeSpanStart, bool includeSpanEnd, int decimals, out double measurement, out double threshold)
        {
            PhysicalEvent physicalEvent = measuredEvent as PhysicalEvent;
            double reflectance = physicalEvent == null || IsExcludedSpanEnd(measure, physicalEvent, includeSpanStart, includeSpanEnd) ? double.NaN : physicalEvent.Reflectance;
            return Validate(this.Reflectance, reflectance, decimals, true, out measurement, out threshold);
        }
}
}
