/*
 * Holds one measured number with its name, caption, unit, decimal-place count and measurement
 * state, and turns it into display text. The properties are plain get/set storage. The shorter
 * constructors all chain into the six-argument one, which fills empty strings, two decimal places
 * and MeasureState.Ok for anything not given. DisplayValueWithUnit is the only computed member.
 */
namespace Ralsanex.Kernos.UI.Plugin
{
    public class DataEntity
    {
        #region ---- PRIVATE MEMBERS ----

        private double value;
        private string caption;
        private string name;
        private int significantDigit;
        private string unit;
        private MeasureState status;

        #endregion

        #region ---- PUBLIC MEMBERS ----

        public MeasureState Status
        {
            get { return status; }
            set { status = value; }
        }
        
        public double Value
        {
            get { return value; }
            set { this.value = value; }            
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }
      
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int SignificantDigit
        {
            get { return significantDigit; }
            set { significantDigit = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// Formats Value with exactly SignificantDigit decimals using the "F" format in the current
        /// culture, then appends a space and Unit. For example, 3.14159 with 2 digits and unit dBm
        /// gives "3.14 dBm" where the decimal separator is a period. NaN, either infinity, or a
        /// negative digit count yields the "---" placeholder instead.
        /// </summary>
        public string DisplayValueWithUnit
        {
            get 
            {
                string value = Constant.UNKNOWN_VALUE;
                if (!double.IsNaN(this.value) && !double.IsInfinity(this.value) && significantDigit >= 0)
                    value = this.value.ToString("F" + significantDigit) + Constant.SPACE + unit;
                return value;
            }
        }

        #region ---- CONSTRUCTOR/DESTRUCTOR ----

        /// <summary>
        /// double.MinValue is finite, so an entity built this way still passes the check in
        /// DisplayValueWithUnit and is formatted as a number.
        /// </summary>
        public DataEntity() : this(double.MinValue, string.Empty, string.Empty, string.Empty, 2, MeasureState.Ok)
        {
        }

        public DataEntity(double value) : this(value, string.Empty, string.Empty, string.Empty, 
            2, MeasureState.Ok)
        {
        }

        public DataEntity(double value, string unit)
            : this(value, string.Empty, string.Empty, unit, 2, MeasureState.Ok)
        {
        }


        public DataEntity(double value, string unit, int significantDigit) 
            : this(value, string.Empty, string.Empty, unit, significantDigit, MeasureState.Ok)
        {
        }
               

        public DataEntity(double value, string unit, int significantDigit, MeasureState status) :
            this(value, string.Empty, string.Empty, unit, significantDigit, status)
        {
        }
        
        public DataEntity(double value, string name, string caption, string unit, int significantDigit, MeasureState status)
        {
            this.value = value;
            this.name = name;
            this.caption = caption;
            this.unit = unit;
            this.significantDigit = significantDigit;
            this.Status = status;
        }

        #endregion
        #endregion
    }
}
