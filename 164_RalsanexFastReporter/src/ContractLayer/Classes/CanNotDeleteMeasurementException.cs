namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Exception type used to handle cans not delete exceptions
    /// </summary>
    public class CanNotDeleteMeasurementException : System.ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CanNotDeleteMeasurementException"/> class.
        /// </summary>
        public CanNotDeleteMeasurementException()
        {
        }
    }
}
