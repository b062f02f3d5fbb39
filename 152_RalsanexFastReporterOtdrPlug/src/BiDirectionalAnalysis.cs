/*
 * Matches A→B OTDR measurement groups to B→A groups using the user's match table, drops pairs
 * whose measurement cannot be used, and opens the dialog that creates the bidirectional files.
 * DoBidirectionalAnalysis drives the flow: GetMatchedFilePair builds pairs, ValidateMatchedFiles
 * removes rejected pairs from that same list in place, and the dialog runs only on what remains.
 * Each failure point shows a message and returns early. File-creation settings live in a static
 * holder that the whole process shares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug
{
	internal class BiDirectionalAnalysis
	{
		private List<MatchedFilePair> biDirectionalFilePathList;

		/// <summary>
		/// Both lists must hold at least one group, or the user is told to match files first and
		/// nothing else runs.
		/// </summary>
		internal void DoBidirectionalAnalysis(List<List<IMeasurement>> otdrDataAbList, List<List<IMeasurement>> otdrDataBaList, DataTable matchedDataTable)
		{
			if (otdrDataAbList.Count <= 0 || otdrDataBaList.Count <= 0)
			{
				MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_MatchFileFirst, Application.ProductName, MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return;
			}

			List<MatchedFilePair> matchedFilePair = GetMatchedFilePair(otdrDataAbList, otdrDataBaList, matchedDataTable);

			if (biDirectionalFilePathList == null)
			{
				biDirectionalFilePathList = new List<MatchedFilePair>();
			}
			else
			{
				biDirectionalFilePathList.Clear();
			}

			if (matchedFilePair.Count <= 0)
			{
				MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_MatchFileFirstForIdentifiers, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// Validation can remove every pair from the list, so the count is checked again
			// afterwards.
			ValidateMatchedFiles(matchedFilePair);

			if (matchedFilePair.Count > 0)
			{
				using (BiDirectionalFileCreatorForm formObject = new BiDirectionalFileCreatorForm(matchedFilePair))
				{
					// Creation runs only when the dialog closes with OK; the using block disposes
					// the form either way.
					if (formObject.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
					{
						formObject.DoBidirectionalCreation();
					}
				}
			}
		}

		private void ValidateMatchedFiles(List<MatchedFilePair> matchedFileList)
		{
			// Pairs are keyed by reference, because MatchedFilePair does not override equality.
			Dictionary<MatchedFilePair, List<IMeasurement>> matchedFileInfo = new Dictionary<MatchedFilePair, List<IMeasurement>>();
			bool isCouponCheck = false;

			foreach (MatchedFilePair matchedFile in matchedFileList)
			{
				// This flag is overwritten for every pair; the messages below set it again for
				// each rejected pair's own file.
				isCouponCheck = OtdrFileProcessing.IsiOlmGeneratedSorFile(matchedFile.OtdrDataAbFile[0]);
				// The explicit cast requires the first A→B measurement's reader object to be a
				// SinglePulseTrace and throws otherwise.
				Trace trace = (SinglePulseTrace)matchedFile.OtdrDataAbFile[0].MeasurementReaderObject;
				// A pair is rejected only when its trace lacks the Save permission and it is not
				// an iOLM-generated file.
				if (!((trace.Permissions & TracePermission.Save) == TracePermission.Save | isCouponCheck))
				{
					matchedFileInfo.Add(matchedFile, matchedFile.OtdrDataAbFile);
				}
			}

			// There is one "OK to all" flag per message kind, so once one is set, later pairs of
			// that kind are removed without a prompt.
			bool applyToAllCoupons = false;
			bool applyToAllSor = false;

			foreach (KeyValuePair<MatchedFilePair, List<IMeasurement>> matchedFile in matchedFileInfo)
			{
				isCouponCheck = OtdrFileProcessing.IsiOlmGeneratedSorFile(matchedFile.Value[0]);
				string fileName = Path.GetFileName(matchedFile.Value[0].TestFile.FileName);
				string message = string.Format(isCouponCheck ? Resource.Message_iOLMSorOperationError : Resource.Message_OperationNotSupport, fileName);

				// With a single rejected pair a plain message box is enough; with several, the
				// dialog offers an "OK to all" button.
				if (matchedFileInfo.Count > 1)
				{
					if (isCouponCheck)
					{
						if (!applyToAllCoupons)
						{
							MessageDialog messageDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
								message, Resource.OK, Resource.OK, Resource.OkToAll);
							messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
							if (messageDialog.SelectedButtonText == Resource.OkToAll)
							{
								applyToAllCoupons = true;
							}
						}
					}
					else
					{
						if (!applyToAllSor)
						{
							MessageDialog messageDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
								message, Resource.OK, Resource.OK, Resource.OkToAll);
							messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
							if (messageDialog.SelectedButtonText == Resource.OkToAll)
							{
								applyToAllSor = true;
							}
						}
					}
				}
				else
				{
					MessageBox.Show(ServiceRepository.MainFormService, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

				// This removes the pair from the caller's list, which is a different collection
				// from the dictionary being enumerated.
				matchedFileList.Remove(matchedFile.Key);
			}
		}

		/// <summary>
		/// For each A→B group, scans the B→A groups in order and pairs it with the first non-empty
		/// group whose "FileName&lt;MeasurementId&gt;" key MatchingUtility reports as matched. A→B
		/// groups with no match are skipped. Each A→B group must hold at least one measurement.
		/// </summary>
		private List<MatchedFilePair> GetMatchedFilePair(List<List<IMeasurement>> otdrDataAbList, List<List<IMeasurement>> otdrDataBaList,
			DataTable matchedDataTable)
		{
			List<IMeasurement>[] otdrDataAbArray = otdrDataAbList.ToArray();
			List<IMeasurement>[] otdrDataBaArray = otdrDataBaList.ToArray();
			List<MatchedFilePair> matchedFilePair = new List<MatchedFilePair>();
			for (int otdrDataAbIndex = 0; otdrDataAbIndex < otdrDataAbArray.Length; otdrDataAbIndex++)
			{
				int matchedBaIndex = -1;
				for (int otdrDataBaIndex = 0; otdrDataBaIndex < otdrDataBaArray.Length; otdrDataBaIndex++)
				{
					if (otdrDataBaArray[otdrDataBaIndex] != null && otdrDataBaArray[otdrDataBaIndex].Count > 0)
					{
						string value1 = otdrDataAbArray[otdrDataAbIndex][0].TestFile.FileName + "<" +
										otdrDataAbArray[otdrDataAbIndex][0].MeasurementWindowInfo.MeasurementId.DisplayValue + ">";
						string value2 = otdrDataBaArray[otdrDataBaIndex][0].TestFile.FileName + "<" +
										otdrDataBaArray[otdrDataBaIndex][0].MeasurementWindowInfo.MeasurementId.DisplayValue + ">";
						bool isFilesMatched = MatchingUtility.GetMatchedStatus(value1, value2, matchedDataTable);
						if (isFilesMatched)
						{
							matchedBaIndex = otdrDataBaIndex;
							break;
						}
					}
				}

				if (matchedBaIndex >= 0)
				{
					MatchedFilePair filePair = new MatchedFilePair
					{
						OtdrDataAbFile = otdrDataAbArray[otdrDataAbIndex],
						OtdrDataBaFile = otdrDataBaArray[matchedBaIndex]
					};
					matchedFilePair.Add(filePair);
					// Nulling the used slot in the array copy lets each B→A group pair at most
					// once, while the caller's list stays unchanged. For example, if a1 matches
					// b2, a2 can then pair only with b1.
					Array.Clear(otdrDataBaArray, matchedBaIndex, 1);
				}
			}

			return matchedFilePair;
		}
	}

	/// <summary>
	/// Holds one A→B measurement group together with its matched B→A group.
	/// </summary>
	internal class MatchedFilePair
	{
		internal List<IMeasurement> OtdrDataAbFile { get; set; }

		internal List<IMeasurement> OtdrDataBaFile { get; set; }

		internal List<string> BiDirectionalFileNameList { get; set; }
	}

	/// <summary>
	/// Static file-naming and output settings shared across the process; the strings default to
	/// empty and keeping the original files defaults to true.
	/// </summary>
	internal static class BiDirectionalFileCreatorObject
	{
		internal static string AutoNameSuffix { get; set; } = string.Empty;

		internal static string AutoNamePrefix { get; set; } = string.Empty;

		internal static string FileNameType { get; set; } = string.Empty;

		internal static string FileExtension { get; set; } = string.Empty;

		internal static string FileDirectory { get; set; } = string.Empty;

		internal static bool KeepOriginalFilesInProject { get; set; } = true;
		internal static string DocumentationTypeSupported { get; set; } = string.Empty;
	}
}
