using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;

namespace Ralsanex.FastReporter.ContractLayer
{
	/// <summary>
	/// File Window Serivces interface. 
	/// </summary>
	public interface IFileWindowServices : IDockWindowServices, IFilesSelectionService, ISelectionService
	{
		/// <summary>
		/// Gets the location of the first selected row.
		/// </summary>
		Point FirstSelectedRowLocation { get; }

		/// <summary>
		/// Updates the file window with some of the modified values.
		/// </summary>
		/// <param name="testFiles">New test files after import.</param>
		void UpdateFileWindowInfo(List<ITestFile> testFiles);


		/// <summary>
		/// Updates file window on replace file by another.
		/// </summary>
		/// <param name="oldTestFileName">Name of the old test file to be replaced.</param>
		/// <param name="newTestFile">New Test file.</param>
		void UpdateFileWindowData(string oldTestFileName, ITestFile newTestFile);





		/// <summary>
		///Updates file window on replace file by another.
		/// </summary>
		/// <param name="oldTestFileName">Name of the old test file to be replaced.</param>
		/// <param name="newTestFile">New Test file.</param>
		/// <param name="saveOldFiles">Defines wether Save dialog is displayed or not.</param>
		/// <param name="selectOnlyLastFile">Defines whether the import file will be selected.</param>
		void UpdateFileWindowData(List<string> oldTestFileName, List<ITestFile> newTestFile, bool saveOldFiles, bool selectOnlyLastFile);

		/// <summary>
		/// Reload the file replaced by the same file with modified content.
		/// </summary>
		/// <param name="testFile">Orignal Test File.</param>
		void Reload(ITestFile testFile);

		/// <summary>
		/// Loads the given files.
		/// </summary>
		/// <param name="listOfFiles">Files to be loaded.</param>
		/// <param name="measurementDirection">Measurement direction of the files.</param>
		void LoadFiles(string[] listOfFiles, MeasurementDirection measurementDirection);

		/// <summary>
		/// Import the new test files after identifying their types.
		/// </summary>
		/// <param name="newTestFiles">List of new test files.</param>
		/// <returns>If the import returns false, else read sucessfully.</returns>
		bool ImportFiles(ref string[] newTestFiles);
	}
}
