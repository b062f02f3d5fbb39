namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    /// <summary>
    /// Class providing all parameters to build an <see cref="AutoNamingCustomIDConfigurationList"/>
    /// </summary>
    public class AutoNamingConfigurationListParams
    {
        #region Properties
        /// <summary>
        /// Config id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The name that will be present in the application
        /// </summary>
        public string DisplayedName { get; set; }

        /// <summary>
        /// True if the list support automatic increment
        /// </summary>
        public bool SupportIncrement { get; set; }

        /// <summary>
        /// File extension that will be applied to generated filename
        /// </summary>
        public string FileExtension { get; set; }
        #endregion
    }
}
