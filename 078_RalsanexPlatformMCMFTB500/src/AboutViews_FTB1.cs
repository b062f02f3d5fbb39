namespace Ralsanex.Platform.MCM.FTB500
{
    /// <summary>
    /// The About page of the FTB-1.
    /// </summary>
    public class AboutViews_FTB1 : AboutViews
    {
    }
}
