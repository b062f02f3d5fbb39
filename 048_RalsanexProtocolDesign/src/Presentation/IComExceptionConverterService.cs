using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the service for converting the DDS COMExceptions to
    /// CLR valid exception types.
    /// </summary>
    public interface IComExceptionConverterService
    {
        /// <summary>
        /// Converts the given DDS COMException to an CLR exception.
        /// If the exception cannot be converted, null is returned.
        /// </summary>
        /// <param name="comException"></param>
        /// <returns></returns>
        Exception Convert(COMException comException);
    }
}
