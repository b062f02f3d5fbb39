/*
 * Converts threshold sets in both directions between OltsThresholds and BasicPMThresholdGroup, and
 * both directions use the id "$mt". Going forward, the manual power and loss values are gathered
 * into one BasicPMThreshold per wavelength. Going back, each applicable, finite limit becomes a
 * value, with fiber types inferred from the wavelength. A round trip does not keep everything:
 * fiber types are dropped going forward, and power unit and fiber code are set to fixed values.
 */
namespace Ralsanex.Oltsx.Thresholds {
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Umm.Olts;
    
    public static class OltsThresholdsExtensions {
        public static BasicPMThresholdGroup ToBasicPMThresholdGroup(this OltsThresholds oltsThresholds) {
            BasicPMThresholdGroup thGroup = new BasicPMThresholdGroup();
            thGroup.Id = "$mt";
            thGroup.Elements = new BasicPMThresholdCollection();
            // Only the three manual kinds are mapped, and values of any other kind are skipped.
            foreach (ThresholdValue thValue in oltsThresholds.Values) {
                if (((((thValue.Kind == ValueKind.MinManualPower) 
                            || (thValue.Kind == ValueKind.MaxManualPower)) 
                            || (thValue.Kind == ValueKind.MaxManualLoss)))) {
                    // Values that share a wavelength go into one element. For example,
                    // MinManualPower at 1310 and MaxManualLoss at 1310 give a single element with
                    // MinimumPower and MaximumLoss set. A later value of the same kind and
                    // wavelength replaces the earlier one.
                    BasicPMThreshold item = thGroup.Elements.FindByWavelength(thValue.Wavelength.Value);
                    if ((item == null)) {
                        item = new BasicPMThreshold();
                        item.Wavelength = thValue.Wavelength.Value;
                        // These defaults are written only when the element for a wavelength is
                        // first created.
                        item.MinimumPowerUnit = Ralsanex.Kernos.Unit.dBm;
                        item.FiberCode = Ralsanex.Kernos.Optical.FiberCode.SMF_28_GPO_3;
                        thGroup.Elements.Add(item);
                    }
                    Ralsanex.Kernos.Threshold.ThresholdValue pmThValue = new Ralsanex.Kernos.Threshold.ThresholdValue();
                    pmThValue.Fail = thValue.Fail;
                    // Each copied limit is marked applicable, so ToOltsThresholds keeps it as long
                    // as Fail is finite.
                    pmThValue.Applicable = true;
                    if ((thValue.Kind == ValueKind.MinManualPower)) {
                        pmThValue.ThresholdValueType = OltsValueType.AbsolutePower;
                        item.MinimumPower = pmThValue;
                    }
                    else if ((thValue.Kind == ValueKind.MaxManualPower)) {
                        pmThValue.ThresholdValueType = OltsValueType.AbsolutePower;
                        item.MaximumPower = pmThValue;
                    }
                    else if ((thValue.Kind == ValueKind.MaxManualLoss)) {
                        pmThValue.ThresholdValueType = OltsValueType.Loss;
                        item.MaximumLoss = pmThValue;
                    }
                }
            }
            return thGroup;
        }
        
        public static OltsThresholds ToOltsThresholds(this BasicPMThresholdGroup pmThresholdGroup) {
            OltsThresholds ret = new OltsThresholds("$mt");
            // A null group or a null element list gives an empty "$mt" set rather than an
            // exception.
            if (((pmThresholdGroup != null) 
                        && (pmThresholdGroup.Elements != null))) {
                foreach (BasicPMThreshold item in pmThresholdGroup.Elements) {
                    Wavelength wave = new Wavelength(item.Wavelength);
                    // Fiber types are inferred from the wavelength alone and ignore the element's
                    // FiberCode. Multimode wavelengths get all of OM1 to OM5, and any other
                    // wavelength gets OS1 and OS2.
                    FiberTypes ft = (wave.IsMultiMode() ? (FiberTypes.OM1 | FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5) : (FiberTypes.OS1 | FiberTypes.OS2));
                    // A limit is kept only if it is present, applicable and has a finite Fail. NaN
                    // and infinite values are dropped, so one element gives zero to three values.
                    if (((item.MinimumPower != null) 
                                && (((item.MinimumPower.Applicable 
                                    && (!(double.IsNaN(item.MinimumPower.Fail) 
                                            || double.IsInfinity(item.MinimumPower.Fail))))) 
                                    && (!(double.IsNaN(item.MinimumPower.Fail) || double.IsInfinity(item.MinimumPower.Fail)))))) {
                        ret.Values.Add(new ThresholdValue(ValueKind.MinManualPower, ft, wave, item.MinimumPower.Fail));
                    }
                    if (((item.MaximumPower != null) 
                                && (item.MaximumPower.Applicable 
                                && (!(double.IsNaN(item.MaximumPower.Fail) 
                                        || double.IsInfinity(item.MaximumPower.Fail)))))) {
                        ret.Values.Add(new ThresholdValue(ValueKind.MaxManualPower, ft, wave, item.MaximumPower.Fail));
                    }
                    if (((item.MaximumLoss != null) 
                                && (item.MaximumLoss.Applicable 
                                && (!(double.IsNaN(item.MaximumLoss.Fail) 
                                        || double.IsInfinity(item.MaximumLoss.Fail)))))) {
                        ret.Values.Add(new ThresholdValue(ValueKind.MaxManualLoss, ft, wave, item.MaximumLoss.Fail));
                    }
                }
            }
            return ret;
        }
    }
}
