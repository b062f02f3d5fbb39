namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Identifies a test feature (a category of the test canvas); ids are compared by value.
    /// </summary>
    public interface ITestFeatureID
    {
    }
}
