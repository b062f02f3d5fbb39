namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
	/// <summary>
	/// Interface to define all the operations that can be performed with E&amp;M interface
	/// </summary>
	public interface IElvoNixServices
	{
		/// <summary>
		/// Method to initiate Check in of files to E&amp;M Interface.
		/// </summary>
		/// <param name="supportSaveBeforeCheckin">Checks if the Files should be saved before Checkin.</param>
		/// <returns>It return if the files are checked in or not.</returns>
		bool CheckInToECBrowser(bool supportSaveBeforeCheckin);

		/// <summary>
		/// Method to initiate Discard of files from E&amp;M Interface.
		/// </summary>
		/// <returns>It return if the files were cancelled for checkout or not.</returns>
		bool DiscardCheckOutFiles();

		/// <summary>
		/// Method to initiate Checkout of files from E&amp;M Interface.
		/// </summary>
		void CheckOutFiles();

		/// <summary>
		/// Method to initiate Download of files from E&amp;M Interface.
		/// </summary>
		void DownloadFiles();

		/// <summary>
		/// Method to initiate Export of files from E&amp;M Interface.
		/// </summary>
		void ExportFiles();

		/// <summary>
		/// Method to initiate Upload of files from E&amp;M Interface.
		/// </summary>
		void UploadFiles();

		/// <summary>
		/// Method to initiate log out from E&amp;M Interface.
		/// </summary>
		bool LogOut(bool displayMessage);

		/// <summary>
		/// Methodtoal operation to be executed E&amp;M interface.
		/// </summary>
		/// <param name="value">Operation to be executed by the E&amp;M interface.</param>
		void ECAdvancedOperation(Enums.ECOperationsFormat value);

		/// <summary>
		/// Initiate To Checkin a single file using E&amp;M interface
		/// </summary>
		/// <param name="fileName">File to be checkedin</param>
		bool CheckInSingleFile(string fileName);

		/// <summary>
		/// Initiate To Cancel Check Out a single file using E&amp;M interface
		/// </summary>
		/// <param name="fileName">File to be Cancelled for Checkout</param>
		bool DiscardCheckOutSingleFile(string fileName);

		/// <summary>
		/// Initiate To Check Out a single file using E&amp;M interface
		/// </summary>
		/// <param name="fileName">File to be Checkout</param>

		void CheckOutSingleFile(string fileName);

		/// <summary>
		/// Initiate To Download a single file using E&amp;M interface
		/// </summary>
		/// <param name="fileName">File to be Downloaded</param>
		void DownloadSingleFile(string fileName);

		/// <summary>
		/// Initiate To Export a single file using E&amp;M interface
		/// </summary>
		/// <param name="fileName">File to be Exported</param>
		void ExportSingleFile(string fileName);

	}
}
