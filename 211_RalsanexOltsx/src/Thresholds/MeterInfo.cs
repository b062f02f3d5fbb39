/*
 * Holds the display state of result meters and their related records. MeterInfo keeps a raw value,
 * a limit and a margin as doubles, plus a verdict, a clamped percent and a row group, and formats
 * the numbers through OltsFormatter.CurrentFormatter. OrlMeterInfo and ReferenceMeterInfo override
 * that formatting and copy their own readings into the base Value so that the shared members still
 * work. ReferenceInfo takes a one-time snapshot of reference details from a measure.
 * PassFailInfoCollection merges an incoming entry into an equal entry already stored instead of
 * adding it twice.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Oltsx.Thresholds
{
    #region public class MeterInfo

    /// <summary>
    /// Represents meter properties on a results page.
    /// </summary>
    public class MeterInfo
    {
        private string name = string.Empty;
        /// <summary>
        /// NaN marks the value as unset until a caller assigns one; the margin and limit fields
        /// below use the same convention.
        /// </summary>
        private double value = double.NaN;
        private PassFail passFail;
        private int percent;
        private bool hasMinLimit;
        private bool hasMaxLimit;
        private double limitValue = double.NaN;
        private double marginValue = double.NaN;
        /// <summary>
        /// Left null until MarginMeterInfos is first read, so a meter with no margins allocates
        /// nothing.
        /// </summary>
        private List<MeterInfo> marginMeterInfos;
        private RowGroup group;

        /// <summary>
        /// Only the group is set here; the value, limit and margin start as NaN, and the verdict
        /// and percent start at their defaults.
        /// </summary>
        public MeterInfo(RowGroup group)
        {
            this.group = group;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool HasMinLimit
        {
            get { return hasMinLimit; }
            set { hasMinLimit = value; }
        }

        public bool HasMaxLimit
        {
            get { return hasMaxLimit; }
            set { hasMaxLimit = value; }
        }

        /// <summary>
        /// Formats Value with FormatLoss, passing true as the flag; the subclasses override this to
        /// use ORL or power formatting.
        /// </summary>
        public virtual string ValueText
        {
            get { return OltsFormatter.CurrentFormatter.FormatLoss(value, true); }
        }

        public double LimitValue
        {
            get { return limitValue; }
            set { limitValue = value; }
        }

        public virtual string LimitText
        {
            get { return OltsFormatter.CurrentFormatter.FormatLoss(limitValue, true); }
        }

        public double MarginValue
        {
            get { return marginValue; }
            set { marginValue = value; }
        }

        public virtual string MarginText
        {
            get { return OltsFormatter.CurrentFormatter.FormatLoss(marginValue, true); }
        }

        public virtual PassFail PassFail
        {
            get { return passFail; }
            set { passFail = value; }
        }

        public int Percent
        {
            get { return percent; }
            // Clamps the value into the range -100 to 100: 150 becomes 100, -250 becomes -100, and
            // 42 stays 42.
            set { percent = Math.Max(-100, Math.Min(value, 100)); }
        }

        public RowGroup Group
        {
            get { return group; }
            set { group = value; }
        }

        public List<MeterInfo> MarginMeterInfos
        {
            get
            {
                // Reading the property creates an empty list if none exists, so callers can add to
                // it directly.
                if (marginMeterInfos == null) { marginMeterInfos = new List<MeterInfo>(); }
                return marginMeterInfos;
            }
        }

        public virtual bool Clickable
        {
            // Tests the field rather than the property, so checking Clickable never allocates the
            // list; it is true only once at least one margin meter has been added.
            get { return marginMeterInfos != null && marginMeterInfos.Count > 0; }
        }
    }

    #endregion public class MeterInfo

    #region public class OrlMeterInfo : MeterInfo

    /// <summary>
    /// Represents ORL meter properties on a results page.
    /// </summary>
    public class OrlMeterInfo : MeterInfo
    {
        private Orl orlValue;
        private Orl orlMarginValue;
        private double orlSensitivity;

        /// <summary>
        /// The group is fixed to LinkORL, and NaN readings are stored so that the text shows an
        /// unset value until a measurement arrives.
        /// </summary>
        public OrlMeterInfo()
            : base(RowGroup.LinkORL)
        {
            OrlValue = new Orl(double.NaN);
            OrlMarginValue = new Orl(double.NaN);
            HasMinLimit = true;
        }

        public Orl OrlValue
        {
            get { return orlValue; }
            set
            {
                orlValue = value;
                // Copies the numeric ORL into the base Value so that base members reading Value
                // see the same reading as OrlValue.
                Value = orlValue.Value;
            }
        }

        public Orl OrlMarginValue
        {
            get { return orlMarginValue; }
            set
            {
                orlMarginValue = value;
                // Mirrors the ORL margin into the base MarginValue for the same reason; the
                // constructor sets a NaN Orl, so MarginText reads an unset value.
                MarginValue = orlMarginValue.Value;
            }
        }

        /// <summary>
        /// Stored as a double and converted with explicit casts in both directions; unlike the
        /// other ORL values, it is not copied into any base field.
        /// </summary>
        public Orl OrlSensitivity
        {
            get { return (Orl)orlSensitivity; }
            set { orlSensitivity = (double)value; }
        }

        public override string ValueText
        {
            // Uses the "U" format with the formatter's ORL settings instead of FormatLoss.
            get { return orlValue.ToString("U", OltsFormatter.CurrentFormatter.Orl); }
        }

        public override string MarginText
        {
            get { return orlMarginValue.ToString("U", OltsFormatter.CurrentFormatter.Orl); }
        }
    }

    #endregion public class OrlMeterInfo : MeterInfo

    #region public class PassFailInfoCollection : Collection<PassFailInfo>

    /// <summary>
    /// Collection of pass/fail info.
    /// </summary>
    public class PassFailInfoCollection : System.Collections.ObjectModel.Collection<PassFailInfo>
    {
        public void AddRange(PassFailInfoCollection collection)
        {
            // Each item goes through Add, and therefore through InsertItem, so duplicates in the
            // source collection are merged too.
            foreach (PassFailInfo info in collection)
            {
                Add(info);
            }
        }

        protected override void InsertItem(int index, PassFailInfo item)
        {
            // When an equal item is already stored, its verdict is combined with the new one
            // through Resolve, and the new item is discarded without using index.
            int i = IndexOf(item);
            if (i != -1)
            {
                PassFailInfo pfInfo = Items[i];
                pfInfo.PassFail = pfInfo.PassFail.Resolve(item.PassFail);
                return;
            }

            base.InsertItem(index, item);
        }
    }

    #endregion public class PassFailInfoCollection : Collection<PassFailInfo>

    #region public class ReferenceInfo

    /// <summary>
    /// Represents OLTS reference info.
    /// </summary>
    public class ReferenceInfo
    {
        private ReferenceMethod method;
        private DateTime dateTime;
        private string unitBModelName;
        private string unitBSerialNum;
        private bool duplex;
        private bool completed;
        private bool pritalia930;

        private bool refGrade = true;

        public ReferenceInfo(Ralsanex.Kernos.Optical.Measure measure, UnitRole unitRole)
        {
            // If the measure, its first OLTS measure or its reference is missing, every field
            // keeps its default: refGrade stays true and both unit strings stay null.
            if (measure == null) { return; }

            var om = measure.GetFirstOltsMeasure();
            if (om == null || om.Reference == null) { return; }

            method = om.Reference.GetReferenceMethod();
            dateTime = om.Reference.DateTime;
            refGrade = om.Reference.RefGrade;
            duplex = measure is OltsDuplexMeasurement;
            completed = om.Reference.IsCompleted;
            pritalia930 = om.IsPritalia930Measurement;
            // With the Main role, the stored model and serial come from UnitB; with any other
            // role, they come from UnitA.
            if (unitRole == UnitRole.Main)
            {
                if (om.UnitB != null)
                {
                    unitBModelName = om.UnitB.ModelName;
                    unitBSerialNum = om.UnitB.SerialNumber;
                }
            }
            else
            {
                if (om.UnitA != null)
                {
                    unitBModelName = om.UnitA.ModelName;
                    unitBSerialNum = om.UnitA.SerialNumber;
                }
            }
        }

        public bool IsCompleted
        {
            get { return completed; }
        }

        public ReferenceMethod Method
        {
            get { return method; }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
        }

        public bool RefGrade
        {
            get { return refGrade; }
        }

        public bool Duplex
        {
            get { return duplex; }
        }

        public string UnitBModelName
        {
            get { return unitBModelName; }
        }

        public string UnitBSerialNum
        {
            get { return unitBSerialNum; }
        }

        public bool IsPritalia930Measurement
        {
            get { return pritalia930; }
        }
    }

    #endregion public class ReferenceInfo

    #region public class ReferenceMeterInfo : MeterInfo

    /// <summary>
    /// Represents OLTS reference meter properties on a results page.
    /// </summary>
    public class ReferenceMeterInfo : MeterInfo
    {
        private const Ralsanex.Kernos.Unit DefaultUnit = (Ralsanex.Kernos.Unit)221003;
        private const Ralsanex.Kernos.Unit LossUnit = (Ralsanex.Kernos.Unit)140001;

        /// <summary>
        /// The unit only changes behaviour when it equals LossUnit; any other value selects power
        /// formatting and power-based verdict handling.
        /// </summary>
        private Ralsanex.Kernos.Unit unit = DefaultUnit;
        private double lossValue = double.NaN;
        
        [System.CLSCompliant(false)]
        public ReferenceMeterInfo(RowGroup group, double powerValue, double lossValue, Ralsanex.Kernos.Unit unit)
            : base(group)
        {
            this.lossValue = lossValue;
            this.unit = unit;
            // The power reading becomes the base Value, while the loss reading is kept separately
            // in lossValue.
            Value = powerValue;
            HasMaxLimit = true;
        }

        [System.CLSCompliant(false)]
        public Ralsanex.Kernos.Unit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public double LossValue
        {
            get { return lossValue; }
            set { lossValue = value; }
        }

        public override string ValueText
        {
            get 
            {
                // A loss unit shows lossValue through FormatLoss; any other unit shows Value as
                // power through FormatPower.
                if (unit == LossUnit)
                {
                    return OltsFormatter.CurrentFormatter.FormatLoss(lossValue, true);
                }
                else
                {
                    return OltsFormatter.CurrentFormatter.FormatPower(Value, true);
                }
            }
        }

        public override PassFail PassFail
        {
            get 
            {
                // With a non-loss unit and a NaN power, the result is Unknown even if Pass or Fail
                // was set; the setter always stores the value, so the verdict reappears once a
                // power is assigned.
                if (unit == LossUnit || !double.IsNaN(Value))
                {
                    return base.PassFail;
                }

                return PassFail.Unknown;
            }
            set
            {
                base.PassFail = value;
            }
        }

        public override bool Clickable
        {
            // Reads the overridden PassFail, so a missing power reading also makes the meter
            // unclickable even when margin meters exist.
            get { return (PassFail.IsPassOrFail() && base.Clickable); }
        }
    }

    #endregion public class ReferenceMeterInfo : MeterInfo
}
