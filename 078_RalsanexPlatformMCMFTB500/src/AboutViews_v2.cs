namespace Ralsanex.Platform.MCM.FTB500
{
    /// <summary>
    /// The About page of the FTB-200v2, a partner-branded unit: the partner's support links.
    /// </summary>
    public class AboutViews_v2 : AboutViews
    {
        public AboutViews_v2()
            : base(ContractManagerUIConstants.NorrazoSupportWebSite, ContractManagerUIConstants.NorrazoSupportMailId)
        {
        }
    }
}
