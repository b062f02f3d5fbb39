using System;
using System.Runtime.Serialization;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Thrown by a load function that finds no data to read (FileErrorHandler reports it as FileErrorCode.NoData).
    /// </summary>
    [Serializable]
    public class NoDataException : Exception
    {
        public NoDataException()
        {
        }

        public NoDataException(string message)
            : base(message)
        {
        }

        protected NoDataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
