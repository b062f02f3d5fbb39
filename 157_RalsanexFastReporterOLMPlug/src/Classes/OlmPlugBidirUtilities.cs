using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Interface;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Implementation of IOlmBidirUtilities for OlmPlug 
    /// </summary>
    public sealed class OlmPlugBidirUtilities : IOlmBidirUtilities
    {
        /// <summary>
        /// Method that creates the bidirectional measurement files.
        /// </summary>
        public List<IMeasurement> GetVirtualBdrMeasurement(List<IMeasurement> selectedOlmMeasurement)
        {
            List<IMeasurement> abDirectionMeasurements, baDirectionMeasurements;
            // The out arguments are passed reverse first, matching the parameter order of
            // GetAbBaDirectionMeasurements.
            GetAbBaDirectionMeasurements(out baDirectionMeasurements, out abDirectionMeasurements);
            
            //Finds the list of matched a and b direction measurements from the matched data table
            List<MatchedFilePair> abBaMeasurementFileList = this.GetMatchedFilePair(abDirectionMeasurements, baDirectionMeasurements, (ServiceRepository.MatchWindowServices as IMatchingDataService).MatchedMeasurements);
            
            //Creates the bidirectional files from the matched pairs.
            var calculator = new OlmBidirectionalCreationForm(abBaMeasurementFileList);
            // The full selection goes to the form, while the matched pairs were set up in its
            // constructor.
            return calculator.CreateBiDirectionalFiles(selectedOlmMeasurement);
        }

        /// <summary>
        /// Get a and b direction measurement file from selected file list.
        /// </summary>
        public void GetAbBaDirectionMeasurements(out List<IMeasurement> baDirectionMeasurements, out List<IMeasurement> abDirectionMeasurements)
        {
            // The current selection is copied into a new list before it is filtered by type.
            var selectedMeasurements = new List<IMeasurement>((ServiceRepository.MeasurementWindowServices as IMeasurementSelectionService).SelectedMeasurements);
            baDirectionMeasurements = new List<IMeasurement>();
            abDirectionMeasurements = new List<IMeasurement>();
            
            // Only iOLM measurements are split. Any direction other than AToB or BToA falls
            // through the switch and is dropped.
            foreach (var measurement in selectedMeasurements.Where(measurement => measurement.MeasurementType == "iOLM"))
            {
                switch (measurement.Direction)
                {
                    case MeasurementDirection.AB:
                        abDirectionMeasurements.Add(measurement);
                        break;
                    case MeasurementDirection.BA:
                        baDirectionMeasurements.Add(measurement);
                        break;
                }
            }
        }

        /// <summary>
        /// Method to get list of matched file pair from the list of file with a and b direction.
        /// </summary>
        /// <param name="abDirectionFileList">List of measurement File with AB direction</param>
        /// <param name="baDirectionFileList">List of measurement File with BA direction</param>
        /// <param name="matchedDataTable">Data table that contains the matched file.</param>
        /// <returns>List of Matched file pair</returns>
        public List<MatchedFilePair> GetMatchedFilePair(List<IMeasurement> abDirectionFileList, List<IMeasurement> baDirectionFileList, DataTable matchedDataTable)
        {
            // The reverse entries are copied into an array so that claimed slots can be cleared
            // without changing the caller's list.
            var fileAbList = new IMeasurement[abDirectionFileList.Count];
            var fileBaList = new IMeasurement[baDirectionFileList.Count];

            abDirectionFileList.CopyTo(fileAbList);
            baDirectionFileList.CopyTo(fileBaList);

            List<MatchedFilePair> finalFilePair = new List<MatchedFilePair>();
            foreach (var aFile in fileAbList)
            {
                var abFile = aFile;

                if (abFile == null)
                {
                    continue;
                }
                var indexValue = -1;

                for (var index = 0; index < fileBaList.Length; index++)
                {
                    // A reverse measurement with no file name is skipped, as is a slot already
                    // claimed by an earlier pair.
                    if (fileBaList[index] == null || fileBaList[index].TestFile.FileName == null)
                    {
                        continue;
                    }

                    var baFile = fileBaList[index];
                    if (baFile == null)
                    {
                        continue;
                    }

                    // The key has the form "FileName<MeasurementId>", so the same file holding
                    // several measurements gives a distinct key per measurement; the matching
                    // table is looked up with these keys.
                    var dataAFile = aFile.TestFile.FileName + "<" + abFile.MeasurementWindowInfo.MeasurementId.DisplayValue + ">";
                    var dataBFile = fileBaList[index].TestFile.FileName + "<" + baFile.MeasurementWindowInfo.MeasurementId.DisplayValue + ">";

                    if (!MatchingUtility.GetMatchedStatus(dataAFile, dataBFile, matchedDataTable))
                    {
                        continue;
                    }

                    // Only the first matching reverse measurement is taken, so the order of the
                    // reverse list decides which one pairs up.
                    indexValue = index;
                    break;
                }

                // A forward measurement with no match in the table is left out, so the result can
                // be shorter than either input list.
                if (indexValue < 0)
                {
                    continue;
                }
                var matchedFilePair = new MatchedFilePair
                {
                    DataAbMeasurement = aFile,
                    DataBaMeasurement = fileBaList[indexValue]
                };
                finalFilePair.Add(matchedFilePair);
                // Nulling the matched reverse measurement claims it, so each reverse measurement
                // joins at most one pair; later forward measurements skip it.
                fileBaList[indexValue] = null;
            }
            return finalFilePair;
        }

    }
}
