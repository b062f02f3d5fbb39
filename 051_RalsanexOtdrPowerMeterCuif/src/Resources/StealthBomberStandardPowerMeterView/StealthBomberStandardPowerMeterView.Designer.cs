namespace Ralsanex.Otdr.PowerMeter.Cuif.Resources.StealthBomberStandardPowerMeterView
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class StealthBomberStandardPowerMeterView
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal StealthBomberStandardPowerMeterView()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Otdr.PowerMeter.Cuif.Resources.StealthBomberStandardPowerMeterView.StealthBomberStandardPowerMeterView", typeof(StealthBomberStandardPowerMeterView).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Point FirstWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("FirstWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size FirstWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("FirstWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point IdentifierLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("IdentifierLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size IdentifierLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("IdentifierLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point MaximumPowerThresholdForFirstWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("MaximumPowerThresholdForFirstWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size MaximumPowerThresholdForFirstWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("MaximumPowerThresholdForFirstWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point MaximumPowerThresholdForSecondWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("MaximumPowerThresholdForSecondWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size MaximumPowerThresholdForSecondWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("MaximumPowerThresholdForSecondWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point MinimumPowerThresholdForFirstWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("MinimumPowerThresholdForFirstWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size MinimumPowerThresholdForFirstWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("MinimumPowerThresholdForFirstWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point MinimumPowerThresholdForSecondWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("MinimumPowerThresholdForSecondWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size MinimumPowerThresholdForSecondWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("MinimumPowerThresholdForSecondWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point PowerCaptionLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerCaptionLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size PowerCaptionLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerCaptionLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Size PowerMeterViewSize
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerMeterViewSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point PowerUnitForFirstWavelengthLabelLocationFor1Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerUnitForFirstWavelengthLabelLocationFor1Meas", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Point PowerUnitForFirstWavelengthLabelLocationFor2Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerUnitForFirstWavelengthLabelLocationFor2Meas", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size PowerUnitForFirstWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerUnitForFirstWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point PowerUnitForSecondWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerUnitForSecondWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size PowerUnitForSecondWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerUnitForSecondWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point PowerValueForFirstWavelengthLabelLocationFor1Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerValueForFirstWavelengthLabelLocationFor1Meas", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Point PowerValueForFirstWavelengthLabelLocationFor2Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerValueForFirstWavelengthLabelLocationFor2Meas", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size PowerValueForFirstWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerValueForFirstWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point PowerValueForSecondWavelengthLabelLocationFor2Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerValueForSecondWavelengthLabelLocationFor2Meas", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size PowerValueForSecondWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerValueForSecondWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point QuickSaveButtonLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("QuickSaveButtonLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size QuickSaveButtonSize
        {
            get
            {
                object obj = ResourceManager.GetObject("QuickSaveButtonSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point SecondWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("SecondWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size SecondWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("SecondWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point StatusPanelForFirstMeasureLocationFor1Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("StatusPanelForFirstMeasureLocationFor1Meas", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Point StatusPanelForFirstMeasureLocationFor2Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("StatusPanelForFirstMeasureLocationFor2Meas", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size StatusPanelForFirstMeasureSizeFor1Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("StatusPanelForFirstMeasureSizeFor1Meas", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Size StatusPanelForFirstMeasureSizeFor2Meas
        {
            get
            {
                object obj = ResourceManager.GetObject("StatusPanelForFirstMeasureSizeFor2Meas", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point StatusPanelForSecondMeasureLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("StatusPanelForSecondMeasureLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size StatusPanelForSecondMeasureSize
        {
            get
            {
                object obj = ResourceManager.GetObject("StatusPanelForSecondMeasureSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point ThresholdCaptionForFirstWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("ThresholdCaptionForFirstWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size ThresholdCaptionForFirstWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("ThresholdCaptionForFirstWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point ThresholdCaptionForSecondWavelengthLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("ThresholdCaptionForSecondWavelengthLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size ThresholdCaptionForSecondWavelengthLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("ThresholdCaptionForSecondWavelengthLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point WavelengthCaptionLabelLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("WavelengthCaptionLabelLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size WavelengthCaptionLabelSize
        {
            get
            {
                object obj = ResourceManager.GetObject("WavelengthCaptionLabelSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }

        internal static System.Drawing.Point WavelengthsComboLocation
        {
            get
            {
                object obj = ResourceManager.GetObject("WavelengthsComboLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }

        internal static System.Drawing.Size WavelengthsComboSize
        {
            get
            {
                object obj = ResourceManager.GetObject("WavelengthsComboSize", resourceCulture);
                return ((System.Drawing.Size)(obj));
            }
        }
    }
}
