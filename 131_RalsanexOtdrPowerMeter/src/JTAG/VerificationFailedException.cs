using System;
using Ralsanex.Otdr.PowerMeter.Properties;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// Exception for a verification failed.
    /// </summary>
    public class VerificationFailedException : Exception
    {
        /// <summary>
        /// These fields are set through the constructors but also have public setters, so changing
        /// them later does not change Message, which was formatted once in the constructor.
        /// </summary>
        private long memoryAddress;
        private int valueFoundInMemory;
        private int valueThatMemoryIsComparedTo;

        /// <summary>
        /// Exception for a verification failed.
        /// </summary>
        /// <param name="memoryAddress">The address where the memory location does not match the data file.</param>
        /// <param name="valueFoundInMemory">The value found in the memory.</param>
        /// <param name="valueThatMemoryIsComparedTo">The value in the data file that the memory was compared to.</param>
        public VerificationFailedException(long memoryAddress, int valueFoundInMemory, int valueThatMemoryIsComparedTo) :
            base(string.Format(Resources.VerificationFailedExceptionMessage,
            memoryAddress, valueFoundInMemory, valueThatMemoryIsComparedTo))
        {
            this.memoryAddress = memoryAddress;
            this.valueFoundInMemory = valueFoundInMemory;
            this.valueThatMemoryIsComparedTo = valueThatMemoryIsComparedTo;
        }

        /// <summary>
        /// Exception for a verification failed.
        /// </summary>
        /// <param name="memoryAddress">The address where the memory location does not match the data file.</param>
        /// <param name="valueFoundInMemory">The value found in the memory.</param>
        /// <param name="valueThatMemoryIsComparedTo">The value in the data file that the memory was compared to.</param>
        /// <param name="innerException">The Original Exception thrown by the error</param>
        public VerificationFailedException(long memoryAddress, int valueFoundInMemory, int valueThatMemoryIsComparedTo, Exception innerException) :
            base(string.Format(Resources.VerificationFailedExceptionMessage,
            memoryAddress, valueFoundInMemory, valueThatMemoryIsComparedTo), innerException)
        {
            this.memoryAddress = memoryAddress;
            this.valueFoundInMemory = valueFoundInMemory;
            this.valueThatMemoryIsComparedTo = valueThatMemoryIsComparedTo;
        }

        /// <summary>
        /// The address where the memory location does not match the data file.
        /// </summary>
        public long MemoryAddress
        {
            get { return this.memoryAddress; }
            set { this.memoryAddress = value; }
        }

        /// <summary>
        /// The value found in the memory.
        /// </summary>
        public int ValueFoundInMemory
        {
            get { return this.valueFoundInMemory; }
            set { this.valueFoundInMemory = value; }
        }

        /// <summary>
        /// The value in the data file that the memory was compared to.
        /// </summary>
        public int ValueThatMemoryIsComparedTo
        {
            get { return this.valueThatMemoryIsComparedTo; }
            set { this.valueThatMemoryIsComparedTo = value; }
        }
    }
}
