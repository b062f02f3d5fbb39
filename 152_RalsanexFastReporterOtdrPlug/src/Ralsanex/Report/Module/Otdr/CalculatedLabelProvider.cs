namespace Ralsanex.Report.Module.Otdr
{
    /// <summary>
    /// Labels of the OTDR report computed from its values (the online report imports it statically).
    /// </summary>
    public static class CalculatedLabelProvider
    {
    }
}
