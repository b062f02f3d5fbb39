namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// Programmer status
    /// </summary>
    public struct ProgramerStatus
    {
        #region Enum Status

        /// <summary>
        /// Status values
        /// </summary>
        private enum Status
        {
            /// <summary>
            /// Empty is the zero value that default(ProgramerStatus) and the Empty field carry; it
            /// has no named property and ToString gives it an empty string.
            /// </summary>
            Empty = 0,
            Waiting = 1,
            Initializing = 2,
            Erasing = 3,
            Writing = 4,
            Verifying = 5,
            Completed = 6,
            Failed = 7,
        }

        #endregion

        /// <summary>
        /// Empty ProgramerStatus
        /// </summary>
        public static readonly ProgramerStatus Empty = new ProgramerStatus();

        /// <summary>
        /// Current status value
        /// </summary>
        private readonly Status value;

        /// <summary>
        /// Gets an ProgramerStatus of Waiting
        /// </summary>
        public static ProgramerStatus Waiting
        {
            // Each getter builds a new value, but equality compares only the wrapped enum, so ==
            // between instances works as for constants.
            get { return new ProgramerStatus(Status.Waiting); }
        }

        /// <summary>
        /// Gets an ProgramerStatus of Initializing
        /// </summary>
        public static ProgramerStatus Initializing
        {
            get { return new ProgramerStatus(Status.Initializing); }
        }

        /// <summary>
        /// Gets an ProgramerStatus of Erasing
        /// </summary>
        public static ProgramerStatus Erasing
        {
            get { return new ProgramerStatus(Status.Erasing); }
        }

        /// <summary>
        /// Gets an ProgramerStatus of Writing
        /// </summary>
        public static ProgramerStatus Writing
        {
            get { return new ProgramerStatus(Status.Writing); }
        }

        /// <summary>
        /// Gets an ProgramerStatus of Verifying
        /// </summary>
        public static ProgramerStatus Verifying
        {
            get { return new ProgramerStatus(Status.Verifying); }
        }

        /// <summary>
        /// Gets an ProgramerStatus of Completed
        /// </summary>
        public static ProgramerStatus Completed
        {
            get { return new ProgramerStatus(Status.Completed); }
        }

        /// <summary>
        /// Gets an ProgramerStatus of Failed
        /// </summary>
        public static ProgramerStatus Failed
        {
            get { return new ProgramerStatus(Status.Failed); }
        }

        /// <summary>
        /// Programmer status
        /// </summary>
        /// <param name="value">Status to use</param>
        private ProgramerStatus(Status value)
        {
            this.value = value;
        }

        /// <summary>
        /// Determines if two ProgramerStatus instances are equal
        /// </summary>
        /// <param name="left">First value</param>
        /// <param name="right">Second value</param>
        /// <returns>True or false</returns>
        public static bool operator ==(ProgramerStatus left, ProgramerStatus right)
        {
            return left.value == right.value;
        }

        /// <summary>
        /// Determines if two ProgramerStatus instances are not equal
        /// </summary>
        /// <param name="left">First value</param>
        /// <param name="right">Second value</param>
        /// <returns>True or false</returns>
        public static bool operator !=(ProgramerStatus left, ProgramerStatus right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Gets whether this object instance is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object to evaluate.</param>
        /// <returns>true if both ProgramerStatus are equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Only a boxed ProgramerStatus can be equal; null and other types return false.
            if (obj is ProgramerStatus) return this.value == ((ProgramerStatus)obj).value;
            return false;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A signed 32-bit hash code.</returns>
        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        /// <summary>
        /// Returns a System.String representation of this ProgramerStatus.
        /// </summary>
        /// <returns>A System.String.</returns>
        public override string ToString()
        {
            switch (this.value)
            {
                case Status.Waiting:
                    return "Waiting...";
                case Status.Initializing:
                    return "Initializing...";
                case Status.Erasing:
                    return "Erasing...";
                case Status.Writing:
                    return "Writing...";
                case Status.Verifying:
                    return "Verifying...";
                case Status.Completed:
                    return "Completed";
                case Status.Failed:
                    return "Failed";
                default:
                    // Empty and any unlisted value have no display text.
                    return string.Empty;
            }
        }
    }
}
