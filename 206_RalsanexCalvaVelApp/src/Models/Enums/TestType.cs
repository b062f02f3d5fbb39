namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum TestType
    {
        None,
        iOLM,
        StandardiOLM,
        RemoteiOLM,
        HRD,
        FastRTU,
        Precision,
        Inspection
    }
}
