namespace Ralsanex.Otdr.PowerMeter.Cuif.View
{
    using System.Drawing;
    using Res_FTB1 = Ralsanex.Otdr.PowerMeter.Cuif.Resources.FTB1StandardPowerMeterView.FTB1StandardPowerMeterView;
    using Res_Stb = Ralsanex.Otdr.PowerMeter.Cuif.Resources.StealthBomberStandardPowerMeterView.StealthBomberStandardPowerMeterView;

    /// <summary>
    /// This class returns a the correspondent IPowerMeterControlsInformation.
    /// </summary>
    static class PowerMeterViewUIManageFactory
    {
        /// <summary>
        /// This method gets the instance of the class related on the UI platform.
        /// </summary>
        public static IPowerMeterControlsInformation GetPowerMeterControlsFactoryInstance()
        {
            IPowerMeterControlsInformation instance = null;

            // Any platform other than these two leaves the instance null, so callers must handle a
            // null result.
            switch (PlugOperations.PowerMeterViewSupportedPlatform)
            {
                case Ralsanex.Kernos.UI.Plugin.SupportedUIPlatform.WindowsForms:
                    instance = new FTB1StandardPowerMeterView();
                    break;
                 case Ralsanex.Kernos.UI.Plugin.SupportedUIPlatform.WebForms:
                    // The name is written out in full so that it resolves to the view class in the
                    // Classes namespace and not to the resource class of the same name.
                    instance = new Ralsanex.Otdr.PowerMeter.Cuif.View.Classes.StealthBomberStandardPowerMeterView();
                    break;
            }

            return instance;
             
        }
    }

    /// <summary>
    /// This class contains the attributes used on the FTB1 Power Meter View.
    /// </summary>
    class FTB1StandardPowerMeterView : IPowerMeterControlsInformation
    {
        /// <summary>
        /// One Font object, created per instance, backs both power value properties. A caller that
        /// disposes the font returned by one property also breaks the other.
        /// </summary>
        Font powerLabelFont = new Font("Tahoma", 39, FontStyle.Bold);

        #region IPowerMeterControlsInformation Members
      
        /// <summary>
        /// This method returns the size of the power meter view.
        /// </summary>
        public Size PowerMeterViewSize
        {
            // Each value is fetched from the FTB1 resource table on every read and unboxed to its
            // type. If an entry is missing, the lookup returns null and the cast throws instead of
            // yielding an empty value.
            get { return Res_FTB1.PowerMeterViewSize; }
        }

