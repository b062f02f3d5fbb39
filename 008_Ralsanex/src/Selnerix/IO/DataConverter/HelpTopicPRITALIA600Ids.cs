namespace Ralsanex.Selnerix.IO.DataConverter
{
    /// <summary>
    /// Help Topic Ids for PRITALIA-600 samples.
    /// </summary>
    public enum HelpTopicPRITALIA600Ids
    {
        /// <summary>
        /// Main convert page.
        /// </summary>
        MainConvertPage = 2200,
        /// <summary>
        /// Option page.
        /// </summary>
        OptionPage = 2250
    }
}
