namespace Ralsanex.Ppm.TestConfigurations.Validation
{
    /// <summary>
    /// The test configuration has no layer.
    /// </summary>
    public class IncompleteTestConfigException : TestConfigValidationException
    {
    }
}
