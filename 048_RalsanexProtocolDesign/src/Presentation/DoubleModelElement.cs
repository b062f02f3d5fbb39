namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// A UI class which manages a double value.
    /// </summary>
    public class DoubleModelElement : RangeValueModelElement<double>, IRangeValueModelElement<string>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleModelElement"/> class.
        /// </summary>
        public DoubleModelElement()
            : this(false, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleModelElement"/> class.
        /// </summary>
        /// <param name="externalGetManagment">if set to <c>true</c> let interested parties know that this element can generate a change based on a GET operation.</param>
        /// <param name="accessKey">The shared access key for setting and getting the properties of this instance.</param>
        public DoubleModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base (externalGetManagment, accessKey)
        { 
            // Text display and parsing of the value and its bounds all rely on this formatter.
            Formatter = new DoubleFormatter();
        }

        #region IRangeValueModelElement<string> Members
        string IRangeValueModelElement<string>.Min
        {
            // The lower bound, formatted like the entered value so range messages match.
            get { return Formatter.GetString(GetMin()); }
        }

        string IRangeValueModelElement<string>.Max
        {
            get { return Formatter.GetString(GetMax()); }
        }
        #endregion

        #region IValueModelElement<string> Members
        string IValueModelElement<string>.Value
        {
            get { return Formatter.GetString(GetValue()); }
            // Text is parsed first, so unparsable input throws before the value is touched.
            set { ((IValueModelElement<double>)this).Value = Formatter.GetValue(value); }
        }
        #endregion
    }
}
