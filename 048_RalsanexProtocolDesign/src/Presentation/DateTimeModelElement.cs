using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// A UI class which manages a DateTime value.
    /// </summary>
    public class DateTimeModelElement : RangeValueModelElement<DateTime>, IRangeValueModelElement<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeModelElement"/> class.
        /// </summary>
        public DateTimeModelElement()
            : this(false, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeModelElement"/> class.
        /// </summary>
        /// <param name="externalGetManagment">if set to <c>true</c> let interested parties know that this element can generate a change based on a GET operation.</param>
        /// <param name="accessKey">The shared access key for setting and getting the properties of this instance.</param>
        public DateTimeModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base (externalGetManagment, accessKey)
        { 
            // The formatter controls how the value and its bounds are shown and read back.
            Formatter = new DateTimeFormatter();
        }

        #region IRangeValueModelElement<string> Members
        string IRangeValueModelElement<string>.Min
        {
            // The lower bound in the same text format used for input.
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
            // Parsing comes first, so invalid text throws and the stored DateTime stays unchanged.
            set { ((IValueModelElement<DateTime>)this).Value = Formatter.GetValue(value); }
        }
        #endregion
    }
}
