/*
 * Exposes an Int64 range-value element also as a string element. An Int64Formatter turns the
 * minimum, maximum and current value into text. Writing the string value parses it and stores it
 * through the Int64 Value, so text input takes the same path as a numeric write.
 */
using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class Int64ModelElement :
        RangeValueModelElement<Int64>,
        IRangeValueModelElement<string>
    {
        #region Constructors
        /// <summary>
        /// Defaults to no external get management and no access key.
        /// </summary>
        public Int64ModelElement() : this(false, null)
        {
        }

        public Int64ModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base(externalGetManagment, accessKey)
        {
            Formatter = new Int64Formatter();
        }

        #endregion

        #region Implementation of IRangeValueModelElement<string>

        string IRangeValueModelElement<string>.Min
        {
            get { return Formatter.GetString(GetMin()); }
        }

        string IRangeValueModelElement<string>.Max
        {
            get { return Formatter.GetString(GetMax()); }
        }

        string IValueModelElement<string>.Value
        {
            get
            {
                return Formatter.GetString(GetValue());
            }
            // A parse failure in the formatter propagates to the caller before anything is stored.
            set
            {
                ((IValueModelElement<Int64>)this).Value = Formatter.GetValue(value);
            }
        }

        #endregion

        
    }
}
