namespace Ralsanex.Umm
{
    /// <summary>
    /// Job information.
    /// </summary>
    internal interface IJobInformation : IOpticalElement
    {
        /// <summary>
        /// Job Id.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Job Comment.
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Job CompanyName.
        /// </summary>
        string CompanyName { get; set; }

        /// <summary>
        /// Job CustomerName.
        /// </summary>
        string CustomerName { get; set; }

        /// <summary>
        /// Job MaintenanceReason.
        /// </summary>
        string MaintenanceReason { get; set; }
    }
}
