namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines job information.
   /// </summary>
   public interface IJobInformation : IOpticalElement
   {
      /// <summary>
      /// Gets or sets the job identification.
      /// </summary>
      string Id { get; set; }

      /// <summary>
      /// Gets or sets the job comment.
      /// </summary>
      string Comment { get; set; }

      /// <summary>
      /// Gets or sets the company name.
      /// </summary>
      string CompanyName { get; set; }

      /// <summary>
      /// Gets or sets the customer name.
      /// </summary>
      string CustomerName { get; set; }

      /// <summary>
      /// Gets or sets the maintenance reason.
      /// </summary>
      string MaintenanceReason { get; set; }
   }
}
