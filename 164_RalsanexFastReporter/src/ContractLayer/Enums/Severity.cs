namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Severity of a message. The OLTS plug-in (153) names the type in a using alias and reads no value of it.
    /// </summary>
    public enum Severity
    {
    }
}
