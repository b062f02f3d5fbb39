namespace Ralsanex.Ppm.TestConfigurations.Validation
{
    public class NullTestConfigException : TestConfigValidationException
    {
    }
}
