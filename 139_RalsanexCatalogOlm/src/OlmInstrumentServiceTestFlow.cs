namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// The iOLM instrument service registered in TestFlow mode: the same instrument service, whose
    /// type tells the test configuration and the calibration that TestFlow mode is on.
    /// </summary>
    public class OlmInstrumentServiceTestFlow : OlmInstrumentService
    {
    }
}
