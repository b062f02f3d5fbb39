namespace Ralsanex.Opm.MobileApp.Views.Html
{
    /// <summary>
    /// The PPM report template's base: the same Razor writer as the MPC report's.
    /// </summary>
    public abstract class PpmMeasurementPdfBase : MpcMeasurementPdfBase
    {
    }
}