        /// <summary>
        /// This method returns the size of the identifier label of the channel.
        /// </summary>
        public Size IdentifierLabelSize
        {
            get { return Res_FTB1.IdentifierLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the first wavelength label.
        /// </summary>
        public Size FirstWavelengthLabelSize
        {
            get { return Res_FTB1.FirstWavelengthLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the second wavelength label.
        /// </summary>
        public Size SecondWavelengthLabelSize
        {
            get { return Res_FTB1.SecondWavelengthLabelSize; }

        }

        /// <summary>
        /// This method returns the size of the label which displays the power measure value of the first 
        /// channel. 
        /// </summary>
        public Size PowerValueForFirstWavelengthLabelSize
        {
            get { return Res_FTB1.PowerValueForFirstWavelengthLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the power value for second wavelength label.
        /// </summary>
        public Size PowerValueForSecondWavelengthLabelSize
        {
            get { return Res_FTB1.PowerValueForSecondWavelengthLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the caption of the threshold value of the first wavelength.
        /// </summary>
        public Size ThresholdCaptionForFirstWavelengthLabelSize
        {
            get { return Res_FTB1.ThresholdCaptionForFirstWavelengthLabelSize; }

        }

        /// <summary>
        /// This method returns the size of power unit for the first wavelength.
        /// </summary>
        public Size PowerUnitForFirstWavelengthLabelSize
        {
            get { return Res_FTB1.PowerUnitForFirstWavelengthLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the power caption label size.
        /// </summary>
        public Size PowerCaptionLabelSize
        {
            get { return Res_FTB1.PowerCaptionLabelSize; }

        }

        /// <summary>
        /// This method returns the size of the caption of the threshold value of the second wavelength. 
        /// </summary>
        public Size ThresholdCaptionForSecondWavelengthLabelSize
        {
            get { return Res_FTB1.ThresholdCaptionForSecondWavelengthLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the power unit for second wavelength.
        /// </summary>
        public Size PowerUnitForSecondWavelengthLabelSize
        {
            get { return Res_FTB1.PowerUnitForSecondWavelengthLabelSize; }
        }
     
        /// <summary>
        /// This method returns the size of quick save button.
        /// </summary>
        public Size QuickSaveButtonSize
        {
            get { return Res_FTB1.QuickSaveButtonSize; }
        }
      
        /// <summary>
        /// This method returns the size of the wavelengths combo box.
        /// </summary>
        public Size WavelengthsComboSize
        {
            get { return Res_FTB1.WavelengthsComboSize; }
        }
      
        /// <summary>
        /// This method returns the size of the wavelength caption label.
        /// </summary>
        public Size WavelengthCaptionLabelSize
        {
            get { return Res_FTB1.WavelengthCaptionLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the maximum threshold value of the first wavelength.
        /// </summary>
        public Size MaximumPowerThresholdForFirstWavelengthLabelSize
        {
            get { return Res_FTB1.MaximumPowerThresholdForFirstWavelengthLabelSize; }

        }

        /// <summary>
        /// This method returns the size of the minimum threshold value for the first wavelength.
        /// </summary>
        public Size MinimumPowerThresholdForFirstWavelengthLabelSize
        {
            get { return Res_FTB1.MinimumPowerThresholdForFirstWavelengthLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the maximum threshold value of the second wavelength. 
        /// </summary>
        public Size MaximumPowerThresholdForSecondWavelengthLabelSize
        {
            get { return Res_FTB1.MaximumPowerThresholdForSecondWavelengthLabelSize; }

        }

        /// <summary>
        /// This method returns the size of the minimum threshold value for the second wavelength. 
        /// </summary>
        public Size MinimumPowerThresholdForSecondWavelengthLabelSize
        {
            get { return Res_FTB1.MinimumPowerThresholdForSecondWavelengthLabelSize; }
        }

        /// <summary>
        /// This method returns the size of the status panel for the first measure.
        /// </summary>
        public Size StatusPanelForFirstMeasureSize
        {
            get
            {
                // Size.Empty is the fallback when the count is not 1 or 2.
                Size size = Size.Empty;

                // The measurement count is read on every get, so the size follows the current
                // count. A caller that cached it must read it again after the count changes.
                if (PlugOperations.ProcessingMeasurements.Count == 1)
                {
                    size = Res_FTB1.StatusPanelForFirstMeasureSizeFor1Meas;
                }
                else if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    // With zero or more than two measurements, neither branch runs and Size.Empty
                    // is returned, which gives a panel with no area.
                    size = Res_FTB1.StatusPanelForFirstMeasureSizeFor2Meas;
                }

                return size;

            }

        }
      
        /// <summary>
        /// This method returns the size of the status panel for the second measure.
        /// </summary>
        public Size StatusPanelForSecondMeasureSize
        {
            // This value does not depend on the measurement count, so it is returned even when
            // only one measurement runs. The caller decides whether the second panel is shown.
            get { return Res_FTB1.StatusPanelForSecondMeasureSize; }
        }

        /// <summary>
        /// This method returns the location of the identifier label of a channel.
        /// </summary>
        public Point IdentifierLabelLocation
        {
            get { return Res_FTB1.IdentifierLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the first wavelength displayed.
        /// </summary>
        public Point FirstWavelengthLabelLocation
        {
            get { return Res_FTB1.FirstWavelengthLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the second wavelength.
        /// </summary>
        public Point SecondWavelengthLabelLocation
        {
            get { return Res_FTB1.SecondWavelengthLabelLocation; }
        }

        /// <summary>
        /// This method returns the location of the value of the power measure for the first wavelength.
        /// </summary>
        public Point PowerValueForFirstWavelengthLabelLocation
        {
            get
            {
                // This initial value is always overwritten, because both branches assign a
                // location.
                Point location = Point.Empty;

                // Only a count of exactly 1 picks the single-measurement location. Any other
                // count, including 0 or 3, falls to the two-measurement location.
                if (PlugOperations.ProcessingMeasurements.Count == 1)
                {
                    location = Res_FTB1.PowerValueForFirstWavelengthLabelLocationFor1Meas;
                }
                else
                {
                    location = Res_FTB1.PowerValueForFirstWavelengthLabelLocationFor2Meas;
                }

                return location;

            }

        }
     
        /// <summary>
        /// This method returns the location of the power value for the second wavelength.
        /// </summary>
        public Point PowerValueForSecondWavelengthLabelLocation
        {
            get
            {
                // This initial value is what is returned when the count is not 2.
                Point location = Point.Empty;

                // The second power value has a location only when two measurements run. For any
                // other count it stays at Point.Empty, the top-left corner of the view.
                if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    location = Res_FTB1.PowerValueForSecondWavelengthLabelLocationFor2Meas;
                }

                return location;

            }

        }
     
        /// <summary>
        /// This method returns the location of the threshold caption label for the first wavelength.
        /// </summary>
        public Point ThresholdCaptionForFirstWavelengthLabelLocation
        {
            get { return Res_FTB1.ThresholdCaptionForFirstWavelengthLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the threshold caption label for the second wavelength.
        /// </summary>
        public Point ThresholdCaptionForSecondWavelengthLabelLocation
        {
            get { return Res_FTB1.ThresholdCaptionForSecondWavelengthLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the power caption label.
        /// </summary>
        public Point PowerCaptionLabelLocation
        {
            get { return Res_FTB1.PowerCaptionLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the power unit for the first wavelength.
        /// </summary>
        public Point PowerUnitForFirstWavelengthLabelLocation
        {
            get
            {
                // Both branches assign a location, so Point.Empty is never returned here.
                Point location = Point.Empty;

                // This test is the reverse of the one in
                // PowerValueForFirstWavelengthLabelLocation. Here only a count of exactly 2 picks
                // the two-measurement location, and a count of 0 or 3 gets the single-measurement
                // location. Keep this in mind before aligning the two properties.
                if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    location = Res_FTB1.PowerUnitForFirstWavelengthLabelLocationFor2Meas;
                }
                else
                {
                    location = Res_FTB1.PowerUnitForFirstWavelengthLabelLocationFor1Meas;
                }

                return location;
            }

        }
     
        /// <summary>
        /// This method returns the location of the power unit for the second wavelength.
        /// </summary>
        public Point PowerUnitForSecondWavelengthLabelLocation
        {
            // This location is taken from the table without checking the count, unlike the first
            // power unit location.
            get { return Res_FTB1.PowerUnitForSecondWavelengthLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the quick save button.
        /// </summary>
        public Point QuickSaveButtonLocation
        {
            get { return Res_FTB1.QuickSaveButtonLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the wavelengths combo box.
        /// </summary>
        public Point WavelengthsComboLocation
        {
            get { return Res_FTB1.WavelengthsComboLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the wavelength caption label.
        /// </summary>
        public Point WavelengthCaptionLabelLocation
        {
            get { return Res_FTB1.WavelengthCaptionLabelLocation; }
        }

        /// <summary>
        /// This method returns the location of the maximum threshold for the power measure on the first wavelength.
        /// </summary>
        public Point MaximumPowerThresholdForFirstWavelengthLabelLocation
        {
            get { return Res_FTB1.MaximumPowerThresholdForFirstWavelengthLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the minimum threshold for the power measure on the first wavelength. 
        /// </summary>
        public Point MinimumPowerThresholdForFirstWavelengthLabelLocation
        {
            get { return Res_FTB1.MinimumPowerThresholdForFirstWavelengthLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the maximum threshold for the power measure on the second wavelength. 
        /// </summary>
        public Point MaximumPowerThresholdForSecondWavelengthLabelLocation
        {
            get { return Res_FTB1.MaximumPowerThresholdForSecondWavelengthLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the minimum threshold for the power measure on the second wavelength.
        /// </summary>
        public Point MinimumPowerThresholdForSecondWavelengthLabelLocation
        {
            get { return Res_FTB1.MinimumPowerThresholdForSecondWavelengthLabelLocation; }
        }
     
        /// <summary>
        /// This method returns the location of the status panel for the first measure.
        /// </summary>
        public Point StatusPanelForFirstMeasureLocation
        {
            get
            {
                // Point.Empty is the fallback when the count is not 1 or 2.
                Point location = Point.Empty;

                // The same rule as the panel size applies here. Only counts of 1 or 2 get a
                // location, and anything else leaves Point.Empty. Size and location therefore
                // always come from the same table row.
                if (PlugOperations.ProcessingMeasurements.Count == 1)
                {
                    location = Res_FTB1.StatusPanelForFirstMeasureLocationFor1Meas;
                }
                else if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    location = Res_FTB1.StatusPanelForFirstMeasureLocationFor2Meas;
                }

                return location;

            }

        }

        /// <summary>
        /// This method returns the location of the status panel for the second measure.
        /// </summary>
        public Point StatusPanelForSecondMeasureLocation
        {
            // Like the second panel size, this location is the same for any measurement count.
            get { return Res_FTB1.StatusPanelForSecondMeasureLocation; }
        }
      
        /// <summary>
        /// This method returns the font of the power value label of the first wavelength.
        /// </summary>
        public Font FontOfPowerValueForFirstWavelength
        {
            get
            {
                // Both power value labels get the same reference, so a change to this field
                // affects the two labels together.
                return this.powerLabelFont;
            }

        }

        /// <summary>
        /// This method returns the font of the power value label of the second wavelength.
        /// </summary>
        public Font FontOfPowerValueForSecondWavelength
        {
            get
            {
                // This is the same object as the font of the first wavelength, not a copy.
                return this.powerLabelFont;
            }
        }  
  
        #endregion
    }
}
