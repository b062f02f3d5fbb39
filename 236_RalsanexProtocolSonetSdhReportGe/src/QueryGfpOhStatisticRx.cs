/*
 * Reads GFP overhead field statistics from an XML report document and exposes each one as an
 * integer. Each constructor appends /OhStatistic to the caller's path, optionally with a frame
 * attribute filter, and the base class stores the result as XPath. Every property then adds its
 * own child element name plus the base VALUE suffix and asks the base class for a single integer.
 * Nothing is cached, so each property read queries the document again.
 */
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   public class QueryGfpOhStatisticRx : QueryBaseObject,
                                        IGfpOhStatisticRx
   {
      /// <summary>
      /// Both constructors append this segment, so every property below reads from beneath the
      /// OhStatistic element rather than from the caller's path.
      /// </summary>
      private static string GFP_OHSTATS = "/OhStatistic";
      /// <summary>
      /// Each of these names selects one child element of OhStatistic, read through the same
      /// pattern: XPath + name + VALUE.
      /// </summary>
      private static string OHPLI = "/OhPli";
      private static string OHCHEC = "/OhCHec";
      private static string OHPTI = "/OhPti";
      private static string OHPFI = "/OhPfi";
      private static string OHEXI = "/OhExi";
      private static string OHUPI = "/OhUpi";
      private static string OHTHEC = "/OhTHec";
      private static string OHCID = "/OhCid";
      private static string OHSPARE = "/OhSpare";
      private static string OHEHEC = "/OhEHec";


      /// <summary>
      /// With no frame filter, the path matches OhStatistic children whatever their frame attribute
      /// holds.
      /// </summary>
      internal QueryGfpOhStatisticRx (XmlDocument inputData,
                                      string xPath)
       : base (inputData, xPath + GFP_OHSTATS)
      {
         // Nothing to do
      }


      internal QueryGfpOhStatisticRx (XmlDocument inputData,
                                      string xPath,
                                      string frame)
       : base (inputData, xPath + GFP_OHSTATS + "[@frame='" + frame + "']")
      {
         // Nothing to do
      }


      public int                             Pfi
      {
         get
         {
            // The property names and element names match one to one here. For example, Pfi reads
            // XPath + "/OhPfi" + VALUE.
            return GetSingleXmlIntValue (
               XPath + OHPFI + VALUE);
         }   // get
      }      // Pfi

      public int                             THec
      {
         get
         {
            // THec and CHec differ only in the capital letter after "Oh" in the element name
            // ("/OhTHec" against "/OhCHec"). XPath is case sensitive, so that letter decides which
            // element is read.
            return GetSingleXmlIntValue (
               XPath + OHTHEC + VALUE);
         }   // get
      }      // THec

      public int                             CHec
      {
         get
         {
            return GetSingleXmlIntValue (
               XPath + OHCHEC + VALUE);
         }   // get
      }      // CHec

      public int                             Spare
      {
         get
         {
            return GetSingleXmlIntValue (
               XPath + OHSPARE + VALUE);
         }   // get
      }      // Spare

      public int                             Pli
      {
         get
         {
            return GetSingleXmlIntValue (
               XPath + OHPLI + VALUE);
         }   // get
      }      // Pli

      public int                             Exi
      {
         get
         {
            return GetSingleXmlIntValue (
               XPath + OHEXI + VALUE);
         }   // get
      }      // Exi

      public int                             EHec
      {
         get
         {
            return GetSingleXmlIntValue (
               XPath + OHEHEC + VALUE);
         }   // get
      }      // EHec

      public int                             Upi
      {
         get
         {
            return GetSingleXmlIntValue (
               XPath + OHUPI + VALUE);
         }   // get
      }      // Upi

      public int                             Cid
      {
         get
         {
            // Like the other properties, this reads the document on every access, so repeated
            // reads follow any change made to InputData in the meantime.
            return GetSingleXmlIntValue (
               XPath + OHCID + VALUE);
         }   // get
      }      // Cid

      public int                             Pti
      {
         get
         {
            return GetSingleXmlIntValue (
               XPath + OHPTI + VALUE);
         }   // get
      }      // Pti
   }      // QueryGfpOhStatisticRx

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
