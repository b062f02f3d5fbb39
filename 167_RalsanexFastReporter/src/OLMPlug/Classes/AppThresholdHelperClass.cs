/*
 * Builds the editable threshold rows (ThresholdItem) that hold OLM fail limits, and writes edited
 * rows back into measurement threshold objects. A single lazily created instance holds two
 * splitter-loss default tables keyed by split count. The row builders read those tables, or a
 * fresh DefaultValues, for each row's range and default. The Fill methods take the stored rows for
 * a fiber type from OlmProperties, or build default rows when none are stored, and pass each row
 * to AssignAppThresholdToMes, which matches rows by Name and copies apply flags and fail values
 * into a BasicThreshold. Other methods copy configuration thresholds into measurements or restore
 * thresholds read from file.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.iOLM.Classes;
    using Ralsanex.FastReporter.Outputs.Chart;
    using Ralsanex.FastReporter.OtdrOlm;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Olm;
    using Ralsanex.Olm.Settings;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Otdr.Value;
    using Ralsanex.FastReporter.OtdrOlm.Chart;
    using System;
    using System.Globalization;
    using System.Linq;
    using Ralsanex.Olm.SignalProcessing;
    using Ralsanex.FastReporter.ContractLayer.Appearance;
    using Ralsanex.FastReporter.ProductManagement;
    using Ralsanex.FastReporter.LinkViewData.Viewer;
    using Ralsanex.FastReporter.iOLM.Properties;

    /// <summary>
    /// threshold.
    /// </summary>
    public class AppThresholdHelperClass
    {
        /// <summary>
        /// app threshold helper.
        /// </summary>
        private static AppThresholdHelperClass appThresholdHelper;

        /// <summary>
        /// Prevents a default instance of the <see cref="AppThresholdHelperClass"/> class from being created.
        /// </summary>
        private AppThresholdHelperClass()
        {
            // Every builder method below also creates its own DefaultValues. The constructor only
            // seeds the two splitter-loss tables, and they then live as long as the single
            // instance that CreateInstance hands out.
            DefaultValues defaultValues = new DefaultValues();
            // Both tables are filled before CreateInstance returns. GetMaxSplitterRatio,
            // GetMaxTwoByNSplitterRatio and the element builder index into them, so they can rely
            // on the tables being ready.
            this.SetSplitterDefaultValue(defaultValues);
            this.Set2ByNSplitterDefaultValues(defaultValues);
        }

        /// <summary>
        /// Set 2 by N splitter default values.
        /// </summary>
        /// <param name="defaultValues">Default values.</param>
        private void Set2ByNSplitterDefaultValues(DefaultValues defaultValues)
        {
            // Keys are the N of a 2:N splitter (2, 4, 8, 16, 32, 64, 128), the same number callers
            // parse after the colon in strings such as "2:16". A parsed ratio outside these seven
            // keys makes the Dictionary indexer throw KeyNotFoundException in the lookups that
            // read this table.
            this.TwoByNSplitterLossDefaultValue = new System.Collections.Generic.Dictionary<int, double>();
            this.TwoByNSplitterLossDefaultValue.Add(2, defaultValues.DefaultSplitterLoss2By2);
            this.TwoByNSplitterLossDefaultValue.Add(4, defaultValues.DefaultSplitterLoss2By4);
            this.TwoByNSplitterLossDefaultValue.Add(8, defaultValues.DefaultSplitterLoss2By8);
            this.TwoByNSplitterLossDefaultValue.Add(16, defaultValues.DefaultSplitterLoss2By16);
            this.TwoByNSplitterLossDefaultValue.Add(32, defaultValues.DefaultSplitterLoss2By32);
            this.TwoByNSplitterLossDefaultValue.Add(64, defaultValues.DefaultSplitterLoss2By64);
            this.TwoByNSplitterLossDefaultValue.Add(128, defaultValues.DefaultSplitterLoss2By128);
        }

        /// <summary>
        /// Set splitter default values.
        /// </summary>
        /// <param name="defaultValues">Default values.</param>
        private void SetSplitterDefaultValue(DefaultValues defaultValues)
        {
            // Holds the same seven keys for 1:N splitters. Example: "1:32" parses to 32 and reads
            // SplitterLossDefaultValue[32]. A new Dictionary is assigned on each call, so Add
            // never meets a key left over from an earlier fill.
            this.SplitterLossDefaultValue = new System.Collections.Generic.Dictionary<int, double>();
            this.SplitterLossDefaultValue.Add(2, defaultValues.DefaultSplitterLoss1By2);
            this.SplitterLossDefaultValue.Add(4, defaultValues.DefaultSplitterLoss1By4);
            this.SplitterLossDefaultValue.Add(8, defaultValues.DefaultSplitterLoss1By8);
            this.SplitterLossDefaultValue.Add(16, defaultValues.DefaultSplitterLoss1By16);
            this.SplitterLossDefaultValue.Add(32, defaultValues.DefaultSplitterLoss1By32);
            this.SplitterLossDefaultValue.Add(64, defaultValues.DefaultSplitterLoss1By64);
            this.SplitterLossDefaultValue.Add(128, defaultValues.DefaultSplitterLoss1By128);
        }

        /// <summary>
        /// Create instance.
        /// <returns>Returns create instance.</returns>
        /// </summary>
        public static AppThresholdHelperClass CreateInstance()
        {
            // The first call runs the private constructor and fills both tables. Later calls
            // return the same object, so SplitterLossDefaultValue and
            // TwoByNSplitterLossDefaultValue are shared by every caller, and a change made through
            // one reference is seen by all.
            if (appThresholdHelper == null)
            {
                appThresholdHelper = new AppThresholdHelperClass();
            }

            return appThresholdHelper;
        }

        /// <summary>
        /// Gets the splitter loss default value.
        /// </summary>
        /// <value>The splitter loss default value.</value>
        public System.Collections.Generic.Dictionary<int, double> SplitterLossDefaultValue { get; private set; }

        /// <summary>
        /// Gets the two by n splitter loss default value.
        /// </summary>
        /// <value>The two by n splitter loss default value.</value>
        public System.Collections.Generic.Dictionary<int, double> TwoByNSplitterLossDefaultValue { get; private set; }

        /// <summary>
        /// Gets the maximum link loss.
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMaximumLinkLoss(double wavelength, double failValue, bool isApply, FiberTypes fiberTypes)
        {
            // Decimal places come from the current loss formatter, so the fail value shows at the
            // precision used for loss elsewhere. The attenuation, ORL and reflectance builders
            // read the matching formatter instead.
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            DefaultValues defaultValues = new DefaultValues();
            // Single-mode and multimode fibers get different default fail values. The allowed
            // range, MinimumLinkLoss to MaximumLinkLoss, is the same for both.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmMaximumLinkLoss : defaultValues.DefaultMmMaximumLinkLoss;
            // The Field keeps the caller's current apply flag together with a default for that
            // flag. The default comes from OtdrOlmValueRange and does not depend on isApply.
            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumLinkLossApplyDefaultValue);
            // RangeField takes the value first and then, in order, the unit, the decimal places,
            // the minimum, the maximum and the default. Every builder in this class passes its
            // arguments in that order.
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumLinkLoss, defaultValues.MaximumLinkLoss, defaultValue);
            // GreaterThenEqual makes the fail value an upper limit. The name
            // Resources.MAXIMUM_LINK_LOSS is the key AssignAppThresholdToMes uses to route this
            // row into MaximumSpanLoss.
            return this.GetThreshold(Resources.MAXIMUM_LINK_LOSS, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the maximum attenuation.
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMaximumAttenuation(double wavelength, double failValue, bool isApply)
        {
            // Attenuation precision comes from the attenuation formatter, not the loss formatter.
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Attenuation);
            DefaultValues defaultValues = new DefaultValues();
            // Unlike most rows, the default for the apply flag is the literal false rather than an
            // OtdrOlmValueRange constant.
            Field isApplyValue = new Field(string.Empty, isApply, false);
            // The stored attenuation limits are multiplied by 1000 so the row works in dB/km.
            // AssignAppThresholdToMes divides by 1000 on the way back. Example: a stored 0.0003
            // shows as 0.3, and an edited 0.3 is written back as 0.0003.
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB/km", significantDigit, defaultValues.MinimumFiberAttenuation * 1000, defaultValues.MaximumFiberAttenuation * 1000, defaultValues.DefaultFiberAttenuation * 1000);
            // AssignAppThresholdToMes does not put this row into a ThresholdValue. The apply flag
            // becomes IncludeFiberAttenuationInDynamicLossBudget, and the value divided by 1000
            // becomes FiberAttenuationDynamicLossBudget.
            return this.GetThreshold(Resources.MAXIMUM_ATTENUATION, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the fiber section attenuation.
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetFiberSectionAttenuation(double wavelength, double failValue, bool isApply)
        {
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Attenuation);
            DefaultValues defaultValues = new DefaultValues();
            Field isApplyValue = new Field(string.Empty, isApply, false);
            // Uses the same ×1000 scaling, range and unit as GetMaximumAttenuation, so both
            // attenuation rows show the same dB/km figures for the same stored values.
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB/km", significantDigit, defaultValues.MinimumFiberAttenuation * 1000, defaultValues.MaximumFiberAttenuation * 1000, defaultValues.DefaultFiberAttenuation * 1000);
            // Only the name differs from GetMaximumAttenuation. FiberSectionAttenuation routes the
            // row into the FiberSectionAttenuation ThresholdValue, whose Fail receives the edited
            // value divided by 1000.
            return this.GetThreshold(Resources.FiberSectionAttenuation, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the minimum link loss.
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMinimumLinkLoss(double wavelength, double failValue, bool isApply, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Single-mode fibers take DefaultSmMinimumLinkLoss and multimode fibers
            // DefaultMmMinimumLinkLoss. The range is the same link-loss range the maximum row
            // uses.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmMinimumLinkLoss : defaultValues.DefaultMmMinimumLinkLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MinimumLinkLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumLinkLoss, defaultValues.MaximumLinkLoss, defaultValue);
            // LessThenEqual makes this a lower limit, the opposite of GetMaximumLinkLoss. Both
            // rows share the range MinimumLinkLoss to MaximumLinkLoss, so this builder does not
            // keep the minimum below the maximum.
            return this.GetThreshold(Resources.MINIMUM_LINK_LOSS, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.LessThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the maximum link orl.
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMaximumLinkOrl(double wavelength, double failValue, bool isApply, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmMaximumLinkOrl : defaultValues.DefaultMmMaximumLinkOrl;
            // ORL precision comes from the ORL formatter.
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Orl);
            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.LinkOrlApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumLinkOrl, defaultValues.MaximumLinkOrl, defaultValue);
            // The wavelength argument is not passed on; the row is built with a null wavelength.
            // That is why CreateNewWavelengthIndependentThresholds can pass NaN. LessThenEqual
            // makes the fail value a lower limit, and the name LINK_ORL routes the row into
            // SpanOrl.
            return this.GetThreshold(Resources.LINK_ORL, string.Empty, isApplyValue, failRange, null, null, ThresholdComparator.LessThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the max undirectional splice loss.
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="thresholdName">threshold name.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetMaxUndirSpliceLoss(double wavelength, double failValue, bool isApply, string thresholdName, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // The default fail value depends on whether the fiber is single-mode or multimode. The
            // allowed splice range is the same for both.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmSpliceLoss : defaultValues.DefaultMmSpliceLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSpliceLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumSpliceLoss, defaultValues.MaximumSpliceLoss, defaultValue);
            // The caller chooses the name. CreateNewThresholdForElementsThresholds calls this
            // builder twice, once with MAXIMUM_SPLICE_LOSS and once with
            // MAXIMUM_BIDIR_SPLICE_LOSS, and the measurement type later decides which of the two
            // is written into SpliceLoss. "Splice Loss" is stored as ThresholdsTypeLoss, and the
            // display name passed on is empty.
            return this.GetThreshold(thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, string.Empty, "Splice Loss");
        }

        /// <summary>
        /// Gets the max undirectional connector loss.
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="thresholdName">threshold name.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetMaxUndirConnectorLoss(double wavelength, double failValue, bool isApply, string thresholdName, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Connector loss defaults also depend on the fiber mode, with one shared range from
            // MinimumConnectorLoss to MaximumConnectorLoss.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorLoss : defaultValues.DefaultMmConnectorLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValue);
            // This builder is also called twice, with MAXIMUM_CONNECTOR_LOSS and
            // MAXIMUM_BIDIR_CONNECTOR_LOSS. UpdateUnidirThresholds reads the first name and
            // UpdateBidirThresholds reads the second, and both write ConnectorLoss. The row is
            // tagged "Connector Loss".
            return this.GetThreshold(thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, string.Empty, "Connector Loss");
        }

        /// <summary>
        /// Gets the first connector loss.
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="groupType">group type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetFirstConnectorLoss(double wavelength, double failValue, bool isApply, string groupName, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            Field isApplyValue = null;
            RangeField failRange = null;
            // NaN, positive infinity and negative infinity are replaced by
            // DefaultFirstConnectorLoss, so the RangeField always gets a finite number. Example:
            // double.PositiveInfinity becomes the default before the field is built. fiberTypes
            // does not change the default here.
            if (double.IsNaN(failValue) || double.IsInfinity(failValue))
            {
                failValue = defaultValues.DefaultFirstConnectorLoss;
            }

            isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
            failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValues.DefaultFirstConnectorLoss);
            // The field is marked AllowEmpty. When the row is written back, a blank DisplayValue
            // makes the update methods store the range's DefaultValue instead of unboxing Value.
            failRange.AllowEmpty = true;

            // The name is groupName, then ";", then FIRST_CONNECTOR_LOSS. With groupName =
            // MAXIMUM_CONNECTOR_LOSS, as the element builder passes, the name equals the string
            // UpdateUnidirThresholds compares for FirstConnectorLoss. With
            // MAXIMUM_BIDIR_CONNECTOR_LOSS it equals the string UpdateBidirThresholds compares.
            // Any other group matches neither.
            string thresholdName = groupName + ";" + Resources.FIRST_CONNECTOR_LOSS;

            // The display name is only the child label after three spaces, while Name keeps the
            // group prefix. The row is tagged "Connector Loss".
            return this.GetThreshold(thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + Resources.FIRST_CONNECTOR_LOSS, "Connector Loss");
        }

        /// <summary>
        /// Gets the last connector loss.
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="groupType">group type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetLastConnectorLoss(double wavelength, double failValue, bool isApply, string groupName, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();

            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            Field isApplyValue = null;
            RangeField failRange = null;
            // Non-finite input falls back to DefaultLastConnectorLoss, just as the first-connector
            // row falls back to its own default.
            if (double.IsNaN(failValue) || double.IsInfinity(failValue))
            {
                failValue = defaultValues.DefaultLastConnectorLoss;
            }

            isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
            failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValues.DefaultLastConnectorLoss);
            failRange.AllowEmpty = true;
            // Follows the group;child naming of GetFirstConnectorLoss, with LAST_CONNECTOR_LOSS as
            // the child.
            string thresholdName = groupName + ";" + Resources.LAST_CONNECTOR_LOSS;

            return this.GetThreshold(thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + Resources.LAST_CONNECTOR_LOSS, "Connector Loss");
        }

        /// <summary>
        /// Gets the threshold.
        /// <param name="name">Named.</param>
        /// <param name="predefinedThresholdName">predefined threshold name.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="warningValue">warning value.</param>
        /// <param name="waveLength">wave length.</param>
        /// <param name="comparisonOperator">comparison operator.</param>
        /// <param name="thresholdType">threshold type.</param>
        /// <param name="isAbsoluteComparision">is absolute comparision.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetThreshold(string name, string predefinedThresholdName, Field isApply, RangeField failValue, RangeField warningValue, double? waveLength, ThresholdComparator comparisonOperator, ThresholdType thresholdType, bool isAbsoluteComparision, string displayName)
        {
            // Passes string.Empty for the constructor argument between isAbsoluteComparision and
            // displayName. ThresholdsTypeLoss is left as the ThresholdItem constructor sets it.
            return new ThresholdItem(name, predefinedThresholdName, isApply, failValue, warningValue, waveLength, comparisonOperator, thresholdType, isAbsoluteComparision, string.Empty, displayName);
        }

        /// <summary>
        /// Gets the max connector reflectance.
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="thresholdName">threshold name.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMaxConnectorReflectance(double wavelength, double failValue, bool isApply, string thresholdName, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Connector reflectance defaults depend on the fiber mode, and precision comes from
            // the reflectance formatter.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorReflectance : defaultValues.DefaultMmConnectorReflectance;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValue);
            // isAbsoluteComparision is false here, as it is for the first/last connector
            // reflectance rows and the splitter reflectance rows, while the named reflectance rows
            // pass true. Only the name MAXIMUM_CONNECTOR_REFLECTANCE is routed into Reflectance by
            // AssignAppThresholdToMes.
            return this.GetThreshold(thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, false);
        }

        /// <summary>
        /// Gets the first connector reflectance.
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="thresholdName">threshold name.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetFirstConnectorReflectance(double wavelength, double failValue, bool isApply, string thresholdName, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            // Non-finite input becomes DefaultFirstConnectorReflectance, which is also the range
            // default. A blanked field and a NaN input therefore end up at the same number.
            if (double.IsNaN(failValue) || double.IsInfinity(failValue))
            {
                failValue = defaultValues.DefaultFirstConnectorReflectance;
            }

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValues.DefaultFirstConnectorReflectance);
            // AllowEmpty is paired with the blank-DisplayValue fallback in the
            // FirstConnectorReflectance branch of AssignAppThresholdToMes.
            failRange.AllowEmpty = true;

            // thresholdName serves as the group prefix. With MAXIMUM_CONNECTOR_REFLECTANCE, as the
            // element builder passes, the name matches the FirstConnectorReflectance branch of
            // AssignAppThresholdToMes. The row is tagged "Connector Reflectance".
            return this.GetThreshold(thresholdName + ";" + Resources.FIRST_CONNECTOR_REFLECTANCE, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, false, "   " + Resources.FIRST_CONNECTOR_REFLECTANCE, "Connector Reflectance");
        }

        /// <summary>
        /// Gets the last connector reflectance.
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="thresholdName">threshold name.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetLastConnectorReflectance(double wavelength, double failValue, bool isApply, string thresholdName, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            // Non-finite input becomes DefaultLastConnectorReflectance.
            if (double.IsNaN(failValue) || double.IsInfinity(failValue))
            {
                failValue = defaultValues.DefaultLastConnectorReflectance;
            }

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValues.DefaultLastConnectorReflectance);
            failRange.AllowEmpty = true;

            // With MAXIMUM_CONNECTOR_REFLECTANCE as thresholdName, the name matches the
            // LastConnectorReflectance branch of AssignAppThresholdToMes.
            return this.GetThreshold(thresholdName + ";" + Resources.LAST_CONNECTOR_REFLECTANCE, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, false, "   " + Resources.LAST_CONNECTOR_REFLECTANCE, "Connector Reflectance");
        }

        /// <summary>
        /// Gets the max splitter ratio.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="splitterRatio">splitter ratio.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetMaxSplitterRatio(double wavelength, double failValue, bool isApply, string splitterRatio)
        {
            ushort loss = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            // splitterRatio must look like "1:N", because Split(':')[1] takes the part after the
            // colon, so "1:16" gives 16. A string with no colon throws IndexOutOfRangeException, a
            // non-numeric part throws FormatException, and an N that is not one of the seven table
            // keys throws KeyNotFoundException on the next line.
            int ratio = int.Parse(splitterRatio.Split(':')[1]);
            double defaultValue = this.SplitterLossDefaultValue[ratio];
            // GetMaxMinRange gives each split count its own allowed range, so a 1:2 splitter and a
            // 1:128 splitter are limited differently.
            OtdrOlmRange olmRange = this.GetMaxMinRange(ratio);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", loss, olmRange.MinAllowedValue, olmRange.MaxAllowedValue, defaultValue);

            // The ratio string itself becomes PredefinedThresholdName. AssignAppThresholdToMes
            // compares it with "1:" + SplitterThreshold.Ratio to find the splitter to update. The
            // visible name is built from MAXIMUM_SPLITTER_LOSS_NEW using the current culture.
            return this.GetThreshold(string.Format(CultureInfo.CurrentCulture, Resources.MAXIMUM_SPLITTER_LOSS_NEW, splitterRatio), splitterRatio, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the unbalanced splitter threshold.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="splitterRatio">splitter ratio.</param>
        /// <param name="ratio">ratio.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetUnbalancedSplitterThreshold(double wavelength, double failValue, bool isApply, double maxFailValue, double minFailValue, int splitterRatio, float ratio, string tag)
        {
            // The default fail value always comes from CreateDefault for this branch ratio and
            // split count. The tag only changes where the range bounds come from.
            UnbalancedSplitterThreshold unbalancedSplitterThreshold = UnbalancedSplitterThreshold.CreateDefault(ratio, splitterRatio);
            // With a non-empty tag, the CreateMaximum and CreateMinimum overloads that take the
            // tag are used. Without a tag, the two-argument overloads are used.
            var maximumThreshold = string.IsNullOrEmpty(tag) ? UnbalancedSplitterThreshold.CreateMaximum(ratio, splitterRatio) : UnbalancedSplitterThreshold.CreateMaximum(ratio, splitterRatio, tag);
            UnbalancedSplitterThreshold unbalancedSplitterMaxThreshold = maximumThreshold;
            var minimumThreshold = string.IsNullOrEmpty(tag) ? UnbalancedSplitterThreshold.CreateMinimum(ratio, splitterRatio) : UnbalancedSplitterThreshold.CreateMinimum(ratio, splitterRatio, tag);
            UnbalancedSplitterThreshold unbalancedSplitterMinThreshold = minimumThreshold;

            // The "1:N" label for the split count. Example: splitterRatio = 8 gives "1:8".
            string splitter = string.Concat("1:", splitterRatio.ToString());
            // ratio is scaled to a percentage and converted with Convert.ToUInt16, which rounds to
            // the nearest integer instead of truncating, so float error in 0.3f × 100 still gives
            // 30. splitterUsed then becomes "30/70". ratio must be non-negative, or the conversion
            // throws OverflowException.
            ushort mainBranch = System.Convert.ToUInt16(ratio * 100);
            string splitterUsed = string.Format(CultureInfo.CurrentCulture, "{0}/{1}", mainBranch.ToString(), 100 - mainBranch);

            // A NaN fail value produces no row: the method returns null, so callers must check the
            // result before adding it to a list.
            if (double.IsNaN(failValue) == false)
            {
                Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
                // Three decimal places are fixed here instead of coming from the loss formatter.
                // With an empty tag, the bounds are the ThruLoss fail values of the minimum and
                // maximum thresholds. With a tag, they are the caller's minFailValue and
                // maxFailValue.
                RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", (ushort)3, string.IsNullOrEmpty(tag) ? unbalancedSplitterMinThreshold.ThruLoss.Fail : minFailValue, string.IsNullOrEmpty(tag) ? unbalancedSplitterMaxThreshold.ThruLoss.Fail : maxFailValue, unbalancedSplitterThreshold.ThruLoss.Fail);

                // PredefinedThresholdName joins the split count, the branch ratio and the tag with
                // '|'. string.Format without a provider formats the float in the current culture,
                // so ratio 0.3 gives "Splitter|8|0.3", or "Splitter|8|0,3" under a comma-decimal
                // culture.
                string predefinedThresholdName = tag.Equals(string.Empty) ? string.Format("Splitter|{0}|{1}", splitterRatio, ratio) : string.Format("Splitter|{0}|{1}|{2}", splitterRatio, ratio, tag);
                // The label starts with either the percentage split or the tag, then the "1:N"
                // label and Resources.Thru. Example: "30/70 1:8 " followed by that resource text.
                string splitterRatioValue = tag.Equals(string.Empty) ? splitterUsed + " " + splitter + " " + Resources.Thru : tag + " " + splitter + " " + Resources.Thru;

                // Name is UnbalancedLossThreshold + ";" + label, and the display name is the label
                // after three spaces. This is the same group;child scheme the named rows use.
                return new ThresholdItem(Resources.UnbalancedLossThreshold + ";" + splitterRatioValue, predefinedThresholdName, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, string.Empty, "   " + splitterRatioValue);
            }

            return null;
        }

        /// <summary>
        /// Gets the unbalanced port threshold.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="splitterRatio">splitter ratio.</param>
        /// <param name="ratio">ratio.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetUnbalancedPortThreshold(double wavelength, double failValue, bool isApply, double maxFailValue, double minFailValue, int splitterRatio, float ratio, string tag)
        {
            // Works like GetUnbalancedSplitterThreshold but reads TapLoss instead of ThruLoss,
            // ends the label with Resources.Tap, and starts the predefined name with "Port|". Here
            // CreateMaximum and CreateMinimum are always called without the tag.
            UnbalancedSplitterThreshold unbalancedSplitterThreshold = UnbalancedSplitterThreshold.CreateDefault(ratio, splitterRatio);
            UnbalancedSplitterThreshold unbalancedSplitterMaxThreshold = UnbalancedSplitterThreshold.CreateMaximum(ratio, splitterRatio);
            UnbalancedSplitterThreshold unbalancedSplitterMinThreshold = UnbalancedSplitterThreshold.CreateMinimum(ratio, splitterRatio);
            string splitter = string.Concat("1:", splitterRatio.ToString());
            ushort mainBranch = System.Convert.ToUInt16(ratio * 100);
            string splitterUsed = string.Format(CultureInfo.CurrentCulture, "{0}/{1}", mainBranch.ToString(), 100 - mainBranch);

            // The NaN test comes after the label strings are built, but the outcome matches the
            // splitter variant: null and no row.
            if (double.IsNaN(failValue))
            {
                return null;
            }

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
            // Precision is fixed at three decimals. The bounds come from TapLoss of the minimum
            // and maximum thresholds when tag is empty, and from the caller's values otherwise.
            // The default is the CreateDefault TapLoss.
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", (ushort)3, string.IsNullOrEmpty(tag) ? unbalancedSplitterMinThreshold.TapLoss.Fail : minFailValue, string.IsNullOrEmpty(tag) ? unbalancedSplitterMaxThreshold.TapLoss.Fail : maxFailValue, unbalancedSplitterThreshold.TapLoss.Fail);

            // Example: splitterRatio 8, ratio 0.3f and an empty tag give "Port|8|0.3". The float
            // is formatted in the current culture.
            string predefinedThresholdName = tag.Equals(string.Empty) ? string.Format("Port|{0}|{1}", splitterRatio, ratio) : string.Format("Port|{0}|{1}|{2}", splitterRatio, ratio, tag);
            string splitterRatioValue = tag.Equals(string.Empty) ? splitterUsed + " " + splitter + " " + Resources.Tap : tag + " " + splitter + " " + Resources.Tap;
            return new ThresholdItem(Resources.UnbalancedLossThreshold + ";" + splitterRatioValue, predefinedThresholdName, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, string.Empty, "   " + splitterRatioValue);
        }

        /// <summary>
        /// Gets the max two by n splitter ratio.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="splitterRatio">splitter ratio.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetMaxTwoByNSplitterRatio(double wavelength, double failValue, bool isApply, string splitterRatio)
        {
            ushort loss = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            // Expects "2:N". The N after the colon indexes TwoByNSplitterLossDefaultValue and
            // GetTwoByNMaxMinRange, so "2:4" reads the 2:4 default and the 2:4 bounds. The parsing
            // and key errors are the same as for the 1:N builder.
            int ratio = int.Parse(splitterRatio.Split(':')[1]);
            double defaultValue = this.TwoByNSplitterLossDefaultValue[ratio];
            OtdrOlmRange olmRange = this.GetTwoByNMaxMinRange(ratio);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", loss, olmRange.MinAllowedValue, olmRange.MaxAllowedValue, defaultValue);

            // The predefined name "2:N" is what AssignAppThresholdToMes compares with "2:" + Ratio
            // across TwoByNSplitterTypes. A "1:N" row can never match these, because the first
            // character differs.
            return this.GetThreshold(string.Format(CultureInfo.CurrentCulture, Resources.MAXIMUM_SPLITTER_LOSS_NEW, splitterRatio), splitterRatio, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the maximum splitter reflectance.
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMaxSplitterReflectance(double wavelength, double failValue, bool isApply)
        {
            DefaultValues defaultValues = new DefaultValues();
            double defaultValue = defaultValues.DefaultSplitterReflectance;
            ushort signDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
            // failValue is held as object so that a NaN can be replaced by string.Empty. The
            // RangeField then gets an empty value and an empty unit, while a real number keeps
            // "dB".
            object failValueDisplay = failValue;
            if (Double.IsNaN(failValue))
            {
                failValueDisplay = string.Empty;
            }

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValueDisplay, Double.IsNaN(failValue) ? string.Empty : "dB", signDigit, defaultValues.MinimumSplitterReflectance, defaultValues.MaximumConnectorReflectance, defaultValue);
            // isAbsoluteComparision is false. The name MAXIMUM_SPLITTER_REFLECTANCE routes the row
            // into SplitterReflectance.
            return this.GetThreshold(Resources.MAXIMUM_SPLITTER_REFLECTANCE, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, false);
        }

        /// <summary>
        /// Gets the unbalanced splitter reflectance.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="nextSiblingName">next sibling name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetUnbalancedSplitterReflectance(double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string nextSiblingName)
        {
            DefaultValues defaultValues = new DefaultValues();
            double defaultValue = defaultValues.DefaultSplitterReflectance;
            ushort signDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
            // The fail value is passed as text. It is empty when nextSiblingName equals
            // "NamedUnbalancedSplitterReflectance", the tag GetNamedUnbalancedSplitterReflectance
            // sets. Otherwise it is the invariant-culture string, so 1.5 is always "1.5". The unit
            // is blanked only for NaN. nextSiblingName must not be null.
            RangeField failRange = new RangeField(string.Empty, string.Empty, nextSiblingName.Equals("NamedUnbalancedSplitterReflectance") ? string.Empty : failValue.ToString(CultureInfo.InvariantCulture), Double.IsNaN(failValue) ? string.Empty : "dB", signDigit, defaultValues.MinimumSplitterReflectance, defaultValues.MaximumConnectorReflectance, defaultValue);
            // Built with the 9-argument ThresholdItem constructor, so no display name or
            // ThresholdsTypeLoss is set here.
            return new ThresholdItem(Resources.UnbalancedThresholdReflectance, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, false);
        }

        /// <summary>
        /// Gets the dummy unbalanced splitter.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="isApplied">is applied.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetDummyUnbalancedSplitter(double wavelength, bool isApplied)
        {
            DefaultValues defaultValues = new DefaultValues();
            Field isApplyValue = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumCouplerLossApplyDefaultValue);
            // The field has no value or unit, three decimals and a default of 0, and it is marked
            // IsReadOnly. The range bounds come from the splitter reflectance limits.
            RangeField failRange = new RangeField(string.Empty, string.Empty, string.Empty, string.Empty, (ushort)3, defaultValues.MinimumSplitterReflectance, defaultValues.MaximumSplitterReflectance, 0);
            failRange.IsReadOnly = true;
            ThresholdItem dummyItem = this.GetThreshold(Resources.UnbalancedLossThreshold, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
            // ThresholdsTypeLoss is set after creation because the 9-argument GetThreshold has no
            // parameter for it. The tag is the one GetNamedUnbalancedSplitterLoss rows carry,
            // while the Name is the bare UnbalancedLossThreshold with no ";" suffix.
            dummyItem.ThresholdsTypeLoss = "NamedUnbalancedSplitterLoss";
            return dummyItem;
        }

        /// <summary>
        /// Gets the maximum link length.
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">Fiber types.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMaxLinkLength(double failValue, bool isApply, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Link length defaults are in metres and depend on the fiber mode.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmMaximumLinkLength : defaultValues.DefaultMmMaximumLinkLength;

            // Decimal places depend on how large the default is after it is converted from metres
            // into the report's distance unit, so precision follows the unit in use.
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(OtdrOlmConversionHelper.TransformValueByMeters(defaultValue, ((IReportSettings)BaseServiceRepository.ApplicationSetting).DistanceUnit));
            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumLinkLengthApplyDefaultValue);
            // Value, minimum, maximum and default are all converted from metres into the current
            // distance unit. AssignAppThresholdToMes converts the edited value back with
            // TransformValueToMeters. Example: with kilometres selected, a stored 2000 m shows as
            // 2. The last two arguments are separate decimal places for the minimum and maximum,
            // computed from the metre values.
            RangeField failRange = new RangeField(string.Empty, string.Empty, this.GetValuesinCurrentUnit(failValue), OtdrOlmConversionHelper.GetLinkLengthUnit(((IReportSettings)BaseServiceRepository.ApplicationSetting).DistanceUnit), significantDigit, this.GetValuesinCurrentUnit(defaultValues.MinimumLinkLength), this.GetValuesinCurrentUnit(defaultValues.MaximumLinkLength), this.GetValuesinCurrentUnit(defaultValue), OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(defaultValues.MinimumLinkLength), OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(defaultValues.MaximumLinkLength));

            // Built with a null wavelength, like the ORL row. The name MAXIMUM_LINK_LENGTH routes
            // the row into MaximumSpanLength.
            return this.GetThreshold(Resources.MAXIMUM_LINK_LENGTH, string.Empty, isApplyValue, failRange, null, null, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the max splice loss.
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMaxSpliceLoss(double wavelength, double failValue, bool isApply, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Same default, range and apply default as GetMaxUndirSpliceLoss.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmSpliceLoss : defaultValues.DefaultMmSpliceLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSpliceLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumSpliceLoss, defaultValues.MaximumSpliceLoss, defaultValue);

            // Uses the fixed name MAXIMUM_CONFIG_SPLICE_LOSS and sets no ThresholdsTypeLoss or
            // display name.
            return this.GetThreshold(Resources.MAXIMUM_CONFIG_SPLICE_LOSS, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the max couple loss.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetMaxCoupleLoss(double wavelength, double failValue, bool isApply, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Coupler loss has a single default with no single-mode/multimode split.
            double defaultValue = defaultValues.DefaultCouplerLoss;
            ushort loss = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumCouplerLossApplyDefaultValue);
            // A NaN becomes an empty value and an empty unit. Otherwise the number becomes text
            // through ToString() in the current culture, so the field gets a string instead of a
            // double.
            RangeField failRange = new RangeField(string.Empty, string.Empty, Double.IsNaN(failValue) ? string.Empty : failValue.ToString(), Double.IsNaN(failValue) ? string.Empty : "dB", loss, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValue);

            return this.GetThreshold(Resources.MAXIMUM_COUPLER_LOSS, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the max couple reflectance.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetMaxCoupleReflectance(double wavelength, double failValue, bool isApply, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Coupler reflectance also has a single default whatever the fiber type.
            double defaultValue = defaultValues.DefaultCouplerReflectance;
            ushort reflectance = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumCouplerReflectanceApplyDefaultValue);
            // Works like GetMaxCoupleLoss: NaN blanks both value and unit, and other values become
            // current-culture text.
            RangeField failRange = new RangeField(string.Empty, string.Empty, Double.IsNaN(failValue) ? string.Empty : failValue.ToString(), Double.IsNaN(failValue) ? string.Empty : "dB", reflectance, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValue);

            return this.GetThreshold(Resources.MAXIMUM_COUPLER_REFLECTANCE, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the named splice loss.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedSpliceLoss(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            DefaultValues defaultValues = new DefaultValues();
            // The default follows the fiber mode, as for the general splice row.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmSpliceLoss : defaultValues.DefaultMmSpliceLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSpliceLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumSpliceLoss, defaultValues.MaximumSpliceLoss, defaultValue);

            // Name is MAXIMUM_SPLICE_LOSS + ";" + thresholdName. That is longer than the plain
            // MAXIMUM_SPLICE_LOSS the update methods compare, so this row is never written into
            // SpliceLoss. The display name is thresholdName after three spaces.
            return this.GetThreshold(Resources.MAXIMUM_SPLICE_LOSS + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "Splice Loss");
        }

        /// <summary>
        /// Gets the named connector loss.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedConnectorLoss(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            DefaultValues defaultValues = new DefaultValues();
            // The default follows the fiber mode.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorLoss : defaultValues.DefaultMmConnectorLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValue);

            // With thresholdName equal to FIRST_CONNECTOR_LOSS or LAST_CONNECTOR_LOSS, the name
            // would equal the first/last connector row names and would be routed like them.
            // Otherwise it matches no update branch. The row is tagged "Connector Loss".
            return this.GetThreshold(Resources.MAXIMUM_CONNECTOR_LOSS + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "Connector Loss");
        }

        /// <summary>
        /// Gets the named connector reflectance.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedConnectorReflectance(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            DefaultValues defaultValues = new DefaultValues();
            // The default follows the fiber mode, with reflectance precision.
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorReflectance : defaultValues.DefaultMmConnectorReflectance;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValue);

            // isAbsoluteComparision is true here, while GetMaxConnectorReflectance passes false.
            // The group;child name never equals plain MAXIMUM_CONNECTOR_REFLECTANCE.
            return this.GetThreshold(Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "Connector Reflectance");
        }

        /// <summary>
        /// Gets the named couple loss.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedCouplerLoss(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Uses the single coupler loss default.
            double defaultValue = defaultValues.DefaultCouplerLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumCouplerLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValue);

            // ThresholdsTypeLoss is "NamedCouplerLoss" rather than a spaced label such as
            // "Connector Loss".
            return this.GetThreshold(Resources.MAXIMUM_COUPLER_LOSS + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "NamedCouplerLoss");
        }

        /// <summary>
        /// Gets the named couple reflectance.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedCouplerReflectance(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Uses the single coupler reflectance default.
            double defaultValue = defaultValues.DefaultCouplerReflectance;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumCouplerReflectanceApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance, defaultValue);

            // Tagged "NamedCouplerReflectance"; the name follows the same group;child scheme.
            return this.GetThreshold(Resources.MAXIMUM_COUPLER_REFLECTANCE + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "NamedCouplerReflectance");
        }

        /// <summary>
        /// Gets the named unbalanced splitter loss.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedUnbalancedSplitterLoss(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            // No DefaultValues is used here. The default 2, the range 0.2 to 26 and the apply
            // default true are written inline.
            double defaultValue = 2;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field isApplyValue = new Field(string.Empty, isApply, true);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, 0.2, 26, defaultValue);

            // The tag "NamedUnbalancedSplitterLoss" is the same one GetDummyUnbalancedSplitter
            // sets on its read-only row.
            return this.GetThreshold(Resources.UnbalancedLossThreshold + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "NamedUnbalancedSplitterLoss");
        }

        /// <summary>
        /// Gets the named unbalanced splitter reflectance.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedUnbalancedSplitterReflectance(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);

            Field isApplyValue = new Field(string.Empty, isApply, true);
            // The range -80 to 0 and the default -40 are written inline, and the apply default is
            // true.
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, -80, 0, -40);

            // The tag set here is the string GetUnbalancedSplitterReflectance tests
            // nextSiblingName against before blanking its own value.
            return this.GetThreshold(Resources.UnbalancedThresholdReflectance + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "NamedUnbalancedSplitterReflectance");
        }

        /// <summary>
        /// Gets the named splitter loss.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedSplitterLoss(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Uses the general splitter loss default and range, not the per-ratio tables.
            double defaultValue = defaultValues.DefaultSplitterLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumSplitterLoss, defaultValues.MaximumSplitterLoss, defaultValue);

            // The name contains MAXIMUM_SPLITTER_LOSS, so AssignAppThresholdToMes sends the row
            // into its splitter branch. There it changes nothing, because the
            // PredefinedThresholdName passed here is string.Empty, which never equals "1:N" or
            // "2:N".
            return this.GetThreshold(Resources.MAXIMUM_SPLITTER_LOSS + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "Splitter Loss");
        }

        /// <summary>
        /// Gets the named splitter reflectance.
        /// <param name="thresholdName">Threshold name.</param>
        /// <param name="wavelength">Wave length.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// <param name="displayName">display name.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetNamedSplitterReflectance(string thresholdName, double wavelength, double failValue, bool isApply, FiberTypes fiberTypes, string displayName)
        {
            DefaultValues defaultValues = new DefaultValues();
            double defaultValue = defaultValues.DefaultSplitterReflectance;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
            // Uses the splitter reflectance default and its own minimum and maximum.
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumSplitterReflectance, defaultValues.MaximumSplitterReflectance, defaultValue);

            // The name follows the group;child scheme, so it never equals plain
            // MAXIMUM_SPLITTER_REFLECTANCE. The row is tagged "Splitter Reflectance".
            return this.GetThreshold(Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";" + thresholdName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true, "   " + thresholdName, "Splitter Reflectance");
        }

        /// <summary>
        /// Gets the maximum connector loss.
        /// <param name="wavelength">wavelength.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetMaxConnectorLoss(double wavelength, double failValue, bool isApply, string thresholdItemName, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            double defaultValue = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorLoss : defaultValues.DefaultMmConnectorLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, failValue, "dB", significantDigit, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValue);

            // Same range and default as GetMaxUndirConnectorLoss, but with the caller's name and
            // no display name or ThresholdsTypeLoss.
            return this.GetThreshold(thresholdItemName, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the max splitter loss.
        /// <param name="wavelength">wavelength.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetMaxSplitterLoss(double wavelength)
        {
            DefaultValues defaultValues = new DefaultValues();
            double defaultValue = defaultValues.DefaultSplitterLoss;
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            // The apply flag is always false and the field is blank with no unit. Only the
            // wavelength varies between calls.
            Field isApplyValue = new Field(string.Empty, false, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue);
            RangeField failRange = new RangeField(string.Empty, string.Empty, string.Empty, string.Empty, significantDigit, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss, defaultValue);

            return this.GetThreshold(Resources.MAXIMUM_SPLITTER_LOSS, string.Empty, isApplyValue, failRange, null, wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the minimum link length.
        /// <param name="failValue">Fail value.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="fiberType">Fiber types.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        internal ThresholdItem GetMinLinkLength(double failValue, bool isApply, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            double defaultValue = defaultValues.DefaultMinimumLinkLength;
            // Decimal places come from the default as stored in metres.
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(defaultValue);

            Field isApplyValue = new Field(string.Empty, isApply, OtdrOlmValueRange.MinimumLinkLengthApplyDefaultValue);
            // As in GetMaxLinkLength, value and bounds are shown in the current distance unit and
            // converted back to metres when written.
            RangeField failRange = new RangeField(string.Empty, string.Empty, this.GetValuesinCurrentUnit(failValue), OtdrOlmConversionHelper.GetLinkLengthUnit(((IReportSettings)BaseServiceRepository.ApplicationSetting).DistanceUnit), significantDigit, this.GetValuesinCurrentUnit(defaultValues.MinimumLinkLength), this.GetValuesinCurrentUnit(defaultValues.MaximumLinkLength), this.GetValuesinCurrentUnit(defaultValue), OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(defaultValues.MinimumLinkLength), OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(defaultValues.MaximumLinkLength));

            // LessThenEqual makes this a lower limit. The name MINIMUM_LINK_LENGTH routes the row
            // into MinimumSpanLength.
            return this.GetThreshold(Resources.MINIMUM_LINK_LENGTH, string.Empty, isApplyValue, failRange, null, null, ThresholdComparator.LessThenEqual, ThresholdType.Basic, true);
        }

        /// <summary>
        /// Gets the value in the current distance unit.
        /// <param name="value">Value in meters.</param>
        /// </summary>
        /// <returns>Returns the converted value.</returns>
        private double GetValuesinCurrentUnit(double value)
        {
            // Reads the distance unit from application settings on every call, so a change of unit
            // applies the next time a row is built. Example: 1500 with kilometres selected returns
            // 1.5.
            return Ralsanex.Kernos.Convert.ToUnit(value, Unit.m, ((IReportSettings)BaseServiceRepository.ApplicationSetting).DistanceUnit);
        }

        /// <summary>
        /// Creates the new wavelength dependent thresholds.
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="fiberTypes">Fiber types.</param>
        /// </summary>
        /// <returns>Returns the created thresholds.</returns>
        public System.Collections.Generic.List<ThresholdItem> CreateNewThresholdForWavelengthDependentThresholds(double wavelength, FiberTypes fiberTypes)
        {
            DefaultValues defaultValues = new DefaultValues();
            // Both link-loss defaults are chosen by fiber mode before the rows are built.
            double minimumLinkLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmMinimumLinkLoss : defaultValues.DefaultMmMinimumLinkLoss;
            double maximumLinkLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmMaximumLinkLoss : defaultValues.DefaultMmMaximumLinkLoss;
            System.Collections.Generic.List<ThresholdItem> thresholditems = new System.Collections.Generic.List<ThresholdItem>();
            // Each row starts at its default value and default apply flag. The list order is
            // maximum loss, minimum loss, section attenuation, attenuation.
            // AssignAppThresholdToMes treats each row independently by name, so the order does not
            // change the result.
            thresholditems.Add(this.GetMaximumLinkLoss(wavelength, maximumLinkLoss, OtdrOlmValueRange.MaximumLinkLossApplyDefaultValue, fiberTypes));
            thresholditems.Add(this.GetMinimumLinkLoss(wavelength, minimumLinkLoss, OtdrOlmValueRange.MinimumLinkLossApplyDefaultValue, fiberTypes));
            // Attenuation defaults are multiplied by 1000 here because both attenuation builders
            // expect dB/km. The maximum-attenuation row starts with apply false.
            thresholditems.Add(this.GetFiberSectionAttenuation(wavelength, defaultValues.DefaultFiberAttenuation * 1000, OtdrOlmValueRange.MaximumSectionAttenuationApplyDefaultValue));
            thresholditems.Add(this.GetMaximumAttenuation(wavelength, defaultValues.DefaultFiberAttenuation * 1000, false));
            return thresholditems;
        }

        /// <summary>
        /// Creates the new element thresholds.
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="fiberTypes">Fiber types.</param>
        /// </summary>
        /// <returns>Returns the created thresholds.</returns>
        public System.Collections.Generic.List<ThresholdItem> CreateNewThresholdForElementsThresholds(double wavelength, FiberTypes fiberTypes)
        {
            System.Collections.Generic.List<ThresholdItem> thresholditems = new System.Collections.Generic.List<ThresholdItem>();
            DefaultValues defaultValues = new DefaultValues();
            // The three defaults are chosen once by fiber mode and reused for the paired
            // unidirectional and bidirectional rows.
            double spliceLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmSpliceLoss : defaultValues.DefaultMmSpliceLoss;
            double connectorLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorLoss : defaultValues.DefaultMmConnectorLoss;
            double connectorReflectance = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmConnectorReflectance : defaultValues.DefaultMmConnectorReflectance;
            // Each splice and connector loss default is built twice, once under the unidirectional
            // name and once under the bidirectional name. UpdateUnidirThresholds reads only the
            // first name and UpdateBidirThresholds only the second, so for a given measurement
            // type at most one of each pair is written.
            thresholditems.Add(this.GetMaxUndirSpliceLoss(wavelength, spliceLoss, OtdrOlmValueRange.MaximumSpliceLossApplyDefaultValue, Resources.MAXIMUM_SPLICE_LOSS, fiberTypes));
            thresholditems.Add(this.GetMaxUndirSpliceLoss(wavelength, spliceLoss, OtdrOlmValueRange.MaximumSpliceLossApplyDefaultValue, Resources.MAXIMUM_BIDIR_SPLICE_LOSS, fiberTypes));
            thresholditems.Add(this.GetMaxUndirConnectorLoss(wavelength, connectorLoss, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue, Resources.MAXIMUM_CONNECTOR_LOSS, fiberTypes));
            // The first and last connector rows use MAXIMUM_CONNECTOR_LOSS as their group, which
            // gives the names UpdateUnidirThresholds matches.
            thresholditems.Add(this.GetFirstConnectorLoss(wavelength, defaultValues.DefaultFirstConnectorLoss, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue, Resources.MAXIMUM_CONNECTOR_LOSS, fiberTypes));
            thresholditems.Add(this.GetLastConnectorLoss(wavelength, defaultValues.DefaultLastConnectorLoss, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue, Resources.MAXIMUM_CONNECTOR_LOSS, fiberTypes));
            thresholditems.Add(this.GetMaxUndirConnectorLoss(wavelength, connectorLoss, OtdrOlmValueRange.MaximumConnectorLossApplyDefaultValue, Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS, fiberTypes));
            // The reflectance rows use MAXIMUM_CONNECTOR_REFLECTANCE as the group for first and
            // last, which gives the names AssignAppThresholdToMes matches.
            thresholditems.Add(this.GetMaxConnectorReflectance(wavelength, connectorReflectance, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue, Resources.MAXIMUM_CONNECTOR_REFLECTANCE, fiberTypes));
            thresholditems.Add(this.GetFirstConnectorReflectance(wavelength, defaultValues.DefaultFirstConnectorReflectance, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue, Resources.MAXIMUM_CONNECTOR_REFLECTANCE, fiberTypes));
            thresholditems.Add(this.GetLastConnectorReflectance(wavelength, defaultValues.DefaultLastConnectorReflectance, OtdrOlmValueRange.MaximumConnectorReflectanceApplyDefaultValue, Resources.MAXIMUM_CONNECTOR_REFLECTANCE, fiberTypes));

            // Each entry of OlmConstants.SplitterRatios must be "1:N" with N a key of
            // SplitterLossDefaultValue. The default is read here as the starting fail value and
            // read again inside GetMaxSplitterRatio as the range default.
            foreach (string splitterRatio in OlmConstants.SplitterRatios)
            {
                int ratio = int.Parse(splitterRatio.Split(':')[1]);
                double defaultValue = this.SplitterLossDefaultValue[ratio];
                thresholditems.Add(this.GetMaxSplitterRatio(wavelength, defaultValue, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue, splitterRatio));
            }

            // Same pattern for 2:N entries, using the 2:N table and GetMaxTwoByNSplitterRatio.
            foreach (string splitterRatio in OlmConstants.TwoBynSplitterRatios)
            {
                int ratio = int.Parse(splitterRatio.Split(':')[1]);
                double defaultValue = this.TwoByNSplitterLossDefaultValue[ratio];
                thresholditems.Add(this.GetMaxTwoByNSplitterRatio(wavelength, defaultValue, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue, splitterRatio));
            }

            // The splitter reflectance row is added last and starts at DefaultSplitterReflectance.
            thresholditems.Add(this.GetMaxSplitterReflectance(wavelength, defaultValues.DefaultSplitterReflectance, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue));
            return thresholditems;
        }

        /// <summary>
        /// Gets the max min range.
        /// <param name="ratio">splitter loss.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public OtdrOlmRange GetMaxMinRange(int ratio)
        {
            DefaultValues defaultValue;
            // A ratio that matches no case returns default(OtdrOlmRange) unchanged. The cases
            // cover the same seven split counts as the default tables.
            OtdrOlmRange olmRange = default(OtdrOlmRange);
            defaultValue = new DefaultValues();
            // Each case pairs the 1:N minimum and maximum for that split count. Example: ratio 8
            // gives MinimumSplitterLoss1By8 to MaximumSplitterLoss1By8.
            switch (ratio)
            {
                case 2:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By2, defaultValue.MaximumSplitterLoss1By2);
                    break;
                case 4:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By4, defaultValue.MaximumSplitterLoss1By4);
                    break;
                case 8:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By8, defaultValue.MaximumSplitterLoss1By8);
                    break;
                case 16:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By16, defaultValue.MaximumSplitterLoss1By16);
                    break;
                case 32:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By32, defaultValue.MaximumSplitterLoss1By32);
                    break;
                case 64:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By64, defaultValue.MaximumSplitterLoss1By64);
                    break;
                case 128:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By128, defaultValue.MaximumSplitterLoss1By128);
                    break;
            }

            return olmRange;
        }

        /// <summary>
        /// Get two by N max min value.
        /// <param name="ratio">splitter loss.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public OtdrOlmRange GetTwoByNMaxMinRange(int ratio)
        {
            DefaultValues defaultValue;
            // As in GetMaxMinRange, an unlisted ratio leaves default(OtdrOlmRange).
            OtdrOlmRange olmRange = default(OtdrOlmRange);
            defaultValue = new DefaultValues();
            // Each case reads the 2:N bounds instead of the 1:N ones.
            switch (ratio)
            {
                case 2:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss2By2, defaultValue.MaximumSplitterLoss2By2);
                    break;
                case 4:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss2By4, defaultValue.MaximumSplitterLoss2By4);
                    break;
                case 8:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss2By8, defaultValue.MaximumSplitterLoss2By8);
                    break;
                case 16:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss2By16, defaultValue.MaximumSplitterLoss2By16);
                    break;
                case 32:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss2By32, defaultValue.MaximumSplitterLoss2By32);
                    break;
                case 64:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss2By64, defaultValue.MaximumSplitterLoss2By64);
                    break;
                case 128:
                    olmRange = new OtdrOlmRange(defaultValue.MinimumSplitterLoss2By128, defaultValue.MaximumSplitterLoss2By128);
                    break;
            }

            return olmRange;
        }

        /// <summary>
        /// Creates the new wavelength independent thresholds.
        /// <param name="fiberType">Fiber type.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public System.Collections.Generic.List<ThresholdItem> CreateNewWavelengthIndependentThresholds(FiberTypes fiberType)
        {
            // NaN is passed as the wavelength, but GetMaximumLinkOrl builds its row with a null
            // wavelength whatever it receives.
            double wavelen = double.NaN;
            System.Collections.Generic.List<ThresholdItem> thresholditems = new System.Collections.Generic.List<ThresholdItem>();
            DefaultValues defaultValues = new DefaultValues();
            // The link-length rows start at the range limits themselves: the maximum row at
            // MaximumLinkLength and the minimum row at MinimumLinkLength, both in metres before
            // conversion.
            thresholditems.Add(this.GetMaxLinkLength(defaultValues.MaximumLinkLength, OtdrOlmValueRange.MaximumLinkLengthApplyDefaultValue, fiberType));
            thresholditems.Add(this.GetMinLinkLength(defaultValues.MinimumLinkLength, OtdrOlmValueRange.MinimumLinkLengthApplyDefaultValue, fiberType));
            // The ORL row starts at MinimumLinkOrl, the bottom of its allowed range. The
            // fiber-mode default is used only as the range default inside GetMaximumLinkOrl.
            thresholditems.Add(this.GetMaximumLinkOrl(wavelen, defaultValues.MinimumLinkOrl, OtdrOlmValueRange.LinkOrlApplyDefaultValue, fiberType));
            return thresholditems;
        }

        /// <summary>
        /// Gets the threshold.
        /// <param name="name">Named.</param>
        /// <param name="predefinedThresholdName">predefined threshold name.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="warningValue">warning value.</param>
        /// <param name="waveLength">wave length.</param>
        /// <param name="comparisonOperator">comparison operator.</param>
        /// <param name="thresholdType">threshold type.</param>
        /// <param name="isAbsoluteComparision">is absolute comparision.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetThreshold(string name, string predefinedThresholdName, Field isApply, RangeField failValue, RangeField warningValue, double? waveLength, ThresholdComparator comparisonOperator, ThresholdType thresholdType, bool isAbsoluteComparision)
        {
            // Neither display name nor ThresholdsTypeLoss is set by this overload.
            return new ThresholdItem(name, predefinedThresholdName, isApply, failValue, warningValue, waveLength, comparisonOperator, thresholdType, isAbsoluteComparision);
        }

        /// <summary>
        /// Gets the threshold.
        /// <param name="name">Named.</param>
        /// <param name="predefinedThresholdName">predefined threshold name.</param>
        /// <param name="isApply">is apply.</param>
        /// <param name="failValue">fail value.</param>
        /// <param name="warningValue">warning value.</param>
        /// <param name="waveLength">wave length.</param>
        /// <param name="comparisonOperator">comparison operator.</param>
        /// <param name="thresholdType">threshold type.</param>
        /// <param name="isAbsoluteComparision">is absolute comparision.</param>
        /// <param name="displayName">display name.</param>
        /// <param name="thresholdsTypeLoss">thresholds type loss.</param>
        /// </summary>
        /// <returns>Returns create instance.</returns>
        public ThresholdItem GetThreshold(string name, string predefinedThresholdName, Field isApply, RangeField failValue, RangeField warningValue, double? waveLength, ThresholdComparator comparisonOperator, ThresholdType thresholdType, bool isAbsoluteComparision, string displayName, string thresholdsTypeLoss)
        {
            // ThresholdsTypeLoss is set by an object initializer after construction. Of the three
            // GetThreshold overloads, this is the only one that sets it.
            return new ThresholdItem(name, predefinedThresholdName, isApply, failValue, warningValue, waveLength, comparisonOperator, thresholdType, isAbsoluteComparision, string.Empty, displayName) { ThresholdsTypeLoss = thresholdsTypeLoss };
        }

        /// <summary>
        /// check whether it contains splitter thresholds.
        /// </summary>
        /// <returns>Returns whether it contains splitter thresholds.</returns>
        public bool IsContainSplitterThresholds()
        {
            // Returns false on every call; no instance state is read.
            return false;
        }

        /// <summary>
        /// Set threshold data to original
        /// <param name="testFile">Test file.</param>
        /// </summary>
        public void SetThresholdDataToOriginal(ITestFile testFile)
        {
            // Walks every measurement of the test file and puts back the thresholds kept from the
            // file in place of the current ones.
            foreach (IMeasurement measurement in testFile.Measurements)
            {
                // The type test is on the IMeasurement (OlmMeasurment), while the object changed
                // is its MeasurementReaderObject cast to OlmMeasurement. The two type names differ
                // by one letter.
                if (measurement is OlmMeasurment)
                {
                    OlmMeasurement mes = measurement.MeasurementReaderObject as OlmMeasurement;
                    if (mes != null && mes.Thresholds != null)
                    {
                        OlmMeasurment olmmeasurment = measurement as OlmMeasurment;
                        // A measurement with no stored original keeps its current thresholds.
                        if (olmmeasurment.OriginalThresholdsFromFile != null)
                        {
                            // The stored object itself is assigned. Thresholds is a reference
                            // type, so later edits through mes.Thresholds also reach
                            // OriginalThresholdsFromFile.
                            mes.Thresholds = olmmeasurment.OriginalThresholdsFromFile;
                        }
                    }
                }
                else
                {
                    // Every non-OlmMeasurment lands here. The as-casts and null checks leave the
                    // measurement untouched unless the reader object is an
                    // OlmBidirectionalMeasurement and the wrapper is an OlmBdrMeasurement with a
                    // stored original.
                    var bdrmes = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (bdrmes != null && bdrmes.Thresholds != null)
                    {
                        var olmbdrmeasurment = measurement as OlmBdrMeasurement;
                        if (olmbdrmeasurment != null && olmbdrmeasurment.OriginalThreshodsFromFile != null)
                        {
                            // The overall, AB and BA thresholds are each restored from their own
                            // stored object through Clone(). Because of the as-cast, a Clone
                            // result of another type would assign null.
                            bdrmes.Thresholds = olmbdrmeasurment.OriginalThreshodsFromFile.Clone() as Thresholds;
                            bdrmes.MeasurementAB.Thresholds = olmbdrmeasurment.OriginalAbThreshodsFromFile.Clone() as Thresholds;
                            bdrmes.MeasurementBA.Thresholds = olmbdrmeasurment.OriginalBaThreshodsFromFile.Clone() as Thresholds;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set threshold data to original
        /// <param name="measurement">Measurement.</param>
        /// </summary>
        public void SetThresholdDataToOriginal(IMeasurement measurement)
        {
            // Besides restoring, this overload recomputes JobFileDetails.Verdict, so it acts only
            // when JobFileDetails is present. Measurements that are neither OlmMeasurment nor
            // OlmBdrMeasurement are left alone.
            if (measurement is OlmMeasurment)
            {
                if (measurement.JobFileDetails != null)
                {
                    OlmMeasurement mes = measurement.MeasurementReaderObject as OlmMeasurement;
                    if (mes != null && mes.Thresholds != null && (measurement as OlmMeasurment).OriginalThresholdsFromFile != null)
                    {
                        // Assigns the stored object directly, with no Clone, so the measurement
                        // and the original share one Thresholds instance.
                        mes.Thresholds = (measurement as OlmMeasurment).OriginalThresholdsFromFile;
                        // The verdict is recomputed right after the swap, so it reflects the
                        // restored thresholds rather than the edited ones.
                        measurement.JobFileDetails.Verdict = OlmBaseFileProcessing.GetVerdictFromOlmMeasurement(mes);
                    }
                }
            }
            else if (measurement is OlmBdrMeasurement)
            {
                if (measurement.JobFileDetails != null)
                {
                    var bdrmes = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (bdrmes != null && bdrmes.Thresholds != null && (measurement as OlmBdrMeasurement).OriginalThreshodsFromFile != null)
                    {
                        // Only the overall bidirectional Thresholds is replaced here; the AB and
                        // BA thresholds are not touched, unlike in the test-file overload.
                        bdrmes.Thresholds = (measurement as OlmBdrMeasurement).OriginalThreshodsFromFile;
                        // The verdict comes from the same helper as in the single-direction
                        // branch, this time given the bidirectional reader object.
                        measurement.JobFileDetails.Verdict = OlmBaseFileProcessing.GetVerdictFromOlmMeasurement(bdrmes);
                    }
                }
            }
        }

        /// <summary>
        /// Assign app threshold to mes.
        /// <param name="item">Item.</param>
        /// <param name="thresholditem">Threshold item.</param>
        /// <param name="measurementType">Measurement type.</param>
        /// </summary>
        internal void AssignAppThresholdToMes(BasicThreshold item, ThresholdItem thresholditem, string measurementType)
        {
            // Rows are routed by comparing Name with resource strings in an else-if chain, so at
            // most one branch of the chain runs per row. The splice and connector updates after
            // the chain run in addition. Each branch creates the target ThresholdValue when it is
            // null, then copies the apply flag and fail value with unboxing casts, which need a
            // boxed bool and a boxed double.
            if (thresholditem.Name == Resources.MAXIMUM_LINK_LOSS)
            {
                if (item.MaximumSpanLoss == null)
                {
                    item.MaximumSpanLoss = new ThresholdValue();
                }

                // The (bool) and (double) casts unbox exactly. IsApply.Value must hold a bool, and
                // the FailValue, cast to Field, must hold a double.
                item.MaximumSpanLoss.Applicable = (bool)thresholditem.IsApply.Value;
                item.MaximumSpanLoss.Fail = (double)((Field)thresholditem.FailValue).Value;
            }
            else if (thresholditem.Name == Resources.MINIMUM_LINK_LOSS)
            {
                if (item.MinimumSpanLoss == null)
                {
                    item.MinimumSpanLoss = new ThresholdValue();
                }

                item.MinimumSpanLoss.Applicable = (bool)thresholditem.IsApply.Value;
                item.MinimumSpanLoss.Fail = (double)((Field)thresholditem.FailValue).Value;
            }
            else if (thresholditem.Name == Resources.LINK_ORL)
            {
                if (item.SpanOrl == null)
                {
                    item.SpanOrl = new ThresholdValue();
                }

                // Link ORL is written like the link-loss rows: a ThresholdValue is created if
                // missing, then its flag and value are set.
                item.SpanOrl.Applicable = (bool)thresholditem.IsApply.Value;
                item.SpanOrl.Fail = (double)((Field)thresholditem.FailValue).Value;
            }
            else if (thresholditem.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE)
            {
                if (item.Reflectance == null)
                {
                    item.Reflectance = new ThresholdValue();
                }

                item.Reflectance.Applicable = (bool)thresholditem.IsApply.Value;
                item.Reflectance.Fail = (double)((Field)thresholditem.FailValue).Value;

                // The general reflectance apply flag is copied onto every named reflectance
                // threshold. Only Applicable changes; each named threshold keeps its own fail
                // value.
                if (item.NamedReflectance != null && item.NamedReflectance.Count > 0)
                {
                    foreach (NamedThreshold nt in item.NamedReflectance)
                    {
                        nt.Value.Applicable = (bool)thresholditem.IsApply.Value;
                    }
                }
            }
            else if (thresholditem.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.FIRST_CONNECTOR_REFLECTANCE)
            {
                if (item.FirstConnectorReflectance == null)
                {
                    item.FirstConnectorReflectance = new ThresholdValue();
                }

                item.FirstConnectorReflectance.Applicable = (bool)thresholditem.IsApply.Value;

                // A blank display value, which AllowEmpty permits on the first/last rows, falls
                // back to the RangeField's DefaultValue instead of unboxing Value.
                if (string.IsNullOrEmpty(((Field)thresholditem.FailValue).DisplayValue))
                {
                    item.FirstConnectorReflectance.Fail = thresholditem.FailValue.DefaultValue;
                }
                else
                {
                    item.FirstConnectorReflectance.Fail = (double)((Field)thresholditem.FailValue).Value;
                }
            }
            else if (thresholditem.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.LAST_CONNECTOR_REFLECTANCE)
            {
                if (item.LastConnectorReflectance == null)
                {
                    item.LastConnectorReflectance = new ThresholdValue();
                }

                item.LastConnectorReflectance.Applicable = (bool)thresholditem.IsApply.Value;
                // Same blank-value fallback for the last-connector reflectance row.
                if (string.IsNullOrEmpty(((Field)thresholditem.FailValue).DisplayValue))
                {
                    item.LastConnectorReflectance.Fail = thresholditem.FailValue.DefaultValue;
                }
                else
                {
                    item.LastConnectorReflectance.Fail = (double)((Field)thresholditem.FailValue).Value;
                }
            }
            else if (thresholditem.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS))
            {
                // Uses Contains rather than equality, so any name that includes
                // MAXIMUM_SPLITTER_LOSS enters this branch, including group;child named rows. The
                // splitter to update is then chosen by PredefinedThresholdName alone. The
                // exact-match branches above run first, so names they catch never get here.
                if (item.SplitterTypes != null && item.SplitterTypes.Count > 0)
                {
                    foreach (SplitterThreshold st in item.SplitterTypes)
                    {
                        // Example: a SplitterThreshold with Ratio 32 gives "1:32", the
                        // PredefinedThresholdName GetMaxSplitterRatio set for that ratio. The loop
                        // stops at the first match.
                        string splitter = "1:" + st.Ratio.ToString();
                        if (thresholditem.PredefinedThresholdName == splitter)
                        {
                            if (st.Loss == null)
                            {
                                st.Loss = new ThresholdValue();
                            }

                            st.Loss.Applicable = (bool)thresholditem.IsApply.Value;
                            st.Loss.Fail = (double)((Field)thresholditem.FailValue).Value;
                            break;
                        }
                    }
                }

                // The 2:N list is scanned for the same row. Since "1:" and "2:" strings never
                // match each other, a row updates at most one kind of splitter. This loop has no
                // break, so every 2:N entry with the matching ratio is updated.
                if (item.TwoByNSplitterTypes != null && item.TwoByNSplitterTypes.Count > 0)
                {
                    foreach (SplitterThreshold st in item.TwoByNSplitterTypes)
                    {
                        string splitterStringValue = "2:" + st.Ratio.ToString();
                        if (thresholditem.PredefinedThresholdName == splitterStringValue)
                        {
                            if (st.Loss == null)
                            {
                                st.Loss = new ThresholdValue();
                            }

                            st.Loss.Applicable = (bool)thresholditem.IsApply.Value;
                            st.Loss.Fail = (double)((Field)thresholditem.FailValue).Value;
                        }
                    }
                }
            }
            else if (thresholditem.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE)
            {
                if (item.SplitterReflectance == null)
                {
                    item.SplitterReflectance = new ThresholdValue();
                }

                item.SplitterReflectance.Applicable = (bool)thresholditem.IsApply.Value;
                item.SplitterReflectance.Fail = (double)((Field)thresholditem.FailValue).Value;
            }
            else if (thresholditem.Name == Resources.MAXIMUM_LINK_LENGTH)
            {
                if (item.MaximumSpanLength == null)
                {
                    item.MaximumSpanLength = new ThresholdValue();
                }

                item.MaximumSpanLength.Applicable = (bool)thresholditem.IsApply.Value;
                // The edited length is in the report's distance unit, and it is converted back to
                // metres before it is stored, undoing GetValuesinCurrentUnit. Example: 2 with
                // kilometres selected stores 2000.
                item.MaximumSpanLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)((Field)thresholditem.FailValue).Value, ((IReportSettings)BaseServiceRepository.ApplicationSetting).DistanceUnit);
            }
            else if (thresholditem.Name == Resources.MINIMUM_LINK_LENGTH)
            {
                if (item.MinimumSpanLength == null)
                {
                    item.MinimumSpanLength = new ThresholdValue();
                }

                item.MinimumSpanLength.Applicable = (bool)thresholditem.IsApply.Value;
                // Same conversion back to metres for the minimum link length.
                item.MinimumSpanLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)((Field)thresholditem.FailValue).Value, ((IReportSettings)BaseServiceRepository.ApplicationSetting).DistanceUnit);
            }
            else if (thresholditem.Name == Resources.MAXIMUM_ATTENUATION)
            {
                // Maximum attenuation has no ThresholdValue. The flag becomes
                // IncludeFiberAttenuationInDynamicLossBudget, and the dB/km value divided by 1000
                // becomes FiberAttenuationDynamicLossBudget. Example: 0.3 stores 0.0003.
                item.IncludeFiberAttenuationInDynamicLossBudget = (bool)thresholditem.IsApply.Value;
                item.FiberAttenuationDynamicLossBudget = (double)((Field)thresholditem.FailValue).Value / 1000;
            }
            else if (thresholditem.Name == Resources.FiberSectionAttenuation)
            {
                if (item.FiberSectionAttenuation == null)
                {
                    item.FiberSectionAttenuation = new ThresholdValue();
                }

                item.FiberSectionAttenuation.Applicable = (bool)thresholditem.IsApply.Value;
                // Section attenuation is stored the same way, divided by 1000 back from dB/km.
                item.FiberSectionAttenuation.Fail = (double)((Field)thresholditem.FailValue).Value / 1000;
            }

            // Splice and connector loss depend on the measurement type. "iOLM" and the iOLM config
            // type use the unidirectional names, "iOLM BDR" uses the bidirectional ones, and any
            // other type skips both.
            if (measurementType == "iOLM" || measurementType == Common.Properties.Resources.MeasurementTypeIOLM_Config)
            {
                UpdateUnidirThresholds(item, thresholditem);
            }

            if (measurementType == "iOLM BDR")
            {
                UpdateBidirThresholds(item, thresholditem);
            }
        }

        /// <summary>
        /// Writes splice loss, connector loss and first/last connector loss from rows whose names
        /// use the unidirectional resources. Each branch creates the target if it is missing, then
        /// copies the flag and the value, just like AssignAppThresholdToMes.
        /// </summary>
        private static void UpdateUnidirThresholds(BasicThreshold item, ThresholdItem thresholditem)
        {
            if (thresholditem.Name == Resources.MAXIMUM_SPLICE_LOSS)
            {
                if (item.SpliceLoss == null)
                {
                    item.SpliceLoss = new ThresholdValue();
                }

                item.SpliceLoss.Applicable = (bool)thresholditem.IsApply.Value;
                item.SpliceLoss.Fail = (double)((Field)thresholditem.FailValue).Value;

                // The splice apply flag is spread to every named splice threshold, while their
                // fail values stay as they are.
                if (item.NamedSpliceLoss != null && item.NamedSpliceLoss.Count > 0)
                {
                    foreach (NamedThreshold nt in item.NamedSpliceLoss)
                    {
                        nt.Value.Applicable = (bool)thresholditem.IsApply.Value;
                    }
                }
            }
            else if (thresholditem.Name == Resources.MAXIMUM_CONNECTOR_LOSS)
            {
                if (item.ConnectorLoss == null)
                {
                    item.ConnectorLoss = new ThresholdValue();
                }

                item.ConnectorLoss.Applicable = (bool)thresholditem.IsApply.Value;
                item.ConnectorLoss.Fail = (double)((Field)thresholditem.FailValue).Value;

                // Same flag spreading for named connector losses.
                if (item.NamedConnectorLoss != null && item.NamedConnectorLoss.Count > 0)
                {
                    foreach (NamedThreshold nt in item.NamedConnectorLoss)
                    {
                        nt.Value.Applicable = (bool)thresholditem.IsApply.Value;
                    }
                }
            }
            else if (thresholditem.Name == Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS)
            {
                if (item.FirstConnectorLoss == null)
                {
                    item.FirstConnectorLoss = new ThresholdValue();
                }

                item.FirstConnectorLoss.Applicable = (bool)thresholditem.IsApply.Value;

                // A cleared first-connector field stores the range default instead of unboxing an
                // empty value.
                if (string.IsNullOrEmpty(((Field)thresholditem.FailValue).DisplayValue))
                {
                    item.FirstConnectorLoss.Fail = thresholditem.FailValue.DefaultValue;
                }
                else
                {
                    item.FirstConnectorLoss.Fail = (double)((Field)thresholditem.FailValue).Value;
                }
            }
            else if (thresholditem.Name == Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS)
            {
                if (item.LastConnectorLoss == null)
                {
                    item.LastConnectorLoss = new ThresholdValue();
                }

                item.LastConnectorLoss.Applicable = (bool)thresholditem.IsApply.Value;
                if (string.IsNullOrEmpty(((Field)thresholditem.FailValue).DisplayValue))
                {
                    item.LastConnectorLoss.Fail = thresholditem.FailValue.DefaultValue;
                }
                else
                {
                    item.LastConnectorLoss.Fail = (double)((Field)thresholditem.FailValue).Value;
                }
            }
        }

        /// <summary>
        /// Bidirectional counterpart of UpdateUnidirThresholds. It writes the same BasicThreshold
        /// fields but matches names built on MAXIMUM_BIDIR_SPLICE_LOSS and
        /// MAXIMUM_BIDIR_CONNECTOR_LOSS.
        /// </summary>
        private static void UpdateBidirThresholds(BasicThreshold item, ThresholdItem thresholdItem)
        {
            if (thresholdItem.Name == Resources.MAXIMUM_BIDIR_SPLICE_LOSS)
            {
                if (item.SpliceLoss == null)
                {
                    item.SpliceLoss = new ThresholdValue();
                }

                item.SpliceLoss.Applicable = (bool)thresholdItem.IsApply.Value;
                item.SpliceLoss.Fail = (double)((Field)thresholdItem.FailValue).Value;

                // The named splice thresholds take the bidirectional apply flag; their values are
                // kept.
                if (item.NamedSpliceLoss != null && item.NamedSpliceLoss.Count > 0)
                {
                    foreach (NamedThreshold nt in item.NamedSpliceLoss)
                    {
                        nt.Value.Applicable = (bool)thresholdItem.IsApply.Value;
                    }
                }
            }
            else if (thresholdItem.Name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS)
            {
                if (item.ConnectorLoss == null)
                {
                    item.ConnectorLoss = new ThresholdValue();
                }

                item.ConnectorLoss.Applicable = (bool)thresholdItem.IsApply.Value;
                item.ConnectorLoss.Fail = (double)((Field)thresholdItem.FailValue).Value;

                if (item.NamedConnectorLoss != null && item.NamedConnectorLoss.Count > 0)
                {
                    foreach (NamedThreshold nt in item.NamedConnectorLoss)
                    {
                        nt.Value.Applicable = (bool)thresholdItem.IsApply.Value;
                    }
                }
            }
            else if (thresholdItem.Name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS)
            {
                // The first/last names here are built on MAXIMUM_BIDIR_CONNECTOR_LOSS, so they
                // match only rows whose group was that resource.
                if (item.LastConnectorLoss == null)
                {
                    item.LastConnectorLoss = new ThresholdValue();
                }

                item.LastConnectorLoss.Applicable = (bool)thresholdItem.IsApply.Value;
                // A blank display value again falls back to the range default.
                if (string.IsNullOrEmpty(((Field)thresholdItem.FailValue).DisplayValue))
                {
                    item.LastConnectorLoss.Fail = thresholdItem.FailValue.DefaultValue;
                }
                else
                {
                    item.LastConnectorLoss.Fail = (double)((Field)thresholdItem.FailValue).Value;
                }
            }
            else if (thresholdItem.Name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS)
            {
                if (item.FirstConnectorLoss == null)
                {
                    item.FirstConnectorLoss = new ThresholdValue();
                }

                item.FirstConnectorLoss.Applicable = (bool)thresholdItem.IsApply.Value;

                if (string.IsNullOrEmpty(((Field)thresholdItem.FailValue).DisplayValue))
                {
                    item.FirstConnectorLoss.Fail = thresholdItem.FailValue.DefaultValue;
                }
                else
                {
                    item.FirstConnectorLoss.Fail = (double)((Field)thresholdItem.FailValue).Value;
                }
            }
        }

        /// <summary>
        /// Assign app threshold to configration.
        /// <param name="measurementThresholds">Measurement thresholds.</param>
        /// <param name="configurationThresholds">Configuration thresholds.</param>
        /// <param name="fiberTypes">Fiber types.</param>
        /// <param name="wavelengths">Wavelengths.</param>
        /// </summary>
        internal void AssignAppThresholdToConfig1(Thresholds measurementThresholds, Thresholds configurationThresholds, FiberTypes fiberTypes, double[] wavelengths)
        {
            // Looked up with Wavelength.Any for this fiber type. It is used only when the
            // measurement has no OTDR thresholds yet.
            BasicThreshold commonThreshold = configurationThresholds.Otdr.FindByWavelength((double)Wavelength.Any, fiberTypes);

            // There are two paths. A measurement that already has OTDR thresholds gets values
            // copied wavelength by wavelength. An empty one gets the configuration's threshold
            // objects added to it.
            if (measurementThresholds.Otdr.Count > 0)
            {
                foreach (BasicThreshold baseThreshold in measurementThresholds.Otdr)
                {
                    // Matched by the measurement threshold's own wavelength. A wavelength missing
                    // from the configuration leaves that threshold unchanged.
                    BasicThreshold Threshold = configurationThresholds.Otdr.FindByWavelength(baseThreshold.Wavelength, fiberTypes);
                    if (Threshold != null)
                    {
                        // These are reference assignments. ThresholdValue is a class, since it is
                        // null-tested and changed in place in this file, so afterwards the
                        // measurement and the configuration share the same objects and an edit
                        // through one is seen through the other.
                        baseThreshold.MaximumSpanLoss = Threshold.MaximumSpanLoss;
                        baseThreshold.MinimumSpanLoss = Threshold.MinimumSpanLoss;
                        baseThreshold.FiberAttenuationDynamicLossBudget = Threshold.FiberAttenuationDynamicLossBudget;
                        baseThreshold.IncludeFiberAttenuationInDynamicLossBudget = Threshold.IncludeFiberAttenuationInDynamicLossBudget;
                        baseThreshold.FiberSectionAttenuation = Threshold.FiberSectionAttenuation;

                        baseThreshold.SpanOrl = Threshold.SpanOrl;

                        baseThreshold.SpliceLoss = Threshold.SpliceLoss;
                        // Named thresholds are matched by Name in nested loops. The inner loop
                        // does not break, so when several configuration entries share a name the
                        // last one wins. Base entries with no match keep their value, and names
                        // that exist only in the configuration are not added.
                        if (baseThreshold.NamedSpliceLoss != null && baseThreshold.NamedSpliceLoss.Count > 0)
                        {
                            foreach (NamedThreshold nt in baseThreshold.NamedSpliceLoss)
                            {
                                if (Threshold.NamedSpliceLoss != null && Threshold.NamedSpliceLoss.Count > 0)
                                {
                                    foreach (NamedThreshold nt1 in Threshold.NamedSpliceLoss)
                                    {
                                        if (nt1.Name == nt.Name)
                                        {
                                            nt.Value = nt1.Value;
                                        }
                                    }
                                }
                            }
                        }

                        // The same name-by-name copy is repeated for connector loss, reflectance,
                        // coupler loss and coupler reflectance lists.
                        if (baseThreshold.NamedConnectorLoss != null && baseThreshold.NamedConnectorLoss.Count > 0)
                        {
                            foreach (NamedThreshold nt in baseThreshold.NamedConnectorLoss)
                            {
                                if (Threshold.NamedConnectorLoss != null && Threshold.NamedConnectorLoss.Count > 0)
                                {
                                    foreach (NamedThreshold nt1 in Threshold.NamedConnectorLoss)
                                    {
                                        if (nt1.Name == nt.Name)
                                        {
                                            nt.Value = nt1.Value;
                                        }
                                    }
                                }
                            }
                        }

                        if (baseThreshold.NamedReflectance != null && baseThreshold.NamedReflectance.Count > 0)
                        {
                            foreach (NamedThreshold nt in baseThreshold.NamedReflectance)
                            {
                                if (Threshold.NamedReflectance != null && Threshold.NamedReflectance.Count > 0)
                                {
                                    foreach (NamedThreshold nt1 in Threshold.NamedReflectance)
                                    {
                                        if (nt1.Name == nt.Name)
                                        {
                                            nt.Value = nt1.Value;
                                        }
                                    }
                                }
                            }
                        }

                        if (baseThreshold.NamedCouplerLoss != null && baseThreshold.NamedCouplerLoss.Count > 0)
                        {
                            foreach (NamedThreshold nt in baseThreshold.NamedCouplerLoss)
                            {
                                if (Threshold.NamedCouplerLoss != null && Threshold.NamedCouplerLoss.Count > 0)
                                {
                                    foreach (NamedThreshold nt1 in Threshold.NamedCouplerLoss)
                                    {
                                        if (nt1.Name == nt.Name)
                                        {
                                            nt.Value = nt1.Value;
                                        }
                                    }
                                }
                            }
                        }

                        if (baseThreshold.NamedCouplerReflectance != null && baseThreshold.NamedCouplerReflectance.Count > 0)
                        {
                            foreach (NamedThreshold nt in baseThreshold.NamedCouplerReflectance)
                            {
                                if (Threshold.NamedCouplerReflectance != null && Threshold.NamedCouplerReflectance.Count > 0)
                                {
                                    foreach (NamedThreshold nt1 in Threshold.NamedCouplerReflectance)
                                    {
                                        if (nt1.Name == nt.Name)
                                        {
                                            nt.Value = nt1.Value;
                                        }
                                    }
                                }
                            }
                        }

                        // The general connector and reflectance values, including first/last, are
                        // taken by reference in the same way as the span values.
                        baseThreshold.ConnectorLoss = Threshold.ConnectorLoss;
                        baseThreshold.FirstConnectorLoss = Threshold.FirstConnectorLoss;
                        baseThreshold.LastConnectorLoss = Threshold.LastConnectorLoss;

                        baseThreshold.Reflectance = Threshold.Reflectance;
                        baseThreshold.FirstConnectorReflectance = Threshold.FirstConnectorReflectance;
                        baseThreshold.LastConnectorReflectance = Threshold.LastConnectorReflectance;

                        // Splitters are matched by Ratio using the same nested scan, and only Loss
                        // is assigned. The 2:N list below is handled separately.
                        if (baseThreshold.SplitterTypes != null && baseThreshold.SplitterTypes.Count > 0)
                        {
                            foreach (SplitterThreshold baseSplitter in baseThreshold.SplitterTypes)
                            {
                                if (Threshold.SplitterTypes != null && Threshold.SplitterTypes.Count > 0)
                                {
                                    foreach (SplitterThreshold splitter in Threshold.SplitterTypes)
                                    {
                                        if (splitter.Ratio == baseSplitter.Ratio)
                                        {
                                            baseSplitter.Loss = splitter.Loss;
                                        }
                                    }
                                }
                            }
                        }

                        if (baseThreshold.TwoByNSplitterTypes != null && baseThreshold.TwoByNSplitterTypes.Count > 0)
                        {
                            foreach (SplitterThreshold baseSplitter in baseThreshold.TwoByNSplitterTypes)
                            {
                                if (Threshold.TwoByNSplitterTypes != null && Threshold.TwoByNSplitterTypes.Count > 0)
                                {
                                    foreach (SplitterThreshold splitter in Threshold.TwoByNSplitterTypes)
                                    {
                                        if (splitter.Ratio == baseSplitter.Ratio)
                                        {
                                            baseSplitter.Loss = splitter.Loss;
                                        }
                                    }
                                }
                            }
                        }

                        baseThreshold.SplitterReflectance = Threshold.SplitterReflectance;

                        // Link length limits belong to the Thresholds object, not to a wavelength,
                        // so each matched wavelength overwrites them and the last matched one
                        // decides.
                        measurementThresholds.MaximumLinkLength = Threshold.MaximumSpanLength;
                        measurementThresholds.MinimumLinkLength = Threshold.MinimumSpanLength;
                    }
                }
            }
            else
            {
                if (commonThreshold != null)
                {
                    // The Any-wavelength entry is added first, then one entry for each requested
                    // wavelength the configuration has. A null wavelengths array adds only the
                    // common entry. The objects are added by reference, not copied.
                    measurementThresholds.Otdr.Add(commonThreshold);
                }

                if (wavelengths != null)
                {
                    foreach (double wl in wavelengths)
                    {
                        BasicThreshold Threshold = configurationThresholds.Otdr.FindByWavelength(wl, fiberTypes);
                        if (Threshold != null)
                        {
                            measurementThresholds.Otdr.Add(Threshold);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fill wavelength dependent app thresholds.
        /// <param name="iOlmProperties">IOlm properties.</param>
        /// <param name="item">Item.</param>
        /// <param name="measurementType">Measurement type.</param>
        /// <param name="fiberType">Fiber type.</param>
        /// </summary>
        internal void FillWavelengthDependentApplicationThresholds(OlmProperties iOlmProperties, BasicThreshold item, string measurementType, FiberTypes fiberType)
        {
            // Looks up stored rows by NominalWavelength in the entry for this fiber type, keyed by
            // fiberType.ToString(). A wavelength with no stored rows gets a fresh default set.
            double wavelength = item.NominalWavelength;
            string waveLen = OtdrFormatter.CurrentFormatter.FormatWavelength(item.Wavelength);
            // The lookup uses an exact double key, so the nominal wavelength must equal the stored
            // key exactly. For example, 1310.0000001 would miss a key of 1310 and fall through to
            // defaults.
            if (iOlmProperties.ApplicationThresholds[fiberType.ToString()].WavelengthDependentThresholds.ContainsKey(wavelength))
            {
                ThresholdItemCollection wavelengthDependantThresholds = null;
                wavelengthDependantThresholds = iOlmProperties.ApplicationThresholds[fiberType.ToString()].WavelengthDependentThresholds[wavelength];
                // A stored entry that is null writes nothing, and defaults are not built in that
                // case.
                if (wavelengthDependantThresholds != null)
                {
                    foreach (ThresholdItem thresholditem in wavelengthDependantThresholds)
                    {
                        this.AssignAppThresholdToMes(item, thresholditem, measurementType);
                    }
                }
            }
            else
            {
                // The constructor is private and only CreateInstance calls it, so this returns the
                // same object as this. The defaults are built for the nominal wavelength.
                System.Collections.Generic.List<ThresholdItem> thresholditems = AppThresholdHelperClass.CreateInstance().CreateNewThresholdForWavelengthDependentThresholds(wavelength, fiberType);

                if (thresholditems != null && thresholditems.Count > 0)
                {
                    foreach (ThresholdItem thresholditem in thresholditems)
                    {
                        this.AssignAppThresholdToMes(item, thresholditem, measurementType);
                    }
                }
            }
        }

        /// <summary>
        /// Fill wavelength independent app thresholds.
        /// <param name="iOlmProperties">IOlm properties.</param>
        /// <param name="item">Item.</param>
        /// <param name="measurementType">Measurement type.</param>
        /// <param name="fiberType">Fiber type.</param>
        /// </summary>
        internal void FillWavelengthInDependentApplicationThresholds(OlmProperties iOlmProperties, BasicThreshold item, string measurementType, FiberTypes fiberType)
        {
            // Only a null collection selects the default set. An empty stored collection runs no
            // assignments and leaves item unchanged.
            if (iOlmProperties.ApplicationThresholds[fiberType.ToString()].WavelengthIndependentThresholds != null)
            {
                ThresholdItemCollection wlIndpThres = iOlmProperties.ApplicationThresholds[fiberType.ToString()].WavelengthIndependentThresholds;
                if (wlIndpThres != null)
                {
                    foreach (ThresholdItem thresholditem in wlIndpThres)
                    {
                        this.AssignAppThresholdToMes(item, thresholditem, measurementType);
                    }
                }
            }
            else
            {
                // The default independent rows are the two link lengths and the ORL row, built for
                // this fiber type.
                System.Collections.Generic.List<ThresholdItem> thresholditems = AppThresholdHelperClass.CreateInstance().CreateNewWavelengthIndependentThresholds(fiberType);

                if (thresholditems != null && thresholditems.Count > 0)
                {
                    foreach (ThresholdItem thresholditem in thresholditems)
                    {
                        this.AssignAppThresholdToMes(item, thresholditem, measurementType);
                    }
                }
            }
        }

        /// <summary>
        /// Fill element threshold app thresholds.
        /// <param name="iOlmProperties">IOlm properties.</param>
        /// <param name="item">Item.</param>
        /// <param name="measurementType">Measurement type.</param>
        /// <param name="fiberType">Fiber type.</param>
        /// </summary>
        internal void FilLElementstApplicationThresholds(OlmProperties iOlmProperties, BasicThreshold item, string measurementType, FiberTypes fiberType)
        {
            double wavelen = item.NominalWavelength;
            string waveLen = OtdrFormatter.CurrentFormatter.FormatWavelength(item.Wavelength);
            // Element rows are stored in one flat collection for all wavelengths, so they are
            // filtered by WaveLength before use.
            if (iOlmProperties.ApplicationThresholds[fiberType.ToString()].ElementsThresholds != null)
            {
                ThresholdItemCollection elementThresholds = iOlmProperties.ApplicationThresholds[fiberType.ToString()].ElementsThresholds;
                if (elementThresholds != null)
                {
                    // Both sides are rounded to 9 decimals before comparing, so small
                    // floating-point differences such as 1550 against 1550.0000000001 still match.
                    // Every stored element row must carry a WaveLength, since .Value on a null one
                    // throws InvalidOperationException.
                    foreach (ThresholdItem thresholditem in elementThresholds.Where(w => Math.Round(w.WaveLength.Value, 9) == Math.Round(wavelen, 9)))
                    {
                        this.AssignAppThresholdToMes(item, thresholditem, measurementType);
                    }
                }
            }
            else
            {
                // Defaults are built for this wavelength only, so unlike the stored path no
                // filtering is needed.
                System.Collections.Generic.List<ThresholdItem> thresholditems = AppThresholdHelperClass.CreateInstance().CreateNewThresholdForElementsThresholds(wavelen, fiberType);

                if (thresholditems != null && thresholditems.Count > 0)
                {
                    foreach (ThresholdItem thresholditem in thresholditems)
                    {
                        this.AssignAppThresholdToMes(item, thresholditem, measurementType);
                    }
                }
            }
        }
    }
}
