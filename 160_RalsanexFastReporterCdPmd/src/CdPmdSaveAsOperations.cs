using Ralsanex.FastReporter.ContractLayer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.FastReporter.CdPmd
{
   public static class CdPmdSaveAsOperations
   {
      /// <summary>
      /// Save all measurements to file in .cdpmd or .cdsedax format
      /// </summary>
      /// <param name="saveAsFilesList">In this scenario, the fileList will always be empty since FR has only one active file at a moment.</param>
      public static bool SaveAsFile(string strNewFilePath, out List<string> saveAsFilesList, Kernos.Optical.OpticalData opticalData)
      {
         saveAsFilesList = new List<string>();

         // Extension check ignores case; any other extension is written through the legacy
         // converter.
         if (Path.GetExtension(strNewFilePath).ToLower() == ".cdpmd")
         {
            Otdr.SedaStorage.Save(opticalData, strNewFilePath, true);
         }
         else
         {
            Seda.SedaData sedaXFile = Seda.LegacyFileConverter.FileConverter.Convert(opticalData);
            CdPmdFileOperations.SaveSedaXFile(sedaXFile, strNewFilePath);
         }
                  
         // Always reports success; failures surface only as exceptions from the save calls.
         return true;
      }

      public static void SetSaveAsSupporterFilter(ITestFile testFile)
      {
         // The filter string is compared whole, so adding it twice is skipped.
         string saveSupport = $"{Properties.Resources.CDPMDFiles}(*.cdpmd)|*.cdpmd";
         if (!testFile.SaveAsSupportedExtensions.Contains(saveSupport))
            testFile.SaveAsSupportedExtensions.Add(saveSupport);
      }
   }
}
