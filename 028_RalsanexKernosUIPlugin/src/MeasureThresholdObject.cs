/*
 * Models threshold settings. ThresholdItem holds one named check with a fail value, an optional
 * warning value and an applied flag. MeasureThresholdObject groups a list of such items with a
 * wavelength and a power value. Both are simple containers: the list and DataEntity objects are
 * kept as the references passed in, so the caller and the holder share them.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.UI.Plugin
{
    public class ThresholdItem
    {
        #region ---- PRIVATE MEMBERS ----
        private string name = string.Empty;
        private DataEntity failValue;
        private bool isApply;
        private DataEntity warningValue;
        #endregion

        #region ---- PUBLIC PROPERTIES ----
        public string Name
        {
            get { return name; }
        }

        public DataEntity FailValue
        {
            get { return failValue; }
            set { failValue = value; }
        }
        public DataEntity WarningValue
        {
            get { return warningValue; }
            set { warningValue = value; }
        }

        public bool IsApply
        {
            get { return isApply; }
            set { isApply = value; }
        }
        #endregion

        #region ---- CONSTRUCTOR ----
       
        /// <summary>
        /// The warning value stays null unless the four-argument constructor is used, and the name
        /// cannot change after construction.
        /// </summary>
        public ThresholdItem(string thresholdItemName, DataEntity failValue, bool isApplicable)
        {
            name = thresholdItemName;            
            this.failValue = failValue;
            this.isApply = isApplicable;            
        }

        public ThresholdItem(string thresholdItemName, DataEntity failValue, bool isApplicable, 
            DataEntity warningValue) : this(thresholdItemName, failValue, isApplicable)
        {
            this.warningValue = warningValue;
        }
        #endregion
    }

    public class MeasureThresholdObject
    {
        #region ---- PRIVATE MEMBERS ----
        private double wavelength;
        private List<ThresholdItem> thresholdItems;
        private DataEntity power;        
        #endregion

        #region ---- PROPERTIES ----        
        public double OriginalWaveLength
        {
            get { return wavelength;}
        }
        /// <summary>
        /// Scales the stored wavelength by 10^9 and truncates toward zero to an int, so a product
        /// of 1310.7 becomes 1310. NaN or infinity gives 0. OriginalWaveLength returns the unscaled
        /// value.
        /// </summary>
        public double Wavelength
        {
            get
            {
                int id = 0;
                if (!double.IsNaN(wavelength) && !double.IsInfinity(wavelength))
                    id = (int)(wavelength * Math.Pow(10, 9));
                return id;
            }
        }
        public List<ThresholdItem> ThresholdItems
        {
            get { return thresholdItems; }
            set { thresholdItems = value; }
        }
        public DataEntity Power
        {
            get { return power; }
            set { power = value; }
        }
        #endregion

        #region ----CONSTRUCTOR ----

        /// <summary>
        /// Defaults to a wavelength of double.MinValue, an empty item list and a default
        /// DataEntity.
        /// </summary>
        public MeasureThresholdObject() : this(double.MinValue, new List<ThresholdItem>(), new DataEntity())
        {
        }
        
        public MeasureThresholdObject(double waveLength, List<ThresholdItem> thresholdCollection, 
            DataEntity power)
        {
            wavelength = waveLength;
            thresholdItems = thresholdCollection;
            this.power = power;            
        }   
        #endregion
    }    
}
