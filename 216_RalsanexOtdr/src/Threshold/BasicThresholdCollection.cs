using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// A list of <see cref="BasicThreshold"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class BasicThresholdCollection : Collection<BasicThreshold>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        [NonSerialized]
        private BasicThreshold[] loadedItems;

        public BasicThresholdCollection()
        {
        }

        public BasicThresholdCollection(IList<BasicThreshold> list)
            : base(list)
        {
        }

        /// <summary>
        /// The thresholds for a wavelength (m, within 1 nm) whose fiber kind is among the given ones,
        /// else the first for that wavelength; null when none is.
        /// </summary>
        public BasicThreshold FindByWavelength(double wavelength, FiberTypes fiberTypes)
        {
            BasicThreshold found = null;
            foreach (BasicThreshold item in this.Items)
            {
                if (item == null || Math.Abs(item.Wavelength - wavelength) > 1e-9)
                {
                    continue;
                }
                if (fiberTypes == FiberTypes.None || fiberTypes == FiberTypes.Unspecified || item.FiberTypes == fiberTypes || item.FiberCode.ToFiberTypes().IsOneSet(fiberTypes))
                {
                    return item;
                }
                if (found == null)
                {
                    found = item;
                }
            }
            return found;
        }

        public virtual object Clone()
        {
            BasicThresholdCollection clone = new BasicThresholdCollection();
            foreach (BasicThreshold item in this.Items)
            {
                clone.Add(item == null ? null : (BasicThreshold)item.Clone());
            }
            return clone;
        }
    
        /// <summary>
        /// The thresholds for a wavelength (m, or nm when over 1): the set of that exact wavelength (within 1 nm),
        /// else the set of the nearest nominal wavelength (nm) within 10 nm; null when none is.
        /// </summary>
        public BasicThreshold FindByWavelength(double wavelength)
        {
            double nanometers = wavelength > 1 ? wavelength : wavelength * 1e9;
            BasicThreshold nearest = null;
            double nearestDistance = 10.0;
            foreach (BasicThreshold item in this.Items)
            {
                if (item == null)
                {
                    continue;
                }
                if (!double.IsNaN(item.Wavelength) && item.Wavelength > 0 && Math.Abs(item.Wavelength * 1e9 - nanometers) <= 1.0)
                {
                    return item;
                }
                double distance = Math.Abs(item.NominalWavelength - nanometers);
                if (item.NominalWavelength > 0 && distance <= nearestDistance)
                {
                    nearest = item;
                    nearestDistance = distance;
                }
            }
            return nearest;
        }

        /// <summary>Orders the sets by wavelength.</summary>
        public void Sort()
        {
            List<BasicThreshold> items = new List<BasicThreshold>(this.Items);
            items.Sort((first, second) => first.WavelengthInNanometers.CompareTo(second.WavelengthInNanometers));
            this.Items.Clear();
            foreach (BasicThreshold item in items)
            {
                this.Items.Add(item);
            }
        }

        // Turns one threshold of every set on or off.
        private void ApplyAll(Func<BasicThreshold, ThresholdValue> threshold, bool applicable)
        {
            foreach (BasicThreshold item in this.Items)
            {
                ThresholdValue value = item == null ? null : threshold(item);
                if (value != null)
                {
                    value.Applicable = applicable;
                }
            }
        }

        public void ApplyAllConnectorLoss(bool applicable) { this.ApplyAll(item => item.ConnectorLoss, applicable); }
        public void ApplyAllSpliceLoss(bool applicable) { this.ApplyAll(item => item.SpliceLoss, applicable); }
        public void ApplyAllReflectance(bool applicable) { this.ApplyAll(item => item.Reflectance, applicable); }
        public void ApplyAllFiberSectionAttenuation(bool applicable) { this.ApplyAll(item => item.FiberSectionAttenuation, applicable); }
        public void ApplyAllSpanLoss(bool applicable) { this.ApplyAll(item => item.SpanLoss, applicable); }
        public void ApplyAllSpanLength(bool applicable) { this.ApplyAll(item => item.SpanLength, applicable); }
        public void ApplyAllSpanOrl(bool applicable) { this.ApplyAll(item => item.SpanOrl, applicable); }
        public void ApplyAllFirstConnectorLoss(bool applicable) { this.ApplyAll(item => item.FirstConnectorLoss, applicable); }
        public void ApplyAllLastConnectorLoss(bool applicable) { this.ApplyAll(item => item.LastConnectorLoss, applicable); }
        public void ApplyAllFirstConnectorReflectance(bool applicable) { this.ApplyAll(item => item.FirstConnectorReflectance, applicable); }
        public void ApplyAllLastConnectorReflectance(bool applicable) { this.ApplyAll(item => item.LastConnectorReflectance, applicable); }
        public void ApplyAllSplitterReflectance(bool applicable) { this.ApplyAll(item => item.SplitterReflectance, applicable); }
        // The iOLM catalog (139) turns the dynamic loss budget off when the test configuration defines the link.
        public void ApplyAllDynamicLossBudget(bool applicable) { this.ApplyAll(item => item.DynamicLossBudget, applicable); }

        // The element thresholds of the iOLM plug-in (167): the loss of every splitter ratio, and the thresholds an
        // element name (a custom element) carries, turned on or off together.
        public void ApplyAllSplitterLoss(bool applicable) { this.ApplyAllSplitters(item => item.SplitterTypes, applicable); }
        public void ApplyAllSplitterTwoByNLoss(bool applicable) { this.ApplyAllSplitters(item => item.TwoByNSplitterTypes, applicable); }
        public void ApplyAllNamedConnectorLoss(bool applicable) { this.ApplyAllNamed(item => item.NamedConnectorLoss, applicable); }
        public void ApplyAllNamedReflectance(bool applicable) { this.ApplyAllNamed(item => item.NamedReflectance, applicable); }
        public void ApplyAllNamedSpliceLoss(bool applicable) { this.ApplyAllNamed(item => item.NamedSpliceLoss, applicable); }
        public void ApplyAllNamedCouplerLoss(bool applicable) { this.ApplyAllNamed(item => item.NamedCouplerLoss, applicable); }
        public void ApplyAllNamedCouplerReflectance(bool applicable) { this.ApplyAllNamed(item => item.NamedCouplerReflectance, applicable); }
        public void ApplyAllNamedSplitterLoss(bool applicable) { this.ApplyAllNamed(item => item.NamedSplitterLoss, applicable); }
        public void ApplyAllNamedSplitterReflectance(bool applicable) { this.ApplyAllNamed(item => item.NamedSplitterReflectance, applicable); }
        public void ApplyAllNamedUnbalancedSplitterLoss(bool applicable) { this.ApplyAllNamed(item => item.NamedUnbalancedSplitterLoss, applicable); }
        public void ApplyAllNamedUnbalancedSplitterReflectance(bool applicable) { this.ApplyAllNamed(item => item.NamedUnbalancedSplitterReflectance, applicable); }

        private void ApplyAllSplitters(Func<BasicThreshold, SplitterThresholdCollection> splitters, bool applicable)
        {
            foreach (BasicThreshold item in this.Items)
            {
                SplitterThresholdCollection collection = item == null ? null : splitters(item);
                if (collection == null)
                    continue;
                foreach (SplitterThreshold splitter in collection)
                {
                    if (splitter != null && splitter.Loss != null)
                        splitter.Loss.Applicable = applicable;
                }
            }
        }

        private void ApplyAllNamed(Func<BasicThreshold, NamedThresholdCollection> named, bool applicable)
        {
            foreach (BasicThreshold item in this.Items)
            {
                NamedThresholdCollection collection = item == null ? null : named(item);
                if (collection == null)
                    continue;
                foreach (NamedThreshold threshold in collection)
                {
                    if (threshold != null && threshold.Value != null)
                        threshold.Value.Applicable = applicable;
                }
            }
        }

        /// <summary>
        /// Whether the element thresholds (connector and splice loss, reflectance) are checked: true when one of them is
        /// applicable in a set; setting it turns them on or off in every set.
        /// </summary>
        public bool ApplyThresholdsOnElementsStatus
        {
            get
            {
                foreach (BasicThreshold item in this.Items)
                {
                    if (item != null && ((item.ConnectorLoss != null && item.ConnectorLoss.Applicable) || (item.SpliceLoss != null && item.SpliceLoss.Applicable) || (item.Reflectance != null && item.Reflectance.Applicable)))
                        return true;
                }
                return false;
            }
            set
            {
                this.ApplyAllConnectorLoss(value);
                this.ApplyAllSpliceLoss(value);
                this.ApplyAllReflectance(value);
            }
        }

        /// <summary>Whether the fixed link loss (span loss) is checked; setting it turns it on or off in every set.</summary>
        public bool FixedLinkLossStatus
        {
            get
            {
                foreach (BasicThreshold item in this.Items)
                {
                    if (item != null && item.SpanLoss != null && item.SpanLoss.Applicable)
                        return true;
                }
                return false;
            }
            set { this.ApplyAllSpanLoss(value); }
        }

        /// <summary>
        /// The sets of the given fiber kind for each of the wavelengths (m) that has one (see FindByWavelength), once each.
        /// </summary>
        public List<BasicThreshold> FindAllSupportedThresholds(FiberTypes fiberTypes, IEnumerable<double> wavelengths)
        {
            List<BasicThreshold> found = new List<BasicThreshold>();
            foreach (double wavelength in wavelengths)
            {
                BasicThreshold item = this.FindByWavelength(wavelength, fiberTypes);
                if (item != null && !found.Contains(item))
                    found.Add(item);
            }
            return found;
        }

        // What the OLM model (207) asks of a threshold collection.

        /// <summary>Whether any set holds an applicable threshold; while a file is read (its owner asks in its own
        /// constructor), the sets are those the file holds, which the collection takes again in OnDeserialization.</summary>
        public bool AreThresholdsPresent
        {
            get
            {
                foreach (BasicThreshold item in (IEnumerable<BasicThreshold>)this.loadedItems ?? this.Items)
                {
                    if (item == null)
                        continue;
                    foreach (var property in typeof(BasicThreshold).GetProperties())
                    {
                        if (property.PropertyType == typeof(ThresholdValue))
                        {
                            var value = (ThresholdValue)property.GetValue(item, null);
                            if (value != null && value.Applicable)
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>Whether any set checks the dynamic loss budget.</summary>
        public bool DynamicBudgetLossStatus
        {
            get
            {
                foreach (BasicThreshold item in this.Items)
                {
                    if (item != null && item.DynamicLossBudget != null && item.DynamicLossBudget.Applicable)
                        return true;
                }
                return false;
            }
            set { this.ApplyAll(item => item.DynamicLossBudget, value); }
        }

        /// <summary>
        /// One set combining those of the collection (null entries left aside): of each limit the strictest, the
        /// highest for the minimums (minimum span length and loss, ORL) and the lowest for the others.
        /// </summary>
        public BasicThreshold CombinedThreshold
        {
            get
            {
                BasicThreshold combined = null;
                foreach (BasicThreshold item in this.Items)
                {
                    if (item == null)
                        continue;
                    if (combined == null)
                    {
                        combined = (BasicThreshold)item.Clone();
                        continue;
                    }
                    foreach (var property in typeof(BasicThreshold).GetProperties())
                    {
                        if (property.PropertyType != typeof(ThresholdValue) || !property.CanWrite)
                            continue;
                        var target = (ThresholdValue)property.GetValue(combined, null);
                        var other = (ThresholdValue)property.GetValue(item, null);
                        if (BasicThreshold.IsMinimumLimit(property.Name))
                            BasicThreshold.CombineMax(ref target, other);
                        else
                            BasicThreshold.CombineMin(ref target, other);
                        property.SetValue(combined, target, null);
                    }
                }
                return combined;
            }
        }

        // The sets of the fiber type at the given wavelengths (m); FiberTypes.Invalid takes every fiber type.
        private IEnumerable<BasicThreshold> Select(IEnumerable<double> wavelengths, FiberTypes fiberType)
        {
            foreach (BasicThreshold item in this.Items)
            {
                if (item == null || (fiberType != FiberTypes.Invalid && item.FiberTypes != fiberType))
                    continue;
                foreach (double wavelength in wavelengths)
                {
                    if (Math.Abs(item.Wavelength - wavelength) <= 1e-9)
                    {
                        yield return item;
                        break;
                    }
                }
            }
        }

        private ThresholdValue Combine(IEnumerable<double> wavelengths, FiberTypes fiberType, Func<BasicThreshold, ThresholdValue> threshold, bool highest)
        {
            ThresholdValue result = null;
            foreach (BasicThreshold item in this.Select(wavelengths, fiberType))
            {
                if (highest)
                    BasicThreshold.CombineMax(ref result, threshold(item));
                else
                    BasicThreshold.CombineMin(ref result, threshold(item));
            }
            return result;
        }

        /// <summary>The highest span ORL limit of the sets of the fiber type at these wavelengths, or null.</summary>
        public ThresholdValue GetMaxSpanOrl(IEnumerable<double> wavelengths, FiberTypes fiberType)
        {
            return this.Combine(wavelengths, fiberType, item => item.SpanOrl, true);
        }

        /// <summary>The lowest maximum span length of the sets of the fiber type at these wavelengths, or null.</summary>
        public ThresholdValue GetMinMaximumSpanLength(IEnumerable<double> wavelengths, FiberTypes fiberType)
        {
            return this.Combine(wavelengths, fiberType, item => item.MaximumSpanLength, false);
        }

        /// <summary>The highest minimum span length of the sets of the fiber type at these wavelengths, or null.</summary>
        public ThresholdValue GetMaxMinimumSpanLength(IEnumerable<double> wavelengths, FiberTypes fiberType)
        {
            return this.Combine(wavelengths, fiberType, item => item.MinimumSpanLength, true);
        }

        /// <summary>
        /// Gives the sets of no fiber type the fiber type of their wavelength's mode (the first fiber type the OLM
        /// thresholds keep per mode).
        /// </summary>
        public void AdjustMissingFiberTypes()
        {
            foreach (BasicThreshold item in this.Items)
            {
                if (item != null && (item.FiberTypes == FiberTypes.None || item.FiberTypes == FiberTypes.Unspecified) && item.Wavelength > 0)
                    item.FiberTypes = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(item.Wavelength) ? FiberTypes.SmoothDecreasing1310To1550Sm : FiberTypes.Smooth1300Mm;
            }
        }

        /// <summary>
        /// The sets of the standard of that key: one per wavelength and fiber type of its values, the global values (of
        /// any wavelength) left out.
        /// </summary>
        public static BasicThresholdCollection BuildBasicThresholdCollectionFromStandardByKey(string key)
        {
            return Build(key, false);
        }

        /// <summary>The sets of the standard of that key, with a set for its global values (of any wavelength).</summary>
        public static BasicThresholdCollection BuildBasicThresholdCollectionWithGlobalThresholdsFromStandardByKey(string key)
        {
            return Build(key, true);
        }

        private static BasicThresholdCollection Build(string key, bool withGlobalThresholds)
        {
            var collection = new BasicThresholdCollection();
            var standard = Standard.StandardsRepository.Instance.FindStandardByKey(key);
            if (standard == null || standard.Values == null)
                return collection;
            foreach (Standard.ThresholdValue value in standard.Values)
            {
                double wavelength = value.Wavelength;
                if (value.Wavelength.IsAny && !withGlobalThresholds)
                    continue;
                BasicThreshold set = null;
                foreach (BasicThreshold item in collection)
                {
                    if (item.FiberTypes == value.FiberTypes && Math.Abs(item.Wavelength - wavelength) <= 1e-9)
                        set = item;
                }
                if (set == null)
                {
                    set = new BasicThreshold { Wavelength = wavelength, FiberTypes = value.FiberTypes };
                    collection.Add(set);
                }
                var threshold = new ThresholdValue { Fail = value.Fail, Applicable = value.IsEnabled };
                switch (value.Kind)
                {
                    case Standard.ValueKind.LinkLoss: set.MaximumSpanLoss = threshold; break;
                    case Standard.ValueKind.MinLinkLoss: set.MinimumSpanLoss = threshold; break;
                    case Standard.ValueKind.LinkLength: set.MaximumSpanLength = threshold; break;
                    case Standard.ValueKind.LinkOrl: set.SpanOrl = threshold; break;
                    case Standard.ValueKind.Attenuation: set.FiberSectionAttenuation = threshold; break;
                    case Standard.ValueKind.ConnectorLoss: set.ConnectorLoss = threshold; break;
                    case Standard.ValueKind.SpliceLoss: set.SpliceLoss = threshold; break;
                    case Standard.ValueKind.ConnectorReflectance: set.Reflectance = threshold; break;
                    case Standard.ValueKind.DynamicLinkLossOffset: set.DynamicLossBudget = threshold; break;
                    case Standard.ValueKind.DynamicFirstConnectorLoss: set.FirstConnectorLoss = threshold; break;
                    case Standard.ValueKind.DynamicLastConnectorLoss: set.LastConnectorLoss = threshold; break;
                }
            }
            return collection;
        }

        /// <summary>The sets read from a settings file.</summary>
        protected BasicThresholdCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            this.loadedItems = (BasicThreshold[])info.GetValue("items", typeof(BasicThreshold[]));
            foreach (BasicThreshold item in this.loadedItems)
            {
                this.Add(item);
            }
        }

        // A BinaryFormatter may fill the sets of the array only after the constructor ran: they are taken again then.
        public virtual void OnDeserialization(object sender)
        {
            if (this.loadedItems != null)
            {
                this.Clear();
                foreach (BasicThreshold item in this.loadedItems)
                {
                    this.Add(item);
                }
                this.loadedItems = null;
            }
        }

        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            BasicThreshold[] items = new BasicThreshold[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }
}
}
