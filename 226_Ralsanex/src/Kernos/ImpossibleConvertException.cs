using System;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Exception if conversion with this units is not possible
    /// </summary>
    public class ImpossibleConvertException : Exception
    {
        #region ::. FIELD .::

        /// <summary>
        /// Not readonly because the protected DefaultMessage setter can change it.
        /// </summary>
        private bool defaultMessage;
        private readonly Unit originalUnit;
        private readonly Unit newUnit;

        #endregion

        #region ::. PUBLIC CONSTRUCTOR .::

        /// <summary>
        /// Constructor of Exception class
        /// </summary>
        public ImpossibleConvertException()
        {
            defaultMessage = true;
        }

        /// <summary>
        /// Constructor for unit exception
        /// </summary>
        /// <param name="originalUnit">Original unit of the convertion</param>
        /// <param name="newUnit">The new unit of the convertion</param>
        public ImpossibleConvertException(Unit originalUnit, Unit newUnit)
        {
            this.originalUnit = originalUnit;
            this.newUnit = newUnit;
            // With both units None, Message falls back to the generic text without unit names.
            defaultMessage = true;
        }

        /// <summary>
        /// Constructor for mapping exception
        /// </summary>
        /// <param name="message">Message ot the exceptoin</param>
        public ImpossibleConvertException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor to chain exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="inner">Inner exception</param>
        public ImpossibleConvertException(string message, Exception inner) : base(message, inner)
        {
        }
        #endregion

        #region ::. PROPERTIES .::

        /// <summary>
        /// Gets or sets a value indicating whether use the default message
        /// </summary>
        protected bool DefaultMessage
        {
            get
            {
                return defaultMessage;
            }
            set
            {
                defaultMessage = value;
            }
        }

        /// <summary>
        /// Gets the original unit
        /// </summary>
        public Unit OriginalUnit
        {
            get
            {
                return originalUnit;
            }
        }

        /// <summary>
        /// Gets the new unit
        /// </summary>
        public Unit NewUnit
        {
            get
            {
                return newUnit;
            }
        }

        /// <summary>
        /// Gets the message
        /// </summary>
        public override string Message
        {
            get
            {
                // Only the string constructors leave this false, so their message is used.
                if (defaultMessage)
                {
                    if ((originalUnit == Unit.None) && (newUnit == Unit.None))
                    {
                        return Messages.ImpossibleConvert();
                    }

                    return Messages.ImpossibleConvert(originalUnit, newUnit);
                }

                return base.Message;
            }
        }

        #endregion
    }
}
