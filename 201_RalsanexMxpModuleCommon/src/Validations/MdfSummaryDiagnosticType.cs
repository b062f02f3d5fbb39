namespace Ralsanex.Mxp.Module.Common.Validations
{
    /// <summary>
    /// Outcome of one summary validation entry; a diagnostic takes the worst of its entries (Fail, then Warning,
    /// then Pass, then Info; None never counts).
    /// </summary>
    public enum MdfSummaryDiagnosticType
    {
        None,
        Info,
        Pass,
        Warning,
        Fail
    }
}
