using System;

using Ralsanex.Fip.Methods.MathOpMath;
using Ralsanex.Fip.Methods.MathOpVector;
using Ralsanex.Fip.Shapes;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    /// <summary>
    /// Exception class, for the FieldsIdentical exception
    /// </summary>
    public class FieldsIdenticalException : Exception
    {
        /// <summary>
        /// Default Contructor
        /// </summary>
        public FieldsIdenticalException()
            : base()
        {
        }
        /// <summary>
        /// Constructor with string message as input
        /// </summary>
        /// <param name="message">Message</param>
        public FieldsIdenticalException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Constructor include an exception
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="inner">Exception</param>
        public FieldsIdenticalException(string message, Exception inner)
            : base(message, inner)
        {
        } 

    }
}
