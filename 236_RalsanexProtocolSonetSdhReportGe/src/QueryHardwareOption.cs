/*
 * Reads hardware option entries from an XML report. QueryHardwareOptionList is rooted at
 * /HardwareOptionList and takes its Count from the List/Size element. Its indexers build a
 * QueryHardwareOption for the item whose Index attribute matches the argument. Each
 * QueryHardwareOption appends /HardwareOption and reads the device name, the device type enum, and
 * a device list. The kind of device list depends on the device type. Every access builds new query
 * objects and reads the document again.
 */
using System;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                                 Class QueryHardwareOption
   //--------------------------------------------------------------------------
   public class QueryHardwareOption : QueryBaseObject,
                                      ComHardwareOption,
                                      IHardwareOption
   {
      //                                               QueryHardwareOption
      //-----------------------------------------------------------------------
      public QueryHardwareOption (XmlDocument inputData,
                                  string xPath)
       : base (inputData, xPath + "/HardwareOption")
      {
         // Nothing to do
      }  // QueryHardwareOption


      //                                              DeviceName
      //-----------------------------------------------------------------------
      public  string    DeviceName
      {
         get
         {
            // Returns the element text unconverted.
            return GetSingleXmlValue (XPath + "/DeviceName");
         }  // get
      }     // DeviceName


      //                                              DeviceType
      //-----------------------------------------------------------------------
      public EDeviceType                  DeviceType
      {
         get
         {
            // The base helper converts the element into a value of the given enum type, and the
            // result is cast back to EDeviceType.
            return (EDeviceType) GetSingleXmlEnumValue (XPath + "/DeviceType",
                                                        typeof (EDeviceType));
         }  // get
      }     // DeviceType


      //                                              DeviceList
      //-----------------------------------------------------------------------
      public  IDeviceList    DeviceList
      {
         get
         {
            // DeviceType is read from the document again here, so each DeviceList access costs an
            // extra query.
            if (DeviceType == EDeviceType.ESfpDevice)
            {
               // SFP devices get the SFP-specific list type. Both list types are built from the
               // same document and XPath.
               return new QuerySfpDeviceList (InputData, XPath);
            }  // if
            // Any device type other than ESfpDevice uses the general device list.
            return new QueryDeviceList (InputData, XPath);
         }  // get
      }     // DeviceList
   }     // QueryHardwareOption



   //                                            Class QueryHardwareOptionList
   //--------------------------------------------------------------------------
   public class QueryHardwareOptionList : QueryBaseObject,
                                          ComHardwareOptionList,
                                          IHardwareOptionList
   {
      //                                                QueryHardwareOptionList
      //-----------------------------------------------------------------------
      public QueryHardwareOptionList (XmlDocument inputData,
                                      string xPath)
       : base (inputData, xPath + "/HardwareOptionList")
      {
         // Nothing to do
      }  // QueryHardwareOptionList


      //                                            Count
      //-----------------------------------------------------------------------
      public int      Count
      {
         get
         {
            // The count comes from the stored Size element, not from counting Item nodes, so it is
            // only as accurate as the document.
            return GetSingleXmlIntValue (XPath + "/List/Size");
         }  // get
      }     // Count


      //                                              IHardwareOptionList.this
      //-----------------------------------------------------------------------
      object IHardwareOptionList.this [int index]
      {
          get
          {
             // The item is selected by its Index attribute value, not by position. For example,
             // index 2 gives XPath + "/List/Item[@Index='2']", and the constructor then appends
             // "/HardwareOption".
             return new QueryHardwareOption ( InputData, XPath + "/List" + String.Format ("/Item[@Index='{0}']", index));
          }  // get
      }     // this


      //                                                this
      //-----------------------------------------------------------------------
      public QueryHardwareOption this [int index]
      {
          get
          {
             // Builds the same path as the interface indexer, but returns the concrete type.
             return new QueryHardwareOption (InputData, XPath + "/List" + String.Format ("/Item[@Index='{0}']", index));
          }  // get
      }     // this


      //                                            GetEnumerator
      //-----------------------------------------------------------------------
      public System.Collections.IEnumerator    GetEnumerator()
      {
         throw new NotImplementedException();
      }  // GetEnumerator
   }     // QueryHardwareOptionList
}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
