namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;
    using System.Globalization;
    using System.Security.Permissions;

    using Ralsanex.Kernos.SoftwareOptions.Properties;

    /// <summary>
    /// Implements a custom exception indicating failure to locate a serial number.
    /// </summary>
    [Serializable]
    public class InvalidSerialNumberException : Exception
    {
        /// <summary>
        /// The specified serial number.
        /// </summary>
        private readonly string serialNumber;

        /// <summary>
        /// A value indicating whether to use the default message.
        /// </summary>
        private bool defaultMessage;

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="Ralsanex.Kernos.SoftwareOptions.InvalidSerialNumberException"/> class.
        /// </summary>
        public InvalidSerialNumberException()
        {
            // The parameterless form formats the resource message with a null serial number, so
            // the placeholder renders empty.
            this.defaultMessage = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="Ralsanex.Kernos.SoftwareOptions.InvalidSerialNumberException"/> class.
        /// </summary>
        /// <param name="identifier">Identifies the problem.</param>
        public InvalidSerialNumberException(string identifier)
        {
            // Setting the flag makes Message ignore the base message and build one from the
            // resource and this identifier.
            this.defaultMessage = true;
            this.serialNumber = identifier;
        }

        /// <summary>
        /// Initializes a new instance of the <see 
        /// cref="Ralsanex.Kernos.SoftwareOptions.InvalidSerialNumberException"/> class.
        /// </summary>
        /// <param name="identifier">Identifies the problem.</param>
        /// <param name="message">String describing the exception.</param>
        public InvalidSerialNumberException(string identifier, string message)
            : base(message)
        {
            // The flag stays false here, so Message returns the caller's text unchanged.
            this.serialNumber = identifier;
        }

        /// <summary>
        /// Initializes a new instance of the <see 
        /// cref="Ralsanex.Kernos.SoftwareOptions.InvalidSerialNumberException"/> class.
        /// </summary>
        /// <param name="identifier">Identifies the problem.</param>
        /// <param name="innerException">The exception being wrapped and thrown.</param>
        public InvalidSerialNumberException(string identifier, Exception innerException)
            : base(string.Empty, innerException)
        {
            // The base receives an empty message, but the flag makes Message build the resource
            // text from the identifier.
            this.defaultMessage = true;
            this.serialNumber = identifier;
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="Ralsanex.Kernos.SoftwareOptions.InvalidSerialNumberException"/> class.
        /// </summary>
        /// <param name="identifier">Identifies the problem.</param>
        /// <param name="message">String describing the exception.</param>
        /// <param name="innerException">The exception being wrapped and thrown.</param>
        public InvalidSerialNumberException(string identifier, string message, Exception innerException)
            : base(message, innerException)
        {
            // With an explicit message the flag stays false and the caller's text is returned as
            // given.
            this.serialNumber = identifier;
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
        }

        /// <summary>
        /// Gets the error message.
        /// <para>Inherits <see cref="System.Exception"/></para>
        /// </summary>
        public override string Message
        {
            get
            {
                // The format string comes from the resource lookup at read time, so the text
                // follows the current resource culture.
                return
                    this.defaultMessage ?
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.InvalidSerialNumberExceptionMessage,
                        this.serialNumber) :
                    base.Message;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default message.
        /// </summary>
        protected bool DefaultMessage
        {
            get
            {
                return this.defaultMessage;
            }

            set
            {
                // Derived exceptions can switch between the resource text and the base message
                // after construction.
                this.defaultMessage = value;
            }
        }
    }
}
