/*
 * Signals a failed test configuration validation; the constructors are internal, so only this
 * assembly can create it, while any caller can catch it.
 */
namespace Ralsanex.Ppm.TestConfigurations.Validation
{
    using System;

    public class TestConfigValidationException : Exception
    {
        internal TestConfigValidationException()
        { }

        internal TestConfigValidationException(string message)
            : base(message)
        { }

        internal TestConfigValidationException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
