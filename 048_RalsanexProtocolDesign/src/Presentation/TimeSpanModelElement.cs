using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// A UI class which manages a TimeSpan value.
    /// </summary>
    public class TimeSpanModelElement : RangeValueModelElement<TimeSpan>, IRangeValueModelElement<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSpanModelElement"/> class.
        /// </summary>
        public TimeSpanModelElement()
            : this(false, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSpanModelElement"/> class.
        /// </summary>
        /// <param name="externalGetManagment">if set to <c>true</c> let interested parties know that this element can generate a change based on a GET operation.</param>
        /// <param name="accessKey">The shared access key for setting and getting the properties of this instance.</param>
        public TimeSpanModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base (externalGetManagment, accessKey)
        { 
            // All text views of this element, bounds included, use this formatter, so changing it
            // changes parsing and display together.
            Formatter = new TimeSpanFormatter();
        }

        #region IRangeValueModelElement<string> Members
        string IRangeValueModelElement<string>.Min
        {
            // The lower bound in the same text format the user enters.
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
            // Text is parsed before the typed setter runs, so unparsable text throws and leaves
            // the value as it was.
            set { ((IValueModelElement<TimeSpan>)this).Value = Formatter.GetValue(value); }
        }
        #endregion
    }
}
