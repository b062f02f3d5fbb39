/*
 * Marker classes with no members, and an exception type that adds nothing to Exception.
 */
using System;

namespace Ralsanex.Ppm.TestConfigurations.Services
{
    public class TestConfigAdded
    { }

    public class TestConfigDeleted
    { }

    public class TestConfigsUpdated
    { }

    public class TestConfigurationAlreadyExistsException : Exception
    { }
}
