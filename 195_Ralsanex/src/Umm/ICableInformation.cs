namespace Ralsanex.Umm
{
    /// <summary>
    /// Cable Informations.
    /// </summary>
    internal interface ICableInformation : IOpticalElement
    {
        /// <summary>
        /// Cable Id.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Cable Comment.
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Cable Manufacturer.
        /// </summary>
        string Manufacturer { get; set; }

        /// <summary>
        /// Cable Type.
        /// </summary>
        string Type { get; set; }
    }
}
