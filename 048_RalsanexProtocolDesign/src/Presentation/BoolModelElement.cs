namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents a basic implementation of bool value having false and true values.
    /// A BoolModelElement needs a conversion from strings to values referencing the false and true value.
    /// This implementation allows these values to be configured through constructor paramet. For example "Off" should be considered as a value
    /// meaning 'false', and "On", a value meaning "true". This way, the edition of the presented value outside the IValueModelElement<string> 
    /// interface would be stop from throwning with invalid input exception.
    /// 
    /// As it is a bool, the client side control representing this kind of model element should be a toggle, meaning that from a normal way
    /// of usage, it will switch from false to true.
    /// </summary>
    public class BoolModelElement : RangeValueModelElement<bool>, IRangeValueModelElement<string>, IValueModelElement<string>
    {
        public BoolModelElement()
            : this(bool.FalseString, bool.TrueString, false, null)
        {
        }

        public BoolModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : this(bool.FalseString, bool.TrueString, externalGetManagment, accessKey)
        {
        }

        public BoolModelElement(string falseValue, string trueValue, bool externalGetManagment, SharedAccessKey accessKey) : base (externalGetManagment, accessKey)
        {
            // The formatter is installed before the bounds are set. The string views of Min and
            // Max always cast Formatter back to BoolFormatter, so replacing it with another type
            // makes them throw.
            Formatter = new BoolFormatter(falseValue, trueValue);
            // SetMin and SetMax throw in external mode, so the fixed bounds are stored only in
            // internal mode. External mode gets them from the overrides below.
            if (!ExternalGetEnabled)
            {
                SetMax(true);
                SetMin(false);
            }
        }

        public BoolModelElement(string falseValue, string trueValue) : this(falseValue, trueValue, false, null)
        {
        }

        #region BoolModelElement members to override
        /// <summary>
        /// Overrides the way the minimum object is retrieved to return 'false'.
        /// 'False' will be the minimum always.
        /// </summary>
        /// <returns></returns>
        public override bool GetMin()
        {
            if (ExternalGetEnabled == true)
            {
                // A bool range is fixed, so no getter callback is needed for the minimum in
                // external mode.
                return false;
            }
            else
            {
                return base.GetMin();
            }
        }

        /// <summary>
        /// Overrdies the way the maximum ojbect is retrieved to return 'true'.
        /// 'True' will be the maximum always.
        /// </summary>
        /// <returns></returns>
        public override bool GetMax()
        {
            if (ExternalGetEnabled == true)
            {
                return true;
            }
            else
            {
                return base.GetMax();
            }
        }
        #endregion

        #region IRangeValueModelElement<string> Members

        string IRangeValueModelElement<string>.Min
        {
            get { return ((BoolFormatter)Formatter).FalseString; }
        }

        string IRangeValueModelElement<string>.Max
        {
            get { return ((BoolFormatter)Formatter).TrueString; }
        }
        #endregion

        #region IValueModelElement<string> Members

        /// <summary>
        /// Allows a control to ask for the supported value or set the supported value
        /// </summary>
        string IValueModelElement<string>.Value
        {
            get
            {
                // Reads the bool value through the configured text pair, for example "On" for true
                // when built with "Off" and "On".
                return Formatter.GetString(GetValue());
            }
            set
            {
                ((IValueModelElement<bool>)this).Value = Formatter.GetValue(value);
            }
        }
        #endregion
    }
}
