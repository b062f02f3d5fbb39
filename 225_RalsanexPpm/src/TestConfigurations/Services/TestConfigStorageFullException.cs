/*
 * Declares an exception type that adds no fields or behaviour, only passing an optional message
 * and inner exception to the base Exception constructors.
 */
using System;
using Ralsanex.Ppm.BLE.PacketHandlers;

namespace Ralsanex.Ppm.TestConfigurations.Services
{
    /// <summary>
    /// Exception thrown when device storage is full.
    /// </summary>
    public class TestConfigStorageFullException : Exception
    {
        public TestConfigStorageFullException() { }

        public TestConfigStorageFullException(string message) : base(message) { }

        /// <summary>
        /// Keeps the causing exception as InnerException, so callers still see the original error.
        /// </summary>
        public TestConfigStorageFullException(string message, Exception innerException) : base(message, innerException) { }

    }
}
