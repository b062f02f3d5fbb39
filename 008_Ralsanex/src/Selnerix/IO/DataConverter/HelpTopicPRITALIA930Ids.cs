namespace Ralsanex.Selnerix.IO.DataConverter
{
    /// <summary>
    /// Help Topic Ids for PRITALIA-930 samples.
    /// </summary>
    public enum HelpTopicPRITALIA930Ids
    {
        /// <summary>
        /// Main convert page.
        /// </summary>
        MainConvertPage = 2100,
        /// <summary>
        /// Option page.
        /// </summary>
        OptionPage = 2150
    }
}
