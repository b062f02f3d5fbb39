using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// A UI class which manages an Int32 value.
    /// </summary>
    public class Int32ModelElement : RangeValueModelElement<int>, IRangeValueModelElement<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int32ModelElement"/> class.
        /// </summary>
        public Int32ModelElement()
            : this(false, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Int32ModelElement"/> class.
        /// </summary>
        /// <param name="externalGetManagment">if set to <c>true</c> let interested parties know that this element can generate a change based on a GET operation.</param>
        /// <param name="accessKey">The shared access key for setting and getting the properties of this instance.</param>
        public Int32ModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base (externalGetManagment, accessKey)
        { 
            // The string views below all go through this formatter, so replacing it changes how
            // Min, Max and Value are shown and parsed.
            Formatter = new Int32Formatter();
        }

        #region IRangeValueModelElement<string> Members
        string IRangeValueModelElement<string>.Min
        {
            // Text form of the lower bound, so a range message shows the same format the user
            // types.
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
            // Parsing happens before the typed setter runs; text the formatter rejects throws here
            // and the stored value stays as it was.
            set { ((IValueModelElement<int>)this).Value = Formatter.GetValue(value); }
        }
        #endregion
    }
}
