namespace Ralsanex.Selnerix.IO.DataConverter
{
    /// <summary>
    /// Help Topic Ids.
    /// </summary>
    public enum HelpTopicIds
    {
        /// <summary>
        /// Main page.
        /// </summary>
        MainPage = 1000,
        /// <summary>
        /// Merge page.
        /// </summary>
        MergePAge = 3000
    }
}
