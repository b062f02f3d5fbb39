/*
 * Gives indexed access to the test log records of an XML report. It is rooted at /RecordList,
 * reads Count from List/Size, and hands each index as text to a new QueryLogRecord under the List
 * path. Because each QueryLogRecord removes its item from the shared document when it is built,
 * each index can be reached through this list only once per document.
 */
using System;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                               Class QueryLogRecordList
   //--------------------------------------------------------------------------
   public class QueryLogRecordList : QueryBaseObject,
                                     ComLogRecordList,
                                     ILogRecordList
   {
      public QueryLogRecordList (XmlDocument inputData,
                                 string xPath)
       : base (inputData, xPath + "/RecordList")
      {
         // Nothing to do
      }  // QueryLogRecordList

      //                                            Count
      //-----------------------------------------------------------------------
      public int      Count
      {
         get
         {
            // The size comes from the stored Size element, not from the number of Item nodes,
            // which drops as records are detached.
            return GetSingleXmlIntValue (XPath + "/List/Size");
         }  // get
      }     // Count


      //                                              ILogRecordList.this
      //-----------------------------------------------------------------------
      ComLogRecord ILogRecordList.this [int index]
      {
          get
          {
             // The index matches the Index attribute, not a position. Each call creates a new
             // QueryLogRecord and so detaches that item from InputData.
             return new QueryLogRecord ( InputData, XPath + "/List", index.ToString ());
          }  // get
      }     // this


      //                                                this
      //-----------------------------------------------------------------------
      public QueryLogRecord this [int index]
      {
          get
          {
             // Builds the same path as the interface indexer, so the same one-access-per-index
             // rule applies.
             return new QueryLogRecord (InputData, XPath + "/List", index.ToString ());
          }  // get
      }     // this


      //                                            GetEnumerator
      //-----------------------------------------------------------------------
      public System.Collections.IEnumerator    GetEnumerator()
      {
         throw new NotImplementedException();
      }  // GetEnumerator
   }     // QueryLogRecordList
}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
