using System;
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
    public class BasicThreshold : ICloneable
    {
        private SplitterThresholdCollection splitterTypes = new SplitterThresholdCollection();

        /// <summary>Wavelength (m) the thresholds apply to.</summary>
        public double Wavelength { get; set; }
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

        /// <summary>The connector loss limit; the span start and span end connectors have their own when set.</summary>
        public ThresholdValue GetConnectorLoss(string name, Ralsanex.Otdr.EventStatus status)
        {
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
            return this.Reflectance;
        }

        public ThresholdValue GetSpliceLoss(string name)
        {
            return this.SpliceLoss;
        }

        public ThresholdValue GetAverageSpliceLoss()
        {
            return this.AverageSpliceLoss;
        }

        public ThresholdValue GetFiberSectionAttenuation()
        {
            return this.FiberSectionAttenuation;
        }

        /// <summary>The span length limit (the longest span accepted); MaximumSpanLength when no other is set.</summary>
        public ThresholdValue GetMaximumSpanLength()
        {
            return this.MaximumSpanLength ?? this.SpanLength;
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
            return null;
        }

        public ThresholdValue GetCouplerLoss(string name)
        {
            return null;
        }

        public ThresholdValue GetCouplerReflectance(string name)
        {
            return null;
        }

        public ThresholdValue GetSwitchLoss()
        {
            return null;
        }

        public ThresholdValue GetTamLoss()
        {
            return null;
        }

        public ThresholdValue GetSplitterReflectance(string name)
        {
            return null;
        }

        public ThresholdValue GetUnbalancedSplitterReflectance(string name)
        {
            return null;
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

        public virtual object Clone()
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
            return clone;
        }

        private static ThresholdValue Copy(ThresholdValue value)
        {
            return value == null ? null : (ThresholdValue)value.Clone();
        }
    }
}
