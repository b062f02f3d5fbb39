/*
 * Decides from the software options in an XML report whether the instrument runs SONET, SDH or
 * both. It always roots at the fixed Instrument8100 path of the document. Both properties build a
 * QuerySoftwareOptionStatistic over that path and scan its option list for the key names. An empty
 * option list is treated as meaning every option is enabled. Each property read rescans the list.
 */
using System;
using System.Xml;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                             Class QueryIsInternationnalOrSdh8100
   //--------------------------------------------------------------------------
   public class QueryIsInternationnalOrSdh8100 : QueryBaseObject
   {
      /// <summary>
      /// The option names matched exactly (case-sensitive Equals) against each item's Name.
      /// </summary>
      private const string SoftwareKeySonet = "SK-SONET";
      private const string SoftwareKeySdh  = "SK-SDH";      
      private static string INSTRUMENT_8100_PATH = "/DOCUMENT/Instruments/Instrument8100";
      /// <summary>
      /// The result of ApplicationType. Both covers both options being on, both being off, and an
      /// empty option list.
      /// </summary>
      public enum SonetSdhType
      {
         SONET,
         SDH,
         Both
      }
      /// <summary>
      /// Ignores any caller path. The root is always the absolute Instrument8100 path.
      /// </summary>
      public QueryIsInternationnalOrSdh8100 (XmlDocument inputData)
         : base (inputData, INSTRUMENT_8100_PATH)
      {
         // Nothing to do
      }     // QueryIsInternationnalOrSdh8100

      public bool     isInternationnal
      {
         get
         {
            // A new option query is built on every property read.
            QuerySoftwareOptionStatistic BoardsSoftwareOption = new QuerySoftwareOptionStatistic (InputData, XPath);
            bool internationnalSoftware = false;
            ISoftwareOptionList ListSoftwareOption = BoardsSoftwareOption.SoftwareOptionList;
            // An empty list takes the else branch, which reports true.
            if (ListSoftwareOption.Count > 0)
            {
               // The list is read with indices from 1 to Count inclusive, so the option indexer is
               // 1-based.
               for (int count = 1; count <= ListSoftwareOption.Count; count ++ )
               {
                  ISoftwareOption softwareItem = (ISoftwareOption)ListSoftwareOption[count];
                  // Only the SONET key matters here. If the list is not empty but has no SK-SONET
                  // item, the result stays false.
                  if (softwareItem.Name.Equals(SoftwareKeySonet))
                  {
                     // The first SK-SONET item decides the result, and the loop stops there.
                     internationnalSoftware = softwareItem.State;
                     break;
                  }
               }
            }
            else
            {
               // With no options listed at all, the instrument is treated as international.
               internationnalSoftware = true;
            }

            return internationnalSoftware;
         }     // get
      }     // isInternationnal

      public SonetSdhType ApplicationType
      {
         get
         {
            QuerySoftwareOptionStatistic BoardsSoftwareOption = new QuerySoftwareOptionStatistic (InputData, XPath);
            bool internationnalSoftware = false;
            bool sdhSoftware = false;
            SonetSdhType appType = SonetSdhType.Both;
            ISoftwareOptionList ListSoftwareOption = BoardsSoftwareOption.SoftwareOptionList;
            // Unlike isInternationnal, this loop does not stop early. If a key appears more than
            // once, the last matching item's State wins.
            if (ListSoftwareOption.Count > 0)
            {
               for (int count = 1; count <= ListSoftwareOption.Count; count++)
               {
                  ISoftwareOption softwareItem = (ISoftwareOption)ListSoftwareOption[count];
                  if (softwareItem.Name.Equals(SoftwareKeySonet))
                  {
                     internationnalSoftware = softwareItem.State;
                  }
                  if (softwareItem.Name.Equals(SoftwareKeySdh))
                  {
                     sdhSoftware = softwareItem.State;
                  }
               }
            }
            else
            {
               // An empty list sets both flags, which leads to Both below.
               internationnalSoftware = true;
               sdhSoftware = true;
            }
            // For example, SK-SONET true and SK-SDH false gives SONET, and the reverse gives SDH.
            // Both true, both false, or neither key found all leave appType as Both.
            if (internationnalSoftware == true && sdhSoftware == false)
            {
               appType = SonetSdhType.SONET;
            }
            else if ( sdhSoftware == true && internationnalSoftware == false)
            {
               appType = SonetSdhType.SDH;
            }
            return appType;
         }     // get
      }     // ApplicationType
   }


}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
